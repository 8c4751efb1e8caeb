/*
 * Exercises the sound composer's main window end to end. Each test builds a session through the
 * same menu items a user clicks and fills the modal dialog each item opens through an act. It then
 * checks the list box lines, the monitor text box or the text of the message boxes shown. The
 * constructor shows the form and starts the timer that closes message boxes and records their text
 * in m_messages. Dispose stops playback, closes the form and then disposes that timer. Private
 * fields and the static API object are reached by reflection, so a renamed field on FormMain fails
 * these tests at run time rather than at build time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using Xunit;

namespace SoundComposer.Tests
{
    // Drives FormMain as Program.Main creates it. Its dialogs (FormSession, FormSoundFile,
    // FormSpeech, the file dialogs) are answered from a timer inside their modal loop.
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// Text of each message box closed by m_boxCloser, in the order shown. Tests read it with
        /// Single or an index, so an unexpected extra box fails them.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        private readonly FormMain m_form = new FormMain();

        public FormMainTests()
        {
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form.Show();
            // With a condition that never holds, Pump serves only as a wait of the given length,
            // so the form is fully shown before a test clicks anything.
            Forms.Pump(() => false, 100);
        }

        public void Dispose()
        {
            // Playback is stopped and given time to settle before the form closes, because
            // m_audioAPI is static and outlives this form instance.
            m_form.buttonStop.PerformClick();
            Forms.Pump(() => false, 100);
            m_form.Close();
            m_boxCloser.Dispose();
        }

        private T Field<T>(string name)
        {
            // Finds the field by name whether it is public or not. A wrong name makes GetField
            // return null, and the GetValue call then throws NullReferenceException.
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(m_form);
        }

        /// <summary>
        /// Current list box lines. While an item plays, its line carries a "&gt;&gt;&gt; PLAYING
        /// &lt;&lt;&lt; " prefix.
        /// </summary>
        private string[] Lines => m_form.ListItems.Items.Cast<string>().ToArray();

        private string Monitor => Field<TextBox>("textBoxMonitor").Text;

        private void Menu(string item, params Action<Form>[] acts)
        {
            ToolStripMenuItem menu = Field<ToolStripMenuItem>(item);
            // ToolStripItem.PerformClick raises Click only on an enabled item, so the item is
            // enabled first, whatever state the form left it in.
            menu.Enabled = true;
            // The acts are run on the modal windows the click opens, in the order given.
            Forms.ClickWithModals(m_form, menu.PerformClick, acts);
        }

        /// <summary>
        /// Builds the act that fills FormSoundFile and presses OK. A negative offset leaves the
        /// dialog's own offset text as it is; any other value is entered in milliseconds, so 500
        /// becomes the 00:00:00.500 offset expected below.
        /// </summary>
        private static Action<Form> Sound(string name, string path, int offset = -1, bool downmix = false)
        {
            return f =>
            {
                FormSoundFile d = (FormSoundFile)f;
                d.TextFriendlyName.Text = name;
                d.TextPathname.Text = path;
                d.CheckDownmix.Checked = downmix;
                if (offset >= 0) d.textBoxOffset.Text = offset.ToString();
                d.CommandOK.PerformClick();
            };
        }

        /// <summary>
        /// Builds the act for FormSpeech. Text with an empty path asks for speech from the string;
        /// empty text with a path asks for speech read from that file.
        /// </summary>
        private static Action<Form> Speech(string name, string text, string path = "")
        {
            return f =>
            {
                FormSpeech d = (FormSpeech)f;
                d.TextFriendlyName.Text = name;
                d.TextSpeechString.Text = text;
                d.TextPathname.Text = path;
                d.CommandOK.PerformClick();
            };
        }

        // The file dialog: the path is typed into its name box and accepted.
        private static Action<Form> File(string path, string button)
        {
            return dialog =>
            {
                // The name box is taken as the first unnamed ComboBox whose text can be typed.
                // Button text is compared with "&" removed because mnemonics mark a letter with
                // it, so "&Open" matches "Open".
                Forms.All(dialog).OfType<ComboBox>().First(c => c.Name == "" && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Forms.All(dialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick();
            };
        }

        /// <summary>
        /// The file is all zero bytes of the given length. Raw files have no header, so the
        /// durations the tests expect follow from the size alone.
        /// </summary>
        private static string Raw(string name, int bytes)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-" + name + ".raw");
            System.IO.File.WriteAllBytes(path, new byte[bytes]);
            return path;
        }

        private static string Text(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-" + name + ".txt");
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        private void Select(int index)
        {
            m_form.ListItems.SelectedIndex = index;
        }

        [Fact]
        public void NewSessionTakesTheDialogsChannelsAndCancelKeepsTheSession()
        {
            Menu("mnuFileAddSpeech", Speech("One", "one two"));
            // Cancelling the new-session dialog must leave the one speech item in place.
            Menu("mnuFileNewSesssion", f => ((FormSession)f).CommandCancel.PerformClick());
            Assert.Single(Lines);

            Menu("mnuFileNewSesssion", f =>
            {
                FormSession d = (FormSession)f;
                // Six channels make three stereo pairs, which is the count the speech dialog's
                // channel combo is expected to list next. Choosing OK also empties the list.
                d.ComboChannels.SelectedItem = "6";
                d.CommandOK.PerformClick();
            });
            Assert.Empty(Lines);
            int pairs = -1;
            Menu("mnuFileAddSpeech", f => { pairs = ((FormSpeech)f).ComboChannel.Items.Count; ((FormSpeech)f).CommandCancel.PerformClick(); });
            Assert.Equal(3, pairs);
        }

        [Fact]
        public void SoundFilesFromDiskAndMemoryGetTheirDurations()
        {
            string wav = Wav.Write("composer", 2000);
            // 3 s of 16-bit stereo at the session's 44100 Hz.
            string raw = Raw("composer", 44100 * 4 * 3);
            Menu("mnuFileAddSound", Sound("Wav", wav));
            // The offset is 500 ms. 529200 bytes at 4 bytes per stereo frame give 132300 frames,
            // and 132300 frames at 44100 Hz last 3.000 s.
            Menu("mnuFileAddSoundRaw", Sound("Raw", raw, 500));
            // Loaded into memory with downmix checked, this item is shown on the single channel 0
            // rather than the pair 0-1.
            Menu("mnuFileAddSoundMemory", Sound("WavMem", wav, 0, true));
            Menu("mnuFileAddSoundMemoryRaw", Sound("RawMem", raw));

            Assert.Equal(new[]
            {
                "Sound file: Wav - Channel pair: 0-1 - Offset: 00:00:00.000 - Duration: 00:00:02.000",
                "Raw sound file: Raw - Channel pair: 0-1 - Offset: 00:00:00.500 - Duration: 00:00:03.000",
                "Sound file: WavMem - Channel: 0 - Offset: 00:00:00.000 - Duration: 00:00:02.000",
                "Raw sound file: RawMem - Channel pair: 0-1 - Offset: 00:00:00.000 - Duration: 00:00:03.000",
            }, Lines);
        }

        [Fact]
        public void ASoundFileThatIsNotWavIsRefusedAndTheDialogStaysOpen()
        {
            bool open = false;
            // Visibility is read right after OK, while still inside the dialog's modal loop, so it
            // shows whether the refusal kept the dialog open.
            Menu("mnuFileAddSound", f => { Sound("Bad", Text("notwav", "text"))(f); open = f.Visible; });
            Assert.True(open);
            Assert.StartsWith("Cannot create the stream due to error", m_messages.Single());
            Assert.Empty(Lines);
        }

        [Fact]
        public void SpeechFromTextAndFromATextFileTakesItsDurationFromTheWords()
        {
            // The expected durations imply 0.4 s per word: these five words give 2.000 s.
            Menu("mnuFileAddSpeech", Speech("Hello", "This is a simple text"));
            // The file's ten words, spread over two lines, give 4.000 s.
            Menu("mnuFileAddSpeech", Speech("File", "", Text("speech", "one two three\nfour five six seven eight nine ten")));

            Assert.Equal(new[]
            {
                "Speech string: Hello - Channel pair: 0-1 - Offset: 00:00:00.000 - Duration: 00:00:02.000",
                "Speech file: File - Channel pair: 0-1 - Offset: 00:00:00.000 - Duration: 00:00:04.000",
            }, Lines);
        }

        [Fact]
        public void SpeechWithNeitherTextNorFileAsksForOne()
        {
            Menu("mnuFileAddSpeech", Speech("None", ""));
            Assert.Equal("Please enter a string of text to speech or a pathname", m_messages.Single());
            Assert.Empty(Lines);
        }

        [Fact]
        public void SpeechFromAMissingFileOrEditedToNoTextIsRefused()
        {
            // The missing file brings up the stream error first, so it is m_messages[0]. The later
            // edit to empty text brings up the second message.
            Menu("mnuFileAddSpeech", Speech("Missing", "", Path.Combine(Path.GetTempPath(), "adj-tests-none.txt")));
            Menu("mnuFileAddSpeech", Speech("Words", "one two"));
            string line = Lines.Single();
            Select(0);
            Menu("mnuSessionEdit", Speech("Words", ""));

            Assert.StartsWith("Cannot create the stream due to error", m_messages[0]);
            Assert.Equal("Please enter a string of text to speech", m_messages[1]);
            // The refused edit leaves the item's line exactly as it was.
            Assert.Equal(line, Lines.Single());
        }

        [Fact]
        public void AppendedItemsStartWhereTheSelectedItemEnds()
        {
            // First runs from 1000 ms to 1000 + 1500 = 2500 ms. Second is therefore appended at
            // 2.500 s and ends at 4.000 s, where the two-word Third starts and lasts 0.8 s.
            Menu("mnuFileAddSound", Sound("First", Wav.Write("append", 1500), 1000));
            Select(0);
            Menu("mnuFileAppendSound", Sound("Second", Wav.Write("append", 1500)));
            Select(1);
            Menu("mnuFileAppendSpeech", Speech("Third", "one two"));

            Assert.Contains("Second - Channel pair: 0-1 - Offset: 00:00:02.500 - Duration: 00:00:01.500", Lines[1]);
            Assert.Contains("Third - Channel pair: 0-1 - Offset: 00:00:04.000 - Duration: 00:00:00.800", Lines[2]);
        }

        [Fact]
        public void AnAppendedSpeechItemGoesToTheSelectedItemsChannels()
        {
            Menu("mnuFileNewSesssion", f =>
            {
                FormSession d = (FormSession)f;
                d.ComboChannels.SelectedItem = "4";
                d.CommandOK.PerformClick();
            });
            // In a four-channel session, combo index 1 is the pair 2-3. The appended speech must
            // take that pair from the selected sound rather than the default 0-1.
            Menu("mnuFileAddSound", f => { ((FormSoundFile)f).ComboChannel.SelectedIndex = 1; Sound("First", Wav.Write("append", 1500))(f); });
            Select(0);
            Menu("mnuFileAppendSpeech", Speech("Second", "one"));

            Assert.Contains("Second - Channel pair: 2-3", Lines[1]);
        }

        [Fact]
        public void EditingChangesTheSelectedSoundOrSpeechItem()
        {
            Menu("mnuFileAddSound", Sound("Tone", Wav.Write("edit", 1000)));
            Menu("mnuFileAddSpeech", Speech("Words", "one"));
            Select(0);
            // The edit dialog must open filled from the selected item, which the name assert
            // checks before the rename and the 250 ms offset.
            Menu("mnuSessionEdit", f =>
            {
                FormSoundFile d = (FormSoundFile)f;
                Assert.Equal("Tone", d.TextFriendlyName.Text);
                d.TextFriendlyName.Text = "Renamed";
                d.textBoxOffset.Text = "250";
                d.CommandOK.PerformClick();
            });
            Select(1);
            Menu("mnuSessionEdit", f =>
            {
                FormSpeech d = (FormSpeech)f;
                Assert.Equal("one", d.TextSpeechString.Text);
                // Three words at 0.4 s each make the 1.200 s expected below.
                d.TextSpeechString.Text = "one two three";
                d.CommandOK.PerformClick();
            });

            Assert.Equal("Sound file: Renamed - Channel pair: 0-1 - Offset: 00:00:00.250 - Duration: 00:00:01.000", Lines[0]);
            Assert.EndsWith("Words - Channel pair: 0-1 - Offset: 00:00:00.000 - Duration: 00:00:01.200", Lines[1]);
        }

        [Fact]
        public void RemoveTakesTheSelectedItemOut()
        {
            Menu("mnuFileAddSpeech", Speech("A", "a"));
            Menu("mnuFileAddSpeech", Speech("B", "b"));
            Select(0);
            // No act is passed because remove opens no dialog. Removing index 0 leaves only B.
            Menu("mnuSessionRemove");
            Assert.StartsWith("Speech string: B ", Lines.Single());
        }

        [Fact]
        public void ASavedSessionLoadsBackAndABadFileIsRefused()
        {
            // The name holds characters that XML must escape, so the round trip checks that they
            // survive the saved session file.
            Menu("mnuFileAddSound", Sound("Tone <1> & \"2\"", Wav.Write("save", 1000), 300));
            Menu("mnuFileAddSpeech", Speech("Words", "say this"));
            string[] saved = Lines;
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-session.xml");
            // Deleting first means the save writes a new file rather than finding one from an
            // earlier run.
            System.IO.File.Delete(path);
            Menu("mnuFileSaveSesssion", File(path, "Save"));
            Menu("mnuFileCloseSession");
            // A new session with default settings must be empty before the load, so the equality
            // that follows proves the items came from the file.
            Menu("mnuFileNewSesssion", f => ((FormSession)f).CommandOK.PerformClick());
            Assert.Empty(Lines);

            Menu("mnuFileLoadSesssion", File(path, "Open"));
            Assert.Equal(saved, Lines);

            string bad = Text("session", "not a session");
            // A file that is not a session is refused with the error name in its message, and the
            // current items are kept.
            Menu("mnuFileLoadSesssion", File(bad, "Open"));
            Assert.Equal("Cannot load file " + bad + " due to error ERR_SOUND_COMPOSER_INVALID_SESSION_FILE", m_messages.Single());
            Assert.Equal(saved, Lines);
        }

        [Fact]
        public void ClosingTheSessionEmptiesIt()
        {
            Menu("mnuFileAddSpeech", Speech("A", "a"));
            Menu("mnuFileCloseSession");
            // The monitor is polled until it reads empty. After that, the engine itself is asked,
            // through the static API object, for session 0's item count.
            Assert.True(Forms.Pump(() => Monitor == "Session empty"));
            int count = -1;
            ((AudioDjStudioApiObj)typeof(FormMain).GetField("m_audioAPI", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                .SoundComposer.SessionItemsCountGet(0, out count);
            Assert.Equal(0, count);
        }

        [Fact]
        public void PlayingShowsEachItemAtItsOffsetAndPauseHoldsIt()
        {
            Menu("mnuFileAddSpeech", Speech("First", "one two three four five"));
            Menu("mnuFileAddSound", Sound("Later", Wav.Write("play", 1000), 600));
            // The five-word speech plays from 0 to 2 s and the sound from 0.6 s to 1.6 s, so both
            // lines must show as playing at some point.
            m_form.buttonPlay.PerformClick();

            Assert.True(Forms.Pump(() => Monitor.StartsWith("Session playing") && Monitor.Contains("Item  \"First\" playback position")));
            Assert.True(Forms.Pump(() => Lines[0].StartsWith(">>> PLAYING <<< Speech string: First")));
            Assert.True(Forms.Pump(() => Lines[1].StartsWith(">>> PLAYING <<< Sound file: Later")));

            // Pause relabels the button Resume. The monitor then keeping the same text for 200 ms
            // shows that positions stop advancing.
            m_form.buttonPause.PerformClick();
            Assert.Equal("Resume", m_form.buttonPause.Text);
            Assert.True(Forms.Pump(() => Monitor.StartsWith("Session paused")));
            string paused = Monitor;
            Forms.Pump(() => false, 200);
            Assert.Equal(paused, Monitor);

            m_form.buttonPause.PerformClick();
            Assert.Equal("Pause", m_form.buttonPause.Text);
            // The sound item completes at 1.6 s, the speech at 2 s.
            Assert.True(Forms.Pump(() => !Lines[1].StartsWith(">>>")));
            Assert.True(Forms.Pump(() => !Lines[0].StartsWith(">>>")));
            m_form.buttonStop.PerformClick();
            Assert.True(Forms.Pump(() => Monitor == "Session stopped\r\n"));
        }

        [Fact]
        public void AutomaticStopEndsTheSessionAfterItsLastItem()
        {
            // With automatic stop on, the session must stop by itself once its only item, a single
            // 0.4 s word, ends.
            Menu("mnuFileNewSesssion", f => { ((FormSession)f).CheckAutoStop.Checked = true; ((FormSession)f).CommandOK.PerformClick(); });
            Menu("mnuFileAddSpeech", Speech("Short", "one"));
            m_form.buttonPlay.PerformClick();
            Assert.True(Forms.Pump(() => Monitor.StartsWith("Session playing")));
            Assert.True(Forms.Pump(() => Monitor == "Session stopped\r\n"));
        }

        [Fact]
        public void WithoutAutomaticStopTheSessionPlaysOnAfterItsItems()
        {
            Menu("mnuFileAddSpeech", Speech("Short", "one"));
            m_form.buttonPlay.PerformClick();
            // 800 ms is twice the one word's 0.4 s, yet without automatic stop the monitor must
            // still read playing.
            Forms.Pump(() => false, 800);
            Assert.Equal("Session playing\r\n", Monitor);
        }

        [Fact]
        public void AboutShowsTheVersions()
        {
            // About shows its versions in a message box, which m_boxCloser records.
            Menu("mnuHelpAbout");
            Assert.True(Forms.Pump(() => m_messages.Count == 1));
            Assert.Contains(" - API Version: ", m_messages[0]);
            Assert.Contains(" - Engine Version: ", m_messages[0]);
        }
    }
}
