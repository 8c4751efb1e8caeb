using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// COM-visible wrapper for one player's level-meter display. Every setter reads the whole
    /// configuration, changes one field and writes it all back.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("CE1D893E-E927-4521-8839-8334ABFDD016")]
    [ProgId("AudioDjStudioApi.VUMeter.4")]
    public class VUMeter: IVUMeter
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public VUMeter()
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
        /// Gets the background color of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <returns>The background color of the vu meter.</returns>
        public System.Drawing.Color get_ColorBackground(short nPlayerIndex)
        {
            // The configuration is fetched fresh on each call, so the value always reflects the
            // engine's current state.
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
            int nRed, nGreen, nBlue;
            System.Drawing.Color color;
            // When GetRGB cannot decode the stored value, Color.Empty is returned instead of a
            // colour. Callers can test IsEmpty.
            if(this.m_djStudio.GetRGB(tVuStruct.colorBackground, out nRed, out nGreen, out nBlue) == false)
                color = System.Drawing.Color.Empty;
            else
                color = System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);
            return color;
        }

        /// <summary>
        /// Sets the background color of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to set the
        /// vu meter background color.</param>
        /// <param name="color">The background color to use.</param>
        public void set_ColorBackground(short nPlayerIndex, System.Drawing.Color color)
        {
            // Read-modify-write: the full configuration is fetched first so the write-back
            // preserves every other field. Writing a freshly created structure would reset them.
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
            // Any alpha in the caller's colour is dropped if ColorToInt keeps only RGB, so the
            // getter returns 255.
            tVuStruct.colorBackground = this.m_djStudio.ColorToInt(color);
            // The player index is resolved again for the write and must match the index used for
            // the read.
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
        }

        /// <summary>
        /// Gets the peaks color of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <returns>The peaks color of the vu meter.</returns>
        public System.Drawing.Color get_ColorPeaks(short nPlayerIndex)
        {
            // The peaks colour is decoded the same way as the background colour.
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
            int nRed, nGreen, nBlue;
            System.Drawing.Color color;
            if(this.m_djStudio.GetRGB(tVuStruct.colorPeaks, out nRed, out nGreen, out nBlue) == false)
                color = System.Drawing.Color.Empty;
            else
                color = System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);
            return color;
        }

        /// <summary>
        /// Sets the peaks color of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to set the
        /// vu meter peaks color.</param>
        /// <param name="color">The peaks color to use.</param>
        public void set_ColorPeaks(short nPlayerIndex, System.Drawing.Color color)
        {
            // Read-modify-write, as in set_ColorBackground().
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
            tVuStruct.colorPeaks = this.m_djStudio.ColorToInt(color);
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
        }

        /// <summary>
        /// Gets the bands color of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <returns>The bands color of the vu meter.</returns>
        public System.Drawing.Color get_ColorBands(short nPlayerIndex)
        {
            // The bands colour is decoded the same way as the background colour.
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);

            int nRed, nGreen, nBlue;
            System.Drawing.Color color;
            if(this.m_djStudio.GetRGB(tVuStruct.colorBands, out nRed, out nGreen, out nBlue) == false)
                color = System.Drawing.Color.Empty;
            else
                color = System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);

            return color;
        }

        /// <summary>
        /// Sets the bands color of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to set the
        /// vu meter bands color.</param>
        /// <param name="color">The bands color to use.</param>
        public void set_ColorBands(short nPlayerIndex, System.Drawing.Color color)
        {
            // Read-modify-write, as in set_ColorBackground().
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
            tVuStruct.colorBands = this.m_djStudio.ColorToInt(color);
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
        }

        /// <summary>
        /// Gets the bands mode of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <returns>The bands mode of the vu meter.</returns>
        public enumVuBandsMode get_BandType(short nPlayerIndex)
        {
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
            // The raw short is cast to the enum without a range check. An unknown value comes back
            // as an undefined enum member.
            return (enumVuBandsMode)tVuStruct.nBandType;
        }

        /// <summary>
        /// Sets the bands mode of the vu meter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to set the
        /// vu meter band mode.</param>
        /// <param name="nBandMode">The bands mode to use.</param>
        public void set_BandType(short nPlayerIndex, enumVuBandsMode nBandMode)
        {
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);

            // The enum is narrowed to short to fit the engine structure.
            tVuStruct.nBandType = (short)nBandMode;
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
        }

        /// <summary>
        /// Gets if the peaks are shown or not.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <returns>True if they are shown, false otherwise.</returns>
        public bool get_HasPeaks(short nPlayerIndex)
        {
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);

            // Any non-zero value counts as shown.
            if (tVuStruct.bHasPeaks == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Sets if the peaks are shown or not.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to set the
        /// vu meter has peaks.</param>
        /// <param name="bHasPeaks">True if they are shown, false otherwise.</param>
        public void set_HasPeaks(short nPlayerIndex, bool bHasPeaks)
        {
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
            // Stored as 1 or 0 to fit the engine's short field.
            tVuStruct.bHasPeaks = (short)(bHasPeaks ? 1 : 0);
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
        }

        /// <summary>
        /// Gets the zooming size in percent.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <returns>The zooming size in percent used by the vu meter.</returns>
        public short get_ZoomPerc(short nPlayerIndex)
        {
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);

            // Returned as stored. 100 is the unscaled size.
            return tVuStruct.nZoomPerc;
        }

        /// <summary>
        /// Sets the zooming size in percent.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to set the
        /// vu meter zoom size.</param>
        /// <param name="nZoomPerc">The zoom percentage.</param>
        public void set_ZoomPerc(short nPlayerIndex, short nZoomPerc)
        {
            JalteBex.VU_PARAMS_DESC tVuStruct = new JalteBex.VU_PARAMS_DESC();
            this.m_djStudio.GetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);

            // The percentage is written without range checks. Any limit is enforced by the engine,
            // if at all.
            tVuStruct.nZoomPerc = nZoomPerc;
            this.m_djStudio.SetConfigFeedback(this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref tVuStruct);
        }

        /// <summary>
        /// Creates the vu meter inside an existing window.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <param name="hWndTarget">The handle of the target window.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes Create(short nPlayerIndex, IntPtr hWndTarget)
        {
            // Attaches the meter to an existing window. CreateNew() makes a new child window
            // instead.
            return this.m_djStudio.CreateFeedback(this.m_djStudio.GetInternalPlayerIndex(
                nPlayerIndex), enumFeedbacks.FBK_VUMETER, hWndTarget);
        }

        /// <summary>
        /// Creates a new vu meter window.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <param name="hWndParent">The parent handle of the new window.</param>
        /// <param name="nLeft">Left position of the window.</param>
        /// <param name="nTop">Top position of the window.</param>
        /// <param name="nWidth">Width of the window.</param>
        /// <param name="nHeight">Height position of the window.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes CreateNew(short nPlayerIndex, IntPtr hWndParent,
                                  int nLeft, int nTop, int nWidth, int nHeight)
        {
            // The position and size are in pixels relative to hWndParent, and the new window is
            // created as a child of it.
            return this.m_djStudio.CreateFeedbackEx(
                               this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_VUMETER, hWndParent, nLeft, 
                               nTop, nWidth, nHeight);
        }

        /// <summary>
        /// Resizes the vu meter window.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which the
        /// vu meter is resized.</param>
        /// <param name="nWidth">Width of the resize.</param>
        /// <param name="nHeight">Height position of the resize.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes Resize(short nPlayerIndex, int nWidth, int nHeight)
        {
            // The player ID here is computed by adding m_nFirstPlayerID directly, while the other
            // members in this class use GetInternalPlayerIndex. Both must stay equivalent.
            return this.m_djStudio.ResizeFeedback(
                               (short)(this.m_djStudio.m_nFirstPlayerID + nPlayerIndex), enumFeedbacks.FBK_VUMETER, 
                               nWidth, nHeight);
        }

        /// <summary>
        /// Shows or hides the vu meter window.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which the
        /// vu meter is to show/hide its window.</param>
        /// <param name="bShow">True to show the window, false otherwise.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes Show(short nPlayerIndex, bool bShow)
        {
            return this.m_djStudio.ShowFeedback(
                               this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_VUMETER, bShow);
        }

        /// <summary>
        /// Sets the hWnd of the vu meter window.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which the
        /// vu meter is setting the hWnd.</param>
        /// <param name="hWndTarget">The target hWnd.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes SetHwnd(short nPlayerIndex, IntPtr hWndTarget)
        {
            return this.m_djStudio.SetFeedbackHwnd(
                               this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_VUMETER, hWndTarget);
        }

        /// <summary>
        /// Sets the back picture from a file.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which the
        /// to set the picture.</param>
        /// <param name="strPathname">The Full Unicode path and name of the bitmap file.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes SetBackPictureFromFile(short nPlayerIndex, string strPathname)
        {
            // The path is normalised before the engine opens the bitmap.
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);

            return this.m_djStudio.SetFeedbackBackPictureFromFile(
                               (short)(this.m_djStudio.m_nFirstPlayerID + nPlayerIndex), enumFeedbacks.FBK_VUMETER, 
                               strPathname);
        }

        /// <summary>
        /// Sets the back picture from a handle.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which the
        /// to set the picture.</param>
        /// <param name="hBitmap">The hbitmap to use.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes SetBackPictureFromHandle(short nPlayerIndex, IntPtr hBitmap)
        {
            // The bitmap handle is forwarded as is and is not released here.
            return this.m_djStudio.SetFeedbackBackPictureFromHandle(
                                                          this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex), 
                                                          enumFeedbacks.FBK_VUMETER, hBitmap);
        }

        /// <summary>
        /// Sets if the vu meter will average the value out in very low volumes.
        /// The default is false. Call this method before you start the update process.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to edit the
        /// vu meter settings.</param>
        /// <param name="bKeepCountOfVolume">True to keep count of volume,
        /// false otherwise.</param>
        /// <returns>Any error encountered during the call.</returns>
        public enumErrorCodes KeepCountOfVolume(short nPlayerIndex, bool bKeepCountOfVolume)
        {
            // Should be set before metering begins. Unlike the other members, it goes straight to
            // the engine and records the result in m_errorLast.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VuMeterKeepCountOfVolume(
                                                       (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex),
                                                       bKeepCountOfVolume);
            return m_djStudio.m_errorLast;
        }
    }
}
