namespace JalteBex
{
    using System;
    using System.Runtime.InteropServices;

    internal partial class DJx64
    {
        /// <summary>
        /// Attribute arguments must be compile-time constants, so this stays const. Every import in
        /// this file reads it, so changing it rebinds all of them at once. The name has no
        /// extension; the runtime adds the platform's own (.dll on Windows) while probing. No
        /// CallingConvention is given, so Winapi applies: StdCall on 32-bit Windows, and the single
        /// native convention on x64. ExactSpelling is left false with CharSet.Unicode, so on
        /// Windows the loader tries each entry name with a W suffix before the plain name.
        /// </summary>
        private const string EngineLibrary = "djengine64";

        /// <summary>
        /// The struct is passed by pointer, so its managed layout must match the engine's
        /// definition field for field. After the first mismatch, every later field is read from the
        /// wrong offset. The same holds for every ref ..._DLL and ref AudioDjStudioApi.* settings
        /// parameter in this file.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineSetParams(short nPlayer, int nUniqueId, ref WANALYZER_VERTICAL_LINE_DLL pSettings);

        /// <summary>
        /// The engine fills the same struct type that the setter above sends. Because it is passed
        /// by ref, the caller's instance receives the values in place.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineGetParams(short nPlayer, int nUniqueId, ref WANALYZER_VERTICAL_LINE_DLL pSettings);

        /// <summary>
        /// A ref int lets the engine write the position into the caller's variable. That variable
        /// has to be assigned before the call and keeps its old value if nothing is written.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLinePositionGet(short nPlayer, int nUniqueId, ref int nPositionMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLinePositionSet(short nPlayer, int nUniqueId, int nPositionMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineRemove(short nPlayer, int nUniqueId);

        /// <summary>
        /// A bool parameter with no MarshalAs crosses as a 4-byte Win32 BOOL (0 or 1), not as a
        /// 1-byte C++ bool, so the native side must read a 32-bit value. Every bool and ref bool in
        /// this file is marshalled this way.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineEnableMouseMove(short nPlayer, bool bEnable);

        /// <summary>
        /// The count is a short. A loop that uses it as a bound must pass the index to the
        /// UniqueIdGet entry below as a short as well.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineCountGet(short nPlayer, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLinesShow(short nPlayer, bool bShow);

        /// <summary>
        /// The caller allocates the char[], and the engine writes UTF-16 into it; under
        /// CharSet.Unicode each element is one 2-byte code unit. The engine sees only a pointer, so
        /// the capacity in lenBuffer must not exceed the array's Length. lenBuffer is passed by
        /// reference, so the engine can also write a value back. [In, Out] makes the written text
        /// reach the managed array whether the marshaller pins it or copies it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineGetDescription(short nPlayer, int nUniqueId, [In, Out] char[] pBuffer, ref int lenBuffer);

        /// <summary>
        /// The string arrives as a pointer to null-terminated UTF-16 text that is valid only during
        /// the call, and a null string arrives as a null pointer. The engine must neither write
        /// through the pointer nor keep it after returning, and nothing it writes comes back to the
        /// caller.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineSetDescription(short nPlayer, int nUniqueId, string strDescription);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineGetName(short nPlayer, int nUniqueId, [In, Out] char[] pBuffer, ref int lenBuffer);

        /// <summary>
        /// This follows the same string rules as the description setter above: the text is valid
        /// only for the call and is never written back.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineSetName(short nPlayer, int nUniqueId, string strFriedlyName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemOffsetMove(short nPlayer, int nUniqueId, int nOffsetMs);

        /// <summary>
        /// The selected id comes back by reference. The variable keeps whatever value it held
        /// before if the engine writes nothing.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSelectedGet(short nPlayer, ref int nUniqueId);

        /// <summary>
        /// With [In, Out] on a by-value parameter, the engine's changes come back only when the
        /// type is a class with a layout attribute, which is marshalled by pointer and copied back.
        /// For a struct, the data is copied in only. The same applies to the other [In, Out]
        /// ..._DESC parameters in this file.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetPlayerEncodingParameters(short nEditor, [In, Out] EDITOR_ENCODING_DESC EncodingDesc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetPlayerEncodingParametersOpus(short nEditor, [In, Out] EDITOR_ENCODING_OPUS_DESC descEncoding);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetPlayerEncodingParametersAacPlus(short nEditor, [In, Out] EDITOR_ENCODING_AACP_DESC descEncoding);

        /// <summary>
        /// This returns int, while most entries here return short. Any code that compares the
        /// result with a short error value has to widen or cast it first.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djPlayerRequestExportToFile(short nEditor, int nFrequency, int nChannels, int nBitsPerSample, int nStartPosition, int nEndPosition, string strPathname);

        /// <summary>
        /// This and the Destroy entry below both take an IntPtr control handle. The pointer-sized
        /// type keeps the handle intact in a 64-bit process.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djCallbackManagerCreate(IntPtr hCtrlHandle);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djCallbackManagerDestroy(IntPtr hCtrlHandle);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetFolderForTempFiles(string strPath);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEditorStoreMemoryOnTempFile(string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djRecognizeInitInfo(string strAccessKey, string strSecretKey, short nSecondsStart, short nSecondsStop);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djRecognizeInitInfoWithHost(string strHost, string strAccessKey, string strSecretKey, short nSecondsStart, short nSecondsStop);

        /// <summary>
        /// bWaitCompletion crosses as a 4-byte BOOL, and nUniqueId is written back into the
        /// caller's variable by reference.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeByFileW(IntPtr hWndTarget, string strPathname, bool bWaitCompletion, ref int nUniqueId);

        /// <summary>
        /// pBuffer is a char[], so each element occupies two bytes in the native buffer under
        /// CharSet.Unicode. nBufferLength is passed by value and is the only bound the engine sees.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeByFileInMemory(IntPtr hWndTarget, [In, Out] char[] pBuffer, int nBufferLength, bool bWaitCompletion, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeByPlayer(IntPtr hWndTarget, short nPlayer, bool bWaitCompletion, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeByWasapiDevice(IntPtr hWndTarget, short nDevice, short nDeviceType, ref int nUniqueId);

        /// <summary>
        /// hStream is passed as an int, not as an IntPtr.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeByStream(IntPtr hWndTarget, int hStream, int nStreamLengthInBytes, bool bWaitCompletion, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultsDelete(int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultsCountGet(int nUniqueId, ref short nCount);

        /// <summary>
        /// Buffer protocol: the caller's char[] receives UTF-16, its capacity goes in through
        /// lenBuffer, and the engine can write a value back through the same reference. The genre,
        /// artist and role getters below use the same protocol.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultInfoGet(int nUniqueId, short nResultIndex, short nInfo, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultGenresCountGet(int nUniqueId, short nResultIndex, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultGenreGet(int nUniqueId, short nResultIndex, short nGenreIndex, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultArtistsCountGet(int nUniqueId, short nResultIndex, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultArtistInfoGet(int nUniqueId, short nResultIndex, short nArtistIndex, short nInfo, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultArtistRolesCountGet(int nUniqueId, short nResultIndex, short nArtistIndex, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRecognizeResultArtistRoleInfoGet(int nUniqueId, short nResultIndex, short nArtistIndex, short nRoleIndex, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djYoutubeWorksSync(bool bSync);

        /// <summary>
        /// Two outputs come back through separate references: an int device type and a 4-byte BOOL
        /// loopback flag.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetInputDeviceType(short nInputDevice, ref int nDeviceType, ref bool bLoopbackDevice);

        /// <summary>
        /// This returns void, so there is no status code; the results arrive only through the two
        /// variables. C# requires both to be definitely assigned before a ref call, and their
        /// current values are passed in.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djvGetSessionVolumeAndMuteLast(ref float fLevel, ref bool bMute);

        /// <summary>
        /// The level is a 32-bit float written into the caller's variable.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvGetSessionVolume(short nDeviceIndex, ref float pfLevel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvSetSessionVolume(short nDeviceIndex, float fNewVolume);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvGetSessionMute(short nDeviceIndex, ref bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvSetSessionMute(short nDeviceIndex, bool bMute);

        /// <summary>
        /// nRetries and nRetryDelay are shorts, so each is limited to -32768..32767. Larger values
        /// cast to short wrap around.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadInternetStreamWithFallback(short nPlayer, string szURLMain, string szURLFallback1, string szURLFallback2, short nRetries, short nRetryDelay);

        /// <summary>
        /// This returns two values by reference: a short curve type and a BOOL flag.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerDisplayCurveTypeGet(int dwUniqueId, ref short nCurveType, ref bool bPointsModified);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerResetBezierPoints(int dwUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsCountGet(short nDataFlow, int nDeviceIndex, ref int nCount);

        /// <summary>
        /// LPArray is already the default for an array parameter, so this MarshalAs changes
        /// nothing. lenBuffer is a uint passed by value, so no length comes back.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsNameGetDotNet(short nDataFlow, int nDeviceIndex, int nPartIndex, [In, Out, MarshalAs(UnmanagedType.LPArray)] char[] pBuffer, uint lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsChannelsCountGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsVolumeRangeGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref float pMinDB, ref float pMaxDB, ref float pStepDB);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsVolumeGet(short nDataFlow, int nDeviceIndex, int nPartIndex, short nScaleUnit, int nChannel, ref float fVolume);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsVolumeSet(short nDataFlow, int nDeviceIndex, int nPartIndex, short nScaleUnit, int nChannel, float fVolume);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsMuteGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref bool bHasbMute, ref bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartsMuteSet(short nDataFlow, int nDeviceIndex, int nPartIndex, bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvEnum(short nStateMask);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvCountGet(short nDataFlow, ref short nCount);

        /// <summary>
        /// lenBuffer is passed by value here, unlike the ref int lengths of the track board
        /// getters, so the engine cannot report a length back through it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvDescGetDotNet(short nDataFlow, int nDeviceIndex, short nTypeOfName, [In, Out] char[] pBuffer, uint lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvGuidGetDotNet(short nDataFlow, int nDeviceIndex, [In, Out] char[] pBuffer, uint lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvDefaultGet(short nDataFlow, short nRole, ref int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvDefaultSet(short nDataFlow, short nRole, int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvDisplaySoundApplet(string strOptionalParams);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djvFree();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvTypeGet(short nDataFlow, short nDeviceIndex, ref int nDeviceType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvStatusGet(short nDataFlow, int nDeviceIndex, ref int nStatus);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvJackCountGet(short nDataFlow, int nDeviceIndex, ref short nCount);

        /// <summary>
        /// The jack descriptor struct is passed by pointer and must match the engine's layout
        /// exactly.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvJackDescriptorGet(short nDataFlow, int nDeviceIndex, short nJackIndex, ref KSJACK_DESCRIPTION_DLL desc);

