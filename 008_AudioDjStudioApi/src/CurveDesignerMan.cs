/*
 * Wraps the engine's volume curve designer for COM clients. Create returns a designer unique id
 * from the engine, and every later method takes that id and forwards it to the matching
 * m_djStudio.DJ call. Every method except Create stores the engine's result in the owner's shared
 * m_errorLast and then returns it. The settings overloads convert between the managed
 * CURVE_DESIGNER_SETTINGS and the engine struct JalteBex.CURVE_DESIGNER_SETTINGS_DLL. The managed
 * struct holds bool and Color fields, and the engine struct holds short flags and integer colours.
 * Init must supply the owner before any other call.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4240E1AA-358D-4544-98DD-E0850C1480D1")]
    [ProgId("AudioDjStudioApi.CurveDesignerMan.4")]
    public class CurveDesignerMan : ICurveDesignerMan
    {
        /// <summary>
        /// Owner shared with the sibling managers. It is null until Init runs, so any call made
        /// before Init throws NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Parameterless so that COM clients can create the object, but the object cannot be used
        /// until Init supplies the owner.
        /// </summary>
        public CurveDesignerMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            // Binds this manager to its owner. Calling Init again swaps the engine that later
            // calls use.
            this.m_djStudio = sender;
        }

        /// <summary>
        /// Creates a curve designer as a child window of hWndParent.
        /// </summary>
        /// <returns>The unique id of the new designer, valid in the whole process.</returns>
        public int Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorParentBackColor)
        {
            // The parent's back colour goes through ColorToInt before it reaches the engine. The
            // id comes back unchanged and m_errorLast is not updated here.
            return m_djStudio.DJ.VolumeCurveDesignerCreate(hWndParent, nLeft, nTop, nWidth, nHeight,
                                                           m_djStudio.ColorToInt(colorParentBackColor));
        }

        public enumErrorCodes Destroy(int nDesignerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerDestroy(nDesignerUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Shows the given curve type; a curve other than custom puts the handles where that curve
        /// has them.
        /// </summary>
        public enumErrorCodes DisplayCurveType(int nDesignerUniqueId, enumVolumeCurves nCurveType)
        {
            // Delegates to SetDisplayCurveType, so both names use the same engine call and the
            // same m_errorLast update.
            return SetDisplayCurveType(nDesignerUniqueId, nCurveType);
        }

        /// <summary>
        /// Reads the graphical settings and converts them to managed types. On an engine error the
        /// caller's struct is left untouched.
        /// </summary>
        public enumErrorCodes GetGraphicalSettings(int nDesignerUniqueId, ref CURVE_DESIGNER_SETTINGS settings)
        {
            // Only a container for the engine to fill through ref; its default field values are
            // not copied out unless the call succeeds.
            JalteBex.CURVE_DESIGNER_SETTINGS_DLL dllSettings = new JalteBex.CURVE_DESIGNER_SETTINGS_DLL();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerSettingsGet(nDesignerUniqueId, ref dllSettings);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            // A flag reads as true only when it is exactly 1, so a stored 2 or -1 comes back as
            // false. This matches SetGraphicalSettings, which writes only 1 or 0.
            settings.bAppearance3d = dllSettings.bAppearance3d == 1;
            settings.bFadeIn = dllSettings.bFadeIn == 1;
            // Each engine colour integer is converted by IntToColor and written into the matching
            // caller field through ref.
            m_djStudio.IntToColor(dllSettings.colorCurveLine, ref settings.colorCurveLine);
            m_djStudio.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            m_djStudio.IntToColor(dllSettings.colorHandles, ref settings.colorHandles);
            m_djStudio.IntToColor(dllSettings.colorHandlesBorder, ref settings.colorHandlesBorder);
            m_djStudio.IntToColor(dllSettings.colorHandleLines, ref settings.colorHandleLines);
            m_djStudio.IntToColor(dllSettings.colorBorder, ref settings.colorBorder);
            settings.nCurveLineWidth = dllSettings.nCurveLineWidth;
            settings.bHandleLinesVisible = dllSettings.bHandleLinesVisible == 1;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Raw overload: the engine struct passes straight through with no bool or colour
        /// conversion.
        /// </summary>
        public enumErrorCodes GetGraphicalSettings(int nDesignerUniqueId, ref JalteBex.CURVE_DESIGNER_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerSettingsGet(nDesignerUniqueId, ref settings);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes GetPoints(int nDesignerUniqueId, ref Int16 nLeftX, ref Int16 nLeftY, ref Int16 nRightX, ref Int16 nRightY)
        {
            // Control point coordinates are Int16 on both sides and come back through the ref
            // parameters.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerBezierPointsGet(nDesignerUniqueId, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Move(int nDesignerUniqueId, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerMove(nDesignerUniqueId, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Refresh(int nDesignerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerRefresh(nDesignerUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetBackPictureFromFile(int nDesignerUniqueId, string strPathname, enumBitmapModes nMode)
        {
            // The pathname goes through CheckUnicodePathname with false before the engine sees it,
            // and the bitmap mode enum is narrowed to short.
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerBackPictureFromFile(nDesignerUniqueId, strPathname, (short)nMode);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetBackPictureFromHandle(int nDesignerUniqueId, IntPtr hBitmap, enumBitmapModes nMode)
        {
            // The bitmap handle is passed as it is, and this wrapper does not release it itself.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerBackPictureFromHandle(nDesignerUniqueId, hBitmap, (short)nMode);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Converts the managed settings to the engine form and writes them.
        /// </summary>
        public enumErrorCodes SetGraphicalSettings(int nDesignerUniqueId, CURVE_DESIGNER_SETTINGS settings)
        {
            // Built field by field: bools become 1 or 0, Colors go through ColorToInt and the line
            // width is copied. The ref overload then writes the struct and sets m_errorLast.
            JalteBex.CURVE_DESIGNER_SETTINGS_DLL dllSettings = new JalteBex.CURVE_DESIGNER_SETTINGS_DLL();
            dllSettings.bAppearance3d = (short)(settings.bAppearance3d ? 1 : 0);
            dllSettings.bFadeIn = (short)(settings.bFadeIn ? 1 : 0);
            dllSettings.colorCurveLine = m_djStudio.ColorToInt(settings.colorCurveLine);
            dllSettings.colorBackground = m_djStudio.ColorToInt(settings.colorBackground);
            dllSettings.colorHandles = m_djStudio.ColorToInt(settings.colorHandles);
            dllSettings.colorHandlesBorder = m_djStudio.ColorToInt(settings.colorHandlesBorder);
            dllSettings.colorHandleLines = m_djStudio.ColorToInt(settings.colorHandleLines);
            dllSettings.colorBorder = m_djStudio.ColorToInt(settings.colorBorder);
            dllSettings.nCurveLineWidth = settings.nCurveLineWidth;
            dllSettings.bHandleLinesVisible = (short)(settings.bHandleLinesVisible ? 1 : 0);
            return SetGraphicalSettings(nDesignerUniqueId, ref dllSettings);
        }

        public enumErrorCodes SetGraphicalSettings(int nDesignerUniqueId, ref JalteBex.CURVE_DESIGNER_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerSettingsSet(nDesignerUniqueId, ref settings);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetPoints(int nDesignerUniqueId, Int16 nLeftX, Int16 nLeftY, Int16 nRightX, Int16 nRightY)
        {
            // The counterpart of GetPoints. For example, SetPoints(id, 10, 20, 90, 80) sends the
            // left point (10,20) and the right point (90,80) unchanged.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerBezierPointsSet(nDesignerUniqueId, nLeftX, nLeftY, nRightX, nRightY);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Show(int nDesignerUniqueId, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerShow(nDesignerUniqueId, bShow);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetDisplayCurveType(int nDesignerUniqueId, enumVolumeCurves nCurveType)
        {
            // The curve enum is narrowed to short for the engine, so only values that fit in a
            // short reach it intact.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerDisplayCurveTypeSet(nDesignerUniqueId, (short)nCurveType);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes GetDisplayCurveType(int nDesignerUniqueId, ref enumVolumeCurves nCurveType, ref bool bPointsModified)
        {
            // nType starts at 0 but reaches the caller only on ERR_NOERROR, so on failure
            // nCurveType keeps the caller's value. bPointsModified goes to the engine directly and
            // has no such guard.
            short nType = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerDisplayCurveTypeGet(nDesignerUniqueId, ref nType, ref bPointsModified);
            if (m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR)
                nCurveType = (enumVolumeCurves)nType;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ResetPoints(int nDesignerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeCurveDesignerResetBezierPoints(nDesignerUniqueId);
            return m_djStudio.m_errorLast;
        }
    }
}
