/*
 * Declares the COM contract for drawing and analysing a player's waveform. Layout state such as
 * colours, resolutions and zoom is exposed through explicit get_ and set_ methods keyed by player
 * index rather than through properties (short and Int16 are the same type). Views can be rendered
 * into a window, a memory bitmap, a file or a device context, and peak data can be saved, loaded
 * or copied out for a start and end range. Analysis is started with AnalyzeFullSound and can be
 * cut short with AnalyzeAbort.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("44AE2DD9-A966-4915-B21E-37AB926E924B")]
    public interface IWaveform
    {
        #region Waveform H-aligned line management
        /// <summary>
        /// Has the same parameter list and result type as GetBitmapViewWidth.
        /// </summary>
        int BitmapViewGetWidth(Int16 nPlayerIndex, int nStartPos, int nEndPos);
        /// <summary>
        /// The vertical line is placed by an Int32 position with its own colour, mode and width.
        /// Its unique ID is the key for later removal.
        /// </summary>
        enumErrorCodes BitmapViewVerticalLineAdd(Int16 nPlayerIndex, Int32 nUniqueId, Int32 nPosition, Color color, enumWaveformLineModes nMode, Int32 nWidth);
        enumErrorCodes BitmapViewVerticalLineRemove(Int16 nPlayerIndex, Int16 nUniqueId);
        #endregion
        #region Waveform Management
        #region basic layout management
        /// <summary>
        /// Create takes only a target window. CreateNew instead takes a parent window and a left,
        /// top, width, height rectangle.
        /// </summary>
        enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget);
        enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent, Int32 nLeft, Int32 nTop, Int32 nWidth, Int32 nHeight);
        enumErrorCodes SetHwnd(Int16 nPlayerIndex, IntPtr hWndTarget);
        enumErrorCodes Show(Int16 nPlayerIndex, bool bShow);
        Color get_ColorBackground(short nPlayerIndex);
        Color get_ColorLine(short nPlayerIndex);
        enumWaveformRes get_Resolution(short nPlayerIndex);
        enumWaveformUpdateRes get_UpdateResolution(short nPlayerIndex);
        bool get_UseHalfColorForPeaks(short nPlayerIndex);
        /// <summary>
        /// Zoom is an Int16 percentage read and written through get_ZoomPerc and set_ZoomPerc.
        /// </summary>
        short get_ZoomPerc(Int16 nPlayerIndex);
        Int32 GetBitmapViewWidth(Int16 nPlayerIndex, int nStartPos, int nEndPos);
        /// <summary>
        /// Peaks can be loaded from a path or a pointer and length, but are saved only to a path.
        /// </summary>
        enumErrorCodes PeaksLoad(Int16 nPlayerIndex, string strPathname);
        enumErrorCodes PeaksLoadFromMemory(Int16 nPlayerIndex, IntPtr pBuffer, int nBufferLength);
        enumErrorCodes PeaksSave(Int16 nPlayerIndex, string strPathname);
        enumErrorCodes Resize(Int16 nPlayerIndex, int nWidth, int nHeight);
        void set_ColorBackground(short nPlayerIndex, Color color);
        void set_ColorLine(short nPlayerIndex, Color color);
        void set_Resolution(Int16 nPlayerIndex, enumWaveformRes nResolution);
        void set_UpdateResolution(Int16 nPlayerIndex, enumWaveformUpdateRes nResolution);
        void set_UseHalfColorForPeaks(Int16 nPlayerIndex, bool bUseHalfColor);
        void set_ZoomPerc(Int16 nPlayerIndex, Int16 nZoomPerc);
        #endregion
        #region static background mode
        enumErrorCodes SetBackPictureFromFile(Int16 nPlayerIndex, string strPathname);
        enumErrorCodes SetBackPictureFromHandle(Int16 nPlayerIndex, IntPtr hBitmap);
        #endregion
        #region AudioTrack analysis
        enumErrorCodes AnalyzeAbort(Int16 nPlayerIndex);
        enumErrorCodes AnalyzeFullSound(Int16 nPlayerIndex, enumWaveformResolutions nResolution);
        #endregion
        #region Waveform Bitmap Preview management
        /// <summary>
        /// The four preview methods share start, end, width, height and waveform type. The memory
        /// ones return an IntPtr, and the file ones take a path, plus a graphic format and
        /// parameter for BitmapViewSaveToFile.
        /// </summary>
        IntPtr CreateMemoryBitmapView(Int16 nPlayerIndex, Int32 nStartPos, Int32 nEndPos, Int32 nBitmapWidth, Int32 nBitmapHeight, enumWaveformTypes nWaveformType);
        enumErrorCodes CreateFileBitmapView(Int16 nPlayerIndex, Int32 nStartPos, Int32 nEndPos, Int32 nBitmapWidth, Int32 nBitmapHeight, enumWaveformTypes nWaveformType, string strPathname);
        enumErrorCodes BitmapViewSaveToFile(Int16 nPlayerIndex, Int32 nStartPos, Int32 nEndPos, Int32 nBitmapWidth, Int32 nBitmapHeight, enumWaveformTypes nWaveformType, string strPathname, enumGraphicFormats nFormat, int nFormatParameter);
        IntPtr BitmapViewSaveToMemory(Int16 nPlayerIndex, Int32 nStartPos, Int32 nEndPos, Int32 nBitmapWidth, Int32 nBitmapHeight, enumWaveformTypes nWaveformType);
        /// <summary>
        /// Draws into a caller-owned device context at the given rectangle. Peak colouring and
        /// graphic items are set per call here rather than read from player state.
        /// </summary>
        enumErrorCodes BitmapViewDrawToHdc(Int16 nPlayerIndex, IntPtr hDC, int nPosLeft, int nPosTop, int nWidth, int nHeight, enumWaveformStereoModes nWaveformStereoMode, Boolean bUseHalfColorsForPeaks, Boolean bShowGraphicItems, int nStartPos, int nEndPos);
        #endregion
        #endregion
        #region waveform peaks buffer
        /// <summary>
        /// Reports a length through ref for the same start and end pair that PeaksBufferGet takes.
        /// </summary>
        enumErrorCodes PeaksBufferLengthGet(Int16 nPlayerIndex, int nStartPos, int nEndPos, ref Int32 nBufferLength);
        /// <summary>
        /// Copies one channel into two caller-supplied buffers, one for minima and one for maxima.
        /// nBufferLength counts items rather than bytes. bValueInPerc switches the value form.
        /// </summary>
        enumErrorCodes PeaksBufferGet(Int16 nPlayerIndex, Int16 nChannel, int nStartPos, int nEndPos, bool bValueInPerc, IntPtr pBufferMin, IntPtr pBufferMax, int nBufferLength /* number of items in the arrays */);
        #endregion
    }
}
