/*
 * Drives the engine's player-level jobs: triggers and cue points, LRC lyrics, silence, peak and
 * BPM detection, export, RIFF info, volume, sample rate, mixers, memory and raw loading, queues,
 * encrypted sounds, casting, routing and playlists. Each test gets a new object with the sound
 * system started and a player-event callback that turns each event's text pointer into a string
 * and stores it in a locked list. WaitFor polls that list until enough events of a kind have come,
 * then returns a copy that the test checks. Test WAV files are built by WriteWav from a function
 * of time in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;

// The tests of this assembly share one engine: the library objects they make start one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AudioDjStudioApi.Tests
{
    // The library's jobs that no program reaches, as a caller uses them.
    public class LibraryJobsTests : IDisposable
    {
        /// <summary>
        /// The engine object used by every test in this class; the constructor starts its sound
        /// system and then installs the event callback.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Every player event received, in arrival order. Events may come on another thread, so
        /// access goes through a lock on this list.
        /// </summary>
        private readonly List<(enumPlayerEvents nEvent, int nData1, int nData2, float fData3, string strText)> m_events =
            new List<(enumPlayerEvents, int, int, float, string)>();
        /// <summary>
        /// Kept in a field so the delegate stays reachable while the engine holds it.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;

        public LibraryJobsTests()
        {
            // The method group is turned into a delegate once and stored before it is handed over,
            // so the engine and the field refer to the same instance.
            m_callback = OnPlayerEvent;
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        private void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            // A null pointer means the event has no text; otherwise the length is a count of
            // UTF-16 characters.
            string text = pBufferUnicode == IntPtr.Zero ? "" : Marshal.PtrToStringUni(pBufferUnicode, nBufferLength);
            lock (m_events)
            {
                m_events.Add((nEvent, nData1, nData2, fData3, text));
            }
        }

        // The events so far, once count events of the kind have come (or the time is up).
        private List<(enumPlayerEvents nEvent, int nData1, int nData2, float fData3, string strText)> WaitFor(enumPlayerEvents nEvent, int count = 1, int timeoutMs = 3000)
        {
            // Polls every 20 ms until at least count events of the kind have come, or the timeout
            // passes. A timeout is not an error here: the copy returned then holds fewer events
            // and the test's own asserts fail.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                lock (m_events)
                {
                    if (m_events.Count(e => e.nEvent == nEvent) >= count) break;
                }
                Thread.Sleep(20);
            }
            lock (m_events)
            {
                // A copy is returned so the caller can filter it while the callback keeps adding
                // to the original list.
                return m_events.ToList();
            }
        }

        // A mono 16-bit WAV file at 8 kHz whose samples come from sample(ms), with an optional LIST/INFO chunk.
        private static string WriteWav(string name, int durationMs, Func<double, short> sample, string title = null)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-jobs-" + name + ".wav");
            // 8 frames per millisecond at 8 kHz: 1000 ms gives 8000 frames and 16000 data bytes.
            int frames = 8 * durationMs;
            byte[] info = new byte[0];
            if (title != null)
            {
                // The title gets one NUL, with no further padding.
                byte[] text = Encoding.ASCII.GetBytes(title + "\0");
                MemoryStream ms = new MemoryStream();
                BinaryWriter iw = new BinaryWriter(ms);
                // The LIST size covers the INFO tag (4), the INAM header (8) and the text.
                iw.Write("LIST".ToCharArray()); iw.Write(4 + 8 + text.Length); iw.Write("INFOINAM".ToCharArray());
                iw.Write(text.Length); iw.Write(text);
                info = ms.ToArray();
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size counts 36 bytes (the WAVE tag, the 24-byte fmt chunk and the
                // 8-byte data header) plus the optional LIST chunk and the data.
                w.Write("RIFF".ToCharArray()); w.Write(36 + info.Length + frames * 2); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write(info);
                w.Write("data".ToCharArray()); w.Write(frames * 2);
                // Frame i is passed as i / 8.0, its time in milliseconds.
                for (int i = 0; i < frames; i++) w.Write(sample(i / 8.0));
            }
            return path;
        }

        // Half of full scale between 200 and 800 ms, silence around it.
        private static string ToneInTheMiddle(string name)
        {
            // ms × 8 is the frame index, so neighbouring frames alternate between +16384 and
            // -16384: a 4 kHz square at half full scale from frame 1600 to frame 6400.
            return WriteWav(name, 1000, ms => ms >= 200 && ms < 800 ? (short)(((int)(ms * 8) % 2 == 0) ? 16384 : -16384) : (short)0);
        }

        [Fact]
        public void TriggersAndCuePointsRaiseTheirEventsWhenThePlayPassesThem()
        {
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, Wav.Write("marks", 600)));
            // Trigger 7 is set in milliseconds, and trigger 8 at 50% of the 600 ms sound, which
            // reads back as 300 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.TriggersAdd(0, 7, 200));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.TriggersAddPerc(0, 8, 50));
            Assert.Equal(300, m_audioDj.TriggersGetPos(0, 8));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.TriggersAdd(0, 9, 100));
            // Trigger 9 stays in the count of 3 below, but being disabled it raises no event, so
            // only 7 and 8 are expected.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.TriggersEnable(0, 9, false));
            Assert.False(m_audioDj.TriggersIsEnabled(0, 9));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CuePointsAdd(0, "chorus", 400));
            Assert.Equal(3, m_audioDj.TriggersGetCount(0));

            m_audioDj.PlaySound(0);
            // Waits for the two trigger events first; the cue point at 400 ms comes after both,
            // and the second wait then returns every event up to it.
            WaitFor(enumPlayerEvents.PLAYER_EVENT_TRIGGER_REACHED, 2);
            var events = WaitFor(enumPlayerEvents.PLAYER_EVENT_CUE_POINT_REACHED);

            Assert.Equal(new[] { 7, 8 }, events.Where(e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_TRIGGER_REACHED).Select(e => e.nData1));
            Assert.Equal(new[] { "chorus" }, events.Where(e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_CUE_POINT_REACHED).Select(e => e.strText));
        }

        [Fact]
        public void CuePointsAreSavedToAFileAndAStreamAndLoadBack()
        {
            m_audioDj.LoadSound(0, Wav.Write("cues", 1000));
            m_audioDj.CuePointsAdd(0, "intro", 100);
            m_audioDj.CuePointsAdd(0, "outro", 900);
            // The disabled state is part of what is saved, as the check after the file load shows.
            m_audioDj.CuePointsEnable(0, "outro", false);
            string path = Path.Combine(Path.GetTempPath(), "adj-jobs-cues.txt");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CuePointsSaveToFile(0, path));
            MemoryStream ms = new MemoryStream();
            // The stream is written before the removes, so it holds both cue points as they were.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CuePointsSaveToMemoryStream(0, ms));

            m_audioDj.CuePointsRemove(0, "intro");
            m_audioDj.CuePointsRemove(0, "outro");
            Assert.Equal(0, m_audioDj.CuePointsGetCount(0));
            // Loading the file brings both names back, with "outro" second and still disabled.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CuePointsLoadFromFile(0, path));
            Assert.Equal(2, m_audioDj.CuePointsGetCount(0));
            Assert.Equal("outro", m_audioDj.CuePointsGetName(0, 1));
            Assert.Equal(900, m_audioDj.CuePointsGetPos(0, "outro"));
            Assert.False(m_audioDj.CuePointsIsEnabled(0, "outro"));

            // Removes only "intro", the cue point the stream load is then checked against.
            m_audioDj.CuePointsRemove(0, "intro");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CuePointsLoadFromMemoryStream(0, ms));
            Assert.Equal(100, m_audioDj.CuePointsGetPos(0, "intro"));
        }

        [Fact]
        public void UnknownMarksBadPlayersAndMissingFilesAnswerErrors()
        {
            m_audioDj.LoadSound(0, Wav.Write("markerrors", 500));
            m_audioDj.TriggersAdd(0, 1, 100);
            // A second trigger with an existing id is refused.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.TriggersAdd(0, 1, 200));
            // Unknown triggers and cue points answer with a negative position rather than an error
            // code.
            Assert.True(m_audioDj.TriggersGetPos(0, 2) < 0);
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.TriggersRemove(0, 2));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.CuePointsSetPos(0, "none", 10));
            Assert.True(m_audioDj.CuePointsGetPos(0, "none") < 0);
            // With one trigger and no cue points, the name at index 0 is empty.
            Assert.Equal("", m_audioDj.CuePointsGetName(0, 0));
            // An out-of-range player index gives a negative count.
            Assert.True(m_audioDj.TriggersGetCount(40) < 0);
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.CuePointsLoadFromFile(0, "/nonexistent/cues.txt"));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.LrcLoad(0, "/nonexistent/song.lrc"));
            // The ref results are not checked here, so all three go to one shared static field.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.SilenceDetectionOnFile("/nonexistent/a.wav", 1, 1, ref Unused, ref Unused, ref Unused));
            float fPeak = 0;
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.PeakDetectionOnPlayer(1, ref fPeak));
        }

        /// <summary>
        /// Shared sink for ref arguments whose values no test reads.
        /// </summary>
        private static int Unused;

        [Fact]
        public void AnLrcFileGivesItsTagsAndItsLinesAtTheirTimes()
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-jobs-song.lrc");
            // Two timed lines at 200 and 400 ms; the second carries word tags at 400 and 500 ms.
            File.WriteAllText(path, "[ti:The song]\n[ar:Someone]\n[00:00.20]First line\n[00:00.40]<00:00.40>Second <00:00.50>line\n");
            m_audioDj.LoadSound(0, Wav.Write("lrc", 700));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LrcLoad(0, path));
            Assert.Equal("The song", m_audioDj.LrcIdTagGet(0, enumLrcFileIdTags.LRC_ID_TAG_TITLE));
            Assert.Equal("Someone", m_audioDj.LrcIdTagGet(0, enumLrcFileIdTags.LRC_ID_TAG_ARTIST));
            Assert.Equal(2, m_audioDj.LrcTimeTagsSimpleGetCount(0));
            int nPosition = 0, nDuration = 0;
            // The simple text of the second line drops its word tags, leaving "Second line" at 400
            // ms.
            Assert.Equal("Second line", m_audioDj.LrcTimeTagsSimpleGetAt(0, 1, ref nPosition));
            Assert.Equal(400, nPosition);
            Assert.Equal(2, m_audioDj.LrcTimeTagsEnhGetCount(0));
            Assert.Equal("Second", m_audioDj.LrcTimeTagsEnhGetAt(0, 0, ref nPosition, ref nDuration));
            // "Second" starts at 400 ms and lasts until the next word tag at 500 ms: 100 ms.
            Assert.Equal(new[] { 400, 100 }, new[] { nPosition, nDuration });

            // Line notifications are switched on before playing and off again once both lines have
            // come.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LrcNotifEnableSet(true));
            m_audioDj.PlaySound(0);
            var events = WaitFor(enumPlayerEvents.PLAYER_EVENT_LRC_LINE_REACHED, 2);
            m_audioDj.LrcNotifEnableSet(false);
            Assert.Equal(new[] { "First line", "Second line" }, events.Where(e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_LRC_LINE_REACHED).Select(e => e.strText));
        }

        [Fact]
        public void SilenceAndPeakComeFromTheSamples()
        {
            string path = ToneInTheMiddle("silence");
            int nInitial = 0, nFinal = 0, nDuration = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SilenceDetectionOnFile(path, 1, 1, ref nInitial, ref nFinal, ref nDuration));
            // The tone spans 200 to 800 ms of the 1000 ms file, which gives the initial silence,
            // the start of the final silence and the total length.
            Assert.Equal(new[] { 200, 800, 1000 }, new[] { nInitial, nFinal, nDuration });
            float fPeak = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PeakDetectionOnFile(path, ref fPeak));
            // The tone is at half of full scale, read as 50 and compared with 0 decimal places.
            Assert.Equal(50, fPeak, 0);

            m_audioDj.LoadSound(0, path);
            // On a player the detection answers asynchronously, as one silence-detected event;
            // Single requires exactly one.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SilenceDetectionOnPlayerRequest(0, 60, 60));
            var silence = WaitFor(enumPlayerEvents.PLAYER_EVENT_SILENCE_DETECTED).Single(e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_SILENCE_DETECTED);
            Assert.Equal(new[] { 1000, 1000 }, new[] { silence.nData1, silence.nData2 });
        }

        [Fact]
        public void TheBpmAndTheBeatsOfRegularClicks()
        {
            // A 10 ms click every 500 ms: 120 beats per minute.
            string path = WriteWav("clicks", 4000, ms => ms % 500 < 10 ? (short)20000 : (short)0);
            m_audioDj.LoadSound(0, path);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.RequestSoundBPM(0));
            var bpm = WaitFor(enumPlayerEvents.PLAYER_EVENT_BPM_AVAILABLE).Single(e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_BPM_AVAILABLE);
            // The BPM arrives in the event's float value and is compared with 0 decimal places.
            Assert.Equal(120, bpm.fData3, 0);

            // The range 1000 to 2999 ms holds the clicks at 1000, 1500, 2000 and 2500, so the
            // count is 4 and index 1 is at 1500.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.BeatsDetectSetRange(0, 1000, 2999));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.BeatsDetectRequest(0));
            Assert.Equal(4, m_audioDj.BeatsDetectGetBeatsCount(0));
            Assert.Equal(1500, m_audioDj.BeatsDetectGetBeatPos(0, 1));
            // Index 4 is past the last beat and answers with a negative position.
            Assert.True(m_audioDj.BeatsDetectGetBeatPos(0, 4) < 0);
        }

        [Fact]
        public void TheBpmOfClicksOffTheTwentyMillisecondGridComesFromAllTheBeats()
        {
            // A 10 ms click every 666.7 ms: 90 beats per minute.
            m_audioDj.LoadSound(0, WriteWav("clicks90", 6000, ms => ms % (2000 / 3.0) < 10 ? (short)20000 : (short)0));
            m_audioDj.RequestSoundBPM(0);
            var bpm = WaitFor(enumPlayerEvents.PLAYER_EVENT_BPM_AVAILABLE).Single(e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_BPM_AVAILABLE);
            // The whole BPM arrives in the first integer and the exact value in the float, which
            // is rounded before comparing.
            Assert.Equal((90, 90f), (bpm.nData1, (float)Math.Round(bpm.fData3)));
        }

        [Fact]
        public void ARangeIsExportedToAWavFileThatLoadsBack()
        {
            m_audioDj.LoadSound(0, ToneInTheMiddle("export"));
            string path = Path.Combine(Path.GetTempPath(), "adj-jobs-exported.wav");
            // Deletes any file left from an earlier run so the checks below can only read this
            // export.
            File.Delete(path);
            // The export is requested and then reported through the export-done event; the file is
            // read only after that event.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.RequestSoundExportToWav(0, path, 200, 800));
            Assert.Contains(WaitFor(enumPlayerEvents.PLAYER_EVENT_EXPORT_WAV_DONE), e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_EXPORT_WAV_DONE);
            int nInitial = 0, nFinal = 0, nDuration = 0;
            m_audioDj.SilenceDetectionOnFile(path, 1, 1, ref nInitial, ref nFinal, ref nDuration);
            // The 200–800 ms range holds only the tone, so the exported file has no silence at
            // either end and is 600 ms long.
            Assert.Equal(new[] { 0, 600, 600 }, new[] { nInitial, nFinal, nDuration });
            // A start after the end is refused.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.RequestSoundExportToWav(0, path, 900, 100));
        }

        [Fact]
        public void TheRiffInfoOfAWavFile()
        {
            m_audioDj.LoadSound(0, WriteWav("info", 100, ms => 0, "A title"));
            Assert.Equal(1, m_audioDj.IsWavChunkAvailable(0, "LIST"));
            Assert.Equal(1, m_audioDj.IsWavChunkAvailable(0, "INAM"));
            // The check returns 1 or 0, not an error code.
            Assert.Equal(0, m_audioDj.IsWavChunkAvailable(0, "bext"));
            Assert.Equal("A title", m_audioDj.GetWavChunkStringInfo(0, enumWavChunkStringInfo.WAV_CHUNK_INFO_TITLE));
            Assert.Equal("", m_audioDj.GetWavChunkStringInfo(0, enumWavChunkStringInfo.WAV_CHUNK_INFO_ARTIST));
            // Asking for a field the file lacks returns an empty string and sets LastError.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.LastError);
        }

        [Fact]
        public void BalanceAndAVolumeSlideByTheClock()
        {
            m_audioDj.LoadSound(0, Wav.Write("slide", 2000));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamBalanceSet(0, -50));
            float fValue = 0;
            m_audioDj.StreamBalanceGet(0, ref fValue);
            Assert.Equal(-50, fValue);
            // The balance range excludes 150, and the refused value leaves -50 in place.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamBalanceSet(0, 150));

            m_audioDj.StreamVolumeLevelSet(0, 100, enumVolumeScales.VOLUME_SCALE_LINEAR);
            // Slides the linear volume from 100 to 20 over 300 ms; the 500 ms sleep leaves time
            // for the slide to finish.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamVolumeSlideEx(0, 300, 20, enumVolumeScales.VOLUME_SCALE_LINEAR, 0, 0, 0, 0, 0));
            Assert.True(m_audioDj.StreamVolumeIsSliding(0));
            Thread.Sleep(500);
            Assert.False(m_audioDj.StreamVolumeIsSliding(0));
            m_audioDj.StreamVolumeLevelGet(0, ref fValue, enumVolumeScales.VOLUME_SCALE_LINEAR);
            Assert.Equal(20, fValue);
        }

        [Fact]
        public void ADoubledSampleRateMovesThePositionTwiceAsFast()
        {
            m_audioDj.LoadSound(0, Wav.Write("rate", 3000, 2, 8000));
            Assert.Equal(8000, m_audioDj.GetSampleRate(0));
            // Doubling the rate plays the 8000 Hz sound twice as fast.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SetSampleRate(0, 16000));
            Assert.Equal(16000, m_audioDj.GetSampleRate(0));
            m_audioDj.PlaySound(0);
            Thread.Sleep(300);
            // 300 ms of playing at double speed moves about 600 ms; the 560–900 range leaves room
            // for start latency and timer granularity.
            Assert.InRange(m_audioDj.GetCurrentPos(0), 560, 900);
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.SetSampleRate(0, 0));
        }

        [Fact]
        public void AStreamMixerTakesPlayersOnAnOutput()
        {
            // Creating a mixer on output 0 returns a positive id, which the output then maps back
            // to.
            short nMixer = m_audioDj.StreamMixerCreate(0, 44100, 2);
            Assert.True(nMixer > 0);
            Assert.Equal(nMixer, m_audioDj.StreamMixerGetIdFromOutput(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamMixerPlayerAdd(nMixer, 0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamMixerPlayerRemove(nMixer, 0));
            // A second remove of the same player is refused.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamMixerPlayerRemove(nMixer, 0));
            // Output 5 gives 0, the value for no mixer.
            Assert.Equal(0, m_audioDj.StreamMixerCreate(5, 44100, 2));
        }

        [Fact]
        public void SoundsLoadFromMemoryFromRawPcmAndFromAPcmBuffer()
        {
            byte[] wav = File.ReadAllBytes(Wav.Write("memory", 500));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFromMemory(0, wav, wav.Length));
            Assert.Equal(500, m_audioDj.GetSoundDuration(0));

            // 400 ms of 16-bit stereo at 8 kHz, from a file and from memory.
            byte[] pcm = new byte[8000 * 4 * 400 / 1000];
            string raw = Path.Combine(Path.GetTempPath(), "adj-jobs-sound.raw");
            File.WriteAllBytes(raw, pcm);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFromRawFile(0, raw, enumRAWEncodeModes.RAW_ENCODE_PCM_S16, false, 8000, 2));
            Assert.Equal(400, m_audioDj.GetSoundDuration(0));
            // 16000 bytes of 16-bit mono at 8 kHz are one second.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFromRawMemory(0, new byte[16000], 16000, enumRAWEncodeModes.RAW_ENCODE_PCM_S16, true, 8000, 1));
            Assert.Equal(1000, m_audioDj.GetSoundDuration(0));

            WAVEFORMATEX format = new WAVEFORMATEX { wFormatTag = 1, nChannels = 2, nSamplesPerSec = 8000, nAvgBytesPerSec = 32000, nBlockAlign = 4, wBitsPerSample = 16 };
            // Only the first 3200 bytes are used: at 32000 bytes per second that is 100 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CreateSoundFromPCMBuffer(0, format, pcm, 3200, false));
            Assert.Equal(100, m_audioDj.GetSoundDuration(0));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSoundFromRawFile(0, "/nonexistent/a.raw", enumRAWEncodeModes.RAW_ENCODE_PCM_S16, false, 8000, 2));
        }

        [Fact]
        public void AStreamQueuePlaysWhatIsPushedIntoIt()
        {
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamQueueCreate(0, 8000, 1, 16));
            // 16000 bytes of 8 kHz mono 16-bit are one second of audio.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamQueuePushData(0, new byte[16000], 16000));
            int nBuffered = 0;
            m_audioDj.StreamQueueBufferedDataGet(0, ref nBuffered);
            Assert.Equal(16000, nBuffered);
            m_audioDj.PlaySound(0);
            Thread.Sleep(300);
            m_audioDj.StreamQueueBufferedDataGet(0, ref nBuffered);
            // 300 ms of playing consumes about 4800 bytes, leaving about 11200; the range leaves
            // room for timing slack.
            Assert.InRange(nBuffered, 4000, 12000);
        }

        [Fact]
        public void AnEncryptedSoundLoadsOnlyWithItsKey()
        {
            byte[] wav = File.ReadAllBytes(Wav.Write("secret", 300));
            byte[] key = Encoding.UTF8.GetBytes("open sesame");
            // The key hash: start from a fixed value, then for each key byte XOR it in and
            // multiply, with uint arithmetic wrapping on overflow.
            uint hash = 2166136261;
            foreach (byte b in key) hash = (hash ^ b) * 16777619;
            // Layout: a 4-byte ASCII tag, the 4-byte hash, then the WAV bytes XORed with the key
            // repeated from its start.
            byte[] encrypted = new byte[8 + wav.Length];
            Encoding.ASCII.GetBytes("ADJX").CopyTo(encrypted, 0);
            BitConverter.GetBytes(hash).CopyTo(encrypted, 4);
            for (int i = 0; i < wav.Length; i++) encrypted[8 + i] = (byte)(wav[i] ^ key[i % key.Length]);
            string path = Path.Combine(Path.GetTempPath(), "adj-jobs-secret.adjx");
            File.WriteAllBytes(path, encrypted);

            // The wrong key is refused with the decryption-key error, while the right key loads
            // the 300 ms sound from the file and from memory.
            Assert.Equal(enumErrorCodes.ERR_INVALID_DECRYPTION_KEY, m_audioDj.LoadEncryptedSound(0, path, "wrong key"));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadEncryptedSound(0, path, "open sesame"));
            Assert.Equal(300, m_audioDj.GetSoundDuration(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadEncryptedSoundFromMemory(0, encrypted, encrypted.Length, "open sesame"));
        }

        [Fact]
        public void APlayerAndAStreamMixerAreCastWithTheirEventsInOrder()
        {
            List<string> castingEvents = new List<string>();
            // Each event is recorded as its name and id, so the order can be compared as strings;
            // the lock is needed because events may come on another thread.
            CallbackForCastingEvents onCasting = (nEvent, nId, nData1, nData2, pText, nLength) =>
            {
                lock (castingEvents) castingEvents.Add(nEvent + " " + nId);
            };
            m_audioDj.CallbackForCastingEventsSet(onCasting);
            int nPlayerCast = m_audioDj.CastingCreateFromPlayer(0, "http://127.0.0.1:8000", "pw", "/live", enumEncodingFormats.kEncodingFormatMp3,
                "Name", "", "", "", "", enumCastEncodeModes.kCastEncodeModeCBR, 128, 44100, 2);
            short nMixer = m_audioDj.StreamMixerCreate(0, 44100, 2);
            int nMixerCast = m_audioDj.CastingWmaNetworkOpenForStreamMixer(nMixer, "8080", 5, 128);
            Assert.True(nPlayerCast > 0 && nMixerCast > 0);
            // A mixer id that does not exist gives 0 instead of a cast id.
            Assert.Equal(0, m_audioDj.CastingWmaNetworkOpenForStreamMixer(99, "8080", 5, 128));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CastingStart(nPlayerCast));
            Assert.True(m_audioDj.CastingIsActive(nPlayerCast));
            m_audioDj.CastingSetTitle(nPlayerCast, "Now playing", "");
            // The title set on the cast appears in its XML statistics.
            Assert.Contains("<title>Now playing</title>", m_audioDj.CastingGetXmlStatistics(nPlayerCast));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CastingStop(nPlayerCast));
            Assert.False(m_audioDj.CastingIsActive(nPlayerCast));
            m_audioDj.CastingStart(nMixerCast);
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end && castingEvents.Count < 5) Thread.Sleep(20);
            int nClients = 0, nPort = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CastingWmaGetInfo(nMixerCast, ref nClients, ref nPort));
            Assert.Equal(new[] { 2, 8080 }, new[] { nClients, nPort });
            m_audioDj.CastingStop(nMixerCast);
            // The callback goes only after the last event on its way has come.
            end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end && !castingEvents.ToArray().Contains("kCastingEventStopped " + nMixerCast)) Thread.Sleep(20);
            lock (castingEvents)
            {
                Assert.Equal(new[] { "kCastingEventStarted " + nPlayerCast, "kCastingEventStopped " + nPlayerCast, "kCastingEventStarted " + nMixerCast,
                                     "kCastingEventClientConnected " + nMixerCast, "kCastingEventClientConnected " + nMixerCast }, castingEvents.Take(5));
            }
            // The callback is cleared first, and only then does KeepAlive end the local delegate's
            // lifetime, so it cannot be collected while it may still be called.
            m_audioDj.CallbackForCastingEventsSet(null);
            GC.KeepAlive(onCasting);
        }

        [Fact]
        public void APlayerIsRoutedToAnOutputASpeakerAndClones()
        {
            Assert.Equal(0, m_audioDj.StreamOutputDeviceGet(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamOutputSpeakerSet(0, enumSpeakers.SPEAKER_FRONT_LEFT));
            Assert.Equal(enumSpeakers.SPEAKER_FRONT_LEFT, m_audioDj.StreamOutputSpeakerGet(0));
            // The output reports two speakers.
            Assert.Equal(2, m_audioDj.GetOutputSpeakersCount(0));
            // A clone on output 0 gets a positive id; on output 3 the add gives 0, and setting the
            // player's device to 3 is refused.
            int nClone = m_audioDj.StreamCloneAdd(0, 0);
            Assert.True(nClone > 0);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamCloneOutputSpeakerSet(0, enumSpeakers.SPEAKER_FRONT_RIGHT, nClone));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamCloneRemove(0, nClone));
            // A clone that was already removed is refused.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamCloneRemove(0, nClone));
            Assert.Equal(0, m_audioDj.StreamCloneAdd(0, 3));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.StreamOutputDeviceSet(0, 3));
        }

        [Fact]
        public void APlaylistPlaysItsItemsInTurnIsSavedAndKeepsItsItemsPoints()
        {
            string[] songs = { Wav.Write("song1", 300), Wav.Write("song2", 300), Wav.Write("song3", 300) };
            string m3u = Path.Combine(Path.GetTempPath(), "adj-jobs-list.m3u");
            File.WriteAllLines(m3u, songs);
            // The playlist holds three 300 ms songs, one path per line.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListLoadSync(0, m3u, enumPlayListModes.PlayListModeNoAutomation));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListExecute(0, true));
            int nIndex = -1;
            DateTime end = DateTime.Now.AddSeconds(4);
            // Polls until the last item (index 2) is current and has stopped playing, for up to 4
            // s.
            while (DateTime.Now < end && (nIndex != 2 || m_audioDj.GetPlayerStatus(0) == enumPlayerStatus.PLAYER_STATUS_PLAYING))
            {
                m_audioDj.PlayListCurrIndexGet(0, ref nIndex);
                Thread.Sleep(20);
            }
            Assert.Equal(2, nIndex);
            // All three items raise a track-ended event.
            Assert.Equal(3, WaitFor(enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED, 3).Count(e => e.nEvent == enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListExecPrev(0));
            m_audioDj.PlayListCurrIndexGet(0, ref nIndex);
            Assert.Equal(1, nIndex);
            m_audioDj.PlayListStop(0, true);

            m_audioDj.PlayListSetShuffle(0, true);
            short[] order = new short[3];
            // With shuffle on, the order table must still hold each index exactly once, which
            // sorting shows.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListExecOrderTableGet(0, order, 3));
            Assert.Equal(new short[] { 0, 1, 2 }, order.OrderBy(i => i));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListItemCuePointAdd(0, 1, "drop", enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_PERCENTAGE, 50));
            float fPosition = 0;
            Assert.Equal("drop", m_audioDj.PlayListItemCuePointGet(0, 1, 0, enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_MS, ref fPosition));
            // 50% of a 300 ms item is 150 ms.
            Assert.Equal(150, fPosition);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListItemVolAutomPointAdd(0, 1, "low", enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_MS, 100,
                enumVolumeScales.VOLUME_SCALE_LINEAR, 30, enumVolumeCurves.enumVolumeCurves_Linear, 0));
            Assert.Equal("low", m_audioDj.PlayListItemVolAutomPointNameGet(0, 1, 0));
            // A point at 900 ms lies past the end of the 300 ms item and is refused.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListItemVolAutomPointAdd(0, 1, "late", enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_MS, 900,
                enumVolumeScales.VOLUME_SCALE_LINEAR, 30, enumVolumeCurves.enumVolumeCurves_Linear, 0));

            string pls = Path.Combine(Path.GetTempPath(), "adj-jobs-list.pls");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListSave(0, pls, enumPlayListFormats.PLAYLIST_FORMAT_PLS));
            m_audioDj.PlayListRemoveItem(0, 0);
            // Loading the saved list after removing an item gives 3 items, so the load replaces
            // the list rather than appending to the 2 still in it.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListLoadSync(0, pls, enumPlayListModes.PlayListModeNoAutomation));
            Assert.Equal(3, m_audioDj.PlayListGetCount(0));
        }

        [Fact]
        public void AnEmptyOrShortPlaylistRefusesWhatItHasNot()
        {
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListExecute(0, true));
            m_audioDj.PlayListAddItem(0, Wav.Write("only", 200), 0);
            // With a single item, index 1 is out of range.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListExecAt(0, 1));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListItemCuePointRemove(0, 0, "none"));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.PlayListSave(0, "/nonexistent/list.m3u", enumPlayListFormats.PLAYLIST_FORMAT_M3U));
        }

        [Fact]
        public void TheObjectsOwnEventsComeOnceEnabled()
        {
            List<enumPlayerEvents> events = new List<enumPlayerEvents>();
            // Events raised through this event come only after COMEventsEnable, so the handler is
            // attached first.
            m_audioDj.OnPlayersEvents += (nEvent, nPlayer, nData1, nData2, fData3, pText, nLength) => { lock (events) events.Add(nEvent); };
            m_audioDj.COMEventsEnable();
            m_audioDj.LoadSound(0, Wav.Write("events", 200));
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end && !events.Contains(enumPlayerEvents.EVENT_PLAYER_LOADED)) Thread.Sleep(20);
            Assert.Contains(enumPlayerEvents.EVENT_PLAYER_LOADED, events);
        }

        [Fact]
        public void ConsoleWaitWaits()
        {
            DateTime start = DateTime.Now;
            m_audioDj.ConsoleWait(150);
            // 140 ms rather than 150 leaves room for the clock's granularity.
            Assert.True((DateTime.Now - start).TotalMilliseconds >= 140);
        }
    }
}
