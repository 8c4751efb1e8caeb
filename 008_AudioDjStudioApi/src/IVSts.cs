/*
 * Defines the COM contract for loading VST plug-ins into players and driving them: effects and
 * instruments, their editor windows, and their programs and parameters. Load, EffectLoad and
 * InstrumentLoad return an Int32, the same type as the nIdVST that later calls take. Most calls
 * also take an Int16 player index, though Free, EffectFree and GetType take only the id. Return
 * types are mixed: some members give an enumErrorCodes status, while others return Int16, Int32 or
 * a string directly.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [GuidAttribute("0080C614-023C-491D-85F3-F73C3A2D4968")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVSTs
    {
        Int16 EditorGetInfo(Int16 nPlayerIndex, Int32 nIdVST, ref JalteBex.VstEditorInfo_DLL Info);
        enumErrorCodes EditorMove(Int16 nPlayerIndex, Int32 nIdVST, Int32 leftPos, Int32 topPos);
        enumErrorCodes EditorShow(Int16 nPlayerIndex, Int32 nIdVST, bool bShow, IntPtr hWndParent, Int32 leftPos, Int32 topPos);
        enumErrorCodes EffectEnable(Int16 nPlayerIndex, Int32 nIdVST, bool bEnable, Int32 nPriority);
        Int16 EffectFlush(Int16 nPlayerIndex, Int32 nIdVST);
        enumErrorCodes EffectFree(Int32 nIdVST);
        /// <summary>
        /// Unlike Load, this takes bEnable, so the effect can be enabled in the same call;
        /// otherwise Effect-prefixed members match the plain-named ones signature for signature.
        /// </summary>
        Int32 EffectLoad(Int16 nPlayerIndex, string strPathname, bool bEnable);
        enumErrorCodes Enable(Int16 nPlayerIndex, Int32 nIdVST, bool bEnable, Int32 nPriority);
        Int16 Flush(Int16 nPlayerIndex, Int32 nIdVST);
        enumErrorCodes Free(Int32 nIdVST);
        enumErrorCodes GetInfo(Int16 nPlayerIndex, Int32 nIdVST, ref JalteBex.VstEffectInfo_DLL Info);
        string GetInfoString(Int16 nPlayerIndex, Int32 nIdVST, enumVstInfo nInfo);
        enumErrorCodes GetType(Int32 nIdVST, ref enumVstTypes nType);
        enumErrorCodes InstrumentEventApply(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, Int32 nMidiParam1, Int32 nMidiParam2, Int16 nMidiChannel);
        /// <summary>
        /// The three bytes form one short MIDI message: a status byte followed by two data bytes.
        /// </summary>
        enumErrorCodes InstrumentEventRawApply(Int16 nPlayerIndex, byte nByte0, byte nByte1, byte nByte2);
        /// <summary>
        /// System-exclusive messages vary in length, so they go through a pointer and length
        /// instead of fixed bytes. The buffer must hold nBufferLength readable bytes for the call.
        /// </summary>
        enumErrorCodes InstrumentEventSysExRawApply(Int16 nPlayerIndex, IntPtr pBuffer, Int32 nBufferLength);
        enumErrorCodes InstrumentFree(Int16 nPlayerIndex);
        Int32 InstrumentLoad(Int16 nPlayerIndex, string strPathname, Int32 nFrequency, Int16 nChannels);
        enumErrorCodes InstrumentStreamEventApply(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, Int32 nMidiParam1, Int32 nMidiParam2, Int16 nMidiChannel);
        Int32 Load(Int16 nPlayerIndex, string strPathname);
        /// <summary>
        /// Program and parameter calls pick a program by Int16 index and, within it, a parameter by
        /// Int16 index. Values pass as float.
        /// </summary>
        Int16 ProgramGetCurrent(Int16 nPlayerIndex, Int32 nIdVST);
        string ProgramNameGet(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex);
        Int16 ProgramNameSet(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex, string strName);
        enumErrorCodes ProgramParamGetDefaultValue(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex, Int16 nParamIndex, ref float fValue);
        string ProgramParamGetInfo(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex, Int16 nParamIndex, enumVstParamInfo nInfo);
        Int16 ProgramParamGetValue(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex, Int16 nParamIndex, ref float fValue);
        Int16 ProgramParamSetValue(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex, Int16 nParamIndex, float fValue);
        Int16 ProgramParamsGetCount(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex);
        Int16 ProgramSetCurrent(Int16 nPlayerIndex, Int32 nIdVST, Int16 nProgramIndex);
        Int16 ProgramsGetCount(Int16 nPlayerIndex, Int32 nIdVST);
    }
}
