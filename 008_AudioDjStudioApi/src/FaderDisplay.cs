using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see only the IFaderDisplay members. Registered COM
    /// clients bind to the Guid and ProgId, so changing either stops them finding the class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("DC6C08D3-EA60-45EF-9FC5-93DCC030F738")]
    [ProgId("AudioDjStudioApi.FaderDisplay.4")]
    public class FaderDisplay : IFaderDisplay
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// The engine's fader this display draws. Set by the owning object when it creates the
        /// fader (AudioDjStudioApiObj.PlaybackAndPlayList.cs).
        /// </summary>
        internal short m_nFaderID;

        /// <summary>
        /// COM activation needs this public parameterless constructor. An instance made this way
        /// has no owner until Init runs, and every other member would dereference null before then.
        /// </summary>
        public FaderDisplay()
        {
        }
        /// <summary>
        /// The owning object calls this once after construction and before any other member is
        /// used.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// The display's settings as the engine holds them for this fader.
        /// </summary>
        private JalteBex.FADER_DISPLAY_DESC GetConfig()
        {
            JalteBex.FADER_DISPLAY_DESC config = new JalteBex.FADER_DISPLAY_DESC();
            // Each property read makes a fresh engine query with nothing cached, so values changed
            // elsewhere show on the next read.
            this.m_djStudio.GetConfigFeedback(this.m_nFaderID, ref config);
            return config;
        }

        /// <summary>
        /// Read-modify-write: change gets the whole configuration, so the other fields keep their values.
        /// </summary>
        private void SetConfig(Action<JalteBex.FADER_DISPLAY_DESC> change)
        {
            JalteBex.FADER_DISPLAY_DESC config = GetConfig();
            change(config);
            this.m_djStudio.SetConfigFeedback(this.m_nFaderID, ref config);
        }

        private System.Drawing.Color ToColor(int colorRGB)
        {
            // Alpha is always 255 on the way out. If the engine value cannot be split, the result
            // is Color.Empty, which is not equal to black; test IsEmpty.
            int nRed, nGreen, nBlue;
            if (this.m_djStudio.GetRGB(colorRGB, out nRed, out nGreen, out nBlue) == false)
                return System.Drawing.Color.Empty;
            return System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);
        }

        public System.Drawing.Color ColorBackground
        {
            get { return ToColor(GetConfig().colorBackground); }
            // Every setter does a full read and write of the configuration, so setting five
            // colours costs five round trips.
            set { SetConfig(c => c.colorBackground = this.m_djStudio.ColorToInt(value)); }
        }

        public System.Drawing.Color ColorLineMixPoint
        {
            get { return ToColor(GetConfig().colorLineMixPoint); }
            set { SetConfig(c => c.colorLineMixPoint = this.m_djStudio.ColorToInt(value)); }
        }

        public System.Drawing.Color ColorLineSongEnd
        {
            get { return ToColor(GetConfig().colorLineSongEnd); }
            set { SetConfig(c => c.colorLineSongEnd = this.m_djStudio.ColorToInt(value)); }
        }

        public System.Drawing.Color ColorSongFadingIn
        {
            get { return ToColor(GetConfig().colorSongFadingIn); }
            set { SetConfig(c => c.colorSongFadingIn = this.m_djStudio.ColorToInt(value)); }
        }

        public System.Drawing.Color ColorSongFadingOut
        {
            get { return ToColor(GetConfig().colorSongFadingOut); }
            set { SetConfig(c => c.colorSongFadingOut = this.m_djStudio.ColorToInt(value)); }
        }

        public short WidthReferenceLines
        {
            get { return GetConfig().nWidthReferenceLines; }
            set { SetConfig(c => c.nWidthReferenceLines = value); }
        }

        public short WidthSongLines
        {
            get { return GetConfig().nWidthSongLines; }
            set { SetConfig(c => c.nWidthSongLines = value); }
        }

        /// <summary>
        /// The fader display goes through the fader's own ID, not a player index.
        /// </summary>
        public enumErrorCodes Create(IntPtr hWndTarget)
        {
            return this.m_djStudio.CreateFeedback(this.m_nFaderID, enumFeedbacks.FBK_FADERDISPLAY, hWndTarget);
        }

        public enumErrorCodes CreateNew(short nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            // Unlike every other member, this targets a player slot mapped through
            // GetInternalPlayerIndex rather than m_nFaderID.
            return this.m_djStudio.CreateFeedbackEx(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_FADERDISPLAY, hWndParent, nLeft, nTop, nWidth, nHeight);
        }

        public enumErrorCodes SetBackPictureFromFile(string strPathname)
        {
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);
            return this.m_djStudio.SetFeedbackBackPictureFromFile(this.m_nFaderID, enumFeedbacks.FBK_FADERDISPLAY, strPathname);
        }

        public enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap)
        {
            return this.m_djStudio.SetFeedbackBackPictureFromHandle(this.m_nFaderID, enumFeedbacks.FBK_FADERDISPLAY, hBitmap);
        }

        public enumErrorCodes SetHwnd(IntPtr hWndTarget)
        {
            return this.m_djStudio.SetFeedbackHwnd(this.m_nFaderID, enumFeedbacks.FBK_FADERDISPLAY, hWndTarget);
        }

        public enumErrorCodes Show(bool bShow)
        {
            return this.m_djStudio.ShowFeedback(this.m_nFaderID, enumFeedbacks.FBK_FADERDISPLAY, bShow);
        }
    }
}
