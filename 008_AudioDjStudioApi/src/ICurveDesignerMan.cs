/*
 * Declares the control surface for curve designer windows. Create places a designer inside a
 * parent window and returns an int, and every other member takes that int back as
 * nDesignerUniqueId. Through that id a caller can move, show, refresh, restyle, set backgrounds
 * on, and read or write the two curve points of a designer, and finally destroy it. Point changes
 * made by the user are also reported through OnCurveDesignerPointsChange on the events interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing; // for COLOR

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("7F6EA85D-7518-4D7D-ABF6-57D2ED868D25")]
    public interface ICurveDesignerMan
    {
        /// <summary>
        /// colorParentBackColor is a System.Drawing.Color, which is why that namespace is imported.
        /// </summary>
        int Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorParentBackColor);
        enumErrorCodes Destroy(int nDesignerUniqueId);
        enumErrorCodes DisplayCurveType(int nDesignerUniqueId, enumVolumeCurves nCurveType);
        /// <summary>
        /// Both CURVE_DESIGNER_SETTINGS overloads are hidden from COM, so COM clients use only the
        /// JalteBex DLL-struct variants.
        /// </summary>
        [ComVisible(false)]
        enumErrorCodes GetGraphicalSettings(int nDesignerUniqueId, ref CURVE_DESIGNER_SETTINGS settings);
        enumErrorCodes GetGraphicalSettings(int nDesignerUniqueId, ref JalteBex.CURVE_DESIGNER_SETTINGS_DLL settings);
        enumErrorCodes GetPoints(int nDesignerUniqueId, ref Int16 nLeftX, ref Int16 nLeftY, ref Int16 nRightX, ref Int16 nRightY);
        enumErrorCodes Move(int nDesignerUniqueId, int nLeft, int nTop, int nWidth, int nHeight);
        enumErrorCodes Refresh(int nDesignerUniqueId);
        enumErrorCodes SetBackPictureFromFile(int nDesignerUniqueId, string strPathname, enumBitmapModes nMode);
        enumErrorCodes SetBackPictureFromHandle(int nDesignerUniqueId, IntPtr hBitmap, enumBitmapModes nMode);
        /// <summary>
        /// This overload takes the settings by value, while the COM-visible variant below takes its
        /// struct by ref.
        /// </summary>
        [ComVisible(false)]
        enumErrorCodes SetGraphicalSettings(int nDesignerUniqueId, CURVE_DESIGNER_SETTINGS settings);
        enumErrorCodes SetGraphicalSettings(int nDesignerUniqueId, ref JalteBex.CURVE_DESIGNER_SETTINGS_DLL settings);
        enumErrorCodes SetPoints(int nDesignerUniqueId, Int16 nLeftX, Int16 nLeftY, Int16 nRightX, Int16 nRightY);
        enumErrorCodes Show(int nDesignerUniqueId, bool bShow);
        enumErrorCodes SetDisplayCurveType(int nDesignerUniqueId, enumVolumeCurves nCurveType);
        enumErrorCodes GetDisplayCurveType(int nDesignerUniqueId, ref enumVolumeCurves nCurveType, ref bool bPointsModified);
        enumErrorCodes ResetPoints(int nDesignerUniqueId);
    }
}
