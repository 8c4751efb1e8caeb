/*
 * Opens a FormMain for each test, types into and clicks its controls, and checks the results in
 * two places: the form's private lists and labels, read by reflection, and the engine object the
 * form holds. The dialogs are modal, so each test hands Forms.ClickWithModals a list of acts that
 * run one per window while that window's loop is open. An act can open a further dialog the same
 * way. AddSpeech and ItemWithPoints build the items most tests start from. Dispose closes the form
 * and removes what the tests left in the home folder and the environment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using TracksBoard;
using Xunit;

namespace TracksBoard.Tests
{
    // Drives FormMain as Main creates it; each dialog is worked while it is open, as a user would.
    public class FormMainTests : IDisposable
    {
        // Where the export dialog puts its files (Mono reads it once, from HOME).
        private static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Not readonly: the six-speaker export test closes this form and puts a newly built one in
        /// its place, which Dispose then closes.
        /// </summary>
        private FormMain m_form;

        public FormMainTests()
        {
            m_form = new FormMain();
            m_form.Show();
            // Waits for the form to be shown before any test clicks it; the result of the wait is
            // not checked.
            Forms.Pump(() => m_form.Visible);
        }

        // The home folder is everyone's: what a test exported or wrote there goes with it.
        public void Dispose()
        {
            m_form.Close();
            // Clears the speaker count that the six-speaker test sets, so a form built later does
            // not see it.
            Environment.SetEnvironmentVariable("ADJ_SPEAKERS", null);
            // Only the export file names and the test's own text file are removed, not the rest of
            // the folder.
            foreach (string file in Directory.GetFiles(Home, "TracksBoard.*").Concat(Directory.GetFiles(Home, "speech.txt")))
                File.Delete(file);
        }

        /// <summary>
        /// Reads a private instance field of the form by name; a wrong name makes GetField return
        /// null, and the call then throws.
        /// </summary>
        private T Get<T>(string name) => (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        private AudioDjStudioApiObj Api => Get<AudioDjStudioApiObj>("m_audioApi");
        /// <summary>
        /// Each list entry as its ToString text, in list order, so an assertion can compare whole
        /// lists.
        /// </summary>
        private string[] Lines(string list) => Get<ListBox>(list).Items.Cast<object>().Select(o => o.ToString()).ToArray();

        // The act that answers a message box with the button of that text, noting its message.
        private static Action<Form> Answer(string button, List<string> messages)
        {
            return f =>
            {
                // The message is read from the box's private field before the click, because the
                // click closes the box.
                messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                // Ampersands are stripped because a button's text may mark its access key with
                // one; First throws if no button has that text.
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
        }

        // Clicks the main form's button, working the windows it opens in turn.
        private void Click(string button, params Action<Form>[] acts) => Forms.ClickWithModals(m_form, Get<Button>(button), acts);

        private int AddSpeech(string text, enumSpeakers speaker = enumSpeakers.SPEAKER_DEFAULT)
        {
            // Three windows open in turn: the speech dialog, then the speakers dialog from inside
            // it, which is answered before the speech dialog's OK.
            Click("buttonAddSpeech", f =>
            {
                FormSpeech speech = (FormSpeech)f;
                speech.TextSpeechString.Text = text;
                // The speakers dialog is closed with its accept button after the speaker is
                // chosen, so the choice reaches the speech dialog.
                Forms.ClickWithModals(f, (Button)f.Controls.Find("buttonSpeakers", true)[0],
                    s => { ((ComboBox)s.Controls.Find("comboBoxSpeakers", true)[0]).SelectedItem = speaker; s.AcceptButton.PerformClick(); });
                speech.CommandOK.PerformClick();
            });
            int id = 0;
            // Relies on the new item being the selected entry of listItems; its index is turned
            // into the engine's unique id, which callers use for every lookup.
            Api.DisplayTracksBoard.ItemUniqueIdGet(Get<ListBox>("listItems").SelectedIndex, ref id);
            return id;
        }

        // An item of 2000 ms (five words) with points at 0, 1000 and 1500 ms; point 1 selected.
        private int ItemWithPoints()
        {
            int id = AddSpeech("one two three four five");
            for (int i = 0; i < 3; i++) Click("buttonAddPoint");
            Get<ListBox>("listPoints").SelectedIndex = 1;
            return id;
        }

        [Fact]
        public void AddSpeechFromText_ListsTheItemWithItsSpeaker()
        {
            // Speech length in these tests grows by 400 ms a word: three words give 1200 ms here,
            // five give 2000, two give 800 and thirty give 12000.
            int id = AddSpeech("Hello board world", enumSpeakers.SPEAKER_BACK_LEFT);
            enumSpeakers speaker = enumSpeakers.SPEAKER_DEFAULT;
            int duration = 0, original = 0;
            Api.DisplayTracksBoard.ItemSpeakerGet(id, ref speaker);
            Api.DisplayTracksBoard.ItemDurationGet(id, ref duration, ref original);
            // A list line is the text, two spaces, then the track and the offset in ms.
            Assert.Equal(new[] { "Hello board world  (track 0, at 0 ms)" }, Lines("listItems"));
            Assert.Equal(enumSpeakers.SPEAKER_BACK_LEFT, speaker);
            Assert.Equal(1200, duration);
        }

        [Fact]
        public void AddSpeechFromTextFile_KeepsThePath()
        {
            // Written to the home folder so that Dispose removes it along with the export files.
            string path = Path.Combine(Home, "speech.txt");
            File.WriteAllText(path, "a text file to say");
            Click("buttonAddSpeech", f =>
            {
                FormSpeech speech = (FormSpeech)f;
                // With no text typed, the path is what the item speaks from, as isFile confirms
                // below.
                speech.TextSpeechString.Text = "";
                speech.TextPathname.Text = path;
                // The friendly name, not the path, is what the list shows.
                speech.TextFriendlyName.Text = "From file";
                speech.CommandOK.PerformClick();
            });
            int id = 0;
            bool isFile = false;
            Api.DisplayTracksBoard.ItemUniqueIdGet(0, ref id);
            Assert.Equal(new[] { "From file  (track 0, at 0 ms)" }, Lines("listItems"));
            Assert.Equal(path, Api.DisplayTracksBoard.ItemSpeechTextGet(id, ref isFile));
            Assert.True(isFile);
        }

        [Fact]
        public void AddSpeechOfAMissingFile_SaysSoAndStaysOpen()
        {
            List<string> messages = new List<string>();
            bool stayed = false;
            Click("buttonAddSpeech", f =>
            {
                FormSpeech speech = (FormSpeech)f;
                speech.TextSpeechString.Text = "";
                speech.TextPathname.Text = Path.Combine(Home, "missing.txt");
                // OK raises an error box, which Answer closes with OK while noting its text.
                Forms.ClickWithModals(f, speech.CommandOK, Answer("OK", messages));
                // Read after the error box has closed: the speech dialog is still open, so a
                // failed load does not dismiss it.
                stayed = f.Visible;
            });
            Assert.True(stayed);
            // The text names the engine's error code for the file that could not be loaded.
            Assert.Equal(new[] { "Cannot create the stream due to error ERR_CANNOT_LOAD_FILE" }, messages);
            Assert.Empty(Lines("listItems"));
        }

        [Fact]
        public void EditItem_ShowsItsNewPlaceAndSettings()
        {
            int id = AddSpeech("first words");
            string shownText = null;
            Click("buttonEditItem", f =>
            {
                FormSpeech speech = (FormSpeech)f;
                // The edit dialog opens filled with the item's current text.
                shownText = speech.TextSpeechString.Text;
                speech.TextSpeechString.Text = "other words here";
                // Amplitude is typed in percent and stored as a fraction: 50 becomes 0.5.
                speech.TextAmplitude.Text = "50";
                speech.ComboTrack.SelectedIndex = 2;
                speech.TextOffset.Text = "1500";
                speech.CommandOK.PerformClick();
            });
            float amplitude = 0;
            Api.DisplayTracksBoard.ItemAmplitudeGet(id, ref amplitude);
            Assert.Equal("first words", shownText);
            // The list line keeps the first text, while the track and offset follow the edit.
            Assert.Equal(new[] { "first words  (track 2, at 1500 ms)" }, Lines("listItems"));
            Assert.Equal(0.5f, amplitude);
        }

        [Fact]
        public void AddAndEditVolumePoint_StoresCurveAmplitudeNameAndOffset()
        {
            int id = ItemWithPoints();
            Click("buttonEditPoint", f =>
            {
                FormVolumePoint point = (FormVolumePoint)f;
                // Choosing the custom fade is what makes the list line end in Custom.
                point.OptionFadeCustom.PerformClick();
                point.TextName.Text = "Dip";
                point.TextAmplitude.Text = "40";
                point.TextOffset.Text = "1200";
                point.CommandOK.PerformClick();
            });
            enumVolumeCurves curve = enumVolumeCurves.enumVolumeCurves_Linear;
            short lx = 0, ly = 0, rx = 0, ry = 0;
            // Reads the curve of point index 1, the one edited above.
            Api.DisplayTracksBoard.ItemVolumePointCurveGet(id, 1, ref curve, ref lx, ref ly, ref rx, ref ry);
            // Only point index 1 changes; its new name replaces the Point 2 label.
            Assert.Equal(new[] { "Point 1: 0 ms, 100%, Linear", "Dip: 1200 ms, 40%, Custom", "Point 3: 1500 ms, 100%, Linear" }, Lines("listPoints"));
            // 100% to 100% is a fade out: the straight curve's handles, read falling.
            Assert.Equal(new short[] { 33, 33, 67, 67 }, new[] { lx, ly, rx, ry });
        }

        [Fact]
        public void VerifyAmplitude_TurnsTheDesignerToAFadeIn()
        {
            ItemWithPoints();
            string[] shown = null;
            Click("buttonEditPoint", f =>
            {
                FormVolumePoint point = (FormVolumePoint)f;
                point.TextAmplitude.Text = "50";
                // Verify updates the handle labels while the dialog stays open, so they are read
                // here, inside the act.
                point.CommandVerify.PerformClick();
                shown = new[] { point.labelLeftX.Text, point.labelLeftY.Text, point.labelRightX.Text, point.labelRightY.Text };
            });
            // Compared with the falling curve of the previous test, the Y values swap: left 67,
            // right 33.
            Assert.Equal(new[] { "Left X: 33", "Left Y: 67", "Right X: 67", "Right Y: 33" }, shown);
        }

        [Fact]
        public void InvalidOffset_NoKeepsTheDialogYesStoresTheRest()
        {
            ItemWithPoints();
            List<string> messages = new List<string>();
            bool stayed = false;
            Click("buttonEditPoint", f =>
            {
                FormVolumePoint point = (FormVolumePoint)f;
                // 1800 ms lies after the next point at 1500 ms and draws the invalid-offset
                // question.
                point.TextOffset.Text = "1800";
                // No leaves the dialog open, which the next line records.
                Forms.ClickWithModals(f, point.CommandOK, Answer("No", messages));
                stayed = f.Visible;
                point.TextAmplitude.Text = "70";
                // Yes drops the offset and keeps the rest, so the point stays at 1000 ms with 70%.
                Forms.ClickWithModals(f, point.CommandOK, Answer("Yes", messages));
            });
            Assert.True(stayed);
            Assert.Equal(2, messages.Count(m => m == "The chosen offset is invalid: do you want to ignore its setting and go ahead?"));
            Assert.Equal("Point 2: 1000 ms, 70%, Linear", Lines("listPoints")[1]);
        }

        [Fact]
        public void EmptyOffsetIsInvalidAndEmptyAmplitudeKeepsTheDialog()
        {
            ItemWithPoints();
            List<string> messages = new List<string>();
            bool stayed = false;
            Click("buttonEditPoint", f =>
            {
                FormVolumePoint point = (FormVolumePoint)f;
                point.TextOffset.Text = "";
                point.TextAmplitude.Text = "";
                // Two boxes come in turn: the offset question, answered Yes, then the amplitude
                // error, answered OK, after which the dialog is still open.
                Forms.ClickWithModals(f, point.CommandOK, Answer("Yes", messages), Answer("OK", messages));
                stayed = f.Visible;
                point.TextAmplitude.Text = "70";
                // Now only the offset question comes; Yes stores 70% and leaves the offset at 1000
                // ms.
                Forms.ClickWithModals(f, point.CommandOK, Answer("Yes", messages));
            });
            Assert.True(stayed);
            // Index 1 is the second box, the one that follows the offset question.
            Assert.Equal("The chosen amplitude is invalid.", messages[1]);
            Assert.Equal("Point 2: 1000 ms, 70%, Linear", Lines("listPoints")[1]);
        }

        [Fact]
        public void VolumePointOutsideTheItem_IsAnInvalidOffset()
        {
            int id = AddSpeech("two words");
            // Two words last 800 ms: 800 is accepted as the item's end, while 801 is past it.
            Assert.Equal(enumErrorCodes.cErrorDisplayTracksBoardOffsetInvalid, Api.DisplayTracksBoard.ItemVolumePointAdd(id, 801, 1, "late"));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Api.DisplayTracksBoard.ItemVolumePointAdd(id, 800, 1, "end"));
        }

        [Fact]
        public void Scrollbars_SettingsAreKept()
        {
            // The scrollbar dialog's controls are found by name, searching nested containers too.
            Click("buttonScrollbars", f =>
            {
                ((CheckBox)f.Controls.Find("CheckScrollbarTop", true)[0]).Checked = true;
                ((CheckBox)f.Controls.Find("CheckScrollbarBottom", true)[0]).Checked = false;
                f.Controls.Find("TextScrollbarHeight", true)[0].Text = "24";
                ((Button)f.Controls.Find("CommandOK", true)[0]).PerformClick();
            });
            TRACKSBOARD_SCROLLBARS_SETTINGS settings = new TRACKSBOARD_SCROLLBARS_SETTINGS();
            Api.DisplayTracksBoard.SettingsScrollbarsGet(ref settings);
            Assert.True(settings.bVisibleTop);
            Assert.False(settings.bVisibleBottom);
            Assert.Equal(24, settings.nSizeInPixels);
        }

        [Fact]
        public void OutputDevice_IsKeptForStreamZero()
        {
            // Confirming the device dialog without a change stores device 0 for stream 0 and
            // reports it in the status label.
            Click("buttonOutputDevice", f => ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick());
            Assert.Equal(0, Api.StreamOutputDeviceGet(0));
            Assert.Equal("Output device: " + Api.GetOutputDeviceDesc(0), Get<Label>("labelStatus").Text);
        }

        // Exports in the format of that index, answering the downmix question if one is given.
        private string Export(int format, params Action<Form>[] answer)
        {
            Click("buttonExport", f =>
            {
                FormExport export = (FormExport)f;
                export.ComboFormats.SelectedIndex = format;
                // Any downmix question is answered by the given acts; when none are given, no
                // question is expected.
                Forms.ClickWithModals(f, export.CommandOK, answer);
            });
            // The status label carries the outcome: the exported path, an error, or nothing when
            // the export is declined.
            return Get<Label>("labelStatus").Text;
        }

        // The file starts as its format does (bytes in hex); WMA, AAC and AAC+ have no encoder here.
        [Theory]
        [InlineData(1, "TracksBoard.mp3", "FF-FB")]
        [InlineData(2, "TracksBoard.wma", null)]
        [InlineData(3, "TracksBoard.ogg", "4F-67-67-53")]
        [InlineData(4, "TracksBoard.opus", "4F-67-67-53")]
        [InlineData(5, "TracksBoard.flac", "66-4C-61-43")]
        [InlineData(6, "TracksBoard.aac.mp4", null)]
        [InlineData(7, "TracksBoard.m4a", null)]
        public void Export_WritesTheChosenFormat(int format, string file, string start)
        {
            string path = Path.Combine(Home, file);
            // The status shows the folder and file joined with a backslash; formats without an
            // encoder report ERR_NOT_AVAILABLE.
            Assert.Equal(start != null ? "Exported to " + Home + "\\" + file : "Export failed: error ERR_NOT_AVAILABLE", Export(format));
            // A failed export leaves no file behind.
            Assert.Equal(start != null, File.Exists(path));
            // BitConverter.ToString gives the bytes as dash-separated hex pairs, so the expected
            // first bytes compare as a prefix.
            if (start != null)
                Assert.StartsWith(start, BitConverter.ToString(File.ReadAllBytes(path)));
        }

        [Fact]
        public void ExportWav_IsTheBoardsLength()
        {
            // Thirty words make a 12000 ms item, so the board lasts 12000 ms.
            AddSpeech(string.Join(" ", Enumerable.Repeat("word", 30)));
            Export(0);
            byte[] wav = File.ReadAllBytes(Path.Combine(Home, "TracksBoard.wav"));
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
            // In the 44-byte WAV header the data chunk's size sits at offset 40. At 44100 frames a
            // second, 12000 ms is 529200 frames, and at 4 bytes a frame that is 2116800 bytes.
            Assert.Equal(12000 * 44100 / 1000 * 4, BitConverter.ToInt32(wav, 40));
        }

        [Fact]
        public void ExportMp3OnSixSpeakers_AsksToDownmix()
        {
            // The form from the constructor is closed and replaced; the variable is set before the
            // new form is built, and Dispose clears it.
            m_form.Close();
            Environment.SetEnvironmentVariable("ADJ_SPEAKERS", "6");
            m_form = new FormMain();
            m_form.Show();
            {
                string path = Path.Combine(Home, "TracksBoard.mp3");
                List<string> messages = new List<string>();
                // Declining the downmix leaves the status empty and writes no file.
                Assert.Equal("", Export(1, Answer("No", messages)));
                Assert.False(File.Exists(path));
                Assert.Equal("Exported to " + Home + "\\TracksBoard.mp3", Export(1, Answer("Yes", messages)));   // MP3 has at most 2 channels
                // Both attempts asked the same question, answered No once and Yes once.
                Assert.Equal(2, messages.Count(m => m.StartsWith("MP3 format doesn't come with multichannel support")));
            }
        }

        [Fact]
        public void PlayAndStop_TheBoard()
        {
            AddSpeech("a few words to play");
            Click("buttonPlay");
            // Playback starts after the click returns, so the test pumps until the label reports
            // playing and stream 0's position has moved past 0.
            Assert.True(Forms.Pump(() => Get<Label>("labelPlayer").Text.StartsWith("Status: playing, position ") && Api.GetCurrentPos(0) > 0));
            Click("buttonStop");
            Assert.True(Forms.Pump(() => Get<Label>("labelPlayer").Text.StartsWith("Status: stopped")));
        }

        // The two boxes take digits only (ES_NUMBER in the window style), in add mode too.
        [Fact]
        public void AddSpeech_PlacesTheItemAtTheTypedOffsetWithTheTypedAmplitude()
        {
            bool digitsOnly = false;
            Click("buttonAddSpeech", f =>
            {
                FormSpeech speech = (FormSpeech)f;
                // GetWindowLong with index -16 reads each box's window style; ANDing both styles
                // with the ES_NUMBER bit is nonzero only if both boxes have it.
                digitsOnly = (FormSpeech.GetWindowLong(speech.TextOffset.Handle, -16) & FormSpeech.GetWindowLong(speech.TextAmplitude.Handle, -16) & 0x2000) != 0;
                speech.TextSpeechString.Text = "placed words";
                speech.TextOffset.Text = "1500";
                speech.TextAmplitude.Text = "50";
                speech.CommandOK.PerformClick();
            });
            int id = 0;
            float amplitude = 0;
            Api.DisplayTracksBoard.ItemUniqueIdGet(0, ref id);
            Api.DisplayTracksBoard.ItemAmplitudeGet(id, ref amplitude);
            Assert.Equal(new[] { "placed words  (track 0, at 1500 ms)" }, Lines("listItems"));
            // Typed 50 percent is stored as 0.5, as when editing.
            Assert.Equal(0.5f, amplitude);
            Assert.True(digitsOnly);
        }
    }
}
