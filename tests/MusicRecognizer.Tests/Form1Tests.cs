/*
 * Runs the recognizer's Form1 with a host and a key pair filled in, and starts recognitions from
 * WAV files chosen in the open dialog or from the capture and loopback devices. The tests expect
 * each result's title and details to come from the file's INFO items or, without them, from the
 * file or device name; they read them from ComboResults and TextResults. Other tests cover the key
 * check, closing a session, the account link, a disc appearing in the ADJ_CD_FOLDER folder and
 * stopping devices on exit. Message boxes are closed by a timer that records their texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using MusicRecognizer;
using Xunit;

namespace MusicRecognizer.Tests
{
    // Drives Form1 as Program.Main creates it; the engine stand-in answers the recognitions.
    public class Form1Tests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        private readonly Form1 m_form = new Form1();

        public Form1Tests()
        {
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form.Show();
            // Filled after Show, so each recognition has a host and a non-empty key pair unless a
            // test clears one.
            m_form.TextHost.Text = "identify.example";
            m_form.TextAccessKey.Text = "access";
            m_form.TextSecretKey.Text = "secret";
        }

        public void Dispose()
        {
            // Lets late results and events be handled before closing; the IsDisposed check covers
            // tests that closed the form.
            Forms.Pump(() => false, 200);
            if (!m_form.IsDisposed)
                m_form.Close();
            m_boxCloser.Dispose();
        }

        private T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, Private).GetValue(m_form);
        }

        private AudioDjStudioApiObj Api { get { return Get<AudioDjStudioApiObj>("m_audioAPI"); } }

        // A WAV file with the given LIST/INFO items (id, text) after its samples.
        private static string WavWithInfo(string name, params string[] items)
        {
            // The 500 given to Wav.Write comes back as DURATION: 500 in the details.
            string path = Wav.Write(name, 500);
            MemoryStream info = new MemoryStream();
            BinaryWriter w = new BinaryWriter(info);
            w.Write(Encoding.ASCII.GetBytes("INFO"));
            // Items alternate id and text, so an odd count throws at items[i + 1].
            for (int i = 0; i < items.Length; i += 2)
            {
                // Each text is UTF-8 with a NUL, and its size includes the NUL; an odd size gets
                // one pad byte that the size leaves out, keeping items on even offsets as RIFF
                // requires. "Morning Song" is 13 bytes and so is padded.
                byte[] text = Encoding.UTF8.GetBytes(items[i + 1] + "\0");
                w.Write(Encoding.ASCII.GetBytes(items[i])); w.Write(text.Length); w.Write(text);
                if (text.Length % 2 == 1) w.Write((byte)0);
            }
            // The LIST chunk goes after the samples; its size is the whole INFO body, pads
            // included.
            using (FileStream f = new FileStream(path, FileMode.Append))
            {
                f.Write(Encoding.ASCII.GetBytes("LIST"), 0, 4);
                f.Write(BitConverter.GetBytes((int)info.Length), 0, 4);
                info.WriteTo(f);
            }
            return path;
        }

        private void RecognizeFile(string path)
        {
            Forms.ClickWithModals(m_form, m_form.CommandRecognize, dialog =>
            {
                // Finds the dialog's file-name box by the default text it shows and replaces it
                // with the path; the "&" of the Open button's mnemonic is removed before
                // comparing.
                Forms.All(dialog).OfType<ComboBox>().Single(c => c.Text == "openFileDialog1").Text = path;
                Forms.All(dialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open").PerformClick();
            });
            // Done once a result is listed or a message box has been closed.
            Assert.True(Forms.Pump(() => m_form.ComboResults.Items.Count > 0 || m_messages.Count > 0));
        }

        private Button[] StartButtons()
        {
            // The three buttons that start a recognition; the tests expect all of them disabled
            // while one runs.
            return new[] { m_form.CommandRecognize, Get<Button>("CommandStartReconFromCaptureDevice"), Get<Button>("CommandStartReconFromLoopbackDevice") };
        }

        [Fact]
        public void TheSongInAFileIsRecognizedFromItsInfoAndItsDetailsShown()
        {
            RecognizeFile(WavWithInfo("recognize", "INAM", "Morning Song", "IART", "The Testers", "IPRD", "First Light", "ICRD", "2001", "IGNR", "Folk"));
            Assert.Equal("Morning Song", m_form.ComboResults.Text);
            Assert.Equal("TITLE: Morning Song\r\nARTIST: The Testers\r\nALBUM NAME: First Light\r\nDATE: 2001\r\nDURATION: 500\r\n" +
                         "LABEL: \r\nISRC CODE: \r\nUPC CODE: \r\nYOUTUBE VIDEO ID: \r\nGENRE: Folk\r\n", m_form.TextResults.Text);
        }

        [Fact]
        public void AFileWithoutInfoIsTitledByItsNameWithNoArtistOrGenre()
        {
            RecognizeFile(Wav.Write("untitled", 500));
            // With no INAM item the title is the name Wav.Write gave the file.
            Assert.Equal("adj-tests-untitled", m_form.ComboResults.Text);
            // ALBUM NAME right after TITLE shows that no ARTIST line is written.
            Assert.StartsWith("TITLE: adj-tests-untitled\r\nALBUM NAME: \r\n", m_form.TextResults.Text);
            Assert.DoesNotContain("GENRE", m_form.TextResults.Text);
            Assert.Empty(m_messages);
        }

        // The start buttons stay disabled until the result, and the device is stopped again.
        [Theory]
        [InlineData("CommandStartReconFromCaptureDevice", "comboCaptureDevices", enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE)]
        [InlineData("CommandStartReconFromLoopbackDevice", "comboLoopbackDevices", enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK)]
        public void ADeviceIsRecognizedByItsName(string button, string combo, enumWasapiDeviceTypes type)
        {
            Get<Button>(button).PerformClick();
            // Checked right after the click, before any pumping, so the click itself disables the
            // buttons.
            Assert.All(StartButtons(), b => Assert.False(b.Enabled));
            Assert.True(Api.WASAPI.DeviceIsStarted(0, type));
            Assert.True(Forms.Pump(() => m_form.ComboResults.Items.Count > 0));
            // The title is the device name selected in the matching combo.
            Assert.Equal(Get<ComboBox>(combo).Text, m_form.ComboResults.Text);
            Assert.StartsWith("TITLE: " + Get<ComboBox>(combo).Text + "\r\nALBUM NAME: ", m_form.TextResults.Text);
            Assert.All(StartButtons(), b => Assert.True(b.Enabled));
            Assert.False(Api.WASAPI.DeviceIsStarted(0, type));
        }

        [Fact]
        public void AnEmptyKeyGivesTheInvalidAccountMessage()
        {
            m_form.TextSecretKey.Text = "";
            Get<Button>("CommandStartReconFromCaptureDevice").PerformClick();
            Assert.True(Forms.Pump(() => m_messages.Count > 0));
            // One empty key is enough: nothing is listed and the buttons stay usable.
            Assert.Equal(new[] { "The query to AcrCloud needs a valid pair of Access Key and Secret Key" }, m_messages);
            Assert.Empty(m_form.ComboResults.Items);
            Assert.All(StartButtons(), b => Assert.True(b.Enabled));
        }

        [Fact]
        public void ClosingTheSessionClearsItsResults()
        {
            RecognizeFile(Wav.Write("close", 500));
            int id = Get<int>("m_nUniqueId"), count = 0;
            m_form.CommandClose.PerformClick();
            Assert.Empty(m_form.ComboResults.Items);
            Assert.Equal("", m_form.TextResults.Text);
            // The session's id no longer answers once the session is closed.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, Api.SoundRecognizer.ResultsCountGet(id, ref count));
        }

        // With no program to open links on the PATH, the failure shows that the link was handed on.
        [Fact]
        public void CreateAnAccountOpensTheLink()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", "");
            try
            {
                Win32Exception e = Assert.Throws<Win32Exception>(() => m_form.CommandCreateAccount.PerformClick());
                // The stack trace shows the exception came from the form's click handler.
                Assert.Contains("CommandCreateAccount_Click", e.StackTrace);
            }
            finally
            {
                // PATH is process-wide, so it is restored even when the assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        // A disc put into the ADJ_CD_FOLDER drive while the program runs: its cover is shown.
        [Fact]
        public void ADiscInsertedWhileItRunsShowsItsCover()
        {
            // The disc is prepared in a sibling folder and moved into place later, so it appears
            // at once with its track and a 30 by 20 cover.
            string folder = Path.Combine(Path.GetTempPath(), "adj-tests-011-disc"), disc = folder + "-new";
            Directory.CreateDirectory(disc);
            File.Copy(Wav.Write("disc", 300), Path.Combine(disc, "01 Track.wav"), true);
            using (Bitmap picture = new Bitmap(30, 20)) picture.Save(Path.Combine(disc, "cover.png"), ImageFormat.Png);
            Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", folder);
            try
            {
                // Gives the form time to see no disc before one arrives.
                Forms.Pump(() => false, 300);
                Directory.Move(disc, folder);
                Assert.True(Forms.Pump(() => m_form.pictureBox1.Image != null));
                Assert.Equal(new Size(30, 20), m_form.pictureBox1.Image.Size);
            }
            finally
            {
                // Cleared and deleted so no later test finds a disc.
                Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", null);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ExitStopsTheStartedDevices()
        {
            // Held before closing, so the same API object is checked afterwards.
            AudioDjStudioApiObj api = Api;
            // Devices are started directly on the API, capture at index 0 and loopback at index 1;
            // closing the form must stop both.
            api.WASAPI.DeviceStartShared(0, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE, enumWasapiChannelModes.WASAPI_CHANNEL_MODE_STEREO, 0, 0);
            api.WASAPI.DeviceStartShared(1, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, enumWasapiChannelModes.WASAPI_CHANNEL_MODE_STEREO, 0, 0);
            m_form.Close();
            Assert.False(api.WASAPI.DeviceIsStarted(0, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE));
            Assert.False(api.WASAPI.DeviceIsStarted(1, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK));
        }
    }
}
