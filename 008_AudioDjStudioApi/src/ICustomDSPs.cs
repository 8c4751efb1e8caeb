/*
 * Declares the per-player custom DSP interface. InternalLoad and ExternalLoad return an int DSP
 * id, which the Enable, Set and External members then take as nIdDsp alongside the player index.
 * Free takes the id alone, and UseFloatSamples takes neither an id nor a player.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing; // for COLOR
using System.Windows.Forms;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("32D2E618-B065-41D6-9ED5-08CE77FB0678")]
    public interface ICustomDSPs
    {
        enumErrorCodes Enable(Int16 nPlayerIndex, int nIdDsp, bool bEnable, int nUserData, int nPriority);
        enumErrorCodes ExternalEditorGetInfo(Int16 nPlayerIndex, int nIdDsp, IntPtr pInfo);
        enumErrorCodes ExternalEditorShow(Int16 nPlayerIndex, int nIdDsp, bool bShow, IntPtr hWndParent, int leftPos, int topPos);
        enumErrorCodes ExternalGetParameters(Int16 nPlayerIndex, int nIdDsp, IntPtr pParameters);
        /// <summary>
        /// The load methods return an int id rather than an enumErrorCodes value; callers keep that
        /// id for all later calls on the DSP.
        /// </summary>
        int ExternalLoad(Int16 nPlayerIndex, string strPathname);
        int ExternalSendCommand(Int16 nPlayerIndex, int nIdDsp, IntPtr hWndParent, string strCommand);
        enumErrorCodes ExternalSetFunction(Int16 nPlayerIndex, int nIdDsp, enumDspExternalFunctions nFunctionType, string strFunctionName);
        enumErrorCodes ExternalSetParameters(Int16 nPlayerIndex, int nIdDsp, IntPtr pParameters);
        enumErrorCodes Free(int nIdDsp);
        int InternalLoad(Int16 nPlayerIndex);
        /// <summary>
        /// The function pointer is passed as a raw IntPtr. If it comes from a managed delegate,
        /// that delegate must stay reachable for as long as the pointer may be called.
        /// </summary>
        enumErrorCodes InternalSetFunction(Int16 nPlayerIndex, int nIdDsp, IntPtr function);
        enumErrorCodes UseFloatSamples(bool bUseFloatSamples);
    }
}
