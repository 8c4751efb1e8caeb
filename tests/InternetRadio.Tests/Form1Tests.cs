/*
 * Runs the radio's Form1 as the program shows it, reaching its private controls and its
 * AudioDjStudioApiObj through reflection on field names. Each test plays a station, either by
 * clicking a preset radio button or by typing a URL and clicking Load. It then pumps messages
 * until the tags box shows the expected text, and checks the URL box, the buttons and player 0's
 * status. Message boxes are closed by a timer that records their texts in m_messages, so error
 * paths can be asserted. The assembly attribute runs the tests one at a time, so only one form and
 * one box-closing timer are live at once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using InternetRadio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InternetRadio.Tests
{
    // Drives Form1 as Main creates it. The stand-in's stations answer from their URL.
    public class Form1Tests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A typed URL whose query carries country and language; both values come back as the last
        /// two lines of the tags in ATypedUrlPlaysWithItsTagsOnceItIsAUrl.
        /// </summary>
        private const string Jazz = "https://stations.example/live/jazz.mp3?country=Italy&language=Italian";
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        /// <summary>
        /// Built as a field initializer, so it exists before the constructor starts the box closer,
        /// and is only shown after that.
        /// </summary>
        private readonly Form1 m_form = new Form1();

        public Form1Tests()
        {
            // Started before Show, so a box raised while the form loads is already caught.
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form.Show();
        }

        public void Dispose()
        {
            // Order matters: form timers stop so none fires on a closing form, the pump lets
            // already posted events be handled, and the box closer goes last so a box raised while
            // closing is still dismissed.
            Forms.StopTimers(m_form);
            Forms.Pump(() => false, 100);
            m_form.Close();
            m_boxCloser.Dispose();
        }

        /// <summary>
        /// GetField returns null for a wrong field name, which shows up here as a
        /// NullReferenceException rather than a failed assertion.
        /// </summary>
        private T Get<T>(string name) => (T)typeof(Form1).GetField(name, Private).GetValue(m_form);

        private AudioDjStudioApiObj AudioApi => Get<AudioDjStudioApiObj>("m_audioAPI");

        private string Tags => Get<TextBox>("textBoxTags").Text;

        private string CurrentUrl => Get<TextBox>("textBoxCurrentURL").Text;

        private Button Pause => Get<Button>("buttonPause");

        // Plays a station by its preset button and waits for its tags.
        private void PlayPreset(string radioButton, string station)
        {
            Get<RadioButton>(radioButton).PerformClick();
            // The Pump result is asserted, so a station whose tags never start with "radio.example
            // - " and its name fails at this line.
            Assert.True(Forms.Pump(() => Tags.StartsWith("radio.example - " + station + "\r\n")));
        }

        private void TypeUrl(string url)
        {
            Get<TextBox>("textBoxStationURL").Text = url;
            // Setting Text raises TextChanged; the 300 ms pump gives the form's follow-up work,
            // such as enabling Load, time to run before the caller checks it.
            Forms.Pump(() => false, 300);
        }

        [Fact]
        public void EachPresetPlaysItsStation()
        {
            string[,] presets = { { "radioButton80sBB", "80s" }, { "radioButton70sBB", "70s" }, { "radioButtonClassicalBB", "classic" },
                                  { "radioButtonCountryBB", "country" }, { "radioButtonRockBB", "rock" }, { "radioButtonTopHitsBB", "tophits" },
                                  { "radioButtonSalsaBB", "salsa" } };
            for (int i = 0; i < presets.GetLength(0); i++)
            {
                PlayPreset(presets[i, 0], presets[i, 1]);
                Assert.Equal("http://radio.example/bins/" + presets[i, 1] + ".pls", CurrentUrl);
                Assert.True(Pause.Enabled && Get<Button>("buttonStop").Enabled && Get<TrackBar>("trackBarVolume").Enabled);
                Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, AudioApi.GetPlayerStatus(0));
            }
        }

        [Fact]
        public void ATypedUrlPlaysWithItsTagsOnceItIsAUrl()
        {
            PlayPreset("radioButtonRockBB", "rock");
            // Without a scheme the text is not taken as a URL, so Load stays disabled.
            TypeUrl("stations.example/live/jazz.mp3");
            Assert.False(Get<Button>("buttonLoad").Enabled);

            TypeUrl(Jazz);
            Assert.True(Get<Button>("buttonLoad").Enabled);
            Get<Button>("buttonLoad").PerformClick();
            // Loading a typed URL clears the preset choice.
            Assert.False(Get<RadioButton>("radioButtonRockBB").Checked);
            Assert.True(Forms.Pump(() => CurrentUrl == Jazz && Tags.Contains("Italian")));
            Assert.Equal("stations.example - jazz\r\nicy-name:jazz\r\nicy-url:https://stations.example\r\nItaly\r\nItalian", Tags);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, AudioApi.GetPlayerStatus(0));
        }

        [Fact]
        public void PausePausesResumesAndReplays()
        {
            PlayPreset("radioButton70sBB", "70s");
            Pause.PerformClick();
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PAUSED, AudioApi.GetPlayerStatus(0));
            // The caption changes later than the player status, so it is waited for; after
            // resuming it is already back to "Pause".
            Assert.True(Forms.Pump(() => Pause.Text == "Play"));

            Pause.PerformClick();
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, AudioApi.GetPlayerStatus(0));
            Assert.Equal("Pause", Pause.Text);

            // After Stop, the same button starts the stream again instead of pausing.
            Get<Button>("buttonStop").PerformClick();
            Pause.PerformClick();
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, AudioApi.GetPlayerStatus(0));
            Assert.Equal("Pause", Pause.Text);
        }

        [Fact]
        public void StopEndsTheDownloadAndShowsArtistAndTitle()
        {
            PlayPreset("radioButtonSalsaBB", "salsa");
            Get<Button>("buttonStop").PerformClick();
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, AudioApi.GetPlayerStatus(0));
            Assert.True(Forms.Pump(() => Tags.StartsWith("Download completed")));
            // The host and the station name stand as artist and title once the download has ended.
            Assert.Equal("Download completed or connection closed by the server\r\nArtist: radio.example\r\nTitle: salsa\r\n", Tags);
        }

        [Fact]
        public void TheVolumeSliderSetsTheStreamVolume()
        {
            PlayPreset("radioButtonCountryBB", "country");
            TrackBar trackBar = Get<TrackBar>("trackBarVolume");
            trackBar.Value = 40;
            // Setting Value does not raise Scroll, which WinForms raises only for user moves, so
            // the protected OnScroll is invoked to run the form's handler.
            typeof(TrackBar).GetMethod("OnScroll", Private).Invoke(trackBar, new object[] { EventArgs.Empty });

            float volume = 0;
            AudioApi.StreamVolumeLevelGet(0, ref volume, enumVolumeScales.VOLUME_SCALE_LINEAR);
            Assert.Equal(40f, volume);
        }

        [Fact]
        public void AStreamThatCannotBeLoadedIsReported()
        {
            PlayPreset("radioButtonClassicalBB", "classic");
            // A scheme other than http, https or ftp, the only ones LoadInternetStream loads.
            TypeUrl("renvatec://radio.example/bins/classic.pls");
            Get<Button>("buttonLoad").PerformClick();
            Assert.True(Forms.Pump(() => m_messages.Count > 0));
            Assert.Equal(new[] { "Invalid URL or stream currently not available: please, retry later" }, m_messages);
            // A failed load leaves no current URL, no tags and player 0 not loaded.
            Assert.Equal("", CurrentUrl);
            Assert.Equal("", Tags);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, AudioApi.GetPlayerStatus(0));
        }
    }
}
