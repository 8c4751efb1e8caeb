/*
 * Runs Form1 through the controls a user would touch and checks the results in the audio library's
 * mixer and OSD, reading the form's private fields by reflection. Each test gets a fresh form. The
 * constructor shows the form and waits until the mixer window it opens is visible. Dispose pumps
 * messages briefly and then closes the form. Message boxes raised meanwhile are closed by the
 * timer from Forms.CloseMessageBoxes and their texts collected, so tests can assert on errors
 * without blocking. Videos and pictures are written to the temp folder when needed; Avi builds a
 * header-only RIFF file from which the library learns a frame size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using Xunit;

namespace VideoMixer.Tests
{
    // Drives Form1 as Main creates it: the mixer window beside it, the OSD panel from its button.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Used for every reflection lookup; a misspelt name makes GetField return null, and the
        /// following GetValue throws.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Texts of the message boxes closed during a test, in the order they appeared.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        /// <summary>
        /// Disposed last in Dispose, after the form has closed.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_boxCloser;
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test starts with its own
        /// form.
        /// </summary>
        private readonly Form1 m_form = new Form1();

        public Form1Tests()
        {
            // Started before Show so that a box raised while the form starts cannot block the
            // test.
            m_boxCloser = Forms.CloseMessageBoxes(m_messages);
            m_form.Show();
            // The form opens the mixer window itself; waiting for it makes Mixer and MixerId
            // usable in every test.
            Forms.Pump(() => Mixer.Visible);
        }

        public void Dispose()
        {
            // A condition that is never true turns Pump into a plain wait that keeps the message
            // loop running, so pending work runs before the form closes.
            Forms.Pump(() => false, 100);
            m_form.Close();
            m_boxCloser.Dispose();
        }

        // An AVI file with only its header: one video stream of the given frame size, 10 s at 25 fps.
        private static string Avi(string name, int width, int height)
        {
            // Three chunk bodies are built from raw ints and then wrapped: avih is the main
            // header, strh the stream header and strf the stream format.
            MemoryStream avih = new MemoryStream(), strh = new MemoryStream(), strf = new MemoryStream();
            // 40000 microseconds per frame gives 25 fps, 250 total frames give 10 s, and one
            // stream is declared; width and height are the ninth and tenth values.
            Write(avih, 40000, 0, 0, 0x10, 250, 0, 1, 0, width, height, 0, 0, 0, 0);
            strh.Write(Encoding.ASCII.GetBytes("vidsDIB "), 0, 8);
            // After the vids type and handler, scale 1 and rate 25 give 25 frames per second, and
            // the length is 250 frames.
            Write(strh, 0, 0, 0, 1, 25, 0, 250, 0, 0, 0, 0, 0);
            // A 40-byte bitmap header; 1 | 24 << 16 packs one plane and 24 bits per pixel into the
            // two 16-bit fields.
            Write(strf, 40, width, height, 1 | 24 << 16, 0, 0, 0, 0, 0, 0);
            byte[] strl = List("strl", Chunk("strh", strh.ToArray()), Chunk("strf", strf.ToArray()));
            // The file holds the hdrl list and an empty movi list, so it has a readable header but
            // no frames.
            byte[] riff = Chunk("RIFF", Encoding.ASCII.GetBytes("AVI ").Concat(List("hdrl", Chunk("avih", avih.ToArray()), strl)).Concat(List("movi")).ToArray());
            // The name is fixed for each test, so a rerun overwrites the file, and the form's
            // label shows only this file name.
            string path = Path.Combine(Path.GetTempPath(), "adj-mixer-" + name + ".avi");
            File.WriteAllBytes(path, riff);
            return path;
        }

        /// <summary>
        /// Each value goes out as four bytes in the machine's byte order, through BitConverter.
        /// </summary>
        private static void Write(Stream s, params int[] values)
        {
            foreach (int v in values) s.Write(BitConverter.GetBytes(v), 0, 4);
        }

        /// <summary>
        /// A RIFF chunk: the id as ASCII, a four-byte body length, then the body.
        /// </summary>
        private static byte[] Chunk(string id, byte[] data)
        {
            return Encoding.ASCII.GetBytes(id).Concat(BitConverter.GetBytes(data.Length)).Concat(data).ToArray();
        }

        /// <summary>
        /// A LIST chunk whose body is the list type followed by the chunks; with no chunks, as for
        /// movi, the body is just the four-byte type.
        /// </summary>
        private static byte[] List(string type, params byte[][] chunks)
        {
            return Chunk("LIST", Encoding.ASCII.GetBytes(type).Concat(chunks.SelectMany(c => c)).ToArray());
        }

        /// <summary>
        /// Looks the field up on the runtime type of form, so inherited private fields are not
        /// found; a wrong T makes the cast throw.
        /// </summary>
        private static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Private).GetValue(form);
        }

        /// <summary>
        /// Each property reads the form's field on every access, so a value the form replaces later
        /// is seen by the next read.
        /// </summary>
        private AudioDjStudioApiObj Api => Get<AudioDjStudioApiObj>(m_form, "m_audioAPI");
        private int MixerId => Get<int>(m_form, "m_nMixerUniqueID");
        private short PlayerA => Get<short>(m_form, "Player_A");
        private short PlayerB => Get<short>(m_form, "Player_B");
        private FormMixer Mixer => Get<FormMixer>(m_form, "m_formMixer");
        private FormOSD Osd => Get<FormOSD>(m_form, "m_formOSD");

        private void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Clicks the load button and answers the file dialog it opens with path.
        /// </summary>
        private void Load(string button, string path)
        {
            Forms.ClickWithModals(m_form, Get<Button>(m_form, button), Forms.ChooseFile(path));
        }

        /// <summary>
        /// Setting Value raises ValueChanged but not Scroll, so OnScroll is invoked to run the
        /// form's Scroll handler as a drag would.
        /// </summary>
        private void Scroll(object form, string name, int value)
        {
            TrackBar trackBar = Get<TrackBar>(form, name);
            trackBar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", Private).Invoke(trackBar, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Left, top, right and bottom of the player in the mixer, where 100 is the full width or
        /// height; a failing call fails the test.
        /// </summary>
        private float[] PlayerRect(short nPlayer)
        {
            float[] r = new float[4];
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Api.DisplayVideoMixer.PlayerNormalizedRectGet(MixerId, nPlayer, ref r[0], ref r[1], ref r[2], ref r[3]));
            return r;
        }

        private void OpenOsd()
        {
            Click(m_form, "buttonOSD");
            // The panel must be visible before its controls and fields are used.
            Assert.True(Forms.Pump(() => Osd.Visible));
        }

        // The colour of the picture preview the OSD panel shows.
        private Color Preview()
        {
            // The handle of the GDI bitmap the panel previews; the test requires one to have been
            // made.
            IntPtr hBitmap = Get<IntPtr>(Osd, "m_hBitmapPicture");
            Assert.NotEqual(IntPtr.Zero, hBitmap);
            // The sampled pixel is the one at the centre of the preview.
            using (Bitmap bitmap = (Bitmap)Image.FromHbitmap(hBitmap))
                return bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
        }

        private short Alpha(string item)
        {
            // The result code is asserted first, so the -1 start value is never returned after a
            // failed call.
            short nAlpha = -1;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Api.DisplayVideoMixer.OSDItemAlphaGet(MixerId, Get<int>(Osd, item), ref nAlpha));
            return nAlpha;
        }

        [Fact]
        public void TheStartShowsTheMixerWindowWithBothPlayersAttached()
        {
            IntPtr hWnd = IntPtr.Zero;
            // The mixer draws into the mixer window's handle, and both players fill it from 0,0 to
            // 100,100.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, Api.DisplayVideoMixer.GetHWND(MixerId, ref hWnd));
            Assert.Equal(Mixer.Handle, hWnd);
            Assert.Equal(new float[] { 0, 0, 100, 100 }, PlayerRect(PlayerA));
            Assert.Equal(new float[] { 0, 0, 100, 100 }, PlayerRect(PlayerB));
        }

        [Fact]
        public void EachPlayerLoadsPlaysAndStopsItsVideo()
        {
            Load("buttonLoadA", Avi("a", 640, 360));
            Load("buttonLoadB", Avi("b", 320, 240));
            // The labels show only the file name, not the temp path.
            Assert.Equal("Player A: adj-mixer-a.avi", Get<Label>(m_form, "labelFileA").Text);
            Assert.Equal("Player B: adj-mixer-b.avi", Get<Label>(m_form, "labelFileB").Text);

            // Playing B leaves A idle, and stopping B leaves A playing: each button acts on its
            // own player only.
            Click(m_form, "buttonPlayB");
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, Api.GetPlayerStatus(PlayerB));
            Assert.NotEqual(enumPlayerStatus.PLAYER_STATUS_PLAYING, Api.GetPlayerStatus(PlayerA));
            Click(m_form, "buttonPlayA");
            Click(m_form, "buttonStopB");
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, Api.GetPlayerStatus(PlayerA));
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, Api.GetPlayerStatus(PlayerB));
        }

        [Fact]
        public void AFileThatIsNotAVideoIsReported()
        {
            // A text file with an .avi name; the extension alone does not let it load.
            string path = Path.Combine(Path.GetTempPath(), "adj-mixer-text.avi");
            File.WriteAllText(path, "not a video");
            Load("buttonLoadA", path);
            // The failure is reported in a message box, which the timer closes and m_messages
            // records.
            Assert.True(Forms.Pump(() => m_messages.Count > 0));
            Assert.StartsWith("Cannot load file", m_messages[0]);
            Assert.Equal("Player A: no video", Get<Label>(m_form, "labelFileA").Text);
        }

        [Fact]
        public void KeepingTheAspectRatioFitsEachVideoAndFollowsTheMixerWindowsSize()
        {
            // 640 by 320 is 2:1. In a 400 by 400 mixer the fitted picture is 400 by 200, centred,
            // leaving 100 px bars (25 %) above and below: 0,25 to 100,75.
            Load("buttonLoadA", Avi("wide", 640, 320));
            Get<CheckBox>(m_form, "checkBoxKeepAspectRatio").Checked = true;
            Mixer.ClientSize = new Size(400, 400);
            // The new fit shows up only after messages are processed, so the test waits for the
            // top edge to move.
            Forms.Pump(() => PlayerRect(PlayerA)[1] > 0);
            Assert.Equal(new float[] { 0, 25, 100, 75 }, PlayerRect(PlayerA));
            // No video in player B: its size is not known, it fills the mixer.
            Assert.Equal(new float[] { 0, 0, 100, 100 }, PlayerRect(PlayerB));

            // In 800 by 200 the 2:1 picture is 400 by 200, leaving 200 px (25 %) on each side:
            // 25,0 to 75,100.
            Mixer.ClientSize = new Size(800, 200);
            Forms.Pump(() => PlayerRect(PlayerA)[0] > 0);
            Assert.Equal(new float[] { 25, 0, 75, 100 }, PlayerRect(PlayerA));

            // Unchecking restores the full rectangle at once, without any pumping.
            Get<CheckBox>(m_form, "checkBoxKeepAspectRatio").Checked = false;
            Assert.Equal(new float[] { 0, 0, 100, 100 }, PlayerRect(PlayerA));
        }

        [Fact]
        public void TheOsdPanelEnablesTheDisplayAndOpensAgainAfterClose()
        {
            OpenOsd();
            CheckBox enable = Get<CheckBox>(Osd, "checkBoxEnable");
            enable.Checked = true;
            Assert.True(Api.DisplayVideoMixer.OSDIsEnabled(MixerId));
            enable.Checked = false;
            Assert.False(Api.DisplayVideoMixer.OSDIsEnabled(MixerId));

            // The text item's id is noted to show that reopening keeps the same item; the
            // rectangle item then still reports alpha 60.
            int nText = Get<int>(Osd, "m_TextUniqueId");
            Click(Osd, "buttonClose");
            Assert.False(Osd.Visible);
            OpenOsd();
            Assert.Equal(nText, Get<int>(Osd, "m_TextUniqueId"));
            Assert.Equal(60, Alpha("m_RectUniqueId"));
        }

        [Fact]
        public void ThePictureButtonsStepThroughTheResourcePicturesAndAFilesPictureIsPreviewed()
        {
            OpenOsd();
            // Next from white gives grey, and Prev twice from grey gives black, so Prev from the
            // first resource picture wraps to the last, which is black.
            Assert.Equal(Color.White.ToArgb(), Preview().ToArgb());
            Click(Osd, "buttonNextPicture");
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), Preview().ToArgb());
            Click(Osd, "buttonPrevPicture");
            Click(Osd, "buttonPrevPicture");
            Assert.Equal(Color.Black.ToArgb(), Preview().ToArgb());

            string path = Path.Combine(Path.GetTempPath(), "adj-mixer-red.png");
            // A 40 by 30 all-red PNG to load as a file picture.
            using (Bitmap red = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                red.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The dialog is given 1.5 s of message pumping before the file is chosen in it.
            Forms.ClickWithModals(Osd, Get<Button>(Osd, "buttonLoadPicture"), dialog => { Forms.Pump(() => false, 1500); Forms.ChooseFile(path)(dialog); });
            Assert.Equal(Color.Red.ToArgb(), Preview().ToArgb());
            // Next from a file picture goes back to the first resource picture, white.
            Click(Osd, "buttonNextPicture");
            Assert.Equal(Color.White.ToArgb(), Preview().ToArgb());
        }

        [Fact]
        public void TheTransparencySlidersSetEachItemsAlpha()
        {
            OpenOsd();
            // Each slider's value becomes its item's alpha unchanged.
            Scroll(Osd, "trackBarBitmapTransparency", 30);
            Scroll(Osd, "trackBarTextTransparency", 45);
            Scroll(Osd, "trackBarRectTransparency", 80);
            Assert.Equal(30, Alpha("m_BitmapUniqueId"));
            Assert.Equal(45, Alpha("m_TextUniqueId"));
            Assert.Equal(80, Alpha("m_RectUniqueId"));
        }

        [Fact]
        public void TheAreaSlidersMoveOneEdgeOfTheOsdArea()
        {
            OpenOsd();
            // Each slider moves only its own edge; the other edges stay at 0 and 100.
            Scroll(Osd, "trackBarLeft1", 10);
            Scroll(Osd, "trackBarBottom1", 70);
            float l = 0, t = 0, r = 0, b = 0;
            Api.DisplayVideoMixer.OSDNormalizedRectGet(MixerId, ref l, ref t, ref r, ref b);
            Assert.Equal(new float[] { 10, 0, 100, 70 }, new[] { l, t, r, b });
        }

        [Fact]
        public void ANewFontIsAppliedToTheTextWithoutError()
        {
            OpenOsd();
            // The font dialog is accepted with OK as it opens; captions are compared without the &
            // mnemonic mark.
            Forms.ClickWithModals(Osd, Get<Button>(Osd, "buttonChangeFont"),
                dialog => Forms.All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick());
            // Waits a short while so that an error box has time to appear, then asserts none did.
            Forms.Pump(() => m_messages.Count > 0, 300);
            Assert.Empty(m_messages);
            Assert.NotNull(Get<string>(Osd, "m_strFacename"));
        }

        // Picks the colour in the colour dialog that the button opens, and returns the colour of
        // the item's preview from the mixer.
        private Color PickColor(string button, Color color, string item)
        {
            // The colour is set on the panel's colorDialog1 while its dialog is open, and OK then
            // accepts it.
            Forms.ClickWithModals(Osd, Get<Button>(Osd, button), dialog =>
            {
                Get<ColorDialog>(Osd, "colorDialog1").Color = color;
                Forms.All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick();
            });
            IntPtr hBitmap = IntPtr.Zero;
            int w = 0, h = 0;
            // The item is rendered into a 4 by 4 bitmap, and its top-left pixel is returned.
            Api.DisplayVideoMixer.OSDItemBitmapGet(MixerId, Get<int>(Osd, item), ref hBitmap, ref w, ref h, 4, 4);
            using (Bitmap bitmap = (Bitmap)Image.FromHbitmap(hBitmap))
                return bitmap.GetPixel(0, 0);
        }

        [Fact]
        public void TheColourButtonsSetTheTextRectangleAndKeyColours()
        {
            OpenOsd();
            Assert.Equal(Color.Blue.ToArgb(), PickColor("buttonChangeColor", Color.Blue, "m_TextUniqueId").ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), PickColor("buttonChangeRectColor", Color.Yellow, "m_RectUniqueId").ToArgb());
            // The key colour belongs to the mixer's OSD as a whole, so the pixel returned is
            // ignored and OSDKeyColorGet is checked instead.
            PickColor("buttonKeyColor", Color.Magenta, "m_RectUniqueId");
            Assert.Equal(Color.Magenta.ToArgb(), Api.DisplayVideoMixer.OSDKeyColorGet(MixerId).ToArgb());
        }
    }
}
