/*
 * Exercises video player 0 and the video mixer of a fresh engine per test, on AVI clips assembled
 * byte by byte in memory and either written to the temp directory or handed over as a pinned
 * buffer. Player events arrive through a callback that appends them to a locked list, and WaitFor
 * polls that list, so tests wait for a load or a stop instead of sleeping a fixed time. The clips
 * carry a header-only video stream and constant-level PCM audio streams, so extracted audio can be
 * checked sample by sample. The last tests cover failure paths: what a failed call leaves behind,
 * and the error codes for missing clips and bad indices.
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
using System.Windows.Forms;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // The video player's and the video mixer's jobs, as a caller uses them, on AVI files the tests write.
    public class VideoTests : IDisposable
    {
        /// <summary>
        /// One engine per test, disposed in Dispose; every video call below goes to its player 0 or
        /// to a mixer it creates.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Holds every event seen since construction and is never cleared, so WaitFor also finds
        /// events raised before it was called.
        /// </summary>
        private readonly List<enumPlayerEvents> m_events = new List<enumPlayerEvents>();
        /// <summary>
        /// Kept in a field so the delegate stays referenced for as long as the engine can call it.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;
        private VideoPlayer Video => m_audioDj.DisplayVideoPlayer;
        private VideoMixer Mixer => m_audioDj.DisplayVideoMixer;

        public VideoTests()
        {
            // The lock pairs with the one in WaitFor, because events may be raised on a thread
            // other than the test's.
            m_callback = (nEvent, nPlayer, nData1, nData2, fData3, pText, nLength) => { lock (m_events) m_events.Add(nEvent); };
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        private bool WaitFor(enumPlayerEvents nEvent, int timeoutMs = 3000)
        {
            // Polls every 20 ms until the deadline and returns false if the event never appeared;
            // the default 3000 ms allows about 150 checks.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                lock (m_events) if (m_events.Contains(nEvent)) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        // An AVI file's bytes: a video stream's header (no frames stored: nothing decodes them) and
        // mono 16-bit 8 kHz PCM audio streams, each named and holding one level throughout.
        private static byte[] Avi(int width, int height, int fps, int frames, params (string name, short level)[] audio)
        {
            // Samples per audio stream for the clip's length: 50 frames at 25 fps give 8000 × 50 /
            // 25 = 16000 samples, which is 2 s or 32000 bytes.
            int samples = 8000 * frames / fps;
            MemoryStream file = new MemoryStream();
            BinaryWriter w = new BinaryWriter(file);
            // The RIFF size is written as 0 here and patched at the end, once the total length is
            // known.
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(0); w.Write(Encoding.ASCII.GetBytes("AVI "));
            List(w, "hdrl", h =>
            {
                // Main AVI header: 1000000 / fps microseconds per frame (40000 at 25 fps), the
                // frame count, one video stream plus one stream per audio entry, then the frame
                // size. Zero bytes fill the fields left unset.
                Chunk(h, "avih", a => { a.Write(1000000 / fps); a.Write(new byte[12]); a.Write(frames); a.Write(0); a.Write(1 + audio.Length); a.Write(0); a.Write(width); a.Write(height); a.Write(new byte[16]); });
                List(h, "strl", l =>
                {
                    // The video stream header is of type vids with handler MJPG, rate fps over
                    // scale 1 and a length in frames. Its format is a 40-byte bitmap info header
                    // with one plane, 24 bits and MJPG compression.
                    Chunk(l, "strh", s => { s.Write(Encoding.ASCII.GetBytes("vidsMJPG")); s.Write(new byte[12]); s.Write(1); s.Write(fps); s.Write(0); s.Write(frames); s.Write(new byte[20]); });
                    Chunk(l, "strf", s => { s.Write(40); s.Write(width); s.Write(height); s.Write((short)1); s.Write((short)24); s.Write(Encoding.ASCII.GetBytes("MJPG")); s.Write(new byte[20]); });
                });
                foreach (var stream in audio)
                    List(h, "strl", l =>
                    {
                        // The audio stream header has rate 8000 over scale 1 and a length in
                        // samples. The format is PCM (tag 1), mono, 8000 Hz, 16000 bytes per
                        // second, 2-byte blocks, 16 bits, and strn carries the null-terminated
                        // stream name.
                        Chunk(l, "strh", s => { s.Write(Encoding.ASCII.GetBytes("auds")); s.Write(new byte[16]); s.Write(1); s.Write(8000); s.Write(0); s.Write(samples); s.Write(new byte[20]); });
                        Chunk(l, "strf", s => { s.Write((short)1); s.Write((short)1); s.Write(8000); s.Write(16000); s.Write((short)2); s.Write((short)16); });
                        Chunk(l, "strn", s => s.Write(Encoding.ASCII.GetBytes(stream.name + "\0")));
                    });
            });
            List(w, "movi", m =>
            {
                for (int i = 0; i < audio.Length; i++)
                    Chunk(m, (i + 1).ToString("00") + "wb", c => { for (int j = 0; j < samples; j++) c.Write(audio[i].level); });
            });
            // The size counts everything after the RIFF id and the size field itself, hence the 8
            // bytes taken off.
            w.Seek(4, SeekOrigin.Begin); w.Write((int)file.Length - 8);
            return file.ToArray();
        }

        private static void Chunk(BinaryWriter w, string id, Action<BinaryWriter> body)
        {
            // The body goes to its own stream first so its size can be written ahead of it. RIFF
            // pads odd-length data with one zero byte, which the size does not count.
            MemoryStream data = new MemoryStream();
            body(new BinaryWriter(data));
            w.Write(Encoding.ASCII.GetBytes(id)); w.Write((int)data.Length); w.Write(data.ToArray());
            if (data.Length % 2 == 1) w.Write((byte)0);
        }

        /// <summary>
        /// A LIST is a chunk whose data starts with its four-character type, so the size includes
        /// those four bytes.
        /// </summary>
        private static void List(BinaryWriter w, string type, Action<BinaryWriter> body) => Chunk(w, "LIST", l => { l.Write(Encoding.ASCII.GetBytes(type)); body(l); });

        private static string Write(string name, byte[] bytes)
        {
            // All files share the adj-video- prefix in the temp directory, and an existing file of
            // the same name is overwritten.
            string path = Path.Combine(Path.GetTempPath(), "adj-video-" + name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        // A 320 x 240 clip of 2 s at 25 fps.
        private string Clip(string name, params (string, short)[] audio) => Write(name + ".avi", Avi(320, 240, 25, 50, audio));

        /// <summary>
        /// Writes a solid-colour picture of the given size; the bitmap and its graphics are
        /// disposed before the path is returned.
        /// </summary>
        private static string Png(string name, int width, int height, Color color)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-video-" + name + ".png");
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private double Position()
        {
            // Player 0's position in milliseconds, as the 40 ms frame steps in the first test
            // show; any error code fails the test.
            double fPosition = -1;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.PositionGet(0, ref fPosition, false));
            return fPosition;
        }

        /// <summary>
        /// Collects the four floats a getter writes through ref into one array and asserts that the
        /// call succeeded; in the OSD tests they read as left, top, right, bottom.
        /// </summary>
        private float[] Rect(Func<float[], enumErrorCodes> get)
        {
            float[] r = new float[4];
            Assert.Equal(enumErrorCodes.ERR_NOERROR, get(r));
            return r;
        }

        [Fact]
        public void AClipLoadedFromMemoryStepsFrameByFrameAndKeepsOrForcesItsAspectRatio()
        {
            byte[] bytes = Avi(320, 240, 25, 50);
            // The buffer is pinned so its address stays fixed during the call, and the pin is
            // released as soon as the call returns, before EVENT_PLAYER_LOADED is awaited.
            GCHandle pinned = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.LoadFromMemorySyncForTempoChange(0, pinned.AddrOfPinnedObject(), bytes.Length, 0));
            }
            finally
            {
                pinned.Free();
            }
            Assert.True(WaitFor(enumPlayerEvents.EVENT_PLAYER_LOADED));

            // At 25 fps a frame lasts 40 ms, so frame 10 is at 400, the next at 440, and two steps
            // back land on 360. Frames run 0..49, so 50 is out of range.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.SeekToFrame(0, 10));
            Assert.Equal(400, Position());
            Video.SeekToNextFrame(0);
            Assert.Equal(440, Position());
            Video.SeekToPreviousFrame(0);
            Video.SeekToPreviousFrame(0);
            Assert.Equal(360, Position());
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, Video.SeekToFrame(0, 50));

            int x = 0, y = 0;
            // 320 × 240 reduces to 4:3; ForceWideScreen reports 16:9 until keeping the stream's
            // own aspect ratio brings 4:3 back.
            Video.GetAspectRatio(0, ref x, ref y);
            Assert.Equal((4, 3), (x, y));
            Video.ForceWideScreen(0);
            Video.GetAspectRatio(0, ref x, ref y);
            Assert.Equal((16, 9), (x, y));
            Video.VideoStreamKeepAspectRatio(0, true);
            Video.GetAspectRatio(0, ref x, ref y);
            Assert.Equal((4, 3), (x, y));
        }

        [Fact]
        public void ARangePlaysInALoopUntilTheLoopIsDisabledThenStopsAtItsEnd()
        {
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.LoadSync(0, Clip("loop")));
            // After 700 ms, more than three times the 200 ms range, playback is still running and
            // inside 100..300, so it has looped.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.PlayRangeWithLoop(0, 100, 300, 0));
            Thread.Sleep(700);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, m_audioDj.GetPlayerStatus(0));
            Assert.InRange(Position(), 100, 300);

            // With the loop off, the range plays to its end and the stop event arrives within a
            // second.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.PlayDisableLoop(0));
            Assert.True(WaitFor(enumPlayerEvents.AUDIOPLAYER_EVENT_SOUNDEVENT_STOP, 1000));
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, m_audioDj.GetPlayerStatus(0));
        }

        [Fact]
        public void TheSelectedAudioStreamIsExtractedToATemporaryWavFileOrToMemory()
        {
            // The two streams sit at constant levels 1000 and 2000, so any extracted sample shows
            // which stream was taken.
            Video.LoadSync(0, Clip("streams", ("English", 1000), ("Commentary", 2000)));
            Assert.Equal(2, Video.AudioMultiStreamGetCount(0));
            Assert.True(Video.AudioMultiStreamCheck(0));
            Assert.Equal(new[] { "English", "Commentary" }, new[] { Video.AudioMultiStreamGetName(0, 0), Video.AudioMultiStreamGetName(0, 1) });

            // With no selection the first stream is extracted: 16000 samples × 2 bytes = 32000
            // after the 44-byte header. That is 2000 ms when loaded, with a first sample of 1000.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.AudioTrackExtract(0, false));
            string path = Video.AudioTrackGetTempFilePathname(0);
            byte[] wav = File.ReadAllBytes(path);
            Assert.Equal(44 + 32000, Video.AudioTrackGetTempFileSize(0));
            Assert.Equal(wav.Length, Video.AudioTrackGetTempFileSize(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, path));
            Assert.Equal(2000, m_audioDj.GetSoundDuration(0));
            Assert.Equal(1000, BitConverter.ToInt16(wav, 44));

            // LoadSound replaced the clip in player 0, so the clip is reloaded before the second
            // stream is selected and extracted to memory; by then the earlier temporary file is
            // gone.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.LoadSync(0, Clip("streams", ("English", 1000), ("Commentary", 2000))));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.AudioMultiStreamSelect(0, 1));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.AudioTrackExtract(0, true));
            Assert.False(File.Exists(path));
            // The memory copy is a whole WAV image starting with RIFF, and its last sample carries
            // the second stream's level, 2000. Freeing it sets the reported pointer to 0.
            byte[] memory = new byte[Video.AudioTrackGetMemorySize(0)];
            Marshal.Copy(new IntPtr(Video.AudioTrackGetMemoryPtr(0)), memory, 0, memory.Length);
            Assert.Equal("RIFF", Encoding.ASCII.GetString(memory, 0, 4));
            Assert.Equal(2000, BitConverter.ToInt16(memory, memory.Length - 2));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.AudioTrackFree(0));
            Assert.Equal(0, Video.AudioTrackGetMemoryPtr(0));
        }

        [Fact]
        public void TheVideoWindowsScreenshotAndTheGrabbedFramesArePicturesOfTheFrames()
        {
            using (Form form = new Form())
            {
                Video.LoadSync(0, Clip("pictures"));
                // The window is created at 160 × 120 and resized to 320 × 240, the size the
                // screenshot then has; ShowEx with index 7 is refused.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.Create(0, form.Handle, 0, 0, 160, 120));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.Move(0, 10, 10, 320, 240));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.Show(0, true));
                Assert.NotEqual(enumErrorCodes.ERR_NOERROR, Video.ShowEx(0, 7, true));

                string shot = Path.Combine(Path.GetTempPath(), "adj-video-shot.png");
                File.Delete(shot);
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.ScreenshotSaveToFile(0, 0, shot, (enumGraphicFormats)2, 0));
                using (Bitmap bitmap = new Bitmap(shot))
                    Assert.Equal(new Size(320, 240), bitmap.Size);

                // Grabbed frames are resized to 64 × 48, and at least two are kept, read below as
                // results 0 and 1.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.FrameGrabberOutputResizeSet(0, 64, 48));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.FrameGrabberExecToMemory(0, enumVideoGrabberStopTypes.VIDEO_GRABBER_STOP_FRAMES, 80, 0, 2));
                using (Image frame = Image.FromHbitmap(Video.FrameGrabberResultsGetBitmap(0, 0)))
                    Assert.Equal(new Size(64, 48), frame.Size);
                // Frame 2's bar lies at x 16..23, frame 3's at 24..31.
                Assert.Equal(Color.FromArgb(255, 255, 255), Video.FrameGrabberResultsGetPixelColor(0, 0, 16, 5));
                Assert.Equal(Color.FromArgb(32, 32, 32), Video.FrameGrabberResultsGetPixelColor(0, 1, 16, 5));
                // x 64 is one past the last column of a 64-pixel-wide frame, so no colour comes
                // back.
                Assert.Equal(Color.Empty, Video.FrameGrabberResultsGetPixelColor(0, 1, 64, 5));
            }
        }

        [Fact]
        public void TheRendererKeepsItsSettingsOnTheEnginesDevicesWithoutDirectShow()
        {
            // Without DirectShow, the renderer's device list is the engine's own output devices,
            // and an index equal to their count is one past the end.
            Assert.False(Video.IsDirectShowAvail());
            Assert.Equal(m_audioDj.GetOutputDevicesCount(), Video.AudioRendererDsDeviceGetCount());
            Assert.Equal(m_audioDj.GetOutputDeviceDesc(0), Video.AudioRendererDsDeviceGetDesc(0));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, Video.AudioRendererDsDeviceSet(0, Video.AudioRendererDsDeviceGetCount()));

            // Mode, custom mode, renderer delay and audio delay all read back as set, including
            // the negative delay of -40.
            Video.AudioRendererModeSet(0, enumAudioRendererModes.AUDIO_RENDERER_MODE_NODEVICE);
            Video.AudioRendererCustomModeSet(0, 3);
            Video.AudioRendererDelaySet(0, 120);
            Video.AudioDelaySet(0, -40);
            int nDelay = 0;
            Video.AudioRendererDelayGet(0, ref nDelay);
            Assert.Equal(enumAudioRendererModes.AUDIO_RENDERER_MODE_NODEVICE, Video.AudioRendererModeGet(0));
            Assert.Equal(((short)3, 120, -40), (Video.AudioRendererCustomModeGet(0), nDelay, Video.AudioDelayGet(0)));

            // With no filter graph, the count is 0, the name is empty and LastError holds an error
            // code.
            Video.LoadSync(0, Clip("graph"));
            Assert.Equal(0, Video.FiltersInGraphGetCount(0));
            Assert.Equal("", Video.FiltersInGraphGetName(0, 0));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.LastError);
        }

        [Fact]
        public void ThePlayersOnScreenItemsAreKeptOverItsFrames()
        {
            Video.LoadSync(0, Clip("osd"));
            // The 32 × 24 picture at (20, 30) covers 10% of the 320 × 240 frame each way, so its
            // normalized rectangle in percent is 20, 30, 30, 40. In pixels that is 64, 72, 96, 96,
            // rounded to three places to absorb float error.
            int nPicture = Video.OSDItemPictureFileAdd(0, Png("osd", 32, 24, Color.Red), 20, 30, 100, 1, true);
            int nText = Video.OSDItemTextAdd(0, "News", 5, 5, 80, 2, true, new ADJ_LOGFONT { lfHeight = 20 }, "Sans", Color.White, enumTextAlignment.TEXTALIGN_LEFT);
            Assert.True(nPicture > 0 && nText > 0);
            Assert.Equal(new float[] { 20, 30, 30, 40 }, Rect(r => Video.OSDItemGetNormRect(0, nPicture, ref r[0], ref r[1], ref r[2], ref r[3])));
            float[] pixels = Rect(r => Video.OSDItemRectGet(0, nPicture, ref r[0], ref r[1], ref r[2], ref r[3]));
            Assert.Equal(new double[] { 64, 72, 96, 96 }, pixels.Select(p => Math.Round(p, 3)));

            // Scrolling by 32 × 24 pixels adds another 10% each way, giving 30, 40, 40, 50; moving
            // to x 150 puts the picture past the 100% edge and off the visible area.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.OSDItemScrollByPixels(0, nPicture, 32, 24));
            Assert.Equal(new float[] { 30, 40, 40, 50 }, Rect(r => Video.OSDItemGetNormRect(0, nPicture, ref r[0], ref r[1], ref r[2], ref r[3])));
            int bVisible = 0;
            Video.OSDItemIsOnVisibleArea(0, nPicture, ref bVisible);
            Assert.NotEqual(0, bVisible);
            Video.OSDItemMove(0, nPicture, 150, 0);
            Video.OSDItemIsOnVisibleArea(0, nPicture, ref bVisible);
            Assert.Equal(0, bVisible);

            Video.OSDItemZOrderSet(0, nText, 5);
            int nZOrder = 0;
            Video.OSDItemZOrderGet(0, nText, ref nZOrder);
            Assert.Equal(5, nZOrder);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.OSDItemTextChange(0, nText, "Sport", new ADJ_LOGFONT(), "Sans", Color.Yellow, enumTextAlignment.TEXTALIGN_CENTER));
            // Colours are compared by ARGB value, because Color equality also compares whether a
            // colour is a named one.
            Video.OSDKeyColorSet(0, Color.Magenta);
            Assert.Equal(Color.Magenta.ToArgb(), Video.OSDKeyColorGet(0).ToArgb());

            // A 32-bit bitmap handle can't carry a GDI+ bitmap in this process.
            Assert.True(Video.OSDItemBitmapAdd(0, 1234, 0, 0, 100, 0, true) < 0);
            // After removal the item's id is refused.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.OSDItemRemove(0, nPicture));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, Video.OSDItemShow(0, nPicture, true));
        }

        [Fact]
        public void TheMixersScreenshotShowsItsBackgroundAndTheDisplaysBackgroundPicture()
        {
            using (Form form = new Form())
            using (Bitmap red = new Bitmap(40, 20))
            using (Bitmap blue = new Bitmap(20, 10))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                using (Graphics g = Graphics.FromImage(blue)) g.Clear(Color.Blue);
                // A 200 × 100 mixer with a navy background; its OSD area covers the left half
                // (0..50% of the width), with the red bitmap set behind it.
                int id = Mixer.Create(form.Handle, 0, 0, 200, 100, Color.Navy);
                Mixer.OSDEnable(id, true, false);
                Mixer.OSDNormalizedRectSet(id, 0, 0, 50, 100);
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Mixer.OSDBackgroundBitmapSet(id, red.GetHbitmap(), false));

                // The 20 × 10 bitmap at (10, 10) spans 10% of 200 and 10% of 100, giving 10, 10,
                // 20, 20; scrolling 20 × 10 pixels adds 10% each way.
                int nBitmap = Mixer.OSDItemBitmapAdd(id, blue.GetHbitmap(), 10, 10, 100, 0, true);
                Assert.Equal(new float[] { 10, 10, 20, 20 }, Rect(r => Mixer.OSDItemNormalizedRectGet(id, nBitmap, ref r[0], ref r[1], ref r[2], ref r[3])));
                Mixer.OSDItemScrollByPixels(id, nBitmap, 20, 10);
                Assert.Equal(new float[] { 20, 20, 30, 30 }, Rect(r => Mixer.OSDItemNormalizedRectGet(id, nBitmap, ref r[0], ref r[1], ref r[2], ref r[3])));
                IntPtr hPreview = IntPtr.Zero;
                int w = 0, h = 0;
                // The preview reports the bitmap's own 20 × 10 size, not the 4 × 4 passed in.
                Mixer.OSDItemBitmapGet(id, nBitmap, ref hPreview, ref w, ref h, 4, 4);
                Assert.Equal((20, 10), (w, h));

                // The text item's rectangle reads back with zero size at 90, 90, and moving it to
                // x 101 puts it past the 100% edge.
                int nText = Mixer.OSDItemTextAdd(id, "Live", 90, 90, 100, 1, true, new ADJ_LOGFONT(), "Sans", Color.White, enumTextAlignment.TEXTALIGN_LEFT);
                Assert.Equal(new float[] { 90, 90, 90, 90 }, Rect(r => Mixer.OSDItemNormalizedRectGet(id, nText, ref r[0], ref r[1], ref r[2], ref r[3])));
                Mixer.OSDItemMove(id, nText, 101, 50);
                bool bVisible = true;
                Mixer.OSDItemIsOnVisibleArea(id, nText, ref bVisible);
                Assert.False(bVisible);

                string shot = Path.Combine(Path.GetTempPath(), "adj-video-mixer.bmp");
                // In the screenshot, x 50 falls in the OSD's left half and shows the red
                // background picture, while x 150 falls outside it and shows the mixer's navy.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, Mixer.ScreenshotSaveToFile(id, shot, 0, 0));
                using (Bitmap bitmap = new Bitmap(shot))
                {
                    Assert.Equal(new Size(200, 100), bitmap.Size);
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(50, 50).ToArgb());
                    Assert.Equal(Color.Navy.ToArgb(), bitmap.GetPixel(150, 50).ToArgb());
                }
                Mixer.Destroy(id);
            }
        }

        // What a failed call or a free leaves: the state before it.
        [Fact]
        public void AFailedCallOrAFreeLeavesNothingOfItBehind()
        {
            // Pins the bytes only for the duration of the LoadFromMemory call.
            Func<byte[], enumErrorCodes> loadFromMemory = bytes =>
            {
                GCHandle pinned = GCHandle.Alloc(bytes, GCHandleType.Pinned);
                try { return Video.LoadFromMemory(0, pinned.AddrOfPinnedObject(), bytes.Length, 0); }
                finally { pinned.Free(); }
            };
            Assert.Equal(enumErrorCodes.ERR_NOERROR, loadFromMemory(Avi(320, 240, 25, 50, ("English", 1000))));
            // Junk fails to load, and the clip loaded before it stays, since its English stream
            // still extracts.
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, loadFromMemory(Encoding.ASCII.GetBytes("junk, not a clip")));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Video.AudioTrackExtract(0, true));
            Video.AudioTrackFree(0);

            string text = Write("text.png", Encoding.ASCII.GetBytes("not a picture"));
            using (Form form = new Form())
            {
                // A text file with a .png name is refused both as an OSD picture and as the
                // background; the picture add returns the error code as its int result.
                int id = Mixer.Create(form.Handle, 0, 0, 200, 100, Color.Navy);
                Assert.Equal((int)enumErrorCodes.ERR_CANNOT_LOAD_FILE, Mixer.OSDItemPictureFileAdd(id, text, 0, 0, 100, 0, true));
                Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, Mixer.OSDBackgroundPictureFileSet(id, text, false));
                Mixer.Destroy(id);
            }

            // Two bytes make no usable plugin. Freeing what InstrumentLoad returned still
            // succeeds, and applying an event to instrument 0 reports no sound loaded.
            string plugin = Write("plugin.dll", new byte[] { 0x4D, 0x5A });
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.VST.Free(m_audioDj.VST.InstrumentLoad(0, plugin, 44100, 2)));
            int effect = m_audioDj.VST.EffectLoad(0, plugin, true);
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.VST.InstrumentEventRawApply(0, 0x90, 60, 100));
            m_audioDj.VST.EffectFree(effect);

            int item = 0, count = 0;
            // Once a sound is loaded into player 0, the composer session there no longer answers:
            // its item count reports no sound loaded.
            m_audioDj.SoundComposer.SessionCreate(0, 8000, 2);
            m_audioDj.SoundComposer.ItemSpeechFromStringAdd(0, "speech", 0, "hello", 0, false, false, 0, ref item);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, Wav.Write("after-session", 200)));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.SoundComposer.SessionItemsCountGet(0, ref count));

            // An ID3v1 tag is a file's last 128 bytes, starting with TAG and followed by the
            // title; here the file is nothing but the tag. Analysing a missing file afterwards
            // leaves no title.
            byte[] id3v1 = new byte[128];
            Encoding.ASCII.GetBytes("TAGSong").CopyTo(id3v1, 0);
            Assert.Equal(enumTagAvailable.TAG_AVAILABLE_ID3V1, m_audioDj.TagsReader.ALL_AnalyzeSoundFile(Write("tagged.mp3", id3v1)));
            m_audioDj.TagsReader.ALL_AnalyzeSoundFile(Path.Combine(Path.GetTempPath(), "adj-video-missing.mp3"));
            Assert.Equal("", m_audioDj.TagsReader.ALL_CommonFrameGet(enumTagFields.FILETAG_FIELD_TITLE));

            // The recognizer is started on 32 'x' characters. The test waits up to 3 s for its
            // callback event, unregisters the callback and expects zero matches.
            int recognition = 0, matches = -1;
            ManualResetEvent answered = new ManualResetEvent(false);
            CallbackForSoundRecognizerEvents onRecognizer = (nEvent, nId, nParam1, nParam2) => { if (nEvent == enumSoundRecognizerEvents.SOUND_RECOGNIZE_CALLBACK_EVENT) answered.Set(); };
            m_audioDj.CallbackForSoundRecognizerEventsSet(onRecognizer);
            m_audioDj.SoundRecognizer.InitInfo("access", "secret", 0, 10);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SoundRecognizer.StartOnMemory(new string('x', 32).ToCharArray(), 64, false, ref recognition));
            Assert.True(answered.WaitOne(3000));
            m_audioDj.CallbackForSoundRecognizerEventsSet(null);
            m_audioDj.SoundRecognizer.ResultsCountGet(recognition, ref matches);
            Assert.Equal(0, matches);

            // An id no designer has is refused with ERR_INDEX_ARGUMENT.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.VolumeAutomation.CurveDesigner.Show(12345, true));
        }

        [Fact]
        public void WithoutAClipOrWithABadIndexTheCallsAnswerAnError()
        {
            // With no clip loaded, frame stepping, extraction and aspect ratio all report no sound
            // loaded, and a missing file cannot be loaded.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, Video.SeekToNextFrame(0));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, Video.AudioTrackExtract(0, true));
            int x = 0, y = 0;
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, Video.GetAspectRatio(0, ref x, ref y));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, Video.LoadSyncForEax(0, Path.Combine(Path.GetTempPath(), "adj-video-missing.avi")));

            // A clip built with no audio streams has nothing to extract: it has no temp path and
            // no name for stream 0, and that name call leaves ERR_INDEX_ARGUMENT in LastError.
            Video.LoadSync(0, Clip("silent"));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, Video.AudioTrackExtract(0, false));
            Assert.Equal("", Video.AudioTrackGetTempFilePathname(0));
            Assert.Equal("", Video.AudioMultiStreamGetName(0, 0));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.LastError);
            // Index 3 is refused by the screenshot and MoveEx calls, and id 12345 names no mixer.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Video.ScreenshotSaveToFile(0, 3, Path.Combine(Path.GetTempPath(), "adj-video-none.png"), 0, 0));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Video.MoveEx(0, 3, 0, 0, 10, 10));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Mixer.OSDItemZOrderSet(12345, 1, 0));
        }
    }
}
