/*
 * Opens Form1 and checks how it lists and shows the audio endpoints, reading its controls and its
 * static API object by reflection. Sliders are moved by calling OnScroll. Combo selections are
 * changed directly, and the labels are read back at once with no pumping. The subparts dialogs are
 * driven through ClickWithModals, with the assertions running inside the modal loop. Device state
 * lives in the one static API object for the whole run, so a test's changes outlast its form.
 * Dispose clears the capture-tone environment variable, which is process-wide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using CoreAudioDevices;
using Xunit;

namespace CoreAudioDevices.Tests
{
    // Drives Form1 as Main creates it, over the engine stand-in's endpoints: render Speakers
    // (default), Headphones (unplugged), Digital Output (disabled); capture Microphone (default)
    // and Line In. Each test changes a device no other test reads, or puts it back.
    public class Form1Tests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        private readonly Form1 m_form;

        public Form1Tests()
        {
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form = new Form1();
            m_form.Show();
            Forms.Pump(() => false, 100);
        }

        public void Dispose()
        {
            m_form.Close();
            m_boxCloser.Dispose();
            // One test points the capture engine at a tone file; clearing it keeps later tests
            // silent.
            Environment.SetEnvironmentVariable("ADJ_CAPTURE_WAV", null);
        }

        /// <summary>
        /// The field is static, so it is read with Static flags and a null target; every Form1 in
        /// the process shares this object.
        /// </summary>
        private static AudioDjStudioApiObj AudioApi => (AudioDjStudioApiObj)typeof(Form1).GetField("m_audioAPI", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        /// <summary>
        /// Takes any object, so the same lookup serves subparts dialogs as well as the main form.
        /// </summary>
        private static T Get<T>(object form, string name) => (T)form.GetType().GetField(name, Private).GetValue(form);

        private T Get<T>(string name) => Get<T>(m_form, name);

        private string Text(string name) => Get<Control>(name).Text;

        private static void Scroll(TrackBar trackBar, int value)
        {
            trackBar.Value = value;
            // Setting Value alone does not raise Scroll; calling OnScroll runs the form's Scroll
            // handler as a user drag would. Value must lie within the bar's range, or the setter
            // throws.
            typeof(TrackBar).GetMethod("OnScroll", Private).Invoke(trackBar, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void StartListsTheDevicesOfEachFlowWithTheDefaultsSelected()
        {
            ComboBox render = Get<ComboBox>("comboBoxRenderDevices"), capture = Get<ComboBox>("comboBoxCaptureDevices");

            // The not-present USB Speakers are left out of the list.
            Assert.Equal(new[] { "Speakers (Stand-in Audio)", "Headphones (Stand-in Audio)", "Digital Output (Stand-in HDMI)" }, render.Items.Cast<string>());
            Assert.Equal(new[] { "Microphone (Stand-in Audio)", "Line In (Stand-in Audio)" }, capture.Items.Cast<string>());
            Assert.Equal(0, render.SelectedIndex);
            Assert.Equal(0, capture.SelectedIndex);
            // Starting up showed no message box.
            Assert.Empty(m_messages);
        }

        [Fact]
        public void TheSelectedDeviceShowsItsLevelStatusDefaultAndJacks()
        {
            Assert.Equal("Curr level: 75", Text("labelCurrLevelRender"));
            Assert.Equal(75, Get<TrackBar>("trackBarRenderMasterVolume").Value);
            Assert.Equal("Device status: Active", Text("labelStatusRender"));
            Assert.Equal("Default render device for the Console role", Text("labelDefaultRender"));
            Assert.Equal("Total nmber of jacks: 4", Text("labelTotalJaksRender"));
            Assert.Equal("Rear panel 3.5 mm Jack", Text("labelJackInfoRender1"));
            // The engine's colours are 0x00BBGGRR: the third jack is orange.
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), Get<Label>("labelJackColorRender1").BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), Get<Label>("labelJackColorRender3").BackColor.ToArgb());
            Assert.True(Get<Button>("buttonRenderSubparts").Enabled);

            // The labels below are read without pumping, so selection changes refresh them
            // synchronously.
            Get<ComboBox>("comboBoxRenderDevices").SelectedIndex = 1;

            Assert.Equal("Device status: Not plugged in", Text("labelStatusRender"));
            Assert.Equal("-", Text("labelDefaultRender"));
            Assert.Equal("Total nmber of jacks: 1", Text("labelTotalJaksRender"));
            Assert.Equal("Front panel 3.5 mm Jack", Text("labelJackInfoRender1"));
            // Jack rows beyond the device's count are hidden.
            Assert.False(Get<Label>("labelJackInfoRender2").Visible);
            Assert.False(Get<Button>("buttonRenderSubparts").Enabled);
        }

        [Fact]
        public void TheMasterVolumeSliderSetsTheDevicesLevel()
        {
            ComboBox render = Get<ComboBox>("comboBoxRenderDevices");
            // Digital Output is used so that the Speakers level of 75, which other tests read, is
            // untouched.
            render.SelectedIndex = 2;
            Scroll(Get<TrackBar>("trackBarRenderMasterVolume"), 40);

            render.SelectedIndex = 0;
            // Switching away and back reloads from the device, proving 40 was written to it and
            // not just kept in the slider.
            render.SelectedIndex = 2;
            Assert.Equal("Curr level: 40", Text("labelCurrLevelRender"));
            Assert.Equal(40, Get<TrackBar>("trackBarRenderMasterVolume").Value);
        }

        [Fact]
        public void MuteStaysWithTheDevice()
        {
            ComboBox render = Get<ComboBox>("comboBoxRenderDevices");
            CheckBox mute = Get<CheckBox>("checkBoxRenderMute");
            render.SelectedIndex = 1;
            mute.Checked = true;

            render.SelectedIndex = 0;
            // Mute is read per device: Speakers stay unmuted while Headphones are muted.
            Assert.False(mute.Checked);
            render.SelectedIndex = 1;
            Assert.True(mute.Checked);
        }

        [Fact]
        public void SetAsDefaultMakesTheDeviceTheDefaultForAllRolesAndTheLabelFollows()
        {
            ComboBox capture = Get<ComboBox>("comboBoxCaptureDevices");
            capture.SelectedIndex = 1;
            Assert.Equal("-", Text("labelDefaultCapture"));
            try
            {
                Get<Button>("buttonCaptureDefaultSet").PerformClick();
                // The label updates after pumping; the other two roles are then checked through
                // the API.
                Assert.True(Forms.Pump(() => Text("labelDefaultCapture") == "This is the default capture device for the Console role"));
                foreach (enumCoreAudioRoles role in new[] { enumCoreAudioRoles.COREAUDIO_ROLE_MULTIMEDIA, enumCoreAudioRoles.COREAUDIO_ROLE_COMMUNICATION })
                {
                    int device = -1;
                    AudioApi.CoreAudioDevices.DefaultGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, role, ref device);
                    Assert.Equal(1, device);
                }
            }
            finally
            {
                // Makes Microphone the default again, even on failure, so other tests see the
                // original defaults.
                capture.SelectedIndex = 0;
                Get<Button>("buttonCaptureDefaultSet").PerformClick();
                Forms.Pump(() => Text("labelDefaultCapture").StartsWith("This is"));
            }
        }

        [Fact]
        public void TheControlPanelButtonsAnswerSuccess()
        {
            FieldInfo errorLast = typeof(AudioDjStudioApiObj).GetField("m_errorLast", Private);
            foreach (string button in new[] { "buttonCtlPanelRender", "buttonCtlPanelCapture" })
            {
                // A non-success error is preset, so the assertion proves the click itself wrote
                // ERR_NOERROR.
                errorLast.SetValue(AudioApi, enumErrorCodes.ERR_INVALID_WINDOW);
                Get<Button>(button).PerformClick();
                Assert.Equal(enumErrorCodes.ERR_NOERROR, errorLast.GetValue(AudioApi));
            }
            // The control panel buttons left no extra form open in this process.
            Assert.Single(Application.OpenForms.Cast<Form>());
        }

        [Fact]
        public void TheVuBarsShowTheSelectedCaptureDevicesPeaks()
        {
            // The microphone hears the tone (peaks 16000 and 8000 of 32767) at its volume of 60.
            Environment.SetEnvironmentVariable("ADJ_CAPTURE_WAV", Wav.Tone("capture", 1000));
            int left = 0, right = 0;
            Assert.True(Forms.Pump(() =>
            {
                AudioApi.GraphicBarsManager.GetValue(Get<IntPtr>("m_hWndVuMeterCaptureLeft"), ref left);
                AudioApi.GraphicBarsManager.GetValue(Get<IntPtr>("m_hWndVuMeterCaptureRight"), ref right);
                // Polls until the capture meter reads something, since levels arrive only after
                // the tone is picked up.
                return left > 0;
            }));
            Assert.Equal(29, left);
            // The right bar reads about half the left, as the tone's peaks differ.
            Assert.Equal(14, right);
            int renderLeft = -1;
            AudioApi.GraphicBarsManager.GetValue(Get<IntPtr>("m_hWndVuMeterRenderLeft"), ref renderLeft);
            // The render meter stays at zero: only the capture device hears the tone.
            Assert.Equal(0, renderLeft);
        }

        [Fact]
        public void TheSubpartsDialogShowsAndSetsAPartsVolumeAndMute()
        {
            // One act runs inside the dialog's modal loop; a failure there is rethrown once the
            // click returns.
            Forms.ClickWithModals(m_form, Get<Button>("buttonRenderSubparts"), dialog =>
            {
                ComboBox parts = Get<ComboBox>(dialog, "comboBoxSubParts");
                Assert.Equal(new[] { "Master Volume", "Front Speakers" }, parts.Items.Cast<string>());
                Assert.Equal("Volume Level: -2.5 dB", Get<Label>(dialog, "labelVolumeLevel").Text);
                Assert.True(Get<GroupBox>(dialog, "groupBoxBalance").Visible);
                Assert.Equal("Volume chan right: -2.5 dB", Get<Label>(dialog, "labelVolumeChanRight").Text);

                Scroll(Get<TrackBar>(dialog, "trackBarVolumeLevel"), 50);
                // A slider value of 50 reads back as -6.0 dB.
                Assert.Equal("Volume Level: -6.0 dB", Get<Label>(dialog, "labelVolumeLevel").Text);
                Get<CheckBox>(dialog, "checkBoxMute").Checked = true;
                bool hasMute = false, muted = false;
                AudioApi.CoreAudioDevices.PartsMuteGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, 0, 0, ref hasMute, ref muted);
                // The checkbox writes mute to render device 0, part 0, on the device itself.
                Assert.True(muted);

                parts.SelectedIndex = 1;
                // Front Speakers offers no mute, so the checkbox is disabled.
                Assert.False(Get<CheckBox>(dialog, "checkBoxMute").Enabled);
                Get<Button>(dialog, "buttonClose").PerformClick();
            });
        }

        [Fact]
        public void ProportionalKeepsTheBalanceElseTheLevelSetsEveryChannel()
        {
            Forms.ClickWithModals(m_form, Get<Button>("buttonCaptureSubparts"), dialog =>
            {
                Label left = Get<Label>(dialog, "labelVolumeChanLeft"), right = Get<Label>(dialog, "labelVolumeChanRight");
                ComboBox parts = Get<ComboBox>(dialog, "comboBoxSubParts");
                // A one-channel part has no balance.
                Assert.False(Get<GroupBox>(dialog, "groupBoxBalance").Visible);
                parts.SelectedIndex = 1;
                Assert.True(Get<GroupBox>(dialog, "groupBoxBalance").Visible);

                Scroll(Get<TrackBar>(dialog, "trackBarVolumeChanLeft"), 100);
                Assert.Equal("Volume chan left: 0.0 dB", left.Text);
                Get<CheckBox>(dialog, "checkBoxProportionalChannelsVolume").Checked = true;
                Scroll(Get<TrackBar>(dialog, "trackBarVolumeLevel"), 50);
                parts.SelectedIndex = 0;
                // Reselecting the part reloads the channel labels from the device.
                parts.SelectedIndex = 1;
                // With proportional on, left moves from 0.0 to -6.0 dB and right ends 6 dB below
                // it.
                Assert.Equal(new[] { "Volume chan left: -6.0 dB", "Volume chan right: -12.0 dB" }, new[] { left.Text, right.Text });

                Get<CheckBox>(dialog, "checkBoxProportionalChannelsVolume").Checked = false;
                Scroll(Get<TrackBar>(dialog, "trackBarVolumeLevel"), 40);
                parts.SelectedIndex = 0;
                parts.SelectedIndex = 1;
                // With proportional off, the level sets every channel alike, here both to -8.0 dB.
                Assert.Equal(new[] { "Volume chan left: -8.0 dB", "Volume chan right: -8.0 dB" }, new[] { left.Text, right.Text });
                Get<Button>(dialog, "buttonClose").PerformClick();
            });
        }

        [Fact]
        public void NoSelectionAnswersAnErrorAndLeavesThePanelAsItWas()
        {
            ComboBox render = Get<ComboBox>("comboBoxRenderDevices");
            // Clearing the selection leaves the labels showing the last device.
            render.SelectedIndex = -1;

            Assert.Equal("Curr level: 75", Text("labelCurrLevelRender"));
            Assert.Equal("Total nmber of jacks: 4", Text("labelTotalJaksRender"));
            float level = 0, min = 0, max = 0, step = 0;
            // Device index -1 makes the API answer an error, so the panel has nothing new to show.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, AudioApi.CoreAudioDevices.MasterVolumeGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, -1,
                                                    enumVolumeScales.VOLUME_SCALE_LINEAR, ref level, ref min, ref max, ref step));
        }
    }
}
