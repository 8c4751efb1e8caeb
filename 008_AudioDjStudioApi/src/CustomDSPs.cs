/*
 * Forwards custom DSP calls to the engine and records the outcome in the owner's shared
 * m_errorLast. ExternalLoad and InternalLoad return a DSP id, where 0 means failure. Enable, the
 * External* calls, InternalSetFunction and Free then take that id. Every call bound to a player
 * first maps the caller's index through GetInternalPlayerIndex. Most methods return the stored
 * error code. The load methods read GetLastError only when they get 0, and ExternalSendCommand
 * leaves m_errorLast alone. Init must run first.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("8D540977-3671-496C-BA3B-0E8B06DA0129")]
    [ProgId("AudioDjStudioApi.CustomDSPs.4")]
    public class CustomDSPs: ICustomDSPs
    {
        /// <summary>
        /// Owner set by Init. Every call dereferences it, so Init must come before any other
        /// member.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public CustomDSPs()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes Enable(short nPlayerIndex, int nIdDsp, bool bEnable, int nUserData, int nPriority)
        {
            // The player index is translated by GetInternalPlayerIndex, while nUserData and
            // nPriority are forwarded unchanged.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspEnable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, bEnable, nUserData, nPriority);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ExternalEditorGetInfo(short nPlayerIndex, int nIdDsp, IntPtr pInfo)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspExternalEditorGetInfo(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, pInfo);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ExternalEditorShow(short nPlayerIndex, int nIdDsp, bool bShow, IntPtr hWndParent, int leftPos, int topPos)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspExternalEditorShow(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, bShow, hWndParent, leftPos, topPos);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ExternalGetParameters(short nPlayerIndex, int nIdDsp, IntPtr pParameters)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspExternalGetParameters(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, pParameters);
            return m_djStudio.m_errorLast;
        }

        public int ExternalLoad(short nPlayerIndex, string strPathname)
        {
            // The pathname is passed through CheckUnicodePathname with false before the load.
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            int nIdDsp = m_djStudio.DJ.CustomDspExternalLoad(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname);
            // Only a zero id refreshes m_errorLast from GetLastError. After a successful load,
            // m_errorLast still holds whatever the previous call left there.
            if (nIdDsp == 0)
                m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetLastError();
            return nIdDsp;
        }

        public int ExternalSendCommand(short nPlayerIndex, int nIdDsp, IntPtr hWndParent, string strCommand)
        {
            // Returns the engine's int directly and does not update m_errorLast.
            return m_djStudio.DJ.CustomDspExternalSendCommand(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, hWndParent, strCommand);
        }

        public enumErrorCodes ExternalSetFunction(short nPlayerIndex, int nIdDsp, enumDspExternalFunctions nFunctionType, string strFunctionName)
        {
            // The function type enum is narrowed to short, and strFunctionName is passed as given.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspExternalSetFunction(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, (short)nFunctionType, strFunctionName);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ExternalSetParameters(short nPlayerIndex, int nIdDsp, IntPtr pParameters)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspExternalSetParameters(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, pParameters);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Free(int nIdDsp)
        {
            // Takes only the DSP id, with no player index, unlike the other calls that use that
            // id.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspFree(nIdDsp);
            return m_djStudio.m_errorLast;
        }

        public int InternalLoad(short nPlayerIndex)
        {
            // Zero is the failure value, as in VSTs.Load(): the engine's last error is copied at
            // once.
            int nIdDsp = m_djStudio.DJ.CustomDspInternalLoad(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            if (nIdDsp == 0)
                m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetLastError();
            return nIdDsp;
        }

        public enumErrorCodes InternalSetFunction(short nPlayerIndex, int nIdDsp, IntPtr function)
        {
            // function is a raw pointer that is forwarded unchanged. It is not compared with
            // IntPtr.Zero here.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspInternalSetFunction(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIdDsp, function);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes UseFloatSamples(bool bUseFloatSamples)
        {
            // A setting with neither a player index nor a DSP id.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.CustomDspUseFloatSamples(bUseFloatSamples);
            return m_djStudio.m_errorLast;
        }
    }
}
