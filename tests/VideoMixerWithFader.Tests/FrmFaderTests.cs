/*
 * Runs frmFader, the playlist player that fades one video into the next and shows both in a video
 * mixer, and checks its list, buttons and labels along with the engine's fader, player and mixer
 * state. Playlist and media files are written into a folder of the tests' own and opened through
 * the form's file dialog, which Open fills in while it is shown. Loading, playing and fading go on
 * after a click returns, so most checks pump messages until a condition holds or a time runs out.
 * The constructor hides the mixer window before any test runs. Dispose stops timers and playback
 * before destroying the mixer and closing the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using VideoFrameGrabber.Tests;
using Xunit;

namespace VideoMixerWithFader.Tests
{
    // Drives frmFader as Main creates it. The windows it opens modally (the file dialog, the message
    // boxes) are handled from a timer that ticks inside their loop.
    public class FrmFaderTests : IDisposable
    {
        /// <summary>
        /// Reflection flags for the private instance fields and methods of the forms under test.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A new form, and so a new mixer, for each test; Dispose destroys that mixer.
        /// </summary>
        private readonly frmFader m_form = new frmFader();

        // The files the tests open, in a folder of their own: Mono's file dialog, which goes on from
        // the folder of the last file opened, can hang over the pictures other tests leave in the
        // temporary folder.
        private static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adj-tests-fader")).FullName;

        // The mixer's window, shown by the first tick of timer2, is hidden again so that it is not
        // taken for one of the modal windows.
        public FrmFaderTests()
        {
            m_form.Show();
            Api.SoundsDirectory = Folder;
            // The pump waits for timer2's first tick to show the mixer form, and fails the test if
            // that never happens.
            Assert.True(Forms.Pump(() => Get<Form>("m_frmMixer").Visible));
            Get<Form>("m_frmMixer").Hide();
        }

        // The stand-in keeps a few mixers only: the test's own goes with it.
        // The fader and its players stop, and the events under way are answered, before the form
        // closes: a late event's Invoke on a closed form has no one to answer it.
        public void Dispose()
        {
            // The timers of both the main form and its settings form are stopped, so no tick
            // starts new work during teardown.
            Forms.StopTimers(m_form);
            Forms.StopTimers(Get<Form>("m_frmConfig"));
            Api.PlayListStop(0, true);
            // The condition is never true, so this pumps messages for the full 300 ms, letting
            // pending events reach the still-open form.
            Forms.Pump(() => false, 300);
            Api.DisplayVideoMixer.Destroy(Mixer);
            Get<Form>("m_frmMixer").Dispose();
            // The closing test has already closed the form, and Close on a shown modeless form
            // also disposes it; this check keeps it from being closed twice.
            if (!m_form.IsDisposed)
            {
                m_form.Close();
                m_form.Dispose();
            }
        }

        private T Get<T>(string name)
        {
            // A wrong field name makes GetField return null, and this line then throws.
            return (T)typeof(frmFader).GetField(name, Private).GetValue(m_form);
        }

        private AudioDjStudioApiObj Api => Get<AudioDjStudioApiObj>("m_audioAPI");
        /// <summary>
        /// The engine's id for the mixer the form made; every mixer call below passes it.
        /// </summary>
        private int Mixer => Get<int>("m_nMixerUniqueID");
        private ListView List => Get<ListView>("listViewPlaylist1");
        /// <summary>
        /// Column 2 holds the title; columns 0 and 1 hold the item's number and its duration as
        /// hh:mm:ss.
        /// </summary>
        private string[] Titles => List.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();

        /// <summary>
        /// Reads the text of a message box form from its private field.
        /// </summary>
        private static string Message(Form box) => (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);

        private static string InFolder(string path)
        {
            // The copy overwrites a file of the same name left by an earlier test, and the
            // original is deleted, leaving one file.
            string moved = Path.Combine(Folder, Path.GetFileName(path));
            File.Copy(path, moved, true);
            File.Delete(path);
            return moved;
        }

        // Three videos of 12, 10 and 8 seconds, the second one wide.
        private static string[] Videos()
        {
            // Avi.Write's last two arguments are a frame rate and a frame count: 120 frames at 10
            // a second make 12 s, 100 frames make 10 s and 80 make 8 s.
            return new[] { Avi.Write("fader-one", 320, 240, 10, 120), Avi.Write("fader-two", 640, 360, 10, 100), Avi.Write("fader-three", 320, 240, 10, 80) }.Select(InFolder).ToArray();
        }

        private static string Playlist(string name, string text)
        {
            // Each call writes the playlist afresh, overwriting one of the same name.
            string path = Path.Combine(Folder, "adj-tests-" + name);
            File.WriteAllText(path, text);
            return path;
        }

        // Clicks the button and opens the path in the file dialog it shows; the acts handle what follows.
        private void Open(string button, string path, params Action<Form>[] after)
        {
            Action<Form> choose = dialog =>
            {
                // The path box is the one ComboBox of exactly that type with a DropDown style;
                // Single throws if the dialog has none or several.
                Forms.All(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Forms.All(dialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
            // The file dialog is the first modal window, so choose goes first and the given acts
            // handle the windows after it.
            Forms.ClickWithModals(m_form, Get<Button>(button), new[] { choose }.Concat(after).ToArray());
        }

        private void LoadVideos()
        {
            // An M3U playlist: the #EXTM3U header line, then one video path a line.
            Open("buttonLoad1", Playlist("fader.m3u", "#EXTM3U\n" + string.Join("\n", Videos()) + "\n"));
            // The list fills after the click returns, so the test pumps until all three rows are
            // there.
            Assert.True(Forms.Pump(() => List.Items.Count == 3));
        }

        // Fade now, with fades short enough for a test; then wait until the second video has faded in.
        private void StartFade()
        {
            // Start is enabled only once there are two songs to fade between, as the fade-offer
            // test shows.
            Assert.True(Forms.Pump(() => Get<Button>("buttonStart").Enabled));
            // Set after loading and before the click, so the fade uses 600 ms lengths instead of
            // the configured ones.
            Api.Fader.FadeOutLength = 600;
            Api.Fader.FadeInLength = 600;
            Get<Button>("buttonStart").PerformClick();
        }

        private void FadeNow()
        {
            StartFade();
            // Player 1 stopped and player 2 at full volume mark the end of the fade; up to 5000 ms
            // are allowed.
            Assert.True(Forms.Pump(() => Get<Label>("labelPlayer1").Text == "Player 1: Stopped" && Get<TrackBar>("trackBarVolume2").Value == 100, 5000));
        }

        [Fact]
        public void LoadingAPlaylistListsItsSongsAndLeavesTheFaderSettingsOpen()
        {
            LoadVideos();
            Assert.Equal(new[] { "adj-tests-fader-one", "adj-tests-fader-two", "adj-tests-fader-three" }, Titles);
            // The first row is numbered 0 and shows the 12 s video's length.
            Assert.Equal(new[] { "0", "00:00:12" }, new[] { List.Items[0].SubItems[0].Text, List.Items[0].SubItems[1].Text });
            Assert.True(Get<Button>("buttonConfigureFader").Enabled);
            // The loading bar is hidden again once the list is filled.
            Assert.False(Get<ProgressBar>("progressBarLoading").Visible);
        }

        [Fact]
        public void APlaylistWithoutPlayableEntriesIsReported()
        {
            string message = null;
            // The only entry names a file that does not exist, so loading fails with a message
            // box, whose text the act notes.
            Open("buttonLoad1", Playlist("fader-bad.m3u", "missing.avi\n"), box => message = Message(box));
            Assert.Equal("Error loading playlist", message);
            Assert.Empty(List.Items);
        }

        [Fact]
        public void APlaylistWithAutomationIsListedAndLocksTheFaderSettings()
        {
            // A .pdj playlist starts with #PDJ; loading one disables the fader settings button, as
            // asserted below.
            Open("buttonLoadAutom", Playlist("fader.pdj", "#PDJ\n" + string.Join("\n", Videos()) + "\n"));
            Assert.True(Forms.Pump(() => List.Items.Count == 3));
            Assert.False(Get<Button>("buttonConfigureFader").Enabled);
        }

        [Fact]
        public void SongsAreAddedAfterTheSelectionRemovedAndMovedUpAndDown()
        {
            LoadVideos();
            List.Items[0].Selected = true;
            // Item 0 is selected, so the added 3 s wave file is inserted after it, at index 1.
            Open("buttonAddFile1", InFolder(Wav.Write("fader-added", 3000)));
            Assert.Equal("adj-tests-fader-added", Titles[1]);

            List.Items[1].Selected = true;
            Get<Button>("buttonMoveDown1").PerformClick();
            Assert.Equal("adj-tests-fader-added", Titles[2]);
            // The moved item stays selected, so the next move and the removal act on it.
            Assert.True(List.Items[2].Selected);
            Get<Button>("buttonMoveUp1").PerformClick();
            Assert.Equal("adj-tests-fader-added", Titles[1]);

            Get<Button>("buttonRemove1").PerformClick();
            Assert.Equal(new[] { "adj-tests-fader-one", "adj-tests-fader-two", "adj-tests-fader-three" }, Titles);
            // The engine's playlist 0 keeps the same three items as the list.
            Assert.Equal(3, Api.PlayListGetCount(0));
        }

        [Fact]
        public void FadeNowIsOfferedFromTwoSongsOn()
        {
            Open("buttonLoad1", Playlist("fader-one.m3u", Videos()[0] + "\n"));
            Assert.True(Forms.Pump(() => List.Items.Count == 1));
            // With one song Start must stay disabled: the pump runs its full 1200 ms and returns
            // false.
            Assert.False(Forms.Pump(() => Get<Button>("buttonStart").Enabled, 1200));
            Open("buttonAddFile1", Videos()[1]);
            Assert.True(Forms.Pump(() => Get<Button>("buttonStart").Enabled));
        }

        [Fact]
        public void FadeNowCrossFadesTheFirstVideoIntoTheSecond()
        {
            // Before anything is loaded, the second player reports no sound.
            Assert.True(Forms.Pump(() => Get<Label>("labelPlayer2").Text == "Player 2: No sound"));
            LoadVideos();
            StartFade();
            Assert.True(Get<Button>("buttonStopPlaylist").Visible);

            // While the first video fades out its picture's alpha follows its volume.
            TrackBar volume1 = Get<TrackBar>("trackBarVolume1");
            int alpha = -1, zorder = -1;
            Assert.True(Forms.Pump(() => volume1.Value > 0 && volume1.Value < 100));
            Api.DisplayVideoMixer.PlayerAlphaGet(Mixer, 0, ref alpha);
            // Alpha is 100 minus the volume bar: at volume 70 the first player's alpha is 30.
            Assert.Equal(100 - volume1.Value, alpha);

            Assert.True(Forms.Pump(() => Get<Label>("labelPlayer1").Text == "Player 1: Stopped" && Get<TrackBar>("trackBarVolume2").Value == 100, 5000));
            Assert.StartsWith("Player 2: Playing 00:0", Get<Label>("labelPlayer2").Text);
            Assert.Equal(0, volume1.Value);
            // The selection moves to the second item, the one now playing.
            Assert.Equal(1, List.SelectedIndices.Cast<int>().Single());
            Api.DisplayVideoMixer.PlayerZOrderGet(Mixer, 1, ref zorder);
            // The player now playing is brought to z-order 0 in the mixer.
            Assert.Equal(0, zorder);
            // -1 in this field means no player is fading out.
            Assert.Equal(-1, Get<short>("m_nPlayerFadingOut"));
        }

        // In chained mode each item mixes into the next FadeStartFromEnd before its end, and the
        // looped playlist starts over after its last item.
        [Fact]
        public void TheFaderChainsTheItemsAndLoopsThePlaylist()
        {
            // Three clips of 30 frames at 10 a second, each 3 s long.
            string[] clips = Enumerable.Range(0, 3).Select(i => InFolder(Avi.Write("fader-short" + i, 64, 48, 10, 30))).ToArray();
            Open("buttonLoad1", Playlist("fader-short.m3u", string.Join("\n", clips) + "\n"));
            Assert.True(Forms.Pump(() => List.Items.Count == 3));
            // With mixing starting 2500 ms before the end, each 3 s item hands over 500 ms after
            // it starts.
            Api.Fader.FadeStartFromEnd = 2500;
            StartFade();
            // The selection goes on to item 2 and then, once the playlist loops, back to item 0,
            // each within 4 s.
            Assert.True(Forms.Pump(() => List.SelectedIndices.Cast<int>().SequenceEqual(new[] { 2 }), 4000));
            Assert.True(Forms.Pump(() => List.SelectedIndices.Cast<int>().SequenceEqual(new[] { 0 }), 4000));
        }

        // An item shorter than its own fade-in ends during the mix: the chain goes on from its end
        // with the next item, and the looped playlist starts over.
        [Fact]
        public void AnItemShorterThanTheMixIsFollowedByTheNextItem()
        {
            // Each clip is 10 frames at 10 a second, so 1 s, shorter than the 1500 ms fade-in set
            // below.
            string[] clips = Enumerable.Range(0, 3).Select(i => InFolder(Avi.Write("fader-brief" + i, 64, 48, 10, 10))).ToArray();
            Open("buttonLoad1", Playlist("fader-brief.m3u", string.Join("\n", clips) + "\n"));
            Assert.True(Forms.Pump(() => List.Items.Count == 3));
            // StartFade is not used here because it would set the fade-in to 600 ms.
            Assert.True(Forms.Pump(() => Get<Button>("buttonStart").Enabled));
            Api.Fader.FadeOutLength = 600;
            Api.Fader.FadeInLength = 1500;
            Get<Button>("buttonStart").PerformClick();
            Assert.True(Forms.Pump(() => List.SelectedIndices.Cast<int>().SequenceEqual(new[] { 2 }), 3000));
            Assert.True(Forms.Pump(() => List.SelectedIndices.Cast<int>().SequenceEqual(new[] { 0 }), 3000));
        }

        [Fact]
        public void StopEndsThePlaylistAndResetsTheMixer()
        {
            LoadVideos();
            FadeNow();
            // Stop hides its own button at once; the player's label changes only after the pump.
            Get<Button>("buttonStopPlaylist").PerformClick();
            Assert.False(Get<Button>("buttonStopPlaylist").Visible);
            Assert.True(Forms.Pump(() => Get<Label>("labelPlayer2").Text == "Player 2: Stopped"));
            int zorder = -1;
            Api.DisplayVideoMixer.PlayerZOrderGet(Mixer, 0, ref zorder);
            // Player 0's z-order back at 0 shows the mixer reset, after the fade had given that
            // place to player 1.
            Assert.Equal(0, zorder);
        }

        [Fact]
        public void EachVolumeBarSetsTheVolumeOfItsPlayer()
        {
            Get<TrackBar>("trackBarVolume2").Value = 35;
            // Setting Value from code does not raise Scroll, so the handler is invoked directly
            // with a null sender.
            typeof(frmFader).GetMethod("trackBarVolume2_Scroll", Private).Invoke(m_form, new object[] { null, EventArgs.Empty });
            float volume = -1;
            // Stream 1 is the second player; its linear volume equals the bar's 35.
            Api.StreamVolumeLevelGet(1, ref volume, enumVolumeScales.VOLUME_SCALE_LINEAR);
            Assert.Equal(35f, volume);
        }

        [Fact]
        public void KeepingTheAspectRatioFitsTheWideVideoInTheMixer()
        {
            LoadVideos();
            FadeNow();
            float left = -1, top = -1, right = -1, bottom = -1;
            // After the fade, player 1 plays the 640 by 360 video; keeping its ratio fills the
            // width and leaves bands above and below, in the mixer's 0 to 100 coordinates.
            Get<CheckBox>("checkBoxKeepAspectRatio").Checked = true;
            Api.DisplayVideoMixer.PlayerNormalizedRectGet(Mixer, 1, ref left, ref top, ref right, ref bottom);
            Assert.True(left == 0 && right == 100 && top > 5 && bottom < 95, $"{left} {top} {right} {bottom}");

            Get<CheckBox>("checkBoxKeepAspectRatio").Checked = false;
            Api.DisplayVideoMixer.PlayerNormalizedRectGet(Mixer, 1, ref left, ref top, ref right, ref bottom);
            // Without the ratio, the picture fills the whole mixer.
            Assert.Equal(new[] { 0f, 0f, 100f, 100f }, new[] { left, top, right, bottom });
        }

        [Fact]
        public void TheOnScreenDisplayIsSwitchedOnAndOff()
        {
            // The on-screen display starts enabled, and the checkbox switches it directly.
            Assert.True(Api.DisplayVideoMixer.OSDIsEnabled(Mixer));
            Get<CheckBox>("checkBoxEnable").Checked = false;
            Assert.False(Api.DisplayVideoMixer.OSDIsEnabled(Mixer));
        }

        [Fact]
        public void TheFaderSettingsAreAppliedKeptOnOkAndDroppedOnCancel()
        {
            // The settings form is kept in a field and reused: Cancel hides it rather than closing
            // it.
            Get<Button>("buttonConfigureFader").PerformClick();
            FormConfig config = Get<FormConfig>("m_frmConfig");
            Func<string, object> field = name => typeof(FormConfig).GetField(name, Private).GetValue(config);
            Assert.True(Forms.Pump(() => config.Visible));
            // The fade-out box starts at the fader's 4000 ms.
            Assert.Equal("4000", ((TextBox)field("textBoxFadeOutDuration")).Text);

            ((TextBox)field("textBoxFadeOutDuration")).Text = "2500";
            ((TextBox)field("textBoxFadeInDelay")).Text = "1000";
            ((RadioButton)field("radioFadeInLinear")).Checked = true;
            ((Button)field("buttonUpdateGraphics")).PerformClick();
            // Update applies the typed timings to the fader at once, before OK or Cancel is
            // pressed.
            Assert.Equal(2500, Api.Fader.FadeOutLength);
            // By the later-end rule of the total-time test, the mix now lasts 5000 ms.
            Assert.Equal("Total mixing time: 5000 ms", ((Label)field("labelTotalMixTime")).Text);
            enumVolumeCurves curve = enumVolumeCurves.enumVolumeCurves_Custom;
            bool modified = false;
            Api.VolumeAutomation.CurveDesigner.GetDisplayCurveType((int)field("m_nScaleDesignerFadeInId"), ref curve, ref modified);
            Assert.Equal(enumVolumeCurves.enumVolumeCurves_Linear, curve);
            // With a linear fade-in, the custom control points are hidden.
            Assert.False(((GroupBox)field("groupBoxControlPointsIn")).Visible);

            ((TextBox)field("textBoxFadeOutDuration")).Text = "1000";
            ((Button)field("buttonCancel")).PerformClick();
            Assert.False(config.Visible);
            // Cancel drops the 1000 but not the 2500 already applied by Update.
            Assert.Equal(2500, Api.Fader.FadeOutLength);

            Get<Button>("buttonConfigureFader").PerformClick();
            ((Button)field("buttonOK")).PerformClick();
            Assert.False(config.Visible);
            // Cancel left 1000 in the box, so reopening and pressing OK applies it.
            Assert.Equal(1000, Api.Fader.FadeOutLength);
        }

        // A timing that is not a whole number is reported; the fader keeps every timing and the settings stay open.
        [Fact]
        public void AnEmptyTimingIsRefusedAndChangesNoTiming()
        {
            Get<Button>("buttonConfigureFader").PerformClick();
            FormConfig config = Get<FormConfig>("m_frmConfig");
            Func<string, object> field = name => typeof(FormConfig).GetField(name, Private).GetValue(config);
            Assert.True(Forms.Pump(() => config.Visible));

            ((TextBox)field("textBoxFadeOutDuration")).Text = "2500";
            ((TextBox)field("textBoxFadeInDuration")).Text = "";
            // The error box is answered from the act, which also checks its text.
            Forms.ClickWithModals(m_form, (Button)field("buttonOK"), box => Assert.Equal("The chosen timings are invalid.", Message(box)));
            Assert.True(config.Visible);
            // 2500 was typed alongside the empty box, yet the fader keeps 4000: no timing is
            // applied.
            Assert.Equal(4000, Api.Fader.FadeOutLength);
        }

        [Fact]
        public void ClosingStopsTheFaderAndClosesTheSettings()
        {
            LoadVideos();
            Get<Button>("buttonConfigureFader").PerformClick();
            m_form.Close();
            // Closing the main form disposes the settings form with it.
            Assert.True(Get<FormConfig>("m_frmConfig").IsDisposed);
            // Once the form is closed, manual fading is refused.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, Api.Fader.StartManualFading());
        }

        // The mix lasts until the later of the two enabled fades ends.
        [Fact]
        public void TheTotalMixingTimeCountsTheEnabledFadesWithTheirDelays()
        {
            FaderObject fader = Api.Fader;
            fader.FadeOutDelayFromMixStart = 500;
            fader.FadeOutLength = 2000;
            fader.FadeInDelayFromMixStart = 1000;
            fader.FadeInLength = 3000;
            // Fade-out ends at 500 + 2000 = 2500 ms and fade-in at 1000 + 3000 = 4000 ms; the
            // later end gives 4000.
            Assert.Equal(4000, fader.TotalMixingTime);
            fader.FadeInEnabled = false;
            // With the fade-in off, only the fade-out's end at 2500 ms counts.
            Assert.Equal(2500, fader.TotalMixingTime);
        }

        [Fact]
        public void AFaderWithAnEmptyPlaylistRefusesToFade()
        {
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, Api.Fader.StartManualFading());
            // Player 0 stays unloaded after the refusal.
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, Api.GetPlayerStatus(0));
        }
    }
}
