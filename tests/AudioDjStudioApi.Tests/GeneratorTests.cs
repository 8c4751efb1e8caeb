/*
 * Exercises the sound generator, the composer's sound file items and the sound recognizer through
 * one engine object, checking results by exporting the generated sound to WAV and measuring its
 * samples. Each test gets a new object from the constructor, which starts the sound system and
 * installs a recognizer callback; Dispose releases it. Sample counts, peaks and rising zero
 * crossings are computed from the exported 16-bit data, and recognition answers are collected by
 * the callback into a locked list that Recognized polls. Most generator calls target player 0, so
 * each test builds its own stream there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // The sound generator, the composer's sound file items and the recognizer on a player and on memory, as a caller uses them.
    public class GeneratorTests : IDisposable
    {
        /// <summary>
        /// The engine object used by every test in this class; the constructor starts its sound
        /// system before any other call is made.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        private readonly SoundGeneratorMan m_gen;
        /// <summary>
        /// Recognition answers as (id, first parameter) pairs. The callback may add to this list on
        /// another thread, so every read and write takes a lock on the list itself.
        /// </summary>
        private readonly List<(int nId, int nParam1)> m_recognitions = new List<(int, int)>();
        /// <summary>
        /// Held in a field so the delegate stays reachable for as long as the engine that was
        /// handed it may still call it.
        /// </summary>
        private readonly CallbackForSoundRecognizerEvents m_recognizerCallback;

        public GeneratorTests()
        {
            m_audioDj.InitSoundSystem(2, 0, 0, 0, 0);
            m_gen = m_audioDj.SoundGenerator;
            m_recognizerCallback = (nEvent, nId, nParam1, nParam2) =>
            {
                // Only the recognize-done event is recorded; any other recognizer event is
                // dropped.
                if (nEvent == enumSoundRecognizerEvents.SOUND_RECOGNIZE_CALLBACK_EVENT)
                    lock (m_recognitions) m_recognitions.Add((nId, nParam1));
            };
            // Set after the delegate is stored in the field, so the engine never gets a delegate
            // that nothing else references.
            m_audioDj.CallbackForSoundRecognizerEventsSet(m_recognizerCallback);
        }

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        // The 16-bit samples of the player's sound from start to end ms (interleaved), through an export to WAV.
        private short[] Samples(short nPlayer, int startMs = 0, int endMs = 0)
        {
            // Every call writes to the same temp file, so each export overwrites the last one.
            string path = Path.Combine(Path.GetTempPath(), "adj-gen-export.wav");
            // An end of 0 exports to the end of the sound: the first test gets all 4000 samples of
            // a 500 ms tone this way.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.RequestSoundExportToWav(nPlayer, path, startMs, endMs));
            byte[] bytes = File.ReadAllBytes(path);
            // The first 44 bytes are skipped as the header, so the count is (file length - 44) /
            // 2; a 500 ms mono sound at 8 kHz gives 8044 bytes and 4000 samples.
            short[] samples = new short[(bytes.Length - 44) / 2];
            Buffer.BlockCopy(bytes, 44, samples, 0, samples.Length * 2);
            return samples;
        }

        /// <summary>
        /// Each sample is widened to int before Math.Abs, because the absolute value of -32768 does
        /// not fit in a short and would throw.
        /// </summary>
        private static int Peak(IEnumerable<short> samples) => samples.Max(s => Math.Abs((int)s));

        /// <summary>
        /// Counts only negative-to-non-negative steps, so each full cycle of a wave adds one: a
        /// 1000 Hz tone over 0.5 s gives about 500.
        /// </summary>
        private static int Crossings(short[] samples) => Enumerable.Range(1, samples.Length - 1).Count(i => samples[i - 1] < 0 && samples[i] >= 0);

        // A mono 8 kHz WAV file of silence whose LIST/INFO chunk holds the title (NUL-padded to an even size).
        private static byte[] TitledWav(string title, int durationMs)
        {
            // An even-length title gets two NULs and an odd one gets one, so the text always ends
            // in at least one NUL and its byte count is even; "Morning Song" (12 chars) becomes 14
            // bytes.
            byte[] text = Encoding.ASCII.GetBytes(title + (title.Length % 2 == 0 ? "\0\0" : "\0"));
            // At 8000 samples per second and 2 bytes per sample, each millisecond takes 16 bytes:
            // 1500 ms gives 24000 bytes of silence.
            int data = 16 * durationMs;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            // The RIFF size counts 36 bytes (the WAVE tag, the 24-byte fmt chunk and the 8-byte
            // data header) plus 20 bytes of LIST, INFO and INAM headers, plus the text and the
            // data.
            w.Write("RIFF".ToCharArray()); w.Write(36 + 20 + text.Length + data); w.Write("WAVEfmt ".ToCharArray());
            // The fmt chunk: 16 bytes long, PCM, one channel, 8000 Hz, 16000 bytes per second,
            // 2-byte blocks, 16 bits.
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            // The LIST size covers the INFO tag (4), the INAM header (8) and the text.
            w.Write("LIST".ToCharArray()); w.Write(12 + text.Length); w.Write("INFOINAM".ToCharArray()); w.Write(text.Length); w.Write(text);
            w.Write("data".ToCharArray()); w.Write(data); w.Write(new byte[data]);
            return ms.ToArray();
        }

        [Fact]
        public void AToneIsGeneratedAsThePlayersSoundAndPlays()
        {
            // The third argument true gives a single channel here, which the 4000-sample count
            // below shows.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamCreateTone(0, 8000, true, enumSoundGenWaveTypes.SOUNDGEN_WAVE_SINE, 1000, 0.5f, 500, 100, 0));
            Assert.Equal(500, m_audioDj.GetSoundDuration(0));

            short[] samples = Samples(0);
            // 500 ms at 8 samples per ms gives 4000 samples, so one channel.
            Assert.Equal(4000, samples.Length);
            // 800 samples are the first 100 ms at 8 kHz; a 0.5 amplitude gives at most 0.5 × 32768
            // = 16384.
            Assert.InRange(Peak(samples.Skip(800)), 16000, 16384);   // half of full scale after the fade-in
            Assert.InRange(Peak(samples.Take(80)), 1000, 8000);       // rising in the first 10 ms
            Assert.InRange(Crossings(samples), 495, 505);             // 1000 Hz for half a second

            // Playback is polled every 20 ms for at most 3 s; the 500 ms tone must have stopped on
            // its own by then.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySound(0));
            DateTime end = DateTime.Now.AddSeconds(3);
            while (m_audioDj.GetPlayerStatus(0) == enumPlayerStatus.PLAYER_STATUS_PLAYING && DateTime.Now < end) Thread.Sleep(20);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, m_audioDj.GetPlayerStatus(0));
        }

        [Fact]
        public void AStereoDtmfStringHoldsOneElementOnEachChannelReadBack()
        {
            // With false the stream has two channels. Its 250 ms are two 100 ms keys with one 50
            // ms silence between them.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamCreateDtmfString(0, 8000, false, "1#", 100, 50, 5, 5, 0.8f));
            Assert.Equal(250, m_audioDj.GetSoundDuration(0));
            int count = 0, id = 0, right = 0;
            // A stereo DTMF string puts one element on each channel, and the two ids read next
            // must differ.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamChannelElementsCountGet(0, 1, ref count));
            Assert.Equal(1, count);
            m_gen.StreamChannelElementUniqueIdGet(0, 0, 0, ref id);
            m_gen.StreamChannelElementUniqueIdGet(0, 1, 0, ref right);
            Assert.NotEqual(id, right);

            enumSoundGeneratorTypes type = 0;
            int tone = 0, silence = 0, fadeIn = 0, fadeOut = 0, duration = 0;
            m_gen.StreamElementTypeGet(0, id, ref type);
            Assert.Equal(enumSoundGeneratorTypes.SOUNDGEN_TYPE_DTMF, type);
            // The DTMF text comes back as the return value, and its timings come back through the
            // ref arguments.
            Assert.Equal("1#", m_gen.StreamElementDtmfStringGet(0, id, ref tone, ref silence, ref fadeIn, ref fadeOut));
            Assert.Equal((100, 50, 5, 5), (tone, silence, fadeIn, fadeOut));
            m_gen.StreamElementDurationGet(0, id, ref duration);
            Assert.Equal(250, duration);

            short[] samples = Samples(0);
            // Interleaved frames: 2 × 80 skips the first 10 ms (past the 5 ms fade-in) and 2 × 640
            // takes the next 80 ms, all inside the first key; two sines at 0.4 add up to at most
            // 0.8 × 32768 ≈ 26214.
            Assert.InRange(Peak(samples.Skip(2 * 80).Take(2 * 640)), 20000, 26300);   // two sines of 0.4 each, during the first key
            // Frames 810 to 1190 span about 101 ms to 149 ms, inside the 100–150 ms gap.
            Assert.Equal(0, Peak(samples.Skip(2 * 810).Take(2 * 380)));               // the silence between the keys
        }

        [Fact]
        public void AMultichannelStreamMixesTheElementsAddedToItsChannels()
        {
            string text = Path.Combine(Path.GetTempPath(), "adj-gen-speech.txt");
            File.WriteAllText(text, "one two three");
            // Starts an empty two-channel stream; elements are then added one by one, and each
            // call returns the new element's id through its ref argument.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamCreateMultiChannelEmpty(0, 8000, 2));
            Assert.True(m_gen.StreamChannelIsEmpty(0, 0));
            int tone = 0, noise = 0, sliding = 0, speech = 0;
            // Channel 0: a 500 Hz square wave at 0.25 for 300 ms from the start.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamChannelAddTone(0, 0, enumSoundGenWaveTypes.SOUNDGEN_WAVE_SQUARE, 500, 0.25f, 300, 0, ref tone));
            // Channel 1: white noise at 0.5 lasting 200 ms from 600 ms, so it ends at 800 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamChannelAddNoise(0, 1, enumSoundGenNoiseTypes.SOUNDGEN_NOISE_TYPE_WHITE, 0, 0.5f, 200, 600, ref noise));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamChannelAddSlidingTone(0, 1, enumSoundGenSlidingWaveTypes.SOUNDGEN_SLIDING_WAVE_SINE, 200, 800, 0.1f, 0.9f, true, 300, 0, 0, 0, ref sliding));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamChannelAddSpeechFromFile(0, 0, text, 1, 1, 400, false, ref speech));
            Assert.Equal(1600, m_audioDj.GetSoundDuration(0));   // three words from 400 ms

            int count = 0, offset = 0, voice = 0;
            bool isFile = false;
            float freq = 0, f0 = 0, f1 = 0, a0 = 0, a1 = 0;
            m_gen.StreamChannelElementsCountGet(0, 1, ref count);
            // Channel 1 holds the noise and the sliding tone.
            Assert.Equal(2, count);
            m_gen.StreamElementOffsetGet(0, noise, ref offset);
            Assert.Equal(600, offset);
            Assert.Equal(text, m_gen.StreamElementSpeechTextGet(0, speech, ref isFile));
            m_gen.StreamElementSpeechVoiceGet(0, speech, ref voice);
            Assert.True(isFile && voice == 1);
            m_gen.StreamElementSlidingToneLimitsGet(0, sliding, ref f0, ref f1, ref a0, ref a1);
            Assert.Equal((200f, 800f, 0.1f, 0.9f), (f0, f1, a0, a1));

            short[] samples = Samples(0, 0, 300);
            // Even indices are channel 0, where only the square wave plays in the first 300 ms;
            // its peak is 0.25 × 32768 = 8192.
            Assert.Equal(8192, Peak(samples.Where((s, i) => i % 2 == 0)));
            // 500 Hz over 0.3 s gives about 150 rising crossings.
            Assert.InRange(Crossings(samples.Where((s, i) => i % 2 == 0).ToArray()), 149, 151);

            // Changing an element's frequency and amplitude changes what the next export renders,
            // without rebuilding the stream.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamElementToneFrequencySet(0, tone, 1000));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamElementAmplitudeSet(0, tone, 0.5f));
            m_gen.StreamElementToneFrequencyGet(0, tone, ref freq);
            Assert.Equal(1000f, freq);
            samples = Samples(0, 0, 300);
            // After the change the peak is 0.5 × 32768 = 16384, and 1000 Hz over 0.3 s gives about
            // 300 crossings.
            Assert.Equal(16384, Peak(samples.Where((s, i) => i % 2 == 0)));
            Assert.InRange(Crossings(samples.Where((s, i) => i % 2 == 0).ToArray()), 299, 301);
            // Odd indices are channel 1; the 600–800 ms range is the noise, whose 0.5 amplitude
            // caps it at 16384.
            Assert.InRange(Peak(Samples(0, 600, 800).Where((s, i) => i % 2 == 1)), 10000, 16384);

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamElementRemove(0, speech));
            // With the speech removed, the stream ends where the noise ends: 600 + 200 = 800 ms.
            Assert.Equal(800, m_audioDj.GetSoundDuration(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamChannelEmpty(0, 1));
            Assert.True(m_gen.StreamChannelIsEmpty(0, 1));
            // With channel 1 emptied, only the 300 ms square wave is left.
            Assert.Equal(300, m_audioDj.GetSoundDuration(0));
        }

        [Fact]
        public void GeneratorRulesAndErrorPaths()
        {
            int id = 0, count = 0;
            float amplitude = 0;
            enumSoundGenNoiseTypes noiseType = 0;
            // No stream exists on player 0 yet, so adding an element reports that no sound is
            // loaded.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_gen.StreamChannelAddTone(0, 0, 0, 440, 0.5f, 100, 0, ref id));
            // An amplitude of 2 is refused; the accepted amplitudes elsewhere in this class are
            // 0.8 or below.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_gen.StreamCreateTone(0, 8000, true, 0, 440, 2, 100, 0, 0));
            // The X in "12X" makes the DTMF string invalid.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_gen.StreamCreateDtmfString(0, 8000, true, "12X", 100, 50, 0, 0, 0.5f));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_gen.StreamCreateSpeechFromString(0, 8000, true, "hello", 7, 1, false));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_gen.StreamCreateSpeechFromFile(0, 8000, true, "/nonexistent/adj-gen.txt", 0, 1, false));

            // A single-channel pink noise stream, so channel 1 and element index 1 on channel 0
            // are out of range below.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamCreateNoise(0, 8000, true, enumSoundGenNoiseTypes.SOUNDGEN_NOISE_TYPE_PINK, 0, 0.5f, 200, 0, 0));
            m_gen.StreamChannelElementUniqueIdGet(0, 0, 0, ref id);
            m_gen.StreamElementNoiseTypeGet(0, id, ref noiseType);
            Assert.Equal(enumSoundGenNoiseTypes.SOUNDGEN_NOISE_TYPE_PINK, noiseType);
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_gen.StreamChannelElementsCountGet(0, 1, ref count));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_gen.StreamChannelElementUniqueIdGet(0, 0, 1, ref id));
            float freq = 0;
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_gen.StreamElementToneFrequencyGet(0, id, ref freq));   // a noise has no frequency
            // The refused amplitude leaves the earlier 0.5 in place, as the read below shows.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_gen.StreamElementAmplitudeSet(0, id, -1));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_gen.StreamElementAmplitudeGet(0, id, ref amplitude));
            Assert.Equal(0.5f, amplitude);

            // Another sound loaded into the player ends the generated stream.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, Wav.Write("gen-other", 100)));
            // The element id from the ended stream now reports that no sound is loaded.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_gen.StreamElementAmplitudeGet(0, id, ref amplitude));
        }

        [Fact]
        public void TheComposersSoundFileItemsKeepTheirRangeFormatAndSmoothingThroughASessionFile()
        {
            string raw = Path.Combine(Path.GetTempPath(), "adj-gen-item.raw");
            // 8000 × 2 × 2 = 32000 bytes of zeros, which is one second of 16-bit stereo at 8 kHz.
            File.WriteAllBytes(raw, new byte[8000 * 2 * 2]);
            SoundComposerMan composer = m_audioDj.SoundComposer;
            int wav = 0, pcm = 0, speech = 0, start = 0, end = 0, rate = 0, channels = 0, smoothIn = 0, smoothOut = 0;
            bool bigEndian = false, autoStop = false;
            enumRAWEncodeModes mode = 0;
            // Session 1 at 8000 Hz with two channels; session 0 is never created, which the last
            // check of this test relies on.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.SessionCreate(1, 8000, 2));
            composer.SessionAutomaticStopWhenDoneSet(1, true);
            // Loads only the 200 to 700 ms range of the 1000 ms file; the range is read back after
            // the session round trip.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.ItemSoundFileAdd(1, "wav", 0, Wav.Write("gen-item", 1000), false, 0, 200, 700, ref wav));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.ItemSoundFileRawAdd(1, "raw", 1, raw, enumRAWEncodeModes.RAW_ENCODE_PCM_S16, true, 8000, 2, false, 0, 0, 0, ref pcm));
            // The speech item's result is not checked; it only serves as an item of another kind
            // for the wrong-kind checks at the end.
            composer.ItemSpeechFromStringAdd(1, "speech", 0, "hello", 0, false, false, 0, ref speech);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.ItemSoundFileVolumeSmoothingSet(1, wav, 50, 80));

            string session = Path.Combine(Path.GetTempPath(), "adj-gen-session.xml");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.SessionSave(1, session));
            // Loading the saved session replaces its items, so the ids are read again by position
            // (0, 1, 2) rather than reused from before the save.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.SessionLoad(1, session));
            composer.ItemUniqueIdGet(1, 0, ref wav);
            composer.ItemUniqueIdGet(1, 1, ref pcm);
            composer.ItemUniqueIdGet(1, 2, ref speech);

            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.ItemSoundFileLoadRangeGet(1, wav, ref start, ref end));
            composer.ItemSoundFileVolumeSmoothingGet(1, wav, ref smoothIn, ref smoothOut);
            Assert.Equal((200, 700, 50, 80), (start, end, smoothIn, smoothOut));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.ItemSoundFileRawInfoGet(1, pcm, ref mode, ref bigEndian, ref rate, ref channels));
            Assert.Equal((enumRAWEncodeModes.RAW_ENCODE_PCM_S16, true, 8000, 2), (mode, bigEndian, rate, channels));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, composer.SessionAutomaticStopWhenDoneGet(1, ref autoStop));
            Assert.True(autoStop);

            // Asking a plain WAV item for raw info, or a speech item for a load range, is refused
            // as an invalid item.
            Assert.Equal(enumErrorCodes.ERR_SOUND_COMPOSER_INVALID_ITEM, composer.ItemSoundFileRawInfoGet(1, wav, ref mode, ref bigEndian, ref rate, ref channels));
            Assert.Equal(enumErrorCodes.ERR_SOUND_COMPOSER_INVALID_ITEM, composer.ItemSoundFileLoadRangeGet(1, speech, ref start, ref end));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, composer.SessionAutomaticStopWhenDoneGet(0, ref autoStop));
        }

        // The result of the recognition id once its answer has come: its error and title.
        private (int nParam1, string strTitle) Recognized(int id)
        {
            // Polls every 20 ms for up to 3 s. If no answer came, Single below throws and fails
            // the test; it also throws if the same id was answered twice.
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end)
            {
                lock (m_recognitions)
                {
                    if (m_recognitions.Any(r => r.nId == id)) break;
                }
                Thread.Sleep(20);
            }
            lock (m_recognitions)
            {
                // The title is read while the lock is held, so no answer can be added during the
                // lookup.
                return (m_recognitions.Single(r => r.nId == id).nParam1, m_audioDj.SoundRecognizer.ResultInfoGet(id, 0, enumRecognizeSoundInfo.SOUND_RECOG_INFO_TITLE));
            }
        }

        [Fact]
        public void APlayersSoundAndAFileInMemoryAreRecognizedAsTheirFile()
        {
            SoundRecognizerMan recognizer = m_audioDj.SoundRecognizer;
            // 1500 ms of silence titled through its INAM chunk; both the player and the memory
            // recognition should report this title.
            byte[] bytes = TitledWav("Morning Song", 1500);
            string path = Path.Combine(Path.GetTempPath(), "adj-gen-recognize.wav");
            File.WriteAllBytes(path, bytes);
            // Recognition needs these account details set before either start call.
            recognizer.InitInfo("access", "secret", 0, 10);
            int onPlayer = 0, inMemory = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, path));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recognizer.StartOnPlayer(0, false, ref onPlayer));
            // StartOnMemory takes a char buffer, so the bytes are packed two per char; (length +
            // 1) / 2 rounds up for an odd byte count, and the true byte length is passed
            // separately.
            char[] buffer = new char[(bytes.Length + 1) / 2];
            Buffer.BlockCopy(bytes, 0, buffer, 0, bytes.Length);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recognizer.StartOnMemory(buffer, bytes.Length, false, ref inMemory));

            Assert.Equal((0, "Morning Song"), Recognized(onPlayer));
            Assert.Equal((0, "Morning Song"), Recognized(inMemory));
            // The duration is returned as text, in milliseconds.
            Assert.Equal("1500", recognizer.ResultInfoGet(inMemory, 0, enumRecognizeSoundInfo.SOUND_RECOG_INFO_DURATION));
        }

        [Fact]
        public void RecognizerRulesAndErrorPaths()
        {
            SoundRecognizerMan recognizer = m_audioDj.SoundRecognizer;
            int id = 0;
            // Nothing has been loaded into player 1, so recognition on it cannot start.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, recognizer.StartOnPlayer(1, false, ref id));
            // An empty buffer is refused at once, without a callback.
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, recognizer.StartOnMemory(new char[0], 0, false, ref id));

            // An empty second account value still lets the start succeed; the refusal arrives
            // later, as the callback's first parameter.
            recognizer.InitInfo("access", "", 0, 10);
            byte[] bytes = TitledWav("Untitled", 100);
            char[] buffer = new char[(bytes.Length + 1) / 2];
            Buffer.BlockCopy(bytes, 0, buffer, 0, bytes.Length);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recognizer.StartOnMemory(buffer, bytes.Length, false, ref id));
            Assert.Equal(enumErrorCodes.ERR_SOUND_RECOG_INVALID_CLOUD_ACCOUNT, (enumErrorCodes)Recognized(id).nParam1);
        }
    }
}
