/*
 * Calls the object the way an application would, then checks the numbers, strings and event data
 * it returns. The constructor gives every test two players and a registered callback, so tests can
 * load into player 0 or 1 at once. OnPlayerEvent keeps each event's numbers and its text copied
 * from the unicode buffer. WaitFor polls that list every 20 ms until enough events of one kind
 * have come. WriteWav builds files byte by byte so their length, samples and INFO tags are exactly
 * known, and Clicks gives a regular pulse for the beat and silence detections. Dispose restores
 * the automatic BPM, load-time silence detection and rewind-on-EOF settings that tests change,
 * then frees the object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // The main class's loading, playing, positions, playlists, CD, devices, spectrum table and
    // detections, as a caller uses them.
    public class MainClassTests : IDisposable
    {
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        private readonly List<(enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, string strText)> m_events =
            new List<(enumPlayerEvents, short, int, int, float, string)>();
        private readonly CallbackForPlayersEvents m_callback;

        public MainClassTests()
        {
            m_callback = OnPlayerEvent;
            // Two players so that tests can use index 1 alongside index 0.
            m_audioDj.InitSoundSystem(2, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            m_audioDj.SetAutomaticBPM(false);
            m_audioDj.SilenceDetectionOnPlayerLoadAutoSet(false, 0, 0);
            m_audioDj.SetRewindOnEOF(true);
            m_audioDj.Dispose();
        }

        private void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            // Exactly nBufferLength UTF-16 characters are copied; a zero pointer gives "" so
            // strText is never null.
            string text = pBufferUnicode == IntPtr.Zero ? "" : Marshal.PtrToStringUni(pBufferUnicode, nBufferLength);
            lock (m_events)
                m_events.Add((nEvent, nPlayerIndex, nData1, nData2, fData3, text));
        }

        // The events of the kind so far, once count of them have come (or the time is up).
        private List<(enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, string strText)> WaitFor(enumPlayerEvents nEvent, int count = 1, int timeoutMs = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            // The Sleep runs in the loop header, outside the lock, so the callback can add events
            // between polls. OnPlayerEvent never pulses, which is why this method polls instead of
            // waiting on the monitor.
            for (; ; Thread.Sleep(20))
                lock (m_events)
                    if (m_events.Count(e => e.nEvent == nEvent) >= count || DateTime.Now >= end)
                        return m_events.Where(e => e.nEvent == nEvent).ToList();
        }

        // A mono 16-bit WAV file at 8 kHz whose samples come from sample(ms), with a LIST/INFO chunk
        // of the given items (id, text).
        private static string WriteWav(string name, int durationMs, Func<double, short> sample, params string[] info)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-main-" + name + ".wav");
            MemoryStream list = new MemoryStream();
            BinaryWriter lw = new BinaryWriter(list);
            // Items are read as (id, text) pairs; a trailing odd item is ignored.
            for (int i = 0; i + 1 < info.Length; i += 2)
            {
                byte[] text = Encoding.ASCII.GetBytes(info[i + 1] + "\0");
                lw.Write(info[i].ToCharArray()); lw.Write(text.Length); lw.Write(text);
                // RIFF chunks are word aligned: "Song\0" is 5 bytes, so one pad byte follows.
                if (text.Length % 2 == 1) lw.Write((byte)0);
            }
            byte[] items = list.ToArray();
            // At 8000 frames per second, 1000 ms is 8000 frames, or 16000 data bytes.
            int frames = 8 * durationMs;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // 12 is the LIST chunk's 8-byte header plus its 4-byte "INFO" id; with no items
                // the LIST chunk is left out.
                int listSize = items.Length > 0 ? 12 + items.Length : 0;
                // The RIFF size is 4 ("WAVE") + 24 (fmt chunk) + 8 (data header) = 36, plus the
                // LIST chunk and the sample bytes.
                w.Write("RIFF".ToCharArray()); w.Write(36 + listSize + frames * 2); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                // Byte rate 16000 = 8000 Hz × 2 bytes, block align 2, 16 bits per sample.
                w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                if (items.Length > 0) { w.Write("LIST".ToCharArray()); w.Write(4 + items.Length); w.Write("INFO".ToCharArray()); w.Write(items); }
                w.Write("data".ToCharArray()); w.Write(frames * 2);
                // The sample function gets the time in ms: frame 8 is 1.0 ms.
                for (int i = 0; i < frames; i++) w.Write(sample(i / 8.0));
            }
            return path;
        }

        // Clicks every 200 ms (a 5 ms burst at half scale) over silence.
        private static short Clicks(double ms) => ms % 200 < 5 ? (short)((int)(ms * 8) % 2 == 0 ? 16384 : -16384) : (short)0;

        [Fact]
        public void EachWayOfLoadingLoadsTheSoundAndThePositionIsReadAndSetAsNumbersAndStrings()
        {
            string path = Wav.Write("ways", 2000);
            // Each load replaces player 0's sound; the checks after it read the last, synchronous
            // load.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFast(0, path));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundInMono(0, path, true));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundForEax(0, path, false));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundSync(0, path));
            Assert.Equal(2000, m_audioDj.GetSoundOriginalDuration(0));
            Assert.Equal("00:02.000", m_audioDj.GetFormattedSoundOriginalDuration(0));

            // A quarter of 2000 ms is 500 ms, or 25 percent.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SeekSoundFloat(0, 0.25));
            Assert.Equal(500, m_audioDj.GetCurrentPos(0));
            Assert.Equal(25f, m_audioDj.GetCurrentPercentageFloat(0), 3);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SetForwardRewindGranularity(0, 300));
            float granularity = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.GetForwardRewindGranularity(0, ref granularity));
            Assert.Equal(300f, granularity);
            // With a 300 ms step, forwarding from 500 gives 800 ms, which is 40 percent of 2000.
            m_audioDj.ForwardSound(0);
            Assert.Equal(40, m_audioDj.GetCurrentPercentage(0));
        }

        [Fact]
        public void ALoopRepeatsItsRangeAndTheEndCanBeMovedOrKept()
        {
            m_audioDj.LoadSound(0, Wav.Write("loop", 3000));
            m_audioDj.PlaySound(0);
            // Loop 0..200 on a sound that is already playing. After 700 ms the position must still
            // be inside the range, with slack up to 450.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySoundEnableLoop(0, 0, 200, 0));
            Thread.Sleep(700);
            Assert.InRange(m_audioDj.GetCurrentPos(0), 0, 450);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySoundDisableLoop(0));
            // Once the loop is off, playback ends at the moved final position of 600 ms instead of
            // 3000, with one TRACK_ENDED.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySoundMoveFinalPos(0, 600));
            Assert.Single(WaitFor(enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED));
            Assert.Equal(600, m_audioDj.GetCurrentPos(0));

            m_audioDj.SetRewindOnEOF(false);
            m_audioDj.SeekSound(0, 2800);
            m_audioDj.PlaySound(0);
            // A count of 2 includes the TRACK_ENDED from the first half. With rewind off, the
            // position is then expected to stay at the full 3000 ms end.
            WaitFor(enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED, 2);
            Thread.Sleep(150);
            Assert.Equal(3000, m_audioDj.GetCurrentPos(0));
        }

        [Fact]
        public void BpmAndSilenceComeOnLoadAndBeatsAndSilencesAsThePlayPassesThem()
        {
            // Clicks start at 0, 200 and 400 ms, followed by silence up to 1000 ms.
            string path = WriteWav("clicks", 1000, ms => ms < 500 ? Clicks(ms) : (short)0);
            m_audioDj.SetAutomaticBPM(true);
            m_audioDj.SilenceDetectionOnPlayerLoadAutoSet(true, 1, 1);
            m_audioDj.LoadSound(0, path);
            // One click every 200 ms is 60000 / 200 = 300 beats per minute.
            Assert.Equal(300, WaitFor(enumPlayerEvents.PLAYER_EVENT_BPM_AVAILABLE).Single().nData1);
            var silence = WaitFor(enumPlayerEvents.PLAYER_EVENT_SILENCE_DETECTED).Single();
            // 0 and 405 match the first burst's start and the last burst's end (400 + 5 ms).
            Assert.Equal((0, 405), (silence.nData1, silence.nData2));

            m_audioDj.SetAutomaticBPM(false);
            m_audioDj.SilenceDetectionOnPlayerLoadAutoSet(false, 0, 0);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.BeatsDetectEnableRT(0, true));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SilenceDetectionRealTimeEnable(0, true));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SilenceDetectionRealTimeParamsSet(0, 1, 150));
            m_audioDj.PlaySound(0);
            var beats = WaitFor(enumPlayerEvents.PLAYER_EVENT_BEATS_DETECTED, 3);
            // Skip(1) drops the silence event already raised at load time, keeping the three
            // raised during play.
            var silences = WaitFor(enumPlayerEvents.PLAYER_EVENT_SILENCE_DETECTED, 4).Skip(1);
            Assert.Equal(new[] { 0, 200, 400 }, beats.Select(e => e.nData1));
            // Each reported gap runs from just after a click to the next click, or to the 1000 ms
            // end.
            Assert.Equal(new[] { (20, 200), (220, 400), (420, 1000) }, silences.Select(e => (e.nData1, e.nData2)));
        }

        [Fact]
        public void AVolumeSetInOneScaleReadsBackInAnother()
        {
            float value = 0;
            // 35 percent linear is 20·log10(0.35) ≈ -9.12 dB.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamVolumeLevelSet(0, 35, enumVolumeScales.VOLUME_SCALE_LINEAR));
            m_audioDj.StreamVolumeLevelGet(0, ref value, enumVolumeScales.DECIBELS);
            Assert.Equal(-9.12f, value, 2);
            // -6 dB is 10^(-6/20) ≈ 0.501, read back as 50.1 percent.
            m_audioDj.StreamVolumeLevelSet(0, -6, enumVolumeScales.DECIBELS);
            m_audioDj.StreamVolumeLevelGet(0, ref value, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            Assert.Equal(50.1f, value, 1);
        }

        [Fact]
        public void APlayingPlaylistItemRaisesItsCuePointsAndFollowsItsVolumePoints()
        {
            string path = Wav.Write("item", 800);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListAddItemEx(0, path, 0, 0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListAddItemWithTag(0, path, 1, "second"));
            Assert.Equal("adj-tests-item", m_audioDj.PlayListGetItemString(0, 1, enumPlayListStrings.StringPlayListItemArtistSongName));
            // The cue at 25 percent of the 800 ms item falls at 200 ms.
            m_audioDj.PlayListItemCuePointAdd(0, 0, "drop", enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_PERCENTAGE, 25);
            m_audioDj.PlayListItemVolAutomPointAdd(0, 0, "start", enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_MS, 0,
                                                   enumVolumeScales.VOLUME_SCALE_LINEAR, 100, enumVolumeCurves.enumVolumeCurves_Exponential, 0);
            // -20 dB is a linear factor of 0.1, which is why the last volume read is 10.
            m_audioDj.PlayListItemVolAutomPointAdd(0, 0, "down", enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_MS, 600,
                                                   enumVolumeScales.DECIBELS, -20, enumVolumeCurves.enumVolumeCurves_Linear, 0);

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListExecute(0, true));
            Assert.Equal("drop", WaitFor(enumPlayerEvents.PLAYER_EVENT_CUE_POINT_REACHED).Single().strText);
            // Asking for 100 events just gathers whatever volume changes arrive within 1.5 s.
            var volumes = WaitFor(enumPlayerEvents.PlayerEventStreamVolumeLevelChanged, 100, 1500).Select(e => e.fData3).ToList();
            Assert.InRange(volumes.First(), 80f, 100f);
            Assert.Equal(10f, volumes.Last());
            // Each volume must be strictly below the one before it, from the first change to the
            // last.
            Assert.True(volumes.Zip(volumes.Skip(1), (a, b) => b < a).All(down => down));
            float atDrop;
            lock (m_events)
                atDrop = m_events.TakeWhile(e => e.nEvent != enumPlayerEvents.PLAYER_EVENT_CUE_POINT_REACHED).Last(e => e.nEvent == enumPlayerEvents.PlayerEventStreamVolumeLevelChanged).fData3;
            Assert.InRange(atDrop, 80f, 100f);     // at 200 ms along start's exponential curve: 90 (a line: 70)
            // Stopping the playlist keeps it from sending events after the test ends.
            m_audioDj.PlayListStop(0, true);
        }

        [Fact]
        public void APlaylistIsMadeFromTheCdAndTheDriveTellsItsStatusAndIdentification()
        {
            string folder = Path.Combine(Path.GetTempPath(), "adj-main-cd");
            Directory.CreateDirectory(folder);
            // Stereo 44.1 kHz files named in track order.
            File.Copy(Wav.Write("cd1", 1000, 2, 44100), Path.Combine(folder, "01.wav"), true);
            File.Copy(Wav.Write("cd2", 2000, 2, 44100), Path.Combine(folder, "02.wav"), true);
            Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", folder);
            try
            {
                // With ADJ_CD_FOLDER set, drive 0 reports OK, answers the folder's path as its
                // drive letter, and lists one playlist item per file.
                Assert.Equal(enumCdStatus.CDSTATUS_OK, m_audioDj.GetCdStatus(0));
                Assert.Equal(folder, m_audioDj.GetCdDriveLetter(0));
                Assert.Equal("05000302", m_audioDj.GetCdIdentification(0, 0));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListLoadFromCd(0, 0));
                Assert.Equal(2, m_audioDj.PlayListGetCount(0));
                Assert.Equal(Path.Combine(folder, "02.wav"), m_audioDj.PlayListGetItemString(0, 1, enumPlayListStrings.StringPlayListItemFileName));
            }
            finally
            {
                // Cleared in finally so that other tests never see the folder.
                Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", null);
            }
            // With the variable gone, loading from drive 0 fails with -3.
            Assert.Equal((enumErrorCodes)(-3), m_audioDj.PlayListLoadFromCd(0, 0));
        }

        [Fact]
        public void TheSpectrumTableHasTheBandLevelsOfThePlayingSamples()
        {
            short[] table = new short[8];
            // The table cannot be read before Create for that player.
            Assert.Equal(enumErrorCodes.ERR_FEEDBACK_NOT_CREATED, m_audioDj.DisplaySpectrum.GetTable(0, table, 8));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.DisplaySpectrum.Create(0, new IntPtr(1)));
            m_audioDj.LoadSound(0, Wav.Tone("spectrum", 2000));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.DisplaySpectrum.GetTable(0, table, 8));
            // With a sound loaded but not playing, every band is 0.
            Assert.All(table, v => Assert.Equal(0, v));

            m_audioDj.PlaySound(0);
            Thread.Sleep(100);
            m_audioDj.DisplaySpectrum.GetTable(0, table, 8);
            Assert.All(table.Take(7), v => Assert.Equal(0, v));
            // After 100 ms of play, the test expects the tone's level in the last of the 8 bands
            // only.
            Assert.InRange(table[7], 20000, 32767);
        }

        [Fact]
        public void TheFileTagsAndTheSoundsOriginAreReadFromTheLoadedSound()
        {
            // The INFO ids INAM, IART and IGNR are read as title, artist and genre; a field that
            // is missing reads as "".
            m_audioDj.LoadSound(0, WriteWav("tags", 200, ms => 0, "INAM", "Song", "IART", "Band", "IGNR", "Jazz"));
            Assert.Equal("Song", m_audioDj.GetFileTagField(0, enumTagFields.FILETAG_FIELD_TITLE));
            Assert.Equal("Band", m_audioDj.GetFileTagField(0, enumTagFields.FILETAG_FIELD_ARTIST));
            Assert.Equal("Jazz", m_audioDj.GetFileTagField(0, enumTagFields.FILETAG_FIELD_GENRE));
            Assert.Equal("", m_audioDj.GetFileTagField(0, enumTagFields.FILETAG_FIELD_ALBUM));
            // A WAV has no ID3v2 tag, so the size is 0.
            Assert.Equal(0, m_audioDj.GetMp3Tag2Size(0));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadInternetStreamWithFormat(1, "http://127.0.0.1/radio/jazz.mp3", 0));
            // For a stream, the title is taken from the file name at the end of the URL, without
            // its extension.
            Assert.Equal("jazz", m_audioDj.GetFileTagField(1, enumTagFields.FILETAG_FIELD_TITLE));
        }

        [Fact]
        public void OnlyAStreamIsFromTheInternetAndShoutcast()
        {
            Assert.False(m_audioDj.IsFromInternet(0));
            // These queries set LastError: with nothing loaded they answer false and
            // ERR_NO_SOUND_LOADED.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.LastError);
            Assert.False(m_audioDj.IsShoutcast(0));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.LastError);
            m_audioDj.LoadSound(0, Wav.Write("origin", 200));
            Assert.False(m_audioDj.IsFromInternet(0) || m_audioDj.IsShoutcast(0));
            // Loading resets LastError to ERR_NOERROR, and a local file is neither kind.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LastError);
            m_audioDj.LoadInternetStream(1, "http://127.0.0.1/radio/jazz.mp3");
            Assert.True(m_audioDj.IsFromInternet(1) && m_audioDj.IsShoutcast(1));
        }

        [Fact]
        public void TheDevicesTellWhatTheyHaveAndKeepTheEaxSettings()
        {
            Assert.Equal("stand-in-output-0", m_audioDj.GetOutputDeviceUniqueID(0));
            Assert.Equal(0, m_audioDj.GetOutputDeviceLatency(0));
            // The mixer count must equal the output device count.
            Assert.Equal(m_audioDj.GetOutputDevicesCount(), m_audioDj.MixerGetCount());
            Assert.False(m_audioDj.IsDirectX8Available() || m_audioDj.IsWmaAvailable() || m_audioDj.IsEAXAvailableOnOutputDevice(0));

            // The effect parameters round-trip even though the device reports EAX as unavailable.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SetEAXEffectParams(0, (enumEaxEffects)3, 0.5f, 1.5f, 0.8f));
            enumEaxEffects effect = 0;
            float volume = 0, decay = 0, ratio = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.GetEAXEffectParams(0, ref effect, ref volume, ref decay, ref ratio));
            Assert.Equal(((enumEaxEffects)3, 0.5f, 1.5f, 0.8f), (effect, volume, decay, ratio));
            m_audioDj.SetEAXEffectWetDryMix(1, 40);
            // The wet/dry mix is kept per player; here player 1 reads back 40.
            m_audioDj.GetEAXEffectWetDryMix(1, ref ratio);
            Assert.Equal(40f, ratio);
        }

        [Fact]
        public void CallsOnABadPlayerOrDeviceOrWithNothingLoadedAnswerTheirError()
        {
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.PlaySoundEnableLoop(0, 0, 100, 1));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.SeekSoundFloat(0, 0.5));
            // Instead of an error code, the string call answers "" and sets LastError.
            Assert.Equal("", m_audioDj.GetFormattedSoundOriginalDuration(0));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.LastError);
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_audioDj.LoadSoundFast(0, "/nonexistent/sound.wav"));
            // The error comes back as a short, in place of a buffer length.
            Assert.Equal((short)enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.GetOutputDeviceMinBufferLength(5));
            Assert.Equal("", m_audioDj.MixerGetDesc(5));

            m_audioDj.LoadSound(0, Wav.Write("bad", 500));
            // The fraction must lie in 0..1.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.SeekSoundFloat(0, 1.5));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.PlaySoundEnableLoop(0, 400, 100, 1));
            // 900 ms is past the 500 ms sound.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.PlaySoundMoveFinalPos(0, 900));
            // The playlist has no item 3, so the call answers "" with ERR_INDEX_ARGUMENT in
            // LastError.
            Assert.Equal("", m_audioDj.PlayListGetItemString(0, 3, enumPlayListStrings.StringPlayListItemFileName));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.LastError);
        }
    }
}
