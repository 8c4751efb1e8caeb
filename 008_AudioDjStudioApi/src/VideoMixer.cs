/*
 * Wraps a set of video-mixer operations behind the COM-visible IVideoMixer interface by forwarding
 * each call to the DJ member of an owning AudioDjStudioApiObj. Init must run before any other
 * member, since every method dereferences that owner. Most methods cast the returned int to
 * enumErrorCodes, store it in the owner's m_errorLast and return it, so every wrapper sharing that
 * owner writes to the same last-error slot. Methods that add items, Create, and OSDKeyColorGet
 * return their int unchanged instead and leave m_errorLast as the previous call left it. Before
 * forwarding, colours go through ColorToInt, player indexes through GetInternalPlayerIndex, enums
 * are narrowed to short, and fonts are copied by ToLogFontDll.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through IVideoMixer; the Guid and ProgId fix the identity the class is
    /// registered and created under.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("33ADDCAD-254C-43D9-9BC5-8CC53C0E45FB")]
    [ProgId("AudioDjStudioApi.VideoMixer.4")]
    public class VideoMixer : IVideoMixer
    {
        /// <summary>
        /// Stays null until Init runs, so any call made before Init throws NullReferenceException.
        /// The owner also holds m_errorLast, which these methods overwrite.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// A public parameterless constructor lets COM create the object from its ProgId; the owner
        /// is attached afterwards through Init.
        /// </summary>
        public VideoMixer()
        {
        }
        /// <summary>
        /// Calling Init again replaces the owner, and every later call then goes to the new owner's
        /// DJ and m_errorLast.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes BackgroundColorSet(int nMixerUniqueId, System.Drawing.Color colorBackground)
        {
            // The colour is converted with ColorToInt before forwarding. The int result is cast to
            // enumErrorCodes and stored before it is returned, so callers can read the status
            // either from the return value or later from the owner; the same pattern repeats in
            // the status-returning wrappers below.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerBackgroundColorSet(nMixerUniqueId, m_djStudio.ColorToInt(colorBackground));
            return m_djStudio.m_errorLast;
        }

        public int Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, System.Drawing.Color colorBackground)
        {
            // The int from DJ is returned as is and m_errorLast is not touched, so a status read
            // afterwards still belongs to the previous call.
            return m_djStudio.DJ.VideoMixerCreate(hWndParent, nLeft, nTop, nWidth, nHeight, m_djStudio.ColorToInt(colorBackground));
        }

        public enumErrorCodes Destroy(int nMixerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerDestroy(nMixerUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes GetHWND(int nMixerUniqueId, ref IntPtr hWnd)
        {
            // The window handle comes back through the ref parameter; the return value carries
            // only the status.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerGetHWND(nMixerUniqueId, ref hWnd);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Move(int nMixerUniqueId, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerMove(nMixerUniqueId, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDBackgroundBitmapSet(int nMixerUniqueId, IntPtr hBitmap, bool bKeepAspectRatio)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDBackgroundBitmapSet(nMixerUniqueId, hBitmap, bKeepAspectRatio);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDBackgroundPictureFileSet(int nMixerUniqueId, string strPathname, bool bKeepAspectRatio)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDBackgroundPictureFileSet(nMixerUniqueId, strPathname, bKeepAspectRatio);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDEnable(int nMixerUniqueId, bool bEnable, bool bZoomContentsOnResize)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDEnable(nMixerUniqueId, bEnable, bZoomContentsOnResize);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The status goes only into m_errorLast, never into the return value. bEnabled starts as
        /// false, so the method returns false unless the call writes true; check m_errorLast to
        /// tell a failed call from a disabled OSD.
        /// </summary>
        public bool OSDIsEnabled(int nMixerUniqueId)
        {
            bool bEnabled = false;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDIsEnabled(nMixerUniqueId, ref bEnabled);
            return bEnabled;
        }

        public enumErrorCodes OSDItemAlphaGet(int nMixerUniqueId, int nItemUniqueId, ref Int16 nAlpha)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemAlphaGet(nMixerUniqueId, nItemUniqueId, ref nAlpha);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemAlphaSet(int nMixerUniqueId, int nItemUniqueId, Int16 nAlpha)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemAlphaSet(nMixerUniqueId, nItemUniqueId, nAlpha);
            return m_djStudio.m_errorLast;
        }

        public int OSDItemBitmapAdd(int nMixerUniqueId, IntPtr hBitmap, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow)
        {
            // The int result is returned directly and m_errorLast is not updated. The same holds
            // for every other Add method here.
            return m_djStudio.DJ.VideoMixerOSDItemBitmapAdd(nMixerUniqueId, hBitmap, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }

        public enumErrorCodes OSDItemBitmapChange(int nMixerUniqueId, int nItemUniqueId, IntPtr hBitmap)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemBitmapChange(nMixerUniqueId, nItemUniqueId, hBitmap);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemBitmapGet(int nMixerUniqueId, int nItemUniqueId, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            // nResizeWidth and nResizeHeight are passed in, while the bitmap handle and the
            // original width and height come back through the ref parameters.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemBitmapGet(nMixerUniqueId, nItemUniqueId, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemChangeAlignment(int nMixerUniqueId, int nItemUniqueId, enumRectAlignment nAlignment)
        {
            // The enum is narrowed to short, so only alignment values that fit in 16 bits pass
            // through unchanged.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemChangeAlignment(nMixerUniqueId, nItemUniqueId, (short)nAlignment);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemIsOnVisibleArea(int nMixerUniqueId, int nItemUniqueId, ref bool bIsVisible)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemIsOnVisibleArea(nMixerUniqueId, nItemUniqueId, ref bIsVisible);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemMove(int nMixerUniqueId, int nItemUniqueId, float fLeftPos, float fTopPos)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemMove(nMixerUniqueId, nItemUniqueId, fLeftPos, fTopPos);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemMovementSet(int nMixerUniqueId, int nItemUniqueId, enumOSDAutoMoveDirection nDirection, Int16 nSpeedInPixPerSec)
        {
            // Both the direction and the speed travel as 16-bit values; the direction enum is
            // narrowed with a cast.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemMovementSet(nMixerUniqueId, nItemUniqueId, (short)nDirection, nSpeedInPixPerSec);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemNormalizedRectGet(int nMixerUniqueId, int nItemUniqueId, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            // The four rectangle edges are returned through the ref floats, and the status through
            // m_errorLast and the return value.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemNormalizedRectGet(nMixerUniqueId, nItemUniqueId, ref fLeft, ref fTop, ref fRight, ref fBottom);
            return m_djStudio.m_errorLast;
        }

        public int OSDItemOutlineTextAdd(int nMixerUniqueId, string strText, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color colorText, System.Drawing.Color colorOutline, enumTextAlignment nAlignment, Int16 nOutlineWidth)
        {
            // The public font struct is copied into a local JalteBex.ADJ_LOGFONT_DLL that is
            // passed by ref. Anything the call writes into it lands in that local, not in the
            // caller's LogFont. The face name does not travel in the struct; it goes separately as
            // strFacename.
            JalteBex.ADJ_LOGFONT_DLL logFont = ToLogFontDll(LogFont);
            // Both the text colour and the outline colour go through ColorToInt. The alignment
            // enum is narrowed to short, and the result is returned without updating m_errorLast.
            return m_djStudio.DJ.VideoMixerOSDItemOutlineTextAdd(nMixerUniqueId, strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref logFont, strFacename, m_djStudio.ColorToInt(colorText), m_djStudio.ColorToInt(colorOutline), (short)nAlignment, nOutlineWidth);
        }

        public enumErrorCodes OSDItemOutlineTextChange(int nMixerUniqueId, int nItemUniqueId, string strText, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color colorText, System.Drawing.Color colorOutline, enumTextAlignment nAlignment, Int16 nOutlineWidth)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = ToLogFontDll(LogFont);
            // The same font copy as in the add path, but here the status is stored in m_errorLast
            // before it is returned.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemOutlineTextChange(nMixerUniqueId, nItemUniqueId, strText, ref logFont, strFacename, m_djStudio.ColorToInt(colorText), m_djStudio.ColorToInt(colorOutline), (short)nAlignment, nOutlineWidth);
            return m_djStudio.m_errorLast;
        }

        public int OSDItemPictureFileAdd(int nMixerUniqueId, string strPathname, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow)
        {
            return m_djStudio.DJ.VideoMixerOSDItemPictureFileAdd(nMixerUniqueId, strPathname, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }

        public enumErrorCodes OSDItemPictureFileChange(int nMixerUniqueId, int nItemUniqueId, string strPathname)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemPictureFileChange(nMixerUniqueId, nItemUniqueId, strPathname);
            return m_djStudio.m_errorLast;
        }

        public int OSDItemPictureMemoryAdd(int nMixerUniqueId, IntPtr pBuffer, int nBufferLength, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow)
        {
            // This overload takes a raw pointer, and the caller must keep nBufferLength bytes
            // readable at pBuffer for the whole call. The byte[] overload further down builds such
            // a pointer by pinning.
            return m_djStudio.DJ.VideoMixerOSDItemPictureMemoryAdd(nMixerUniqueId, pBuffer, nBufferLength, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }

        public enumErrorCodes OSDItemPictureMemoryChange(int nMixerUniqueId, int nItemUniqueId, IntPtr pBuffer, int nBufferLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemPictureMemoryChange(nMixerUniqueId, nItemUniqueId, pBuffer, nBufferLength);
            return m_djStudio.m_errorLast;
        }

        public int OSDItemRectangleAdd(int nMixerUniqueId, float fLeftPos, float fTopPos, float fWidth, float fHeight, Int16 nAlpha, int nZOrder, bool bShow, System.Drawing.Color color)
        {
            // The rectangle's colour goes through ColorToInt; like the other Add methods, it
            // returns the int result directly.
            return m_djStudio.DJ.VideoMixerOSDItemRectangleAdd(nMixerUniqueId, fLeftPos, fTopPos, fWidth, fHeight, nAlpha, nZOrder, bShow, m_djStudio.ColorToInt(color));
        }

        public enumErrorCodes OSDItemRectangleChange(int nMixerUniqueId, int nItemUniqueId, float fLeftPos, float fTopPos, float fWidth, float fHeight, System.Drawing.Color color)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemRectangleChange(nMixerUniqueId, nItemUniqueId, fLeftPos, fTopPos, fWidth, fHeight, m_djStudio.ColorToInt(color));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemRemove(int nMixerUniqueId, int nItemUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemRemove(nMixerUniqueId, nItemUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemScrollByPixels(int nMixerUniqueId, int nItemUniqueId, int xOffset, int yOffset)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemScrollByPixels(nMixerUniqueId, nItemUniqueId, xOffset, yOffset);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemShow(int nMixerUniqueId, int nItemUniqueId, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemShow(nMixerUniqueId, nItemUniqueId, bShow);
            return m_djStudio.m_errorLast;
        }

        public int OSDItemTextAdd(int nMixerUniqueId, string strText, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color color, enumTextAlignment nAlignment)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = ToLogFontDll(LogFont);
            // Unlike the outline variant, this takes a single colour and no outline width; the
            // font is copied the same way through ToLogFontDll.
            return m_djStudio.DJ.VideoMixerOSDItemTextAdd(nMixerUniqueId, strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref logFont, strFacename, m_djStudio.ColorToInt(color), (short)nAlignment);
        }

        public enumErrorCodes OSDItemTextChange(int nMixerUniqueId, int nItemUniqueId, string strText, ADJ_LOGFONT LogFont, string strFacename, System.Drawing.Color color, enumTextAlignment nAlignment)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = ToLogFontDll(LogFont);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemTextChange(nMixerUniqueId, nItemUniqueId, strText, ref logFont, strFacename, m_djStudio.ColorToInt(color), (short)nAlignment);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemZOrderGet(int nMixerUniqueId, int nItemUniqueId, ref int nZOrder)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemZOrderGet(nMixerUniqueId, nItemUniqueId, ref nZOrder);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemZOrderSet(int nMixerUniqueId, int nItemUniqueId, int nZOrder)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDItemZOrderSet(nMixerUniqueId, nItemUniqueId, nZOrder);
            return m_djStudio.m_errorLast;
        }

        public System.Drawing.Color OSDKeyColorGet(int nMixerUniqueId)
        {
            // The int returned here is a colour, not a status, so m_errorLast is left alone. The
            // result starts as Color.Empty, and IntToColor fills it through the ref parameter.
            System.Drawing.Color color = System.Drawing.Color.Empty;
            m_djStudio.IntToColor(m_djStudio.DJ.VideoMixerOSDKeyColorGet(nMixerUniqueId), ref color);
            return color;
        }

        public enumErrorCodes OSDKeyColorSet(int nMixerUniqueId, System.Drawing.Color colorKey)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDKeyColorSet(nMixerUniqueId, m_djStudio.ColorToInt(colorKey));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDNormalizedRectGet(int nMixerUniqueId, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDNormalizedRectGet(nMixerUniqueId, ref fLeft, ref fTop, ref fRight, ref fBottom);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDNormalizedRectSet(int nMixerUniqueId, float fLeft, float fTop, float fRight, float fBottom)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerOSDNormalizedRectSet(nMixerUniqueId, fLeft, fTop, fRight, fBottom);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerAlphaGet(int nMixerUniqueId, Int16 nPlayerIndex, ref int nAlpha)
        {
            // The caller's player index is translated by GetInternalPlayerIndex before forwarding;
            // all the Player methods below do the same, so they accept the same index numbering.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerPlayerAlphaGet(nMixerUniqueId, m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nAlpha);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerAlphaSet(int nMixerUniqueId, Int16 nPlayerIndex, int nAlpha)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerPlayerAlphaSet(nMixerUniqueId, m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nAlpha);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerNormalizedRectGet(int nMixerUniqueId, Int16 nPlayerIndex, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerPlayerNormalizedRectGet(nMixerUniqueId, m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fLeft, ref fTop, ref fRight, ref fBottom);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerNormalizedRectSet(int nMixerUniqueId, Int16 nPlayerIndex, float fLeft, float fTop, float fRight, float fBottom)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerPlayerNormalizedRectSet(nMixerUniqueId, m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fLeft, fTop, fRight, fBottom);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerNormalizedRectSetIdeal(int nMixerUniqueId, Int16 nPlayerIndex)
        {
            // Only the mixer id and the translated player index are passed; no rectangle is
            // supplied by the caller.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerPlayerNormalizedRectSetIdeal(nMixerUniqueId, m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerZOrderGet(int nMixerUniqueId, Int16 nPlayerIndex, ref int nZOrder)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerPlayerZOrderGet(nMixerUniqueId, m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nZOrder);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerZOrderSet(int nMixerUniqueId, Int16 nPlayerIndex, int nZOrder)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerPlayerZOrderSet(nMixerUniqueId, m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nZOrder);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Reset(int nMixerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerReset(nMixerUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ScreenshotSaveToFile(int nMixerUniqueId, string strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            // The format enum is narrowed to short, while nFormatParameter passes through as a
            // full int.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerScreenshotSaveToFile(nMixerUniqueId, strPathname, (short)nFormat, nFormatParameter);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Show(int nMixerUniqueId, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMixerShow(nMixerUniqueId, bShow);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The picture's bytes as an array, as in OSDItemPictureMemoryAdd: the array is pinned
        /// while the engine reads it.
        /// </summary>
        public int OSDItemPictureMemoryAdd(int nMixerUniqueId, byte[] buffer, int nBufferLength, float fLeftPos, float fTopPos, Int16 nAlpha, int nZOrder, bool bShow)
        {
            // Pinning stops the garbage collector from moving the array, so the address taken
            // below stays valid until the handle is freed.
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                // The argument is an IntPtr, so overload resolution calls the pointer overload
                // above rather than this method again. nBufferLength is passed as given and is not
                // compared with buffer.Length, so the caller must keep it within the array.
                return OSDItemPictureMemoryAdd(nMixerUniqueId, handle.AddrOfPinnedObject(), nBufferLength, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
            }
            finally
            {
                // Runs even if the call throws, so the array is always unpinned; after this the
                // address handed out above must no longer be used.
                handle.Free();
            }
        }

        /// <summary>
        /// A byte[] counterpart of OSDItemPictureMemoryChange: the array is pinned, its address
        /// goes to the IntPtr overload with nBufferLength passed as given, and the handle is freed
        /// in a finally block even if the call throws.
        /// </summary>
        public enumErrorCodes OSDItemPictureMemoryChange(int nMixerUniqueId, int nItemUniqueId, byte[] buffer, int nBufferLength)
        {
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                return OSDItemPictureMemoryChange(nMixerUniqueId, nItemUniqueId, handle.AddrOfPinnedObject(), nBufferLength);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Copies the thirteen fields of ADJ_LOGFONT one by one into a new JalteBex.ADJ_LOGFONT_DLL
        /// and returns that struct; the four text add and change methods pass the result by ref.
        /// The face name is not one of the copied fields and travels separately as strFacename. A
        /// field added to either struct is carried across only if a matching assignment is added
        /// here; otherwise it keeps its default value.
        /// </summary>
        internal static JalteBex.ADJ_LOGFONT_DLL ToLogFontDll(ADJ_LOGFONT logFont)
        {
            JalteBex.ADJ_LOGFONT_DLL logFontDll = new JalteBex.ADJ_LOGFONT_DLL();
            logFontDll.lfHeight = logFont.lfHeight;
            logFontDll.lfWidth = logFont.lfWidth;
            logFontDll.lfEscapement = logFont.lfEscapement;
            logFontDll.lfOrientation = logFont.lfOrientation;
            logFontDll.lfWeight = logFont.lfWeight;
            logFontDll.lfItalic = logFont.lfItalic;
            logFontDll.lfUnderline = logFont.lfUnderline;
            logFontDll.lfStrikeOut = logFont.lfStrikeOut;
            logFontDll.lfCharSet = logFont.lfCharSet;
            logFontDll.lfOutPrecision = logFont.lfOutPrecision;
            logFontDll.lfClipPrecision = logFont.lfClipPrecision;
            logFontDll.lfQuality = logFont.lfQuality;
            logFontDll.lfPitchAndFamily = logFont.lfPitchAndFamily;
            return logFontDll;
        }
    }
}
