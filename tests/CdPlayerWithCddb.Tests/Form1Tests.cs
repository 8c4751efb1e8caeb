/*
 * xUnit tests for Form1 that build each disc as a folder of silent WAV tracks under the temp
 * folder. Each test points ADJ_CD_FOLDER at its folder and only then creates and shows the form,
 * so the form reads the right disc while it starts. Tests press buttons by reading private fields
 * through reflection, then pump the message loop until the position label, the track list or the
 * album labels change. Message box texts are recorded by a timer that closes the boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using CdPlayerWithCddb;
using Xunit;

namespace CdPlayerWithCddb.Tests
{
    // Drives Form1 as Main creates it, with the stand-in drive's disc in a folder named by
    // ADJ_CD_FOLDER.
    public class Form1Tests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Shared parent folder; each test uses its own subfolder name, so discs from different
        /// tests don't mix.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "adj-cd-tests");
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxCloser;
        /// <summary>
        /// Set by Start; every test calls Start, and Dispose relies on that.
        /// </summary>
        private Form1 m_form;

        public Form1Tests()
        {
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
        }

        public void Dispose()
        {
            // The form's timers are stopped before the final pump, so position updates don't run
            // while the form is closing.
            Forms.StopTimers(m_form);
            Forms.Pump(() => false, 200);
            if (!m_form.IsDisposed)
            {
                m_form.Close();
            }
            m_boxCloser.Dispose();
        }

        // A disc: a fresh folder with silent tracks "01 Track.wav", "02 Track.wav", ...
        private static string Disc(string name, params int[] durationsMs)
        {
            string folder = Path.Combine(Root, name);
            // Removes files left by an earlier run, so the disc holds only the tracks made here.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            for (int i = 0; i < durationsMs.Length; i++)
            {
                // Wav.Write always creates the same temp file, and each pass moves it away under
                // the track name; for example, i = 0 becomes "01 Track.wav". The tracks are mono
                // at 8000 Hz.
                File.Move(Wav.Write("cd", durationsMs[i], 1, 8000), Path.Combine(folder, (i + 1).ToString("00") + " Track.wav"));
            }
            return folder;
        }

        // The disc's cover picture, cover.png in its folder.
        private static void Cover(string folder, int width, int height)
        {
            // The bitmap's size is kept in the PNG, so the CDDB test can compare the loaded
            // image's size with 48×36.
            using (Bitmap picture = new Bitmap(width, height))
            {
                picture.Save(Path.Combine(folder, "cover.png"), ImageFormat.Png);
            }
        }

        private void Start(string folder)
        {
            // Passing null removes the variable, which is the no-drive case tested below.
            Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", folder);
            m_form = new Form1();
            m_form.Show();
            // Start is done either when the form has closed itself or when the CDDB button is
            // enabled.
            Forms.Pump(() => m_form.IsDisposed || Get<Button>("buttonGetCddbInfo").Enabled);
        }

        private T Get<T>(string name)
        {
            // Only private instance fields; the static m_audioAPI is read separately with Static
            // flags.
            return (T)typeof(Form1).GetField(name, Private).GetValue(m_form);
        }

        private void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        private ListView Tracks => Get<ListView>("listCdTracks");

        // The position label, "-" until its timer first runs.
        private int Percent => int.TryParse(Get<Label>("labelPosition").Text.TrimEnd('%'), out int n) ? n : -1;

        private string Label(string name) => Get<Label>(name).Text;

        [Fact]
        public void StartListsTheDriveAndTheDiscTracksWithTheirDurations()
        {
            string folder = Disc("list", 65000, 30500);
            Start(folder);

            Assert.Equal("Stand-in CD drive", Get<ComboBox>("comboBoxCDPlayers").Items[0]);
            Assert.Equal(2, Tracks.Items.Count);
            // Durations show as hh:mm:ss: 65000 ms is 00:01:05, and 30500 ms shows as 00:00:30
            // with the half second dropped.
            Assert.Equal(new[] { "1", "00:01:05", Path.Combine(folder, "01 Track.wav") },
                         new[] { Tracks.Items[0].SubItems[0].Text, Tracks.Items[0].SubItems[1].Text, Tracks.Items[0].SubItems[2].Text });
            Assert.Equal("00:00:30", Tracks.Items[1].SubItems[1].Text);
        }

        [Fact]
        public void PlayStartsTheSelectedTrackAndShowsItsPositionInPercent()
        {
            Start(Disc("play", 60000, 2000));
            Tracks.Items[1].Selected = true;
            Click("buttonPlay");
            // Only the 2 s track gets past 25% within the wait.
            Assert.True(Forms.Pump(() => Percent >= 25));
        }

        [Fact]
        public void PauseHoldsThePositionUntilResumed()
        {
            Start(Disc("pause", 4000));
            Click("buttonPlay");
            // Waits for playback to be under way before pausing; after 200 ms to settle, the value
            // must not change over a further 300 ms.
            Forms.Pump(() => Percent >= 5);
            Click("buttonPause");
            Assert.Equal("Resume", Get<Button>("buttonPause").Text);
            Forms.Pump(() => false, 200);
            int paused = Percent;
            Forms.Pump(() => false, 300);
            Assert.Equal(paused, Percent);

            Click("buttonPause");
            Assert.Equal("Pause", Get<Button>("buttonPause").Text);
            Assert.True(Forms.Pump(() => Percent > paused));
        }

        [Fact]
        public void StopGoesBackToTheStartAndPlayStartsAgain()
        {
            Start(Disc("stop", 4000));
            Click("buttonPlay");
            Forms.Pump(() => Percent >= 5);
            Click("buttonStop");
            Assert.True(Forms.Pump(() => Percent == 0));
            Click("buttonPlay");
            Assert.True(Forms.Pump(() => Percent >= 5));
        }

        [Fact]
        public void ForwardAndRewindStepFiveSeconds()
        {
            Start(Disc("seek", 20000));
            Click("buttonPlay");
            // Five seconds of the 20 s track is 25%; the upper limit of 30 leaves room for the
            // playback that happens meanwhile. Rewind goes back to 0–5%.
            Click("buttonForward");
            Assert.True(Forms.Pump(() => Percent >= 25));
            Assert.InRange(Percent, 25, 30);
            Click("buttonRewind");
            Assert.True(Forms.Pump(() => Percent < 25));
            Assert.InRange(Percent, 0, 5);
        }

        [Fact]
        public void NextAndPreviousPlayTheNeighbourTrack()
        {
            Start(Disc("next", 60000, 2000));
            Click("buttonPlay");
            // Lets the first track start before moving on.
            Forms.Pump(() => false, 100);

            Click("buttonNext");
            // Reaching 25% within the wait shows the 2 s track is the one playing; the 60 s track
            // would need 15 s.
            Assert.True(Forms.Pump(() => Percent >= 25));
            Assert.Equal(1, Tracks.SelectedIndices[0]);

            Click("buttonPrev");
            Assert.Equal(0, Tracks.SelectedIndices[0]);
            // Previous restarts the 60 s track, so the position reads 0 before climbing to 1%,
            // which is 0.6 s.
            Assert.True(Forms.Pump(() => Percent == 0));
            Assert.True(Forms.Pump(() => Percent >= 1));
        }

        [Fact]
        public void TheVolumeSliderSetsThePlayerVolume()
        {
            Start(Disc("volume", 2000));
            TrackBar trackBar = Get<TrackBar>("trackBarVolume1");
            trackBar.Value = 40;
            // Setting Value does not raise Scroll, so the protected OnScroll is invoked to run the
            // form's handler as a drag would.
            typeof(TrackBar).GetMethod("OnScroll", Private).Invoke(trackBar, new object[] { EventArgs.Empty });

            float volume = 0;
            // The API object is a static field of Form1; stream 0 is the player whose volume the
            // slider sets.
            AudioDjStudioApiObj audioApi = (AudioDjStudioApiObj)typeof(Form1).GetField("m_audioAPI", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            audioApi.StreamVolumeLevelGet(0, ref volume, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            Assert.Equal(40f, volume);
        }

        [Fact]
        public void OpeningTheDoorEmptiesTheListAndClosingItRefillsIt()
        {
            string folder = Disc("door", 3000, 3000);
            Cover(folder, 32, 32);
            Start(folder);
            // Fetching the info loads the cover, so the test can show that opening the door clears
            // it.
            Click("buttonGetCddbInfo");
            Assert.True(Forms.Pump(() => Get<PictureBox>("pictureBox1").Image != null));

            Click("buttonOpenDoor");
            Assert.True(Forms.Pump(() => Tracks.Items.Count == 0 && Label("labelAuthor") == "Author: -"));
            Assert.Null(Get<PictureBox>("pictureBox1").Image);

            Click("buttonCloseDoor");
            Assert.True(Forms.Pump(() => Tracks.Items.Count == 2));
            Assert.Equal(Path.Combine(folder, "02 Track.wav"), Tracks.Items[1].SubItems[2].Text);
        }

        [Fact]
        public void CddbGivesTheAlbumInfoTheTrackTitlesAndACover()
        {
            string folder = Disc("cddb", 3000, 3000);
            // Album data is read as key=value lines; with it, the third column shows each file's
            // name without its extension.
            File.WriteAllText(Path.Combine(folder, "album.txt"), "artist=Some Artist\ntitle=Some Album\ngenre=Jazz\nyear=1999\n");
            Cover(folder, 48, 36);
            Start(folder);
            Click("buttonGetCddbInfo");

            Assert.True(Forms.Pump(() => Get<PictureBox>("pictureBox1").Image != null));
            Assert.Equal(new Size(48, 36), Get<PictureBox>("pictureBox1").Image.Size);
            Assert.Equal(new[] { "Author: Some Artist", "Album: Some Album", "Genre: Jazz", "Year: 1999" },
                         new[] { Label("labelAuthor"), Label("labelAlbum"), Label("labelGenre"), Label("labelYear") });
            Assert.Equal(new[] { "01 Track", "02 Track" }, new[] { Tracks.Items[0].SubItems[2].Text, Tracks.Items[1].SubItems[2].Text });
        }

        // Nor has it a cover: no picture comes.
        [Fact]
        public void WithoutAnAlbumFileTheAlbumInfoComesFromTheFolderName()
        {
            // The folder name is split at " - " into author and album; genre stays empty and the
            // year is "Not available".
            Start(Disc("Some Band - Some Album", 3000));
            Click("buttonGetCddbInfo");

            Assert.True(Forms.Pump(() => Label("labelYear") != "Year: -"));
            Assert.Equal(new[] { "Author: Some Band", "Album: Some Album", "Genre: ", "Year: Not available" },
                         new[] { Label("labelAuthor"), Label("labelAlbum"), Label("labelGenre"), Label("labelYear") });
            // No picture appears during a 500 ms wait.
            Assert.False(Forms.Pump(() => Get<PictureBox>("pictureBox1").Image != null, 500));
            Assert.Empty(m_messages);
        }

        [Fact]
        public void WithoutTheFolderSettingThereIsNoCdDriveAndTheProgramCloses()
        {
            Start(null);
            // Without a drive the form closes while starting, and the only message shown is the
            // one below.
            Assert.True(m_form.IsDisposed);
            Assert.Equal(new[] { "No CD drive available, cannot continue" }, m_messages.ToArray());
        }

        [Fact]
        public void WithoutTheFolderTheDriveIsNotReadyAndCddbHasNoInfo()
        {
            // A folder that does not exist makes the drive not ready: the list stays empty, and a
            // later CDDB request adds a second message.
            Start(Path.Combine(Root, "missing"));
            Assert.Equal(new[] { "CD drive not ready" }, m_messages.ToArray());
            Assert.Empty(Tracks.Items);

            Click("buttonGetCddbInfo");
            Assert.True(Forms.Pump(() => m_messages.Count == 2));
            Assert.Equal("Cannot actually retrieve CDDB info or CDDB info not available for this specific CD", m_messages[1]);
        }
    }
}
