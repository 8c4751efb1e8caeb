/*
 * Reads and changes one player's oscilloscope display settings and manages its feedback window,
 * all through the owning AudioDjStudioApiObj. Each public player index is first mapped with
 * GetInternalPlayerIndex. Getters fetch a fresh OSCILL_PARAMS_DESC through Config on every call.
 * Setters go through Change, which reads the current settings, runs a one-field update and writes
 * the result back with SetConfigFeedback. The window methods pass FBK_OSCILLOSCOPE, so the owner
 * acts only on this kind of feedback. Init must run before any other member.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("D8E55FC4-110C-4B40-9865-DE3FF432C850")]
    [ProgId("AudioDjStudioApi.Oscilloscope.4")]
    public class Oscilloscope: IOscilloscope
    {
        /// <summary>
        /// Set by Init. Every member dereferences it, so it must be attached first.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public Oscilloscope()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// The player's settings as the engine holds them now.
        /// </summary>
        private JalteBex.OSCILL_PARAMS_DESC Config(short nPlayerIndex)
        {
            // A new instance is filled on each call, so nothing is cached. Reading two properties
            // means two separate reads from the owner.
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            return tOscillStruct;
        }

        /// <summary>
        /// Read-modify-write, as in VUMeter: every other field keeps its value.
        /// </summary>
        private void Change(short nPlayerIndex, Action<JalteBex.OSCILL_PARAMS_DESC> change)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = Config(nPlayerIndex);
            // The update runs between the read and the write, so it applies to the settings just
            // read rather than to defaults.
            change(tOscillStruct);
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
        }

        /// <summary>
        /// Converts an engine color int through the owner's GetRGB. When GetRGB returns false the
        /// result is Color.Empty, which callers can detect with IsEmpty. Otherwise alpha is fixed
        /// at 255.
        /// </summary>
        private System.Drawing.Color ToColor(int nColor)
        {
            int nRed, nGreen, nBlue;
            if (this.m_djStudio.GetRGB(nColor, out nRed, out nGreen, out nBlue) == false)
                return System.Drawing.Color.Empty;
            return System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);
        }

        /// <summary>
        /// Each getter performs its own Config read, so the value reflects the engine at the moment
        /// of the call.
        /// </summary>
        public System.Drawing.Color get_ColorBackground(short nPlayerIndex) { return ToColor(Config(nPlayerIndex).colorBackground); }
        public System.Drawing.Color get_ColorLine(short nPlayerIndex) { return ToColor(Config(nPlayerIndex).colorLine); }
        public short get_LineWidth(short nPlayerIndex) { return Config(nPlayerIndex).nLineWidth; }
        /// <summary>
        /// The enum cast is not range-checked, so an engine code outside enumOscillType still comes
        /// back as its number.
        /// </summary>
        public enumOscillType get_Type(short nPlayerIndex) { return (enumOscillType)Config(nPlayerIndex).nType; }
        public short get_ZoomPerc(short nPlayerIndex) { return Config(nPlayerIndex).nZoomPerc; }

        /// <summary>
        /// Example: set_ColorLine(0, Color.Red) reads player 0's settings, replaces colorLine with
        /// ColorToInt(Red) and writes the settings back.
        /// </summary>
        public void set_ColorBackground(short nPlayerIndex, System.Drawing.Color color) { Change(nPlayerIndex, t => t.colorBackground = this.m_djStudio.ColorToInt(color)); }
        public void set_ColorLine(short nPlayerIndex, System.Drawing.Color color) { Change(nPlayerIndex, t => t.colorLine = this.m_djStudio.ColorToInt(color)); }
        public void set_LineWidth(short nPlayerIndex, short nLineWidth) { Change(nPlayerIndex, t => t.nLineWidth = nLineWidth); }
        public void set_Type(short nPlayerIndex, enumOscillType nType) { Change(nPlayerIndex, t => t.nType = (short)nType); }
        public void set_ZoomPerc(short nPlayerIndex, short nZoomPerc) { Change(nPlayerIndex, t => t.nZoomPerc = nZoomPerc); }

        /// <summary>
        /// Create attaches to an existing window, while CreateNew takes a parent window plus
        /// position and size. These window methods return the owner's result as is and assign no
        /// m_errorLast here.
        /// </summary>
        public enumErrorCodes Create(short nPlayerIndex, IntPtr hWndTarget)
        {
            return this.m_djStudio.CreateFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, hWndTarget);
        }

        public enumErrorCodes CreateNew(short nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return this.m_djStudio.CreateFeedbackEx(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, hWndParent, nLeft, nTop, nWidth, nHeight);
        }

        public enumErrorCodes Resize(short nPlayerIndex, int nWidth, int nHeight)
        {
            return this.m_djStudio.ResizeFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, nWidth, nHeight);
        }

        public enumErrorCodes Show(short nPlayerIndex, bool bShow)
        {
            return this.m_djStudio.ShowFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, bShow);
        }

        public enumErrorCodes SetHwnd(short nPlayerIndex, IntPtr hWndTarget)
        {
            return this.m_djStudio.SetFeedbackHwnd(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, hWndTarget);
        }

        public enumErrorCodes SetBackPictureFromFile(short nPlayerIndex, string strPathname)
        {
            // The pathname goes through CheckUnicodePathname with false, and the checked value
            // replaces the argument before use.
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);
            return this.m_djStudio.SetFeedbackBackPictureFromFile(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, strPathname);
        }

        public enumErrorCodes SetBackPictureFromHandle(short nPlayerIndex, IntPtr hBitmap)
        {
            return this.m_djStudio.SetFeedbackBackPictureFromHandle(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, hBitmap);
        }
    }
}
