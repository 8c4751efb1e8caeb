/*
 * Defines the COM contract for a video mixer window that places player outputs and an
 * on-screen-display layer of items (bitmaps, picture files or buffers, plain and outlined text,
 * rectangles). Create returns the int mixer id that every other call takes first. Each OSDItem*Add
 * returns an int item id, which the matching Change, Move, Show, alpha, Z-order and Remove calls
 * use. Players are addressed by Int16 index within a mixer. Positions and sizes pass as float
 * values, either as left, top, right, bottom rectangles or as left and top positions.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [GuidAttribute("BF9315A3-0AA0-4FCE-9453-CE7C70D0155A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVideoMixer
    {
        enumErrorCodes BackgroundColorSet(int nMixerUniqueId, System.Drawing.Color colorBackground);
        /// <summary>
        /// The returned int is the nMixerUniqueId for all later calls, and Destroy takes the same
        /// value.
        /// </summary>
        int Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, System.Drawing.Color colorBackground);
        enumErrorCodes Destroy(int nMixerUniqueId);
        enumErrorCodes GetHWND(int nMixerUniqueId, ref IntPtr hWnd);
        enumErrorCodes Move(int nMixerUniqueId, int nLeft, int nTop, int nWidth, int nHeight);
        enumErrorCodes OSDBackgroundBitmapSet(int nMixerUniqueId, IntPtr hBitmap, bool bKeepAspectRatio);
        enumErrorCodes OSDBackgroundPictureFileSet(int nMixerUniqueId, string strPathname, bool bKeepAspectRatio);
        enumErrorCodes OSDEnable(int nMixerUniqueId, bool bEnable, bool bZoomContentsOnResize);
        bool OSDIsEnabled(int nMixerUniqueId);
        /// <summary>
        /// Item alpha is Int16 here, while PlayerAlphaGet and PlayerAlphaSet use int, so the two
        /// need different variable types.
        /// </summary>
        enumErrorCodes OSDItemAlphaGet(int nMixerUniqueId, int nItemUniqueId, ref Int16 nAlpha);
        enumErrorCodes OSDItemAlphaSet(int nMixerUniqueId, int nItemUniqueId, Int16 nAlpha);
        /// <summary>
        /// Every OSDItem*Add member shares the alpha, Z-order and initial visibility parameters and
        /// returns the new item's id directly rather than a status.
        /// </summary>
        int OSDItemBitmapAdd(int nMixerUniqueId, IntPtr hBitmap, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow);
        enumErrorCodes OSDItemBitmapChange(int nMixerUniqueId, int nItemUniqueId, IntPtr hBitmap);
        /// <summary>
        /// The bitmap handle and original size come back through ref parameters, and nResizeWidth
        /// and nResizeHeight are inputs that ask for the bitmap at another size.
        /// </summary>
        enumErrorCodes OSDItemBitmapGet(int nMixerUniqueId, int nItemUniqueId, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);
        enumErrorCodes OSDItemChangeAlignment(int nMixerUniqueId, int nItemUniqueId, enumRectAlignment nAlignment);
        enumErrorCodes OSDItemIsOnVisibleArea(int nMixerUniqueId, int nItemUniqueId, ref bool bIsVisible);
        enumErrorCodes OSDItemMove(int nMixerUniqueId, int nItemUniqueId, float fLeftPos, float fTopPos);
        enumErrorCodes OSDItemMovementSet(int nMixerUniqueId, int nItemUniqueId, enumOSDAutoMoveDirection nDirection, Int16 nSpeedInPixPerSec);
        enumErrorCodes OSDItemNormalizedRectGet(int nMixerUniqueId, int nItemUniqueId, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom);
        /// <summary>
        /// The face name travels as its own string beside the ADJ_LOGFONT value, and the Change
        /// form takes the same font, colour, alignment and outline parameters as this Add.
        /// </summary>
        int OSDItemOutlineTextAdd(int nMixerUniqueId, string strText, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color colorText, System.Drawing.Color colorOutline, enumTextAlignment nAlignment, Int16 nOutlineWidth);
        enumErrorCodes OSDItemOutlineTextChange(int nMixerUniqueId, int nItemUniqueId, string strText, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color colorText, System.Drawing.Color colorOutline, enumTextAlignment nAlignment, Int16 nOutlineWidth);
        int OSDItemPictureFileAdd(int nMixerUniqueId, string strPathname, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow);
        enumErrorCodes OSDItemPictureFileChange(int nMixerUniqueId, int nItemUniqueId, string strPathname);
        /// <summary>
        /// pBuffer must point to nBufferLength readable bytes for the call. The Change form below
        /// takes the same pair.
        /// </summary>
        int OSDItemPictureMemoryAdd(int nMixerUniqueId, IntPtr pBuffer, int nBufferLength, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow);
        enumErrorCodes OSDItemPictureMemoryChange(int nMixerUniqueId, int nItemUniqueId, IntPtr pBuffer, int nBufferLength);
        int OSDItemRectangleAdd(int nMixerUniqueId, float fLeftPos, float fTopPos, float fWidth, float fHeight, Int16 nAlpha, int nZOrder, bool bShow, System.Drawing.Color color);
        enumErrorCodes OSDItemRectangleChange(int nMixerUniqueId, int nItemUniqueId, float fLeftPos, float fTopPos, float fWidth, float fHeight, System.Drawing.Color color);
        enumErrorCodes OSDItemRemove(int nMixerUniqueId, int nItemUniqueId);
        enumErrorCodes OSDItemScrollByPixels(int nMixerUniqueId, int nItemUniqueId, int xOffset, int yOffset);
        enumErrorCodes OSDItemShow(int nMixerUniqueId, int nItemUniqueId, bool bShow);
        int OSDItemTextAdd(int nMixerUniqueId, string strText, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color color, enumTextAlignment nAlignment);
        enumErrorCodes OSDItemTextChange(int nMixerUniqueId, int nItemUniqueId, string strText, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color color, enumTextAlignment nAlignment);
        enumErrorCodes OSDItemZOrderGet(int nMixerUniqueId, int nItemUniqueId, ref int nZOrder);
        enumErrorCodes OSDItemZOrderSet(int nMixerUniqueId, int nItemUniqueId, int nZOrder);
        System.Drawing.Color OSDKeyColorGet(int nMixerUniqueId);
        enumErrorCodes OSDKeyColorSet(int nMixerUniqueId, System.Drawing.Color colorKey);
        enumErrorCodes OSDNormalizedRectGet(int nMixerUniqueId, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom);
        enumErrorCodes OSDNormalizedRectSet(int nMixerUniqueId, float fLeft, float fTop, float fRight, float fBottom);
        enumErrorCodes PlayerAlphaGet(int nMixerUniqueId, Int16 nPlayerIndex, ref int nAlpha);
        enumErrorCodes PlayerAlphaSet(int nMixerUniqueId, Int16 nPlayerIndex, int nAlpha);
        enumErrorCodes PlayerNormalizedRectGet(int nMixerUniqueId, Int16 nPlayerIndex, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom);
        /// <summary>
        /// Player rectangles use the same four-float form as OSD rectangles, and
        /// PlayerNormalizedRectSetIdeal sets one without caller-supplied values.
        /// </summary>
        enumErrorCodes PlayerNormalizedRectSet(int nMixerUniqueId, Int16 nPlayerIndex, float fLeft, float fTop, float fRight, float fBottom);
        enumErrorCodes PlayerNormalizedRectSetIdeal(int nMixerUniqueId, Int16 nPlayerIndex);
        enumErrorCodes PlayerZOrderGet(int nMixerUniqueId, Int16 nPlayerIndex, ref int nZOrder);
        /// <summary>
        /// Players and OSD items each carry an int Z order with their own getter and setter.
        /// </summary>
        enumErrorCodes PlayerZOrderSet(int nMixerUniqueId, Int16 nPlayerIndex, int nZOrder);
        enumErrorCodes Reset(int nMixerUniqueId);
        /// <summary>
        /// nFormatParameter accompanies the chosen enumGraphicFormats value.
        /// </summary>
        enumErrorCodes ScreenshotSaveToFile(int nMixerUniqueId, string strPathname, enumGraphicFormats nFormat, int nFormatParameter);
        enumErrorCodes Show(int nMixerUniqueId, bool bShow);
    }
}
