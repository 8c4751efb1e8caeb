/*
 * Wraps the waveform scroller calls on m_djStudio.DJ. Create returns an IntPtr, and every other
 * method takes such a handle as hWndWaveformScroller, forwards the call, and stores the cast
 * result in the shared m_djStudio.m_errorLast before returning it. Settings cross between the
 * public WSCROLLER_SETTINGS and JalteBex.WSCROLLER_SETTINGS_DLL through CopySettings; the public
 * overloads convert and then call the hidden ref overloads. PlayerGet turns the player number
 * reported by the call into the caller's numbering. Init must run before any member is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM reaches these members only
    /// through IWaveformScroller.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("206B7900-E014-47A0-9749-A307BFE2DF55")]
    [ProgId("AudioDjStudioApi.WaveformScroller.4")]
    public class WaveformScroller: IWaveformScroller
    {
        private AudioDjStudioApiObj m_djStudio;

        public WaveformScroller()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public IntPtr Create(Int16 nPlayerIndex, IntPtr hWndParent, Int32 nLeft, Int32 nTop, Int32 nWidth, Int32 nHeight, Color colorParentBackColor)
        {
            // The returned IntPtr is the only result, and m_errorLast is not written here. The
            // parent back colour is converted with ColorToInt.
            return m_djStudio.DJ.WaveformScrollerCreate(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), hWndParent, nLeft, nTop, nWidth, nHeight,
                                                       m_djStudio.ColorToInt(colorParentBackColor));
        }

        public enumErrorCodes Move(IntPtr hWndWaveformScroller, Int32 nLeft, Int32 nTop, Int32 nWidth, Int32 nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerMove(hWndWaveformScroller, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Destroy(IntPtr hWndWaveformScroller)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerDestroy(hWndWaveformScroller);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes GetViewLength(IntPtr hWndWaveformScroller, ref Int32 nLengthInMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerGetViewLength(hWndWaveformScroller, ref nLengthInMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Refresh(IntPtr hWndWaveformScroller)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerRefresh(hWndWaveformScroller);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetBackPictureFromFile(IntPtr hWndWaveformScroller, String strPathname, enumBitmapModes nMode)
        {
            // Passes false to CheckUnicodePathname, as Waveform.SetBackPictureFromFile does.
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerSetBackPictureFromFile(hWndWaveformScroller, strPathname, (short)nMode);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetBackPictureFromHandle(IntPtr hWndWaveformScroller, IntPtr hBitmap, enumBitmapModes nMode)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerSetBackPictureFromHandle(hWndWaveformScroller, hBitmap, (short)nMode);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetCursor(IntPtr hWndWaveformScroller, IntPtr hCursor)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerSetCursor(hWndWaveformScroller, hCursor);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// WSCROLLER_SETTINGS and its engine form hold the same fields in the same order, so one is
        /// copied into the other through unmanaged memory.
        /// </summary>
        private static TTo CopySettings<TFrom, TTo>(TFrom from)
        {
            // The block is sized from TFrom, so TTo must not be larger than TFrom. A field added
            // to one struct must be added to the other in the same position.
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TFrom)));
            try
            {
                // Passes false because the block is freshly allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(from, p, false);
                return (TTo)Marshal.PtrToStructure(p, typeof(TTo));
            }
            finally
            {
                // Placed in finally so the block is freed whether the copy succeeds or throws.
                Marshal.FreeHGlobal(p);
            }
        }

        public enumErrorCodes SettingsGet(IntPtr hWndWaveformScroller, ref WSCROLLER_SETTINGS settings)
        {
            // An empty JalteBex form, filled by the hidden overload below.
            JalteBex.WSCROLLER_SETTINGS_DLL dllSettings = new JalteBex.WSCROLLER_SETTINGS_DLL();
            SettingsGet(hWndWaveformScroller, ref dllSettings);
            // The caller's settings are replaced only on success, so on any error they keep their
            // earlier value.
            if (m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR)
                settings = CopySettings<JalteBex.WSCROLLER_SETTINGS_DLL, WSCROLLER_SETTINGS>(dllSettings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// EditorBrowsableState.Never hides this overload from editor completion lists while
        /// keeping it public.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGet(IntPtr hWndWaveformScroller, ref JalteBex.WSCROLLER_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerSettingsGet(hWndWaveformScroller, ref settings);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SettingsSet(IntPtr hWndWaveformScroller, WSCROLLER_SETTINGS settings)
        {
            // The conversion runs first. If CopySettings throws, the call is never made and
            // m_errorLast keeps its previous value.
            JalteBex.WSCROLLER_SETTINGS_DLL dllSettings = CopySettings<WSCROLLER_SETTINGS, JalteBex.WSCROLLER_SETTINGS_DLL>(settings);
            return SettingsSet(hWndWaveformScroller, ref dllSettings);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsSet(IntPtr hWndWaveformScroller, ref JalteBex.WSCROLLER_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerSettingsSet(hWndWaveformScroller, ref settings);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SetViewLength(IntPtr hWndWaveformScroller, Int32 nLengthInMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerSetViewLength(hWndWaveformScroller, nLengthInMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlaybackOnScrollEnable(IntPtr hWndWaveformScroller, bool bEnable, Int32 nScrollSensitivity)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerPlaybackOnScrollEnable(hWndWaveformScroller, bEnable, nScrollSensitivity);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlaybackOnScrollInfoGet(IntPtr hWndWaveformScroller, ref bool bEnable, ref Int32 nScrollSensitivity)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerPlaybackOnScrollInfoGet(hWndWaveformScroller, ref bEnable, ref nScrollSensitivity);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayerGet(IntPtr hWndWaveformScroller, ref Int16 nPlayerIndex)
        {
            short nEnginePlayer = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WaveformScrollerPlayerGet(hWndWaveformScroller, ref nEnginePlayer);
            if (m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR)
                nPlayerIndex = (short)(nEnginePlayer - m_djStudio.m_nFirstPlayerID);
            return m_djStudio.m_errorLast;
        }
    }
}
