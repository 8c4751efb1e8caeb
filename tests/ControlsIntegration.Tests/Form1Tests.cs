/*
 * Opens Form1 and drives it the way a user would, through its button clicks, mouse drags on the
 * waveforms and message pumping. Private fields, timers and API objects are reached by reflection.
 * Each test first records and waits until both waveform placeholders are painted. It then checks
 * VU and waveform pixels, player status and positions, selections, and the 16-bit samples that the
 * recorder and editor sessions write to temp WAV files. The constructor starts a message-box
 * closer before the form exists. Dispose stops recording and pumps messages before it closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using AudioSoundEditorApi;
using AudioSoundRecorderApi;
using ControlsIntegration;
using Xunit;

namespace ControlsIntegration.Tests
{
    // Drives Form1 as Main creates it; the recorder stand-in records its generated tone.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Instance-only non-public lookup; Get adds Public so a designer field is found whatever
        /// its access.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Receives the text of every message box the closer dismisses.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        private readonly Form1 m_form;

        public Form1Tests()
        {
            // Started before the form is built, so a message box raised while constructing or
            // showing it cannot block the test thread.
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form = new Form1();
            m_form.Show();
            // The condition is never true, so this just runs 100 ms of messages, letting the form
            // lay out and paint before pixels are read.
            Forms.Pump(() => false, 100);
        }

        public void Dispose()
        {
            // Recording is stopped and its follow-up messages handled while the form still exists;
            // only then is it closed.
            Recorder.Stop();
            Forms.Pump(() => false, 200);
            m_form.Close();
            m_boxCloser.Dispose();
        }

        private T Get<T>(string name)
        {
            // An unknown name makes GetField return null and this throws; a wrong T fails the
            // cast.
            return (T)typeof(Form1).GetField(name, Private | BindingFlags.Public).GetValue(m_form);
        }

        private void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        /// <summary>
        /// These re-read the field on every use, so they always see the object the form currently
        /// holds.
        /// </summary>
        private AudioDjStudioApiObj Dj => Get<AudioDjStudioApiObj>("m_audioDjAPI");
        private AudioSoundRecorderApiObj Recorder => Get<AudioSoundRecorderApiObj>("m_audioRecorderAPI");
        private AudioSoundEditorApiObj Editor => Get<AudioSoundEditorApiObj>("m_audioEditorAPI");

        // The control the stand-ins placed over the named placeholder.
        private Control Over(string placeholder)
        {
            Control p = Get<Control>(placeholder);
            // The overlay is the top-level control with exactly the placeholder's bounds; First
            // throws if none matches and takes the earliest if several do.
            return m_form.Controls.Cast<Control>().First(c => c != p && c.Bounds == p.Bounds);
        }

        private Color Pixel(Control c, int x, int y)
        {
            using (Bitmap b = new Bitmap(c.Width, c.Height))
            {
                // Paints the control as it would appear on screen, so the test reads real rendered
                // colour rather than control state.
                c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
                return b.GetPixel(x, y);
            }
        }

        private bool Lit(string bar, double fraction)
        {
            Control c = Over(bar);
            // Fraction picks the column, truncated: on a 200-pixel bar, 0.2 samples x = 40. Lit
            // means exactly LimeGreen.
            return Pixel(c, (int)(c.Width * fraction), c.Height / 2).ToArgb() == Color.LimeGreen.ToArgb();
        }

        // The waveform shows the sound along its middle row.
        private bool Shown(string waveform)
        {
            Control c = Over(waveform);
            return Pixel(c, c.Width / 2, c.Height / 2).ToArgb() == Color.DarkGreen.ToArgb();
        }

        private void Record(int durationMs)
        {
            Click("buttonStartRecording");
            Forms.Pump(() => false, durationMs);
            Click("buttonStopRecording");
            // Waits up to Pump's default 3000 ms, so callers can rely on both waveforms holding
            // the new recording.
            Assert.True(Forms.Pump(() => Shown("pictureBox2") && Shown("pictureBox1")));
        }

        // The user drags the mouse over a waveform, from one fraction of its width to another.
        private void Drag(string waveform, double from, double to)
        {
            Control c = Over(waveform);
            // Down at from, then move and up at to; equal fractions make a click with no drag. The
            // y coordinate is always 10.
            foreach (var (name, fraction) in new[] { ("OnMouseDown", from), ("OnMouseMove", to), ("OnMouseUp", to) })
            {
                // Calls the protected OnMouse* methods by reflection; Invoke dispatches virtually,
                // so the control's overrides and handlers run as for real input.
                typeof(Control).GetMethod(name, Private).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)(c.Width * fraction), 10, 0) });
            }
        }

        private static short[] Samples(IntPtr session)
        {
            byte[] wav = File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "adj-session-" + System.Diagnostics.Process.GetCurrentProcess().Id + "-" + session + ".wav"));
            // Skips the 44-byte canonical WAV header and reads the rest as 16-bit samples,
            // stereo-interleaved as the tests' length arithmetic assumes; an odd trailing byte is
            // dropped.
            short[] samples = new short[(wav.Length - 44) / 2];
            Buffer.BlockCopy(wav, 44, samples, 0, samples.Length * 2);
            return samples;
        }

        private double Position(short player)
        {
            double pos = 0;
            Dj.SoundPositionGet(player, ref pos, false);
            return pos;
        }

        private (int begin, int end) Selection(AudioSoundEditorApi.WaveformAnalyzer analyzer)
        {
            bool available = false;
            int begin = 0, end = 0;
            // Selection bounds share units with player positions; a later test checks them against
            // the sound's length in milliseconds.
            analyzer.GetSelection(ref available, ref begin, ref end);
            Assert.True(available);
            return (begin, end);
        }

        [Fact]
        public void RecordingMovesTheRecorderBarsAndStopShowsTheRecordingInBothWaveforms()
        {
            Click("buttonStartRecording");
            // While recording, both recorder bars must be lit at 20% of their width.
            Assert.True(Forms.Pump(() => Lit("labelVuMeterLeftRec", 0.2) && Lit("labelVuMeterRightRec", 0.2)));
            Forms.Pump(() => false, 500);
            Click("buttonStopRecording");
            Assert.True(Forms.Pump(() => Shown("pictureBox2") && Shown("pictureBox1")));

            // After stop the left bar is dark even at 1%, so the meter was reset.
            Assert.False(Lit("labelVuMeterLeftRec", 0.01));
            // samples / 2 channels / 44.1 gives milliseconds at 44100 Hz: 88200 samples are 1000
            // ms, inside the range allowed around the 500 ms pumped.
            Assert.InRange(Samples(Recorder.Handle).Length / 2 / 44.1, 500, 1500);
            // The editor session holds exactly the recorded samples, unchanged.
            Assert.Equal(Samples(Recorder.Handle), Samples(Editor.Handle));
        }

        [Fact]
        public void PlayPlaysTheRecordingAndStopStopsIt()
        {
            Record(600);
            Click("buttonPlaySoundRec");
            Assert.True(Forms.Pump(() => Lit("labelVuMeterLeftPlayer", 0.2)));
            // The recording plays on player 0; edited sound uses player 1.
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, Dj.GetPlayerStatus(0));
            Assert.True(Get<System.Windows.Forms.Timer>("timerPlayback").Enabled);

            Click("buttonStopSoundRec");
            Assert.True(Forms.Pump(() => !Get<System.Windows.Forms.Timer>("timerPlayback").Enabled));
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, Dj.GetPlayerStatus(0));
        }

        [Fact]
        public void PlaySelectionWaitsForASelectionAndPlaysOnlyIt()
        {
            Record(800);
            Assert.False(Get<Button>("buttonPlaySelRec").Enabled);
            // Dragged right to left, yet begin < end is asserted below, so selections are stored
            // in order.
            Drag("pictureBox2", 0.5, 0.25);
            Assert.True(Get<Button>("buttonPlaySelRec").Enabled);
            bool available = false;
            int begin = 0, end = 0;
            Recorder.DisplayWaveformAnalyzer.GetSelection(ref available, ref begin, ref end);
            Assert.True(available && begin < end);

            Click("buttonPlaySelRec");
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, Dj.GetPlayerStatus(0));
            Assert.InRange(Position(0), begin, end);
            Assert.True(Forms.Pump(() => Dj.GetPlayerStatus(0) != enumPlayerStatus.PLAYER_STATUS_PLAYING));
            // After playback ends the position is exactly the selection end: only the selection
            // played, not the rest of the sound.
            Assert.Equal(end, Position(0));
        }

        [Fact]
        public void AClickOnTheWaveformRemovesTheSelection()
        {
            Record(400);
            Drag("pictureBox2", 0.2, 0.6);
            Assert.True(Get<Button>("buttonPlaySelRec").Enabled);
            // Equal fractions make a click, which removes the selection and disables Play
            // selection.
            Drag("pictureBox2", 0.4, 0.4);
            Assert.False(Get<Button>("buttonPlaySelRec").Enabled);

            // Clicking the disabled button must not start playback.
            Click("buttonPlaySelRec");
            Assert.NotEqual(enumPlayerStatus.PLAYER_STATUS_PLAYING, Dj.GetPlayerStatus(0));
        }

        [Fact]
        public void VolumeTimesTwoDoublesTheSelectedSamplesOnlyClippedAndKeepsTheSelection()
        {
            Record(800);
            Drag("pictureBox1", 0.25, 0.5);
            var (begin, end) = Selection(Editor.DisplayWaveformAnalyzer);
            short[] before = Samples(Editor.Handle);

            Click("buttonEditorVolumeDouble");
            short[] after = Samples(Editor.Handle);
            // Milliseconds to interleaved sample index: begin 100 → 4410 frames → index 8820. The
            // product is taken in long so begin * 44100 cannot overflow int.
            int first = (int)(begin * 44100L / 1000) * 2, last = (int)(end * 44100L / 1000) * 2;
            for (int i = 0; i < before.Length; i++)
            {
                // Inside [first, last) each sample doubles and clamps: 20000 → 32767, -20000 →
                // -32768. Samples outside are unchanged.
                int expected = i >= first && i < last ? Math.Max(-32768, Math.Min(32767, before[i] * 2)) : before[i];
                Assert.Equal(expected, after[i]);
            }
            // At least one sample hit the ceiling, so the clamping path really ran.
            Assert.Contains((short)32767, after);
            // Editing leaves the recorder's own file untouched.
            Assert.Equal(Samples(Recorder.Handle), before);

            // The editor's refresh timer must stop and Play selection come back on before the
            // selection is compared.
            Assert.True(Forms.Pump(() => !Get<System.Windows.Forms.Timer>("timerWaveformEditor").Enabled && Get<Button>("buttonPlaySelEdit").Enabled));
            Assert.Equal((begin, end), Selection(Editor.DisplayWaveformAnalyzer));
        }

        [Fact]
        public void VolumeByTwoWithoutSelectionHalvesTheWholeSound()
        {
            Record(400);
            short[] before = Samples(Editor.Handle);
            Click("buttonEditorVolumeHalf");
            // Math.Round rounds halves to even: 3 → 1.5 → 2, 5 → 2.5 → 2, -3 → -2.
            Assert.Equal(before.Select(s => (short)Math.Round(s * 50f / 100)), Samples(Editor.Handle));
        }

        [Fact]
        public void PlayAndPlaySelectionPlayTheEditedSound()
        {
            Record(600);
            Click("buttonEditorVolumeDouble");
            Click("buttonPlaySoundEdit");
            // Doubled, the peaks reach the top of the range: the recording alone stays below 75%.
            Assert.True(Forms.Pump(() => Lit("labelVuMeterLeftPlayer", 0.9)));
            Click("buttonStopSoundEdit");
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, Dj.GetPlayerStatus(1));

            // With no selection on the editor waveform, Play selection stays disabled.
            Forms.Pump(() => false, 300);
            Assert.False(Get<Button>("buttonPlaySelEdit").Enabled);
            Drag("pictureBox1", 0.1, 0.3);
            var (begin, end) = Selection(Editor.DisplayWaveformAnalyzer);
            Click("buttonPlaySelEdit");
            Assert.InRange(Position(1), begin, end);
            Assert.True(Forms.Pump(() => Dj.GetPlayerStatus(1) != enumPlayerStatus.PLAYER_STATUS_PLAYING));
            Assert.Equal(end, Position(1));
        }

        [Fact]
        public void PlayBeforeAnyRecordingPlaysNothing()
        {
            Click("buttonPlaySoundRec");
            Click("buttonPlaySoundEdit");
            Forms.Pump(() => false, 200);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, Dj.GetPlayerStatus(0));
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, Dj.GetPlayerStatus(1));
            Assert.False(Get<System.Windows.Forms.Timer>("timerPlayback").Enabled);
        }

        // A new recording is analyzed afresh: the selections made on the one before are gone from
        // both waveforms, and a selection on the new one plays.
        [Fact]
        public void RecordingAgainClearsBothSelectionsAndANewSelectionPlays()
        {
            // Both waveforms get a selection here, so the second recording's clearing of both can
            // be seen.
            Record(900);
            Drag("pictureBox2", 0.6, 0.9);
            Drag("pictureBox1", 0.5, 0.8);
            Assert.True(Get<Button>("buttonPlaySelRec").Enabled && Get<Button>("buttonPlaySelEdit").Enabled);

            Record(300);
            Assert.True(Forms.Pump(() => !Get<Button>("buttonPlaySelRec").Enabled && !Get<Button>("buttonPlaySelEdit").Enabled
                                         && !Get<System.Windows.Forms.Timer>("timerWaveformEditor").Enabled));
            // Starts true, so a false result proves GetSelection itself wrote it.
            bool available = true;
            int begin = 0, end = 0;
            Recorder.DisplayWaveformAnalyzer.GetSelection(ref available, ref begin, ref end);
            Assert.False(available);
            Editor.DisplayWaveformAnalyzer.GetSelection(ref available, ref begin, ref end);
            Assert.False(available);

            Drag("pictureBox2", 0.2, 0.7);
            Recorder.DisplayWaveformAnalyzer.GetSelection(ref available, ref begin, ref end);
            // The new selection ends within the 300 ms sound, so the drag mapped onto the new
            // recording rather than the 900 ms one.
            Assert.True(available && end <= Samples(Recorder.Handle).Length / 2 / 44.1);
            Click("buttonPlaySelRec");
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, Dj.GetPlayerStatus(0));
            Assert.InRange(Position(0), begin, end);
            Click("buttonStopSoundRec");
            Assert.True(Forms.Pump(() => !Get<System.Windows.Forms.Timer>("timerPlayback").Enabled));
        }
    }
}
