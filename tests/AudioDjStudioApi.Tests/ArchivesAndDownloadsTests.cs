/*
 * Exercises ZIP archives, the media file decoder, the downloader and the video lookup through one
 * API object, checking both results and the events they report. xUnit builds a new instance for
 * each test, so each test gets its own API object, its own temp folder and its own HTTP server on
 * a free loopback port. Asynchronous work reports through three callbacks that append to locked
 * lists; the tests poll those lists with WaitUntil and then assert on what arrived. Dispose stops
 * the server, which ends its thread, and then disposes the API object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // ZIP archives, the media file decoder, downloads and the video site, as a caller uses them.
    public class ArchivesAndDownloadsTests : IDisposable
    {
        /// <summary>
        /// Each test method gets a fresh instance of this object, because xUnit creates the class
        /// once per test.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Every downloader event, keeping the event, the session id and its first parameter;
        /// DownloadEvents filters it by id.
        /// </summary>
        private readonly List<(enumDownloaderEvents nEvent, int nId, int nParam1)> m_downloads = new List<(enumDownloaderEvents, int, int)>();
        /// <summary>
        /// The third item is the event's first data value, which a finished video download sets to
        /// the download id.
        /// </summary>
        private readonly List<(enumYoutubeEvents nEvent, enumErrorCodes nResult, int nData1)> m_youtube = new List<(enumYoutubeEvents, enumErrorCodes, int)>();
        private readonly List<enumPlayerEvents> m_players = new List<enumPlayerEvents>();
        /// <summary>
        /// Kept in fields so the delegates stay referenced for as long as the API object they were
        /// given to.
        /// </summary>
        private readonly CallbackForDownloaderEvents m_downloadCallback;
        private readonly CallbackForYoutubeEvents m_youtubeCallback;
        private readonly CallbackForPlayersEvents m_playersCallback;
        /// <summary>
        /// A GUID in the name keeps the files of concurrent or repeated test runs apart.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "adj-archives-" + Guid.NewGuid().ToString("N"));
        private readonly HttpListener m_server = new HttpListener();
        /// <summary>
        /// Holds the prefix the server listens on, ending in a slash so paths such as "song.wav"
        /// can be appended.
        /// </summary>
        private readonly string m_serverUrl;

        public ArchivesAndDownloadsTests()
        {
            Directory.CreateDirectory(m_folder);
            // Sound system setup comes first so the callbacks and players below have something to
            // attach to.
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            // Callbacks may arrive on other threads, so each append takes the list's lock, as does
            // every read below.
            m_downloadCallback = (e, id, p1, p2, p3) => { lock (m_downloads) m_downloads.Add((e, id, p1)); };
            m_youtubeCallback = (e, r, d1, d2, text, len) => { lock (m_youtube) m_youtube.Add((e, r, d1)); };
            m_playersCallback = (e, p, d1, d2, f, text, len) => { lock (m_players) m_players.Add(e); };
            m_audioDj.CallbackForDownloaderEventsSet(m_downloadCallback);
            m_audioDj.CallbackForYoutubeEventsSet(m_youtubeCallback);
            m_audioDj.CallbackForPlayersEventsSet(m_playersCallback);

            // A server on this machine: /song.wav is a WAV file, any other path is not found.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the OS choose a free port; it is read and released so HttpListener can
            // take it, since its prefix needs a concrete port.
            probe.Start();
            m_serverUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_server.Prefixes.Add(m_serverUrl);
            m_server.Start();
            // The same file is read again in the download test, whose assertions compare against
            // these bytes.
            byte[] song = File.ReadAllBytes(Wav.Tone("served", 300));
            new Thread(() =>
            {
                while (m_server.IsListening)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once Dispose stops the listener; returning then ends the
                    // server thread.
                    try { ctx = m_server.GetContext(); } catch { return; }
                    bool found = ctx.Request.Url.AbsolutePath == "/song.wav";
                    ctx.Response.StatusCode = found ? 200 : 404;
                    // Any request for the song gets its length, while only a GET also gets the
                    // body; a missing path gets 404 with an empty body.
                    ctx.Response.ContentLength64 = found ? song.Length : 0;
                    if (found && ctx.Request.HttpMethod == "GET") ctx.Response.OutputStream.Write(song, 0, song.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_server.Stop();
            m_audioDj.Dispose();
        }

        /// <summary>
        /// Polls every 20 ms for up to five seconds and then returns even when the condition never
        /// became true, so the assertion that follows is what reports a timeout.
        /// </summary>
        private static void WaitUntil(Func<bool> done)
        {
            // Uses wall-clock time, so a five-second limit holds however long each check takes.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
        }

        private List<(enumDownloaderEvents nEvent, int nId, int nParam1)> DownloadEvents(int nId)
        {
            // Any event whose enum value is at or past DOWNLOADER_EVENT_DONE counts as the end of
            // the session; after the wait the events so far are returned in arrival order.
            WaitUntil(() => { lock (m_downloads) return m_downloads.Any(e => e.nId == nId && e.nEvent >= enumDownloaderEvents.DOWNLOADER_EVENT_DONE); });
            lock (m_downloads) return m_downloads.Where(e => e.nId == nId).ToList();
        }

        /// <summary>
        /// Builds an archive holding one tone file; the tests that use it address that entry as
        /// "adj-tests-zipped.wav" and compare extracted bytes with a fresh Wav.Tone("zipped", 400).
        /// </summary>
        private string ZipWithSong(string name, enumZipEncryptionTypes nEncryption, string strPassword)
        {
            string path = Path.Combine(m_folder, name);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Create(path, nEncryption, strPassword, true));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryAdd(Wav.Tone("zipped", 400), false, false));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Save());
            m_audioDj.ZIP.Close();
            return path;
        }

        [Fact]
        public void AZipArchiveIsCreatedListedExtractedAndSaved()
        {
            string folder = Path.Combine(m_folder, "album");
            Directory.CreateDirectory(Path.Combine(folder, "cd1"));
            File.WriteAllText(Path.Combine(folder, "cd1", "notes.txt"), "track list");
            string path = Path.Combine(m_folder, "album.zip");
            var percents = new List<short>();
            CallbackZipOperationPerc perc = p => { lock (percents) percents.Add(p); };
            // Set before Create so every percent report of the save is collected.
            m_audioDj.CallbackZipOperationPercSet(perc);

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Create(path, enumZipEncryptionTypes.ZIP_ENCRYPTION_NONE, "", false));
            // Adding the folder brings its subfolder and file along, named under the folder's own
            // name, as the expected list at 447 shows.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryAdd(folder, true, false));
            byte[] cover = { 1, 2, 3, 4, 5 };
            // Sixteen bytes are allocated but only five hold data, so the later extract is given
            // more room than the entry needs.
            IntPtr buffer = Marshal.AllocHGlobal(16);
            Marshal.Copy(cover, 0, buffer, cover.Length);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryAddFromMemory("cover.bin", buffer, cover.Length));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Save());
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Close());
            // Waits for a 100 percent report, which shows the save's progress ran to its end.
            WaitUntil(() => { lock (percents) return percents.Contains(100); });

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Open(path, ""));
            int nCount = 0;
            m_audioDj.ZIP.EntriesCountGet(ref nCount);
            bool bIsDirectory = false;
            // One ref flag is reused for every entry; the ternary reads it right after each
            // EntryNameGet call sets it, so each name gets its own flag.
            var names = Enumerable.Range(0, nCount).Select(i => m_audioDj.ZIP.EntryNameGet(i, ref bIsDirectory) + (bIsDirectory ? " (dir)" : "")).ToList();
            // Directory entries carry a trailing slash and the list keeps insertion order, with
            // the memory entry last.
            Assert.Equal(new[] { "album/ (dir)", "album/cd1/ (dir)", "album/cd1/notes.txt", "cover.bin" }, names);
            int nSize = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryUncompressedSizeGet("cover.bin", ref nSize));
            Assert.Equal(5, nSize);
            // Zeroing the buffer first means the comparison at 456 can only pass if the extract
            // wrote the five bytes.
            Marshal.Copy(new byte[16], 0, buffer, 16);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryExtractToMemory("cover.bin", "", buffer, 16));
            byte[] back = new byte[5];
            Marshal.Copy(buffer, back, 0, 5);
            Marshal.FreeHGlobal(buffer);
            Assert.Equal(cover, back);
            string dest = Path.Combine(m_folder, "out");
            // With true the entry's folders are recreated under dest; with false at 460 the file
            // lands directly in dest.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryExtractToFile("album/cd1/notes.txt", "", dest, true));
            Assert.Equal("track list", File.ReadAllText(Path.Combine(dest, "album", "cd1", "notes.txt")));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryExtractToFile("album/cd1/notes.txt", "", dest, false));
            Assert.True(File.Exists(Path.Combine(dest, "notes.txt")));

            // A removed entry is gone from the archive once it is saved.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryRemove("cover.bin"));
            m_audioDj.ZIP.Save();
            // The archive is reopened from disk, so the count reflects the saved file and not the
            // in-memory list.
            m_audioDj.ZIP.Open(path, "");
            m_audioDj.ZIP.EntriesCountGet(ref nCount);
            // Three entries remain of the four listed at 447.
            Assert.Equal(3, nCount);
        }

        [Fact]
        public void ASoundIsLoadedFromAZipEntryAndPlayed()
        {
            string path = ZipWithSong("songs.zip", enumZipEncryptionTypes.ZIP_ENCRYPTION_NONE, "");

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFromZip(0, path, "", "adj-tests-zipped.wav", false));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySound(0));
            // Playback end arrives through the players callback; the Contains after the wait is
            // what fails if it never came.
            WaitUntil(() => { lock (m_players) return m_players.Contains(enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED); });
            lock (m_players) Assert.Contains(enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED, m_players);
            // The sync and fast load variants refuse a missing entry with the same error as each
            // other.
            Assert.Equal(enumErrorCodes.ERR_ZIP_ENTRY_NOT_FOUND, m_audioDj.LoadSoundSyncFromZip(0, path, "", "missing.wav", false));
            Assert.Equal(enumErrorCodes.ERR_ZIP_ENTRY_NOT_FOUND, m_audioDj.LoadSoundFastFromZip(0, path, "", "missing.wav", false));
        }

        [Fact]
        public void AProtectedArchiveNeedsItsPasswordAndMissingEntriesAreRefused()
        {
            string path = ZipWithSong("locked.zip", enumZipEncryptionTypes.ZIP_ENCRYPTION_STANDARD, "secret");
            Assert.Equal(enumErrorCodes.ERR_ZIP_INVALID_PASSWORD, m_audioDj.LoadSoundFromZip(0, path, "wrong", "adj-tests-zipped.wav", false));
            // An empty password is refused like a wrong one, so the archive cannot be read without
            // it.
            Assert.Equal(enumErrorCodes.ERR_ZIP_INVALID_PASSWORD, m_audioDj.LoadSoundFromZip(0, path, "", "adj-tests-zipped.wav", false));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFromZip(0, path, "secret", "adj-tests-zipped.wav", false));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Open(path, ""));
            // bHasEncryption starts true so that the assert at 496 proves IsProtected set it to
            // false.
            bool bHasPassword = false, bHasEncryption = true;
            m_audioDj.ZIP.IsProtected(ref bHasPassword, ref bHasEncryption);
            Assert.True(bHasPassword);
            Assert.False(bHasEncryption);
            // Extraction checks the password per call, even though the archive itself was opened
            // with an empty one.
            Assert.Equal(enumErrorCodes.ERR_ZIP_INVALID_PASSWORD, m_audioDj.ZIP.EntryExtractToFile("adj-tests-zipped.wav", "wrong", m_folder, false));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.EntryExtractToFile("adj-tests-zipped.wav", "secret", m_folder, false));
            Assert.Equal(File.ReadAllBytes(Wav.Tone("zipped", 400)), File.ReadAllBytes(Path.Combine(m_folder, "adj-tests-zipped.wav")));
            int nSize = 0;
            Assert.Equal(enumErrorCodes.ERR_ZIP_ENTRY_NOT_FOUND, m_audioDj.ZIP.EntryUncompressedSizeGet("missing.wav", ref nSize));
            Assert.Equal(enumErrorCodes.ERR_ZIP_ENTRY_NOT_FOUND, m_audioDj.ZIP.EntryRemove("missing.wav"));
            m_audioDj.ZIP.Close();
            // With the archive closed there is nothing to save, which is reported as an invalid
            // archive.
            Assert.Equal(enumErrorCodes.ERR_ZIP_INVALID_ARCHIVE, m_audioDj.ZIP.Save());
            // A WAV file is not a ZIP, so opening it is refused.
            Assert.Equal(enumErrorCodes.ERR_ZIP_INVALID_ARCHIVE, m_audioDj.ZIP.Open(Wav.Write("notazip", 10), ""));
        }

        [Fact]
        public void AWavFileIsDecodedToPcmBlocks()
        {
            string path = Wav.Tone("decoded", 500);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.MediaFileDecoder.Initialize());
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.MediaFileDecoder.FileOpen(path));
            int nFrequency = 0, nChannels = 0;
            enumRAWEncodeModes nMode = 0;
            m_audioDj.MediaFileDecoder.FileInfoGet(ref nFrequency, ref nChannels, ref nMode);
            Assert.Equal((44100, 2, enumRAWEncodeModes.RAW_ENCODE_PCM_S16), (nFrequency, nChannels, nMode));
            long nDuration = 0, nLength = 0, nChunk = 0;
            m_audioDj.MediaFileDecoder.FileDurationGet(ref nDuration);
            m_audioDj.MediaFileDecoder.FileLengthGet(ref nLength);
            m_audioDj.MediaFileDecoder.FileChunkLengthGet(100, 200, ref nChunk);
            // At 44100 Hz, two channels and 2 bytes per sample a second is 176400 bytes, so 500 ms
            // is 88200 bytes and the 100 ms from 100 to 200 ms is 17640 bytes.
            Assert.Equal((500L, 88200L, 17640L), (nDuration, nLength, nChunk));

            IntPtr buffer = Marshal.AllocHGlobal(40000);
            long nTotal = 0;
            int nRead = 0;
            // Reads blocks of up to 40000 bytes until an error or an empty read; 88200 bytes take
            // 40000, 40000 and 8200.
            while (m_audioDj.MediaFileDecoder.FileDataGet(buffer, 40000, enumDataTypes.DATA_TYPE_PCM_S16, ref nRead) == enumErrorCodes.ERR_NOERROR && nRead > 0)
                nTotal += nRead;
            Assert.Equal(88200, nTotal);

            // From 250 ms the first block holds the samples there, as floats too.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.MediaFileDecoder.FilePositionSet(250, enumDecodePositionUnit.DECODE_POS_UNIT_MS));
            long nPosition = 0;
            m_audioDj.MediaFileDecoder.FilePositionGet(ref nPosition, enumDecodePositionUnit.DECODE_POS_UNIT_BYTES);
            // 250 ms is half of 176400 bytes per second, which gives byte 44100.
            Assert.Equal(44100, nPosition);
            // Sixteen bytes of floats are four samples, that is two stereo frames.
            m_audioDj.MediaFileDecoder.FileDataGet(buffer, 16, enumDataTypes.DATA_TYPE_PCM_FLOAT, ref nRead);
            float[] samples = new float[4];
            Marshal.Copy(buffer, samples, 0, 4);
            Marshal.FreeHGlobal(buffer);
            // Each float is the 16-bit sample divided by 32768.
            Assert.Equal(new[] { -16000 / 32768f, -8000 / 32768f, 16000 / 32768f, 8000 / 32768f }, samples);
            // 600 ms lies past the 500 ms end of the file.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.MediaFileDecoder.FilePositionSet(600, enumDecodePositionUnit.DECODE_POS_UNIT_MS));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.MediaFileDecoder.FileClose());
            // Once the file is closed its length can no longer be read.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.MediaFileDecoder.FileLengthGet(ref nLength));
        }

        [Fact]
        public void AFileIsDownloadedToDiskToMemoryAndToAPlayer()
        {
            string url = m_serverUrl + "song.wav";
            byte[] song = File.ReadAllBytes(Wav.Tone("served", 300));
            // Each download session below reports through the downloader callback set up in the
            // constructor.
            m_audioDj.Downloader.Create(2000, 2000);
            int nSize = 0, nSdkError = 0;
            string strMessage = null;
            // The size is asked of the server before any download, and must match the served
            // file's length.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.Downloader.SessionDataSizeGet(url, "", "", ref nSize, ref nSdkError, ref strMessage));
            Assert.Equal(song.Length, nSize);

            string dest = Path.Combine(m_folder, "downloaded.wav");
            int nId = m_audioDj.Downloader.SessionStartToFile(url, "", "", dest, false);
            var events = DownloadEvents(nId);
            Assert.Equal(enumDownloaderEvents.DOWNLOADER_EVENT_START, events.First().nEvent);
            // The DONE event's first parameter carries the byte count of the download.
            Assert.Equal((enumDownloaderEvents.DOWNLOADER_EVENT_DONE, nId, song.Length), events.Last());
            Assert.Equal(song, File.ReadAllBytes(dest));
            Assert.Equal(dest, m_audioDj.Downloader.SessionPathnameGet(nId));

            IntPtr buffer = Marshal.AllocHGlobal(song.Length);
            // A file URL of the file just downloaded; the buffer is exactly the song's length.
            nId = m_audioDj.Downloader.SessionStartToMemory("file://" + dest, "", "", buffer, song.Length, false);
            Assert.Equal(enumDownloaderEvents.DOWNLOADER_EVENT_DONE, DownloadEvents(nId).Last().nEvent);
            byte[] back = new byte[song.Length];
            Marshal.Copy(buffer, back, 0, song.Length);
            Marshal.FreeHGlobal(buffer);
            Assert.Equal(song, back);

            nId = m_audioDj.Downloader.SessionStartToPlayer(0, url, "", "", enumMediaTypes.MEDIA_TYPE_AUDIO, "", false);
            Assert.Equal(enumDownloaderEvents.DOWNLOADER_EVENT_DONE, DownloadEvents(nId).Last().nEvent);
            // Downloading to player 0 loads it there, so its duration becomes the tone's 300 ms.
            Assert.Equal(300, m_audioDj.GetSoundDuration(0));
        }

        [Fact]
        public void BadUrlsAndMissingFilesFailTheDownload()
        {
            // A URL that cannot be parsed makes the start call return the error code, cast to int,
            // in place of a session id.
            Assert.Equal((int)enumErrorCodes.ERR_DOWNLOAD_INVALID_URL, m_audioDj.Downloader.SessionStartToFile("no address", "", "", Path.Combine(m_folder, "x"), false));
            int nSize = 0, nSdkError = 0;
            string strMessage = null;
            Assert.Equal(enumErrorCodes.ERR_DOWNLOAD_FAILED, m_audioDj.Downloader.SessionDataSizeGet(m_serverUrl + "gone.wav", "", "", ref nSize, ref nSdkError, ref strMessage));
            // The detailed error comes back both as the SDK error and as an HTTP status message.
            Assert.Equal((int)enumErrorCodes.ERR_DOWNLOAD_FAILED, nSdkError);
            Assert.Equal("HTTP 404 Not Found", strMessage);

            int nId = m_audioDj.Downloader.SessionStartToFile(m_serverUrl + "gone.wav", "", "", Path.Combine(m_folder, "gone.wav"), false);
            // A failed session reports a single FAILED event, with no START before it, carrying
            // the error code in its first parameter.
            Assert.Equal((enumDownloaderEvents.DOWNLOADER_EVENT_FAILED, nId, (int)enumErrorCodes.ERR_DOWNLOAD_FAILED), DownloadEvents(nId).Single());
            nId = m_audioDj.Downloader.SessionStartToFile("file:///nonexistent/song.wav", "", "", Path.Combine(m_folder, "none.wav"), false);
            Assert.Equal(enumDownloaderEvents.DOWNLOADER_EVENT_FAILED, DownloadEvents(nId).Single().nEvent);
            // A failed download leaves no file behind at its destination.
            Assert.False(File.Exists(Path.Combine(m_folder, "gone.wav")));
        }

        [Fact]
        public void AVideoIsLookedUpByItsUrlAndItsAudioStreamDownloaded()
        {
            // The video id is taken from the v parameter, and the trailing t parameter does not
            // become part of it.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.Youtube.VideoSearchByID("https://www.youtube.com/watch?v=abc_DEF-123&t=5"));
            Assert.Equal("abc_DEF-123", m_audioDj.Youtube.VideoSearchByIDInfoGet(enumYoutubeVideoSearchByIdInfo.YOUTUBE_VIDEO_INFO_ID));
            int nCount = 0;
            m_audioDj.Youtube.VideoSearchByIDStreamCountGet(enumYoutubeStreamType.YOUTUBE_STREAM_AUDIO, ref nCount);
            Assert.Equal(1, nCount);
            Assert.Equal("audio/wav", m_audioDj.Youtube.VideoSearchByIDStreamInfoGet(enumYoutubeStreamType.YOUTUBE_STREAM_AUDIO, 0, enumYoutubeStreamInfo.YOUTUBE_STREAM_INFO_MIME_TYPE));

            int nId = 0;
            // The stream is written to the given folder under the given file name, and the
            // download id comes back through nId.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.Youtube.VideoSearchByIDDownloadStreamToFile(enumYoutubeStreamType.YOUTUBE_STREAM_AUDIO, 0, m_folder, "video.wav", ref nId));
            WaitUntil(() => { lock (m_youtube) return m_youtube.Any(e => e.nEvent == enumYoutubeEvents.YOUTUBE_EVENT_DOWNLOAD_DONE); });
            // The finished download reports its id as the event's first data value.
            lock (m_youtube) Assert.Contains((enumYoutubeEvents.YOUTUBE_EVENT_DOWNLOAD_DONE, enumErrorCodes.ERR_NOERROR, nId), m_youtube);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, Path.Combine(m_folder, "video.wav")));
            // The downloaded audio stream is expected to last 2000 ms once loaded into player 0.
            Assert.Equal(2000, m_audioDj.GetSoundDuration(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.Youtube.VideoSearchByIDDownloadStreamToPlayer(0, enumMediaTypes.MEDIA_TYPE_AUDIO, enumYoutubeStreamType.YOUTUBE_STREAM_AUDIO, 0, ref nId));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySound(0));

            // An id with characters such as angle brackets is refused as an invalid URL, and the
            // id of the previous lookup is cleared to an empty string.
            Assert.Equal(enumErrorCodes.ERR_DOWNLOAD_INVALID_URL, m_audioDj.Youtube.VideoSearchByID("https://www.youtube.com/watch?v=<bad>"));
            Assert.Equal("", m_audioDj.Youtube.VideoSearchByIDInfoGet(enumYoutubeVideoSearchByIdInfo.YOUTUBE_VIDEO_INFO_ID));
        }
    }
}
