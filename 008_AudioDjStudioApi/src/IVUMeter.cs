/*
 * Defines the COM contract for per-player VU meters: each call names a player by Int16 index. The
 * get_ and set_ pairs read and write the meter's band mode, colours, peaks and zoom, with setters
 * returning void and so reporting no status. A meter is either attached to an existing window
 * through Create and SetHwnd or placed under a parent with explicit geometry through CreateNew.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [GuidAttribute("B67CBB0A-9ABA-4C5D-B2DB-A8A4298E50FD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVUMeter
    {
        enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget);
        enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight);
        enumVuBandsMode get_BandType(Int16 nPlayerIndex);
        System.Drawing.Color get_ColorBackground(Int16 nPlayerIndex);
        System.Drawing.Color get_ColorBands(Int16 nPlayerIndex);
        System.Drawing.Color get_ColorPeaks(Int16 nPlayerIndex);
        bool get_HasPeaks(Int16 nPlayerIndex);
        /// <summary>
        /// Zoom is an Int16 percentage, read and written by the get_ZoomPerc and set_ZoomPerc pair.
        /// </summary>
        Int16 get_ZoomPerc(Int16 nPlayerIndex);
        enumErrorCodes KeepCountOfVolume(Int16 nPlayerIndex, bool bKeepCountOfVolume);
        enumErrorCodes Resize(Int16 nPlayerIndex, Int32 nWidth, Int32 nHeight);
        void set_BandType(Int16 nPlayerIndex, enumVuBandsMode nBandMode);
        void set_ColorBackground(Int16 nPlayerIndex, System.Drawing.Color color);
        void set_ColorBands(Int16 nPlayerIndex, System.Drawing.Color color);
        void set_ColorPeaks(Int16 nPlayerIndex, System.Drawing.Color color);
        void set_HasPeaks(Int16 nPlayerIndex, bool bHasPeaks);
        void set_ZoomPerc(Int16 nPlayerIndex, Int16 nZoomPerc);
        enumErrorCodes SetBackPictureFromFile(Int16 nPlayerIndex, string strPathname);
        enumErrorCodes SetBackPictureFromHandle(Int16 nPlayerIndex, IntPtr hBitmap);
        enumErrorCodes SetHwnd(Int16 nPlayerIndex, IntPtr hWndTarget);
        enumErrorCodes Show(Int16 nPlayerIndex, bool bShow);
    }
}
