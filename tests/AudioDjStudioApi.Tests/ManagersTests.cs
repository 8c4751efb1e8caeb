/*
 * Tests that drive the managers of one AudioDjStudioApiObj set up for two players: Core Audio
 * devices and session, the waveform analyzer and its bitmap views, the fader, custom DSPs, VSTs
 * and the tags reader's picture frames. Each test builds its inputs as files in the temp folder,
 * calls the manager and checks the returned error codes and values. Volume and fade results are
 * also read back through player events, which a callback adds to a shared list under a lock. xUnit
 * creates a new class instance for each test, so every test starts from a freshly initialized
 * engine that Dispose releases afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // The managers' jobs (Core Audio, the waveform analyzer, the fader, custom DSPs, VSTs and the
    // tags reader's pictures) as a caller uses them, on two players.
    public class ManagersTests : IDisposable
    {
        /// <summary>
        /// One engine per test instance. Players 0 and 1 are the only ones the tests use.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// The player events seen so far, in arrival order. Only the event, the player and the
        /// float datum are kept. The callback and the test thread both touch the list, so every
        /// access locks it.
        /// </summary>
        private readonly List<(enumPlayerEvents nEvent, short nPlayer, float fData3)> m_events = new List<(enumPlayerEvents, short, float)>();
        /// <summary>
        /// Holding the delegate in a field keeps it reachable for as long as the test object lives.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;

        public ManagersTests()
        {
            // Records only the event kind, the player and fData3. The other callback arguments are
            // dropped.
            m_callback = (nEvent, nPlayer, nData1, nData2, fData3, pText, nLength) => { lock (m_events) m_events.Add((nEvent, nPlayer, fData3)); };
            // Two players. The callback is registered only after the sound system is initialized.
            m_audioDj.InitSoundSystem(2, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        /// <summary>
        /// Polls the condition every 20 ms until it holds or the timeout passes (4000 ms by
        /// default). It returns a last evaluation of the condition, so a condition that turns true
        /// right at the deadline still counts. The condition may run many times, which the fade-out
        /// test uses to sample a volume on each poll.
        /// </summary>
        private static bool WaitUntil(Func<bool> done, int timeoutMs = 4000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
            return done();
        }

        /// <summary>
        /// Writes a two-byte file named adj-tests-&lt;name&gt;.dll to the temp folder and returns
        /// its path. Calling it again with the same name overwrites the file. The VST test expects
        /// the info string of such a file to be its name without the extension.
        /// </summary>
        private static string Plugin(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-" + name + ".dll");
            File.WriteAllBytes(path, new byte[] { 0x4D, 0x5A });
            return path;
        }

        // A mono WAV file (at 1000 Hz unless given) whose samples in each millisecond are that millisecond.
        private static string Ramp(string name, int durationMs, int frequency = 1000)
        {
            // Wav.Write makes a mono file of the requested length and rate. Its samples are then
            // overwritten in place.
            string path = Wav.Write(name, durationMs, 1, frequency);
            using (BinaryWriter w = new BinaryWriter(new FileStream(path, FileMode.Open)))
            {
                // Byte 44 is where the sample data starts after a canonical RIFF/WAVE header, so
                // the writes replace the samples from the first one onward.
                w.Seek(44, SeekOrigin.Begin);
                // Sample i gets i*1000/frequency, truncated, which is its millisecond. At 44100
                // Hz, sample 54419 gets 1233 and sample 54420 gets 1234. The long arithmetic keeps
                // the product from overflowing. Values fit in a short only for durations up to
                // 32768 ms.
                for (long i = 0; i < (long)durationMs * frequency / 1000; i++) w.Write((short)(i * 1000 / frequency));
            }
            return path;
        }

        /// <summary>
        /// Masks off the alpha byte so that colors compare by RGB alone. For example, Color.Red's
        /// 0xFFFF0000 becomes 0xFF0000.
        /// </summary>
        private static int Rgb(Color c) => c.ToArgb() & 0xFFFFFF;

        [Fact]
        public void CoreAudioDevicesTellTheirTypeGuidChannelsAndPartsById()
        {
            // Enumerates active and unplugged devices, so indexes 0 and 1 of the render flow both
            // exist.
            CoreAudioDevicesMan ca = m_audioDj.CoreAudioDevices;
            var render = enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER;
            ca.Enum(enumCoreAudioDeviceStates.COREAUDIO_STATE_ACTIVE | enumCoreAudioDeviceStates.COREAUDIO_STATE_UNPLUGGED);
            enumCoreAudioDeviceTypes type = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, ca.TypeGet(render, 0, ref type));
            // The raw type values of render devices 0 and 1 are compared as numbers (1 and 3).
            Assert.Equal(1, (int)type);
            ca.TypeGet(render, 1, ref type);
            Assert.Equal(3, (int)type);
            // A braced GUID of 36 uppercase hex digits and hyphens.
            Assert.Matches("^{[0-9A-F-]{36}}$", ca.GuidGet(render, 0));
            Assert.NotEqual(ca.GuidGet(render, 0), ca.GuidGet(render, 1));

            short channels = 0;
            float level = 0, min = 0, max = 0, step = 0;
            ca.ChannelCountGet(render, 0, ref channels);
            Assert.Equal(2, channels);
            // Channel 1 is set to 40 percent. Channel 0, read back in decibels below, must stay at
            // 0 dB, so setting one channel leaves the other untouched.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, ca.ChannelVolumeSet(render, 0, 1, enumVolumeScales.VOLUME_SCALE_PERCENTAGE, 40));
            ca.ChannelVolumeGet(render, 0, 1, enumVolumeScales.VOLUME_SCALE_PERCENTAGE, ref level);
            Assert.Equal(40f, level);
            ca.ChannelVolumeGet(render, 0, 0, enumVolumeScales.DECIBELS, ref level);
            Assert.Equal(0f, level);

            // The parts by id: the Speakers' master volume part, the microphone's own part.
            var part = (enumCoreAudioRenderParts)0;
            // The starting volumes of the render part and the capture part are saved here so that
            // the finally-free tail of the test can put them back.
            float before = 0, boost = 0;
            ca.RenderPartChannelVolumeGet(0, part, 0, ref before, ref min, ref max, ref step);
            ca.CapturePartChannelVolumeGet(0, (enumCoreAudioCaptureParts)1, 1, ref boost, ref min, ref max, ref step);
            ca.RenderPartChannelCountGet(0, part, ref channels);
            Assert.Equal(2, channels);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, ca.RenderPartChannelVolumeSet(0, part, 0, -6));
            ca.RenderPartChannelVolumeGet(0, part, 0, ref level, ref min, ref max, ref step);
            // Compared to two decimals, since the device may store the level with some rounding.
            Assert.Equal(-6f, level, 2);
            float pmin = 0, pmax = 0, pstep = 0;
            ca.PartsVolumeRangeGet(render, 0, 0, ref pmin, ref pmax, ref pstep);
            // The range reported with a part's volume must match the one PartsVolumeRangeGet gives
            // for the same device and part index.
            Assert.Equal(new[] { pmin, pmax, pstep }, new[] { min, max, step });
            // The min must lie below -6, which shows that the -6 set above was within range.
            Assert.True(min < -6 && max == 0 && step > 0);
            bool mute = false;
            ca.RenderPartMuteSet(0, part, true);
            ca.RenderPartMuteGet(0, part, ref mute);
            Assert.True(mute);
            ca.CapturePartChannelCountGet(0, (enumCoreAudioCaptureParts)0, ref channels);
            // The capture part 0 of device 0 has one channel. Channel 1 of capture part 1 is used
            // below.
            Assert.Equal(1, channels);
            ca.CapturePartChannelVolumeSet(0, (enumCoreAudioCaptureParts)1, 1, -12);
            ca.CapturePartChannelVolumeGet(0, (enumCoreAudioCaptureParts)1, 1, ref level, ref min, ref max, ref step);
            Assert.Equal(-12f, level, 2);
            // Restores the mute and the saved levels. Channel 1 of the device is set back to 100
            // percent rather than to a saved value.
            ca.RenderPartMuteSet(0, part, false);
            ca.RenderPartChannelVolumeSet(0, part, 0, before);
            ca.CapturePartChannelVolumeSet(0, (enumCoreAudioCaptureParts)1, 1, boost);
            ca.ChannelVolumeSet(render, 0, 1, enumVolumeScales.VOLUME_SCALE_PERCENTAGE, 100);
        }

        [Fact]
        public void TheSessionVolumeAndMuteScaleWhatTheSpeakersHear()
        {
            CoreAudioDevicesMan ca = m_audioDj.CoreAudioDevices;
            var render = enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER;
            ca.Enum(enumCoreAudioDeviceStates.COREAUDIO_STATE_ACTIVE);
            m_audioDj.LoadSound(0, Wav.Tone("session", 3000));
            m_audioDj.PlaySound(0);
            float full = 0, half = 0, muted = -1, left = 0, volume = 0;
            bool mute = false;
            try
            {
                // The peak meter needs a short time of playback before it reports a level, so the
                // test waits until it does.
                Assert.True(WaitUntil(() => ca.VuMeterMasterPeakValueGet(render, 0, ref full) == enumErrorCodes.ERR_NOERROR && full > 0));
                ca.VuMeterChannelPeakValueGet(render, 0, 0, ref left);
                // On this tone, the master peak equals channel 0's peak.
                Assert.Equal(left, full);
                Assert.Equal(enumErrorCodes.ERR_NOERROR, ca.SessionVolumeSet(50));
                ca.SessionVolumeGet(ref volume);
                Assert.Equal(50f, volume);
                ca.VuMeterMasterPeakValueGet(render, 0, ref half);
                // Both values are rounded to whole numbers before the comparison, so half the
                // session volume must roughly halve the master peak.
                Assert.Equal(full / 2, half, 0);
                ca.SessionMuteSet(true);
                ca.SessionMuteGet(ref mute);
                Assert.True(mute);
                ca.VuMeterMasterPeakValueGet(render, 0, ref muted);
                Assert.Equal(0f, muted);
                // A session volume above 100 percent is rejected. The finally block then restores
                // unmute and 100 percent even when an assertion fails.
                Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, ca.SessionVolumeSet(150));
            }
            finally
            {
                ca.SessionMuteSet(false);
                ca.SessionVolumeSet(100);
                m_audioDj.StopSound(0);
            }
        }

        [Fact]
        public void CoreAudioAnswersAnErrorForABadChannelPartOrFreedList()
        {
            CoreAudioDevicesMan ca = m_audioDj.CoreAudioDevices;
            var render = enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER;
            float level = 0;
            bool mute = false;
            ca.Enum(enumCoreAudioDeviceStates.COREAUDIO_STATE_ACTIVE);
            // Channel 2 does not exist on a two-channel device.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, ca.ChannelVolumeGet(render, 0, 2, enumVolumeScales.VOLUME_SCALE_PERCENTAGE, ref level));
            // Render parts 1 and 5 both give an index error on device 0. Only part 0 exists there.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, ca.RenderPartMuteGet(0, (enumCoreAudioRenderParts)1, ref mute));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, ca.RenderPartMuteGet(0, (enumCoreAudioRenderParts)5, ref mute));
            // Starting at -1 shows that CountGet actually wrote the 0.
            short count = -1;
            // Free empties the device list: the count is 0 and the GUID lookup gives an empty
            // string until Enum is called again.
            ca.Free();
            ca.CountGet(render, ref count);
            Assert.Equal(0, count);
            Assert.Equal("", ca.GuidGet(render, 0));
            ca.Enum(enumCoreAudioDeviceStates.COREAUDIO_STATE_ACTIVE);
            ca.CountGet(render, ref count);
            Assert.Equal(1, count);
        }

        [Fact]
        public void TheWaveformAnalyzerGivesThePeaksOfASoundAndKeepsThemInAFile()
        {
            Waveform wave = m_audioDj.DisplayWaveform;
            m_audioDj.LoadSound(0, Wav.Tone("peaks", 2000));
            // Resolution value 10 gives one peak per 10 ms. For example, 2000 ms gives 200 peaks,
            // and the 500 to 1000 ms range gives 50.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.AnalyzeFullSound(0, (enumWaveformResolutions)10));
            int length = 0;
            // An end of -1 means the end of the sound.
            wave.PeaksBufferLengthGet(0, 0, -1, ref length);
            Assert.Equal(200, length);
            wave.PeaksBufferLengthGet(0, 500, 1000, ref length);
            Assert.Equal(50, length);

            // Fifty 4-byte floats each for the minimum and maximum peaks.
            IntPtr min = Marshal.AllocHGlobal(4 * 50), max = Marshal.AllocHGlobal(4 * 50);
            float[] lows = new float[50], highs = new float[50];
            try
            {
                // Channel 1 without scaling gives raw sample peaks of ±8000 for this tone.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.PeaksBufferGet(0, 1, 500, 1000, false, min, max, 50));
                Marshal.Copy(min, lows, 0, 50);
                Marshal.Copy(max, highs, 0, 50);
                Assert.All(lows, v => Assert.Equal(-8000f, v));
                Assert.All(highs, v => Assert.Equal(8000f, v));
                // With the scaling flag set, channel 0's peak of 16000 becomes a percentage of
                // 32768. That is 16000*100/32768, about 48.83.
                wave.PeaksBufferGet(0, 0, 500, 1000, true, min, max, 50);
                Marshal.Copy(max, highs, 0, 50);
                Assert.Equal(16000 * 100f / 32768, highs[0], 3);
                // The whole sound needs 200 entries, so a 50-entry buffer is out of range.
                Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, wave.PeaksBufferGet(0, 0, 0, -1, true, min, max, 50));
                // Channel 2 does not exist on a stereo sound.
                Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, wave.PeaksBufferGet(0, 2, 500, 1000, true, min, max, 50));
            }
            finally
            {
                Marshal.FreeHGlobal(min);
                Marshal.FreeHGlobal(max);
            }

            string file = Path.Combine(Path.GetTempPath(), "adj-tests-peaks.bin");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.PeaksSave(0, file));
            // After the abort, player 0 has no peaks left, and the length query answers
            // ERR_NO_SOUND_LOADED.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.AnalyzeAbort(0));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, wave.PeaksBufferLengthGet(0, 0, -1, ref length));
            // Player 1 has no sound loaded, yet it takes the saved peaks, which shows that peaks
            // load independently of a sound.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.PeaksLoad(1, file));
            wave.PeaksBufferLengthGet(1, 0, -1, ref length);
            Assert.Equal(200, length);
            byte[] bytes = File.ReadAllBytes(file);
            // The byte array is pinned so that its address stays fixed while the native call reads
            // it. The handle is freed once both loads are done.
            GCHandle pinned = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.PeaksLoadFromMemory(0, pinned.AddrOfPinnedObject(), bytes.Length));
            // Ten bytes cut the saved data short, so the load fails.
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, wave.PeaksLoadFromMemory(0, pinned.AddrOfPinnedObject(), 10));
            pinned.Free();
            // The bitmap width is one pixel per peak, so the peaks loaded from memory still number
            // 200.
            Assert.Equal(200, wave.BitmapViewGetWidth(0, 0, -1));
        }

        [Fact]
        public void TheWaveformPeaksOfA44kHzSoundKeepToTheMillisecondGrid()
        {
            Waveform wave = m_audioDj.DisplayWaveform;
            m_audioDj.LoadSound(0, Ramp("grid", 6000, 44100));
            int length = 0;
            // Resolution 25 over 6000 ms gives 240 peaks. Resolution 1 gives one peak per
            // millisecond.
            wave.AnalyzeFullSound(0, (enumWaveformResolutions)25);
            wave.PeaksBufferLengthGet(0, 0, -1, ref length);
            Assert.Equal(240, length);
            wave.AnalyzeFullSound(0, (enumWaveformResolutions)1);
            wave.PeaksBufferLengthGet(0, 0, -1, ref length);
            Assert.Equal(6000, length);

            // The peak at 5000 ms holds the samples of 5000 to 5001 ms only; so does the one at 1234 ms,
            // whose first frame (54419.4) lies between two.
            foreach (int ms in new[] { 5000, 1234 })
            {
                IntPtr min = Marshal.AllocHGlobal(4), max = Marshal.AllocHGlobal(4);
                // A one-peak buffer for the 1 ms range starting at ms.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.PeaksBufferGet(0, 0, ms, ms + 1, false, min, max, 1));
                float[] peak = new float[2];
                Marshal.Copy(min, peak, 0, 1);
                Marshal.Copy(max, peak, 1, 1);
                Marshal.FreeHGlobal(min);
                Marshal.FreeHGlobal(max);
                // The ramp makes every sample of millisecond ms equal ms, so both min and max
                // equal ms only if the peak uses exactly that millisecond's frames. At 1234 ms,
                // frame 54419 holds 1233 and would pull the min down if it were included.
                Assert.Equal(new[] { (float)ms, ms }, peak);
            }
        }

        [Fact]
        public void TheWaveformBitmapViewDrawsThePeaksAndTheVerticalLines()
        {
            Waveform wave = m_audioDj.DisplayWaveform;
            m_audioDj.LoadSound(0, Wav.Tone("view", 1000));
            wave.AnalyzeFullSound(0, (enumWaveformResolutions)10);
            // 1000 ms at 10 ms per peak is 100 pixels wide.
            Assert.Equal(100, wave.BitmapViewGetWidth(0, 0, -1));
            // Adds line id 7 at 500 ms. The same id is removed at the end of the test.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.BitmapViewVerticalLineAdd(0, 7, 500, Color.Red, 0, 2));

            string png = Path.Combine(Path.GetTempPath(), "adj-tests-view.png");
            // Draws the whole sound as a 100 by 40 image.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.BitmapViewSaveToFile(0, 0, -1, 0, 40, 0, png, (enumGraphicFormats)2, 0));
            using (Bitmap b = new Bitmap(png))
            {
                Assert.Equal(new Size(100, 40), b.Size);
                Assert.NotEqual(0, b.GetPixel(10, 10).G);          // the left channel, 16000 of 32768, spans rows 6 to 14
                // Above the wave, the image is black.
                Assert.Equal(0, Rgb(b.GetPixel(10, 2)));
                // 500 of 1000 ms falls at x 50 of 100. The red line is expected to cover column
                // 51.
                Assert.Equal(Rgb(Color.Red), Rgb(b.GetPixel(51, 2)));
            }

            // Returns a bitmap handle for 0 to 500 ms at 30 by 20 pixels. Image.FromHbitmap builds
            // a managed image from it.
            IntPtr h = wave.BitmapViewSaveToMemory(0, 0, 500, 30, 20, 0);
            Assert.NotEqual(IntPtr.Zero, h);
            using (Image image = Image.FromHbitmap(h))
                Assert.Equal(new Size(30, 20), image.Size);

            // A new 60 by 40 Bitmap starts fully transparent. Pixels that the drawing does not
            // touch keep alpha 0.
            using (Bitmap target = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(target))
                {
                    IntPtr hdc = g.GetHdc();
                    // Draws into the rectangle at x 10, 50 wide and 40 high. Column 5 lies outside
                    // it and column 20 inside.
                    enumErrorCodes drawn = wave.BitmapViewDrawToHdc(0, hdc, 10, 0, 50, 40, 0, false, true, 0, -1);
                    // The DC is released before the result is asserted, so a failed assertion
                    // cannot leave the Graphics holding it.
                    g.ReleaseHdc(hdc);
                    Assert.Equal(enumErrorCodes.ERR_NOERROR, drawn);
                }
                Assert.NotEqual(0, target.GetPixel(20, 10).G);
                Assert.Equal(0, target.GetPixel(5, 10).A);
            }

            Assert.Equal(enumErrorCodes.ERR_NOERROR, wave.BitmapViewVerticalLineRemove(0, 7));
            // Id 7 is gone after the first removal, so a second removal is an index error.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, wave.BitmapViewVerticalLineRemove(0, 7));
        }

        [Fact]
        public void TheAnalyzerNeedsASoundAndPeaksAFileItWrote()
        {
            Waveform wave = m_audioDj.DisplayWaveform;
            int length = 0;
            // Player 0 is fresh in this test, so every analyzer call that needs a sound fails. The
            // memory bitmap call signals the failure with a zero handle instead of an error code.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, wave.AnalyzeFullSound(0, (enumWaveformResolutions)10));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, wave.PeaksBufferLengthGet(0, 0, -1, ref length));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, wave.CreateFileBitmapView(0, 0, -1, 10, 10, 0, Path.Combine(Path.GetTempPath(), "adj-tests-none.bmp")));
            Assert.Equal(IntPtr.Zero, wave.BitmapViewSaveToMemory(0, 0, -1, 10, 10, 0));
            // A WAV file is not a peaks file, and a missing file fails the same way.
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, wave.PeaksLoad(0, Wav.Write("notpeaks", 100)));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, wave.PeaksLoad(0, Path.Combine(Path.GetTempPath(), "adj-tests-missing.bin")));
        }

        [Fact]
        public void TheFadeInRisesToTheFaderTargetVolume()
        {
            FaderObject fader = m_audioDj.Fader;
            string m3u = Path.Combine(Path.GetTempPath(), "adj-tests-target.m3u");
            // A playlist of two 3000 ms files. The chained-trigger fade moves from player 0 to
            // player 1.
            File.WriteAllText(m3u, Wav.Write("target1", 3000) + "\n" + Wav.Write("target2", 3000) + "\n");
            m_audioDj.PlayListLoadSync(0, m3u, enumPlayListModes.PlayListModeNoAutomation);
            fader.PlayListUseSingle(0);
            fader.Init(enumFadeTypes.FadeTypeChainedTrigger, 0, 1);
            fader.FadeInLength = 300;
            fader.FadeOutLength = 300;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fader.FadeInTargetVolumeSet(-6, enumVolumeScales.DECIBELS));
            // -6 dB is 10^(-6/20) ≈ 0.501, which reads back as 50.1 percent to one decimal.
            Assert.Equal(50.1f, fader.FadeInTargetVolumeGet(enumVolumeScales.VOLUME_SCALE_PERCENTAGE), 1);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fader.FadeInTargetVolumeSet(60, enumVolumeScales.VOLUME_SCALE_PERCENTAGE));
            // The custom curve takes four values. 20, 80, 60, 10 are accepted here, while 180 as
            // the second value is rejected further down.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fader.FadeInVolumeCurveSetEx(enumVolumeCurves.enumVolumeCurves_Custom, 20, 80, 60, 10));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fader.FadeOutVolumeCurveSetEx(enumVolumeCurves.enumVolumeCurves_Linear, 33, 33, 67, 67));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, fader.StartManualFading());
            // The fade-in ends on player 1. Its stream volume must then sit at the 60 percent
            // target.
            Assert.True(WaitUntil(() => { lock (m_events) return m_events.Any(e => e.nEvent == enumPlayerEvents.PlayerEventFadeInCompleted); }));
            float volume = 0;
            m_audioDj.StreamVolumeLevelGet(1, ref volume, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            Assert.Equal(60f, volume);
            lock (m_events)
                Assert.Equal(60f, m_events.Last(e => e.nPlayer == 1 && e.nEvent == enumPlayerEvents.PlayerEventStreamVolumeLevelChanged).fData3);
            fader.Stop();

            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, fader.FadeInTargetVolumeSet(120, enumVolumeScales.VOLUME_SCALE_PERCENTAGE));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, fader.FadeInVolumeCurveSetEx(enumVolumeCurves.enumVolumeCurves_Custom, 20, 180, 60, 10));
            // The rejected calls above leave the earlier target of 60 in place.
            Assert.Equal(60f, fader.FadeInTargetVolumeGet(enumVolumeScales.VOLUME_SCALE_PERCENTAGE));
        }

        // The fades follow their curves: when the linear fade-out is halfway down, the exponential
        // fade-in is still below the halfway mark of a linear one. The next mix fades that item out
        // from the 50 it was faded in to.
        [Fact]
        public void AnExponentialFadeInLagsALinearOneAndTheNextFadeOutStartsFromTheTarget()
        {
            FaderObject fader = m_audioDj.Fader;
            string m3u = Path.Combine(Path.GetTempPath(), "adj-tests-curves.m3u");
            File.WriteAllText(m3u, Wav.Write("curves1", 3000) + "\n" + Wav.Write("curves2", 3000) + "\n" + Wav.Write("curves3", 3000) + "\n");
            m_audioDj.PlayListLoadSync(0, m3u, enumPlayListModes.PlayListModeNoAutomation);
            fader.PlayListUseSingle(0);
            fader.Init(enumFadeTypes.FadeTypeChainedTrigger, 0, 1);
            fader.FadeInLength = 600;
            fader.FadeOutLength = 600;
            // Starts the fade 100 ms before the end of the item.
            fader.FadeStartFromEnd = 100;
            fader.FadeInTargetVolumeSet(50, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            // 9999 is out of range for the custom curve. The exponential curve accepts 0.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, fader.FadeInVolumeCurveSet(enumVolumeCurves.enumVolumeCurves_Custom, 9999));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, fader.FadeInVolumeCurveSet(enumVolumeCurves.enumVolumeCurves_Exponential, 0));

            // Tells whether the player raised the event at or after list position nFrom, so a
            // later wait can ignore earlier mixes.
            Func<short, enumPlayerEvents, int, bool> seen = (nPlayer, nEvent, nFrom) => { lock (m_events) return m_events.Skip(nFrom).Any(e => e.nPlayer == nPlayer && e.nEvent == nEvent); };
            fader.StartManualFading();
            Assert.True(WaitUntil(() => seen(1, enumPlayerEvents.PlayerEventFadeInCompleted, 0)));
            List<(enumPlayerEvents nEvent, short nPlayer, float fData3)> volumes;
            lock (m_events) volumes = m_events.Where(e => e.nEvent == enumPlayerEvents.PlayerEventStreamVolumeLevelChanged).ToList();
            // The first moment player 0 is at or below 50 percent marks the halfway point of its
            // linear fade-out.
            int half = volumes.FindIndex(e => e.nPlayer == 0 && e.fData3 <= 50);
            // Player 1's last volume before that moment must be 1 to 18 percent. A linear rise to
            // 50 would be near 25 there.
            Assert.InRange(volumes.Take(half).Last(e => e.nPlayer == 1).fData3, 1f, 18f);

            int from;
            // Events before this count belong to the first mix and are skipped.
            lock (m_events) from = m_events.Count;
            float volume = 0, highest = 0;
            // The second mix fades player 1 out. Its volume is sampled on every poll, and the
            // highest value seen must not pass the target of 50.
            fader.StartManualFading();
            Assert.True(WaitUntil(() =>
            {
                m_audioDj.StreamVolumeLevelGet(1, ref volume, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
                highest = Math.Max(highest, volume);
                return seen(1, enumPlayerEvents.PlayerEventFadeOutCompleted, from);
            }));
            Assert.InRange(highest, 1f, 50f);
            lock (m_events)
                Assert.All(m_events.Skip(from).Where(e => e.nPlayer == 1 && e.nEvent == enumPlayerEvents.PlayerEventStreamVolumeLevelChanged), e => Assert.InRange(e.fData3, 0f, 50f));
            fader.Stop();
        }

        // Play from 0 and seek forward at 300 ms: what the DSP gets next starts at the new position.
        [Fact]
        public void AfterASeekACustomDspGoesOnFromTheNewPosition()
        {
            CustomDSPs dsp = m_audioDj.CustomDSP;
            var samples = new List<short>();
            DSPCallbackFunction callback = (buffer, length, user) =>
            {
                // length counts bytes, and the samples are 16-bit, so the block holds length/2
                // shorts.
                short[] block = new short[length / 2];
                Marshal.Copy(buffer, block, 0, block.Length);
                lock (samples) samples.AddRange(block);
            };
            // A 4000 ms mono ramp at 1000 Hz, so each sample's value is its millisecond and the
            // DSP's input shows the position directly.
            m_audioDj.LoadSound(0, Ramp("dspseek", 4000));
            int id = dsp.InternalLoad(0);
            // The native side gets only a function pointer, so the delegate is kept alive with
            // GC.KeepAlive at the end of the test.
            dsp.InternalSetFunction(0, id, Marshal.GetFunctionPointerForDelegate(callback));
            dsp.Enable(0, id, true, 0, 0);
            m_audioDj.PlaySound(0);
            Thread.Sleep(300);
            m_audioDj.SeekSound(0, 2000);
            // Waits until more than 100 samples from 2000 ms on have been seen.
            Assert.True(WaitUntil(() => { lock (samples) return samples.Count(s => s >= 2000) > 100; }));
            m_audioDj.StopSound(0);
            dsp.Free(id);
            lock (samples)
            {
                // Playback stands near 300 ms when the seek happens, so any value from 1000 to
                // 1999 would mean the DSP saw audio that the seek skipped.
                Assert.DoesNotContain(samples, s => s >= 1000 && s < 2000);
                short[] after = samples.Where(s => s >= 2000).ToArray();
                // The first sample after the seek lies within 100 ms of 2000, and the rest follow
                // it one by one without gaps.
                Assert.InRange(after[0], 2000, 2100);
                Assert.Equal(Enumerable.Range(after[0], after.Length).Select(i => (short)i), after);
            }
            GC.KeepAlive(callback);
        }

        [Fact]
        public void AnExternalDspKeepsItsParametersAndItsEditorsPlace()
        {
            CustomDSPs dsp = m_audioDj.CustomDSP;
            m_audioDj.LoadSound(0, Wav.Write("external", 500));
            int id = dsp.ExternalLoad(0, Plugin("Limiter"));
            IntPtr block = Marshal.AllocHGlobal(24);
            try
            {
                // The block holds six ints. Three parameter values are written here.
                Marshal.Copy(new[] { 12, 70, -3 }, 0, block, 3);
                Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.ExternalSetParameters(0, id, block));
                // The block is refilled with 12, 0, 0 before the read, so the 70 and -3 that come
                // back must come from the DSP.
                Marshal.Copy(new[] { 12, 0, 0 }, 0, block, 3);
                Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.ExternalGetParameters(0, id, block));
                int[] read = new int[3];
                Marshal.Copy(block, read, 0, 3);
                Assert.Equal(new[] { 12, 70, -3 }, read);

                Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.ExternalEditorShow(0, id, true, IntPtr.Zero, 15, 25));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.ExternalEditorGetInfo(0, id, block));
                int[] info = new int[6];
                Marshal.Copy(block, info, 0, 6);
                // The editor info has six ints: the shown flag and the position 15, 25 are the
                // middle entries.
                Assert.Equal(new[] { 0, 1, 15, 25, 0, 0 }, info);
                Assert.Equal(0, dsp.ExternalSendCommand(0, id, IntPtr.Zero, "bypass"));

                // An internal DSP has no editor nor parameters; a new one has none set yet.
                int inner = dsp.InternalLoad(0);
                // An internal DSP has no editor, so both the info and the command calls answer
                // with an index error. The command call returns it as an int.
                Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, dsp.ExternalEditorGetInfo(0, inner, block));
                Assert.Equal((int)enumErrorCodes.ERR_INDEX_ARGUMENT, dsp.ExternalSendCommand(0, inner, IntPtr.Zero, "bypass"));
                int other = dsp.ExternalLoad(0, Plugin("Gate"));
                // A freshly loaded external DSP has no parameters set, so reading them is out of
                // range.
                Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, dsp.ExternalGetParameters(0, other, block));
                dsp.Free(inner);
                dsp.Free(other);
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
            // The first external DSP is freed only after the finally block has released the
            // buffer.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, dsp.Free(id));
        }

        [Fact]
        public void AVstEditorKeepsItsPlaceAndAnInstrumentTakesMidiEvents()
        {
            VSTs vst = m_audioDj.VST;
            m_audioDj.LoadSound(0, Wav.Write("vsted", 500));
            int id = vst.EffectLoad(0, Plugin("Chorus"), true);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.EditorShow(0, id, true, IntPtr.Zero, 30, 40));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.EditorMove(0, id, 50, 60));
            VstEditorInfo info = new VstEditorInfo();
            // The editor info reports no available editor but a visible one, at the position given
            // by the move rather than the show.
            Assert.Equal(0, vst.EditorGetInfo(0, id, ref info));
            Assert.False(info.bIsEditorAvailable);
            Assert.True(info.bIsEditorVisible);
            Assert.Equal((50, 60), (info.nEditorLeft, info.nEditorTop));
            vst.EffectFree(id);

            // Loads the instrument on player 0 at 44100 Hz and 2 channels. A non-zero id means
            // success.
            int piano = vst.InstrumentLoad(0, Plugin("Piano"), 44100, 2);
            Assert.NotEqual(0, piano);
            Assert.Equal("adj-tests-Piano", vst.GetInfoString(0, piano, (enumVstInfo)0));
            // Events are sent to player 0, not to the instrument id.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.InstrumentEventApply(0, (enumMidiEvents)0x90, 60, 100, 0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.InstrumentStreamEventApply(0, enumMidiStreamEvents.enMidiStream_IsNotePlayed, 60, 0, 0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.InstrumentEventRawApply(0, 0x80, 60, 0));
            // A raw SysEx message of six bytes, copied to unmanaged memory for the call.
            byte[] sysEx = { 0xF0, 0x7E, 0x7F, 0x09, 0x01, 0xF7 };
            IntPtr buffer = Marshal.AllocHGlobal(sysEx.Length);
            Marshal.Copy(sysEx, 0, buffer, sysEx.Length);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.InstrumentEventSysExRawApply(0, buffer, sysEx.Length));
            Marshal.FreeHGlobal(buffer);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, vst.InstrumentFree(0));

            // Once the instrument is freed, events and a second free on player 0 both answer
            // ERR_NO_SOUND_LOADED.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, vst.InstrumentEventRawApply(0, 0x90, 60, 100));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, vst.InstrumentFree(0));
            // Loading a file that does not exist returns id 0.
            Assert.Equal(0, vst.InstrumentLoad(0, Path.Combine(Path.GetTempPath(), "adj-tests-missing.dll"), 44100, 2));
            // The effect freed earlier can no longer show its editor.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, vst.EditorShow(0, id, true, IntPtr.Zero, 0, 0));
        }

        private static byte[] Mp3WithPicture(byte[] picture)
        {
            // The APIC frame body: a text-encoding byte, the zero-terminated MIME type, a picture
            // type byte, an empty zero-terminated description, and then the picture bytes.
            byte[] data = new byte[] { 0 }.Concat(Encoding.ASCII.GetBytes("image/png\0")).Concat(new byte[] { 3, 0 }).Concat(picture).ToArray();
            // The frame header gives the size big-endian. BitConverter is little-endian on a
            // little-endian host, so its four bytes are reversed. Two zero flag bytes follow.
            byte[] frame = Encoding.ASCII.GetBytes("APIC").Concat(BitConverter.GetBytes(data.Length).Reverse()).Concat(new byte[2]).Concat(data).ToArray();
            // The tag header is "ID3", version bytes 3 and 0, zero flags, and the frame size as a
            // synchsafe number in 7-bit groups, with the top byte 0. The top group is not masked,
            // so sizes must stay below 2^21 bytes.
            byte[] header = Encoding.ASCII.GetBytes("ID3").Concat(new byte[] { 3, 0, 0, 0, (byte)(frame.Length >> 14), (byte)(frame.Length >> 7 & 0x7F), (byte)(frame.Length & 0x7F) }).ToArray();
            // After the tag come four fixed bytes and 200 zero bytes as the audio part of the
            // file.
            return header.Concat(frame).Concat(new byte[] { 0xFF, 0xFB, 0x90, 0x64 }).Concat(new byte[200]).ToArray();
        }

        [Fact]
        public void APictureFrameIsMadeIntoABitmapOfTheSizeAsked()
        {
            TagsReaderMan tags = m_audioDj.TagsReader;
            byte[] png;
            using (Bitmap picture = new Bitmap(8, 6))
            using (MemoryStream stream = new MemoryStream())
            {
                // An 8 by 6 all-blue picture, saved as PNG bytes.
                using (Graphics g = Graphics.FromImage(picture)) g.Clear(Color.Blue);
                picture.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-cover.mp3");
            File.WriteAllBytes(path, Mp3WithPicture(png));
            tags.ALL_AnalyzeSoundFile(path);
            IntPtr h = IntPtr.Zero;
            int width = 0, height = 0;
            // Asks for picture frame 0 as a 4 by 3 bitmap. width and height come back as the
            // picture's own size of 8 by 6.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, tags.ID3V2_PictureFrameBitmapGet(0, ref h, ref width, ref height, 4, 3));
            Assert.Equal((8, 6), (width, height));
            using (Bitmap bitmap = Image.FromHbitmap(h))
            {
                Assert.Equal(new Size(4, 3), bitmap.Size);
                Assert.Equal(Rgb(Color.Blue), Rgb(bitmap.GetPixel(2, 1)));
            }

            // The same tag with a seven-byte picture that cannot be decoded.
            File.WriteAllBytes(path, Mp3WithPicture(new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 }));
            tags.ALL_AnalyzeSoundFile(path);
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, tags.ID3V2_PictureFrameBitmapGet(0, ref h, ref width, ref height, 4, 3));
            // The tag holds a single picture frame, so index 1 is not found.
            Assert.Equal(enumErrorCodes.ERR_TAG_FRAME_NOT_FOUND, tags.ID3V2_PictureFrameBitmapGet(1, ref h, ref width, ref height, 4, 3));
        }
    }
}
