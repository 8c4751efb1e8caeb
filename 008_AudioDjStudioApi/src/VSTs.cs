using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioDjStudioApi
{
    /// <summary>
    /// COM-visible wrapper that forwards each VST call to the engine held by the owning object.
    /// Every method stores its outcome in m_errorLast, so GetLastError() reflects the most recent
    /// call here as well as those made elsewhere on the same object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("BD388033-9A4A-472B-9ADF-FA9D62B4EDDE")]
    [ProgId("AudioDjStudioApi.VSTs.4")]
    public class VSTs: IVSTs
    {
        /// <summary>
        /// Set only by Init(). Calling any method before Init() dereferences a null reference,
        /// because the parameterless constructor leaves this field unset.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Constructor.
        /// </summary>
        public VSTs()
        {
        }

        /// <summary>
        /// Initializes the interface.
        /// </summary>
        /// <param name="sender"></param>
        internal void Init(AudioDjStudioApiObj sender)
        {
            // The owning object calls this once after construction. All later calls read the
            // engine and the player ID base through this reference.
            this.m_djStudio = sender;
        }

        /// <summary>
        /// Loads a VST.
        /// <para>Each loaded VSTs needs a unique ID number. This is the value returned as well.
        /// When this VST is used in other methods, this is the value to pass.</para>
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST operations.</param>
        /// <param name="strPathname">The Full Unicode path and name of the VST.</param>
        /// <returns>If successful, a unique ID is returned. If not,
        /// a ZERO is returned, and the last error can be obtained with GetLastError()</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Load(short nPlayerIndex, string strPathname)
        {
            // The path is normalised before it reaches the engine, so the engine never receives
            // the caller's string unchanged.
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);

            // GetInternalPlayerIndex is used here, whereas most other methods add m_nFirstPlayerID
            // to the index themselves. Both forms have to map the same public index to the same
            // engine player, or IDs returned here will not match the player in later calls.
            int result = m_djStudio.DJ.VSTLoad(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname);
            // Zero is the failure value. The engine's own last error is copied at once, because it
            // would otherwise be lost at the next engine call.
            if (result == 0)
                m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetLastError();
            // On success the returned ID is what Free, Enable, GetInfo and the other methods
            // expect. m_errorLast is left untouched on success, so it may still hold an older
            // error.
            return result;
        }

        /// <summary>
        /// Loads a VST effect.
        /// <para>Each loaded VSTs needs a unique ID number. This is the value returned as well.</para>
        /// <para>When this VST is used in other methods, this is the value to pass.</para>
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="strPathname">The Full Unicode path and name of the VST effect.</param>
        /// <param name="bEnable">True to enable the effect at load, false otherwise.</param>
        /// <returns>If successful, a unique ID is returned. If not,
        /// a ZERO is returned, and the last error can be obtained with GetLastError()</returns>
        /// <remarks>The priority used by default is the priority returned using 
        /// get_EffectsPriorityDefault().</remarks>
        public int EffectLoad(short nPlayerIndex, string strPathname, bool bEnable)
        {
            // Uses the same path normalisation as Load().
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);

            int result = m_djStudio.DJ.VSTEffectLoad(m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                strPathname, bEnable);
            // As in Load(), zero means failure and the engine's last error is captured straight
            // away.
            if (result == 0)
                m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetLastError();
            return result;
        }

        /// <summary>
        /// Releases a previously loaded VST.
        /// </summary>
        /// <param name="nIdVST">The ID as returned by a call to Load()</param>
        /// <returns>Any error encountered.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes Free(int nIdVST)
        {
            // Load() and EffectLoad() IDs are both released by the same engine call, so either
            // kind of ID can be passed here.
            m_djStudio.m_errorLast=(enumErrorCodes)m_djStudio.DJ.VSTFree(nIdVST);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Releases a previously loaded VST effect.
        /// </summary>
        /// <param name="nIdVST">The ID as returned by a call to EffectLoad().</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes EffectFree(int nIdVST)
        {
            // This body is identical to Free(). Only the documentation differs, pointing to
            // EffectLoad() IDs.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTFree(nIdVST);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the VST general information.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="Info">The infomation as obtained by this call.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes GetInfo(short nPlayerIndex, int nIdVST, ref VstEffectInfo Info)
        {
            // The engine fills a layout-specific structure. Its fields are then copied into the
            // public VstEffectInfo, which keeps the engine type out of the COM-facing overload.
            JalteBex.VstEffectInfo_DLL dllInfo = new JalteBex.VstEffectInfo_DLL();

            // The player ID is computed by adding m_nFirstPlayerID to the index directly. If the
            // sum goes past short.MaxValue, the cast wraps to a negative value.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTGetInfo((short)(m_djStudio.m_nFirstPlayerID+nPlayerIndex), 
                nIdVST, ref dllInfo);
            // On failure Info is returned unchanged, so callers must check the return value before
            // reading it.
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_djStudio.m_errorLast;
                
            // Copied field by field because the two structures are different types. A field added
            // to one must also be added here by hand.
            Info.nRegisteredUniqueID = dllInfo.nRegisteredUniqueID;
            Info.nVersion = dllInfo.nVersion;
            Info.nVstVersion = dllInfo.nVstVersion;
            Info.nVstMaxSupportedVersion = dllInfo.nVstMaxSupportedVersion;
            Info.nInputChannels = dllInfo.nInputChannels;
            Info.nOutputChannels = dllInfo.nOutputChannels;
            Info.nInitialDelay = dllInfo.nInitialDelay;
            // This is a raw pointer owned by the loaded plug-in. It becomes meaningless once the
            // VST is freed.
            Info.ptrUnderlyingAEffect = dllInfo.ptrUnderlyingAEffect;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the VST general information.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="Info">The infomation as obtained by this call.</param>
        /// <returns>Any error encountered.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GetInfo(short nPlayerIndex, int nIdVST, ref JalteBex.VstEffectInfo_DLL Info)
        {
            // Hidden overload that passes the engine's own structure straight through, with no
            // copying step.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTGetInfo((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), 
                nIdVST, ref Info);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the VST general string information.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nInfo">The from the enumVstInfo enumerator:
        /// VI_NAME, VI_VENDORNAME, VI_VENDORAPPNAME</param>
        /// <returns>If successfull (no error but is empty), the string for the
        /// information requested. Also use the normal method GetLastError() to
        /// verify for errors.</returns>
        public string GetInfoString(short nPlayerIndex, int nIdVST, enumVstInfo nInfo)
        {
            // Fixed 255-character buffer, with 255 also passed as the capacity. Longer values end
            // at whatever limit the engine applies.
            System.Char[] strValue = new Char[255];
            // The engine writes into the managed array and returns 0 on success or an error code
            // otherwise.
            int result = m_djStudio.DJ.VSTGetInfoStringDotNet(
                (short)(m_djStudio.m_nFirstPlayerID+nPlayerIndex), nIdVST,
                (short)nInfo, strValue, 255);
            // Only a zero result counts as success. Any other value is treated as an error code.
            if (result == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return AudioDjStudioApiObj.BufferToString(strValue).Trim();
            }
            // On failure an empty string is returned. Callers need GetLastError() to tell a
            // failure apart from a genuinely empty value.
            m_djStudio.m_errorLast = (enumErrorCodes)result;
            return "";
        }

        /// <summary>
        /// Enables or disables a VST.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST operations.</param>
        /// <param name="nIdVST">The VST ID.</param>
        /// <param name="bEnable">True to enable, false to disable.</param>
        /// <param name="nPriority">The priority. If multiple VSTs are loaded, it
        /// determines in which order they are processed.</param>
        /// <returns>Any error encountered.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes Enable(short nPlayerIndex, int nIdVST, bool bEnable, int nPriority)
        {
            // The priority is passed through unchecked. The engine uses it to decide the
            // processing order when several VSTs run on one player.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTEnable((short)(m_djStudio.m_nFirstPlayerID+nPlayerIndex), nIdVST,
                bEnable, nPriority);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Enables or disables a VST effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect.</param>
        /// <param name="nIdVST">The VST ID.</param>
        /// <param name="bEnable">True to enable, false to disable.</param>
        /// <param name="nPriority">The priority. If multiple VSTs are loaded, it
        /// determines in which order they are processed.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes EffectEnable(short nPlayerIndex, int nIdVST, bool bEnable, int nPriority)
        {
            // Same engine call as Enable(), exposed under the effect name.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTEnable((short)(m_djStudio.m_nFirstPlayerID+nPlayerIndex), nIdVST,
                bEnable, nPriority);
            return m_djStudio.m_errorLast;
        }


        /// <summary>
        /// Shows or hides the editor window for the effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load.</param>
        /// <param name="bShow">True to show the effect window, false to hide it.</param>
        /// <param name="hWndParent">Parent window handle (in this address space
        /// of course).</param>
        /// <param name="leftPos">Left position relative to the parent's window.</param>
        /// <param name="topPos">Top position relative to the parent's window.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes EditorShow(short nPlayerIndex, int nIdVST, bool bShow, IntPtr hWndParent,
                                      int leftPos, int topPos)
        {
            // The window handle is narrowed to int. On a 64-bit process, a handle above int's
            // range makes this cast throw OverflowException.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTEditorShow((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex),
                nIdVST, bShow, (int)hWndParent, leftPos, topPos);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Determines the position of the window for the effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load.</param>
        /// <param name="leftPos">Left position relative to the parent's window.</param>
        /// <param name="topPos">Top position relative to the parent's window.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes EditorMove(short nPlayerIndex, int nIdVST, int leftPos, int topPos)
        {
            // Positions are relative to the parent window given to EditorShow().
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTEditorMove((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), 
                nIdVST, leftPos, topPos);
            return m_djStudio.m_errorLast;

        }

        /// <summary>
        /// Gets the VST editor general information.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="Info">The infomation as obtained by this call.</param>
        /// <returns>0 if successfull. If an error occured, the value returned is
        /// from the enumErrorCodes enumerator, call GetErrorString() to obtain
        /// the full description of the error.</returns>
        public short EditorGetInfo(short nPlayerIndex, int nIdVST, ref VstEditorInfo Info)
        {
            // The engine reports the flags as integers, and they are converted to bool below.
            JalteBex.VstEditorInfo_DLL dllInfo = new JalteBex.VstEditorInfo_DLL();

            // The result of this call is not checked before the copy below. On failure Info is
            // still overwritten with whatever dllInfo holds, which is its default values unless the
            // engine wrote into it.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTEditorGetInfo((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), 
                nIdVST, ref dllInfo);

            // Any non-zero value counts as true, not only 1.
            if (dllInfo.bIsEditorAvailable == 0)
                Info.bIsEditorAvailable = false;
            else
                Info.bIsEditorAvailable=true;

            if (dllInfo.bIsEditorVisible == 0)
                Info.bIsEditorVisible = false;
            else
                Info.bIsEditorVisible = true;

            Info.nEditorLeft = dllInfo.nEditorLeft;
            Info.nEditorTop  = dllInfo.nEditorTop;
            Info.nEditorWidth = dllInfo.nEditorWidth;
            Info.nEditorHeight = dllInfo.nEditorHeight;

            // The error is returned as a short. Codes outside short's range would be truncated.
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the VST editor general information.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="Info">The infomation as obtained by this call.</param>
        /// <returns>0 if successfull. If an error occured, the value returned is
        /// from the enumErrorCodes enumerator, call GetErrorString() to obtain
        /// the full description of the error.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short EditorGetInfo(short nPlayerIndex, int nIdVST, ref JalteBex.VstEditorInfo_DLL Info)
        {
            // Hidden overload that writes the engine structure directly and performs no bool
            // conversion.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTEditorGetInfo((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex),
                nIdVST, ref Info);
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the number of effect programs there are in the effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <returns>If successfull, the number of programs. If an error occured,
        /// the number returned is from the enumErrorCodes enumerator, you
        /// can then use GetErrorString() to obtain more information.</returns>
        public short ProgramsGetCount(short nPlayerIndex, int nIdVST)
        {
            // One return value carries both meanings: zero or more is the count, and a negative
            // number is an error code.
            short n = m_djStudio.DJ.VSTProgramsGetCount((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nIdVST);
            // Zero is a valid count here, not an error, and it clears m_errorLast.
            if (n >= 0)
            {
                m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return n;
            }
            // A negative value is stored as the error code and returned as it is, so callers must
            // test its sign.
            m_djStudio.m_errorLast = (enumErrorCodes)n;
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the currently active program for that effect on that player.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <returns>If successfull, the program number. If an error occured,
        /// the number returned is from the enumErrorCodes enumerator, you
        /// can then use GetErrorString() to obtain more information.</returns>
        public short ProgramGetCurrent(short nPlayerIndex, int nIdVST)
        {
            // Follows the same sign convention as ProgramsGetCount(): a non-negative value is the
            // program index, a negative one is an error code.
            short n = m_djStudio.DJ.VSTProgramGetCurrent(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), 
                nIdVST);
            if (n >= 0)
            {
                m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return n;
            }
            m_djStudio.m_errorLast = (enumErrorCodes)n;
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Switches the currently active VST effect program for that effect on that player 
        /// to the one passed.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <returns>0 if successfull. If an error occured, the value returned
        /// is from the enumErrorCodes enumerator. 
        /// Call GetErrorString() to obtain the full description of the error.</returns>
        public short ProgramSetCurrent(short nPlayerIndex, int nIdVST, short nProgramIndex)
        {
            // The engine's status is stored and then returned. 0 means success.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTProgramSetCurrent(
                (short)(m_djStudio.m_nFirstPlayerID+nPlayerIndex), nIdVST, nProgramIndex);
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the number of program parameters for the given program.
        /// <para>To determine the parameter indexes to use in other methods, query each one through
        /// ProgramParamGetInfo().</para>
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <returns>If successfull, the number of programs. If an error occured,
        /// the number returned is from the enumErrorCodes enumerator, you
        /// can then use GetErrorString() to obtain more information.</returns>
        public short ProgramParamsGetCount(short nPlayerIndex, int nIdVST, 
            short nProgramIndex)
        {
            // Follows the same sign convention: the count when zero or more, an error code when
            // negative.
            short n = m_djStudio.DJ.VSTProgramParamsGetCount((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex),
                nIdVST, nProgramIndex);
            if (n >= 0)
            {
                m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return n;
            }
            m_djStudio.m_errorLast = (enumErrorCodes)n;
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the program parameter default value for the effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <param name="nParamIndex">The parameter index. To determine the parameter indexes
        /// call ProgramParamsGetCount() for the number of parameters and then query each one through
        /// ProgramParamGetInfo().</param>
        /// <param name="fValue">If successfull, the value as a normalized value between 0..1.
        /// To set this value using the other methods in this .dll. Call get_Format(enumFormatProperties.FMT_VSTVALUE_FORMAT)
        /// to get the actual value. Think of this call as being a percent.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes ProgramParamGetDefaultValue(short nPlayerIndex, int nIdVST,
            short nProgramIndex, short nParamIndex, ref float fValue)
        {
            // fValue is written only by the engine. On failure it keeps the caller's value.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTProgramParamGetDefaultValue(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nIdVST, nProgramIndex, nParamIndex,
                ref fValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Gets the program parameter current normalized value for the effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <param name="nParamIndex">The parameter index. To determine the parameter indexes
        /// call ProgramParamsGetCount() for the number of parameters and then query each one through
        /// ProgramParamGetInfo().</param>
        /// <param name="fValue">If successfull, the value as a normalized value between 0..1.
        /// To set this value using the other methods in this .dll. Call get_Format(enumFormatProperties.FMT_VSTVALUE_FORMAT)
        /// to get the actual value. Think of this call as being a percent.</param>
        /// <returns>0 if successfull. If an error occured, the value returned
        /// is from the enumErrorCodes enumerator. 
        /// Call GetErrorString() to obtain the full description of the error.</returns>
        public short ProgramParamGetValue(short nPlayerIndex, int nIdVST,
            short nProgramIndex, short nParamIndex, ref float fValue)
        {
            // Returns the normalised 0..1 value through fValue. 0.5, for example, is the middle of
            // the parameter's range.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTProgramParamGetValue(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nIdVST, nProgramIndex, nParamIndex,
                ref fValue);
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Sets the program parameter value for the effect on the player object.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <param name="nParamIndex">The parameter index. To determine the parameter indexes
        /// call ProgramParamsGetCount() for the number of parameters and then query each one through
        /// ProgramParamGetInfo().</param>
        /// <param name="fValue">The normalized value between 0..1.
        /// To set the value you want using this param, you need to get the format first. Call 
        /// get_Format(enumFormatProperties.FMT_VSTVALUE_FORMAT) to get the actual format of the
        /// parameter, and then update the value you wish to set through ProgramParamGetValue().
        /// The normalized value is a percent as well.</param>
        /// <returns>0 if successfull. If an error occured, the value returned
        /// is from the enumErrorCodes enumerator. 
        /// Call GetErrorString() to obtain the full description of the error.</returns>
        public short ProgramParamSetValue(short nPlayerIndex, int nIdVST,
            short nProgramIndex, short nParamIndex, float fValue)
        {
            // The value is forwarded as given, with no clamping to 0..1 in this method.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTProgramParamSetValue(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nIdVST, nProgramIndex, nParamIndex,
                fValue);
            return (short)m_djStudio.m_errorLast;
        }


        /// <summary>
        /// Gets a string describing the program parameter.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <param name="nParamIndex">The parameter index. To determine the parameter indexes
        /// call ProgramParamsGetCount() for the number of parameters and then query each one through
        /// ProgramParamGetInfo().</param>
        /// <param name="nInfo">The from the enumVstParamInfo enumerator: PMI_LABEL or 
        /// PMI_NAME.</param>
        /// <returns>If successful, the string for the
        /// information requested. Also use the normal method GetLastError() to
        /// verify for errors.</returns>
        public string ProgramParamGetInfo(short nPlayerIndex, int nIdVST,
            short nProgramIndex, short nParamIndex, enumVstParamInfo nInfo)
        {
            // Uses the same fixed 255-character buffer and trimming as GetInfoString().
            System.Char[] strValue = new Char[255];
            int result = m_djStudio.DJ.VSTProgramParamGetInfoDotNet(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nIdVST, nProgramIndex, 
                nParamIndex, (short)nInfo, strValue, 255);
            if (result == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return AudioDjStudioApiObj.BufferToString(strValue).Trim();
            }
            // On failure the result is an empty string plus the error code in m_errorLast.
            m_djStudio.m_errorLast = (enumErrorCodes)result;
            return "";
        }

        /// <summary>
        /// Gets the VST program name for the given program.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <returns>If successful, the string for the
        /// program requested. Also use the normal method GetLastError() to
        /// verify for errors.</returns>
        public string ProgramNameGet(short nPlayerIndex, int nIdVST,
            short nProgramIndex)
        {
            // Uses the same fixed 255-character buffer and trimming as GetInfoString().
            System.Char[] strValue = new Char[255];
            int result = m_djStudio.DJ.VSTProgramNameGetDotNet(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nIdVST, nProgramIndex, strValue, 255);
            if (result == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return AudioDjStudioApiObj.BufferToString(strValue).Trim();
            }
            m_djStudio.m_errorLast = (enumErrorCodes)result;
            return "";
        }

        /// <summary>
        /// Sets the VST program name for the given program.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <param name="nProgramIndex">The program index. To determine the program indexes
        /// call ProgramsGetCount() for the number of programs and then query each one through
        /// ProgramNameGet().</param>
        /// <param name="strName">The string to set as the new program name.</param>
        /// <returns>0 if successfull. If an error occured, the value returned
        /// is from the enumErrorCodes enumerator. 
        /// Call GetErrorString() to obtain the full description of the error.</returns>
        public short ProgramNameSet(short nPlayerIndex, int nIdVST,
            short nProgramIndex, string strName)
        {
            // The name is passed on as is. Any length limit is enforced by the engine, not here.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTProgramNameSet(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nIdVST, nProgramIndex, strName);
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Flushes/plays queued VST events in effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to Load().</param>
        /// <returns>0 if successfull. If an error occured, the value returned
        /// is from the enumErrorCodes enumerator. 
        /// Call GetErrorString() to obtain the full description of the error.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short Flush(short nPlayerIndex, int nIdVST)
        {
            // Hidden variant. EffectFlush() makes the identical engine call.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTFlush((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), 
                nIdVST);
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Flushes/plays queued VST events in effect.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nIdVST">The ID as returned by a call to EffectLoad().</param>
        /// <returns>0 if successfull. If an error occured, the value returned
        /// is from the enumErrorCodes enumerator. 
        /// Call GetErrorString() to obtain the full description of the error.</returns>
        public short EffectFlush(short nPlayerIndex, int nIdVST)
        {
            // Same engine call as Flush(), exposed under the effect name.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTFlush((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), 
                nIdVST);
            return (short)m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Creates and returns a loaded VST midi instrument to be loaded into
        /// the player.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="strPathname">The Full Unicode path and name of the VST instrument.</param>
        /// <param name="nFrequency">The desired VST instruments frequency.</param>
        /// <param name="nChannels">The desired VST instruments channel count.</param>
        /// <returns>0 if an error occured. Otherwise, it returns the ID of the
        /// loaded VST instrument. Call GetLastError() to determine the last error.</returns>
        public int InstrumentLoad(short nPlayerIndex, string strPathname, int nFrequency, short nChannels)
        {
            // Uses the same path normalisation as Load().
            strPathname = this.m_djStudio.CheckUnicodePathname(strPathname, false);

            // Frequency and channel count are passed through unvalidated. Zero means failure, and
            // the error is captured immediately.
            int result=m_djStudio.DJ.VSTCreateMidiInstrument(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex),
                strPathname, nFrequency, nChannels);
            if (result == 0)
                m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetLastError();
            return result;
        }

        /// <summary>
        /// Frees a previously loaded VST instrument from the player.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <returns>Any error encountered during the call.</returns>
        public enumErrorCodes InstrumentFree(short nPlayerIndex)
        {
            // Takes only a player index and no ID, so this releases whatever instrument that
            // player holds.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTFreeMidiInstrument(
                (short)(m_djStudio.m_nFirstPlayerID+nPlayerIndex));
            return m_djStudio.m_errorLast;
        }


        /// <summary>
        /// Gets the VST type.
        /// </summary>
        /// <param name="nIdVST">The ID of the VST as returned by a call
        /// to Load() or EffectLoad().</param>
        /// <param name="nType">The VST VstTypes type if successful.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes GetType(int nIdVST, ref enumVstTypes nType)
        {
            // The engine writes an int, which is cast to the enum afterwards. The cast happens
            // even on failure, and then yields whatever the engine left in nTypeInt, which is 0
            // unless the engine wrote to it.
            int nTypeInt=0;
            m_djStudio.m_errorLast=(enumErrorCodes)m_djStudio.DJ.VSTGetType(nIdVST, ref nTypeInt);
            nType = (enumVstTypes)nTypeInt;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Applies a midi event to the instrument. The event will be played asynchronously.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nMidiEvent">The midi event value from the enumerator enumMidiEvent.</param>
        /// <param name="nMidiParam1">The first midi paramater.</param>
        /// <param name="nMidiParam2">The second midi paramater.</param>
        /// <param name="nMidiChannel">The midi channel the event belongs to.</param>
        /// <returns>Any error encountered.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes InstrumentEventApply(short nPlayerIndex, enumMidiEvents nMidiEvent,
            int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            // The enum is narrowed to short for the engine. The MIDI parameters are forwarded
            // unchecked.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTInstrumentEventApply((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), 
                (short)nMidiEvent,
                nMidiParam1, nMidiParam2, nMidiChannel);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Applies a midi stream event to the instrument. The stream event events will be played
        /// synchronously with those channel already streaming in the player.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nMidiEvent">The midi stream event value from the enumerator enumMidiStreamEvents.</param>
        /// <param name="nMidiParam1">The first midi paramater.</param>
        /// <param name="nMidiParam2">The second midi paramater.</param>
        /// <param name="nMidiChannel">The midi channel the event belongs to.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes InstrumentStreamEventApply(short nPlayerIndex, enumMidiStreamEvents nMidiEvent,
            int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            // Stream events are queued so they stay in sync with the player's streaming, unlike
            // the asynchronous InstrumentEventApply().
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTInstrumentStreamEventApply(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), 
                (short)nMidiEvent,
                nMidiParam1, nMidiParam2, nMidiChannel);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Applies a raw midi event to the instrument. The event will be played asynchronously.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="nByte0">The first byte of the message.</param>
        /// <param name="nByte1">The second byte of the message.</param>
        /// <param name="nByte2">The third byte of the message.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes InstrumentEventRawApply(short nPlayerIndex, byte nByte0,
            byte nByte1, byte nByte2)
        {
            // The three bytes form one short MIDI message, such as status, data1 and data2. They
            // are forwarded unchecked.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTInstrumentEventRawApply(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex),
                nByte0, nByte1, nByte2);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Applies a raw SysEx event to the instrument. The event will be played asynchronously.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="pBuffer">The data.</param>
        /// <param name="nBufferLength">The lenght of the data.</param>
        /// <returns>Any error encountered.</returns>
        public enumErrorCodes InstrumentEventSysExRawApply(short nPlayerIndex, System.Char[] pBuffer,
            int nBufferLength)
        {
            // nBufferLength is passed separately and is not compared with pBuffer.Length here.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTInstrumentEventSysExRawApply(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Applies a raw SysEx event to the instrument. The event will be played asynchronously.
        /// </summary>
        /// <param name="nPlayerIndex">The player for which to get the 
        /// VST effect operations.</param>
        /// <param name="pBuffer">The data.</param>
        /// <param name="nBufferLength">The lenght of the data.</param>
        /// <returns>Any error encountered.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes InstrumentEventSysExRawApply(short nPlayerIndex, IntPtr pBuffer,
            int nBufferLength)
        {
            // Hidden overload for unmanaged memory. The caller must keep pBuffer valid for
            // nBufferLength bytes during the call.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VSTInstrumentEventSysExRawApply(
                (short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            return m_djStudio.m_errorLast;
        }
    }
}
