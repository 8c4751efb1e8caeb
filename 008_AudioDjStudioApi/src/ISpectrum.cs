/*
 * Declares a per-player spectrum display. It can attach to an existing window (Create, SetHwnd) or
 * create one at a rectangle inside a parent (CreateNew). Bands, zoom, peaks, scale, colours and a
 * background picture are then tuned through methods that each take the player index first.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("2BFA6987-8A77-43D4-B518-67EF6753C174")]
    public interface ISpectrum
    {
        enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget);

        enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent,
                                 int nLeft, int nTop, int nWidth, int nHeight);

        enumErrorCodes SetHwnd(Int16 nPlayerIndex, IntPtr hWndTarget);

        enumErrorCodes Show(Int16 nPlayerIndex, bool bShow);

        enumErrorCodes SetNumberOfBands(Int16 nPlayerIndex, Int16 nBands);

        /// <summary>
        /// These accessors are plain get_/set_ methods with the player index as their first
        /// argument, so each player has its own values.
        /// </summary>
        Int16 get_ZoomPerc(Int16 nPlayerIndex);

        void set_ZoomPerc(Int16 nPlayerIndex, short nZoomPerc);

        short get_BandsWidth(Int16 nPlayerIndex);

        void set_BandsWidth(Int16 nPlayerIndex, Int16 nBandsWidth);

        bool get_HasPeaks(Int16 nPlayerIndex);

        void set_HasPeaks(Int16 nPlayerIndex, bool bHasPeaks);

        bool get_UseLogarithmic(Int16 nPlayerIndex);

        void set_UseLogarithmic(Int16 nPlayerIndex, bool bUseUseLogarithmic);

        /// <summary>
        /// Colours are System.Drawing.Color values.
        /// </summary>
        Color get_ColorBackground(Int16 nPlayerIndex);

        void set_ColorBackground(Int16 nPlayerIndex, Color color);

        Color get_ColorBands(Int16 nPlayerIndex);

        void set_ColorBands(Int16 nPlayerIndex, Color color);

        Color get_ColorPeaks(Int16 nPlayerIndex);

        void set_ColorPeaks(Int16 nPlayerIndex, Color color);

        enumErrorCodes SetBackPictureFromFile(Int16 nPlayerIndex, String strPathname);

        enumErrorCodes SetBackPictureFromHandle(Int16 nPlayerIndex, IntPtr hBitmap);

        /// <summary>
        /// The caller owns the memory behind tableValues and passes its length in nTableLength.
        /// </summary>
        enumErrorCodes GetTable(Int16 nPlayerIndex, IntPtr tableValues, int nTableLength);

        /// <summary>
        /// Only resizes; ISpectrumEnh adds Move for a full rectangle.
        /// </summary>
        enumErrorCodes Resize(Int16 nPlayerIndex, Int32 nWidth, Int32 nHeight);
    }
}
