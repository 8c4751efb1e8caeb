/*
 * Runs FormMain, the single-player video window, through its menus, buttons and sliders, then
 * checks what reaches player 0 of the audio library and the status bar. Showing the form opens a
 * monitor-choice dialog, so the constructor shows it through Forms.ClickWithModals. ChooseMonitors
 * answers that dialog, leaving its checks as they are and recording the monitors listed. Private
 * controls and handlers are reached by reflection, and the dialogs a menu item opens are answered
 * by the acts passed to Menu. Status texts are polled with Forms.Pump, because they change only
 * after messages are processed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using VideoFrameGrabber.Tests;
using Xunit;

namespace VideoPlayerAdvanced.Tests
{
    // Drives FormMain as Program.Main creates it; the monitor choice that its start opens is
    // answered with the first monitor only, as the dialog offers it.
    public class FormMainTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Collects texts only inside the using blocks where CloseMessageBoxes runs.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        private readonly FormMain m_form = new FormMain();
        private readonly List<string> m_monitors = new List<string>();

        public FormMainTests()
        {
            // Show is passed as the action, so the modal monitor dialog it raises is answered
            // instead of blocking; with no chosen indexes, the dialog's own checks stay.
            Forms.ClickWithModals(m_form, m_form.Show, ChooseMonitors(m_monitors));
        }

        public void Dispose()
        {
            // The exit test leaves the form disposed, so only a live form is closed here.
            if (!m_form.IsDisposed) m_form.Close();
        }

        private T Get<T>(object form, string name) => (T)form.GetType().GetField(name, Private).GetValue(form);
        private T Get<T>(string name) => Get<T>(m_form, name);
        private AudioDjStudioApiObj Api => Get<AudioDjStudioApiObj>("m_audioAPI");
        /// <summary>
        /// The state text of the status bar, compared whole, such as "Status: Playing".
        /// </summary>
        private string Status => Get<ToolStripStatusLabel>("toolStripStatusStatus").Text;
        /// <summary>
        /// Clicks a menu item and answers, in turn, the modal windows it opens with acts.
        /// </summary>
        private void Menu(string item, params Action<Form>[] acts) => Forms.ClickWithModals(m_form, Get<ToolStripMenuItem>(item).PerformClick, acts);

        /// <summary>
        /// The one button with that caption, ignoring the &amp; mnemonic mark; Single throws if
        /// none or several match.
        /// </summary>
        private static Button Button(Form form, string text) => Forms.All(form).OfType<Button>().Single(b => b.Text.Replace("&", "") == text);

        // The act for FormChooseMonitor: notes the monitors listed, checks those given and clicks OK.
        private static Action<Form> ChooseMonitors(List<string> listed, params int[] chosen)
        {
            return dialog =>
            {
                CheckedListBox list = Forms.All(dialog).OfType<CheckedListBox>().Single();
                // Names are appended, so a list passed to several dialogs gathers every listing.
                listed.AddRange(list.Items.Cast<object>().Select(i => i.ToString()));
                // With no chosen indexes each item keeps its check; otherwise only the chosen ones
                // are checked, so ChooseMonitors(listed, 1) checks just the second monitor.
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, chosen.Length == 0 ? list.GetItemChecked(i) : chosen.Contains(i));
                Button(dialog, "OK").PerformClick();
            };
        }

        private void LoadVideo(string path, params Action<Form>[] after)
        {
            // The file dialog is answered first; the acts in after handle whatever opens next.
            Menu("openToolStripMenuItem", new[] { Forms.ChooseFile(path) }.Concat(after).ToArray());
        }

        private void LoadClip()
        {
            // A 320 by 240 clip that the tests read back as 250 frames at 25 fps, 10 s long.
            LoadVideo(Avi.Write("advanced", 320, 240, 25, 250, true, 1000));
            // Loading starts playback by itself; waiting for that status keeps later steps from
            // running before the load completes.
            Assert.True(Forms.Pump(() => Status == "Status: Playing"));
        }

        private double PositionMs()
        {
            double position = 0;
            Api.DisplayVideoPlayer.PositionGet(0, ref position, false);
            return position;
        }

        /// <summary>
        /// One full-screen form per monitor, indexed like the dialog's list.
        /// </summary>
        private FormFullScreen[] FullScreens => Get<FormFullScreen[]>("m_arrayFullScreens");
        private bool[] FullScreensShown => FullScreens.Select(f => f.Visible).ToArray();

        [Fact]
        public void StartListsTheMonitorsAndFullScreenCoversTheChosenOneUntilEscape()
        {
            // Each monitor is listed with its size and origin; the second starts where the first
            // ends, at x 1280.
            Assert.Equal(new[] { "Stand-in monitor 1 (primary) - 1280 x 900 at 0, 0", "Stand-in monitor 2 - 1024 x 768 at 1280, 0" }, m_monitors);
            Menu("enterFullScreenModeToolStripMenuItem");
            // With the start's default checks, only the first monitor's full-screen form shows,
            // covering that monitor exactly.
            Assert.True(Forms.Pump(() => FullScreensShown.SequenceEqual(new[] { true, false })));
            Assert.Equal(new Rectangle(0, 0, 1280, 900), FullScreens[0].Bounds);

            // Escape is delivered by calling the key handler directly. It turns off the player's
            // full screen on monitor 0 and hides every full-screen form.
            FullScreens[0].GetType().GetMethod("FormFullScreen_KeyDown", Private).Invoke(FullScreens[0], new object[] { null, new KeyEventArgs(Keys.Escape) });
            Assert.False(Api.DisplayVideoPlayer.FullscreenMonitorIsActivated(0, 0));
            Assert.True(Forms.Pump(() => !FullScreensShown.Any(v => v)));
        }

        [Fact]
        public void FullScreenSettingsCloseTheClipOnYesAndTakeTheNewChoice()
        {
            LoadClip();
            List<string> listed = new List<string>();
            // Yes answers the box that comes first, which leads to the clip being closed; the
            // monitor dialog is then answered with only the second monitor checked.
            Menu("fullScreenToolStripMenuItem", box => Button(box, "Yes").PerformClick(), ChooseMonitors(listed, 1));
            Assert.Equal(2, listed.Count);
            Assert.True(Forms.Pump(() => Status == "Status: No video loaded"));

            Menu("enterFullScreenModeToolStripMenuItem");
            // Now only the second form shows, on the second monitor's bounds, and choosing the
            // menu item again leaves full screen.
            Assert.True(Forms.Pump(() => FullScreensShown.SequenceEqual(new[] { false, true })));
            Assert.Equal(new Rectangle(1280, 0, 1024, 768), FullScreens[1].Bounds);
            Menu("enterFullScreenModeToolStripMenuItem");
            Assert.True(Forms.Pump(() => !FullScreensShown.Any(v => v)));
        }

        [Fact]
        public void LoadingAVideoPlaysItInThePreviewWithItsPositionAndTransformFilter()
        {
            LoadClip();
            // The preview label takes the clip's own size.
            Assert.Equal(new Size(320, 240), Get<Label>("labelVideoPosition").Size);
            // The position text ends with the clip's 10 s duration as mm:ss.fff.
            Assert.True(Forms.Pump(() => Get<ToolStripStatusLabel>("toolStripStatusPosition").Text.EndsWith(" / 00:10.000")));
            Assert.Equal("Video transform filter: AVAILABLE", Get<ToolStripStatusLabel>("toolStripStatusTransformFilter").Text);
            Assert.True(Get<Button>("buttonPauseVideo").Enabled);
        }

        [Fact]
        public void AFileThatIsNoVideoIsRefusedWithAMessage()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "adj-tests-novideo.avi");
            System.IO.File.WriteAllText(path, "not a video");
            using (Forms.CloseMessageBoxes(m_messages))
                LoadVideo(path);
            // Single also proves that exactly one box was shown.
            Assert.StartsWith("Cannot load file " + path, m_messages.Single());
            Assert.Equal("Status: No video loaded", Status);
        }

        [Fact]
        public void AUrlLoadsAsAStreamThatPlaysWithTheSizeTheUrlGives()
        {
            Menu("loadVideoFromURLToolStripMenuItem", dialog =>
            {
                // The width and height in the query give the stream's size, 640 by 360.
                Forms.All(dialog).OfType<TextBox>().Single().Text = "http://video.example/live/news.mp4?width=640&height=360";
                Button(dialog, "OK").PerformClick();
            });
            Assert.True(Forms.Pump(() => Status == "Status: Playing"));
            Assert.Equal(new Size(640, 360), Get<Label>("labelVideoPosition").Size);
            // A stream loaded from a URL is not seekable and reports MP4 as its video codec.
            Assert.False(Api.DisplayVideoPlayer.IsSeekable(0));
            Assert.Equal("MP4", Api.DisplayVideoPlayer.CodecVideoDescGet(0));

            // Cancelling a second URL dialog keeps the stream already loaded.
            Menu("loadVideoFromURLToolStripMenuItem", dialog => Button(dialog, "Cancel").PerformClick());
            Assert.Equal("http://video.example/live/news.mp4?width=640&height=360", Api.GetLoadedSoundFile(0));
        }

        [Fact]
        public void PauseResumeStopPlayAndCloseFollowTheButtons()
        {
            LoadClip();
            Button pause = Get<Button>("buttonPauseVideo");
            // Pause toggles the button's caption between Resume and Pause along with the status.
            pause.PerformClick();
            Assert.True(Forms.Pump(() => Status == "Status: Paused" && pause.Text == "Resume"));
            pause.PerformClick();
            Assert.True(Forms.Pump(() => Status == "Status: Playing" && pause.Text == "Pause"));
            Get<Button>("buttonStopVideo").PerformClick();
            Assert.True(Forms.Pump(() => Status == "Status: Stopped"));
            Get<Button>("buttonPlayVideo").PerformClick();
            Assert.True(Forms.Pump(() => Status == "Status: Playing"));

            Menu("closeVideoToolStripMenuItem");
            // Closing the clip also disables the pause button and the position slider.
            Assert.True(Forms.Pump(() => Status == "Status: No video loaded" && !pause.Enabled && !Get<TrackBar>("trackBarPosition").Enabled));
        }

        // The slider is dragged to percent: MouseDown, Scroll and MouseUp as the track bar raises them.
        private void Drag(int percent)
        {
            TrackBar bar = Get<TrackBar>("trackBarPosition");
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // The handlers are called in the order a drag raises them, with the bar as sender; the
            // slider value is a percentage of the clip.
            typeof(FormMain).GetMethod("trackBarPosition_MouseDown", Private).Invoke(m_form, new object[] { bar, mouse });
            bar.Value = percent;
            typeof(FormMain).GetMethod("trackBarPosition_Scroll", Private).Invoke(m_form, new object[] { bar, EventArgs.Empty });
            typeof(FormMain).GetMethod("trackBarPosition_MouseUp", Private).Invoke(m_form, new object[] { bar, mouse });
        }

        [Fact]
        public void DraggingThePositionSeeksAndAPlayingClipGoesOnPlaying()
        {
            LoadClip();
            Drag(40);
            // 40 % of a 10 s clip is 4000 ms; the range allows for the time the clip keeps playing
            // after the seek.
            Assert.InRange(PositionMs(), 4000, 4500);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, Api.GetPlayerStatus(0));
        }

        [Fact]
        public void DraggingThePositionOfAStoppedClipLeavesItPausedThere()
        {
            LoadClip();
            Get<Button>("buttonStopVideo").PerformClick();
            Drag(40);
            // A stopped clip ends up paused at the target, so the position is exactly 4000 ms.
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PAUSED, Api.GetPlayerStatus(0));
            Assert.Equal(4000, PositionMs());
        }

        [Fact]
        public void TheAspectRadiosReachThePlayer()
        {
            LoadClip();
            // The aspect radios become enabled only after loading, so the test waits for them.
            Assert.True(Forms.Pump(() => Get<RadioButton>("radioButtonForceWide").Enabled));
            Get<RadioButton>("radioButtonForceWide").Checked = true;
            // LastError shows whether the library call made by the radio's handler succeeded.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Api.LastError);
            Get<RadioButton>("radioButtonKeepAspect").Checked = true;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Api.LastError);
        }

        [Fact]
        public void PropertiesShowTheClipsCodecsFramesRateAndSize()
        {
            LoadClip();
            string shown = null;
            // The dialog's single label is read while the dialog is open.
            Menu("propertiesToolStripMenuItem", dialog => shown = Forms.All(dialog).OfType<Label>().Single().Text);
            Assert.Equal("Video codec: MJPG\r\nAudio codec: PCM\r\nFrames: 250\r\nAverage frame rate: 25 fps\r\nSize: 320 x 240", shown);
        }

        [Fact]
        public void ImageAdjustSetsEachPropertyWithinItsRangeAndHidesOnClose()
        {
            Menu("imageAdjustToolStripMenuItem");
            FormImageAdjust panel = Get<FormImageAdjust>("m_frmImageAdjust");
            TrackBar[] bars = Get<TrackBar[]>(panel, "trackBarProperties");
            // The four sliders start as shown; the first and third have negative minimums of -100
            // and -180.
            Assert.Equal(new[] { -100, 0, -180, 0 }, bars.Select(b => b.Minimum));
            Assert.Equal(new[] { 0, 100, 0, 100 }, bars.Select(b => b.Value));

            // The panel's only check box turns image adjustment on; moving the first slider to 35
            // then sets brightness and its label to 35.
            Forms.All(panel).OfType<CheckBox>().Single().Checked = true;
            bars[0].Value = 35;
            panel.GetType().GetMethod("trackBarProperty_Scroll", Private).Invoke(panel, new object[] { bars[0], EventArgs.Empty });
            int brightness = 0;
            Api.DisplayVideoPlayer.ImageAdjustPropertyGet(0, enumVideoImageAdjustProps.VIDEO_IMAGE_ADJUST_BRIGHTNESS, ref brightness);
            Assert.Equal(35, brightness);
            Assert.True(Api.DisplayVideoPlayer.ImageAdjustIsEnabled(0));
            Assert.Equal("Brightness: 35", Get<Label[]>(panel, "labelProperties")[0].Text);

            // Close only hides the panel, and the menu item shows the same panel again.
            Button(panel, "Close").PerformClick();
            Assert.False(panel.Visible);
            Menu("imageAdjustToolStripMenuItem");
            Assert.True(panel.Visible);
        }

        [Fact]
        public void OsdSettingsEnableTheDisplayAndChangeItsText()
        {
            Menu("oSDSettingsToolStripMenuItem");
            FormOSD panel = Get<FormOSD>("m_frmOSD");
            // The OSD panel opens with a default text.
            Assert.Equal("This is a simple text", Forms.All(panel).OfType<TextBox>().Single().Text);
            Forms.All(panel).OfType<CheckBox>().Single().Checked = true;
            Assert.True(Api.DisplayVideoPlayer.OSDIsEnabled(0));

            Forms.All(panel).OfType<TextBox>().Single().Text = "Breaking news";
            // Update text sends the text box's new text, and LastError confirms that call
            // succeeded.
            Button(panel, "Update text").PerformClick();
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Api.LastError);
            Button(panel, "Close").PerformClick();
            Assert.False(panel.Visible);
        }

        [Fact]
        public void AboutShowsTheTitleAndVersions()
        {
            using (Forms.CloseMessageBoxes(m_messages))
                Menu("aboutToolStripMenuItem");
            // The about box names both the API and the engine versions.
            Assert.Contains(" - API Version: ", m_messages.Single());
            Assert.Contains(" - Engine Version: ", m_messages.Single());
        }

        [Fact]
        public void ExitClosesTheWindowAndThePanels()
        {
            Menu("oSDSettingsToolStripMenuItem");
            // Exit also disposes the image-adjust panel, which was never opened in this test.
            Menu("exitToolStripMenuItem");
            Assert.True(m_form.IsDisposed);
            Assert.True(Get<FormOSD>("m_frmOSD").IsDisposed);
            Assert.True(Get<FormImageAdjust>("m_frmImageAdjust").IsDisposed);
        }

        [Fact]
        public void KeepAspectRatioAfterForce16By9GivesTheClipItsOwnRatioBack()
        {
            LoadClip();
            Assert.True(Forms.Pump(() => Get<RadioButton>("radioButtonForceWide").Enabled));
            int x = 0, y = 0;
            Get<RadioButton>("radioButtonForceWide").Checked = true;
            Api.DisplayVideoPlayer.GetAspectRatio(0, ref x, ref y);
            // Force 16:9 sets the ratio to 16:9; keeping the aspect ratio returns the clip's own
            // 320 by 240, which is 4:3.
            Assert.Equal((16, 9), (x, y));
            Get<RadioButton>("radioButtonKeepAspect").Checked = true;
            Api.DisplayVideoPlayer.GetAspectRatio(0, ref x, ref y);
            Assert.Equal((4, 3), (x, y));
        }
    }
}
