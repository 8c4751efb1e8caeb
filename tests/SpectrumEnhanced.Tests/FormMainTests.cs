/*
 * Tests of the spectrum player's main window, each run on its own shown FormMain that is stopped
 * and disposed afterwards. Work that finishes later (labels, the playback position, the bar
 * levels) is awaited with Forms.Pump, which runs the message loop while polling a condition.
 * Dialogs are answered by the acts passed to Forms.ClickWithModals, in the order they open.
 * FormMain's private API object and bar window handles are read by reflection through Field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using Xunit;

namespace SpectrumEnhanced.Tests
{
    // Drives FormMain as Program.Main creates it. The windows it opens modally (the file dialog, the
    // message box, the settings dialogs) are handled from a timer that ticks inside their modal loop.
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so every test gets a fresh
        /// form.
        /// </summary>
        private readonly FormMain m_form = new FormMain();

        public FormMainTests()
        {
            // Showing the form raises its Load event, whose initial settings
            // GeneralSettingsAreShownAndKept checks.
            m_form.Show();
        }

        public void Dispose()
        {
            m_form.CommandStop.PerformClick();
            // A condition that never holds makes Pump simply run messages for 200 ms, letting the
            // stop take effect before the form closes; its false result is ignored.
            Forms.Pump(() => false, 200);
            m_form.Close();
            m_form.Dispose();
        }

        // "Load sound...": the path is typed into the file dialog and opened.
        private void LoadFile(string path, params Action<Form>[] after)
        {
            Forms.ClickWithModals(m_form, m_form.CommandLoad, new[] { Forms.ChooseFile(path) }.Concat(after).ToArray());
        }

        private double PositionMs()
        {
            TimeSpan position;
            // The label "Sound position: 00:00:01.500" parses to 1500 ms; text that doesn't parse
            // gives -1, so a Pump waiting for a position above 100 keeps waiting.
            return TimeSpan.TryParse(m_form.LabelSoundPosition.Text.Replace("Sound position: ", ""), out position) ? position.TotalMilliseconds : -1;
        }

        private T Field<T>(string name)
        {
            // A name that isn't a non-public instance field of FormMain makes GetField return
            // null, and the test fails with an exception.
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        }

        // The values the two level bars show.
        private int[] Bars()
        {
            AudioDjStudioApiObj api = Field<AudioDjStudioApiObj>("m_audioAPI");
            // Starting at -1 means a bar that GetValue does not report can match neither the
            // playing levels nor 0.
            int left = -1, right = -1;
            api.GraphicBarsManager.GetValue(Field<IntPtr>("m_hWndVuMeterLeft"), ref left);
            api.GraphicBarsManager.GetValue(Field<IntPtr>("m_hWndVuMeterRight"), ref right);
            return new[] { left, right };
        }

        [Fact]
        public void LoadingASoundShowsItsDuration()
        {
            LoadFile(Wav.Tone("load", 1500));
            // The duration label may change only after the click returns, so it is awaited before
            // its exact text is checked.
            Assert.True(Forms.Pump(() => m_form.LabelSoundDuration.Text != "Sound duration: -"));
            Assert.Equal("Sound duration: 00:00:01.500", m_form.LabelSoundDuration.Text);
        }

        [Fact]
        public void AFileThatCannotBeLoadedIsReported()
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-not-a-sound.wav");
            File.WriteAllText(path, "not a sound");
            string shown = null;
            // The act after ChooseFile receives the second modal window, the message box; its text
            // is read from its non-public msgbox_text field.
            LoadFile(path, box => shown = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            Assert.Equal("Enhanced Spectrum: Cannot load file " + path, shown);
            // Waits 300 ms so that any late update would show up before the label is checked.
            Forms.Pump(() => false, 300);
            Assert.Equal("Sound duration: -", m_form.LabelSoundDuration.Text);
        }

        [Fact]
        public void ThePositionAdvancesWhilePlaying()
        {
            LoadFile(Wav.Tone("position", 3000));
            m_form.CommandPlay.PerformClick();
            Assert.True(Forms.Pump(() => PositionMs() > 100));
            double first = PositionMs();
            // A second wait for at least 300 ms more shows that the position keeps moving rather
            // than being set once.
            Assert.True(Forms.Pump(() => PositionMs() >= first + 300));
        }

        [Fact]
        public void PauseTogglesWithResumeAndStopResetsIt()
        {
            LoadFile(Wav.Tone("pause", 5000));
            m_form.CommandPlay.PerformClick();
            Assert.True(Forms.Pump(() => PositionMs() > 100));
            m_form.CommandPause.PerformClick();
            Assert.Equal("Resume", m_form.CommandPause.Text);
            Forms.Pump(() => false, 200);
            double paused = PositionMs();
            Forms.Pump(() => false, 300);
            // After a 200 ms settle, the position must not move at all in the next 300 ms while
            // paused.
            Assert.Equal(paused, PositionMs());

            m_form.CommandPause.PerformClick();
            Assert.Equal("Pause", m_form.CommandPause.Text);
            Assert.True(Forms.Pump(() => PositionMs() > paused + 100));

            m_form.CommandPause.PerformClick();
            m_form.CommandStop.PerformClick();
            // Stopping while paused puts the button back to "Pause".
            Assert.Equal("Pause", m_form.CommandPause.Text);
            // While stopped the toggle does nothing.
            m_form.CommandPause.PerformClick();
            Assert.Equal("Pause", m_form.CommandPause.Text);
        }

        [Fact]
        public void TheLevelBarsFollowThePlayingSoundAndDropOnStopAndAtTheEnd()
        {
            LoadFile(Wav.Tone("levels", 800));
            m_form.CommandPlay.PerformClick();
            // SequenceEqual compares the bars in order, left then right.
            Assert.True(Forms.Pump(() => Bars().SequenceEqual(new[] { 16000, 8000 })));
            m_form.CommandStop.PerformClick();
            Assert.True(Forms.Pump(() => Bars().SequenceEqual(new[] { 0, 0 })));

            m_form.CommandPlay.PerformClick();
            Assert.True(Forms.Pump(() => Bars().SequenceEqual(new[] { 16000, 8000 })));
            // This time playback is not stopped: the 800 ms sound ends within Pump's default 3000
            // ms, and the bars must drop to 0 on their own.
            Assert.True(Forms.Pump(() => Bars().SequenceEqual(new[] { 0, 0 })));
        }

        // The spectrum is created inside its picture box, so the box must be shown for it to be seen.
        [Fact]
        public void TheSpectrumsBoxIsShown()
        {
            Assert.True(m_form.PictureSpectrum.Visible);
        }

        [Fact]
        public void TheSpectrumAndTheBarsFollowTheWindowSizeButNotATinyOne()
        {
            // The spectrum reaches from its top-left corner to the client area's bottom-right.
            Point origin = m_form.PictureSpectrum.Location;
            // With the spectrum at (10, 40), a client area of 800×500 gives a spectrum of 790×460.
            Size size = new Size(800 - origin.X, 500 - origin.Y);
            m_form.ClientSize = new Size(800, 500);
            Assert.True(Forms.Pump(() => m_form.PictureSpectrum.Size == size));
            Assert.Equal(size.Height, m_form.PictureLeftChan.Height);
            Assert.Equal(size.Height, m_form.PictureRightChan.Height);

            // A client height only 10 pixels below the spectrum's top is too small, so the sizes
            // from the 800×500 layout must stay.
            m_form.ClientSize = new Size(800, origin.Y + 10);
            Forms.Pump(() => false, 200);
            Assert.Equal(size, m_form.PictureSpectrum.Size);
        }

        [Fact]
        public void GeneralSettingsAreShownAndKept()
        {
            Forms.ClickWithModals(m_form, m_form.CommandGeneral, dialog =>
            {
                FormGeneral general = (FormGeneral)dialog;
                // As FormMain_Load set them.
                Assert.Equal(8192, general.NumericResolution.Value);
                Assert.Equal((int)enumSpectrumEnhTypes.enum_spectr_enh_waveform, general.NumericGraphType.Value);
                Assert.False(general.CheckBackBitmapVisible.Checked);
                general.CheckAppearance3d.Checked = true;
                general.NumericResolution.Value = 4096;
                general.ButtonColorDbGrid.BackColor = Color.Red;
                general.CommandOK.PerformClick();
            });
            // Opening the dialog a second time shows whether the values changed in the first one
            // were kept.
            Forms.ClickWithModals(m_form, m_form.CommandGeneral, dialog =>
            {
                FormGeneral general = (FormGeneral)dialog;
                Assert.True(general.CheckAppearance3d.Checked);
                Assert.Equal(4096, general.NumericResolution.Value);
                // Colors are compared with ToArgb because Color equality also compares names, so a
                // known color and an equal ARGB color would differ.
                Assert.Equal(Color.Red.ToArgb(), general.ButtonColorDbGrid.BackColor.ToArgb());
            });
        }

        [Fact]
        public void RulersSettingsAreShownAndKept()
        {
            Forms.ClickWithModals(m_form, m_form.CommandRulers, dialog =>
            {
                FormRulers rulers = (FormRulers)dialog;
                Assert.StartsWith("Font: ", rulers.LabelFont.Text);
                // The second dialog expects the box to be checked, so this test relies on it
                // starting unchecked.
                rulers.CheckLinearScale.Checked = !rulers.CheckLinearScale.Checked;
                rulers.ButtonColorTicks.BackColor = Color.Blue;
                rulers.CommandOK.PerformClick();
            });
            Forms.ClickWithModals(m_form, m_form.CommandRulers, dialog =>
            {
                FormRulers rulers = (FormRulers)dialog;
                Assert.True(rulers.CheckLinearScale.Checked);
                Assert.Equal(Color.Blue.ToArgb(), rulers.ButtonColorTicks.BackColor.ToArgb());
            });
        }

        [Fact]
        public void WaveSettingsAreKeptOnOkOnly()
        {
            Forms.ClickWithModals(m_form, m_form.CommandWave, dialog =>
            {
                FormWave wave = (FormWave)dialog;
                wave.NumericAreaTransparency.Value = 77;
                wave.ButtonColorAreaRightChan.BackColor = Color.Yellow;
                wave.CommandOK.PerformClick();
            });
            Forms.ClickWithModals(m_form, m_form.CommandWave, dialog =>
            {
                FormWave wave = (FormWave)dialog;
                wave.NumericAreaTransparency.Value = 5;
                // Cancel after changing the value to 5: the third dialog must still show 77.
                wave.CommandCancel.PerformClick();
            });
            Forms.ClickWithModals(m_form, m_form.CommandWave, dialog =>
            {
                FormWave wave = (FormWave)dialog;
                Assert.Equal(77, wave.NumericAreaTransparency.Value);
                Assert.Equal(Color.Yellow.ToArgb(), wave.ButtonColorAreaRightChan.BackColor.ToArgb());
            });
        }
    }
}
