/*
 * Tests for one AudioDjStudioApiObj per test. xUnit builds a new instance for each fact, so the
 * constructor starts the sound system and registers the player-event callback by its raw function
 * address, and Dispose releases the object. Player events go into m_events under a lock. Count
 * reads them and WaitFor polls for them, because callbacks may arrive on other threads after the
 * call that caused them has returned. Settings that outlive a single call are put back in finally
 * blocks so later tests are not affected: the temp folder, proxy, agent, environment variable and
 * mixer levels. The file dialogs are answered by Pick through a WinForms timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // The main class's callbacks by pointer, its times and levels, the loaded file's chunks and
    // lyrics, the internet, proxy and temporary folder settings, the online store, the Windows
    // mixers, what this machine lacks (BASS, DirectShow) and the file dialogs.
    public class CallbacksAndSettingsTests : IDisposable
    {
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Locked on every read and write, because the callback adds to it from whatever thread the
        /// library raises events on.
        /// </summary>
        private readonly List<enumPlayerEvents> m_events = new List<enumPlayerEvents>();
        /// <summary>
        /// Held in a field because only its function pointer is handed to the library; if the
        /// delegate became unreachable, the garbage collector could free it and the stored address
        /// would no longer be valid.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;
        /// <summary>
        /// A GUID in "N" format gives each test instance its own folder, so parallel or repeated
        /// runs never see each other's files.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "adj-settings-" + Guid.NewGuid().ToString("N"));

        public CallbacksAndSettingsTests()
        {
            Directory.CreateDirectory(m_folder);
            // Records only the event kind; the player index, data values and text buffer are
            // ignored.
            m_callback = (e, p, d1, d2, f, text, len) => { lock (m_events) m_events.Add(e); };
            // The tests below use player 0 and treat player 3 as out of range.
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            // Registered as a program without delegates does: by the function's address.
            m_audioDj.CallbackForPlayersEventsSetPtr(Marshal.GetFunctionPointerForDelegate(m_callback).ToInt64());
        }

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        /// <summary>
        /// Polls every 20 ms for up to 3 seconds of wall-clock time. It checks once more after the
        /// loop, so a condition met right at the deadline still counts. On timeout it returns
        /// false, so the caller's Assert.True fails instead of hanging.
        /// </summary>
        private bool WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(3);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
            return done();
        }

        /// <summary>
        /// Counts matching events under the same lock the callback uses, so a concurrent Add cannot
        /// break the enumeration.
        /// </summary>
        private int Count(enumPlayerEvents nEvent)
        {
            lock (m_events) return m_events.Count(e => e == nEvent);
        }

        [Fact]
        public void EventsReachFunctionsRegisteredByTheirAddress()
        {
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, Wav.Write("ptr", 200)));
            m_audioDj.PlaySound(0);
            // Waiting for exactly one track-ended event means a duplicate arriving before the
            // check would make this wait time out.
            Assert.True(WaitFor(() => Count(enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED) == 1));
            Assert.Equal(1, Count(enumPlayerEvents.EVENT_PLAYER_LOADED));

            List<int> castings = new List<int>();
            // Records the casting id carried by each event, so the final assert can check which
            // casting raised it.
            CallbackForCastingEvents onCasting = (e, id, d1, d2, text, len) => { lock (castings) castings.Add(id); };
            m_audioDj.CallbackForCastingEventsSetPtr(Marshal.GetFunctionPointerForDelegate(onCasting).ToInt64());
            // No server is known to listen on this loopback port; the test only needs the start
            // and stop calls to raise events.
            int nCasting = m_audioDj.CastingCreateFromPlayer(0, "http://127.0.0.1:8000", "", "", enumEncodingFormats.kEncodingFormatMp3,
                "", "", "", "", "", enumCastEncodeModes.kCastEncodeModeCBR, 128, 44100, 2);
            m_audioDj.CastingStart(nCasting);
            m_audioDj.CastingStop(nCasting);
            // Expects one event per start and one per stop call.
            Assert.True(WaitFor(() => { lock (castings) return castings.Count == 2; }));
            // The callback is removed first and the local delegate is kept alive until after that.
            // Otherwise the delegate could be collected while the library still holds its address.
            m_audioDj.CallbackForCastingEventsSet(null);
            GC.KeepAlive(onCasting);
            Assert.Equal(new[] { nCasting, nCasting }, castings);
        }

        [Fact]
        public void PositionDurationAndPlaybackTimeAreGivenAsText()
        {
            m_audioDj.LoadSound(0, Wav.Write("times", 2500, 1, 8000));
            m_audioDj.SeekSound(0, 1500);
            // The separators and decimal count come from the arguments. Here ":" and "." with 3
            // decimals give "00:02.500", and below "h" and "s" with 2 decimals turn a 1500 ms
            // position into "00h01s50".
            Assert.Equal("00:02.500", m_audioDj.SoundDurationStringGet(0, false, true, ":", ".", 3, false));
            Assert.Equal("00h01s50", m_audioDj.SoundPositionStringGet(0, false, true, "h", "s", 2, false));
            Assert.Equal(1500, m_audioDj.GetPlaybackTime(0));
            // Twice as fast: the sound lasts, and has played for, half its time.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.Effects.PlaybackRateSet(0, 100));
            // A rate change of 100 halves the duration, so 2500 ms becomes 1250 ms. With the
            // changed flags the text also gains an hours field.
            Assert.Equal("00:00:01.250", m_audioDj.SoundDurationStringGet(0, true, true, ":", ".", 3, true));
            // With both flags false the text has no fraction: 750 ms reads "00:00".
            Assert.Equal("00:00", m_audioDj.GetPlaybackTimeString(0, false, false));
            // 1500 ms of sound at double speed is 750 ms of playback.
            Assert.Equal(750, m_audioDj.GetPlaybackTime(0));
        }

        [Fact]
        public void PeakLevelsComeFromTheSamplesBeforeThePosition()
        {
            m_audioDj.LoadSound(0, Wav.Tone("peaks", 1000));
            float[] levels = new float[2];
            m_audioDj.SeekSound(0, 500);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamPeakLevelsGet(0, levels, 100, false, true, enumVolumeScales.VOLUME_SCALE_LINEAR));
            // Left and right peaks are compared with a tolerance of 0.001. For example, 16000 /
            // 32768 ≈ 0.488.
            Assert.Equal(new[] { 16000 / 32768f, 8000 / 32768f }, levels, new Close(0.001f));
            m_audioDj.StreamPeakLevelsGet(0, levels, 100, true, false, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            // With the first flag set, the two channel peaks are combined as a root mean square:
            // sqrt((16000² + 8000²) / 2) ≈ 12649, which is ≈ 38.6 on the percentage scale.
            Assert.Equal(Math.Sqrt((16000.0 * 16000 + 8000.0 * 8000) / 2) / 32768 * 100, levels[0], 1);
            m_audioDj.StreamPeakLevelsGet(0, levels, 100, false, false, enumVolumeScales.DECIBELS);
            // The decibel scale gives 20·log10(0.488) ≈ -6.2 dB for the left peak.
            Assert.Equal(20 * Math.Log10(16000 / 32768.0), levels[0], 1);
            m_audioDj.SeekSound(0, 0);
            m_audioDj.StreamPeakLevelsGet(0, levels, 100, false, true, enumVolumeScales.VOLUME_SCALE_LINEAR);
            // At position 0 there are no samples before the position, so both levels read zero.
            Assert.Equal(new[] { 0f, 0f }, levels);
        }

        /// <summary>
        /// Comparer for Assert.Equal on float sequences that treats values within the tolerance as
        /// equal.
        /// </summary>
        private class Close : IEqualityComparer<float>
        {
            private readonly float m_tolerance;
            public Close(float tolerance) { m_tolerance = tolerance; }
            public bool Equals(float a, float b) => Math.Abs(a - b) <= m_tolerance;
            /// <summary>
            /// Returns a constant because tolerance-based equality is not transitive, so no hash
            /// could agree with it. A constant leaves every decision to Equals.
            /// </summary>
            public int GetHashCode(float a) => 0;
        }

        [Fact]
        public void TheLoadedFilesChunksGiveNumbersAndBytes()
        {
            string path = Wav.Write("chunks", 100, 2, 22050);
            m_audioDj.LoadSound(0, path);
            Assert.Equal(22050, m_audioDj.GetWavChunkNumericInfo(0, (enumWavChunkNumericInfo)2));
            Assert.Equal(16, m_audioDj.GetWavChunkNumericInfo(0, (enumWavChunkNumericInfo)5));
            // Large buffer so the whole chunk fits; only its first 16 bytes are compared.
            byte[] fmt = new byte[20000];
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.GetWavChunkBinaryInfo(0, 0, fmt, (uint)fmt.Length));
            // In a canonical RIFF/WAVE file, the fmt chunk's data starts at offset 20, after the
            // 12-byte RIFF header and the 8-byte chunk header. The test therefore expects binary
            // chunk 0 to return that data.
            Assert.Equal(File.ReadAllBytes(path).Skip(20).Take(16), fmt.Take(16));
            // No cue chunk in the file.
            Assert.Equal((int)enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.GetWavChunkNumericInfo(0, (enumWavChunkNumericInfo)7));
            // An 8-byte buffer is smaller than the 16 bytes compared above, and the call refuses
            // it.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.GetWavChunkBinaryInfo(0, 0, fmt, 8));
        }

        [Fact]
        public void LyricsAreTheSoundsOwnLrcFile()
        {
            string path = Path.Combine(m_folder, "song.wav");
            File.Copy(Wav.Write("lyrics", 100), path);
            // The [ar:] tag is metadata and gives no text. The inline <00:01.50> word time is
            // stripped. The line carrying two timestamps appears once. The lines are joined with
            // CRLF and there is no trailing break.
            File.WriteAllText(Path.Combine(m_folder, "song.lrc"), "[ar:Someone]\n[00:01.00]First <00:01.50>line\n[00:02.00][00:04.00]Second line\n");
            m_audioDj.LoadSound(0, path);
            // The .lrc file is found by sharing the sound's name in the same folder.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SoundLyricsRequest(0, "Someone", "Song"));
            Assert.Equal("First line\r\nSecond line", m_audioDj.SoundLyricsGet(0));

            m_audioDj.LoadSound(0, Wav.Write("no-lyrics", 100));
            // Loading a sound without a matching .lrc file leaves the lyrics empty and sets
            // LastError instead of returning a code.
            Assert.Equal("", m_audioDj.SoundLyricsGet(0));
            Assert.Equal(enumErrorCodes.ERR_LYRICS_NOT_FOUND, m_audioDj.LastError);
            m_audioDj.SoundLyricsRequest(0, "Someone", "Song");
            Assert.Equal("", m_audioDj.SoundLyricsGet(0));
            // The synchronous lookup by artist and title also finds nothing here and sets the same
            // error.
            Assert.Equal("", m_audioDj.SoundLyricsGetSync("Someone", "Song"));
            Assert.Equal(enumErrorCodes.ERR_LYRICS_NOT_FOUND, m_audioDj.LastError);
        }

        [Fact]
        public void TemporaryFilesGoToTheFolderSet()
        {
            byte[] sound = File.ReadAllBytes(Wav.Write("memory", 100));
            try
            {
                Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SetFolderForTempFiles(m_folder));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFromMemory(0, sound, sound.Length));
                // The memory load writes its bytes unchanged to a file named adj-memory-* in the
                // set folder. Single fails if there is none or more than one.
                Assert.Equal(sound, File.ReadAllBytes(Directory.GetFiles(m_folder, "adj-memory-*").Single()));
            }
            finally
            {
                // An empty path restores the default folder. It runs in finally so a failed assert
                // does not leave later tests writing into this folder.
                m_audioDj.SetFolderForTempFiles("");
            }
            // A folder that does not exist is refused.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.SetFolderForTempFiles(Path.Combine(m_folder, "missing")));
        }

        [Fact]
        public void DownloadsGoThroughTheProxyWithTheAgentSet()
        {
            // Port 0 lets the system pick a free port; its number is read back from LocalEndpoint.
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            string request = null;
            Thread server = new Thread(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StringBuilder text = new StringBuilder();
                    // Reads one byte at a time until the blank line that ends HTTP headers, or
                    // until the stream ends.
                    for (int c; !text.ToString().EndsWith("\r\n\r\n") && (c = stream.ReadByte()) >= 0; ) text.Append((char)c);
                    request = text.ToString();
                    // Headers only: the Content-Length of 1234 is what the size query must report.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 1234\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                m_audioDj.SetNetAgent("Tester/1.0");
                m_audioDj.SetProxyConfiguration(true, "127.0.0.1", ((IPEndPoint)proxy.LocalEndpoint).Port, "user", "pw");
                m_audioDj.Downloader.Create(2000, 2000);
                int nSize = 0, nSdkError = 0;
                string strMessage = null;
                // The .invalid domain is reserved and never resolves, so this can only succeed
                // through the local proxy.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.Downloader.SessionDataSizeGet("http://radio.invalid/song.wav", "", "", ref nSize, ref nSdkError, ref strMessage));
                Assert.Equal(1234, nSize);
            }
            finally
            {
                // Turns the proxy off and replaces the agent string, so later downloads do not go
                // to the stopped listener.
                m_audioDj.SetProxyConfiguration(false, "", 0, "", "");
                m_audioDj.SetNetAgent("Mozilla/3.0 (compatible; Indy Library)");
                proxy.Stop();
            }
            // Waits up to a second for the server thread, so the request it captured is set before
            // the asserts.
            server.Join(1000);
            // Through a proxy the request line carries the absolute URL, followed by Host and the
            // agent that was set.
            Assert.StartsWith("HEAD http://radio.invalid/song.wav HTTP/1.0\r\nHost: radio.invalid\r\nUser-Agent: Tester/1.0\r\n", request);
            // Basic authentication sends "user:pw" in Base64.
            Assert.Contains("Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("user:pw")) + "\r\n", request);
        }

        [Fact]
        public void AStreamWithFallbacksLoadsTheFirstUrlThatAnswers()
        {
            // The first URL is rtsp and the second is empty. The one reported as loaded is the
            // third.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadInternetStreamWithFallback(0, "rtsp://radio.invalid/main", "", "http://radio.invalid/rock.pls", 2, 100));
            Assert.Equal("http://radio.invalid/rock.pls", m_audioDj.GetLoadedSoundFile(0));
            // The test expects two stream-loaded events from this one call.
            Assert.True(WaitFor(() => Count(enumPlayerEvents.PLAYER_EVENT_STREAM_LOADED) == 2));
            int nLength = 0;
            // The buffer length is a plain setting that is read back unchanged.
            m_audioDj.SetInternetBufferLength(3000);
            m_audioDj.GetInternetBufferLength(ref nLength);
            Assert.Equal(3000, nLength);
        }

        [Fact]
        public void TheOnlineStoreAnswersFromTheDiscInTheDrive()
        {
            // The folder name follows "artist - album", which is how the assertions below expect
            // it to be split.
            string disc = Path.Combine(m_folder, "The Band - First Album");
            Directory.CreateDirectory(disc);
            File.Copy(Wav.Write("track", 100), Path.Combine(disc, "01 Opening.wav"));
            File.Copy(Wav.Write("track", 100), Path.Combine(disc, "02 Closing.wav"));
            using (var picture = new System.Drawing.Bitmap(8, 8)) picture.Save(Path.Combine(disc, "cover.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            // This environment variable points the library at the folder that stands in for the
            // disc.
            Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", disc);
            try
            {
                Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CdInfoCreate(0, ""));
                Assert.Equal("The Band", m_audioDj.CdInfoGet(0, (enumCdInfo)0));
                Assert.Equal("First Album", m_audioDj.CdInfoGet(0, (enumCdInfo)1));
                // Track index 1 is the second file in name order, reported without its extension.
                Assert.Equal("02 Closing", m_audioDj.CdTrackTitleGet(0, 1));
                Assert.True(File.Exists(m_audioDj.CdCoverPictureFileGet(0, enumCdCoverSizes.CDPICTURE_SIZE_SMALL)));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CdNavigateToUrl(0));
                // Index 2 is past the two tracks, so the result is empty and the error is left in
                // LastError.
                Assert.Equal("", m_audioDj.CdTrackTitleGet(0, 2));
                Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.LastError);
            }
            finally
            {
                // Cleared in finally so no other test sees the folder. After clearing it, creating
                // the info fails.
                Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", null);
            }
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.CdInfoCreate(0, ""));
        }

        [Fact]
        public void WindowsMixerLinesKeepTheirVolumeAndMuteApart()
        {
            int nVolume = 0;
            bool bMute = false;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.MixerVolumeSet(0, (enumComponentTypes)4, 30));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.MixerMuteSet(0, (enumComponentTypes)4, true));
            m_audioDj.MixerVolumeGet(0, (enumComponentTypes)4, ref nVolume);
            m_audioDj.MixerMuteGet(0, (enumComponentTypes)4, ref bMute);
            // The volume and mute set on one line read back together.
            Assert.Equal((30, true), (nVolume, bMute));
            m_audioDj.MixerVolumeGet(0, (enumComponentTypes)5, ref nVolume);
            m_audioDj.MixerMuteGet(0, (enumComponentTypes)5, ref bMute);
            // The other line was not touched and keeps its own levels.
            Assert.Equal((100, false), (nVolume, bMute));
            // The volume range ends at 100.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.MixerVolumeSet(0, (enumComponentTypes)4, 101));
            // Mixer index 1 is refused on this machine.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.MixerVolumeGet(1, (enumComponentTypes)4, ref nVolume));
            // Restores the line so other tests start from full volume and no mute.
            m_audioDj.MixerVolumeSet(0, (enumComponentTypes)4, 100);
            m_audioDj.MixerMuteSet(0, (enumComponentTypes)4, false);
        }

        [Fact]
        public void WithoutBassOrDirectShowTheirCallsSayNotAvailable()
        {
            m_audioDj.LoadSound(0, Wav.Write("bass", 100));
            // Preset to 1 so the later check for 0 proves the call cleared it.
            int hStream = 1;
            Assert.Equal(enumErrorCodes.ERR_NOT_AVAILABLE, m_audioDj.BassStreamGet(0, ref hStream));
            Assert.Equal(0, hStream);
            // This call returns the error code cast into its own enum type.
            Assert.Equal((enumMp3BitrateTypes)enumErrorCodes.ERR_NOT_AVAILABLE, m_audioDj.GetMp3BitrateType(0));
            Assert.False(m_audioDj.IsDirectShowLoadedFile(0));
            Assert.False(m_audioDj.VideoFiltersFfdShowIsAvailable());
            short nDecoder = 0;
            Assert.Equal(enumErrorCodes.ERR_NOT_AVAILABLE, m_audioDj.VideoFiltersFfdShowDecoderGet("h264", ref nDecoder));

            const string clsid = "{12345678-1234-1234-1234-123456789ABC}";
            // Adding and removing accept a string in GUID form; text that is not a GUID is
            // refused.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.VideoFiltersBlacklistItemAdd(clsid));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.VideoFiltersBlacklistItemRemove(clsid));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.VideoFiltersBlacklistItemAdd("not a CLSID"));
        }

        [Fact]
        public void ABadPlayerAndAPlayerWithNothingLoadedAreRefused()
        {
            // GetPlaybackTime returns the error code in place of a time.
            Assert.Equal((int)enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.GetPlaybackTime(3));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.SetSlideVolumeTimeOnSeekOps(3, 100));
            // Text getters return an empty string and put the error in LastError.
            Assert.Equal("", m_audioDj.SoundPositionStringGet(0, false, true, ":", ".", 3, false));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.LastError);
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.StreamPeakLevelsGet(0, new float[2], 100, false, true, enumVolumeScales.VOLUME_SCALE_LINEAR));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.SoundLyricsRequest(0, "", ""));
            Assert.Equal((int)enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.GetWavChunkNumericInfo(0, 0));
            // 20000 is outside the range accepted for the slide time.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.SetSlideVolumeTimeOnSeekOps(0, 20000));
        }

        // Shows a file dialog through show() and answers it, once its folder is listed, with the
        // path typed into its name box and the button pressed.
        private static string Pick(Func<string> show, string path, string button)
        {
            // A WinForms timer ticks on the thread that created it. show() runs a modal dialog
            // whose message loop keeps pumping here, so the ticks reach the dialog while show()
            // blocks.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            DateTime shownAt = DateTime.MaxValue;
            timer.Tick += (s, e) =>
            {
                // Only WinForms forms are listed in OpenForms, so this finds the dialog only if it
                // is one. Until it is visible, each tick returns.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (dialog == null) return;
                if (shownAt == DateTime.MaxValue) shownAt = DateTime.Now;
                // Waits 1.5 s after the dialog first appears, so its folder is listed before the
                // name is typed.
                if (DateTime.Now < shownAt.AddMilliseconds(1500)) return;
                timer.Stop();
                IEnumerable<Control> all = Controls(dialog);
                // The name box is taken to be the only editable drop-down combo box; Single throws
                // if there is not exactly one.
                all.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Mnemonic ampersands are removed, so "&Open" matches "Open".
                all.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick();
            };
            timer.Start();
            // The timer is disposed even if show() throws.
            try { return show(); }
            finally { timer.Dispose(); }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            // Lists every descendant depth-first, each parent before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        [Fact]
        public void AFilePickedInTheFileDialogsIsSplitIntoItsParts()
        {
            string song = Path.Combine(m_folder, "pick.wav");
            File.Copy(Wav.Write("pick", 100), song);
            int nFilter = 0;
            // The filter string ends with a bar, and the picked file comes back as the full path.
            Assert.Equal(song, Pick(() => m_audioDj.CommonDialogShowOpen("Open", m_folder, "Sounds|*.wav|", ref nFilter), song, "Open"));
            // The pick is split into the folder without a trailing separator, the name without
            // extension, and the extension without its dot.
            Assert.Equal(m_folder, m_audioDj.CommonDialogGetInfoFromLastOpen(enumCommonDialogInfo.COMMON_DLG_PATH));
            Assert.Equal("pick", m_audioDj.CommonDialogGetInfoFromLastOpen(enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT));
            Assert.Equal("wav", m_audioDj.CommonDialogGetInfoFromLastOpen(enumCommonDialogInfo.COMMON_DLG_EXT));

            string saved = Path.Combine(m_folder, "saved.wav");
            Assert.Equal(saved, Pick(() => m_audioDj.CommonDialogShowSave("Save", m_folder, "Sounds|*.wav", ref nFilter), saved, "Save"));
            Assert.Equal(m_folder, m_audioDj.CommonDialogGetInfoFromLastSave(enumCommonDialogInfo.COMMON_DLG_PATH));
            Assert.Equal("saved", m_audioDj.CommonDialogGetInfoFromLastSave(enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT));
        }

        [Fact]
        public void ASavedNameWithoutExtensionInAFolderWithADotHasNoExtension()
        {
            // The folder name contains a dot but the file name does not.
            string folder = Path.Combine(m_folder, "a.b"), saved = Path.Combine(folder, "noext");
            Directory.CreateDirectory(folder);
            int nFilter = 0;
            Assert.Equal(saved, Pick(() => m_audioDj.CommonDialogShowSave("Save", folder, "All files|*.*", ref nFilter), saved, "Save"));
            Assert.Equal(folder, m_audioDj.CommonDialogGetInfoFromLastSave(enumCommonDialogInfo.COMMON_DLG_PATH));
            Assert.Equal("noext", m_audioDj.CommonDialogGetInfoFromLastSave(enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT));
            // The extension comes from the file name only, so the dot in "a.b" yields none.
            Assert.Equal("", m_audioDj.CommonDialogGetInfoFromLastSave(enumCommonDialogInfo.COMMON_DLG_EXT));
        }
    }
}