        /// <summary>
        /// Four floats come back by reference in one call: the level and the dB range (minimum,
        /// maximum and step).
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvMasterVolumeGet(short nDataFlow, int nDeviceIndex, short nScaleType, ref float fLevel, ref float fMinDB, ref float fMaxDB, ref float fStepDB);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvMasterVolumeSet(short nDataFlow, int nDeviceIndex, short nScaleType, float fLevel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvMuteGet(short nDataFlow, int nDeviceIndex, ref bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvMuteSet(short nDataFlow, int nDeviceIndex, bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvChannelCountGet(short nDataFlow, int nDeviceIndex, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvChannelVolumeGet(short nDataFlow, int nDeviceIndex, short nChannel, short nScaleType, ref float fLevel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvChannelVolumeSet(short nDataFlow, int nDeviceIndex, short nChannel, short nScaleType, float fLevel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvVuMeterChannelPeakValueGet(short nDataFlow, int nDeviceIndex, short nChannel, ref float fPeak);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvVuMeterMasterPeakValueGet(short nDataFlow, int nDeviceIndex, ref float fPeak);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvVuMeterEnableNotifications(bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartIdChannelCountGet(short nDataFlow, int nDeviceIndex, short nPartId, ref short nCount);

        /// <summary>
        /// The same level-plus-range pattern as the master volume getter, taken per part id and
        /// channel.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartIdChannelVolumeGet(short nDataFlow, int nDeviceIndex, short nPartId, short nChannel, ref float fLevelDB, ref float fMinDB, ref float fMaxDB, ref float fStepDB);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartIdChannelVolumeSet(short nDataFlow, int nDeviceIndex, short nPartId, short nChannel, float fLevelDB);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartIdMuteGet(short nDataFlow, int nDeviceIndex, short nPartId, ref bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djvPartIdMuteSet(short nDataFlow, int nDeviceIndex, short nPartId, bool bMute);

        /// <summary>
        /// The marshaller turns the delegate into a native entry point that stays valid only while
        /// the delegate object is reachable. If the engine keeps the pointer after this call
        /// returns, the caller must hold its own reference to the delegate, such as a field, for as
        /// long as events can arrive. Once the garbage collector reclaims it, the next call from
        /// native code lands on a dead thunk. This applies to every setter below that takes an
        /// AudioDjStudioApi delegate.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackSetLastErrorSet(short nPlayer, AudioDjStudioApi.CallbackSetLastError function);

        /// <summary>
        /// This setter registers one delegate for a range of players given by nPlayerFirstId and
        /// nPlayersTotal. The delegate-lifetime rule from the first callback setter applies.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForPlayersEventsSet(short nPlayerFirstId, short nPlayersTotal, AudioDjStudioApi.CallbackForPlayersEvents function);

        /// <summary>
        /// This is the same registration as the setter above, but the callback address is passed as
        /// a plain 64-bit integer. Nothing here keeps a managed object alive. If the address came
        /// from Marshal.GetFunctionPointerForDelegate, its delegate must stay referenced for as
        /// long as the engine may call it. The other ...SetPtr entries in this file follow the same
        /// rule.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForPlayersEventsSetPtr(short nPlayerFirstId, short nPlayersTotal, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForCdDrivesEventsSet(AudioDjStudioApi.CallbackForCdDrivesEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForCdDrivesEventsSetPtr(long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForCoreAudioEventsSet(AudioDjStudioApi.CallbackForCoreAudioEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForCoreAudioEventsSetPtr(long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForMidiStreamEventsSet(short nPlayerFirstId, short nPlayersTotal, AudioDjStudioApi.CallbackForMidiStreamEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForMidiStreamEventsSetPtr(short nPlayerFirstId, short nPlayersTotal, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForMidiMarkerEventsSet(short nPlayerFirstId, short nPlayersTotal, AudioDjStudioApi.CallbackForMidiMarkerEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForMidiMarkerEventsSetPtr(short nPlayerFirstId, short nPlayersTotal, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForMidiKeyboardEventsSet(AudioDjStudioApi.CallbackForMidiKeyboardEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForMidiKeyboardEventsSetPtr(long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForDownloaderEventsSet(AudioDjStudioApi.CallbackForDownloaderEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForDownloaderEventsSetPtr(long function);

        /// <summary>
        /// This variant is keyed by a control handle instead of a player number. The delegate
        /// passed here has to stay referenced, just as for the other setters.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForDownloaderEventsParamSet(IntPtr hHWndCtrl, AudioDjStudioApi.CallbackForDownloaderEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForDownloaderEventsParamSetPtr(IntPtr hHWndCtrl, long function);

        /// <summary>
        /// This setter is per player. Registering different players with separate delegate
        /// instances means each instance has to be kept alive on its own.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackWaveformScrollerMouseNotifSet(short nPlayer, AudioDjStudioApi.CallbackWaveformScrollerMouseNotif function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackWaveformScrollerMouseNotifSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackWaveformScrollerManualScrollSet(short nPlayer, AudioDjStudioApi.CallbackWaveformScrollerManualScroll function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackWaveformScrollerManualScrollSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackCurveDesignerPointsChangeSet(short nPlayer, AudioDjStudioApi.CallbackCurveDesignerPointsChange function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackCurveDesignerPointsChangeSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForCastingEventsSet(AudioDjStudioApi.CallbackForCastingEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForCastingEventsSetPtr(long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackDeviceChangeSet(AudioDjStudioApi.CallbackDeviceChange function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackDeviceChangeSetPtr(long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackDisplayConfigChangedSet(AudioDjStudioApi.CallbackDisplayConfigChanged function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackDisplayConfigChangedSetPtr(long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForZipOperationPercSet(short nPlayer, AudioDjStudioApi.CallbackZipOperationPerc function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForZipOperationPercSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardPlayHeadPositionSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardPlayHeadPos function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardPlayHeadPositionSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardRangeSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardRange function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardRangeSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardWidthSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardWidth function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardWidthSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardMouseNotifSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardMouseNotif function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardMouseNotifSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemMovedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemMoved function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemMovedSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemSelectedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemSelected function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemSelectedSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemVolumeChangedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemVolumeChanged function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemVolumeChangedSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemClickedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemClicked function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemClickedSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemDblClickedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemDblClicked function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardItemDblClickedSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardPaintDoneSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardPaintDone function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardPaintDoneSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardDropFileSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardDropFile function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardDropFileSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardControlSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardControl function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardControlSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardLineReachedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardLineReached function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardLineReachedSetPtr(short nPlayer, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardLineMovedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardLineMoved function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackTracksBoardLineMovedSetPtr(short nPlayer, long function);

        /// <summary>
        /// This is keyed by an IntPtr control handle. The same delegate-lifetime rule as the player
        /// callbacks applies.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForYoutubeEventsSet(IntPtr hCtrlHandle, AudioDjStudioApi.CallbackForYoutubeEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForYoutubeEventsSetPtr(IntPtr hCtrlHandle, long function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForSoundRecognizerEventsSet(IntPtr hCtrlHandle, AudioDjStudioApi.CallbackForSoundRecognizerEvents function);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCallbackForSoundRecognizerEventsSetPtr(IntPtr hCtrlHandle, long function);

        /// <summary>
        /// This returns void, so any failure here can be seen only through whatever error state the
        /// engine exposes afterwards.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djAddFader(short faderID, short nPlayer);

        /// <summary>
        /// nint is the C# alias of IntPtr, so the window handle keeps its full pointer width.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAddPlayerEx(nint hWnd, short nOutput, short nPlayer);

        /// <summary>
        /// The char[] receives the text, and nValue, passed by value, is the only bound the engine
        /// sees. It must not exceed the array's Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAmazonStoreCdCoverGet(short nPlayer, short nCoverSize, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAmazonStoreCdInfoCreate(short nPlayer, string strAmazonDeveloperCode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAmazonStoreCdInfoGet(short nPlayer, short nInfo, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAmazonStoreCdNavigateToUrl(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAmazonStoreCdTrackTitleGet(short nPlayer, short nTrackIndex, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// Three results come back through ref ints. Each variable must be assigned before the call
        /// and keeps its prior value if the engine leaves it untouched.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAnalyseFileSoundSilenceSync(string strPathname, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition, ref int nSoundDuration);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAnalyseSoundBPM(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAnalyseSoundFilePeakForNormalizationSyncW(string strPathname, ref float fPeak);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAnalyseSoundPeakForNormalization(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAnalyseSoundPeakForNormalizationSync(short nPlayer, ref float fPeak);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAnalyseSoundSilence(short nPlayer, int nThresholdInitial, int nThresholdFinal);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAnalyseSoundSilenceSync(short nPlayer, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition);

        /// <summary>
        /// This returns a uint, so any negative error code the engine uses would read as a large
        /// positive number on the managed side.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djAnalyzeFile(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djAudioExtensionAdd(string strExtension);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBassPluginStreamCreateFunc(string strPluginPathname, string strFuncName, short nType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBassStreamAttachToPlayer(short nPlayer, int hStream, string strPathname);

        /// <summary>
        /// Three floats come back by reference. This mirrors the setter below, which takes the same
        /// three values by value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBeatsDetectionGetParams(short nPlayer, ref float fBandwidth, ref float fCenterFreq, ref float fBeatReleaseTime);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djBeatsDetectionOfflineGetBeatPosition(short nPlayer, int nBeatIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djBeatsDetectionOfflineGetBeatsCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBeatsDetectionOfflineRequest(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBeatsDetectionOfflineSetRange(short nPlayer, int nStartPosition, int nEndPosition);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBeatsDetectionRealTimeEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBeatsDetectionSetParams(short nPlayer, float fBandwidth, float fCenterFreq, float fBeatReleaseTime);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBPMGetDetectionType();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBPMSetDetectionType(short nType);

        /// <summary>
        /// There are many string parameters. Each is passed as a pointer valid only for this call,
        /// and a null string becomes a null pointer rather than an empty text.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingCreateFromLoopback(short nPlayer, short nDeviceIndex, string strServer, string strPassword, string strIcecastMountName, short nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, short nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingCreateFromPlayer(short nPlayer, string strServer, string strPassword, string strIcecastMountName, short nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, short nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingCreateFromStreamMixer(short nPlayer, short nStreamMixerID, string strServer, string strPassword, string strIcecastMountName, short nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, short nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels);

        /// <summary>
        /// nBufferLength is unsigned and is the only bound the engine sees for szXmlBuffer. It must
        /// not exceed the array's Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingGetXmlStatistics(int nCastingUniqueId, [In, Out] char[] szXmlBuffer, uint nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingGetXmlStatisticsLength(int nCastingUniqueId);

        /// <summary>
        /// The explicit MarshalAs(UnmanagedType.Bool) reads a 4-byte BOOL, which is also the
        /// default for a bool return. Any nonzero value becomes true.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djCastingIsActive(int nCastingUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingSetTitle(int nCastingUniqueId, string strTitle, string strURL);

        /// <summary>
        /// The char[] overload widens each element to two bytes. The IntPtr overload below passes
        /// caller-owned memory unchanged.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingShoutcast2SendMeta(int nCastingUniqueId, int nType, [In, Out] char[] pBuffer, uint nBufferLength);

        /// <summary>
        /// The IntPtr form needs a block of at least nBufferLength bytes, valid for the whole call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingShoutcast2SendMeta(int nCastingUniqueId, int nType, IntPtr pBuffer, uint nBufferLength);

        /// <summary>
        /// Same metadata call, with the text passed as a null-terminated UTF-16 string instead of a
        /// buffer and length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingShoutcast2SendMetaString(int nCastingUniqueId, int nType, string strMetadata);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingStart(int nCastingUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingStop(int nCastingUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaConnectedIPGetCount(int nCastingUniqueId);

        /// <summary>
        /// This returns an int and writes the description into the char[]. nValue bounds the write
        /// and must not exceed the array's Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaConnectedIPGetDesc(int nCastingUniqueId, int nIndexIP, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingWmaGetInfo(int nCastingUniqueId, ref int nConnectedClients, ref int nOutputPort);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaNetOpenForPlayer(short nPlayer, string strOutputPort, int nMaxClients, int nBitrate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaNetOpenForStreamMixer(short nPlayer, short nStreamMixerID, string strOutputPort, int nMaxClients, int nBitrate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaNetOpenFromLoopback(short nPlayer, short nDeviceIndex, string strOutputPort, int nMaxClients, int nBitrate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaPubOpenForPlayer(short nPlayer, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaPubOpenForStreamMixer(short nPlayer, short nStreamMixerID, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCastingWmaPubOpenFromLoopback(short nPlayer, short nDeviceIndex, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCastingWmaSetTag(int nCastingUniqueId, string strTagName, string strTagText);

        /// <summary>
        /// nSizeOfBuffer is a uint passed by reference, so the engine can read the capacity and
        /// write a value back. The char[] carries 2-byte units under CharSet.Unicode.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djCDDBGetCdAlbumInfoUtf8DotNet(short nCdDriveIndex, short nInfo, [In, Out] char[] nBuffer, ref uint nSizeOfBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djCDDBGetCdTrackTitleUtf8DotNet(short nCdDriveIndex, short nTrackIndex, [In, Out] char[] nBuffer, ref uint nSizeOfBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djCDDBGetServerNameDotNet(short nServerIndex, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCDDBRequestAlbumInfo(short nCdDriveIndex, int nValue, short nServerIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCDDBRequestServersList(int nValue);

        /// <summary>
        /// The proxy credentials are passed as UTF-16 pointers that are valid only during the call.
        /// The engine has to copy them if it needs them later.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djCDDBSetProxyDetails(string strHost, int nPort, string strUsername, string strPassword);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCdNavigateToPurchasePage();

        /// <summary>
        /// This is the same char[]-plus-length pattern, with an int return value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCdRequestAlbumCoverSync(string strArtist, string strAlbum, string strReserved, short nCoverSize, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCdRequestAlbumInfo(int nValue, string strArtist, string strAlbum, string strReserved);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChangeOutputDevice(short nPlayer, short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChangeOutputSpeaker(short nPlayer, short nSpeaker);

        /// <summary>
        /// The single short argument is named nOutput0 as it stands. The bool result is a 4-byte
        /// BOOL.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djCheckOutput(short nOutput0);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCloseSound(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djConsoleWait(int nWaitTimeMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djContainerIsWinService();

        /// <summary>
        /// Two overloads share this entry point. The byte[] is pinned only while the call runs, and
        /// nBufferLength must not exceed its Length. A null literal binds to this overload, because
        /// IntPtr is a struct, and it passes a null pointer.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCopyMemoryExportedWav(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        /// <summary>
        /// The IntPtr form leaves allocation and lifetime to the caller. The block must hold at
        /// least nBufferLength bytes and stay valid for as long as the engine writes into it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCopyMemoryExportedWav(short nPlayer, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCreateFeedback(short nPlayerID, int nValue, int nValue2);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCreateFeedbackEx(short nFaderID, short nType, int hWndParent, int nLeft, int nTop, int nWidth, int nHeight);

        /// <summary>
        /// The byte[] is pinned only during this call. The format descriptor is passed by value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCreateSoundFromPCMBuffer(short nPlayer, WAVEFORMATEX_DLL dllFormat, [In, Out] byte[] pBuffer, int nBufferLength, bool bRoundBuffer);

        /// <summary>
        /// The IntPtr variant needs caller memory of at least nBufferLength bytes, valid for as
        /// long as the engine reads it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCreateSoundFromPCMBuffer(short nPlayer, WAVEFORMATEX_DLL dllFormat, IntPtr pBuffer, int nBufferLength, bool bRoundBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsAdd(short nPlayer, string strCuePointName, int nCuePointPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsEnable(short nPlayer, string strCuePointName, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCuePointsGetCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCuePointsGetNameByPos(short nPlayer, int nIndex, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCuePointsGetPos(short nPlayer, string strCuePointName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsIsEnabled(short nPlayer, string strCuePointName);

        /// <summary>
        /// There is no [In, Out] needed for reading: the byte[] is pinned and read in place.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsLoadFromBuffer(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsLoadFromFile(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsRemove(short nPlayer, string strCuePointName);

        /// <summary>
        /// The engine writes into the pinned byte[]. [In, Out] is redundant for a blittable array
        /// but does no harm, and nBufferLength must not exceed the array's Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsSaveToBuffer(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        /// <summary>
        /// The length comes back through a ref int. The caller's variable must be assigned before
        /// the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsSaveToBufferGetLength(short nPlayer, ref int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsSaveToFile(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCuePointsSetPos(short nPlayer, string strCuePointName, int nCuePointPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djDotNetExit();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDotNetGetMaxPlayers();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djDotNetInit(string szTrustedMarket);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djEnableAutoEqualiz(bool bEnableAutoEqualiz);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djEnableCdMonitor(bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djEnableCdTracksPrebuff(bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEnableDcOffsetRemovalOnPlayer(short nPlayer, bool bEnable);

        /// <summary>
        /// This returns a 4-byte BOOL that is read explicitly through MarshalAs.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djEnableFloatingPointQuality(bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEnableHwMixing(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djEnableInternalEncoders(bool bValue);

        /// <summary>
        /// nLoopCount is an int passed by value. Its special values, if any, are defined by the
        /// engine.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEnableLoop(short nPlayer, int nFromPosition, int nToPosition, int nLoopCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEnableNormalizationOnPlayer(short nPlayer, bool bEnable, float fTargetLevelPerc, float fBelowLevelPerc, float fAboveLevelPerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djExportSoundToWav(short nPlayer, string strPathname, int nStartPosInMs, int nFinalPosInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFfdShowDecoderGet(string strVideoFormat, ref short nDecoder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFfdShowDecoderSet(string strVideoFormat, short nDecoder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djFfdShowIsAvailable();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFilterApply(short nPlayer, short nFilterName, short nFilterType, float fFrequency1, float fFrequency2, float nF, float fTransitionTime);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFilterReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFilterVocalRemoverApply(short nPlayer, short nVoiceAttenuation, short nSoundGain, int nCutoffFrequency);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFilterVocalRemoverReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djForceSpeakersAssignment(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djForwardSound(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djFreeMemoryExportedWav(short nPlayer);

        /// <summary>
        /// The handle comes back in an int, not an IntPtr.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetBassModule(short nModule, ref int hModule);

        /// <summary>
        /// The stream handle comes back in an int, matching the int hStream taken by
        /// djBassStreamAttachToPlayer.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetBassStream(short nPlayer, ref int hStream);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCdCoverPictureFileDotNet(short nCdDriveIndex, short nCoverSize, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCdCoverPictureURLDotNet(short nCdDriveIndex, short nCoverSize, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCdDriveDescDotNet(short nDriveIndex, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCdDriveLetterDotNet(short nDriveIndex, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetCdDrivesCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCdIdentificationDotNet(short nDriveIndex, short nIdentType, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetCdNumTracks(short nDriveIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetCdStatus(short nDriveIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetCdTrackDuration(short nDriveIndex, short nTrackIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCdTrackPathnameDotNet(short nDriveIndex, short nTrackIndex, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// This returns void, so the only result is what the engine writes into config. That result
        /// reaches the caller only when FADER_DISPLAY_DESC is a formatted class, as described for
        /// the encoding parameters above.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetConfigFaderDisplay(short nFaderIndex, [In, Out] FADER_DISPLAY_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetConfigOscilloscope(short nPlayer, [In, Out] OSCILL_PARAMS_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetConfigSpectrum(short nPlayer, [In, Out] SPECTR_PARAMS_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetConfigVuMeter(short nPlayer, [In, Out] VU_PARAMS_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetConfigWaveform(short nPlayer, [In, Out] WAVEFORM_DISPLAY_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern float djGetCurrentPercentage(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetCurrentPos(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetCurrentPosRatio(short nPlayer);

        /// <summary>
        /// This returns a uint, and nValue bounds the write into pBuffer.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCurrentPosRatioString(short nPlayer, bool bShowHour, bool bShowMs, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// pBuffer2 is a uint passed by value. The engine sees no other size for pBuffer.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetCurrentPosString(short nPlayer, bool bShowHour, bool bShowMs, [In, Out] char[] pBuffer, uint pBuffer2);

        /// <summary>
        /// The descriptor is passed by value with [In, Out], so the engine's values come back only
        /// if EAX_PARAMS_DESC is a formatted class.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEAXEffectParameters([In, Out] EAX_PARAMS_DESC eaxDesc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEAXEffectWetDryMix(short nPlayer, ref float fWetDryMixRatio);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodeModeDescDotNet(int nValue, short nEncodeModeIndex, [In, Out] char[] str_result, int nValue2);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodeModesCount(int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodingMp3Bitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodingMp3BitrateEx(int nFrequency, short nBitrateIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingMp3BitratesCount(short nInputDevice, short nFormatIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingMp3BitratesCountEx(int nFrequency);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodingWmaBitrateEx(int nFrequency, short nChannels, short nIndexBitrate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaBitratesCountEx(int nFrequency, short nChannels);

        /// <summary>
        /// This returns void, so config is the only channel for results. The same
        /// class-versus-struct rule as the other ..._DESC getters applies.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetFaderConfigDotNet(short nFaderIndex, [In, Out] FADER_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetFadersCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetFileNumericInfo(short nPlayer, int nCommand);

        /// <summary>
        /// This returns void. The text written into pBuffer is the only result, and nValue must not
        /// exceed the array's Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetFileStringInfoDotNet(short nPlayer, int nCommand, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetFileTagField(short nPlayer, short nField, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetFileType(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetFirstFreePlayerPos(short nTotalPlayers);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetFormattedSoundDurationForMix(short nPlayer, [In, Out] char[] pBuffer, uint pBuffer2);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetFormattedSoundFileDuration(string strPathname, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetFormattedSoundOriginalDuration(short nPlayer, [In, Out] char[] pBuffer, uint pBuffer2);

        /// <summary>
        /// The time is a double, so whole milliseconds stay exact up to 2^53 (about 9.0e15). The
        /// two separators are plain strings valid only for the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetFormattedTimeFloat(double fTimeInMs, [In, Out] char[] pBuffer, int pBuffer2, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, short nNumberOfMsDigits);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetForwRewGranularity(short nPlayer, ref float fGranularity);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetInitInfo(int nValue, string strValue);

        /// <summary>
        /// This returns void, so the buffer length is the only output, written through the ref int.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djGetInternetBufferLength(ref int nBufferlengthInMs);

        /// <summary>
        /// This reads the engine's own error value. None of these imports sets SetLastError = true,
        /// so the runtime never captures the OS error after a call, and Marshal.GetLastWin32Error
        /// says nothing about these entries.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetLastError();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetLoadedSoundFileDotNet(short nPlayer, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetMixerDescDotNet(short nMixerIndex, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetMixersCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetMp3BitrateType(short nPlayer);

        /// <summary>
        /// The byte[] overload pins the array for the call. nBufferLength must not exceed its
        /// Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetMp3Tag2DataDotNet(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        /// <summary>
        /// The IntPtr overload writes into caller memory of at least nBufferLength bytes.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetMp3Tag2DataDotNet(short nPlayer, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetMp3Tag2Size(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetOutputDescDotNet(short nOutputIndex, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetOutputDevice(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetOutputDeviceDriverType(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetOutputDeviceLatency(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetOutputDeviceMinBufferLength(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetOutputsCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetOutputSpeaker(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetOutputSpeakersConfig(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetOutputSpeakersCount(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetOutputUniqueIDDotNet(short nOutputIndex, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// This returns int, while the matching setter's result is also int.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetPlayerBalanceFloat(short nPlayer, ref float fValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetPlayerSpeakersCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern float djGetPlayerVolumeDS(short nPlayer, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetPlayerVolumeEx(short nPlayer, ref float fValue, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetSampleRate(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetSoundDurationForMix(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetSoundFileDuration(string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetSoundLyrics(short nPlayer, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetSoundOriginalDuration(short nPlayer);

        /// <summary>
        /// The short[] is pinned and filled in place. nTableLength is a uint and must not exceed
        /// the array's Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetSpectrumTable(short nPlayer, [In, Out] short[] tableValues, uint nTableLength);

        /// <summary>
        /// The IntPtr overload needs caller memory for nTableLength shorts. Each short is 2 bytes,
        /// so 64 entries take 128 bytes.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetSpectrumTable(short nPlayer, IntPtr tableValues, uint nTableLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetStatus(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djGetTagStringDotNet(short nPlayer, short nTagType, short nStringIndex, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// A string return marked LPWStr is copied into a managed string, and then the native
        /// pointer is released with CoTaskMemFree. The engine must therefore return this text in
        /// memory from CoTaskMemAlloc, not in a static or engine-owned buffer.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        private static extern string djGetVersion();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetWavChunkBinaryInfoDotNet(short nPlayer, short nInfoField, [In, Out] byte[] pBuffer, uint nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetWavChunkBinaryInfoDotNet(short nPlayer, short nInfoField, IntPtr pBuffer, uint nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetWavChunkNumericInfo(short nPlayer, short nInfoField);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetWavChunkStringInfoDotNet(short nPlayer, short nInfoField, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// The handle comes back as an IntPtr. The Destroy, Move, Refresh and settings entries
        /// below all expect that same value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern IntPtr djGraphicBarCreate(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor);

        /// <summary>
        /// This takes the handle produced by the create call above. The IntPtr type keeps it at
        /// full width.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarDestroy(IntPtr hWndGraphicBar);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarGetRange(IntPtr hWndGraphicBar, ref int nMinValue, ref int nMaxValue);

        /// <summary>
        /// The settings struct is filled by pointer and must match the engine's layout.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarGetSettings(IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarGetValue(IntPtr hWndGraphicBar, ref int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarMove(IntPtr hWndGraphicBar, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarRefresh(IntPtr hWndGraphicBar);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarSetFlatBorder(IntPtr hWndGraphicBar, int nWidth, int color);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarSetRange(IntPtr hWndGraphicBar, int nMinValue, int nMaxValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarSetSettings(IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarSetValue(IntPtr hWndGraphicBar, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGraphicBarShow(IntPtr hWndGraphicBar, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djInitDriverType(short nDriverType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djInitOutputsEx(int nValue, int nValue2, short nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djInternetSettingsGet(short nSetting, ref int nSettingValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djInternetSettingsSet(short nSetting, int nSettingValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djIsDirectShowLoadedFile(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djIsDX8Available(int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djIsEaxAvailable(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djIsEaxAvailableOnOutput(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djIsFromInternet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djIsHwMixingSupported(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djIsShoutcast(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djIsTagAvailable(short nPlayer, short nTagType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djIsWavChunkAvailable(short nPlayer, string strChunkId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djIsWmaAvailable();

        /// <summary>
        /// The decryption key string is valid only during the call. The engine must copy it if
        /// loading continues afterwards.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSound(short nPlayer, string strPathname, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundForMixing(short nPlayer, string strPathname, string strDecriptionKey);

        /// <summary>
        /// The byte[] is pinned only during this call. A load that keeps reading after return needs
        /// the IntPtr overload below.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemory(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength, string strDecriptionKey);

        /// <summary>
        /// With IntPtr, the caller keeps ownership of the block and must not free it while the
        /// engine may still read it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemoryForMixing(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey);

        /// <summary>
        /// This is the same encrypted load from memory, with the same buffer lifetime rules: the
        /// array is pinned for the call only.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemorySync(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemorySync(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemorySyncForMixing(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundFromMemorySyncForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundSync(short nPlayer, string strPathname, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadEncryptedSoundSyncForMixing(short nPlayer, string strPathname, string strDecriptionKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadInternetStream(short nPlayer, string strURL);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadInternetStreamWithFormat(short nPlayer, string strURL, short nFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSound(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFast(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFastForMixing(short nPlayer, string strPathname);

        /// <summary>
        /// The same pinning rule as djLoadSoundFromMemory applies.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFastFromMemory(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFastFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFastFromMemoryForMixing(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFastFromMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength);

        /// <summary>
        /// The ZIP path, password and entry name are UTF-16 pointers valid only for the call. The
        /// two bools each cross as 4-byte BOOLs.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFastFromZipW(short nPlayer, string strZipPathname, string szPassword, string szEntryName, bool bEnableMixingFeatures, bool bFailOnLowMemory);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundForMixing(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromEditingSession(short nPlayer, int hWndEditorCtrl);

        /// <summary>
        /// The managed array is pinned only for the duration of this call. If the engine still
        /// reads the data after returning, the array may by then have moved or been collected. The
        /// IntPtr overload below, given memory that outlives the load, does not depend on pinning.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromMemory(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        /// <summary>
        /// The IntPtr form needs caller memory of at least nBufferLength bytes that stays valid for
        /// as long as the engine reads it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromMemoryForMixing(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength);

        /// <summary>
        /// This is the same load from a pinned byte[], with bEnableMixingFeatures passed as a
        /// 4-byte BOOL.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromMemorySync(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength, bool bEnableMixingFeatures);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromMemorySync(short nPlayer, IntPtr pBuffer, int nBufferLength, bool bEnableMixingFeatures);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromRawFile(short nPlayer, string strPathname, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromRawFileForMixing(short nPlayer, string strPathname, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);

        /// <summary>
        /// Raw PCM needs its format described explicitly: encode mode, byte order, frequency and
        /// channel count. The byte[] is pinned only during this call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromRawMemory(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromRawMemory(short nPlayer, IntPtr pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromRawMemoryForMixing(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromRawMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromRecordingSession(short nPlayer, int hWndRecorderCtrl);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromUrl(short nPlayer, string strURL, short nFormat, int nOffsetInSizePerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromZipSyncW(short nPlayer, string strZipPathname, string szPassword, string szEntryName, bool bEnableMixingFeatures, bool bFailOnLowMemory);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundFromZipW(short nPlayer, string strZipPathname, string szPassword, string szEntryName, bool bEnableMixingFeatures, bool bFailOnLowMemory);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundInMono(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundInMonoFast(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundInMonoFastForMixing(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundInMonoForMixing(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundSync(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadSoundSyncForMixing(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLoadTrackFromCdForMixing(short nPlayer, short nDriveIndex, short nTrackIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djLrcFileIdTagGet(short nPlayer, short nTagType, [In, Out] char[] pBuffer, int nSize);

        /// <summary>
        /// Two extra ints come back by reference along with the text, so both must be assigned
        /// before the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djLrcFileTimeEnhancedTagsGetAt(short nPlayer, int nIndex, [In, Out] char[] pBuffer, int nSize, ref int nPosition, ref int nDuration);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djLrcFileTimeEnhancedTagsGetCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djLrcFileTimeTagsGetAt(short nPlayer, int nIndex, [In, Out] char[] pBuffer, int nSize, ref int nPosition);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djLrcFileTimeTagsGetCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLrcLoadFile(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djLrcNotificationsEnableGet();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djLrcNotificationsEnableSet(bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djLrcNotificationsTimingsGet(ref int nAdvanceTimeFullLine, ref int nRealTimeCompensation);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djLrcNotificationsTimingsSet(int nAdvanceTimeFullLine, int nRealTimeCompensation);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djMediaFileDecoderRemove(short idMediaFileDecoder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiBpmGet(short nPlayer, ref float fBpm);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiBpmSet(short nPlayer, float fBpm);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiChannelsGet(short nPlayer, ref short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiChannelsSet(short nPlayer, short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiDecayModeSet(short nPlayer, bool bLetDecayOnEnd, bool bLetDecayOnSeek);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel, bool bSendEventNotif);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsEnableNotifications(short nPlayer, short nMidiEvent, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsEnum(short nPlayer, short nTrack, short nMidiEvent, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsEnumRange(short nPlayer, short nTrack, short nMidiEvent, double fStartPosition, double fEndPosition, short nPositionUnit, ref int nCount);

        /// <summary>
        /// This fills six outputs in one call. nPositionUnit is passed in by value and selects the
        /// unit of fPosition.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsEnumItemGet(short nPlayer, int nEventIndex, ref int nMidiChannel, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, short nPositionUnit);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsListApply(short nPlayer, bool bSendEventNotif);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsListItemCountGet(short nPlayer, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsListItemGet(short nPlayer, int nUniqueId, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref short nMidiChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsListItemModify(short nPlayer, int nUniqueId, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsListItemRemove(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsListItemUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId);

        /// <summary>
        /// pBuffer is raw caller memory of nBufferLength bytes. No managed array is pinned for it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventsRawApply(short nPlayer, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiEventValueGet(short nPlayer, short nMidiEvent, short nOptionalKeyNoteValue, short nMidiChannel, ref int nCurrValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiInputDevicesCountGet(ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiInputDevicesEnum(ref int nCount);

        /// <summary>
        /// Four scalar outputs come back by reference, and pBuffer takes the name. nBufferLength
        /// bounds the write.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiInputDevicesInfoGetDotNet(int nIndex, ref int nManufacturerId, ref int nProductId, ref bool bIsEnabled, ref bool bIsStarted, [In, Out] char[] pBuffer, int nBufferLength);

        /// <summary>
        /// This takes a raw function pointer and an int of user data. If the pointer came from
        /// Marshal.GetFunctionPointerForDelegate, that delegate must stay referenced for as long as
        /// the engine can call it. Nothing in this call keeps it alive.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiInputDevicesStart(int nIndex, IntPtr function, int nUserData);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiInputDevicesStartOnPlayer(int nIndex, short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiInputDevicesStop(int nIndex);

        /// <summary>
        /// The keyboard handle comes back as an IntPtr. The graphical settings, move, note and show
        /// entries below take it back.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern IntPtr djMidiKeyboardCreate(short nPlayer, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, short nLowNote, short nHighNote, bool bSendEventNotif, short nOrientation);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiKeyboardGraphicalSettingsGet(IntPtr hWndKeyboard, ref MIDI_KEYBOARD_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiKeyboardGraphicalSettingsSet(IntPtr hWndKeyboard, ref MIDI_KEYBOARD_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiKeyboardMove(IntPtr hWndKeyboard, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiKeyboardNote(IntPtr hWndKeyboard, int nNote, int nVelocity, bool bSimulated);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiKeyboardRangeSet(IntPtr hWndKeyboard, short nLowNote, short nHighNote);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiKeyboardRefresh(IntPtr hWndKeyboard);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiKeyboardShow(IntPtr hWndKeyboard, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiMarkersEnableNotifications(short nPlayer, short nMarkerType, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiMarkersEnum(short nPlayer, short nMarkerType, ref int nCount);

        /// <summary>
        /// fPosition is a double and nTrack an int, both written back by reference. The char[] is
        /// bounded by nBufferLength.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiMarkersEnumItemGetDotNet(short nPlayer, short nMarkerType, int nMarkerIndex, ref double fPosition, short nPositionUnit, ref int nTrack, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiMidiEventsListItemAdd(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiPulsesPerQuarterNoteGet(short nPlayer, ref float fPPQN);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSeekToPosition(short nPlayer, double fPosition, short nPositionUnit, bool bPerformDecay);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundDurationGet(short nPlayer, ref double fDuration, short nPositionUnit);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontApply(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontDefaultConfigGet(ref int nUniqueId, ref int nPreset, ref int nBank);

        /// <summary>
        /// This returns int. The path is written into pBuffer, bounded by nBufferLength.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiSoundFontDefaultGetDotNet([In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontDefaultSet(string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontFree(int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontInfoNumGet(int nUniqueId, short nInfo, ref int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiSoundFontInfoStringGetDotNet(int nUniqueId, short nInfo, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiSoundFontInit(string strPathname);

        /// <summary>
        /// The buffer is caller-owned unmanaged memory. It has to stay valid for as long as the
        /// engine reads from it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiSoundFontInitFromMemory(IntPtr pBuffer, int nBufferLength);

        /// <summary>
        /// bReserved is passed through as a 4-byte BOOL.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiSoundFontInitFromZip(string strZipPathname, string szPassword, string szEntryName, bool bReserved);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontListApply(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontListApplyAsDefault(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontListItemAdd(short nPlayer, int nUniqueId, short nPreset, short nBank);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontListItemCountGet(short nPlayer, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontListItemRemove(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontListItemUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontLoad(int nUniqueId, int nPreset, int nBank);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiSoundFontPresetDescGetDotNet(int nUniqueId, int nPreset, int nBank, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontsInStreamEnum(short nPlayer, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontsInStreamItemGet(short nPlayer, int nFontIndex, ref int nUniqueId, ref short nPreset, ref short nBank);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontUnload(int nUniqueId, int nPreset, int nBank);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontVolumeGet(int nUniqueId, ref float fValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundFontVolumeSet(int nUniqueId, float fValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiSoundPositionGet(short nPlayer, ref double fPosition, short nPositionUnit);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel, bool bSendEventNotif);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsEnableNotifications(short nPlayer, short nMidiEvent, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsEnum(short nPlayer, short nTrack, short nMidiEvent, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsEnumRange(short nPlayer, short nTrack, short nMidiEvent, double fStartPosition, double fEndPosition, short nPositionUnit, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsEnumItemGet(short nPlayer, int nEventIndex, ref int nMidiChannel, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, short nPositionUnit);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsListApply(short nPlayer, bool bSendEventNotif);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiStreamEventsListItemAdd(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsListItemCountGet(short nPlayer, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsListItemGet(short nPlayer, int nUniqueId, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref short nMidiChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsListItemModify(short nPlayer, int nUniqueId, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsListItemRemove(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsListItemUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventsRawApply(short nPlayer, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamEventValueGet(short nPlayer, short nMidiEvent, short nOptionalKeyNoteValue, short nMidiChannel, ref int nCurrValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamPreloadSamples(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamStart(short nPlayer, int nFrequency, short nMidiChannels, bool bMono, short nBitsPerSample);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiStreamStop(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTempoPercGet(short nPlayer, ref float fPercentage);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTempoPercSet(short nPlayer, float fPercentage);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTrackCountGet(short nPlayer, ref short nTracks);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTrackTagsEnum(short nPlayer, short nTrack, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djMidiTrackTagsItemGetDotNet(short nPlayer, short nItemIndex, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTrackVolumeGet(short nPlayer, short nTrack, ref float fTrackVolume);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTrackVolumeSet(short nPlayer, short nTrack, float fTrackVolume);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTriggerAdd(short nPlayer, short nTriggerID, double fPosition, short nPositionUnit);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiTriggerSetPos(short nPlayer, short nTriggerID, double fPosition, short nPositionUnit);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiVoicesDefaultGet(ref short nVoices);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiVoicesDefaultSet(short nVoices);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiVoicesGet(short nPlayer, ref short nVoices);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMidiVoicesSet(short nPlayer, short nVoices);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMixerMuteGet(short nIndex, short nComponentType, ref bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMixerMuteSet(short nIndex, short nComponentType, bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMixerVolumeGet(short nIndex, short nComponentType, ref int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMixerVolumeSet(short nIndex, short nComponentType, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djOutputDisconnectSyncEnable(short nOutputIndex, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPauseSound(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPerformActionOnCd(short nDriveIndex, short nAction);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayerVolumeIsSliding(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListAddItem(short nPlayer, string strPathname, short nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListAddItemEx(short nPlayer, string strPathname, short nIndex, short nItemType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListAddItemWithTag(short nPlayer, string strPathname, short nIndex, string strTag);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListCurrIndexGet(short nPlayer, ref short nIndex1);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListExecAt(short nPlayer, short nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListExecNext(short nPlayer);

        /// <summary>
        /// nTableLength is a short, so it must not exceed the array's Length or 32767. Casting
        /// 40000 to short gives -25536. The short[] is blittable, so the engine fills the caller's
        /// array in place.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListExecOrderTableGet(short nPlayer, [In, Out] short[] tableValues, short nTableLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListExecOrderTableGet(short nPlayer, IntPtr tableValues, short nTableLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListExecPrev(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListExecute(short nPlayer, short bFromBegin);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListGetCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djPlayListGetItemStringDotNet(short nPlayer, short nItemIndex, short nString, [In, Out] char[] pBuffer, uint pBuffer2);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListGetItemStringDotNetW(short nPlayer, short nItemIndex, short nString, [In, Out] char[] pBuffer, uint pBuffer2);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListGetNextIndex(short nPlayer, ref short nIndex1);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemCuePointAdd(short nPlayer, short nItemIndex, string strCuePointName, short nPositionUnit, float fPosition);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemCuePointCountGet(short nPlayer, short nItemIndex, ref short nCount);

        /// <summary>
        /// This mixes an in-out buffer length with a float position, both passed by reference.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemCuePointGet(short nPlayer, short nItemIndex, short nCuePointIndex, [In, Out] char[] pBuffer, ref int nBuffLen, short nPositionUnit, ref float fPosition);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemCuePointRemove(short nPlayer, short nItemIndex, string strCuePointName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemVolAutomGetMixPos(short nPlayer, short nItemIndex, short nPositionUnit, ref float fStartPos, ref float fMixPos, ref float fEndPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemVolAutomPointAdd(short nPlayer, short nItemIndex, string strVolumePointName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemVolAutomPointCountGet(short nPlayer, short nItemIndex, ref short nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemVolAutomPointModify(short nPlayer, short nItemIndex, string strVolumePointName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId);

        /// <summary>
        /// This returns int, and nBuffLen is passed by reference alongside the char[].
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djPlayListItemVolAutomPointNameGet(short nPlayer, short nItemIndex, short nPointIndex, [In, Out] char[] pBuffer, ref int nBuffLen);

        /// <summary>
        /// There are many outputs, including four shorts for curve points. Each variable must be
        /// assigned before the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemVolAutomPointParamsGet(short nPlayer, short nItemIndex, string strVolumePointName, short nPositionUnit, ref float fPosition, short nVolumeScaleType, ref float fVolumeLevel, ref short nTmpCurve, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemVolAutomPointRemove(short nPlayer, short nItemIndex, string strVolumePointName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListItemVolAutomSetMixPos(short nPlayer, short nItemIndex, short nPositionUnit, float fStartPos, float fMixPos, float fEndPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListLoad(short nPlayer, string strPathname, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListLoadFromCd(short nPlayer, short nDrive);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListLoadSync(short nPlayer, string strPathname, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListMoveItem(short nPlayer, short nOldIndex, short nNewIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListRemoveItem(short nPlayer, short nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListSave(short nPlayer, string strPathname, short nFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListSaveAutomation(short nPlayer, string strPathname, short nPosUnit, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djPlayListSetForMixing(short nPlayer, bool bValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListSetLoop(short nPlayer, bool bLoop);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djPlayListSetMode(short nPlayer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListSetNextIndex(short nPlayer, short nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListSetShuffle(short nPlayer, bool bShuffle);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlayListStop(short nPlayer, short bStopCurrSound);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaySound(short nPlayer, bool bValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaySoundFromRecorderEx(short nPlayer, int hWndRecorderCtrl, bool bMono, short nInputDevice, short nInputChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaySoundFromTo(short nPlayer, int nFromPosition, int nToPosition, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaySoundFromToMoveEnd(short nPlayer, int nToPosition);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djRemoveAllocatedPlayers(short nPlayer, short nPlayersCreated);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRemoveLoop(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRequestSoundLyrics(short nPlayer, string strArtist, string strTitle);

        /// <summary>
        /// This returns int and writes the lyrics into pBuffer. nValue must not exceed the array's
        /// Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djRequestSoundLyricsSync(string strArtist, string strTitle, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// The handle goes by reference, so the engine can overwrite the caller's variable.
        /// Whatever the variable holds afterwards is what the engine left there.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djRequestUniqueIdInPlaceOfHwndCtrl(short nPlayerID, ref IntPtr hCtrlHandle);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djResetEngineDotNet(string strActivationFilename);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djResizeFeedback(short nPlayer, short nType, uint nWidth, uint nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djResumeSound(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djRewindSound(short nPlayer);

        /// <summary>
        /// nOffset is unsigned. A negative int cast to uint arrives as a very large offset; for
        /// example, -1 becomes 4294967295.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSeekSound(short nPlayer, uint nOffset);

        /// <summary>
        /// The amount is a double, unlike the uint offset of djSeekSound above, so it can carry
        /// fractions and negative values.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSeekSoundDouble(short nPlayer, double fAmount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetAutomaticBPM(bool bAutoBPM);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetAutomaticSilenceDetection(short nAutomatic, int nThresholdInitial, int nThresholdFinal);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetBufferLength(short nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetCheckOutputDevicesLatency(bool bCheckOutputDevicesLatency);

        /// <summary>
        /// This is the setter counterpart of the void getters. The returned short is the only
        /// status the caller gets.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetConfigFaderDisplay(short nPlayer, [In, Out] FADER_DISPLAY_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetConfigOscilloscope(short nPlayer, [In, Out] OSCILL_PARAMS_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetConfigSpectrum(short nPlayer, [In, Out] SPECTR_PARAMS_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetConfigVuMeter(short nPlayer, [In, Out] VU_PARAMS_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetConfigWaveform(short nPlayer, [In, Out] WAVEFORM_DISPLAY_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetDirectSoundBufferUpdateTiming(short nBufferUpdateTime);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetEAXEffect(short nPlayer, short nEffect);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetEAXEffectParameters([In, Out] EAX_PARAMS_DESC eaxDesc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetEAXEffectPresets(short nOutputIndex, short nEffect);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetEAXEffectWetDryMix(short nPlayer, float fWetDryMixRatio);

        /// <summary>
        /// This returns void, so nothing reports whether the fader accepted the config.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetFaderConfig(short nFader, [In, Out] FADER_DESC config);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetFeedbackBackPictureFromFile(short nPlayer, short nFeedbackType, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetFeedbackBackPictureFromHandle(short nPlayer, short nFeedbackType, int hBitmap);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetFeedbackHwnd(short nPlayer, short nType, int hWndTarget);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetForwRewGranularity(short nPlayer, float fGranularity);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetInternetBufferLength(int nBufferlengthInMs);

        /// <summary>
        /// This returns void. Any values the engine writes into modesDesc reach the caller only if
        /// ENCODING_MODES_DESC is a formatted class.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetMiscEncodingModes(short nPlayer, [In, Out] ENCODING_MODES_DESC modesDesc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetNetAgent(string strNetAgent);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetOutputSpeakersConfig(short nOutputIndex, short nNewConfig);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djSetPlayerBalanceFloat(short nPlayer, float fValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djSetPlayerVolume(short nPlayer, float fValue, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djSetPlayerVolumeDS(short nPlayer, float fValue, short nScaleType);

        /// <summary>
        /// The proxy host and credentials are passed as UTF-16 pointers that are valid only during
        /// the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetProxyConfiguration(bool bUseProxy, string strHost, int nPort, string strUsername, string strPassword);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetRewindOnEOF(short nPlayer, bool bRewind);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetRewindOnStop(short nPlayerID, bool bValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetRwForwGranularity(short nPlayerID, short nFwRewGranularity);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetRwForwGranularityType(short nPlayerID, short nFwRewGranularityType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetSampleRate(short nPlayer, int nSampleRate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetScaleUnits(short nPlayerID, short nPosUnits);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetSlideVolumeTimeOnSeekOps(short nPlayer, int nSlideTime);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetSmoothingTimeLength(short nPlayerID, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetSmoothingVolumeCurve(short nPlayer, short nFadeIn, int nSlideDuration, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetSmoothingVolumeCurveDes(short nPlayer, short nFadeIn, int nSlideDuration, short nCurveType, int nDesignerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSetSoundsDir(short nPlayerID, string strSoundDir);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetSpectrumNumberOfBands(short nPlayer, short nBands);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSetTotalPCMSize(short nPlayer, int nTotalSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djShowFeedback(short nFaderID, short nType, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSilenceDetectionEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSilenceDetectionParamsSet(short nPlayer, int nSilenceThreshold, int nSilenceMinLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSlidePlayerVolume(short nPlayer, int nSlideDuration, float fVolumeTarget, short nScaleType, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSlidePlayerVolumeDes(short nPlayer, int nSlideDuration, float fVolumeTarget, short nScaleType, short nCurveType, int nDesignerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundDirectionEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundDirectionGet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundDirectionSet(short nPlayer, short nDirection);

        /// <summary>
        /// The duration is a double written back by reference. bKeepCountOfRateChange crosses as a
        /// 4-byte BOOL.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundDurationGet(short nPlayer, ref double fDuration, bool bKeepCountOfRateChange);

        /// <summary>
        /// The separators are in-only strings, and the result goes into pBuffer, bounded by nValue.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundDurationStringGet(short nPlayer, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, short nNumberOfMsDigits, bool bKeepCountOfRateChange, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundPositionGet(short nPlayer, ref double fPosition, bool bKeepCountOfRateChange);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundPositionStringGet(short nPlayer, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, short nNumberOfMsDigits, bool bKeepCountOfRateChange, [In, Out] char[] pBuffer, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSpectrumEnhGetGeneralSettings(short nPlayer, ref SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings);

        /// <summary>
        /// This fills three outputs in one call: the rulers struct, the font struct and the face
        /// name in the char[]. nLogFontNameLength goes by reference, so the engine can read the
        /// capacity and write back a length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSpectrumEnhGetRulersSettings(short nPlayer, ref SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings, ref ADJ_LOGFONT_DLL logFont, [In, Out] char[] strLogFontName, ref int nLogFontNameLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSpectrumEnhGetWaveSettings(short nPlayer, ref SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSpectrumEnhMove(short nPlayer, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSpectrumEnhSetGeneralSettings(short nPlayer, ref SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSpectrumEnhSetRulersSettings(short nPlayer, ref SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings, int hFont);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSpectrumEnhSetWaveSettings(short nPlayer, ref SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSpectrumUseLogarithmicGet(short nPlayer, ref bool logarithmic);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djSpectrumUseLogarithmicSet(short nPlayer, bool bUseUseLogarithmic);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djStopRealTimeClock();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStopSound(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStopSoundFromRecorder(short nPlayer, int hWndRecorderCtrl);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djStreamCloneAdd(short nPlayer, short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamCloneOutputDeviceSet(short nPlayer, int nUniqueId, short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamCloneOutputSpeakerSet(short nPlayer, int nUniqueId, short nSpeaker);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamCloneRemove(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamMixerCreate(int nValue, short nOutput, int nFrequency, short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamMixerCreateWithSurround(int nHandle, short nOutput, int nFrequency, short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamMixerGetIdFromOutput(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamMixerPlayerAdd(short nStreamMixerID, short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamMixerPlayerAddToChannel(short nStreamMixerID, short nPlayer, short nSpeaker);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamMixerPlayerRemove(short nStreamMixerID, short nPlayer);

        /// <summary>
        /// pointer is caller memory sized for the levels the engine writes. nLengthInMs, bRms and
        /// bStereo shape that data, and no length is passed for the buffer.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamPeakLevelsGet(short nPlayer, IntPtr pointer, int nLengthInMs, bool bRms, bool bStereo, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamQueueBufferedDataGet(short nPlayer, ref int nDataLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamQueueCreate(short nPlayer, int nFrequency, short nChannels, short nBitsPerSample);

        /// <summary>
        /// The pushed byte[] is pinned only during this call. Data the engine queues for later must
        /// have been copied by the engine before it returns.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamQueuePushData(short nPlayer, [In, Out] byte[] pBuffer, int nBufferLength);

        /// <summary>
        /// The IntPtr variant leaves the block's lifetime to the caller.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djStreamQueuePushData(short nPlayer, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSwapOutputSpeakers(short nPlayer, short nPlayer2);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSwapSpeakersRearAndCenter(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTriggersAdd(short nPlayer, int nTriggerID, int nTriggerPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTriggersAddPerc(short nPlayer, int nTriggerID, float fTriggerPosPerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTriggersEnable(short nPlayer, int nTriggerID, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djTriggersGetCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djTriggersGetPos(short nPlayer, int nTriggerID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern float djTriggersGetPosPerc(short nPlayer, int nTriggerID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTriggersIsEnabled(short nPlayer, int nTriggerID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTriggersRemove(short nPlayer, int nTriggerID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTriggersSetPos(short nPlayer, int nTriggerID, int nTriggerPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTriggersSetPosPerc(short nPlayer, int nTriggerID, float fTriggerPosPerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djUseDspVolumePlayer(short i, bool bEnableMixingFeatures);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAutoLoadEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djVideoFiltersBlacklistDisable(bool bDisable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFiltersBlacklistItemAdd(string strCLSID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFiltersBlacklistItemRemove(string strCLSID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFiltersBlacklistReset();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVSTCreateMidiInstrument(short nPlayer, string strPathname, int nFrequency, short nChannels);

        /// <summary>
        /// The VST editor info struct is filled through a pointer and must match the engine's
        /// layout.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTEditorGetInfo(short nPlayer, int nIdVST, ref VstEditorInfo_DLL tmp);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTEditorMove(short nPlayer, int nIdVST, int leftPos, int topPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTEditorShow(short nPlayer, int nIdVST, bool bShow, int hWndParent, int leftPos, int topPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVSTEffectLoad(short nPlayer, string strPathname, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTEnable(short nPlayer, int nIdVST, bool bEnable, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTFlush(short nPlayer, int nIdVST);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTFree(int nIdVST);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTFreeMidiInstrument(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTGetInfo(short nPlayer, int nIdVST, ref VstEffectInfo_DLL tmp);

        /// <summary>
        /// This returns int and writes into strValue, bounded by nValue.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVSTGetInfoStringDotNet(short nPlayer, int nIdVST, short nInfo, [In, Out] char[] strValue, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTGetType(int nIdVST, ref int nTypeInt);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTInstrumentEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel);

        /// <summary>
        /// These are three separate byte values, not a buffer. Each is passed by value, with no
        /// length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTInstrumentEventRawApply(short nPlayer, byte nByte0, byte nByte1, byte nByte2);

        /// <summary>
        /// Under CharSet.Unicode each char element is two bytes in native memory, so a char[] of N
        /// elements spans 2N bytes. The IntPtr overload below passes raw bytes without that
        /// widening.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTInstrumentEventSysExRawApply(short nPlayer, [In, Out] char[] pBuffer, int nBufferLength);

        /// <summary>
        /// This takes raw bytes at pBuffer, nBufferLength of them, without the 2-byte widening of
        /// the char[] overload.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTInstrumentEventSysExRawApply(short nPlayer, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTInstrumentStreamEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVSTLoad(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramGetCurrent(short nPlayer, int nIdVST);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVSTProgramNameGetDotNet(short nPlayer, int nIdVST, short nProgramIndex, [In, Out] char[] strValue, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramNameSet(short nPlayer, int nIdVST, short nProgramIndex, string strName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramParamGetDefaultValue(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, ref float fValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVSTProgramParamGetInfoDotNet(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, short nInfo, [In, Out] char[] strValue, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramParamGetValue(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, ref float fValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramParamSetValue(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, float fValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramParamsGetCount(short nPlayer, int nIdVST, short nProgramIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramSetCurrent(short nPlayer, int nIdVST, short nProgramIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVSTProgramsGetCount(short nPlayer, int nIdVST);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVuMeterKeepCountOfVolume(short nPlayer, bool bKeepCountOfVolume);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenSpeechVoicesNumGet(ref int nVoices);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenSpeechVoiceAttributeGetDotNet(int nVoice, int nAttribute, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamCreateTone(short nPlayer, int nSampleRate, bool bMono, int nWaveType, float fFrequency, float fAmplitude, int nDurationMs, int nFadeInMs, int nFadeOutMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamCreateDtmfString(short nPlayer, int nSampleRate, bool bMono, string strDtmf, int nToneDurationMs, int nSilenceMs, int nFadeInMs, int nFadeOutMs, float fAmplitude);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamCreateNoise(short nPlayer, int nSampleRate, bool bMono, int nNoiseType, float fReserved, float fAmplitude, int nDurationMs, int nFadeInMs, int nFadeOutMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamCreateSlidingTone(short nPlayer, int nSampleRate, bool bMono, int nWaveType, float fFrequencyStart, float fFrequencyEnd, float fAmplitudeStart, float fAmplitudeEnd, bool bLogInterpolation, int nDurationMs, int nFadeInMs, int nFadeOutMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamCreateSpeechFromString(short nPlayer, int nSampleRate, bool bMono, string strTextToSpeech, int nVoice, float fAmplitude, bool bRemoveFinalSilence);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamCreateSpeechFromFile(short nPlayer, int nSampleRate, bool bMono, string strPathname, int nVoice, float fAmplitude, bool bRemoveFinalSilence);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamCreateMultiChannelEmpty(short nPlayer, int nSampleRate, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelElementsCountGet(short nPlayer, int nChannel, ref int nElements);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelIsEmpty(short nPlayer, int nChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelEmpty(short nPlayer, int nChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelElementUniqueIdGet(short nPlayer, int nChannel, int nElement, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementTypeGet(short nPlayer, int nUniqueId, ref int nType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementToneTypeGet(short nPlayer, int nUniqueId, ref int nType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementToneFrequencyGet(short nPlayer, int nUniqueId, ref float fFrequency);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementToneFrequencySet(short nPlayer, int nUniqueId, float fFrequency);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementDtmfStringGetDotNet(short nPlayer, int nUniqueId, ref int nToneDurationMs, ref int nSilenceMs, ref int nFadeInMs, ref int nFadeOutMs, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementNoiseTypeGet(short nPlayer, int nUniqueId, ref int nType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementSlidingToneTypeGet(short nPlayer, int nUniqueId, ref int nType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementSlidingToneLimitsGet(short nPlayer, int nUniqueId, ref float fFrequencyStart, ref float fFrequencyEnd, ref float fAmplitudeStart, ref float fAmplitudeEnd);

        /// <summary>
        /// Two outputs: a BOOL telling whether the item is a file, and the text in pBuffer, bounded
        /// by nSize.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementSpeechTextGetDotNet(short nPlayer, int nUniqueId, ref bool bIsFile, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementSpeechVoiceGet(short nPlayer, int nUniqueId, ref int nVoice);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementAmplitudeGet(short nPlayer, int nUniqueId, ref float fAmplitude);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementAmplitudeSet(short nPlayer, int nUniqueId, float fAmplitude);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementDurationGet(short nPlayer, int nUniqueId, ref int nDurationMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementOffsetGet(short nPlayer, int nUniqueId, ref int nOffsetMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamElementRemove(short nPlayer, int nUniqueId);

        /// <summary>
        /// The unique id of the added element comes back through the last ref parameter.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelAddTone(short nPlayer, int nChannel, int nWaveType, float fFrequency, float fAmplitude, int nDurationMs, int nOffsetMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelAddDtmfString(short nPlayer, int nChannel, string strDtmf, int nToneDurationMs, int nSilenceMs, int nOffsetMs, int nFadeInMs, int nFadeOutMs, float fAmplitude, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelAddNoise(short nPlayer, int nChannel, int nNoiseType, float fReserved, float fAmplitude, int nDurationMs, int nOffsetMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelAddSlidingTone(short nPlayer, int nChannel, int nWaveType, float fFrequencyStart, float fFrequencyEnd, float fAmplitudeStart, float fAmplitudeEnd, bool bLogInterpolation, int nDurationMs, int nOffsetMs, int nFadeInMs, int nFadeOutMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelAddSpeechFromString(short nPlayer, int nChannel, string strTextToSpeech, int nVoice, float fAmplitude, int nOffsetMs, bool bRemoveFinalSilence, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundGenStreamChannelAddSpeechFromFile(short nPlayer, int nChannel, string strPathname, int nVoice, float fAmplitude, int nOffsetMs, bool bRemoveFinalSilence, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemAmplitudeGet(short nPlayer, int nUniqueId, ref float fVolumeAmplitude);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemAmplitudeSet(short nPlayer, int nUniqueId, float fVolumeAmplitude);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemChannelGet(short nPlayer, int nUniqueId, ref int nChannel, ref bool bDownMixToMono);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemChannelSet(short nPlayer, int nUniqueId, int nChannel, bool bDownMixToMono);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemContentGetDotNet(short nPlayer, int nUniqueId, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemFriendlyNameGetDotNet(short nPlayer, int nUniqueId, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemFriendlyNameSet(short nPlayer, int nUniqueId, string strFriendlyName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemInfoGet(short nPlayer, int nUniqueId, ref int nDurationMs, ref int nChannelsSource);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemIsPlaying(short nPlayer, int nUniqueId, ref bool bIsPlaying);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemOffsetGet(short nPlayer, int nUniqueId, ref int nOffsetMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemOffsetSet(short nPlayer, int nUniqueId, int nOffsetMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemPlaybackPositionGet(short nPlayer, int nUniqueId, ref int nPositionInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemRemove(short nPlayer, int nUniqueId);

        /// <summary>
        /// The friendly name and path are in-only strings. The new item's id arrives through
        /// nUniqueId.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileAdd(short nPlayer, string strFriendlyName, int nChannel, string strPathname, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemAppendNext(short nPlayer, int nUniqueIdAppendTo, int nOffsetFromAppendPosInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileLoadRangeGet(short nPlayer, int nUniqueId, ref int nStartPositionMs, ref int nEndPositionMs);

        /// <summary>
        /// The byte[] has no [In, Out] and is pinned for the call only. If the composer item reads
        /// the data later, the engine must already hold its own copy.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileMemoryAdd(short nPlayer, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);

        /// <summary>
        /// This is the raw counterpart of the memory add above, with the PCM format described by
        /// explicit fields and the same pinning rule for the byte[].
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileMemoryRawAdd(short nPlayer, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, int nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileRawAdd(short nPlayer, string strFriendlyName, int nChannel, string strPathname, int nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileRawInfoGet(short nPlayer, int nUniqueId, ref int nEncodeMode, ref bool bIsBigEndian, ref int nFrequency, ref int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileVolumeSmoothingGet(short nPlayer, int nUniqueId, ref int nSlideDurationStartMs, ref int nSlideDurationEndMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSoundFileVolumeSmoothingSet(short nPlayer, int nUniqueId, int nSlideDurationStartMs, int nSlideDurationEndMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSpeechFileSet(short nPlayer, int nUniqueId, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSpeechFromFileAdd(short nPlayer, string strFriendlyName, int nChannel, string strPathname, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, int nOffsetMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSpeechFromStringAdd(short nPlayer, string strFriendlyName, int nChannel, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, int nOffsetMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSpeechStringSet(short nPlayer, int nUniqueId, string strTextToSpeech);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSpeechVoiceGet(short nPlayer, int nUniqueId, ref int nVoice);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemSpeechVoiceSet(short nPlayer, int nUniqueId, int nVoice);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemTypeGet(short nPlayer, int nUniqueId, ref int nType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerItemUniqueIdGet(short nPlayer, int nIndex, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerSessionAutomaticStopWhenDoneGet(short nPlayer, ref bool bAutomaticStop);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerSessionAutomaticStopWhenDoneSet(short nPlayer, bool bAutomaticStop);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerSessionCreate(short nPlayer, int nSampleRate, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerSessionItemsCountGet(short nPlayer, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerSessionLoad(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundComposerSessionSave(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoForceWideScreen(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djVideoEnableDsErrorMessages(bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoIsDirectShowAvail();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoDurationGet(short nPlayer, ref double fDuration, bool bKeepCountOfRateChange);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFramesNumberGet(short nPlayer, ref int nFrames);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFramesAverageRateGet(short nPlayer, ref float fAverageRate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoPositionGet(short nPlayer, ref double fPosition, bool bKeepCountOfRateChange);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoIsSeekable(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoGetNativeSize(short nPlayer, ref int nWidth, ref int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoGetAspectRatio(short nPlayer, ref int nAspectX, ref int nAspectY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoIsVideoStreamAvailable(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoIsAudioStreamAvailable(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoCodecVideoDescGetDotNet(short nPlayer, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoCodecAudioDescGetDotNet(short nPlayer, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoTransformIsAvailable(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoCreate(short nPlayer, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoCreateEx(short nPlayer, int nUniqueID, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoClose(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoad(short nPlayer, string strFilename);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadForTempoChange(short nPlayer, string strFilename);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadForEax(short nPlayer, string strFilename);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadSync(short nPlayer, string strFilename);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadSyncForTempoChange(short nPlayer, string strFilename);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadSyncForEax(short nPlayer, string strFilename);

        /// <summary>
        /// Video loads from memory take only an IntPtr, so the caller owns the block for as long as
        /// the engine may use it.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadFromMemoryForTempoChange(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadFromMemoryForEAX(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadFromMemorySync(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadFromMemorySyncForTempoChange(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoLoadFromMemorySyncForEAX(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoPlay(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoPlayRange(short nPlayer, int nFromPosition, int nToPosition);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoPlayRangeWithLoop(short nPlayer, int nFromPosition, int nToPosition, int nLoopCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoPlayDisableLoop(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoStop(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoPause(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoResume(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoRewind(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoForward(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoSeek(short nPlayer, int nPosition);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoSeekToFrame(short nPlayer, int nFrame);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoSeekToPreviousFrame(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoSeekToNextFrame(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMove(short nPlayer, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMoveEx(short nPlayer, int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoShow(short nPlayer, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoShowEx(short nPlayer, int nUniqueID, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererDsDeviceGetCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererDsDeviceGetDescDotNet(short nIndex, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererDsDeviceGet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererDsDeviceSet(short nPlayer, short nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererDelaySet(short nPlayer, int nDelay);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererDelayGet(short nPlayer, ref int nDelay);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererCustomModeGet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererCustomModeSet(short nPlayer, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererModeGet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioRendererModeSet(short nPlayer, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoAudioDelayGet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioDelaySet(short nPlayer, int nDelay);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoAudioMultiStreamCheck(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoAudioMultiStreamGetCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioMultiStreamGetNameDotNet(short nPlayer, int nStreamIndex, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioMultiStreamSelect(short nPlayer, int nStreamIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioTrackExtract(short nPlayer, bool bStoreInMemory);

        /// <summary>
        /// The size comes back as a 64-bit long, so values above int.MaxValue (2,147,483,647) still
        /// fit.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern long djVideoAudioTrackGetMemorySize(short nPlayer);

        /// <summary>
        /// The address comes back as a long. new IntPtr(value) turns it into a pointer usable with
        /// Marshal.Copy.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern long djVideoAudioTrackGetMemoryPtr(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoAudioTrackGetTempFileSize(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioTrackGetTempFilePathnameDotNet(short nPlayer, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioTrackExtractAbort(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAudioTrackFree(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoImageAdjustEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoImageAdjustIsEnabled(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoImageAdjustPropertyGet(short nPlayer, short nProperty, ref int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoImageAdjustPropertySet(short nPlayer, short nProperty, int nValue);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoImageAdjustPropertyRangeGet(short nPlayer, short nProperty, ref int nValueMin, ref int nValueMax, ref int nValueDefault, ref int nValueStepping);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFrameGrabberInit(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFrameGrabberExecToMemory(short nPlayer, short nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFrameGrabberExecToFile(short nPlayer, short nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames, string strOutputPath, string strOutputFilenamePrefix, short nFormat, int nFormatParameter);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFrameGrabberOutputResizeSet(short nPlayer, int nOutputWidth, int nOutputHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFrameGrabberExit(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFrameGrabberResultsGetAvailableType(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoFrameGrabberResultsGetBitmapsCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoFrameGrabberResultsGetFilesCount(short nPlayer);

        /// <summary>
        /// This returns a native bitmap handle as an IntPtr.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern IntPtr djVideoFrameGrabberResultsGetBitmap(short nPlayer, int nFrameIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoFrameGrabberResultsGetPixelColor(short nPlayer, int nFrameIndex, int X, int Y);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFrameGrabberResultsGetFilePathnameDotNet(short nPlayer, int nFrameIndex, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFullscreenMonitorCountGet(ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFullscreenMonitorNameGetDotNet(int nMonitorIndex, [In, Out] char[] pBuffer, int nSize);

        /// <summary>
        /// Four ints come back by reference, giving the monitor rectangle as left, top, width and
        /// height.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFullscreenMonitorPositionGet(int nMonitorIndex, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoFullscreenMonitorIsActivated(short nPlayer, int nMonitorIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFullscreenMonitorActivate(short nPlayer, int nMonitorIndex, bool bActivate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFullscreenMonitorPredispose(short nPlayer, int nMonitorIndex, IntPtr hWndTarget);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFullscreenMonitorRemove(short nPlayer, int nMonitorIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoOSDIsEnabled(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoOSDKeyColorGet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDKeyColorSet(short nPlayer, int colorKey);

        /// <summary>
        /// The font struct goes by reference and the face name as a separate string. The engine
        /// sees both only during the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoOSDItemTextAdd(short nPlayer, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int color, short nAlignment);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoOSDItemOutlineTextAdd(short nPlayer, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemOutlineTextChange(short nPlayer, int nItemUniqueId, string strText, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemTextChange(short nPlayer, int nItemUniqueId, string strText, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int color, short nAlignment);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoOSDItemBitmapAdd(short nPlayer, int hBitmap, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemBitmapChange(short nPlayer, int nItemUniqueId, int hBitmap);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoOSDItemPictureFileAdd(short nPlayer, string strPathname, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemPictureFileChange(short nPlayer, int nItemUniqueId, string strPathname);

        /// <summary>
        /// This takes caller-owned picture bytes, nBufferLength long, that must stay valid for the
        /// whole call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoOSDItemPictureMemoryAdd(short nPlayer, IntPtr pBuffer, int nBufferLength, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemPictureMemoryChange(short nPlayer, int nItemUniqueId, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoOSDItemRectangleAdd(short nPlayer, float fLeftPos, float fTopPos, float fWidth, float fHeight, short nAlpha, int nZOrder, bool bShow, int color);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemRectangleChange(short nPlayer, int nItemUniqueId, float fLeftPos, float fTopPos, float fWidth, float fHeight, int color);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemZOrderSet(short nPlayer, int nItemUniqueId, int nZOrder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemZOrderGet(short nPlayer, int nItemUniqueId, ref int nZOrder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemAlphaSet(short nPlayer, int nItemUniqueId, short nAlpha);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemAlphaGet(short nPlayer, int nItemUniqueId, ref short nAlpha);

        /// <summary>
        /// The bitmap handle and original size come back by reference. The resize width and height
        /// go in by value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemBitmapGet(short nPlayer, int nItemUniqueId, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemShow(short nPlayer, int nItemUniqueId, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemMove(short nPlayer, int nItemUniqueId, float fLeftPos, float fTopPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemChangeAlignment(short nPlayer, int nItemUniqueId, short nAlignment);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemRectGet(short nPlayer, int nItemUniqueId, ref float fLeftPos, ref float fTopPos, ref float fRightPos, ref float fBottomPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemGetNormRect(short nPlayer, int nItemUniqueId, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemRemove(short nPlayer, int nItemUniqueId);

        /// <summary>
        /// The flag comes back as a raw int. The video mixer's counterpart uses ref bool, which
        /// marshals the same 4 bytes, so a nonzero value here means the same as true there.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemIsOnVisibleArea(short nPlayer, int nItemUniqueId, ref int bIsOnVisibleArea);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemScrollByPixels(short nPlayer, int nItemUniqueId, int xOffset, int yOffset);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoOSDItemMovementSet(short nPlayer, int nItemUniqueId, short nDirection, short nSpeedInPixPerSec);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFiltersInGraphGetCount(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFiltersInGraphGetNameDotNet(short nPlayer, int nFilterIndex, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFiltersInGraphGetClsidDotNet(short nPlayer, int nFilterIndex, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djVideoFiltersInGraphHasPropertyPage(short nPlayer, int nFilterIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoFiltersInGraphShowPropertyPage(short nPlayer, int nFilterIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoScreenshotSaveToFile(short nPlayer, int nUniqueID, string strPathname, short nFormat, int nFormatParameter);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djVideoDisableVMR7(bool bDisable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoAttachToVideoMixer(short nPlayer, int nMixerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoStreamKeepAspectRatio(short nPlayer, bool bKeepAspectRatio);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoStreamSendToActiveMovieWin(short nPlayer, bool bSend);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoDetachFromVideoMixer(short nPlayer, int nMixerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoWindowAdd(short nPlayer, int nUniqueID, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoWindowChangeTarget(short nPlayer, int nUniqueID, IntPtr hWndTarget);

        /// <summary>
        /// The window handle comes back through ref IntPtr, keeping its full width.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoWindowGetHWND(short nPlayer, int nUniqueID, ref IntPtr hWnd);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoWindowMove(short nPlayer, int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoWindowShow(short nPlayer, int nUniqueID, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceGetCount(short nDeviceType, ref int nDevicesCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceCoreAudioIndexGet(int nDeviceIndex, short nDeviceType, ref int nIndexCoreAudio);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djWasapiDeviceGetDescDotNet(int nDeviceIndex, short nDeviceType, [In, Out] char[] pBuffer, int nValue);

        /// <summary>
        /// There is no MarshalAs on this bool return, but it still unmarshals as a 4-byte BOOL,
        /// exactly like the returns that carry the attribute.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern bool djWasapiDeviceIsFormatSupported(int nDeviceIndex, short nDeviceType, int nFrequency, short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceSharedFormatGet(int nDeviceIndex, short nDeviceType, ref int nFrequency, ref short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceLatencyGet(int nDeviceIndex, short nDeviceType, ref int nLatencyMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceChannelsGet(int nDeviceIndex, short nDeviceType, ref int nChannelsCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern bool djWasapiDeviceIsStarted(int nDeviceIndex, short nDeviceType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceVolumeGet(int nDeviceIndex, short nDeviceType, short nScaleType, ref float fVolumeLevel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceVolumeSet(int nDeviceIndex, short nDeviceType, short nScaleType, float fVolumeLevel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceMuteGet(int nDeviceIndex, short nDeviceType, ref bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceMuteSet(int nDeviceIndex, short nDeviceType, bool bMute);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceStartExclusive(int nDeviceIndex, short nDeviceType, int nSampleRate, short nChannels, int nBufferLengthMs, int nBufferUpdateTimeMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceStartShared(int nDeviceIndex, short nDeviceType, short nChannelMode, int nBufferLengthMs, int nBufferUpdateTimeMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiDeviceStop(int nDeviceIndex, short nDeviceType, bool bReset);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiInputDeviceAttachToPlayer(short nPlayer, int nDeviceIndex, short nDeviceType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiInputDeviceIsAttachedToPlayer(short nPlayer, ref bool bIsAttached);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiInputDeviceAttachedToPlayerTypeGet(short nPlayer, ref short nDeviceType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWasapiInputDeviceAttachedToPlayerIndexGet(short nPlayer, ref int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerBackgroundColorSet(int nMixerID, int colorBackground);

        /// <summary>
        /// This returns an int mixer id, not a window handle. The mixer's HWND is fetched
        /// separately through djVideoMixerGetHWND.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerCreate(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorBackground);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerDestroy(int nMixerID);

        /// <summary>
        /// The HWND is written into the caller's IntPtr by reference.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerGetHWND(int nMixerID, ref IntPtr hWnd);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerMove(int nMixerID, int nLeft, int nTop, int nWidth, int nHeight);

        /// <summary>
        /// hBitmap is a caller-supplied IntPtr.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDBackgroundBitmapSet(int nMixerID, IntPtr hBitmap, bool bKeepAspectRatio);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDBackgroundPictureFileSet(int nMixerID, string strPathname, bool bKeepAspectRatio);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDEnable(int nMixerID, bool bEnable, bool bZoomContentsOnResize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDIsEnabled(int nMixerID, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemAlphaGet(int nMixerID, int nItemID, ref short nAlpha);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemAlphaSet(int nMixerID, int nItemID, short nAlpha);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerOSDItemBitmapAdd(int nMixerID, IntPtr hBitmap, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemBitmapChange(int nMixerID, int nItemID, IntPtr hBitmap);

        /// <summary>
        /// Same as the per-player OSD bitmap getter, but keyed by mixer and item id.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemBitmapGet(int nMixerID, int nItemID, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemChangeAlignment(int nMixerID, int nItemID, short nAlignment);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemIsOnVisibleArea(int nMixerID, int nItemID, ref bool bIsVisible);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemMove(int nMixerID, int nItemID, float fLeftPos, float fTopPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemMovementSet(int nMixerID, int nItemID, short nDirection, short nSpeedInPixPerSec);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemNormalizedRectGet(int nMixerID, int nItemID, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerOSDItemOutlineTextAdd(int nMixerID, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL logFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemOutlineTextChange(int nMixerID, int nItemID, string strText, ref ADJ_LOGFONT_DLL logFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerOSDItemPictureFileAdd(int nMixerID, string strPathname, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemPictureFileChange(int nMixerID, int nItemID, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerOSDItemPictureMemoryAdd(int nMixerID, IntPtr pBuffer, int nBufferLength, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemPictureMemoryChange(int nMixerID, int nItemID, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerOSDItemRectangleAdd(int nMixerID, float fLeftPos, float fTopPos, float fWidth, float fHeight, short nAlpha, int nZOrder, bool bShow, int color);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemRectangleChange(int nMixerID, int nItemID, float fLeftPos, float fTopPos, float fWidth, float fHeight, int color);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemRemove(int nMixerID, int nItemID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemScrollByPixels(int nMixerID, int nItemID, int xOffset, int yOffset);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemShow(int nMixerID, int nItemID, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerOSDItemTextAdd(int nMixerID, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL logFont, string strFacename, int color, short nAlignment);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemTextChange(int nMixerID, int nItemID, string strText, ref ADJ_LOGFONT_DLL logFont, string strFacename, int color, short nAlignment);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemZOrderGet(int nMixerID, int nItemID, ref int nZOrder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDItemZOrderSet(int nMixerID, int nItemID, int nZOrder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVideoMixerOSDKeyColorGet(int nMixerID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDKeyColorSet(int nMixerID, int colorKey);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDNormalizedRectGet(int nMixerID, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerOSDNormalizedRectSet(int nMixerID, float fLeft, float fTop, float fRight, float fBottom);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerPlayerAlphaGet(int nMixerID, short nPlayer, ref int nAlpha);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerPlayerAlphaSet(int nMixerID, short nPlayer, int nAlpha);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerPlayerNormalizedRectGet(int nMixerID, short nPlayer, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerPlayerNormalizedRectSet(int nMixerID, short nPlayer, float fLeft, float fTop, float fRight, float fBottom);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerPlayerNormalizedRectSetIdeal(int nMixerID, short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerPlayerZOrderGet(int nMixerID, short nPlayer, ref int nZOrder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerPlayerZOrderSet(int nMixerID, short nPlayer, int nZOrder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerReset(int nMixerID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerScreenshotSaveToFile(int nMixerID, string strPathname, short nFormat, int nFormatParameter);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVideoMixerShow(int nMixerID, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioAttachInputChannelToPlayer(short nPlayer, int nDeviceIndex, short nFirstChannel, short nTotalChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioControlPanelDisplay(int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceVolumeGet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, short nScaleType, ref float fVolume);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceVolumeSet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, float fVolume, short nScaleType);

        /// <summary>
        /// This returns a uint and writes the description into the char[]. nLength must not exceed
        /// the array's Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djAsioDeviceGetChannelDescDotNet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, [In, Out] char[] pBuffer, int nLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceGetChannelsCount(int nDeviceIndex, bool bInputChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceGetCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djAsioDeviceGetDescDotNet(int nDeviceIndex, [In, Out] char[] pBuffer, int nLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern uint djAsioDeviceGetDriverPathnameDotNet(int nDeviceIndex, [In, Out] char[] pBuffer, int nLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceGetIndexFromOutput(short nOutputIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceGetOutputIndex(int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djAsioDeviceIsStarted(int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djAsioDeviceLatencyGet(int nDeviceIndex, bool bInputChannel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceMonoToStereoSet(int nDeviceIndex, bool bMonoToStereo);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceSampleRateCurrentGet(int nDeviceIndex, ref int nRate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceSampleRateSupportedCountGet(int nDeviceIndex, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceSampleRateSupportedGet(int nDeviceIndex, int nSampleRateIndex, ref int nRate);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceStart(int nDeviceIndex, int nSampleRate, short nChannelMode, short nOutputChannelFirst);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceStop(int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioPlayerOutputChannelGet(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioPlayerOutputChannelSet(short nPlayer, short nChannelIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceListenInputStart(int nDeviceIndex, int nInputChannelFirst, int nOutputChannelFirst, int nTotalChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceListenInputPause(int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceListenInputResume(int nDeviceIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAsioDeviceListenInputPlayerGet(int nDeviceIndex, ref short nPlayer);

        /// <summary>
        /// This returns an int, and nDelay, positions, loop count and fade lengths are all plain
        /// ints passed by value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djDelayedPlaybackListAddItem(short nPlayer, string strPathname, int nDelay, int nStartPos, int nEndPos, int nLoopCount, int nFadeInLength, int nFadeOutLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djDelayedPlaybackListGetCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djDelayedPlaybackListRemoveAll();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackListRemoveItem(int nFileUniqueID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djDelayedPlaybackItemGetDuration(int nFileUniqueID);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemGetFadeTime(int nFileUniqueID, ref int nFadeInLength, ref int nFadeOutLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemGetLoopCount(int nFileUniqueID, ref int nLoopCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemGetRange(int nFileUniqueID, ref int nStartPos, ref int nEndPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemPlayNow(int nFileUniqueID, bool bRemoveFromList);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemResetDelay(int nFileUniqueID, int nDelay);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemSetFadeTime(int nFileUniqueID, int nFadeInLength, int nFadeOutLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemSetLoopCount(int nFileUniqueID, int nLoopCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDelayedPlaybackItemSetRange(int nFileUniqueID, int nStartPos, int nEndPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool djDelayedPlaybackAllowOverlappingGet();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern void djDelayedPlaybackAllowOverlappingSet(bool bAllowOverlapping);

        /// <summary>
        /// The scroller handle comes back as an IntPtr. The Move, Destroy, Refresh and settings
        /// entries below take it back.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern IntPtr djWaveformScrollerCreate(short nPlayer, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerMove(IntPtr hWndWaveformScroller, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerDestroy(IntPtr hWndWaveformScroller);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerGetViewLength(IntPtr hWndWaveformScroller, ref int nLengthInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerRefresh(IntPtr hWndWaveformScroller);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerSetBackPictureFromFile(IntPtr hWndWaveformScroller, string strPathname, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerSetBackPictureFromHandle(IntPtr hWndWaveformScroller, IntPtr hBitmap, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerSetCursor(IntPtr hWndWaveformScroller, IntPtr hCursor);

        /// <summary>
        /// The scroller settings struct is filled by pointer, with the same layout rule as the
        /// other settings structs.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerSettingsGet(IntPtr hWndWaveformScroller, ref WSCROLLER_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerSettingsSet(IntPtr hWndWaveformScroller, ref WSCROLLER_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerSetViewLength(IntPtr hWndWaveformScroller, int nLengthInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerPlaybackOnScrollEnable(IntPtr hWndWaveformScroller, bool bEnable, int nScrollSensitivity);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerPlaybackOnScrollInfoGet(IntPtr hWndWaveformScroller, ref bool bEnable, ref int nScrollSensitivity);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformScrollerPlayerGet(IntPtr hWndWaveformScroller, ref short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodingWmaBitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaBitratesCount(short nInputDevice, short nFormatIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodingWmaCBR(int nFrequency, short nChannels, short nEncodeMode, short nBitrateIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaCBRCount(int nFrequency, short nChannels, short nEncodeMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaProfileCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaProfileInfoDotNet(short nIndexProfile, ref int nFrequency, ref short nChannels, ref int nInfo, ref short nEncodeMode, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaProfileProCount();

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaProfileProInfoDotNet(short nIndexProfile, ref int nFrequency, ref short nChannels, ref short nBitsPerSample, ref int nInfo, ref short nEncodeMode, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaVBRQualitiesCount(short nInputDevice, short nFormatIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djGetEncodingWmaVBRQualitiesCountEx(int nFrequency, short nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodingWmaVBRQuality(short nInputDevice, short nFormatIndex, short nBitrateIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djGetEncodingWmaVBRQualityEx(int nFrequency, short nChannels, short nBitrateIndex);

        /// <summary>
        /// The track board is keyed by player number, not by a returned handle. Later TrackBoard
        /// calls identify it through nPlayer.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardCreate(short nPlayer, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int nInitialDurationMs, int nTracks, int colorParentBackColor);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardCurrentDurationGet(short nPlayer, ref int nDurationMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardDestroy(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardDisplayRangeGet(short nPlayer, ref int nBeginPosInMs, ref int nEndPosInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardDisplayRangeSet(short nPlayer, int nBeginPosInMs, int nEndPosInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardDisplayWidthGet(short nPlayer, ref int nWidthInMs, ref int nWidthInPixels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardFreeMemory(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardRectangleGet(short nPlayer, short nIdRectangle, int nFirstId, int nSecondId, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemAmplitudeGet(short nPlayer, int nUniqueId, ref float fAmplitude);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemAmplitudeSet(short nPlayer, int nUniqueId, float fAmplitude, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemAttachAllInTrack(short nPlayer, int nTrack);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemAttachToPrevious(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemAttachToNext(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemClone(short nPlayer, int nUniqueId, int nTotalClones, bool bSameVolumePoints, bool bSameAmplitude, bool bSameFading);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemCompose(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemDurationStretch(short nPlayer, int nUniqueId, int nNewDurationMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemDurationGet(short nPlayer, int nUniqueId, ref int nLoadedDurationMs, ref int nOriginalDurationMs);

        /// <summary>
        /// Same char[]-plus-ref-length protocol as the vertical line getters.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemFriendlyNameGet(short nPlayer, int nUniqueId, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemFriendlyNameSet(short nPlayer, int nUniqueId, string strFriendlyName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemIndexGet(short nPlayer, int nUniqueId, ref int nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemOffsetGet(short nPlayer, int nUniqueId, ref int nOffsetMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemOffsetSet(short nPlayer, int nUniqueId, int nOffsetMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemRemove(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemsCountGet(short nPlayer, ref int nItems);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSelect(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSoundFileAdd(short nPlayer, string strFriendlyName, int nTrack, string strPathname, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSoundFileLoadRangeGet(short nPlayer, int nUniqueId, ref int nStartPositionMs, ref int nEndPositionMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSoundFileLoadRangeSet(short nPlayer, int nUniqueId, int nStartPositionMs, int nEndPositionMs, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSoundFileRawAdd(short nPlayer, string strFriendlyName, int nTrack, string strPathname, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);

        /// <summary>
        /// Same buffer protocol: capacity in through lenBuffer, and a value back through the same
        /// reference.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSoundFileTempPathGet(short nPlayer, int nUniqueId, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeechFileSet(short nPlayer, int nUniqueId, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeechFromFileAdd(short nPlayer, string strFriendlyName, int nTrack, string strPathname, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeechFromStringAdd(short nPlayer, string strFriendlyName, int nTrack, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeechStringSet(short nPlayer, int nUniqueId, string strTextToSpeech);

        /// <summary>
        /// This returns a BOOL flag by reference plus text through the usual char[] and ref length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeechTextGet(short nPlayer, int nUniqueId, ref bool bIsFile, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeechVoiceGet(short nPlayer, int nUniqueId, ref int nVoice);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeechVoiceSet(short nPlayer, int nUniqueId, int nVoice);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSplit(short nPlayer, int nUniqueId, int nPositionMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemTrackGet(short nPlayer, int nUniqueId, ref int nTrack);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemTrackSet(short nPlayer, int nUniqueId, int nTrack);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemTypeGet(short nPlayer, int nUniqueId, ref short nType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemUniqueIdGet(short nPlayer, int nItem, ref int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumeFadingGet(short nPlayer, int nUniqueId, bool bFadeIn, ref int nFadeLengthMs, ref short nCurveType, ref int nLeftX, ref int nLeftY, ref int nRightX, ref int nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumeFadingRemove(short nPlayer, int nUniqueId, bool bFadeIn, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumeFadingSet(short nPlayer, int nUniqueId, bool bFadeIn, int nFadeLengthMs, short nCurveType, int nDesignerUniqueId, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumeFadingSetEx(short nPlayer, int nUniqueId, bool bFadeIn, int nFadeLengthMs, short nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointAdd(short nPlayer, int nUniqueId, int nPositionMs, float fAmplitude, string strFriendlyName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointAmplitudeGet(short nPlayer, int nUniqueId, int nIndex, ref float fAmplitude);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointAmplitudeSet(short nPlayer, int nUniqueId, int nIndex, float fAmplitude, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointCountGet(short nPlayer, int nUniqueId, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointFriendlyNameGet(short nPlayer, int nUniqueId, int nIndex, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointFriendlyNameSet(short nPlayer, int nUniqueId, int nIndex, string strFriendlyName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointPositionGet(short nPlayer, int nUniqueId, int nIndex, ref int nPositionMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointPositionSet(short nPlayer, int nUniqueId, int nIndex, int nPositionMs, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointRemove(short nPlayer, int nUniqueId, int nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointsApply(short nPlayer, int nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointSelectedGet(short nPlayer, int nUniqueId, ref int nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardLoad(short nPlayer, string strPathname);

        /// <summary>
        /// One call fills four outputs: the rectangle kind, track, item id and volume point index.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardMouseActionRectangleGet(short nPlayer, int xPos, int yPos, ref short nRectangle, ref int nTrack, ref int nItemUniqueId, ref int nItemVolumePointIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardMove(short nPlayer, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardPlayHeadLineWidthSet(short nPlayer, int nWidthInPixels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardPlayHeadPositionGet(short nPlayer, ref bool bPlayHeadAvailable, ref int nPosInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardPlayHeadPositionSet(short nPlayer, bool bPlayHeadAvailable, int nPosInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardRefresh(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardRemoveInitialEmptySpace(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardRemoveFinalUnusedSpace(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSave(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardScroll(short nPlayer, bool bHorizontal, int nAmount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSetBackPictureFromFile(short nPlayer, string strPathname, short nMode);

        /// <summary>
        /// hBitmap is an IntPtr supplied by the caller.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSetBackPictureFromHandle(short nPlayer, IntPtr hBitmap, short nMode);

        /// <summary>
        /// These settings structs come from AudioDjStudioApi, not from this class, so a layout
        /// change there changes what the engine reads here.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsGeneralGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_GENERAL_SETTINGS settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsGeneralSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_GENERAL_SETTINGS settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsLoad(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsLoadFromBuffer(short nPlayer, byte[] pBuffer, int nBufferLength);

        /// <summary>
        /// The rulers getter uses the struct, font and name-buffer triple; the setter below takes
        /// the name as a plain string instead.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsRulersGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_RULERS_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, [In, Out] char[] strLogFontName, ref int nLogFontNameLength);

        /// <summary>
        /// The face name is passed in as an ordinary string. Only the getter needs a caller buffer
        /// and length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsRulersSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_RULERS_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, string strLogFontName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsRulersTimeFormatSet(short nPlayer, bool bShowHour, int nNumberOfMsDigits, string strHourSeparator, string strMsSeparator, bool bRemoveZeroes);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsSave(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsScrollbarsGet(short nPlayer, ref TRACKSBOARD_SCROLLBARS_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsScrollbarsSet(short nPlayer, ref TRACKSBOARD_SCROLLBARS_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsWaveGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_WAVEFORM_SETTINGS settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsWaveSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_WAVEFORM_SETTINGS settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsItemGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_ITEM_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, [In, Out] char[] strLogFontName, ref int nLogFontNameLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSettingsItemSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_ITEM_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, string strLogFontName);

        /// <summary>
        /// The two cursor handles are IntPtrs owned by the caller.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSetTrackerCursors(short nPlayer, short nCursorMode, IntPtr hCursorResize, IntPtr hCursorPan);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardShow(short nPlayer, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTrackAdd(short nPlayer, int nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTrackDurationGet(short nPlayer, int nTrack, ref int nDurationMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTrackRemove(short nPlayer, int nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTracksCountGet(short nPlayer, ref int nTracks);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardViewModeGet(short nPlayer, ref short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardViewModeSet(short nPlayer, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardZoomIn(short nPlayer, bool bHorizontal);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardZoomOut(short nPlayer, bool bHorizontal);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardZoomToFullSound(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemMuteStateGet(short nPlayer, int nUniqueId, ref bool bIsMuted);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemMuteStateSet(short nPlayer, int nUniqueId, bool bMuted);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTrackMuteStateGet(short nPlayer, int nTrack, ref bool bIsMuted);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTrackMuteStateSet(short nPlayer, int nTrack, bool bMuted);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTrackLockStateGet(short nPlayer, int nTrack, ref bool bIsLocked);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardTrackLockStateSet(short nPlayer, int nTrack, bool bLocked);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemLockStateGet(short nPlayer, int nUniqueId, ref bool bIsLocked);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemLockStateSet(short nPlayer, int nUniqueId, bool bLocked);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeakerGet(short nPlayer, int nUniqueId, ref short nSpeaker);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSpeakerSet(short nPlayer, int nUniqueId, short nSpeaker);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSpeakersNumGet(short nPlayer, ref int nSpeakers);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardSpeakersNumSet(short nPlayer, int nSpeakers);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointCurveGet(short nPlayer, int nUniqueId, int nIndex, ref short nCurveType, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointCurveSet(short nPlayer, int nUniqueId, int nIndex, short nCurveType, int nDesignerUniqueId, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemVolumePointCurveSetEx(short nPlayer, int nUniqueId, int nIndex, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY, bool bAutoRefresh);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemWaveColorsGet(short nPlayer, int nUniqueId, ref int colorWaveLineCenter, ref int colorWaveLinePeak, ref int colorVolumePointsLine, ref int colorVolumePoints, ref int colorVolumePointsSelected, ref int colorAmplitudeLine);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemWaveColorsSet(short nPlayer, int nUniqueId, int colorWaveLineCenter, int colorWaveLinePeak, int colorVolumePointsLine, int colorVolumePoints, int colorVolumePointsSelected, int colorAmplitudeLine);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardClipboardDataAvailable(short nPlayer, ref bool bDataAvailable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemSoundFileFromClipboardPaste(short nPlayer, int nTrack, int nOffsetMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemPositionLockStateGet(short nPlayer, int nUniqueId, ref bool bIsLocked);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardItemPositionLockStateSet(short nPlayer, int nUniqueId, bool bLocked);

        /// <summary>
        /// The icon id comes back through the first ref parameter, and the icon handles are
        /// caller-owned IntPtrs.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardControlIconAdd(short nPlayer, ref int nUniqueId, IntPtr hIconStatus1, string strTextStatus1, IntPtr hIconStatus2, string strTextStatus2, int nReserved);

        /// <summary>
        /// Both byte[] buffers are pinned only during the call, and each length must not exceed its
        /// own array.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardControlIconAddFromMemory(short nPlayer, ref int nUniqueId, byte[] pBufferStatus1, int nBufferLenStatus1, string strTextStatus1, byte[] pBufferStatus2, int nBufferLenStatus2, string strTextStatus2, int nReserved);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardControlIconAddFromFile(short nPlayer, ref int nUniqueId, string strFileStatus1, string strTextStatus1, string strFileStatus2, string strTextStatus2, int nReserved);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardControlIconsAlignmentSet(short nPlayer, bool bCenterHorizontally, bool bCenterVertically);

        /// <summary>
        /// The settings struct goes in by reference, and the new line's id comes back through
        /// nUniqueId.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTrackBoardVerticalLineAdd(short nPlayer, string strFriendlyName, string strDescription, int nPositionInMs, ref WANALYZER_VERTICAL_LINE_DLL pSettings, ref int nUniqueId);

        /// <summary>
        /// This returns an int id. The curve designer entries below identify the designer by that
        /// value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djVolumeCurveDesignerCreate(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerDestroy(int dwUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerDisplayCurveTypeSet(int dwUniqueId, short nCurveType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerSettingsGet(int dwUniqueId, ref CURVE_DESIGNER_SETTINGS_DLL settings);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerSettingsSet(int dwUniqueId, ref CURVE_DESIGNER_SETTINGS_DLL settings);

        /// <summary>
        /// Four shorts come back by reference: the left and right control points as x and y.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerBezierPointsGet(int dwUniqueId, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerBezierPointsSet(int dwUniqueId, short nLeftX, short nLeftY, short nRightX, short nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerMove(int dwUniqueId, int nLeft, int nTop, int nWidth, int nHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerRefresh(int dwUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerBackPictureFromFile(int dwUniqueId, string strPathname, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerBackPictureFromHandle(int dwUniqueId, IntPtr hBitmap, short nMode);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeCurveDesignerShow(int dwUniqueId, bool bShow);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointAdd(short nPlayer, string strName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointModify(short nPlayer, string strName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointParamsGet(short nPlayer, string strName, short nPositionUnit, ref float fPosition, short nVolumeScaleType, ref float fVolumeLevel, ref short nCurveType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointRemove(short nPlayer, string strName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointEnable(short nPlayer, string strName, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointIsEnabled(short nPlayer, string strName, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointCountGet(short nPlayer, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointGetNext(short nPlayer, ref int nIndex);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationPointNameGet(short nPlayer, int nIndex, [In, Out] char[] pBuffer, ref int lenBuffer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationLoad(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationSave(short nPlayer, string strPathname, short nPositionUnit, short nVolumeScaleType);

        /// <summary>
        /// The required length comes back through a ref int.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationSaveToBufferGetLength(short nPlayer, short nPositionUnit, short nVolumeScaleType, ref int nBufferLength);

        /// <summary>
        /// The byte[] has no [Out], but it is blittable and pinned, so the engine's writes reach
        /// the caller's array. nBufferLength must not exceed its Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationSaveToBuffer(short nPlayer, byte[] pBuffer, int nBufferLength);

        /// <summary>
        /// The array is pinned and only read. nBufferLength must not exceed its Length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationLoadFromBuffer(short nPlayer, byte[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationIsSliding(short nPlayer, ref bool bSliding);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djVolumeAutomationReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djTagsAnalyzeFile(string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djTagsAnalyzePlayer(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djTagsFieldGetDotNet(short nFormat, short nField, [In, Out] char[] pBuffer, int nBufferLength);

        /// <summary>
        /// The bitmap handle and original size come back by reference, and the resize dimensions go
        /// in by value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTagsFrameBitmapGet(short nFormat, string strFrameId, int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTagsFrameDataFileGet(short nFormat, string strFrameId, int nIndex, string strPathname, short nGraphicFormat, int nFormatParameter);

        /// <summary>
        /// pBuffer is caller memory, and nBufferLength is passed by reference, so the engine can
        /// read the capacity and write back a length.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTagsFrameDataGet(short nFormat, string strFrameId, int nIndex, IntPtr pBuffer, ref int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTagsFrameDataSizeGet(short nFormat, string strFrameId, int nIndex, ref int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djTagsFrameIdGetDotNet(short nFormat, int nFrameIndex, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTagsFrameNumberGet(short nFormat, string strFrameId, int nIndex, short nInfo, ref int nValue1, ref int nValue2);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djTagsFrameTextGetDotNet(short nFormat, string strFrameId, int nIndex, short nInfo, [In, Out] char[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djTagsFramesCountGet(short nFormat, string strFrameId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAutoWahApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAutoWahIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djAutoWahReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBassBoostApply(short nPlayer, int nFrequencyInHz, float fBoostLevelIndB, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBassBoostIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djBassBoostReset(short nPlayer);

        /// <summary>
        /// mapChans is a raw pointer to caller memory holding nChannelsToMap entries, whose element
        /// type the engine defines.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChannelsRemapApply(short nPlayer, IntPtr mapChans, short nChannelsToMap);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChannelsRemapIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChannelsRemapReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChorusApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fMinSweep, float fMaxSweep, float fRate, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChorusIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djChorusReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCompressorApply(short nPlayer, short nAffectedChannel, float fGain, float fThreshold, float fRatio, float fAttack, float fRelease, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCompressorIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCompressorReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDcOffsetRemovalIsEnabled(short nPlayer, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectApply(short nPlayer, short nEffect, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectIsApplied(short nPlayer, short nEffect, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectReset(short nPlayer, short nEffect);

        /// <summary>
        /// Each DirectX effect getter fills its own ..._DLL struct by pointer. The setter with the
        /// same effect name takes the same struct back.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetChorus(short nPlayer, ref EffectsChorus_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetCompressor(short nPlayer, ref EffectsCompressor_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetDistortion(short nPlayer, ref EffectsDistortion_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetEcho(short nPlayer, ref EffectsEcho_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetFlanger(short nPlayer, ref EffectsFlanger_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetGargle(short nPlayer, ref EffectsGargle_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetL2Reverb(short nPlayer, ref EffectsInteractive3DLevel2Reverb_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsGetWavesReverb(short nPlayer, ref EffectsWavesReverb_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetChorus(short nPlayer, ref EffectsChorus_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetCompressor(short nPlayer, ref EffectsCompressor_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetDistortion(short nPlayer, ref EffectsDistortion_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetEcho(short nPlayer, ref EffectsEcho_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetFlanger(short nPlayer, ref EffectsFlanger_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetGargle(short nPlayer, ref EffectsGargle_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetL2Reverb(short nPlayer, ref EffectsInteractive3DLevel2Reverb_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDirectXEffectParamsSetWavesReverb(short nPlayer, ref EffectsWavesReverb_DLL fx);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDistortionApply(short nPlayer, short nAffectedChannel, float fDrive, float fDryMix, float fWetMix, float fFeedback, float fVolume, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDistortionIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDistortionReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEchoApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fDelay, bool bStereo, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEchoIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEchoReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerBandAdd(short nPlayer, float fFrequency, float fBandwidth, float fGain);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerBandCountGet(short nPlayer, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerBandFrequencyGet(short nPlayer, int nIndex, ref float fFrequency);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerBandGainSet(short nPlayer, float fFrequency, float fGainDecibel);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerBandParamsGet(short nPlayer, float fFrequency, ref float fBandwidth, ref float fGain);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerBandParamsSet(short nPlayer, float fFrequency, float fBandwidth, float fGain);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerBandRemove(short nPlayer, float fFrequency);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerIsEnabled(short nPlayer, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerLoadFromFile(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerLoadFromMemory(short nPlayer, byte[] pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerLoadPresets(short nPlayer, short nPreset);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerSaveToFile(short nPlayer, string strPathname);

        /// <summary>
        /// The byte[] has no [Out], but byte arrays are blittable and are pinned rather than
        /// copied, so whatever the engine writes lands in the caller's array. nBufferLength is
        /// passed by reference, so the engine can report a length back.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djEqualizerSaveToMemory(short nPlayer, byte[] pBuffer, ref int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFilterIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFilterVocalRemoverIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFreeverbApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fRoomSize, float fDamp, float fWidth, int nReserved, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFreeverbIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFreeverbReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMPXEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMPXInvertChannels(short nPlayer, bool bInvertChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMPXIsEnabled(short nPlayer, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMPXSetVocalAttenuation(short nPlayer, short nAttenuation);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djNormalizationIsEnabled(short nPlayer, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djNormalizationPeakSet(short nPlayer, float fPeak);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPhaserApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPhaserIsApplied(short nPlayer, ref bool bApplied);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPhaserReset(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaybackPitchGet(short nPlayer, ref float fPitch);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaybackPitchSet(short nPlayer, float fPitch);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaybackRateGet(short nPlayer, ref float fRatePerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaybackRateSet(short nPlayer, float fRatePerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaybackRateRatioGet(short nPlayer, ref float fRatio);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaybackTempoGet(short nPlayer, ref float fTempoPerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPlaybackTempoSet(short nPlayer, float fTempoPerc);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPreAmplifierEnable(short nPlayer, bool bEnable);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPreAmplifierIsEnabled(short nPlayer, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPreAmplifierSpeakerValueGet(short nPlayer, short nSpeaker, ref float fValue, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPreAmplifierSpeakerValueSet(short nPlayer, short nSpeaker, float fValue, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPreAmplifierValueGet(short nPlayer, ref float fValue, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djPreAmplifierValueSet(short nPlayer, float fValue, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djSoundDirectionIsEnabled(short nPlayer, ref bool bEnabled);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspEnable(short nPlayer, int nIdDsp, bool bEnable, int nUserData, int nPriority);

        /// <summary>
        /// pInfo points to caller memory, so its size and layout must match what the engine writes
        /// there.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspExternalEditorGetInfo(short nPlayer, int nIdDsp, IntPtr pInfo);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspExternalEditorShow(short nPlayer, int nIdDsp, bool bShow, IntPtr hWndParent, int leftPos, int topPos);

        /// <summary>
        /// Same as the editor info getter: pParameters is caller memory in a layout the engine
        /// defines.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspExternalGetParameters(short nPlayer, int nIdDsp, IntPtr pParameters);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCustomDspExternalLoad(short nPlayer, string strPathname);

        /// <summary>
        /// This returns an int, with the command text valid only during the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCustomDspExternalSendCommand(short nPlayer, int nIdDsp, IntPtr hWndParent, string strCommand);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspExternalSetFunction(short nPlayer, int nIdDsp, short nFunctionType, string strFunctionName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspExternalSetParameters(short nPlayer, int nIdDsp, IntPtr pParameters);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspFree(int nIdDsp);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djCustomDspInternalLoad(short nPlayer);

        /// <summary>
        /// This takes a raw function pointer. A pointer obtained from a delegate keeps working only
        /// while that delegate stays referenced.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspInternalSetFunction(short nPlayer, int nIdDsp, IntPtr function);

        /// <summary>
        /// This is a global switch with no player argument, so it affects every custom DSP the
        /// engine runs.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djCustomDspUseFloatSamples(bool bUseFloatSamples);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderInit(short nFader, short nFadeType, short nPlayerA, short nPlayerB);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderExit(short nFader);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderStop(short nFader);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderStartManualFading(short nFader);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderPlayListUseSingle(short nFader, short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderFadeInTargetVolumeSet(short nFader, float fTargetVolume, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderFadeInTargetVolumeGet(short nFader, ref float fTargetVolume, short nScaleType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderVolumeCurveSet(short nFader, bool bFadeIn, short nCurveType, int nDesignerUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djFaderVolumeCurveSetEx(short nFader, bool bFadeIn, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djWaveformBitmapViewGetWidth(short nPlayer, int nStartPos, int nEndPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformBitmapViewVerticalLineAdd(short nPlayer, int nUniqueId, int nPosition, int color, short nMode, int nWidth);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformBitmapViewVerticalLineRemove(short nPlayer, short nUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformPeaksLoad(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformPeaksLoadFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformPeaksSave(short nPlayer, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformAnalyzeAbort(short nPlayer);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformAnalyzeFullSound(short nPlayer, short nResolution);

        /// <summary>
        /// This returns a native pointer or handle as an IntPtr.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern IntPtr djWaveformBitmapViewSaveToMemory(short nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, short nWaveformType);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformBitmapViewCreateFile(short nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, short nWaveformType, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformBitmapViewSaveToFile(short nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, short nWaveformType, string strPathname, short nFormat, int nFormatParameter);

        /// <summary>
        /// hDC is a device context owned by the caller, which must stay valid for the duration of
        /// the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformBitmapViewDrawToHdc(short nPlayer, IntPtr hDC, int nLeft, int nTop, int nWidth, int nHeight, short nStereoMode, bool bUseHalfColorsForPeaks, bool bShowGraphicItems, int nStartPos, int nEndPos);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformPeaksBufferLengthGet(short nPlayer, int nStartPos, int nEndPos, ref int nBufferLength);

        /// <summary>
        /// Both buffers get the same nBufferLength, so each must be at least that large.
        /// bValueInPerc crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djWaveformPeaksBufferGet(short nPlayer, short nChannel, int nStartPos, int nEndPos, bool bValueInPerc, IntPtr pBufferMin, IntPtr pBufferMax, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipOpen(short nOwner, string strZipPathname, string strPassword);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipCreate(short nOwner, string strZipPathname, short nEncryptionType, string strPassword, bool bReplaceExisting);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipClose(short nOwner);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntryAdd(short nOwner, string strSourcePath, bool bRecurseDirs, bool bAddExtraPath);

        /// <summary>
        /// pBuffer is caller memory of nBufferLength bytes, and the entry name is an in-only
        /// string.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntryAddFromMemory(short nOwner, string strEntryName, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntriesCountGet(short nOwner, ref int nCount);

        /// <summary>
        /// A directory flag comes back by reference, and the entry name is written into pBuffer,
        /// bounded by nSize.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntryNameGetDotNet(short nOwner, int nEntryIndex, ref bool bIsDirectory, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntryUncompressedSizeGet(short nOwner, string strEntryName, ref int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntryRemove(short nOwner, string strEntryName);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntryExtractToFile(short nOwner, string strEntryName, string strPassword, string strDestPath, bool bAddRelativePathToDest);

        /// <summary>
        /// The extracted bytes are written into caller memory. nBufferLength must not exceed the
        /// block's size.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipEntryExtractToMemory(short nOwner, string strEntryName, string strPassword, IntPtr pBuffer, int nBufferLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipIsProtected(short nOwner, ref bool bHasPassword, ref bool bHasEncryption);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djZipSave(short nOwner);

        /// <summary>
        /// The decoder id is written into the caller's short by reference, and later decoder calls
        /// take it back by value.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderCreate(ref short idMediaFileDecoder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileOpen(short idMediaFileDecoder, string strPathname);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileOpenRaw(short idMediaFileDecoder, string strPathname, int nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileOpenCancel(short idMediaFileDecoder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileClose(short idMediaFileDecoder);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileInfoGet(short idMediaFileDecoder, ref int nFrequency, ref int nChannels, ref int nEncodeMode);

        /// <summary>
        /// The duration comes back as a 64-bit long.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileDurationGet(short idMediaFileDecoder, ref long nDuration);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileLengthGet(short idMediaFileDecoder, ref long nLength);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileChunkLengthGet(short idMediaFileDecoder, long nStartPosition, long nEndPosition, ref long nLength);

        /// <summary>
        /// pBuffer is caller memory of nBufferLength bytes, and the count actually written comes
        /// back through nBytesRead.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFileDataGet(short idMediaFileDecoder, IntPtr pBuffer, int nBufferLength, short nDataType, ref int nBytesRead);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFilePositionGet(short idMediaFileDecoder, ref long nPosition, short nPositionUnit);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djMediaFileDecoderFilePositionSet(short idMediaFileDecoder, long nPosition, short nPositionUnit);

        /// <summary>
        /// This is keyed by an IntPtr control handle, with both timeouts as int milliseconds.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDownloaderCreate(IntPtr hHWndCtrl, int nTimeoutConnectionInMs, int nTimeoutDataInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDownloaderDestroy(IntPtr hHWndCtrl);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDownloaderLastFileExceptionGet(IntPtr hHWndCtrl);

        /// <summary>
        /// There are three outputs: the data size, an engine error code, and text in pBuffer
        /// bounded by nSize.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDownloaderSessionDataSizeGetDotNet(IntPtr hHWndCtrl, string strURL, string strUsername, string strPassword, ref int nDataSize, ref int nSdkError, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djDownloaderSessionStartToFile(IntPtr hHWndCtrl, string strURL, string strUsername, string strPassword, string strDestinationPath, bool bDisableCache);

        /// <summary>
        /// If the download keeps writing after this call returns, the caller's block must stay
        /// allocated until the session ends.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djDownloaderSessionStartToMemory(IntPtr hHWndCtrl, string strURL, string strUsername, string strPassword, IntPtr pBuffer, int nBufferLength, bool bDisableCache);

        /// <summary>
        /// The decryption key, like the other strings here, is valid only during the call.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern int djDownloaderSessionStartToPlayer(IntPtr hHWndCtrl, short nPlayer, string strURL, string strUsername, string strPassword, short nMediaType, string strDecryptionKey, bool bDisableCache);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDownloaderSessionStop(IntPtr hHWndCtrl, int nDllSessionUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDownloaderSetTimeouts(IntPtr hHWndCtrl, int nTimeoutConnectionInMs, int nTimeoutDataInMs);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djDownloaderSessionPathnameGetDotNet(IntPtr hHWndCtrl, int nDllSessionUniqueId, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeListSearch(IntPtr hCtrlHandle, short nList, string strSearchString, int nMaxItems);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeListSearchItemsCountGet(IntPtr hCtrlHandle, short nList, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeListSearchItemInfoGetDotNet(IntPtr hCtrlHandle, short nList, int nIndexItem, short nInfo, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeListSearchItemThumbnailGetDotNet(IntPtr hCtrlHandle, short nList, int nIndexItem, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByID(IntPtr hCtrlHandle, string strVideoId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByIDInfoGetDotNet(IntPtr hCtrlHandle, short nInfo, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByIDThumbnailGetDotNet(IntPtr hCtrlHandle, short nThumbSize, [In, Out] char[] pBuffer, int nSize);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByIDStreamCountGet(IntPtr hCtrlHandle, short nType, ref int nCount);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByIDStreamInfoGetDotNet(IntPtr hCtrlHandle, short nType, int nIndex, short nInfo, [In, Out] char[] pBuffer, int nSize);

        /// <summary>
        /// The download id comes back by reference, and the path and file name are in-only strings.
        /// </summary>
        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByIDDownloadStreamToFile(IntPtr hCtrlHandle, short nType, int nIndex, string strDestinationPath, string strDestinationFilename, ref int nDownloadUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByIDDownloadStreamToPlayer(IntPtr hCtrlHandle, short nPlayer, short nMediaType, short nType, int nIndex, ref int nDownloadUniqueId);

        [DllImport(EngineLibrary, CharSet = CharSet.Unicode)]
        private static extern short djYoutubeVideoSearchByIDDownloadStop(IntPtr hCtrlHandle, int nDownloadUniqueId);
    }
}
