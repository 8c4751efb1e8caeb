/*
 * Exposes a player's waveform display and analysis functions. Each method maps the caller's
 * nPlayerIndex with Index and forwards to m_djStudio: either to its feedback helpers with
 * enumFeedbacks.FBK_WAVEFORM, or to m_djStudio.DJ waveform calls. Results from the DJ calls pass
 * through Result, which records them in the shared m_djStudio.m_errorLast; the feedback helpers'
 * results are returned as they come. Display settings are read with GetConfig and written with
 * SetConfig, and each property accessor fetches the whole configuration first. Pathnames go
 * through CheckUnicodePathname, with true for the writing methods and false for the reading ones.
 * Init must run before any member is used.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM reaches these members only
    /// through IWaveform.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("8ECAAB7D-35AE-419E-948B-BAEC6AAE1F07")]
    [ProgId("AudioDjStudioApi.Waveform.4")]
    public class Waveform : IWaveform
    {
        /// <summary>
        /// Assigned by Init. Every member dereferences it, so any call made before Init throws
        /// NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public Waveform()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// Every public method sends the caller's index through here, so all player indexes are
        /// converted the same way before they reach m_djStudio.
        /// </summary>
        private short Index(short nPlayerIndex)
        {
            return this.m_djStudio.GetInternalPlayerIndex(nPlayerIndex);
        }

        /// <summary>
        /// Turns the short result of a DJ call into enumErrorCodes, records it as m_errorLast and
        /// returns that same value.
        /// </summary>
        private enumErrorCodes Result(short nError)
        {
            this.m_djStudio.m_errorLast = (enumErrorCodes)nError;
            return this.m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The player's waveform settings as the engine holds them.
        /// </summary>
        private JalteBex.WAVEFORM_DISPLAY_DESC GetConfig(short nPlayerIndex)
        {
            // Starts from a new descriptor, which GetConfigFeedback fills by ref.
            JalteBex.WAVEFORM_DISPLAY_DESC config = new JalteBex.WAVEFORM_DISPLAY_DESC();
            this.m_djStudio.GetConfigFeedback(Index(nPlayerIndex), ref config);
            return config;
        }

        /// <summary>
        /// Read-modify-write: change gets the whole configuration, so the other fields keep their values.
        /// </summary>
        private void SetConfig(short nPlayerIndex, Action<JalteBex.WAVEFORM_DISPLAY_DESC> change)
        {
            // Fetched fresh on every set, so the write starts from the values held at that moment
            // rather than from a cached copy.
            JalteBex.WAVEFORM_DISPLAY_DESC config = GetConfig(nPlayerIndex);
            change(config);
            // The index is mapped again through Index for the write.
            this.m_djStudio.SetConfigFeedback(Index(nPlayerIndex), ref config);
        }

        /// <summary>
        /// Turns an int colour from the configuration into a Color, splitting it into components
        /// with GetRGB.
        /// </summary>
        private System.Drawing.Color ToColor(int colorRGB)
        {
            int nRed, nGreen, nBlue;
            if (this.m_djStudio.GetRGB(colorRGB, out nRed, out nGreen, out nBlue) == false)
                return System.Drawing.Color.Empty;
            // Alpha is fixed at 255, so every colour returned here is fully opaque. The setters go
            // the other way with ColorToInt.
            return System.Drawing.Color.FromArgb(255, nRed, nGreen, nBlue);
        }

        /// <summary>
        /// Each getter reads the whole configuration and returns one field, converted to its public
        /// type.
        /// </summary>
        public System.Drawing.Color get_ColorBackground(short nPlayerIndex) { return ToColor(GetConfig(nPlayerIndex).colorBackground); }
        public void set_ColorBackground(short nPlayerIndex, System.Drawing.Color color) { SetConfig(nPlayerIndex, c => c.colorBackground = this.m_djStudio.ColorToInt(color)); }
        public System.Drawing.Color get_ColorLine(short nPlayerIndex) { return ToColor(GetConfig(nPlayerIndex).colorLine); }
        public void set_ColorLine(short nPlayerIndex, System.Drawing.Color color) { SetConfig(nPlayerIndex, c => c.colorLine = this.m_djStudio.ColorToInt(color)); }
        public enumWaveformRes get_Resolution(short nPlayerIndex) { return (enumWaveformRes)GetConfig(nPlayerIndex).nResolution; }
        public void set_Resolution(short nPlayerIndex, enumWaveformRes nResolution) { SetConfig(nPlayerIndex, c => c.nResolution = (short)nResolution); }
        public enumWaveformUpdateRes get_UpdateResolution(short nPlayerIndex) { return (enumWaveformUpdateRes)GetConfig(nPlayerIndex).nUpdateResolution; }
        public void set_UpdateResolution(short nPlayerIndex, enumWaveformUpdateRes nResolution) { SetConfig(nPlayerIndex, c => c.nUpdateResolution = (short)nResolution); }
        /// <summary>
        /// The flag is stored as a short: any nonzero value reads as true, and the setter writes 1
        /// or 0.
        /// </summary>
        public bool get_UseHalfColorForPeaks(short nPlayerIndex) { return GetConfig(nPlayerIndex).bUseHalfColorForPeaks != 0; }
        public void set_UseHalfColorForPeaks(short nPlayerIndex, bool bUseHalfColor) { SetConfig(nPlayerIndex, c => c.bUseHalfColorForPeaks = (short)(bUseHalfColor ? 1 : 0)); }
        /// <summary>
        /// nZoomPerc is passed through unchanged in both directions, with no range check here.
        /// </summary>
        public short get_ZoomPerc(short nPlayerIndex) { return GetConfig(nPlayerIndex).nZoomPerc; }
        public void set_ZoomPerc(short nPlayerIndex, short nZoomPerc) { SetConfig(nPlayerIndex, c => c.nZoomPerc = nZoomPerc); }

        public enumErrorCodes Create(short nPlayerIndex, IntPtr hWndTarget)
        {
            // Create hands over an existing target window. CreateNew instead passes a parent
            // handle plus left, top, width and height to CreateFeedbackEx.
            return this.m_djStudio.CreateFeedback(Index(nPlayerIndex), enumFeedbacks.FBK_WAVEFORM, hWndTarget);
        }

        public enumErrorCodes CreateNew(short nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return this.m_djStudio.CreateFeedbackEx(Index(nPlayerIndex), enumFeedbacks.FBK_WAVEFORM, hWndParent, nLeft, nTop, nWidth, nHeight);
        }

        public enumErrorCodes SetHwnd(short nPlayerIndex, IntPtr hWndTarget)
        {
            return this.m_djStudio.SetFeedbackHwnd(Index(nPlayerIndex), enumFeedbacks.FBK_WAVEFORM, hWndTarget);
        }

        public enumErrorCodes Show(short nPlayerIndex, bool bShow)
        {
            return this.m_djStudio.ShowFeedback(Index(nPlayerIndex), enumFeedbacks.FBK_WAVEFORM, bShow);
        }

        public enumErrorCodes Resize(short nPlayerIndex, int nWidth, int nHeight)
        {
            return this.m_djStudio.ResizeFeedback(Index(nPlayerIndex), enumFeedbacks.FBK_WAVEFORM, nWidth, nHeight);
        }

        public enumErrorCodes SetBackPictureFromFile(short nPlayerIndex, string strPathname)
        {
            // Passes false, as PeaksLoad does, while PeaksSave and the bitmap-file methods pass
            // true.
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);
            return this.m_djStudio.SetFeedbackBackPictureFromFile(Index(nPlayerIndex), enumFeedbacks.FBK_WAVEFORM, strPathname);
        }

        public enumErrorCodes SetBackPictureFromHandle(short nPlayerIndex, IntPtr hBitmap)
        {
            return this.m_djStudio.SetFeedbackBackPictureFromHandle(Index(nPlayerIndex), enumFeedbacks.FBK_WAVEFORM, hBitmap);
        }

        /// <summary>
        /// A negative width is an error code: it goes into m_errorLast and is returned as it is.
        /// </summary>
        public int BitmapViewGetWidth(short nPlayerIndex, int nStartPos, int nEndPos)
        {
            // Example: a result of 640 sets m_errorLast to ERR_NOERROR and returns 640. A result
            // of -3 sets m_errorLast to (enumErrorCodes)-3 and returns -3, so callers must check
            // the sign before using the value as a width. A result of 0 counts as success.
            int nWidth = this.m_djStudio.DJ.WaveformBitmapViewGetWidth(Index(nPlayerIndex), nStartPos, nEndPos);
            this.m_djStudio.m_errorLast = nWidth < 0 ? (enumErrorCodes)nWidth : enumErrorCodes.ERR_NOERROR;
            return nWidth;
        }

        public int GetBitmapViewWidth(short nPlayerIndex, int nStartPos, int nEndPos)
        {
            // Same operation under another name; it delegates, so the sign rule of
            // BitmapViewGetWidth applies here too.
            return BitmapViewGetWidth(nPlayerIndex, nStartPos, nEndPos);
        }

        public enumErrorCodes BitmapViewVerticalLineAdd(short nPlayerIndex, int nUniqueId, int nPosition, System.Drawing.Color color, enumWaveformLineModes nMode, int nWidth)
        {
            // The colour is converted with ColorToInt and nMode is sent as a short. nUniqueId is
            // an int here, while BitmapViewVerticalLineRemove takes it as a short.
            return Result(this.m_djStudio.DJ.WaveformBitmapViewVerticalLineAdd(Index(nPlayerIndex), nUniqueId, nPosition, this.m_djStudio.ColorToInt(color), (short)nMode, nWidth));
        }

        public enumErrorCodes BitmapViewVerticalLineRemove(short nPlayerIndex, short nUniqueId)
        {
            return Result(this.m_djStudio.DJ.WaveformBitmapViewVerticalLineRemove(Index(nPlayerIndex), nUniqueId));
        }

        public enumErrorCodes PeaksLoad(short nPlayerIndex, string strPathname)
        {
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);
            return Result(this.m_djStudio.DJ.WaveformPeaksLoad(Index(nPlayerIndex), strPathname));
        }

        public enumErrorCodes PeaksLoadFromMemory(short nPlayerIndex, IntPtr pBuffer, int nBufferLength)
        {
            // pBuffer and nBufferLength are passed straight through, and the caller keeps
            // ownership of that memory.
            return Result(this.m_djStudio.DJ.WaveformPeaksLoadFromMemory(Index(nPlayerIndex), pBuffer, nBufferLength));
        }

        public enumErrorCodes PeaksSave(short nPlayerIndex, string strPathname)
        {
            // Passes true here, as the other file-writing methods do.
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, true);
            return Result(this.m_djStudio.DJ.WaveformPeaksSave(Index(nPlayerIndex), strPathname));
        }

        public enumErrorCodes AnalyzeAbort(short nPlayerIndex)
        {
            return Result(this.m_djStudio.DJ.WaveformAnalyzeAbort(Index(nPlayerIndex)));
        }

        public enumErrorCodes AnalyzeFullSound(short nPlayerIndex, enumWaveformResolutions nResolution)
        {
            // nResolution is an enumWaveformResolutions value, a different enum from the
            // enumWaveformRes used by the Resolution property.
            return Result(this.m_djStudio.DJ.WaveformAnalyzeFullSound(Index(nPlayerIndex), (short)nResolution));
        }

        public IntPtr CreateMemoryBitmapView(short nPlayerIndex, int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformTypes nWaveformType)
        {
            // Delegates to BitmapViewSaveToMemory. Like that method, it returns the IntPtr as
            // given and leaves m_errorLast unchanged.
            return BitmapViewSaveToMemory(nPlayerIndex, nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, nWaveformType);
        }

        public enumErrorCodes CreateFileBitmapView(short nPlayerIndex, int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformTypes nWaveformType, string strPathname)
        {
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, true);
            return Result(this.m_djStudio.DJ.WaveformBitmapViewCreateFile(Index(nPlayerIndex), nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, (short)nWaveformType, strPathname));
        }

        public enumErrorCodes BitmapViewSaveToFile(short nPlayerIndex, int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformTypes nWaveformType, string strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, true);
            return Result(this.m_djStudio.DJ.WaveformBitmapViewSaveToFile(Index(nPlayerIndex), nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, (short)nWaveformType, strPathname, (short)nFormat, nFormatParameter));
        }

        public IntPtr BitmapViewSaveToMemory(short nPlayerIndex, int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformTypes nWaveformType)
        {
            // The IntPtr result is returned directly without passing through Result, so
            // m_errorLast is not written.
            return this.m_djStudio.DJ.WaveformBitmapViewSaveToMemory(Index(nPlayerIndex), nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, (short)nWaveformType);
        }

        public enumErrorCodes BitmapViewDrawToHdc(short nPlayerIndex, IntPtr hDC, int nPosLeft, int nPosTop, int nWidth, int nHeight, enumWaveformStereoModes nWaveformStereoMode, bool bUseHalfColorsForPeaks, bool bShowGraphicItems, int nStartPos, int nEndPos)
        {
            // nWaveformStereoMode is sent as a short. The two bool options and the nStartPos to
            // nEndPos range are passed unchanged.
            return Result(this.m_djStudio.DJ.WaveformBitmapViewDrawToHdc(Index(nPlayerIndex), hDC, nPosLeft, nPosTop, nWidth, nHeight, (short)nWaveformStereoMode, bUseHalfColorsForPeaks, bShowGraphicItems, nStartPos, nEndPos));
        }

        public enumErrorCodes PeaksBufferLengthGet(short nPlayerIndex, int nStartPos, int nEndPos, ref int nBufferLength)
        {
            // Takes the same nStartPos to nEndPos range as PeaksBufferGet and returns a length
            // through ref; the call's result is recorded by Result.
            return Result(this.m_djStudio.DJ.WaveformPeaksBufferLengthGet(Index(nPlayerIndex), nStartPos, nEndPos, ref nBufferLength));
        }

        public enumErrorCodes PeaksBufferGet(short nPlayerIndex, short nChannel, int nStartPos, int nEndPos, bool bValueInPerc, IntPtr pBufferMin, IntPtr pBufferMax, int nBufferLength)
        {
            // pBufferMin and pBufferMax are raw pointers handed on with nBufferLength. The caller
            // owns that memory and must keep it valid for the duration of the call.
            return Result(this.m_djStudio.DJ.WaveformPeaksBufferGet(Index(nPlayerIndex), nChannel, nStartPos, nEndPos, bValueInPerc, pBufferMin, pBufferMax, nBufferLength));
        }
    }
}
