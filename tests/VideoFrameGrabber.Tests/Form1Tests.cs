/*
 * Exercises the frame grabber's main window. Each test loads a generated AVI through the load
 * button and file dialog, then drives buttons, sliders and radio buttons. It checks labels, the
 * player state in the static API object, or the frame files written to a temp folder that is
 * recreated for each test. Private fields and handlers are reached by reflection. Slider handlers
 * are invoked directly, because setting a TrackBar's Value does not raise Scroll. Grab wraps the
 * grab button with timers that close message boxes and the frames viewer, collects their text and
 * rethrows any failure from the viewer act on the test's own stack.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using Xunit;

namespace VideoFrameGrabber.Tests
{
    // Drives Form1 as Main creates it. The windows it opens modally (file and folder dialogs,
    // message boxes, the frames viewer) are handled from a timer that ticks inside their loop.
    public class Form1Tests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The trailing slash lets tests append file names directly, and textBoxPath receives the
        /// folder in this same form.
        /// </summary>
        private static readonly string Frames = Path.Combine(Path.GetTempPath(), "adj-tests-frames") + "/";
        private readonly Form1 m_form = new Form1();

        public Form1Tests()
        {
            m_form.Show();
            // The folder is emptied and recreated for each test, so counts such as the 25 PNG
            // files see only that test's output.
            if (Directory.Exists(Frames))
            {
                Directory.Delete(Frames, true);
            }
            Directory.CreateDirectory(Frames);
        }

        public void Dispose()
        {
            // Playback is stopped and given time to settle before the form is closed and disposed.
            Get<Button>("buttonStopVideo").PerformClick();
            Forms.Pump(() => false, 200);
            m_form.Close();
            m_form.Dispose();
        }

        private T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, Private).GetValue(m_form);
        }

        private static AudioDjStudioApiObj Api => (AudioDjStudioApiObj)typeof(Form1).GetField("m_audioAPI", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        private string Text(string label) => Get<Label>(label).Text;

        private void Call(string handler)
        {
            // Calls a private event handler with a null sender and empty arguments.
            typeof(Form1).GetMethod(handler, Private).Invoke(m_form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Message boxes here are Forms, and their text is read from the private msgbox_text field.
        /// </summary>
        private static string Message(Form box) => (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);

        // "Load...": the path is typed into the file dialog and opened; the acts handle what follows.
        private void Load(string path, params Action<Form>[] after)
        {
            Action<Form> choose = dialog =>
            {
                // The exact type check skips subclasses of ComboBox, leaving the dialog's editable
                // name box.
                Forms.All(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Forms.All(dialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
            // The file dialog act runs first, then the acts for whatever windows the load opens
            // next.
            Forms.ClickWithModals(m_form, Get<Button>("buttonLoadVideo"), new[] { choose }.Concat(after).ToArray());
        }

        private void LoadVideo(short audioPeak = -1)
        {
            // 64x48 pixels at 25 fps for 50 frames, a 2 s clip; audio is added only when audioPeak
            // is 0 or more.
            Load(Avi.Write("video", 64, 48, 25, 50, true, audioPeak));
            // The grab button becomes enabled only once loading completes, so it is polled before
            // the path is set.
            Assert.True(Forms.Pump(() => Get<Button>("buttonGrabFrame").Enabled));
            Get<TextBox>("textBoxPath").Text = Frames;
        }

        private double PositionMs()
        {
            double position = 0;
            // The position of player 0, which the 500 ms check after a 25 percent seek of the 2 s
            // clip shows is in milliseconds.
            Api.DisplayVideoPlayer.PositionGet(0, ref position, false);
            return position;
        }

        // "Grab" with the message boxes closed; viewer, if given, is run on the frames viewer, which
        // must open, and is then closed. Returns the messages.
        private List<string> Grab(string frames, bool toMemory, int format, Action<Form> viewer = null)
        {
            Get<RadioButton>(frames).Checked = true;
            Get<RadioButton>(toMemory ? "radioButtonMemory" : "radioButtonFiles").Checked = true;
            Get<TextBox>("textBoxFilenamePrefix").Text = "frame";
            Get<ComboBox>("comboBoxGraphicFormats").SelectedIndex = format;
            List<string> messages = new List<string>();
            bool shown = false;
            Exception error = null;
            // Both timers tick while the grab's modal windows pump messages, and both are disposed
            // once the click returns.
            using (Forms.CloseMessageBoxes(messages))
            using (System.Windows.Forms.Timer viewerCloser = new System.Windows.Forms.Timer { Interval = 50 })
            {
                viewerCloser.Tick += delegate
                {
                    FormFramesViewer open = Application.OpenForms.OfType<FormFramesViewer>().FirstOrDefault(f => f.Visible);
                    if (open == null) return;
                    shown = true;
                    // An exception thrown in a tick would escape into the message loop, so the
                    // first one is kept and rethrown after the click. The viewer is closed even
                    // when the act fails.
                    try { viewer?.Invoke(open); } catch (Exception e) { error = error ?? e; }
                    open.Close();
                };
                viewerCloser.Start();
                Get<Button>("buttonGrabFrame").PerformClick();
            }
            if (error != null) throw new Exception("In the viewer: " + error.Message, error);
            // The viewer must have opened exactly when an act for it was given.
            Assert.Equal(viewer != null, shown);
            return messages;
        }

        [Fact]
        public void LoadingAVideoShowsItsDurationAndInfoAndEnablesGrabbing()
        {
            LoadVideo();
            // 50 frames at 25 fps make 2.000 s.
            Assert.Equal("Duration: 00:00:02.000", Text("labelDuration"));
            Assert.Equal("Video info: 64x48 pixels,  25 fps", Text("labelVideoInfo"));
            Assert.Equal("Video codec: MJPG", Text("labelVideoCodec"));
            Assert.True(Get<TrackBar>("trackBarPosition").Enabled);
            Assert.True(Forms.Pump(() => Text("labelStatus") == "Status: Stopped"));
        }

        [Fact]
        public void AFileThatIsNotAVideoIsReported()
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-not-a-video.avi");
            File.WriteAllText(path, "not a video");
            string shown = null;
            Load(path, box => shown = box.Text + ": " + Message(box));
            Assert.Equal("Video player sample: Cannot load file " + path + ".\r\nThe related codec is probably missing inside the system", shown);
            Assert.False(Get<Button>("buttonGrabFrame").Enabled);
        }

        [Fact]
        public void AClipWithoutVideoIsClosedAndCannotBeGrabbed()
        {
            List<string> messages = new List<string>();
            using (Forms.CloseMessageBoxes(messages))
            {
                Load(Avi.Write("audio-only", 64, 48, 25, 50, false, 1000));
                Assert.True(Forms.Pump(() => messages.Count > 0));
            }
            Assert.StartsWith("The loaded clip doesn't appear to have a video stream", messages[0]);
            Assert.False(Get<Button>("buttonGrabFrame").Enabled);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, Api.GetPlayerStatus(0));
        }

        [Fact]
        public void PlayPauseResumeAndStopShowTheStatus()
        {
            LoadVideo();
            Get<Button>("buttonPlayVideo").PerformClick();
            // Playback counts as started only once the position passes 100 ms.
            Assert.True(Forms.Pump(() => Text("labelStatus") == "Status: Playing" && PositionMs() > 100));
            Button pause = Get<Button>("buttonPauseVideo");
            pause.PerformClick();
            Assert.True(Forms.Pump(() => Text("labelStatus") == "Status: Paused" && pause.Text == "Resume"));
            string position = Text("labelPosition");
            // The position label must not change during 300 ms of pause.
            Forms.Pump(() => false, 300);
            Assert.Equal(position, Text("labelPosition"));
            pause.PerformClick();
            Assert.True(Forms.Pump(() => Text("labelStatus") == "Status: Playing" && pause.Text == "Pause"));
            Get<Button>("buttonStopVideo").PerformClick();
            Assert.True(Forms.Pump(() => Text("labelStatus") == "Status: Stopped"));
        }

        [Fact]
        public void PlayingToTheEndResetsTheLabels()
        {
            // Five frames at 25 fps last 0.2 s, so playback soon reaches the end, after which the
            // labels show dashes and a zero duration.
            Load(Avi.Write("short", 64, 48, 25, 5));
            Assert.True(Forms.Pump(() => Get<Button>("buttonGrabFrame").Enabled));
            Get<Button>("buttonPlayVideo").PerformClick();
            Assert.True(Forms.Pump(() => Text("labelVideoInfo") == "Video info: -"));
            Assert.Equal("Duration: 00:00:00.000", Text("labelDuration"));
            Assert.Equal("Video codec: -", Text("labelVideoCodec"));
        }

        [Fact]
        public void TheVolumeSliderSetsTheStreamVolume()
        {
            LoadVideo();
            Get<TrackBar>("trackBarVolume1").Value = 40;
            // The handler reads the slider's 40 and sets the stream volume on the percentage
            // scale.
            Call("trackBarVolume1_Scroll");
            float volume = 0;
            Api.StreamVolumeLevelGet(0, ref volume, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            Assert.Equal(40f, volume);
        }

        [Fact]
        public void ThePositionSliderSeeksAPercentOfTheDuration()
        {
            LoadVideo();
            // 50 percent of 2000 ms seeks to 1000 ms, and the slider keeps its value of 50.
            Get<TrackBar>("trackBarPosition").Value = 50;
            Call("trackBarPosition_Scroll");
            Assert.True(Forms.Pump(() => Text("labelPosition") == "Position: 00:00:01.000"));
            Assert.Equal(50, Get<TrackBar>("trackBarPosition").Value);
        }

        [Fact]
        public void DraggingTheSliderOfAStoppedClipLeavesItPausedAtTheNewPlace()
        {
            LoadVideo();
            TrackBar slider = Get<TrackBar>("trackBarPosition");
            MethodInfo down = typeof(Form1).GetMethod("trackBarPosition_MouseDown", Private), up = typeof(Form1).GetMethod("trackBarPosition_MouseUp", Private);
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // Mouse down, a scroll to 25 percent and mouse up: 25 percent of 2000 ms is 500 ms,
            // and the stopped clip must end up paused there.
            down.Invoke(m_form, new object[] { slider, mouse });
            slider.Value = 25;
            Call("trackBarPosition_Scroll");
            up.Invoke(m_form, new object[] { slider, mouse });
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PAUSED, Api.GetPlayerStatus(0));
            Assert.Equal(500, PositionMs(), 0);
        }

        [Fact]
        public void TheVuBarsFollowTheClipsSound()
        {
            // A mono clip peaking at 12000; both VU bars are expected to reach that value.
            LoadVideo(12000);
            Get<Button>("buttonPlayVideo").PerformClick();
            int left = 0, right = 0;
            Assert.True(Forms.Pump(() =>
            {
                Api.GraphicBarsManager.GetValue(Get<IntPtr>("m_hWndVuMeterLeft"), ref left);
                Api.GraphicBarsManager.GetValue(Get<IntPtr>("m_hWndVuMeterRight"), ref right);
                return left == 12000 && right == 12000;
            }));
        }

        [Fact]
        public void GrabbingTheCurrentFrameWritesAFileInEachFormatAndShowsIt()
        {
            LoadVideo();
            // Combo index i is paired with formats[i] and extensions[i]. The image's RawFormat
            // checks the actual encoding, not just the extension.
            ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Gif, ImageFormat.Tiff };
            string[] extensions = { "bmp", "jpg", "png", "gif", "tif" };
            for (int i = 0; i < formats.Length; i++)
            {
                string frame = null;
                // Current-frame grabs write one file, numbered from 00000 after the prefix
                // "frame".
                List<string> messages = Grab("radioButtonCurrentFrame", false, i, viewer => frame = Forms.All(viewer).OfType<Label>().Single().Text);
                Assert.Equal(new[] { "Grabbing completed. Click \"OK\" to see results" }, messages);
                Assert.Equal("Frame 1 of 1", frame);
                using (Image image = Image.FromFile(Frames + "frame00000." + extensions[i]))
                {
                    Assert.Equal(formats[i].Guid, image.RawFormat.Guid);
                    Assert.Equal(new Size(64, 48), image.Size);
                }
            }
        }

        [Fact]
        public void TwentyFramesGoToMemoryAndTheViewerStepsThroughThem()
        {
            LoadVideo();
            List<string> seen = new List<string>();
            // A memory grab of 20 frames. The viewer starts on frame 1 with Previous disabled, and
            // next, next, previous lands on frame 2.
            Grab("radioButtonFramesNum", true, 0, viewer =>
            {
                Label frame = Forms.All(viewer).OfType<Label>().Single();
                Button next = Forms.All(viewer).OfType<Button>().Single(b => b.Text == "Next >");
                Button previous = Forms.All(viewer).OfType<Button>().Single(b => b.Text == "< Previous");
                seen.Add(frame.Text + (previous.Enabled ? " <" : ""));
                next.PerformClick();
                next.PerformClick();
                previous.PerformClick();
                seen.Add(frame.Text);
                Assert.Equal(new Size(64, 48), Forms.All(viewer).OfType<PictureBox>().Single().Image.Size);
            });
            Assert.Equal(new[] { "Frame 1 of 20", "Frame 2 of 20" }, seen);
            // Once the viewer has closed, no grabbed frames are left available in the player.
            Assert.Equal(enumFramesSet.FRAMES_SET_NONE, Api.DisplayVideoPlayer.FrameGrabberResultsGetAvailableType(0));
        }

        [Fact]
        public void TwoSecondsOfFramesFollowTheFrameRateAndStopAtTheClipsEnd()
        {
            LoadVideo();
            // The grab starts at 1 s and runs to the clip's 2 s end at 25 fps, giving 25 PNG
            // files; the last is numbered 00049.
            Get<TrackBar>("trackBarPosition").Value = 50;
            Call("trackBarPosition_Scroll");
            string frame = null;
            Grab("radioButtonStopPosition", false, 2, viewer => frame = Forms.All(viewer).OfType<Label>().Single().Text);
            Assert.Equal("Frame 1 of 25", frame);
            Assert.Equal(25, Directory.GetFiles(Frames, "frame*.png").Length);
            Assert.True(File.Exists(Frames + "frame00049.png"));
        }

        [Fact]
        public void TiffMultipageGivesOneFileAndNoViewer()
        {
            LoadVideo();
            // Format index 5 writes all 20 frames into one multipage TIFF, so no viewer opens and
            // Grab is given no viewer act.
            List<string> messages = Grab("radioButtonFramesNum", false, 5);
            Assert.Equal(new[] { "Grabbing completed. Cannot display results TIFF multipage format" }, messages);
            using (Image image = Image.FromFile(Frames + "frame.tif"))
            {
                Assert.Equal(20, image.GetFrameCount(FrameDimension.Page));
            }
        }

        [Fact]
        public void GrabbingIntoAMissingFolderFails()
        {
            LoadVideo();
            Get<TextBox>("textBoxPath").Text = "C:\\";
            // The grab is expected to fail when frames are directed to this folder, reporting the
            // error name.
            Assert.Equal(new[] { "Grabbing failed with error code ERR_CANNOT_WRITE_FRAMES" }, Grab("radioButtonCurrentFrame", false, 0));
        }

        [Fact]
        public void TheDestinationChoosesWhichOptionsApplyAndTheFolderPickerSetsThePath()
        {
            // The destination radio buttons switch the four file options: memory disables them all
            // and files enables them all.
            Get<RadioButton>("radioButtonMemory").Checked = true;
            string[] options = { "textBoxPath", "comboBoxGraphicFormats", "textBoxFilenamePrefix", "buttonBrowseFolder" };
            Assert.All(options, name => Assert.False(Get<Control>(name).Enabled));
            Get<RadioButton>("radioButtonFiles").Checked = true;
            Assert.All(options, name => Assert.True(Get<Control>(name).Enabled));

            FolderBrowserDialog picker = Get<FolderBrowserDialog>("folderBrowserDialog1");
            Get<TextBox>("textBoxPath").Text = Path.GetTempPath();
            // Pressing OK in the picker must put its selected path into textBoxPath with a
            // trailing backslash.
            Forms.ClickWithModals(m_form, Get<Button>("buttonBrowseFolder"), dialog =>
            {
                Assert.Equal("Choose destination folder for grabbed frames", Forms.All(dialog).OfType<Label>().First().Text);
                Forms.All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.Equal(picker.SelectedPath + "\\", Get<TextBox>("textBoxPath").Text);
        }
    }
}
