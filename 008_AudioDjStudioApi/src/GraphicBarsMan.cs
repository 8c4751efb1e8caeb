using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("743F4E60-277F-4A09-8AA9-C6C194D299C4")]
    [ProgId("AudioDjStudioApi.GraphicBarsMan.4")]
    public class GraphicBarsMan : IGraphicBarsMan
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public GraphicBarsMan()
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
        /// Creates a graphic bar as a child window of hWndParent.
        /// </summary>
        /// <returns>The handle of the new bar, or IntPtr.Zero on failure.</returns>
        public IntPtr Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorParentBackColor)
        {
            return m_djStudio.DJ.GraphicBarCreate(hWndParent, nLeft, nTop, nWidth, nHeight,
                                                   m_djStudio.ColorToInt(colorParentBackColor));
        }

        /// <summary>
        /// Destroys the bar; its handle is no longer valid afterwards.
        /// </summary>
        public enumErrorCodes Destroy(IntPtr hWndGraphicBar)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarDestroy(hWndGraphicBar);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Reads the graphical settings and converts them to managed types. On an engine error the
        /// caller's struct is left untouched.
        /// </summary>
        public enumErrorCodes GetGraphicalSettings(IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS settings)
        {
            JalteBex.GRAPHIC_BAR_SETTINGS_DLL dllSettings = new JalteBex.GRAPHIC_BAR_SETTINGS_DLL();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarGetSettings(hWndGraphicBar, ref dllSettings);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            settings.nOrientation = (enumGraphicBarOrientations)dllSettings.nOrientation;
            settings.bAppearance3d = dllSettings.bAppearance3d == 1;
            settings.bSmoothing = dllSettings.bSmoothing == 1;
            settings.bAutomaticDrop = dllSettings.bAutomaticDrop == 1;
            m_djStudio.IntToColor(dllSettings.colorStart, ref settings.colorStart);
            m_djStudio.IntToColor(dllSettings.colorEnd, ref settings.colorEnd);
            m_djStudio.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            settings.nShape = (enumGraphicBarShapes)dllSettings.nShape;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Raw overload that fills the native struct with no conversion.
        /// </summary>
        public enumErrorCodes GetGraphicalSettings(IntPtr hWndGraphicBar, ref JalteBex.GRAPHIC_BAR_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarGetSettings(hWndGraphicBar, ref settings);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes GetRange(IntPtr hWndGraphicBar, ref int nMinValue, ref int nMaxValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarGetRange(hWndGraphicBar, ref nMinValue, ref nMaxValue);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes GetValue(IntPtr hWndGraphicBar, ref int nValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarGetValue(hWndGraphicBar, ref nValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Moves and resizes the bar inside its parent window, in pixels.
        /// </summary>
        public enumErrorCodes Move(IntPtr hWndGraphicBar, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarMove(hWndGraphicBar, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Refresh(IntPtr hWndGraphicBar)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarRefresh(hWndGraphicBar);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetFlatBorder(IntPtr hWndGraphicBar, int nWidth, Color color)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarSetFlatBorder(hWndGraphicBar, nWidth,
                                                                                            m_djStudio.ColorToInt(color));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Overwrites every graphical setting at once. To change a single field, read the current
        /// values with GetGraphicalSettings first.
        /// </summary>
        public enumErrorCodes SetGraphicalSettings(IntPtr hWndGraphicBar, GRAPHIC_BAR_SETTINGS settings)
        {
            JalteBex.GRAPHIC_BAR_SETTINGS_DLL dllSettings = new JalteBex.GRAPHIC_BAR_SETTINGS_DLL();
            dllSettings.nOrientation = (int)settings.nOrientation;
            dllSettings.bAppearance3d = (short)(settings.bAppearance3d ? 1 : 0);
            dllSettings.bSmoothing = (short)(settings.bSmoothing ? 1 : 0);
            dllSettings.bAutomaticDrop = (short)(settings.bAutomaticDrop ? 1 : 0);
            dllSettings.colorStart = m_djStudio.ColorToInt(settings.colorStart);
            dllSettings.colorEnd = m_djStudio.ColorToInt(settings.colorEnd);
            dllSettings.colorBackground = m_djStudio.ColorToInt(settings.colorBackground);
            dllSettings.nShape = (int)settings.nShape;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarSetSettings(hWndGraphicBar, ref dllSettings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Raw overload. The native struct is sent to the engine as given.
        /// </summary>
        public enumErrorCodes SetGraphicalSettings(IntPtr hWndGraphicBar, ref JalteBex.GRAPHIC_BAR_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarSetSettings(hWndGraphicBar, ref settings);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetRange(IntPtr hWndGraphicBar, int nMinValue, int nMaxValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarSetRange(hWndGraphicBar, nMinValue, nMaxValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Sets the level the bar shows, within the range given by SetRange.
        /// </summary>
        public enumErrorCodes SetValue(IntPtr hWndGraphicBar, int nValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarSetValue(hWndGraphicBar, nValue);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Show(IntPtr hWndGraphicBar, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GraphicBarShow(hWndGraphicBar, bShow);
            return m_djStudio.m_errorLast;
        }
    }
}
