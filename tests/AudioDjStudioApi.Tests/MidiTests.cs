/*
 * Exercises the MIDI manager of AudioDjStudioApiObj on player 0, using a Standard MIDI File,
 * soundfonts and a zip that the tests build byte by byte in a shared temp folder. The constructor
 * starts the sound system and registers four callbacks. Each callback formats what it receives
 * into one string and appends it to m_events under a lock. Tests call the manager, assert on error
 * codes and out-values, and use WaitFor to poll m_events for callbacks raised by playback or by
 * applied events. xUnit builds a new instance for each test, so every test starts with its own
 * object and an empty event list.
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
    // The MIDI manager's jobs, on a Standard MIDI File and soundfonts that the tests write as bytes.
    public class MidiTests : IDisposable
    {
        // The stand-in's kinds of event (enumMidiEvents, enumMidiStreamEvents) and soundfont numbers (enumMidiSoundFontNumInfo).
        private const enumMidiEvents NoteOn = 0, NoteOff = (enumMidiEvents)1, Control = (enumMidiEvents)3, Program = (enumMidiEvents)4;
        /// <summary>
        /// Passed as the kind filter to EventsEnum, it counts events of every kind; the 400–600 ms
        /// window below yields a note-off and a note-on. Elsewhere it only seeds the kind
        /// out-parameter before that parameter is read back.
        /// </summary>
        private const enumMidiEvents AnyEvent = (enumMidiEvents)(-1);
        /// <summary>
        /// Selectors for SoundFontInfoNumGet: the preset count and the size of the sample data in
        /// bytes.
        /// </summary>
        private const enumMidiSoundFontNumInfo Presets = 0, SampleBytes = (enumMidiSoundFontNumInfo)1;
        /// <summary>
        /// Static, so the folder is created once, when the class is first used, and every test
        /// shares it. CreateDirectory returns the folder if it already exists, and the files
        /// written into it are overwritten on each run.
        /// </summary>
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adj-midi-jobs")).FullName;

        /// <summary>
        /// One object per test instance; every MIDI call reaches it through the Midi property and
        /// addresses player 0.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Every callback appends here, possibly from a thread other than the test's, so all reads
        /// and writes lock this list.
        /// </summary>
        private readonly List<string> m_events = new List<string>();
        /// <summary>
        /// The four delegates are held in fields so the instances handed to the object stay
        /// referenced by the test for as long as they are registered.
        /// </summary>
        private readonly CallbackForPlayersEvents m_players;
        private readonly CallbackForMidiStreamEvents m_stream;
        private readonly CallbackForMidiMarkerEvents m_markers;
        private readonly CallbackForMidiKeyboardEvents m_keyboard;

        public MidiTests()
        {
            // Player events become "<event> <d1> <f>", with f printed to at most three decimals;
            // trigger 7 being reached appears as "PLAYER_EVENT_TRIGGER_REACHED 7 0".
            m_players = (e, p, d1, d2, f, text, len) => Add(e + " " + d1 + " " + f.ToString("0.###"));
            // Stream events become "stream <kind as number> <p1> <p2> <channel> <ms rounded>";
            // controller 7 set to 30 on channel 0 at 600 ms reads "stream 3 7 30 0 600".
            m_stream = (e, p, p1, p2, ch, ms, ticks, fraction) => Add("stream " + (int)e + " " + p1 + " " + p2 + " " + ch + " " + Math.Round(ms));
            // Markers become "marker <type> <text> <ticks>". The text arrives as a pointer and a
            // length in UTF-16 characters, so PtrToStringUni reads exactly that many characters.
            m_markers = (t, p, track, ms, ticks, perc, text, len) => Add("marker " + t + " " + Marshal.PtrToStringUni(text, len) + " " + ticks);
            // Keyboard events become "key <note> <pressed> <simulated>", with the booleans printed
            // as True or False.
            m_keyboard = (h, note, pressed, simulated) => Add("key " + note + " " + pressed + " " + simulated);
            // Started before any callback is registered; every test addresses player 0 only.
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_players);
            m_audioDj.CallbackForMidiStreamEventsSet(m_stream);
            m_audioDj.CallbackForMidiMarkerEventsSet(m_markers);
            m_audioDj.CallbackForMidiKeyboardEventsSet(m_keyboard);
        }

        /// <summary>
        /// Stops anything still playing on player 0 before the MIDI callbacks are cleared and the
        /// object is disposed.
        /// </summary>
        public void Dispose()
        {
            m_audioDj.StopSound(0);
            m_audioDj.CallbackForMidiStreamEventsSet(null);
            m_audioDj.CallbackForMidiMarkerEventsSet(null);
            m_audioDj.CallbackForMidiKeyboardEventsSet(null);
            m_audioDj.Dispose();
        }

        /// <summary>
        /// Shorthand that every test uses for the object's MIDI manager.
        /// </summary>
        private MIDIMan Midi { get { return m_audioDj.MIDI; } }

        private void Add(string e)
        {
            // Called from the callbacks; this lock pairs with the ones in WaitFor.
            lock (m_events) m_events.Add(e);
        }

        // The events so far, once count starting with prefix have come (or the time is up).
        private List<string> WaitFor(string prefix, int timeoutMs = 3000, int count = 1)
        {
            // Polls every 20 ms until count entries start with prefix. The match is plain
            // StartsWith, so a prefix such as "key 40 False" also matches any longer entry that
            // begins with it.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                // On timeout the loop just ends, so the caller gets whatever has arrived and its
                // own assertions report the missing event.
                lock (m_events) if (m_events.Count(e => e.StartsWith(prefix)) >= count) break;
                Thread.Sleep(20);
            }
            // A copy is returned so that events arriving later do not change the list the test is
            // asserting on.
            lock (m_events) return m_events.ToList();
        }

        /// <summary>
        /// Writes delta as an SMF variable-length quantity, followed by the event bytes: seven bits
        /// per byte, most significant group first, with the top bit set on every byte but the last.
        /// </summary>
        private static byte[] Ev(int delta, params byte[] data)
        {
            // The low seven bits go in first, without the continuation bit; each higher group is
            // inserted in front with 0x80 set. For 480 (3 × 128 + 96) this gives 0x83 0x60, and
            // for 0 it gives the single byte 0x00.
            List<byte> b = new List<byte> { (byte)(delta & 0x7F) };
            for (delta >>= 7; delta > 0; delta >>= 7) b.Insert(0, (byte)(0x80 | (delta & 0x7F)));
            b.AddRange(data);
            return b.ToArray();
        }

        private static byte[] Meta(int delta, byte type, string text)
        {
            // A meta event: FF, type, length, text. The length is one byte, which is a valid
            // variable-length quantity only for text under 128 ASCII characters.
            return Ev(delta, new byte[] { 0xFF, type, (byte)text.Length }.Concat(Encoding.ASCII.GetBytes(text)).ToArray());
        }

        // A format 1 file, 480 ticks a quarter at 120 BPM (a tick is 1/960 s); each track ends with its last event.
        private static string WriteSmf(string name, params byte[][][] tracks)
        {
            // Header chunk: "MThd", length 6, format 1, then the track count in two bytes. The
            // high byte is always 0, so this holds under 256 tracks. Last comes the division
            // 0x01E0, which is 480 ticks per quarter note.
            List<byte> smf = new List<byte>(Encoding.ASCII.GetBytes("MThd")) { 0, 0, 0, 6, 0, 1, 0, (byte)tracks.Length, 1, 0xE0 };
            foreach (byte[][] track in tracks)
            {
                // Each track's events are joined and an end-of-track meta event FF 2F 00 is
                // appended at delta 0, so a track ends on the tick of its last event.
                byte[] body = track.SelectMany(e => e).Concat(Ev(0, 0xFF, 0x2F, 0)).ToArray();
                smf.AddRange(Encoding.ASCII.GetBytes("MTrk"));
                // SMF chunk lengths are big-endian. BitConverter gives the host order, so
                // reversing it yields big-endian on a little-endian machine.
                smf.AddRange(BitConverter.GetBytes(body.Length).Reverse());
                smf.AddRange(body);
            }
            // Written into the shared folder under name, replacing any earlier file of that name.
            string path = Path.Combine(Dir, name);
            File.WriteAllBytes(path, smf.ToArray());
            return path;
        }

        // 960 ticks (1 s): a text and two lyrics in the first track; a program, a volume and two notes on channel 0 in the second.
        private string LoadSong()
        {
            // Absolute times from the deltas: "Intro" at 0, "Hel" at 480, "lo" at 960. Program 5,
            // controller 7 = 100 and note 60 (velocity 90) come at 0; note 60 off and note 64
            // (velocity 80) on come at 480; note 64 off comes at 960. At 960 ticks a second, tick
            // 480 is 500 ms.
            string path = WriteSmf("song.mid",
                new[] { Meta(0, 0x01, "Intro"), Meta(480, 0x05, "Hel"), Meta(480, 0x05, "lo") },
                new[] { Ev(0, 0xC0, 5), Ev(0, 0xB0, 7, 100), Ev(0, 0x90, 60, 90), Ev(480, 0x80, 60, 0), Ev(0, 0x90, 64, 80), Ev(480, 0x80, 64, 0) });
            // The load into player 0 is asserted, so a test that depends on the song fails here
            // rather than later.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, path));
            return path;
        }

        /// <summary>
        /// A RIFF chunk: four-character id, data length in host byte order, the data, and one zero
        /// pad byte when the length is odd. The stored length leaves the pad out: "Bytes Font" with
        /// its terminating zero is 11 bytes, stored as 11 and followed by one pad byte.
        /// </summary>
        private static byte[] Chunk(string id, byte[] data)
        {
            byte[] pad = new byte[data.Length % 2];
            return Encoding.ASCII.GetBytes(id).Concat(BitConverter.GetBytes(data.Length)).Concat(data).Concat(pad).ToArray();
        }

        private static byte[] List(string type, params byte[][] chunks)
        {
            // A LIST chunk whose data is the four-character list type followed by the subchunks
            // already built.
            return Chunk("LIST", Encoding.ASCII.GetBytes(type).Concat(chunks.SelectMany(c => c)).ToArray());
        }

        private static byte[] Preset(string name, short preset, short bank)
        {
            // A 38-byte preset header record: the name padded with zeros to 20 bytes, then preset
            // and bank as two-byte shorts, then 14 zero bytes. A name longer than 20 characters is
            // not cut, so it would lengthen the record.
            return Encoding.ASCII.GetBytes(name.PadRight(20, '\0')).Concat(BitConverter.GetBytes(preset)).Concat(BitConverter.GetBytes(bank)).Concat(new byte[14]).ToArray();
        }

        // A soundfont: its name, 100 bytes of samples, the presets Piano (0, bank 0) and Strings (48, bank 0).
        private static byte[] SoundFont(string name)
        {
            // The final record named EOP closes the preset list, and the test expects two presets,
            // not three. The smpl chunk of 100 zero bytes is what SampleBytes reads back.
            byte[] body = Encoding.ASCII.GetBytes("sfbk")
                .Concat(List("INFO", Chunk("INAM", Encoding.ASCII.GetBytes(name + "\0"))))
                .Concat(List("sdta", Chunk("smpl", new byte[100])))
                .Concat(List("pdta", Chunk("phdr", Preset("Piano", 0, 0).Concat(Preset("Strings", 48, 0)).Concat(Preset("EOP", 255, 255)).ToArray())))
                .ToArray();
            return Chunk("RIFF", body);
        }

        [Fact]
        public void ASongsEventsAreEnumeratedReadAndEdited()
        {
            LoadSong();
            short tracks = 0;
            float ppqn = 0;
            int count = 0, channel = 0, p1 = 0, p2 = 0, value = 0;
            enumMidiEvents kind = AnyEvent;
            double pos = 0;
            // Two tracks and 480 pulses per quarter note, as WriteSmf writes them.
            Midi.TrackCountGet(0, ref tracks);
            Midi.PulsesPerQuarterNoteGet(0, ref ppqn);
            Assert.Equal(2, tracks);
            Assert.Equal(480, ppqn);
            // Track 1, the second track, holds both note-ons; with -1, as used further down, every
            // track is enumerated.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.EventsEnum(0, 1, NoteOn, ref count));
            Assert.Equal(2, count);
            // Item 1 is the later note-on: note 64, velocity 80, on channel 0, at tick 480.
            Midi.EventsEnumItemGet(0, 1, ref channel, ref kind, ref p1, ref p2, ref pos, enumMidiPositionUnits.enMidiSeekPositionInTicks);
            Assert.Equal((NoteOn, 0, 64, 80, 480.0), (kind, channel, p1, p2, pos));
            // The window covers tick 480 (500 ms). It holds the note-off of 60 and the note-on of
            // 64, in file order. The "Hel" lyric at the same tick is not counted, so this
            // enumeration leaves that meta event out.
            Midi.EventsEnum(0, -1, AnyEvent, 400, 600, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds, ref count);
            Assert.Equal(2, count);
            Midi.EventsEnumItemGet(0, 0, ref channel, ref kind, ref p1, ref p2, ref pos, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds);
            Assert.Equal((NoteOff, 60, 500.0), (kind, p1, pos));

            // At 600 ms the second note sounds, over the program and volume set at the start.
            Midi.SeekToPosition(0, 600, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds, false);
            // Note 64 is sounding at velocity 80. Note 60 has been released, so it reads 0. The
            // program on channel 0 is still the 5 set at tick 0.
            Midi.EventValueGet(0, NoteOn, 64, 0, ref value);
            Assert.Equal(80, value);
            Midi.EventValueGet(0, NoteOn, 60, 0, ref value);
            Assert.Equal(0, value);
            Midi.EventValueGet(0, Program, 0, 0, ref value);
            Assert.Equal(5, value);

            // An event applied, with its notification, changes the value from there.
            Midi.EventsEnableNotifications(0, Control, true);
            // Controller 7 is set to 30 on channel 0. Notifications for controllers were enabled
            // just above, so the stream callback reports the change at the current 600 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.EventApply(0, Control, 7, 30, 0, true));
            Midi.EventValueGet(0, Control, 7, 0, ref value);
            Assert.Equal(30, value);
            Assert.Contains("stream 3 7 30 0 600", WaitFor("stream"));

            // An event list: made, edited, applied; the enumeration then shows it.
            int first = Midi.MidiEventsListItemAdd(0, NoteOn, 67, 70, 0);
            int second = Midi.MidiEventsListItemAdd(0, Control, 10, 64, 0);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.EventsListItemModify(0, first, NoteOn, 67, 99, 0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.EventsListItemRemove(0, second));
            int uid = 0;
            short ch = 0;
            Midi.EventsListItemCountGet(0, ref count);
            Midi.EventsListItemUniqueIdGet(0, 0, ref uid);
            Midi.EventsListItemGet(0, uid, ref kind, ref p1, ref p2, ref ch);
            Assert.Equal((1, first, NoteOn, 67, 99), (count, uid, kind, p1, p2));
            // The list's note-on is inserted at the current position: 600 ms at 960 ticks a second
            // is tick 576. That makes it the third note-on, after those at 0 and 480.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.EventsListApply(0, false));
            Midi.EventsEnum(0, -1, NoteOn, ref count);
            Assert.Equal(3, count);
            Midi.EventsEnumItemGet(0, 2, ref channel, ref kind, ref p1, ref p2, ref pos, enumMidiPositionUnits.enMidiSeekPositionInTicks);
            Assert.Equal((67, 99, 576.0), (p1, p2, pos));
        }

        [Fact]
        public void AMidiStreamTakesTheEventsItIsSent()
        {
            // A stream is started on player 0 instead of loading a file, and the calls that follow
            // act on it.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.StreamStart(0, 44100, 16, false, 16));
            Midi.StreamEventsEnableNotifications(0, enumMidiStreamEvents.enMidiStream_IsNotePlayed, true);
            // Note 60, velocity 100, on channel 1, applied with its notification; the raw bytes
            // and the list below are applied with notification off.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.StreamEventApply(0, enumMidiStreamEvents.enMidiStream_IsNotePlayed, 60, 100, 1, true));
            // Raw MIDI: status 0x91 is a note-on on channel 1 (counting from 0), then note 62
            // velocity 90. Note 64 velocity 80 follows under running status, so one status byte
            // carries two notes.
            byte[] raw = { 0x91, 62, 90, 64, 80 };
            // Pinned so the address passed to StreamEventsRawApply stays fixed until the call
            // returns; it is released right after.
            GCHandle pin = GCHandle.Alloc(raw, GCHandleType.Pinned);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.StreamEventsRawApply(0, pin.AddrOfPinnedObject(), raw.Length, false));
            pin.Free();
            // Program 12 on channel 1, with the Program value cast to the stream enum.
            Midi.StreamEventsListItemAdd(0, (enumMidiStreamEvents)Program, 12, 0, 1);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.StreamEventsListApply(0, false));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.StreamPreloadSamples(0));
            int count = 0, value = 0;
            Midi.StreamEventsEnum(0, -1, enumMidiStreamEvents.enMidiStream_IsNotePlayed, ref count);
            // Three played notes: 60 from the applied event, and 62 and 64 from the raw bytes.
            Assert.Equal(3, count);
            Midi.StreamEventValueGet(0, enumMidiStreamEvents.enMidiStream_IsNotePlayed, 62, 1, ref value);
            Assert.Equal(90, value);
            Midi.StreamEventValueGet(0, (enumMidiStreamEvents)Program, 0, 1, ref value);
            Assert.Equal(12, value);
            // Exactly one callback is expected for the applied note 60, the only event sent with
            // notification on.
            Assert.Single(WaitFor("stream").Where(e => e.StartsWith("stream 0 60 100 1")));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.StreamStop(0));
            // After StreamStop the player has nothing loaded, so enumeration fails.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, Midi.StreamEventsEnum(0, -1, enumMidiStreamEvents.enMidiStream_IsNotePlayed, ref count));
        }

        [Fact]
        public void ABpmSetMovesTheSongAndTheSettingsAreKept()
        {
            LoadSong();
            // Tick 480 is 500 ms at the file's 120 BPM.
            Midi.SeekToPosition(0, 480, enumMidiPositionUnits.enMidiSeekPositionInTicks, false);
            // Doubling the tempo to 240 halves every time: the 1000 ms song now lasts 500 ms, and
            // the position at tick 480 becomes 250 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.BpmSet(0, 240));
            double duration = 0, pos = 0;
            float bpm = 0, volume = 0;
            Midi.SoundDurationGet(0, ref duration, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds);
            Midi.SoundPositionGet(0, ref pos, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds);
            Midi.BpmGet(0, ref bpm);
            Assert.Equal((500.0, 250.0, 240f), (duration, pos, bpm));
            Assert.Contains("enPlayerEvent_StreamDisplayRemainingTime 0 0.5", WaitFor("enPlayerEvent_StreamDisplayRemainingTime"));

            short channels = 0, voices = 0;
            // Track 1 exists (tracks 0 and 1), and the volume of 50 reads back unchanged.
            Midi.TrackVolumeSet(0, 1, 50);
            Midi.TrackVolumeGet(0, 1, ref volume);
            Midi.ChannelsSet(0, 8);
            Midi.ChannelsGet(0, ref channels);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.DecayModeSet(0, true, false));
            Assert.Equal((50f, (short)8), (volume, channels));
            // The default voice count applies to songs loaded afterward, so the song is reloaded
            // to read 32. The default goes back to 128 before any assertion can fail.
            Midi.VoicesDefaultSet(32);
            LoadSong();
            Midi.VoicesGet(0, ref voices);
            Midi.VoicesDefaultSet(128);
            Assert.Equal(32, voices);
            // Index 2 is past the last of the two tracks.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Midi.TrackVolumeSet(0, 2, 50));
            // A voice count of zero is out of range.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, Midi.VoicesSet(0, 0));
        }

        [Fact]
        public void SoundfontsComeFromFilesMemoryAndZipEntriesAndMakeLists()
        {
            byte[] font = SoundFont("Bytes Font");
            string file = Path.Combine(Dir, "bytes.sf2"), zip = Path.Combine(Dir, "fonts.zip");
            File.WriteAllBytes(file, font);
            // One pinned buffer serves both the zip entry and SoundFontInitFromMemory; it is
            // released only after all three inits.
            GCHandle pin = GCHandle.Alloc(font, GCHandleType.Pinned);
            // A zip with no encryption and an empty password, holding the font under
            // fonts/bytes.sf2.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.ZIP.Create(zip, enumZipEncryptionTypes.ZIP_ENCRYPTION_NONE, "", true));
            m_audioDj.ZIP.EntryAddFromMemory("fonts/bytes.sf2", pin.AddrOfPinnedObject(), font.Length);
            m_audioDj.ZIP.Save();
            m_audioDj.ZIP.Close();
            // Each init returns a nonzero id, since 0 means failure, as the failure test shows.
            // The same bytes loaded three ways still get three distinct ids.
            int[] ids = { Midi.SoundFontInit(file), Midi.SoundFontInitFromMemory(pin.AddrOfPinnedObject(), font.Length), Midi.SoundFontInitFromZip(zip, "", "fonts/bytes.sf2", false) };
            pin.Free();
            Assert.DoesNotContain(0, ids);
            Assert.Equal(3, ids.Distinct().Count());
            int presets = 0, samples = 0;
            Midi.SoundFontInfoNumGet(ids[2], Presets, ref presets);
            Midi.SoundFontInfoNumGet(ids[2], SampleBytes, ref samples);
            // The EOP record is not counted as a preset.
            Assert.Equal((2, 100), (presets, samples));
            // The name comes from INAM without its terminating zero.
            Assert.Equal("Bytes Font", Midi.SoundFontInfoStringGet(ids[1], enumMidiSoundFontStringInfo.enSoundFontString_Name));
            Assert.Equal("Strings", Midi.SoundFontPresetDescGet(ids[1], 48, 0));
            // Load with -1, -1 and unload with 0, 0 on the font loaded from the file; only the
            // return codes are checked.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.SoundFontLoad(ids[0], -1, -1));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.SoundFontUnload(ids[0], 0, 0));
            float volume = 0;
            Midi.SoundFontVolumeSet(ids[0], 40);
            Midi.SoundFontVolumeGet(ids[0], ref volume);
            Assert.Equal(40, volume);

            // A list of two, applied to a song, then as the default.
            LoadSong();
            // The list is keyed by soundfont id. Removing ids[0] leaves ids[1] (preset 48) at
            // index 0 and a count of 2.
            Midi.SoundFontListItemAdd(0, ids[0], 0, 0);
            Midi.SoundFontListItemAdd(0, ids[1], 48, 0);
            Midi.SoundFontListItemAdd(0, ids[2], 0, 0);
            Midi.SoundFontListItemRemove(0, ids[0]);
            short count = 0;
            int id = 0, preset = 0, bank = 0, inStream = -1;
            Midi.SoundFontListItemCountGet(0, ref count);
            Midi.SoundFontListItemUniqueIdGet(0, 0, ref id);
            Assert.Equal((2, ids[1]), (count, id));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.SoundFontListApply(0));
            // Applied as the default, the config read back is the first item's id, preset and
            // bank.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.SoundFontListApplyAsDefault(0));
            Midi.SoundFontDefaultConfigGet(ref id, ref preset, ref bank);
            Assert.Equal((ids[1], 48, 0), (id, preset, bank));
            // No stream runs on player 0, so no soundfonts are counted in one.
            Midi.SoundFontsInStreamEnum(0, ref inStream);
            Assert.Equal(0, inStream);
            // Once freed, the ids in the list no longer exist, and applying the list fails.
            foreach (int i in ids) Midi.SoundFontFree(i);
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Midi.SoundFontListApply(0));
        }

        [Fact]
        public void AKeyboardKeepsItsSettingsAndRaisesTheNotesPlayed()
        {
            // Arguments seven and eight are the lowest and highest notes, 48 and 72; the failure
            // test shows that the reversed pair returns IntPtr.Zero.
            IntPtr keyboard = Midi.KeyboardCreate(0, IntPtr.Zero, 0, 0, 400, 60, 48, 72, true, 0);
            Assert.NotEqual(IntPtr.Zero, keyboard);
            // Settings are read, one colour is changed and written back, then read into a fresh
            // struct to show the write kept it.
            MIDI_KEYBOARD_SETTINGS settings = new MIDI_KEYBOARD_SETTINGS();
            Midi.KeyboardGraphicalSettingsGet(keyboard, ref settings);
            settings.colorWhiteKeysPressed = System.Drawing.Color.FromArgb(255, 10, 20, 30);
            Midi.KeyboardGraphicalSettingsSet(keyboard, settings);
            settings = new MIDI_KEYBOARD_SETTINGS();
            Midi.KeyboardGraphicalSettingsGet(keyboard, ref settings);
            Assert.Equal(System.Drawing.Color.FromArgb(255, 10, 20, 30), settings.colorWhiteKeysPressed);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.KeyboardMove(keyboard, 10, 10, 300, 50));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.KeyboardShow(keyboard, true));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.KeyboardRefresh(keyboard));
            // The range widens to 36–84, so note 40 is accepted and note 90 is out of range.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.KeyboardRangeSet(keyboard, 36, 84));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.KeyboardNote(keyboard, 40, 100, true));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.KeyboardNote(keyboard, 40, 0, false));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, Midi.KeyboardNote(keyboard, 90, 100, false));
            // Exactly two key callbacks arrive, the press and the release of note 40; the rejected
            // note 90 raises none.
            Assert.Equal(new[] { "key 40 True True", "key 40 False False" }, WaitFor("key 40 False").Where(e => e.StartsWith("key")));
        }

        [Fact]
        public void TheMidiInputDeviceStartsAndStops()
        {
            int count = 0, manufacturer = -1, product = -1;
            bool enabled = false, started = true;
            Midi.InputDevicesEnum(ref count);
            // One input device is listed.
            Assert.Equal(1, count);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.InputDevicesStartOnPlayer(0, 0));
            Assert.Equal("Stand-in MIDI input", Midi.InputDevicesInfoGet(0, ref manufacturer, ref product, ref enabled, ref started));
            Assert.True(enabled && started);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.InputDevicesStop(0));
            Midi.InputDevicesInfoGet(0, ref manufacturer, ref product, ref enabled, ref started);
            Assert.False(started);
            // Index 1 is past the only device: the info call returns an empty name, and starting
            // it fails.
            Assert.Equal("", Midi.InputDevicesInfoGet(1, ref manufacturer, ref product, ref enabled, ref started));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Midi.InputDevicesStart(1, IntPtr.Zero, 0));
        }

        [Fact]
        public void MarkersAreListedAndTriggersAndTheLastLyricAreRaisedAsTheSongPlays()
        {
            LoadSong();
            int count = 0, track = -1;
            double pos = 0;
            // Only the two lyrics count; the "Intro" text event is a different kind of marker.
            Midi.MarkersEnum(0, enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected, ref count);
            Assert.Equal(2, count);
            // Item 1 is "lo" at tick 960, the song's last tick, so it sits at 100 percent, on
            // track 0.
            Assert.Equal("lo", Midi.MarkersEnumItemGet(0, enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected, 1, ref pos, enumMidiPositionUnits.enMidiSeekPositionInPercentage, ref track));
            Assert.Equal((100.0, 0), (pos, track));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.TriggerAdd(0, 7, 960, enumMidiPositionUnits.enMidiSeekPositionInTicks));
            // The trigger added at tick 960 moves to 50 percent, which is tick 480 (500 ms).
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Midi.TriggerSetPos(0, 7, 50, enumMidiPositionUnits.enMidiSeekPositionInPercentage));
            Midi.MarkersEnableNotifications(0, enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected, true);
            // Starting at 400 ms puts both the trigger and the "Hel" lyric at 500 ms ahead of the
            // play position.
            Midi.SeekToPosition(0, 400, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds, false);
            m_audioDj.PlaySound(0);
            WaitFor("PLAYER_EVENT_TRACK_ENDED");
            // After the track ends, up to 500 ms more is given for the "lo" lyric on the last
            // tick.
            List<string> events = WaitFor("marker enMidiMarker_LyricEventDetected lo", 500);
            Assert.Contains("PLAYER_EVENT_TRIGGER_REACHED 7 0", events);
            // Only the lyrics after 400 ms are raised, each with its tick.
            Assert.Equal(new[] { "marker enMidiMarker_LyricEventDetected Hel 480", "marker enMidiMarker_LyricEventDetected lo 960" }, events.Where(e => e.StartsWith("marker")));
        }

        [Fact]
        public void ALoopedSongRaisesItsLastTickAndItsStartOnEachPass()
        {
            // 480 ticks (500 ms): a lyric at its start and one on its last tick, a trigger 10 ms before its end.
            m_audioDj.LoadSound(0, WriteSmf("loop.mid", new[] { Meta(0, 0x05, "Hel"), Meta(480, 0x05, "lo") }));
            // Tick 470 is about 489.6 ms, 10 ticks before the end at 480.
            Midi.TriggerAdd(0, 7, 470, enumMidiPositionUnits.enMidiSeekPositionInTicks);
            Midi.MarkersEnableNotifications(0, enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected, true);
            m_audioDj.PlaySoundLoop(0);
            // Three "Hel" lyrics mean a third pass has begun, and playback is stopped right after.
            List<string> events = WaitFor("marker enMidiMarker_LyricEventDetected Hel", 4000, 3);
            m_audioDj.StopSound(0);
            string hel = "marker enMidiMarker_LyricEventDetected Hel 0", lo = "marker enMidiMarker_LyricEventDetected lo 480";
            // Each pass raises "lo" on tick 480 before the next pass raises "Hel" at 0 again. The
            // trigger fires only in the two complete passes.
            Assert.Equal(new[] { hel, lo, hel, lo, hel }, events.Where(e => e.StartsWith("marker")));
            Assert.Equal(2, events.Count(e => e.StartsWith("PLAYER_EVENT_TRIGGER_REACHED 7 ")));
        }

        [Fact]
        public void AMarkersTextIsReadBackWithItsSpaces()
        {
            m_audioDj.LoadSound(0, WriteSmf("spaces.mid", new[] { Meta(0, 0x05, " end"), Meta(480, 0x05, "lo ") }));
            int track = -1;
            double pos = 0;
            // Leading and trailing spaces of each lyric are kept.
            Assert.Equal(" end", Midi.MarkersEnumItemGet(0, enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected, 0, ref pos, enumMidiPositionUnits.enMidiSeekPositionInTicks, ref track));
            Assert.Equal("lo ", Midi.MarkersEnumItemGet(0, enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected, 1, ref pos, enumMidiPositionUnits.enMidiSeekPositionInTicks, ref track));
        }

        [Fact]
        public void CallsWithoutASongOrWithBadItemsFail()
        {
            int count = 0, channel = 0, p1 = 0, p2 = 0;
            enumMidiEvents kind = AnyEvent;
            double pos = 0;
            short tracks = 0;
            // Before LoadSong, player 0 holds no song, so these calls fail with
            // ERR_NO_SOUND_LOADED.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, Midi.EventsEnum(0, -1, AnyEvent, ref count));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, Midi.TrackCountGet(0, ref tracks));
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, Midi.StreamEventApply(0, enumMidiStreamEvents.enMidiStream_IsNotePlayed, 60, 100, 0, false));
            // A failed init returns 0 and leaves the reason in LastError.
            Assert.Equal(0, Midi.SoundFontInit(Path.Combine(Dir, "missing.sf2")));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_audioDj.LastError);
            Assert.Equal(0, Midi.SoundFontInitFromZip(Path.Combine(Dir, "missing.zip"), "", "bytes.sf2", false));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.LastError);
            // A lowest note of 72 above a highest of 48 is refused with IntPtr.Zero.
            Assert.Equal(IntPtr.Zero, Midi.KeyboardCreate(0, IntPtr.Zero, 0, 0, 400, 60, 72, 48, true, 0));
            // A handle that KeyboardCreate did not return is rejected.
            Assert.Equal(enumErrorCodes.ERR_INVALID_WINDOW, Midi.KeyboardNote(new IntPtr(1234), 60, 100, false));

            LoadSong();
            // No enumeration has been made for this song, so item 0 does not exist.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Midi.EventsEnumItemGet(0, 0, ref channel, ref kind, ref p1, ref p2, ref pos, enumMidiPositionUnits.enMidiSeekPositionInTicks));
            // Note 128 is past the MIDI range 0–127.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, Midi.EventApply(0, NoteOn, 128, 100, 0, false));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Midi.EventsListItemRemove(0, 12345));
            // Channel 16 is past 0–15; the add returns 0 as its id and sets LastError.
            Assert.Equal(0, Midi.MidiEventsListItemAdd(0, NoteOn, 60, 100, 16));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_audioDj.LastError);
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, Midi.SoundFontListItemAdd(0, 12345, 0, 0));
            // The song has no SysEx events, so item 0 yields an empty string and sets LastError.
            Assert.Equal("", Midi.MarkersEnumItemGet(0, enumMidiMarkerNotifications.enMidiMarker_SysExEventDetected, 0, ref pos, enumMidiPositionUnits.enMidiSeekPositionInTicks, ref p1));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.LastError);
        }
    }
}
