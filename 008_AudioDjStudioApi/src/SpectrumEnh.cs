/*
 * Wraps the enhanced spectrum display for each player behind a COM-visible class. Every method
 * turns the caller's 0-based player index into an internal index and forwards to the shared
 * AudioDjStudioApiObj, either through its feedback helpers with FBK_SPECTR_ENH or through its DJ
 * native layer. Each settings method comes in two overloads. The public one converts between
 * managed types (bool, Color, enums, Font) and the DLL layouts (short flags, int colors, a LOGFONT
 * with a name buffer, a GDI font handle). The hidden one passes the DLL structure straight
 * through. Init must run before any other member, and the documented return codes mean a feedback
 * window is created before Show, SetHwnd or the picture setters act on it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;


namespace AudioDjStudioApi
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through ISpectrumEnh. The
    /// Guid and ProgId fix the identity that COM registration and late-bound creation use.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("66339ACC-9144-40F8-9897-24BDC1683EDD")]
    [ProgId("AudioDjStudioApi.SpectrumEnh.4")]
    [ComVisible(true)]
    public class SpectrumEnh : ISpectrumEnh
    {
        /// <summary>
        /// The shared top-level object that owns player indexing, error state and the native layer.
        /// It stays null until Init sets it, so calling any method earlier throws
        /// NullReferenceException.
        /// </summary>
        AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Win32 IsWindow returns nonzero only when the handle names an existing window. Create
        /// uses it to reject stale or made-up handles before involving the engine.
        /// </summary>
        [DllImport("user32.Dll", EntryPoint = "IsWindow")]
        internal static extern int IsWindow(IntPtr hwnd);

        /// <summary>
        /// Win32 CreateFontIndirect receives the LOGFONT as a pointer to the structure and returns
        /// a new GDI font handle, or zero if it cannot build the font.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateFontIndirect([In, MarshalAs(UnmanagedType.LPStruct)] LOGFONT lplf);

        /// <summary>
        /// COM activation through the ProgId needs a public parameterless constructor. The instance
        /// is not usable until Init has attached the owning object.
        /// </summary>
        public SpectrumEnh() { }

        /// <summary>
        /// Called by the owning object so that every later call routes through it and shares its
        /// player mapping and last-error field.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            m_djStudio = sender;
        }

        ///
        /// <summary>
        /// create the specific external and internal windows in order to display the spectrum
        ///
        /// <para>you can either show your own feedback or let DJ-STUDIO showing it</para>
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hWndTarget">
        /// handle of the parent window
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-79	==> ERR_CANT_CREATE_FEEDBACK
        ///		-78	==> ERR_INVALID_WINDOW
        /// </returns>
        public enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget)
        {
            // A zero handle, or one that no longer identifies a window, gives ERR_INVALID_WINDOW
            // at once. In that case no feedback is created and m_errorLast is not touched here.
            if (hWndTarget.ToInt32() == 0 || IsWindow(hWndTarget) == 0)
            {
                return enumErrorCodes.ERR_INVALID_WINDOW;
            }
            // Only a handle that passed the check above reaches CreateFeedback, which builds the
            // enhanced-spectrum feedback inside that window.
            return m_djStudio.CreateFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                                enumFeedbacks.FBK_SPECTR_ENH,
                                                                                hWndTarget);
        }

        ///
        /// <summary>
        /// create the specific external and internal windows in order to display the spectrum
        ///
        /// <para>you can either show your own feedback or let DJ-STUDIO showing it</para>
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hWndParent">
        /// handle of the parent window
        /// </param>
        ///
        /// <param name="nLeft">
        /// Specifies the position of the left edge of the feeback window within hWndParent 
        /// </param>
        ///
        /// <param name="nTop">
        /// Specifies the position of the top of the feedback window within hWndParent 
        /// </param>
        ///
        /// <param name="nWidth">
        /// Specifies the width, in pixels, of the feedback window
        /// </param>
        ///
        /// <param name="nHeight">
        /// Specifies the height, in pixels, of the feedback window
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-79	==> ERR_CANT_CREATE_FEEDBACK
        ///		-78	==> ERR_INVALID_WINDOW
        /// </returns>
        public enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            // Unlike Create, this overload does no local window check: hWndParent and the
            // rectangle go to CreateFeedbackEx unchanged, so any window validation happens there.
            return m_djStudio.CreateFeedbackEx(m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                                enumFeedbacks.FBK_SPECTR_ENH,
                                                                                hWndParent,
                                                                                nLeft,
                                                                                nTop,
                                                                                nWidth,
                                                                                nHeight);
        }

        ///
        /// <summary>
        /// show or hide the spectrum feedback
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="bShow">
        /// sets whether the spectrum feedback is visible or not
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes Show(Int16 nPlayerIndex, Boolean bShow)
        {
            // Visibility applies to the FBK_SPECTR_ENH feedback of that player only. Other
            // feedback kinds on the same player are addressed by their own enumFeedbacks value.
            return m_djStudio.ShowFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                                enumFeedbacks.FBK_SPECTR_ENH,
                                                                                bShow);
        }

        ///
        /// <summary>
        /// change the target window handle
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hWndTarget">
        /// [in] new pointer on target  window
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes SetHwnd(Int16 nPlayerIndex, IntPtr hWndTarget)
        {
            // Moves the existing enhanced-spectrum feedback to a new target window rather than
            // creating a second one.
            return m_djStudio.SetFeedbackHwnd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                                enumFeedbacks.FBK_SPECTR_ENH,
                                                                                hWndTarget);
        }

        ///
        /// <summary>
        /// sets the wallpaper picture of the spectrum background
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="strPathname">
        /// [in] an absolute pathname that contains the wallpaper picture you wish to display in the background
        /// </param>
        ///
        /// <returns>
        /// zero if success else if failure :
        //		-2	==> ERR_NO_INSTALLED_PLAYER
        //		-3	==> ERR_INDEX_ARGUMENT
        //		-69	==> ERR_DEVICE_NOT_EXIST
        //		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes SetBackPictureFromFile(Int16 nPlayerIndex, String strPathname)
        {
            // The checked result replaces the caller's string, so the engine receives whatever
            // form CheckUnicodePathname returns and not the original text.
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            // The internal index here is m_nFirstPlayerID plus the caller's index, cast back to
            // Int16 because the sum is an int. For example, a first ID of 2 and index 1 address
            // player 3.
            return m_djStudio.SetFeedbackBackPictureFromFile((Int16)(m_djStudio.m_nFirstPlayerID + nPlayerIndex),
                                                                                enumFeedbacks.FBK_SPECTR_ENH,
                                                                                strPathname);
        }

        ///
        /// <summary>
        /// sets the wallpaper picture of the spectrum background
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hBitmap">
        /// [in] handle of a GDI+ bitmap
        /// </param>
        ///
        /// <returns>
        /// zero if success else if failure :
        //		-2	==> ERR_NO_INSTALLED_PLAYER
        //		-3	==> ERR_INDEX_ARGUMENT
        //		-69	==> ERR_DEVICE_NOT_EXIST
        //		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes SetBackPictureFromHandle(Int16 nPlayerIndex, IntPtr hBitmap)
        {
            // The bitmap handle is passed through as is; this method neither copies nor frees it.
            return m_djStudio.SetFeedbackBackPictureFromHandle(m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                                enumFeedbacks.FBK_SPECTR_ENH,
                                                                                hBitmap);
        }

        /// <summary>
        /// Reads the general settings into a fresh DLL structure and converts them field by field.
        /// If the native call fails, it returns the error before any conversion, so the caller's
        /// settings keep their previous contents.
        /// </summary>
        public enumErrorCodes SettingsGeneralGet(Int16 nPlayerIndex, ref SPECTR_ENH_GENERAL_SETTINGS settings)
        {
            // A new structure starts with every field zero, and the native call fills it through
            // the ref parameter.
            JalteBex.SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings = new JalteBex.SPECTR_ENH_GENERAL_SETTINGS_DLL();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhGetGeneralSettings(
                                                        m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                        ref dllSettings);
            // This early exit keeps partly filled native data from reaching the managed structure.
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            // A flag reads true only when its native value is exactly 1. A value of 0 reads false,
            // and so does any other number such as 2.
            settings.bAppearance3d = dllSettings.bAppearance3d == 1;
            settings.nResolution = dllSettings.nResolution;
            // Enum casts are unchecked, so a native value with no matching member comes through as
            // an undefined enum value instead of failing.
            settings.nGraphType = (enumSpectrumEnhTypes)dllSettings.nGraphType;
            settings.nFFTWindowType = (enumSpectrumEnhWindowTypes)dllSettings.nFFTWindowType;
            settings.bFreqGridVisible = dllSettings.bFreqGridVisible == 1;
            settings.bDbGridVisible = dllSettings.bDbGridVisible == 1;
            settings.bSubGridVisible = dllSettings.bSubGridVisible == 1;
            settings.bBackBitmapVisible = dllSettings.bBackBitmapVisible == 1;
            settings.bBackBitmapStretch = dllSettings.bBackBitmapStretch == 1;
            // IntToColor writes into the ref field, so each color member of settings is replaced
            // in place.
            m_djStudio.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            m_djStudio.IntToColor(dllSettings.colorFreqGrid, ref settings.colorFreqGrid);
            m_djStudio.IntToColor(dllSettings.colorDbGrid, ref settings.colorDbGrid);
            m_djStudio.IntToColor(dllSettings.colorSubGrid, ref settings.colorSubGrid);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Hidden from IntelliSense. It hands the caller's DLL-layout structure straight to the
        /// native call with no conversion, for clients that already work in that layout.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGeneralGet(Int16 nPlayerIndex, ref JalteBex.SPECTR_ENH_GENERAL_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhGetGeneralSettings(
                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                            ref settings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Builds the native structure from scratch rather than reading the current settings first.
        /// Every field is therefore sent from the caller's values, and a member left at its default
        /// sends that default.
        /// </summary>
        public enumErrorCodes SettingsGeneralSet(Int16 nPlayerIndex, SPECTR_ENH_GENERAL_SETTINGS settings)
        {
            JalteBex.SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings = new JalteBex.SPECTR_ENH_GENERAL_SETTINGS_DLL();
            // Each true becomes 1 and each false becomes 0, matching the test for 1 in
            // SettingsGeneralGet, so a get followed by a set keeps the flags unchanged.
            dllSettings.bAppearance3d = (short)(settings.bAppearance3d ? 1 : 0);
            dllSettings.nResolution = settings.nResolution;
            // Enum members are sent as their underlying int values. Any range checking is left to
            // the native side.
            dllSettings.nGraphType = (int)settings.nGraphType;
            dllSettings.nFFTWindowType = (int)settings.nFFTWindowType;
            dllSettings.bFreqGridVisible = (short)(settings.bFreqGridVisible ? 1 : 0);
            dllSettings.bDbGridVisible = (short)(settings.bDbGridVisible ? 1 : 0);
            dllSettings.bSubGridVisible = (short)(settings.bSubGridVisible ? 1 : 0);
            dllSettings.bBackBitmapVisible = (short)(settings.bBackBitmapVisible ? 1 : 0);
            dllSettings.bBackBitmapStretch = (short)(settings.bBackBitmapStretch ? 1 : 0);
            // ColorToInt packs each Color into the int layout that the native structure expects.
            // It is the inverse of IntToColor in the getter.
            dllSettings.colorBackground = m_djStudio.ColorToInt(settings.colorBackground);
            dllSettings.colorFreqGrid = m_djStudio.ColorToInt(settings.colorFreqGrid);
            dllSettings.colorDbGrid = m_djStudio.ColorToInt(settings.colorDbGrid);
            dllSettings.colorSubGrid = m_djStudio.ColorToInt(settings.colorSubGrid);
            // The native status is cast to enumErrorCodes and kept in m_errorLast, so callers can
            // also read the outcome through the shared object afterwards.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhSetGeneralSettings(
                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                            ref dllSettings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Hidden pass-through. The caller's DLL structure goes to the native setter unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGeneralSet(Int16 nPlayerIndex, ref JalteBex.SPECTR_ENH_GENERAL_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhSetGeneralSettings(
                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                            ref settings);
            return m_djStudio.m_errorLast;
        }


        /// <summary>
        /// Besides the ruler flags and colors, the engine returns the ruler font as LOGFONT fields
        /// plus a face-name character buffer. From these, the method builds a new managed Font and
        /// returns it through fontText.
        /// </summary>
        public enumErrorCodes SettingsRulersGet(Int16 nPlayerIndex, 
                                                            ref SPECTR_ENH_RULERS_SETTINGS settings, ref Font fontText)
        {
            // The length goes by ref with the 256-character buffer, so the engine sees the
            // buffer's capacity. The face name is then read from the buffer itself, not from the
            // returned length.
            int nLogFontNameLength = 256;
            char[] strLogFontName = new char[nLogFontNameLength];
            JalteBex.SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings = new JalteBex.SPECTR_ENH_RULERS_SETTINGS_DLL();
            // Receives the numeric LOGFONT fields. The face name arrives separately in
            // strLogFontName.
            JalteBex.ADJ_LOGFONT_DLL logFont = new JalteBex.ADJ_LOGFONT_DLL();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhGetRulersSettings(
                                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                            ref dllSettings,
                                                                            ref logFont,
                                                                            strLogFontName,
                                                                            ref nLogFontNameLength);
            // On failure, both settings and fontText are left unchanged, so a Font passed in by
            // the caller is not replaced.
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            settings.bLinearScale = dllSettings.bLinearScale == 1;
            settings.bScaleTopVisible = dllSettings.bScaleTopVisible == 1;
            settings.bScaleBottomVisible = dllSettings.bScaleBottomVisible == 1;
            settings.bScaleLeftVisible = dllSettings.bScaleLeftVisible == 1;
            settings.bScaleRightVisible = dllSettings.bScaleRightVisible == 1;
            m_djStudio.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            m_djStudio.IntToColor(dllSettings.colorTicks, ref settings.colorTicks);
            m_djStudio.IntToColor(dllSettings.colorText, ref settings.colorText);
            // The native font fields are copied one by one into the managed LOGFONT so that the
            // same values can feed either a Font or a GDI handle.
            LOGFONT lFont = new LOGFONT();
            lFont.lfHeight = logFont.lfHeight;
            lFont.lfWidth = logFont.lfWidth;
            lFont.lfEscapement = logFont.lfEscapement;
            lFont.lfOrientation = logFont.lfOrientation;
            lFont.lfWeight = logFont.lfWeight;
            lFont.lfItalic = logFont.lfItalic;
            lFont.lfUnderline = logFont.lfUnderline;
            lFont.lfStrikeOut = logFont.lfStrikeOut;
            lFont.lfCharSet = logFont.lfCharSet;
            lFont.lfOutPrecision = logFont.lfOutPrecision;
            lFont.lfClipPrecision = logFont.lfClipPrecision;
            lFont.lfQuality = logFont.lfQuality;
            lFont.lfPitchAndFamily = logFont.lfPitchAndFamily;
            // The face name is the text before the NUL in the 256-char buffer.
            lFont.lfFaceName = AudioDjStudioApiObj.BufferToString(strLogFontName);
            // Trim removes leading and trailing white space from the face name before it is used
            // to look up the font family.
            lFont.lfFaceName = lFont.lfFaceName.Trim();
            // Mono's Font.FromLogFont takes only its own LOGFONT type, so the font is built from the
            // face name, the height in pixels and the style flags. The caller owns the new Font
            // and must dispose it.
            FontStyle style = FontStyle.Regular;
            // A weight of 700 or more counts as bold. For example, 400 and 600 stay Regular, while
            // 700 and 800 add Bold.
            if (lFont.lfWeight >= 700) style |= FontStyle.Bold;
            // Italic, underline and strikeout are byte flags in LOGFONT, and any nonzero value
            // turns the matching style bit on.
            if (lFont.lfItalic != 0) style |= FontStyle.Italic;
            if (lFont.lfUnderline != 0) style |= FontStyle.Underline;
            if (lFont.lfStrikeOut != 0) style |= FontStyle.Strikeout;
            // LOGFONT often stores a negative height. Math.Abs turns it into a positive pixel
            // size, so -16 and 16 both give a 16-pixel em size.
            fontText = new Font(lFont.lfFaceName, Math.Abs(lFont.lfHeight), style, GraphicsUnit.Pixel);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Hidden overload for clients that want a raw GDI font handle instead of a Font object.
        /// The same LOGFONT is rebuilt and then handed to CreateFontIndirect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsRulersGet(Int16 nPlayerIndex,
                                                            ref JalteBex.SPECTR_ENH_RULERS_SETTINGS_DLL settings,
                                                            ref int hFontText)
        {
            int nLogFontNameLength = 256;
            char[] strLogFontName = new char[nLogFontNameLength];
            JalteBex.ADJ_LOGFONT_DLL logFont = new JalteBex.ADJ_LOGFONT_DLL();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhGetRulersSettings(
                                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                            ref settings,
                                                                            ref logFont,
                                                                            strLogFontName,
                                                                            ref nLogFontNameLength);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            LOGFONT lFont = new LOGFONT();
            lFont.lfHeight = logFont.lfHeight;
            lFont.lfWidth = logFont.lfWidth;
            lFont.lfEscapement = logFont.lfEscapement;
            lFont.lfOrientation = logFont.lfOrientation;
            lFont.lfWeight = logFont.lfWeight;
            lFont.lfItalic = logFont.lfItalic;
            lFont.lfUnderline = logFont.lfUnderline;
            lFont.lfStrikeOut = logFont.lfStrikeOut;
            lFont.lfCharSet = logFont.lfCharSet;
            lFont.lfOutPrecision = logFont.lfOutPrecision;
            lFont.lfClipPrecision = logFont.lfClipPrecision;
            lFont.lfQuality = logFont.lfQuality;
            lFont.lfPitchAndFamily = logFont.lfPitchAndFamily;
            // Same face name conversion as the managed overload.
            lFont.lfFaceName = AudioDjStudioApiObj.BufferToString(strLogFontName);
            lFont.lfFaceName = lFont.lfFaceName.Trim();
            // CreateFontIndirect makes a new GDI font object, and the receiver of the handle owns
            // it and releases it with DeleteObject. A zero handle means creation failed, while
            // m_errorLast still holds the native status.
            hFontText = (Int32)CreateFontIndirect(lFont);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Converts the ruler flags and colors to the native layout and passes the font to the
        /// engine as a GDI handle.
        /// </summary>
        public enumErrorCodes SettingsRulersSet(Int16 nPlayerIndex,
                                                            SPECTR_ENH_RULERS_SETTINGS settings, Font fontText)
        {
            JalteBex.SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings = new JalteBex.SPECTR_ENH_RULERS_SETTINGS_DLL();
            // Flags are encoded as 1 or 0, the same encoding SettingsRulersGet tests for.
            dllSettings.bLinearScale = (short)(settings.bLinearScale ? 1 : 0);
            dllSettings.bScaleTopVisible = (short)(settings.bScaleTopVisible ? 1 : 0);
            dllSettings.bScaleBottomVisible = (short)(settings.bScaleBottomVisible ? 1 : 0);
            dllSettings.bScaleLeftVisible = (short)(settings.bScaleLeftVisible ? 1 : 0);
            dllSettings.bScaleRightVisible = (short)(settings.bScaleRightVisible ? 1 : 0);
            dllSettings.colorBackground = m_djStudio.ColorToInt(settings.colorBackground);
            dllSettings.colorTicks = m_djStudio.ColorToInt(settings.colorTicks);
            dllSettings.colorText = m_djStudio.ColorToInt(settings.colorText);
            // Font.ToHfont creates a new GDI font handle from the managed Font, and that handle
            // value is what the native setter receives.
            int hFont = (Int32)fontText.ToHfont();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhSetRulersSettings(
                                                                m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                ref dllSettings,
                                                                hFont);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Hidden pass-through. The DLL structure and the font handle go to the native setter
        /// unchanged, and the handle stays the caller's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsRulersSet(Int16 nPlayerIndex,
                                                            ref JalteBex.SPECTR_ENH_RULERS_SETTINGS_DLL settings,
                                                            ref int hFontText)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhSetRulersSettings(
                                                                m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                ref settings,
                                                                hFontText);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Follows the same pattern as SettingsGeneralGet: native read, early return on error, then
        /// conversion. It covers the line and area colors for each channel.
        /// </summary>
        public enumErrorCodes SettingsWaveGet(Int16 nPlayerIndex, ref SPECTR_ENH_WAVE_SETTINGS settings)
        {
            JalteBex.SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings = new JalteBex.SPECTR_ENH_WAVE_SETTINGS_DLL();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhGetWaveSettings(
                                                                m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                                ref dllSettings);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            // The transparency value is copied unchanged, with no range check in this layer.
            settings.nAreaTransparency = dllSettings.nAreaTransparency;
            // The flag reads true only when the native value is exactly 1.
            settings.bClearSpectralViewOnEnd = dllSettings.bClearSpectralViewOnEnd == 1;
            m_djStudio.IntToColor(dllSettings.colorLineTopLeftChan, ref settings.colorLineTopLeftChan);
            m_djStudio.IntToColor(dllSettings.colorLineTopRightChan, ref settings.colorLineTopRightChan);
            m_djStudio.IntToColor(dllSettings.colorLineCoveredLeftChan, ref settings.colorLineCoveredLeftChan);
            m_djStudio.IntToColor(dllSettings.colorLineCoveredRightChan, ref settings.colorLineCoveredRightChan);
            m_djStudio.IntToColor(dllSettings.colorAreaLeftChan, ref settings.colorAreaLeftChan);
            m_djStudio.IntToColor(dllSettings.colorAreaRightChan, ref settings.colorAreaRightChan);
            m_djStudio.IntToColor(dllSettings.colorAreaCoveredLeftChan, ref settings.colorAreaCoveredLeftChan);
            m_djStudio.IntToColor(dllSettings.colorAreaCoveredRightChan, ref settings.colorAreaCoveredRightChan);
            m_djStudio.IntToColor(dllSettings.colorVertLineSpectralView, ref settings.colorVertLineSpectralView);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Hidden pass-through of the native wave-settings structure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsWaveGet(Int16 nPlayerIndex, ref JalteBex.SPECTR_ENH_WAVE_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhGetWaveSettings(
                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                            ref settings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Builds the native wave structure from scratch, so every color and flag is taken from the
        /// caller's settings.
        /// </summary>
        public enumErrorCodes SettingsWaveSet(Int16 nPlayerIndex, SPECTR_ENH_WAVE_SETTINGS settings)
        {
            JalteBex.SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings = new JalteBex.SPECTR_ENH_WAVE_SETTINGS_DLL();
            dllSettings.nAreaTransparency = settings.nAreaTransparency;
            // true becomes 1 and false becomes 0, matching the test in SettingsWaveGet.
            dllSettings.bClearSpectralViewOnEnd = (short)(settings.bClearSpectralViewOnEnd ? 1 : 0);
            dllSettings.colorLineTopLeftChan = m_djStudio.ColorToInt(settings.colorLineTopLeftChan);
            dllSettings.colorLineTopRightChan = m_djStudio.ColorToInt(settings.colorLineTopRightChan);
            dllSettings.colorLineCoveredLeftChan = m_djStudio.ColorToInt(settings.colorLineCoveredLeftChan);
            dllSettings.colorLineCoveredRightChan = m_djStudio.ColorToInt(settings.colorLineCoveredRightChan);
            dllSettings.colorAreaLeftChan = m_djStudio.ColorToInt(settings.colorAreaLeftChan);
            dllSettings.colorAreaRightChan = m_djStudio.ColorToInt(settings.colorAreaRightChan);
            dllSettings.colorAreaCoveredLeftChan = m_djStudio.ColorToInt(settings.colorAreaCoveredLeftChan);
            dllSettings.colorAreaCoveredRightChan = m_djStudio.ColorToInt(settings.colorAreaCoveredRightChan);
            dllSettings.colorVertLineSpectralView = m_djStudio.ColorToInt(settings.colorVertLineSpectralView);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhSetWaveSettings(
                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                            ref dllSettings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Hidden pass-through of the caller's DLL wave structure to the native setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsWaveSet(Int16 nPlayerIndex, ref JalteBex.SPECTR_ENH_WAVE_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhSetWaveSettings(
                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                            ref settings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Repositions and resizes the enhanced-spectrum window through the native layer directly.
        /// The four values are passed unchanged, and the native status is stored in m_errorLast and
        /// returned.
        /// </summary>
        public enumErrorCodes Move(Int16 nPlayerIndex, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SpectrumEnhMove(
                                                            m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                                                            nLeft,
                                                            nTop,
                                                            nWidth,
                                                            nHeight);
            return m_djStudio.m_errorLast;
        }
    }
}
