/*
 * Runs the MIDI player's Form1 against songs and soundfonts written byte by byte into a temp
 * folder. Song builds a two-track standard MIDI file with Event, Meta and Chunk, and SoundFont
 * builds a minimal RIFF sfbk file that holds just a name. Tests load these through the form's file
 * dialogs, then read labels, text boxes and the API. The form's AudioDjStudioApiObj is a static
 * field, so settings such as the default soundfont and the tempo outlive each form; Dispose or the
 * test puts them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using MidiPlayer;
using Xunit;

namespace MidiPlayer.Tests
{
    // Drives Form1 as Program.Main creates it, with a MIDI file and soundfonts that the tests write;
    // the default soundfont is the one ADJ_SOUNDFONT names.
    public class Form1Tests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adj-midi-tests")).FullName;
        /// <summary>
        /// Static initializers run in textual order, so Dir exists before this writes into it.
        /// </summary>
        private static readonly string DefaultFont = SoundFont("default.sf2", "Test Font");
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        private readonly Form1 m_form;

        public Form1Tests()
        {
            // Set before Form1 is constructed, so the variable is already in place for the form's
            // own set-up.
            Environment.SetEnvironmentVariable("ADJ_SOUNDFONT", DefaultFont);
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form = new Form1();
            m_form.Show();
        }

        public void Dispose()
        {
            // Undoes soundfont changes made by a test, since the static API is shared by the next
            // form.
            Api.MIDI.SoundFontDefaultSet(DefaultFont);
            // Stopped first, as a user would, and the events already on their way are taken in.
            if (!m_form.IsDisposed) Api.StopSound(0);
            // Also takes in events from the stopped song; the IsDisposed checks cover tests that
            // closed the form themselves.
            Forms.Pump(() => false, 150);
            if (!m_form.IsDisposed) m_form.Close();
            m_boxCloser.Dispose();
        }

        private static AudioDjStudioApiObj Api
        {
            get { return (AudioDjStudioApiObj)typeof(Form1).GetField("m_audioAPI", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        private static enumErrorCodes LastError
        {
            get { return (enumErrorCodes)typeof(AudioDjStudioApiObj).GetField("m_errorLast", Private).GetValue(Api); }
        }

        // A RIFF "sfbk" file whose INFO list names it.
        private static string SoundFont(string file, string name)
        {
            byte[] inam = Encoding.ASCII.GetBytes(name + "\0");
            MemoryStream info = new MemoryStream();
            BinaryWriter w = new BinaryWriter(info);
            // LIST size covers "INFO" (4), the INAM id and its size (8) and the NUL-ended name: 4
            // + 8 + 10 = 22 for "Test Font", making the list 30 bytes in all.
            w.Write(Encoding.ASCII.GetBytes("LIST")); w.Write(4 + 8 + inam.Length);
            w.Write(Encoding.ASCII.GetBytes("INFOINAM")); w.Write(inam.Length); w.Write(inam);
            string path = Path.Combine(Dir, file);
            using (BinaryWriter f = new BinaryWriter(File.Create(path)))
            {
                // RIFF size counts the "sfbk" form type plus the list, 34 bytes for "Test Font";
                // BinaryWriter writes sizes little-endian, as RIFF requires.
                f.Write(Encoding.ASCII.GetBytes("RIFF")); f.Write(4 + (int)info.Length);
                f.Write(Encoding.ASCII.GetBytes("sfbk")); f.Write(info.ToArray());
            }
            return path;
        }

        private static void Event(List<byte> track, int delta, params byte[] data)
        {
            Stack<byte> var = new Stack<byte>();
            // The lowest 7 bits are pushed first without a continuation bit, each higher group
            // with 0x80 set; the Stack enumerates last-pushed first, so the most significant group
            // is written first. For 480 (0x1E0): push 0x60, then 0x83, giving 0x83 0x60.
            var.Push((byte)(delta & 0x7F));
            for (delta >>= 7; delta > 0; delta >>= 7) var.Push((byte)(0x80 | (delta & 0x7F)));
            track.AddRange(var);
            track.AddRange(data);
        }

        private static void Meta(List<byte> track, int delta, byte type, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            // The length is a single byte, which as a variable-length quantity only holds texts up
            // to 127 bytes.
            Event(track, delta, 0xFF, type, (byte)bytes.Length);
            track.AddRange(bytes);
        }

        private static byte[] Chunk(List<byte> track)
        {
            // Appends end-of-track to the caller's list before its length is taken, so the length
            // includes it.
            Event(track, 0, 0xFF, 0x2F, 0);
            List<byte> chunk = new List<byte>(Encoding.ASCII.GetBytes("MTrk"));
            // The MTrk length is big-endian, as standard MIDI files use, unlike the RIFF sizes in
            // SoundFont.
            chunk.AddRange(new[] { (byte)(track.Count >> 24), (byte)(track.Count >> 16), (byte)(track.Count >> 8), (byte)track.Count });
            chunk.AddRange(track);
            return chunk.ToArray();
        }

        // A format 1 song, 480 ticks a quarter: "Test Song", 120 BPM for its first second, then
        // 240 BPM; a text at 0, the lyrics "\La ", "la/" and a sysex at 500 ms, "end" at 1 s; a note
        // every 125 ms until durationMs.
        private static string Song(string file, int durationMs)
        {
            List<byte> conductor = new List<byte>(), notes = new List<byte>();
            Meta(conductor, 0, 0x03, "Test Song");
            // Tempo meta events give microseconds per quarter note: 0x07A120 is 500000 (120 BPM),
            // and 0x03D090 further down is 250000 (240 BPM).
            Event(conductor, 0, 0xFF, 0x51, 3, 0x07, 0xA1, 0x20);
            Meta(conductor, 0, 0x01, "Hello text");
            // Deltas add up: the lyrics and the sysex sit at tick 480 (500 ms at 120 BPM), while
            // the second tempo and "end" sit at tick 960, exactly 1 s.
            Meta(conductor, 480, 0x05, "\\La ");
            Meta(conductor, 0, 0x05, "la/");
            // Status 0xF0, length 3, then 7E 7F F7; the expected text "F0 7E 7F F7" leaves the
            // length byte out.
            Event(conductor, 0, 0xF0, 3, 0x7E, 0x7F, 0xF7);
            Event(conductor, 480, 0xFF, 0x51, 3, 0x03, 0xD0, 0x90);
            Meta(conductor, 0, 0x05, "end");
            // 960 ticks fill the first second; after it a quarter of 480 ticks lasts 250 ms. For
            // 1500 ms: 960 + 500 * 480 / 250 = 1920 ticks; for 1000 ms it is 960, the tick of
            // "end".
            int ticks = 960 + (durationMs - 1000) * 480 / 250;
            // Each pass adds one 120-tick note, so the track ends at the first multiple of 120 not
            // below ticks: 16 notes ending at tick 1920 for 1500 ms.
            for (int tick = 0; tick < ticks; tick += 120)
            {
                Event(notes, 0, 0x90, 60, 100);
                Event(notes, 120, 0x80, 60, 0);
            }
            List<byte> smf = new List<byte>(Encoding.ASCII.GetBytes("MThd"));
            // Header length 6, format 1, two tracks, and 0x01E0 = 480 ticks per quarter.
            smf.AddRange(new byte[] { 0, 0, 0, 6, 0, 1, 0, 2, 1, 0xE0 });
            smf.AddRange(Chunk(conductor));
            smf.AddRange(Chunk(notes));
            string path = Path.Combine(Dir, file);
            File.WriteAllBytes(path, smf.ToArray());
            return path;
        }

        private T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, Private).GetValue(m_form);
        }

        private string Text(string label)
        {
            return Get<Control>(label).Text;
        }

        private void Click(string button, params Action<Form>[] modals)
        {
            Forms.ClickWithModals(m_form, Get<Button>(button), modals);
        }

        private void Scroll(string trackBar, int value)
        {
            TrackBar bar = Get<TrackBar>(trackBar);
            bar.Value = value;
            // Setting Value does not raise Scroll, so the protected OnScroll is invoked to run the
            // form's handler.
            typeof(TrackBar).GetMethod("OnScroll", Private).Invoke(bar, new object[] { EventArgs.Empty });
        }

        private void Load(string path)
        {
            Click("buttonLoad", Forms.ChooseFile(path));
            // Every Song is named "Test Song", so the title label showing it marks the load as
            // done.
            Assert.True(Forms.Pump(() => Text("labelTitle") == "Test Song"));
        }

        private double PositionMs()
        {
            TimeSpan position;
            // The label reads "Position: mm:ss.fff"; prefixing "00:" gives a value with hours that
            // TimeSpan parses. An unparseable label gives -1, which none of the waits here
            // accepts.
            return TimeSpan.TryParse("00:" + Text("labelPosition").Replace("Position: ", ""), out position) ? position.TotalMilliseconds : -1;
        }

        [Fact]
        public void TheDefaultSoundfontIsShown()
        {
            Assert.Equal("Default: Test Font (" + DefaultFont + ")", Text("labelSoundfont"));
        }

        [Fact]
        public void ChangingTheSoundfontShowsItsName()
        {
            string other = SoundFont("other.sf2", "Other Font");
            Click("buttonChangeSoundfont", Forms.ChooseFile(other));
            Assert.Equal("Default: Other Font (" + other + ")", Text("labelSoundfont"));
            Assert.Equal(other, Api.MIDI.SoundFontDefaultGet());
        }

        [Fact]
        public void AFileThatIsNotASoundfontIsRefused()
        {
            string bad = Path.Combine(Dir, "bad.sf2");
            File.WriteAllText(bad, "not a soundfont");
            Click("buttonChangeSoundfont", Forms.ChooseFile(bad));
            Assert.True(Forms.Pump(() => m_messages.Count > 0));
            Assert.Equal("Cannot load file " + bad, m_messages[0]);
            Assert.Equal("Default: Test Font (" + DefaultFont + ")", Text("labelSoundfont"));
        }

        [Fact]
        public void LoadingASongShowsItsTitleAndDurations()
        {
            Load(Song("load.mid", 1500));
            Assert.Equal("Original duration: 00:01.500", Text("labelDurationOrig"));
            Assert.Equal("Current duration: 00:01.500", Text("labelDuration"));
        }

        [Fact]
        public void AFileThatIsNotAMidiFileCannotBeLoaded()
        {
            string bad = Path.Combine(Dir, "bad.mid");
            File.WriteAllText(bad, "not a song");
            Click("buttonLoad", Forms.ChooseFile(bad));
            Assert.True(Forms.Pump(() => m_messages.Count > 0));
            Assert.Equal("Cannot load file " + bad, m_messages[0]);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, Api.GetPlayerStatus(0));
        }

        [Fact]
        public void PlayPauseResumeAndStop()
        {
            Load(Song("play.mid", 5000));
            Click("buttonPlay");
            Assert.True(Forms.Pump(() => PositionMs() > 200));
            Click("buttonPause");
            Assert.Equal("Resume", Text("buttonPause"));
            Forms.Pump(() => false, 100);
            double paused = PositionMs();
            Forms.Pump(() => false, 300);
            // Precision 0 compares whole milliseconds: the position must not move while paused.
            Assert.Equal(paused, PositionMs(), 0);
            Click("buttonPause");
            Assert.Equal("Pause", Text("buttonPause"));
            Assert.True(Forms.Pump(() => PositionMs() > paused + 100));
            Click("buttonStop");
            Assert.True(Forms.Pump(() => PositionMs() == 0));
        }

        [Fact]
        public void ForwardAndRewindMoveThePosition()
        {
            Load(Song("steps.mid", 20000));
            Click("buttonForward");
            Assert.True(Forms.Pump(() => PositionMs() > 0));
            double forward = PositionMs();
            Click("buttonRewind");
            Assert.True(Forms.Pump(() => PositionMs() < forward));
        }

        [Fact]
        public void TheVolumeSliderSetsThePlayerVolume()
        {
            // Runs with no song loaded; the volume is read back on the percentage scale.
            Scroll("trackBarVolume1", 40);
            float volume = 0;
            Api.StreamVolumeLevelGet(0, ref volume, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            Assert.Equal(40f, volume);
        }

        [Fact]
        public void TheTempoChangesTheCurrentDurationAndTheSpeed()
        {
            Load(Song("tempo.mid", 3000));
            Scroll("trackBarTempo", 50);
            Assert.Equal("Tempo 50%", Text("labelTempo"));
            // With the slider at 50, the 3000 ms song is expected to last 2000 ms, that is to play
            // 1.5 times as fast.
            Assert.True(Forms.Pump(() => Text("labelDuration") == "Current duration: 00:02.000"));
            DateTime start = DateTime.Now;
            Click("buttonPlay");
            Forms.Pump(() => false, 600);
            double position = 0;
            Api.MIDI.SoundPositionGet(0, ref position, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds);
            // Against 1.5, the 1.25 factor leaves room for the time between taking start and the
            // actual start of playback.
            Assert.True(position > (DateTime.Now - start).TotalMilliseconds * 1.25);
            // Set back to 0 because the player lives in the static API and later tests expect
            // normal speed.
            Scroll("trackBarTempo", 0);
        }

        [Fact]
        public void TheSliderSeeksAndPlayStartsThere()
        {
            Load(Song("seek.mid", 3000));
            Scroll("trackBarPerformed", 50);
            Click("buttonPlay");
            Assert.True(Forms.Pump(() => Text("labelPerformed") != "Performed: 0 %" && PositionMs() > 0));
            // Half of 3000 ms is 1500; the upper bound allows for the time played before the
            // check.
            Assert.InRange(PositionMs(), 1500, 2500);
        }

        [Fact]
        public void TheProgressShowsPercentPositionAndBpm()
        {
            Load(Song("progress.mid", 1500));
            Click("buttonPlay");
            Assert.True(Forms.Pump(() => Text("labelBPM") == "BPM: 240"));
            // 240 BPM applies only after the first second, so at least 1000 ms have played by
            // then.
            Assert.True(PositionMs() >= 1000);
            Assert.True(Forms.Pump(() => Text("labelPerformed") == "Performed: 0 %" && Api.GetPlayerStatus(0) == enumPlayerStatus.PLAYER_STATUS_STOPPED));
        }

        [Fact]
        public void LyricsTextsAndLevelsFollowTheSong()
        {
            Load(Song("lyrics.mid", 1500));
            Click("buttonPlay");
            int left = 0;
            Assert.True(Forms.Pump(() =>
            {
                Api.GraphicBarsManager.GetValue(Get<IntPtr>("m_hWndVuMeterLeft"), ref left);
                return left > 0;
            }));
            // Note velocity 100 out of 127, scaled to 0..32767: 3276700 / 127 = 25800 in integer
            // division.
            Assert.Equal(100 * 32767 / 127, left);
            // The lyric events "\La ", "la/" and "end" are expected to show as two lines.
            Assert.True(Forms.Pump(() => Text("textBoxMidiLyricNotif") == "la\r\nend"));
            Assert.Equal("Hello text\r\nF0 7E 7F F7\r\n", Text("textBoxMidiTextNotif"));
        }

        [Fact]
        public void ClosingFreesTheFormsSoundfont()
        {
            Click("buttonChangeSoundfont", Forms.ChooseFile(SoundFont("closing.sf2", "Closing Font")));
            // Id of the soundfont the form loaded; after Close, queries with it give no name and
            // set the last error.
            int id = Get<int>("m_nSoundfontUniqueId");
            Assert.Equal("Closing Font", Api.MIDI.SoundFontInfoStringGet(id, enumMidiSoundFontStringInfo.enSoundFontString_Name));
            m_form.Close();
            Assert.Equal("", Api.MIDI.SoundFontInfoStringGet(id, enumMidiSoundFontStringInfo.enSoundFontString_Name));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, LastError);
        }

        [Fact]
        public void PositionsConvertThroughTheTempoMapAndStayInTheSong()
        {
            Load(Song("units.mid", 3000));
            double value = 0;
            // Tick 1440: the first 960 ticks are 1000 ms, and the other 480 at 240 BPM are 250 ms,
            // so 1250 ms.
            Api.MIDI.SeekToPosition(0, 1440, enumMidiPositionUnits.enMidiSeekPositionInTicks, false);
            Api.MIDI.SoundPositionGet(0, ref value, enumMidiPositionUnits.enMidiSeekPositionInMilliseconds);
            Assert.Equal(1250, value, 3);
            // A seek past 100 percent is held at the song's end.
            Api.MIDI.SeekToPosition(0, 150, enumMidiPositionUnits.enMidiSeekPositionInPercentage, false);
            Api.MIDI.SoundPositionGet(0, ref value, enumMidiPositionUnits.enMidiSeekPositionInPercentage);
            Assert.Equal(100, value, 3);
            Api.MIDI.SoundPositionGet(0, ref value, enumMidiPositionUnits.enMidiSeekPositionInTicks);
            // The end in ticks for 3000 ms: 960 + 2000 * 480 / 250 = 4800.
            Assert.Equal(960 + 2000 * 480 / 250, value, 3);
        }

        [Fact]
        public void MissingItemsGiveNothingAndAnError()
        {
            Load(Song("tags.mid", 1500));
            short count = 0;
            Api.MIDI.TrackTagsEnum(0, 1, ref count);
            Assert.Equal(0, count);
            // With a count of 0, item 0 is past the end: empty text and an error.
            Assert.Equal("", Api.MIDI.TrackTagsItemGet(0, 0));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, LastError);
            Assert.Equal(0, Api.MIDI.SoundFontInit(Path.Combine(Dir, "missing.sf2")));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, LastError);
        }

        [Fact]
        public void ALyricOnTheSongsLastTickIsShown()
        {
            // For 1000 ms the notes and the "end" lyric both finish at tick 960, so the lyric lies
            // on the song's last tick.
            Load(Song("lastlyric.mid", 1000));
            Click("buttonPlay");
            Assert.True(Forms.Pump(() => Text("textBoxMidiLyricNotif") == "la\r\nend"));
        }
    }
}
