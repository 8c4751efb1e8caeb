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
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public Oscilloscope()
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

        public System.Drawing.Color get_ColorBackground(short nPlayerIndex)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            int nRed, nGreen, nBlue;
            if (this.m_djStudio.GetRGB(tOscillStruct.colorBackground, out nRed, out nGreen, out nBlue) == false)
                return System.Drawing.Color.Empty;
            return System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);
        }

        public void set_ColorBackground(short nPlayerIndex, System.Drawing.Color color)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            tOscillStruct.colorBackground = this.m_djStudio.ColorToInt(color);
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
        }

        public System.Drawing.Color get_ColorLine(short nPlayerIndex)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            int nRed, nGreen, nBlue;
            if (this.m_djStudio.GetRGB(tOscillStruct.colorLine, out nRed, out nGreen, out nBlue) == false)
                return System.Drawing.Color.Empty;
            return System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);
        }

        public void set_ColorLine(short nPlayerIndex, System.Drawing.Color color)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            tOscillStruct.colorLine = this.m_djStudio.ColorToInt(color);
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
        }

        public short get_LineWidth(short nPlayerIndex)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            return tOscillStruct.nLineWidth;
        }

        public void set_LineWidth(short nPlayerIndex, short nValue)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            tOscillStruct.nLineWidth = nValue;
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
        }

        public enumOscillType get_Type(short nPlayerIndex)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            return (enumOscillType)tOscillStruct.nType;
        }

        public void set_Type(short nPlayerIndex, enumOscillType nValue)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            tOscillStruct.nType = (short)nValue;
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
        }

        public short get_ZoomPerc(short nPlayerIndex)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            return tOscillStruct.nZoomPerc;
        }

        public void set_ZoomPerc(short nPlayerIndex, short nValue)
        {
            JalteBex.OSCILL_PARAMS_DESC tOscillStruct = new JalteBex.OSCILL_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
            tOscillStruct.nZoomPerc = nValue;
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tOscillStruct);
        }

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
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);
            return this.m_djStudio.SetFeedbackBackPictureFromFile(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, strPathname);
        }

        public enumErrorCodes SetBackPictureFromHandle(short nPlayerIndex, IntPtr hBitmap)
        {
            return this.m_djStudio.SetFeedbackBackPictureFromHandle(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_OSCILLOSCOPE, hBitmap);
        }
    }
}
