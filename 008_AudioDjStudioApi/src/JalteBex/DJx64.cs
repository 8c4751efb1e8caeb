namespace JalteBex
{
    using System;
    using System.Runtime.InteropServices;

    internal partial class DJx64 : djWrapper
    {
        /// <summary>
        /// Every method in this class forwards its arguments unchanged to the native entry point of
        /// the same name with a dj or djv prefix and returns that result. No argument checks or
        /// state live in the wrapper, so the engine is the single source of its own rules.
        /// </summary>
        public short TrackBoardVerticalLineSetParams(short nPlayer, int nUniqueId, ref WANALYZER_VERTICAL_LINE_DLL pSettings)
        {
            return djTrackBoardVerticalLineSetParams(nPlayer, nUniqueId, ref pSettings);
        }
	    /// <summary>
	    /// pSettings is passed by ref so the engine can fill in the caller's struct.
	    /// </summary>
	    public short TrackBoardVerticalLineGetParams(short nPlayer, int nUniqueId, ref WANALYZER_VERTICAL_LINE_DLL pSettings)
	    {
		    return djTrackBoardVerticalLineGetParams(nPlayer, nUniqueId, ref pSettings);
	    }
	    /// <summary>
	    /// Positions on the track board are in milliseconds.
	    /// </summary>
	    public short TrackBoardVerticalLinePositionGet(short nPlayer, int nUniqueId, ref int nPositionMs)
	    {
		    return djTrackBoardVerticalLinePositionGet(nPlayer, nUniqueId, ref nPositionMs);
	    }
	    public short TrackBoardVerticalLinePositionSet(short nPlayer, int nUniqueId, int nPositionMs)
	    {
		    return djTrackBoardVerticalLinePositionSet(nPlayer, nUniqueId, nPositionMs);
	    }
	    public short TrackBoardVerticalLineRemove(short nPlayer, int nUniqueId)
	    {
		    return djTrackBoardVerticalLineRemove(nPlayer, nUniqueId);
	    }
	    public short TrackBoardVerticalLineEnableMouseMove(short nPlayer, bool bEnable)
        {
		    return djTrackBoardVerticalLineEnableMouseMove(nPlayer, bEnable);
	    }
	    public short TrackBoardVerticalLineCountGet(short nPlayer, ref short nCount)
	    {
		    return djTrackBoardVerticalLineCountGet(nPlayer, ref nCount);
	    }
	    /// <summary>
	    /// nIndex is passed through unchecked. Keep it below the count returned by
	    /// TrackBoardVerticalLineCountGet.
	    /// </summary>
	    public short TrackBoardVerticalLineUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId)
	    {
		    return djTrackBoardVerticalLineUniqueIdGet(nPlayer, nIndex, ref nUniqueId);
	    }
	    public short TrackBoardVerticalLinesShow(short nPlayer, bool bShow)
	    {
		    return djTrackBoardVerticalLinesShow(nPlayer, bShow);
	    }
	    /// <summary>
	    /// pBuffer and lenBuffer go to the native side unchanged, and lenBuffer is passed by ref so
	    /// the engine can write a length back. The wrapper never resizes the buffer, so the caller
	    /// sizes it and keeps lenBuffer consistent with pBuffer.Length.
	    /// </summary>
	    public short TrackBoardVerticalLineGetDescription(short nPlayer, int nUniqueId, char[] pBuffer, ref int lenBuffer)
	    {
		    return djTrackBoardVerticalLineGetDescription(nPlayer, nUniqueId, pBuffer, ref lenBuffer);
	    }
	    public short TrackBoardVerticalLineSetDescription(short nPlayer, int nUniqueId, string strDescription)
	    {
		    return djTrackBoardVerticalLineSetDescription(nPlayer, nUniqueId, strDescription);
	    }
	    public short TrackBoardVerticalLineGetName(short nPlayer, int nUniqueId, char[] pBuffer, ref int lenBuffer)
	    {
		    return djTrackBoardVerticalLineGetName(nPlayer, nUniqueId, pBuffer, ref lenBuffer);
	    }
	    public short TrackBoardVerticalLineSetName(short nPlayer, int nUniqueId, string strFriedlyName)
	    {
		    return djTrackBoardVerticalLineSetName(nPlayer, nUniqueId, strFriedlyName);
	    }
	    /// <summary>
	    /// nOffsetMs is given in milliseconds and forwarded as is.
	    /// </summary>
	    public short TrackBoardItemOffsetMove(short nPlayer, int nUniqueId, int nOffsetMs)
	    {
		    return djTrackBoardItemOffsetMove(nPlayer, nUniqueId, nOffsetMs);
	    }
	    public short TrackBoardItemSelectedGet(short nPlayer, ref int nUniqueId)
	    {
		    return djTrackBoardItemSelectedGet(nPlayer, ref nUniqueId);
	    }
	    /// <summary>
	    /// The descriptor is passed by value, so the engine works on a marshalled copy and nothing
	    /// is written back into EncodingDesc.
	    /// </summary>
	    public short SetPlayerEncodingParameters(short nEditor, EDITOR_ENCODING_DESC EncodingDesc)
        {
		    return djSetPlayerEncodingParameters(nEditor, EncodingDesc);
	    }
	    public short SetPlayerEncodingParametersOpus(short nEditor, EDITOR_ENCODING_OPUS_DESC descEncoding)
	    {
		    return djSetPlayerEncodingParametersOpus(nEditor, descEncoding);
	    }
	    public short SetPlayerEncodingParametersAacPlus(short nEditor, EDITOR_ENCODING_AACP_DESC descEncoding)
	    {
		    return djSetPlayerEncodingParametersAacPlus(nEditor, descEncoding);
	    }
	    /// <summary>
	    /// Unlike most methods here, which return short, this forwards an int result. The start and
	    /// end positions and the format values reach the engine without any range check.
	    /// </summary>
	    public int PlayerRequestExportToFile(short nEditor, int nFrequency, int nChannels, int nBitsPerSample, int nStartPosition, int nEndPosition, string strPathname)
	    {
		    return djPlayerRequestExportToFile(nEditor, nFrequency, nChannels, nBitsPerSample, nStartPosition, nEndPosition, strPathname);
	    }
	    /// <summary>
	    /// The handle passed here is forwarded unchanged, so CallbackManagerDestroy should be given
	    /// the same handle that was used to create the manager.
	    /// </summary>
	    public void CallbackManagerCreate(IntPtr hCtrlHandle)
        {
		    djCallbackManagerCreate(hCtrlHandle);
	    }
	    public void CallbackManagerDestroy(IntPtr hCtrlHandle)
	    {
		    djCallbackManagerDestroy(hCtrlHandle);
	    }
	    public short SetFolderForTempFiles(string strPath)
	    {
		    return djSetFolderForTempFiles(strPath);
	    }
	    public short EditorStoreMemoryOnTempFile(string strPathname)
	    {
		    return djEditorStoreMemoryOnTempFile(strPathname);
	    }
	    /// <summary>
	    /// Both keys and the start and stop seconds are forwarded as given, with no validation or
	    /// storage in the wrapper.
	    /// </summary>
	    public void RecognizeInitInfo(string strAccessKey, string strSecretKey, short nSecondsStart, short nSecondsStop)
	    {
		    djRecognizeInitInfo(strAccessKey, strSecretKey, nSecondsStart, nSecondsStop);
	    }
	    /// <summary>
	    /// This matches RecognizeInitInfo apart from the extra strHost argument, which is forwarded
	    /// first.
	    /// </summary>
	    public void RecognizeInitInfoWithHost(string strHost, string strAccessKey, string strSecretKey, short nSecondsStart, short nSecondsStop)
	    {
		    djRecognizeInitInfoWithHost(strHost, strAccessKey, strSecretKey, nSecondsStart, nSecondsStop);
	    }
	    /// <summary>
	    /// nUniqueId is passed by ref so the engine can return an identifier. The shown result
	    /// queries and RecognizeResultsDelete all take that identifier.
	    /// </summary>
	    public short RecognizeByFileW(IntPtr hWndTarget, string strPathname, bool bWaitCompletion, ref int nUniqueId)
	    {
		    return djRecognizeByFileW(hWndTarget, strPathname, bWaitCompletion, ref nUniqueId);
	    }
	    /// <summary>
	    /// nBufferLength is forwarded independently of pBuffer.Length. Keep it no larger than the
	    /// array, because the wrapper does not compare the two.
	    /// </summary>
	    public short RecognizeByFileInMemory(IntPtr hWndTarget, char[] pBuffer, int nBufferLength, bool bWaitCompletion, ref int nUniqueId)
	    {
		    return djRecognizeByFileInMemory(hWndTarget, pBuffer, nBufferLength, bWaitCompletion, ref nUniqueId);
	    }
	    public short RecognizeByPlayer(IntPtr hWndTarget, short nPlayer, bool bWaitCompletion, ref int nUniqueId)
	    {
		    return djRecognizeByPlayer(hWndTarget, nPlayer, bWaitCompletion, ref nUniqueId);
	    }
	    public short RecognizeByWasapiDevice(IntPtr hWndTarget, short nDevice, short nDeviceType, ref int nUniqueId)
	    {
		    return djRecognizeByWasapiDevice(hWndTarget, nDevice, nDeviceType, ref nUniqueId);
	    }
	    public short RecognizeByStream(IntPtr hWndTarget, int hStream, int nStreamLengthInBytes, bool bWaitCompletion, ref int nUniqueId)
	    {
		    return djRecognizeByStream(hWndTarget, hStream, nStreamLengthInBytes, bWaitCompletion, ref nUniqueId);
	    }
	    /// <summary>
	    /// The identifier is forwarded without local bookkeeping. Whatever is tracked for it lives
	    /// only on the native side.
	    /// </summary>
	    public short RecognizeResultsDelete(int nUniqueId)
	    {
		    return djRecognizeResultsDelete(nUniqueId);
	    }
	    public short RecognizeResultsCountGet(int nUniqueId, ref short nCount)
        {
		    return djRecognizeResultsCountGet(nUniqueId, ref nCount);
	    }
	    public short RecognizeResultInfoGet(int nUniqueId, short nResultIndex, short nInfo, char[] pBuffer, ref int lenBuffer)
	    {
		    return djRecognizeResultInfoGet(nUniqueId, nResultIndex, nInfo, pBuffer, ref lenBuffer);
	    }
	    public short RecognizeResultGenresCountGet(int nUniqueId, short nResultIndex, ref short nCount)
	    {
		    return djRecognizeResultGenresCountGet(nUniqueId, nResultIndex, ref nCount);
	    }
	    public short RecognizeResultGenreGet(int nUniqueId, short nResultIndex, short nGenreIndex, char[] pBuffer, ref int lenBuffer)
	    {
		    return djRecognizeResultGenreGet(nUniqueId, nResultIndex, nGenreIndex, pBuffer, ref lenBuffer);
	    }
	    public short RecognizeResultArtistsCountGet(int nUniqueId, short nResultIndex, ref short nCount)
	    {
		    return djRecognizeResultArtistsCountGet(nUniqueId, nResultIndex, ref nCount);
	    }
	    public short RecognizeResultArtistInfoGet(int nUniqueId, short nResultIndex, short nArtistIndex, short nInfo, char[] pBuffer, ref int lenBuffer)
	    {
		    return djRecognizeResultArtistInfoGet(nUniqueId, nResultIndex, nArtistIndex, nInfo, pBuffer, ref lenBuffer);
	    }
	    public short RecognizeResultArtistRolesCountGet(int nUniqueId, short nResultIndex, short nArtistIndex, ref short nCount)
        {
		    return djRecognizeResultArtistRolesCountGet(nUniqueId, nResultIndex, nArtistIndex, ref nCount);
	    }
	    public short RecognizeResultArtistRoleInfoGet(int nUniqueId, short nResultIndex, short nArtistIndex, short nRoleIndex, char[] pBuffer, ref int lenBuffer)
	    {
		    return djRecognizeResultArtistRoleInfoGet(nUniqueId, nResultIndex, nArtistIndex, nRoleIndex, pBuffer, ref lenBuffer);
	    }
	    public void YoutubeWorksSync(bool bSync)
	    {
		    djYoutubeWorksSync(bSync);
	    }
	    public short GetInputDeviceType(short nInputDevice, ref int nDeviceType, ref bool bLoopbackDevice)
	    {
		    return djGetInputDeviceType(nInputDevice, ref nDeviceType, ref bLoopbackDevice);
	    }
	    /// <summary>
	    /// Unlike the indexed session calls, this takes no device index and returns nothing. Its
	    /// results arrive only through the two ref parameters.
	    /// </summary>
	    public void GetSessionVolumeAndMuteLast(ref float fLevel, ref bool bMute)
        {
		    // This entry point uses the djv prefix, as do the other session and parts calls, while
		    // most of the rest of the class uses dj.
		    djvGetSessionVolumeAndMuteLast(ref fLevel, ref bMute);
	    }
	    public short GetSessionVolume(short nDeviceIndex, ref float pfLevel)
        {
		    return djvGetSessionVolume(nDeviceIndex, ref pfLevel);
	    }
	    public short SetSessionVolume(short nDeviceIndex, float fNewVolume)
        {
		    return djvSetSessionVolume(nDeviceIndex, fNewVolume);
	    }
	    public short GetSessionMute(short nDeviceIndex, ref bool bMute)
	    {
		    return djvGetSessionMute(nDeviceIndex, ref bMute);
	    }
	    public short SetSessionMute(short nDeviceIndex, bool bMute)
        {
		    return djvSetSessionMute(nDeviceIndex, bMute);
	    }
	    /// <summary>
	    /// All three address strings, the retry count and the retry delay are forwarded unchanged.
	    /// Handling of empty fallbacks is left to the engine.
	    /// </summary>
	    public short LoadInternetStreamWithFallback(short nPlayer, string szURLMain, string szURLFallback1, string szURLFallback2, short nRetries, short nRetryDelay)
	    {
		    return djLoadInternetStreamWithFallback(nPlayer, szURLMain, szURLFallback1, szURLFallback2, nRetries, nRetryDelay);
	    }
	    public short VolumeCurveDesignerDisplayCurveTypeGet(int dwUniqueId, ref short nCurveType, ref bool bPointsModified)
	    {
		    return djVolumeCurveDesignerDisplayCurveTypeGet(dwUniqueId, ref nCurveType, ref bPointsModified);
	    }
	    public short VolumeCurveDesignerResetBezierPoints(int dwUniqueId)
	    {
		    return djVolumeCurveDesignerResetBezierPoints(dwUniqueId);
	    }
        /// <summary>
        /// nDataFlow and nDeviceIndex pick the device for every Vista parts call below. Pass the
        /// same pair to each call when working with one device's parts.
        /// </summary>
        public short VistaPartsCountGet(short nDataFlow, int nDeviceIndex, ref int nCount)
        {
            return djvPartsCountGet(nDataFlow, nDeviceIndex, ref nCount);
        }
        /// <summary>
        /// Marshalling of pBuffer is decided by the declaration of djvPartsNameGetDotNet. lenBuffer
        /// is passed by value, so unlike the ref-length getters no length comes back.
        /// </summary>
        public short VistaPartsNameGetDotNet(short nDataFlow, int nDeviceIndex, int nPartIndex, [In, Out, MarshalAs(UnmanagedType.LPArray)] char[] pBuffer, uint lenBuffer)
        {
            return djvPartsNameGetDotNet(nDataFlow, nDeviceIndex, nPartIndex, pBuffer, lenBuffer);
        }
        public short VistaPartsChannelsCountGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref int nCount)
        {
            return djvPartsChannelsCountGet(nDataFlow, nDeviceIndex, nPartIndex, ref nCount);
        }
        /// <summary>
        /// The range comes back in decibels through three ref outputs, one each for the minimum,
        /// maximum and step.
        /// </summary>
        public short VistaPartsVolumeRangeGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref float pMinDB, ref float pMaxDB, ref float pStepDB)
        {
            return djvPartsVolumeRangeGet(nDataFlow, nDeviceIndex, nPartIndex, ref pMinDB, ref pMaxDB, ref pStepDB);
        }
        /// <summary>
        /// nScaleUnit says how fVolume is to be read, and VistaPartsVolumeSet takes the same
        /// parameter. Use the same unit for both when reading a value back.
        /// </summary>
        public short VistaPartsVolumeGet(short nDataFlow, int nDeviceIndex, int nPartIndex, short nScaleUnit, int nChannel, ref float fVolume)
        {
            return djvPartsVolumeGet(nDataFlow, nDeviceIndex, nPartIndex, nScaleUnit, nChannel, ref fVolume);
        }
        public short VistaPartsVolumeSet(short nDataFlow, int nDeviceIndex, int nPartIndex, short nScaleUnit, int nChannel, float fVolume)
        {
            return djvPartsVolumeSet(nDataFlow, nDeviceIndex, nPartIndex, nScaleUnit, nChannel, fVolume);
        }
        /// <summary>
        /// bHasbMute and bMute come back together. bMute is only meaningful alongside the first
        /// flag.
        /// </summary>
        public short VistaPartsMuteGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref bool bHasbMute, ref bool bMute)
        {
            return djvPartsMuteGet(nDataFlow, nDeviceIndex, nPartIndex, ref bHasbMute, ref bMute);
        }
        public short VistaPartsMuteSet(short nDataFlow, int nDeviceIndex, int nPartIndex, bool bMute)
        {
            return djvPartsMuteSet(nDataFlow, nDeviceIndex, nPartIndex, bMute);
        }
        public short VistaEnum(short nStateMask)
        {
            return djvEnum(nStateMask);
        }
        public short VistaCountGet(short nDataFlow, ref short nCount)
        {
            return djvCountGet(nDataFlow, ref nCount);
        }
        public short VistaDescGetDotNet(short nDataFlow, int nDeviceIndex, short nTypeOfName, char[] pBuffer, uint lenBuffer)
        {
            return djvDescGetDotNet(nDataFlow, nDeviceIndex, nTypeOfName, pBuffer, lenBuffer);
        }
        public short VistaGuidGetDotNet(short nDataFlow, int nDeviceIndex, char[] pBuffer, uint lenBuffer)
        {
            return djvGuidGetDotNet(nDataFlow, nDeviceIndex, pBuffer, lenBuffer);
        }
        public short VistaDefaultGet(short nDataFlow, short nRole, ref int nDeviceIndex)
        {
            return djvDefaultGet(nDataFlow, nRole, ref nDeviceIndex);
        }
        public short VistaDefaultSet(short nDataFlow, short nRole, int nDeviceIndex)
        {
            return djvDefaultSet(nDataFlow, nRole, nDeviceIndex);
        }
        public short VistaDisplaySoundApplet(string strOptionalParams)
        {
            return djvDisplaySoundApplet(strOptionalParams);
        }
        public void VistaFree()
        {
            djvFree();
        }
        public short VistaTypeGet(short nDataFlow, short nDeviceIndex, ref int nDeviceType)
        {
            return djvTypeGet(nDataFlow, nDeviceIndex, ref nDeviceType);
        }
        public short VistaStatusGet(short nDataFlow, int nDeviceIndex, ref int nStatus)
        {
            return djvStatusGet(nDataFlow, nDeviceIndex, ref nStatus);
        }
        public short VistaJackCountGet(short nDataFlow, int nDeviceIndex, ref short nCount)
        {
            return djvJackCountGet(nDataFlow, nDeviceIndex, ref nCount);
        }
        public short VistaJackDescriptorGet(short nDataFlow, int nDeviceIndex, short nJackIndex, ref KSJACK_DESCRIPTION_DLL desc)
        {
            return djvJackDescriptorGet(nDataFlow, nDeviceIndex, nJackIndex, ref desc);
        }
        public short VistaMasterVolumeGet(short nDataFlow, int nDeviceIndex, short nScaleType, ref float fLevel, ref float fMinDB, ref float fMaxDB, ref float fStepDB)
        {
            return djvMasterVolumeGet(nDataFlow, nDeviceIndex, nScaleType, ref fLevel, ref fMinDB, ref fMaxDB, ref fStepDB);
        }
        public short VistaMasterVolumeSet(short nDataFlow, int nDeviceIndex, short nScaleType, float fLevel)
        {
            return djvMasterVolumeSet(nDataFlow, nDeviceIndex, nScaleType, fLevel);
        }
        public short VistaMuteGet(short nDataFlow, int nDeviceIndex, ref bool bMute)
        {
            return djvMuteGet(nDataFlow, nDeviceIndex, ref bMute);
        }
        public short VistaMuteSet(short nDataFlow, int nDeviceIndex, bool bMute)
        {
            return djvMuteSet(nDataFlow, nDeviceIndex, bMute);
        }
        public short VistaChannelCountGet(short nDataFlow, int nDeviceIndex, ref short nCount)
        {
            return djvChannelCountGet(nDataFlow, nDeviceIndex, ref nCount);
        }
        public short VistaChannelVolumeGet(short nDataFlow, int nDeviceIndex, short nChannel, short nScaleType, ref float fLevel)
        {
            return djvChannelVolumeGet(nDataFlow, nDeviceIndex, nChannel, nScaleType, ref fLevel);
        }
        public short VistaChannelVolumeSet(short nDataFlow, int nDeviceIndex, short nChannel, short nScaleType, float fLevel)
        {
            return djvChannelVolumeSet(nDataFlow, nDeviceIndex, nChannel, nScaleType, fLevel);
        }
        public short VistaVuMeterChannelPeakValueGet(short nDataFlow, int nDeviceIndex, short nChannel, ref float fPeak)
        {
            return djvVuMeterChannelPeakValueGet(nDataFlow, nDeviceIndex, nChannel, ref fPeak);
        }
        public short VistaVuMeterMasterPeakValueGet(short nDataFlow, int nDeviceIndex, ref float fPeak)
        {
            return djvVuMeterMasterPeakValueGet(nDataFlow, nDeviceIndex, ref fPeak);
        }
        public short VistaVuMeterEnableNotifications(bool bEnable)
        {
            return djvVuMeterEnableNotifications(bEnable);
        }
        public short VistaPartIdChannelCountGet(short nDataFlow, int nDeviceIndex, short nPartId, ref short nCount)
        {
            return djvPartIdChannelCountGet(nDataFlow, nDeviceIndex, nPartId, ref nCount);
        }
        public short VistaPartIdChannelVolumeGet(short nDataFlow, int nDeviceIndex, short nPartId, short nChannel, ref float fLevelDB, ref float fMinDB, ref float fMaxDB, ref float fStepDB)
        {
            return djvPartIdChannelVolumeGet(nDataFlow, nDeviceIndex, nPartId, nChannel, ref fLevelDB, ref fMinDB, ref fMaxDB, ref fStepDB);
        }
        public short VistaPartIdChannelVolumeSet(short nDataFlow, int nDeviceIndex, short nPartId, short nChannel, float fLevelDB)
        {
            return djvPartIdChannelVolumeSet(nDataFlow, nDeviceIndex, nPartId, nChannel, fLevelDB);
        }
        public short VistaPartIdMuteGet(short nDataFlow, int nDeviceIndex, short nPartId, ref bool bMute)
        {
            return djvPartIdMuteGet(nDataFlow, nDeviceIndex, nPartId, ref bMute);
        }
        public short VistaPartIdMuteSet(short nDataFlow, int nDeviceIndex, short nPartId, bool bMute)
        {
            return djvPartIdMuteSet(nDataFlow, nDeviceIndex, nPartId, bMute);
        }
		
        /// <summary>
        /// Passing a delegate hands the engine a native thunk for it. The caller must keep the
        /// delegate referenced as long as the engine may call it, because the garbage collector
        /// cannot see the native copy and may collect it.
        /// </summary>
        public short CallbackSetLastErrorSet(short nPlayer, AudioDjStudioApi.CallbackSetLastError function)
        {
            return djCallbackSetLastErrorSet(nPlayer, function);
        }
        /// <summary>
        /// nPlayerFirstId and nPlayersTotal pass straight through unchecked. With 2 and 3, for
        /// example, the call covers players 2, 3 and 4 if the engine reads them as a contiguous
        /// range.
        /// </summary>
        public short CallbackForPlayersEventsSet(short nPlayerFirstId, short nPlayersTotal, AudioDjStudioApi.CallbackForPlayersEvents function)
        {
            return djCallbackForPlayersEventsSet(nPlayerFirstId, nPlayersTotal, function);
        }
        /// <summary>
        /// The Ptr variants take a raw function address as a long, which holds a full 64-bit
        /// pointer. No managed delegate is involved, so the caller owns the lifetime of the code at
        /// that address.
        /// </summary>
        public short CallbackForPlayersEventsSetPtr(short nPlayerFirstId, short nPlayersTotal, long function)
        {
            return djCallbackForPlayersEventsSetPtr(nPlayerFirstId, nPlayersTotal, function);
        }
        public short CallbackForCdDrivesEventsSet(AudioDjStudioApi.CallbackForCdDrivesEvents function)
        {
            return djCallbackForCdDrivesEventsSet(function);
        }
        public short CallbackForCdDrivesEventsSetPtr(long function)
        {
            return djCallbackForCdDrivesEventsSetPtr(function);
        }
        public short CallbackForCoreAudioEventsSet(AudioDjStudioApi.CallbackForCoreAudioEvents function)
        {
            return djCallbackForCoreAudioEventsSet(function);
        }
        public short CallbackForCoreAudioEventsSetPtr(long function)
        {
            return djCallbackForCoreAudioEventsSetPtr(function);
        }
        public short CallbackForMidiStreamEventsSet(short nPlayerFirstId, short nPlayersTotal, AudioDjStudioApi.CallbackForMidiStreamEvents function)
        {
            return djCallbackForMidiStreamEventsSet(nPlayerFirstId, nPlayersTotal, function);
        }
        public short CallbackForMidiStreamEventsSetPtr(short nPlayerFirstId, short nPlayersTotal, long function)
        {
            return djCallbackForMidiStreamEventsSetPtr(nPlayerFirstId, nPlayersTotal, function);
        }
        public short CallbackForMidiMarkerEventsSet(short nPlayerFirstId, short nPlayersTotal, AudioDjStudioApi.CallbackForMidiMarkerEvents function)
        {
            return djCallbackForMidiMarkerEventsSet(nPlayerFirstId, nPlayersTotal, function);
        }
        public short CallbackForMidiMarkerEventsSetPtr(short nPlayerFirstId, short nPlayersTotal, long function)
        {
            return djCallbackForMidiMarkerEventsSetPtr(nPlayerFirstId, nPlayersTotal, function);
        }
        public short CallbackForMidiKeyboardEventsSet(AudioDjStudioApi.CallbackForMidiKeyboardEvents function)
        {
            return djCallbackForMidiKeyboardEventsSet(function);
        }
        public short CallbackForMidiKeyboardEventsSetPtr(long function)
        {
            return djCallbackForMidiKeyboardEventsSetPtr(function);
        }
        public short CallbackForDownloaderEventsSet(AudioDjStudioApi.CallbackForDownloaderEvents function)
        {
            return djCallbackForDownloaderEventsSet(function);
        }
        public short CallbackForDownloaderEventsSetPtr(long function)
        {
            return djCallbackForDownloaderEventsSetPtr(function);
        }
        /// <summary>
        /// This matches CallbackForDownloaderEventsSet but also forwards a window handle, which the
        /// engine receives alongside the callback.
        /// </summary>
        public short CallbackForDownloaderEventsParamSet(IntPtr hHWndCtrl, AudioDjStudioApi.CallbackForDownloaderEvents function)
        {
            return djCallbackForDownloaderEventsParamSet(hHWndCtrl, function);
        }
        public short CallbackForDownloaderEventsParamSetPtr(IntPtr hHWndCtrl, long function)
        {
            return djCallbackForDownloaderEventsParamSetPtr(hHWndCtrl, function);
        }
        public short CallbackWaveformScrollerMouseNotifSet(short nPlayer, AudioDjStudioApi.CallbackWaveformScrollerMouseNotif function)
        {
            return djCallbackWaveformScrollerMouseNotifSet(nPlayer, function);
        }
        public short CallbackWaveformScrollerMouseNotifSetPtr(short nPlayer, long function)
        {
            return djCallbackWaveformScrollerMouseNotifSetPtr(nPlayer, function);
        }
        public short CallbackWaveformScrollerManualScrollSet(short nPlayer, AudioDjStudioApi.CallbackWaveformScrollerManualScroll function)
        {
            return djCallbackWaveformScrollerManualScrollSet(nPlayer, function);
        }
        public short CallbackWaveformScrollerManualScrollSetPtr(short nPlayer, long function)
        {
            return djCallbackWaveformScrollerManualScrollSetPtr(nPlayer, function);
        }
        public short CallbackCurveDesignerPointsChangeSet(short nPlayer, AudioDjStudioApi.CallbackCurveDesignerPointsChange function)
        {
            return djCallbackCurveDesignerPointsChangeSet(nPlayer, function);
        }
        public short CallbackCurveDesignerPointsChangeSetPtr(short nPlayer, long function)
        {
            return djCallbackCurveDesignerPointsChangeSetPtr(nPlayer, function);
        }
        public short CallbackForCastingEventsSet(AudioDjStudioApi.CallbackForCastingEvents function)
        {
            return djCallbackForCastingEventsSet(function);
        }
        public short CallbackForCastingEventsSetPtr(long function)
        {
            return djCallbackForCastingEventsSetPtr(function);
        }
        public short CallbackDeviceChangeSet(AudioDjStudioApi.CallbackDeviceChange function)
        {
            return djCallbackDeviceChangeSet(function);
        }
        public short CallbackDeviceChangeSetPtr(long function)
        {
            return djCallbackDeviceChangeSetPtr(function);
        }
        public short CallbackDisplayConfigChangedSet(AudioDjStudioApi.CallbackDisplayConfigChanged function)
        {
            return djCallbackDisplayConfigChangedSet(function);
        }
        public short CallbackDisplayConfigChangedSetPtr(long function)
        {
            return djCallbackDisplayConfigChangedSetPtr(function);
        }
        public short CallbackForZipOperationPercSet(short nPlayer, AudioDjStudioApi.CallbackZipOperationPerc function)
        {
            return djCallbackForZipOperationPercSet(nPlayer, function);
        }
        public short CallbackForZipOperationPercSetPtr(short nPlayer, long function)
        {
            return djCallbackForZipOperationPercSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardPlayHeadPositionSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardPlayHeadPos function)
        {
            return djCallbackTracksBoardPlayHeadPositionSet(nPlayer, function);
        }
        public short CallbackTracksBoardPlayHeadPositionSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardPlayHeadPositionSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardRangeSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardRange function)
        {
            return djCallbackTracksBoardRangeSet(nPlayer, function);
        }
        public short CallbackTracksBoardRangeSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardRangeSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardWidthSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardWidth function)
        {
            return djCallbackTracksBoardWidthSet(nPlayer, function);
        }
        public short CallbackTracksBoardWidthSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardWidthSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardMouseNotifSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardMouseNotif function)
        {
            return djCallbackTracksBoardMouseNotifSet(nPlayer, function);
        }
        public short CallbackTracksBoardMouseNotifSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardMouseNotifSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardItemMovedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemMoved function)
        {
            return djCallbackTracksBoardItemMovedSet(nPlayer, function);
        }
        public short CallbackTracksBoardItemMovedSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardItemMovedSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardItemSelectedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemSelected function)
        {
            return djCallbackTracksBoardItemSelectedSet(nPlayer, function);
        }
        public short CallbackTracksBoardItemSelectedSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardItemSelectedSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardItemVolumeChangedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemVolumeChanged function)
        {
            return djCallbackTracksBoardItemVolumeChangedSet(nPlayer, function);
        }
        public short CallbackTracksBoardItemVolumeChangedSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardItemVolumeChangedSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardItemClickedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemClicked function)
        {
            return djCallbackTracksBoardItemClickedSet(nPlayer, function);
        }
        public short CallbackTracksBoardItemClickedSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardItemClickedSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardItemDblClickedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardItemDblClicked function)
        {
            return djCallbackTracksBoardItemDblClickedSet(nPlayer, function);
        }
        public short CallbackTracksBoardItemDblClickedSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardItemDblClickedSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardPaintDoneSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardPaintDone function)
        {
            return djCallbackTracksBoardPaintDoneSet(nPlayer, function);
        }
        public short CallbackTracksBoardPaintDoneSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardPaintDoneSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardDropFileSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardDropFile function)
        {
            return djCallbackTracksBoardDropFileSet(nPlayer, function);
        }
        public short CallbackTracksBoardDropFileSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardDropFileSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardControlSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardControl function)
        {
            return djCallbackTracksBoardControlSet(nPlayer, function);
        }
        public short CallbackTracksBoardControlSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardControlSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardLineReachedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardLineReached function)
        {
            return djCallbackTracksBoardLineReachedSet(nPlayer, function);
        }
        public short CallbackTracksBoardLineReachedSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardLineReachedSetPtr(nPlayer, function);
        }
        public short CallbackTracksBoardLineMovedSet(short nPlayer, AudioDjStudioApi.CallbackTracksboardLineMoved function)
        {
            return djCallbackTracksBoardLineMovedSet(nPlayer, function);
        }
        public short CallbackTracksBoardLineMovedSetPtr(short nPlayer, long function)
        {
            return djCallbackTracksBoardLineMovedSetPtr(nPlayer, function);
        }
        /// <summary>
        /// The control handle passed here identifies which registration this callback belongs to.
        /// </summary>
        public short CallbackForYoutubeEventsSet(IntPtr hCtrlHandle, AudioDjStudioApi.CallbackForYoutubeEvents function)
        {
            return djCallbackForYoutubeEventsSet(hCtrlHandle, function);
        }
        public short CallbackForYoutubeEventsSetPtr(IntPtr hCtrlHandle, long function)
        {
            return djCallbackForYoutubeEventsSetPtr(hCtrlHandle, function);
        }
        public short CallbackForSoundRecognizerEventsSet(IntPtr hCtrlHandle, AudioDjStudioApi.CallbackForSoundRecognizerEvents function)
        {
            return djCallbackForSoundRecognizerEventsSet(hCtrlHandle, function);
        }
        public short CallbackForSoundRecognizerEventsSetPtr(IntPtr hCtrlHandle, long function)
        {
            return djCallbackForSoundRecognizerEventsSetPtr(hCtrlHandle, function);
        }
        public void AddFader(short faderID, short nPlayer)
        {
            djAddFader(faderID, nPlayer);
        }
        public short AddPlayerEx(nint hWnd, short nOutput, short nPlayer)
        {
            return djAddPlayerEx(hWnd, nOutput, nPlayer);
        }
        public short AmazonStoreCdCoverGet(short nPlayer, short nCoverSize, char[] pBuffer, int nValue)
        {
            return djAmazonStoreCdCoverGet(nPlayer, nCoverSize, pBuffer, nValue);
        }
        public short AmazonStoreCdInfoCreate(short nPlayer, string strAmazonDeveloperCode)
        {
            return djAmazonStoreCdInfoCreate(nPlayer, strAmazonDeveloperCode);
        }
        public short AmazonStoreCdInfoGet(short nPlayer, short nInfo, char[] pBuffer, int nValue)
        {
            return djAmazonStoreCdInfoGet(nPlayer, nInfo, pBuffer, nValue);
        }
        public short AmazonStoreCdNavigateToUrl(short nPlayer)
        {
            return djAmazonStoreCdNavigateToUrl(nPlayer);
        }
        public short AmazonStoreCdTrackTitleGet(short nPlayer, short nTrackIndex, char[] pBuffer, int nValue)
        {
            return djAmazonStoreCdTrackTitleGet(nPlayer, nTrackIndex, pBuffer, nValue);
        }
        public short AnalyseFileSoundSilenceSync(string strPathname, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition, ref int nSoundDuration)
        {
            return djAnalyseFileSoundSilenceSync(strPathname, nThresholdInitial, nThresholdFinal, ref nInitialPosition, ref nFinalPosition, ref nSoundDuration);
        }
        public short AnalyseSoundBPM(short nPlayer)
        {
            return djAnalyseSoundBPM(nPlayer);
        }
        public short AnalyseSoundFilePeakForNormalizationSyncW(string strPathname, ref float fPeak)
        {
            return djAnalyseSoundFilePeakForNormalizationSyncW(strPathname, ref fPeak);
        }
        public short AnalyseSoundPeakForNormalization(short nPlayer)
        {
            return djAnalyseSoundPeakForNormalization(nPlayer);
        }
        public short AnalyseSoundPeakForNormalizationSync(short nPlayer, ref float fPeak)
        {
            return djAnalyseSoundPeakForNormalizationSync(nPlayer, ref fPeak);
        }
        public short AnalyseSoundSilence(short nPlayer, int nThresholdInitial, int nThresholdFinal)
        {
            return djAnalyseSoundSilence(nPlayer, nThresholdInitial, nThresholdFinal);
        }
        public short AnalyseSoundSilenceSync(short nPlayer, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition)
        {
            return djAnalyseSoundSilenceSync(nPlayer, nThresholdInitial, nThresholdFinal, ref nInitialPosition, ref nFinalPosition);
        }
        public uint AnalyzeFile(short nPlayer)
        {
            return djAnalyzeFile(nPlayer);
        }
        public void AudioExtensionAdd(string strExtension)
        {
            djAudioExtensionAdd(strExtension);
        }
        public short BassPluginStreamCreateFunc(string strPluginPathname, string strFuncName, short nType)
        {
            return djBassPluginStreamCreateFunc(strPluginPathname, strFuncName, nType);
        }
        public short BassStreamAttachToPlayer(short nPlayer, int hStream, string strPathname)
        {
            return djBassStreamAttachToPlayer(nPlayer, hStream, strPathname);
        }
        public short BeatsDetectionGetParams(short nPlayer, ref float fBandwidth, ref float fCenterFreq, ref float fBeatReleaseTime)
        {
            return djBeatsDetectionGetParams(nPlayer, ref fBandwidth, ref fCenterFreq, ref fBeatReleaseTime);
        }
        public int BeatsDetectionOfflineGetBeatPosition(short nPlayer, int nBeatIndex)
        {
            return djBeatsDetectionOfflineGetBeatPosition(nPlayer, nBeatIndex);
        }
        public int BeatsDetectionOfflineGetBeatsCount(short nPlayer)
        {
            return djBeatsDetectionOfflineGetBeatsCount(nPlayer);
        }
        public short BeatsDetectionOfflineRequest(short nPlayer)
        {
            return djBeatsDetectionOfflineRequest(nPlayer);
        }
        public short BeatsDetectionOfflineSetRange(short nPlayer, int nStartPosition, int nEndPosition)
        {
            return djBeatsDetectionOfflineSetRange(nPlayer, nStartPosition, nEndPosition);
        }
        public short BeatsDetectionRealTimeEnable(short nPlayer, bool bEnable)
        {
            return djBeatsDetectionRealTimeEnable(nPlayer, bEnable);
        }
        public short BeatsDetectionSetParams(short nPlayer, float fBandwidth, float fCenterFreq, float fBeatReleaseTime)
        {
            return djBeatsDetectionSetParams(nPlayer, fBandwidth, fCenterFreq, fBeatReleaseTime);
        }
        public short BPMGetDetectionType()
        {
            return djBPMGetDetectionType();
        }
        public short BPMSetDetectionType(short nType)
        {
            return djBPMSetDetectionType(nType);
        }
        public int CastingCreateFromLoopback(short nPlayer, short nDeviceIndex, string strServer, string strPassword, string strIcecastMountName, short nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, short nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels)
        {
            return djCastingCreateFromLoopback(nPlayer, nDeviceIndex, strServer, strPassword, strIcecastMountName, nEncodeFormat, strName, strURL, strGenre, strHeaders, strIcecastDescription, nEncodeMode, fEncodeValue, nResampleFrequency, nChannels);
        }
        public int CastingCreateFromPlayer(short nPlayer, string strServer, string strPassword, string strIcecastMountName, short nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, short nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels)
        {
            return djCastingCreateFromPlayer(nPlayer, strServer, strPassword, strIcecastMountName, nEncodeFormat, strName, strURL, strGenre, strHeaders, strIcecastDescription, nEncodeMode, fEncodeValue, nResampleFrequency, nChannels);
        }
        public int CastingCreateFromStreamMixer(short nPlayer, short nStreamMixerID, string strServer, string strPassword, string strIcecastMountName, short nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, short nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels)
        {
            return djCastingCreateFromStreamMixer(nPlayer, nStreamMixerID, strServer, strPassword, strIcecastMountName, nEncodeFormat, strName, strURL, strGenre, strHeaders, strIcecastDescription, nEncodeMode, fEncodeValue, nResampleFrequency, nChannels);
        }
        public short CastingGetXmlStatistics(int nCastingUniqueId, char[] szXmlBuffer, uint nBufferLength)
        {
            return djCastingGetXmlStatistics(nCastingUniqueId, szXmlBuffer, nBufferLength);
        }
        public int CastingGetXmlStatisticsLength(int nCastingUniqueId)
        {
            return djCastingGetXmlStatisticsLength(nCastingUniqueId);
        }
        public bool CastingIsActive(int nCastingUniqueId)
        {
            return djCastingIsActive(nCastingUniqueId);
        }
        public short CastingSetTitle(int nCastingUniqueId, string strTitle, string strURL)
        {
            return djCastingSetTitle(nCastingUniqueId, strTitle, strURL);
        }
        public short CastingShoutcast2SendMeta(int nCastingUniqueId, int nType, char[] pBuffer, uint nBufferLength)
        {
            return djCastingShoutcast2SendMeta(nCastingUniqueId, nType, pBuffer, nBufferLength);
        }
        public short CastingShoutcast2SendMeta(int nCastingUniqueId, int nType, IntPtr pBuffer, uint nBufferLength)
        {
            return djCastingShoutcast2SendMeta(nCastingUniqueId, nType, pBuffer, nBufferLength);
        }
        public short CastingShoutcast2SendMetaString(int nCastingUniqueId, int nType, string strMetadata)
        {
            return djCastingShoutcast2SendMetaString(nCastingUniqueId, nType, strMetadata);
        }
        public short CastingStart(int nCastingUniqueId)
        {
            return djCastingStart(nCastingUniqueId);
        }
        public short CastingStop(int nCastingUniqueId)
        {
            return djCastingStop(nCastingUniqueId);
        }
        public int CastingWmaConnectedIPGetCount(int nCastingUniqueId)
        {
            return djCastingWmaConnectedIPGetCount(nCastingUniqueId);
        }
        public int CastingWmaConnectedIPGetDesc(int nCastingUniqueId, int nIndexIP, char[] pBuffer, int nValue)
        {
            return djCastingWmaConnectedIPGetDesc(nCastingUniqueId, nIndexIP, pBuffer, nValue);
        }
        public short CastingWmaGetInfo(int nCastingUniqueId, ref int nConnectedClients, ref int nOutputPort)
        {
            return djCastingWmaGetInfo(nCastingUniqueId, ref nConnectedClients, ref nOutputPort);
        }
        public int CastingWmaNetOpenForPlayer(short nPlayer, string strOutputPort, int nMaxClients, int nBitrate)
        {
            return djCastingWmaNetOpenForPlayer(nPlayer, strOutputPort, nMaxClients, nBitrate);
        }
        public int CastingWmaNetOpenForStreamMixer(short nPlayer, short nStreamMixerID, string strOutputPort, int nMaxClients, int nBitrate)
        {
            return djCastingWmaNetOpenForStreamMixer(nPlayer, nStreamMixerID, strOutputPort, nMaxClients, nBitrate);
        }
        public int CastingWmaNetOpenFromLoopback(short nPlayer, short nDeviceIndex, string strOutputPort, int nMaxClients, int nBitrate)
        {
            return djCastingWmaNetOpenFromLoopback(nPlayer, nDeviceIndex, strOutputPort, nMaxClients, nBitrate);
        }
        public int CastingWmaPubOpenForPlayer(short nPlayer, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate)
        {
            return djCastingWmaPubOpenForPlayer(nPlayer, strUrlPublishingPoint, strUsername, strPassword, nBitrate);
        }
        public int CastingWmaPubOpenForStreamMixer(short nPlayer, short nStreamMixerID, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate)
        {
            return djCastingWmaPubOpenForStreamMixer(nPlayer, nStreamMixerID, strUrlPublishingPoint, strUsername, strPassword, nBitrate);
        }
        public int CastingWmaPubOpenFromLoopback(short nPlayer, short nDeviceIndex, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate)
        {
            return djCastingWmaPubOpenFromLoopback(nPlayer, nDeviceIndex, strUrlPublishingPoint, strUsername, strPassword, nBitrate);
        }
        public short CastingWmaSetTag(int nCastingUniqueId, string strTagName, string strTagText)
        {
            return djCastingWmaSetTag(nCastingUniqueId, strTagName, strTagText);
        }
        public uint CDDBGetCdAlbumInfoUtf8DotNet(short nCdDriveIndex, short nInfo, char[] nBuffer, ref uint nSizeOfBuffer)
        {
            return djCDDBGetCdAlbumInfoUtf8DotNet(nCdDriveIndex, nInfo, nBuffer, ref nSizeOfBuffer);
        }
        public uint CDDBGetCdTrackTitleUtf8DotNet(short nCdDriveIndex, short nTrackIndex, char[] nBuffer, ref uint nSizeOfBuffer)
        {
            return djCDDBGetCdTrackTitleUtf8DotNet(nCdDriveIndex, nTrackIndex, nBuffer, ref nSizeOfBuffer);
        }
        public uint CDDBGetServerNameDotNet(short nServerIndex, char[] pBuffer, int nSize)
        {
            return djCDDBGetServerNameDotNet(nServerIndex, pBuffer, nSize);
        }
        public short CDDBRequestAlbumInfo(short nCdDriveIndex, int nValue, short nServerIndex)
        {
            return djCDDBRequestAlbumInfo(nCdDriveIndex, nValue, nServerIndex);
        }
        public short CDDBRequestServersList(int nValue)
        {
            return djCDDBRequestServersList(nValue);
        }
        public void CDDBSetProxyDetails(string strHost, int nPort, string strUsername, string strPassword)
        {
            djCDDBSetProxyDetails(strHost, nPort, strUsername, strPassword);
        }
        public short CdNavigateToPurchasePage()
        {
            return djCdNavigateToPurchasePage();
        }
        public int CdRequestAlbumCoverSync(string strArtist, string strAlbum, string strReserved, short nCoverSize, char[] pBuffer, int nSize)
        {
            return djCdRequestAlbumCoverSync(strArtist, strAlbum, strReserved, nCoverSize, pBuffer, nSize);
        }
        public short CdRequestAlbumInfo(int nValue, string strArtist, string strAlbum, string strReserved)
        {
            return djCdRequestAlbumInfo(nValue, strArtist, strAlbum, strReserved);
        }
        public short ChangeOutputDevice(short nPlayer, short nOutputIndex)
        {
            return djChangeOutputDevice(nPlayer, nOutputIndex);
        }
        public short ChangeOutputSpeaker(short nPlayer, short nSpeaker)
        {
            return djChangeOutputSpeaker(nPlayer, nSpeaker);
        }
        public bool CheckOutput(short nOutput0)
        {
            return djCheckOutput(nOutput0);
        }
        public short CloseSound(short nPlayer)
        {
            return djCloseSound(nPlayer);
        }
        public void ConsoleWait(int nWaitTimeMs)
        {
            djConsoleWait(nWaitTimeMs);
        }
        public void ContainerIsWinService()
        {
            djContainerIsWinService();
        }
        public short CopyMemoryExportedWav(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djCopyMemoryExportedWav(nPlayer, pBuffer, nBufferLength);
        }
        public short CopyMemoryExportedWav(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djCopyMemoryExportedWav(nPlayer, pBuffer, nBufferLength);
        }
        public short CreateFeedback(short nPlayerID, int nValue, int nValue2)
        {
            return djCreateFeedback(nPlayerID, nValue, nValue2);
        }
        public short CreateFeedbackEx(short nFaderID, short nType, int hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djCreateFeedbackEx(nFaderID, nType, hWndParent, nLeft, nTop, nWidth, nHeight);
        }
        public short CreateSoundFromPCMBuffer(short nPlayer, WAVEFORMATEX_DLL dllFormat, byte[] pBuffer, int nBufferLength, bool bRoundBuffer)
        {
            return djCreateSoundFromPCMBuffer(nPlayer, dllFormat, pBuffer, nBufferLength, bRoundBuffer);
        }
        public short CreateSoundFromPCMBuffer(short nPlayer, WAVEFORMATEX_DLL dllFormat, IntPtr pBuffer, int nBufferLength, bool bRoundBuffer)
        {
            return djCreateSoundFromPCMBuffer(nPlayer, dllFormat, pBuffer, nBufferLength, bRoundBuffer);
        }
        public short CuePointsAdd(short nPlayer, string strCuePointName, int nCuePointPos)
        {
            return djCuePointsAdd(nPlayer, strCuePointName, nCuePointPos);
        }
        public short CuePointsEnable(short nPlayer, string strCuePointName, bool bEnable)
        {
            return djCuePointsEnable(nPlayer, strCuePointName, bEnable);
        }
        public int CuePointsGetCount(short nPlayer)
        {
            return djCuePointsGetCount(nPlayer);
        }
        public int CuePointsGetNameByPos(short nPlayer, int nIndex, char[] pBuffer, int nSize)
        {
            return djCuePointsGetNameByPos(nPlayer, nIndex, pBuffer, nSize);
        }
        public int CuePointsGetPos(short nPlayer, string strCuePointName)
        {
            return djCuePointsGetPos(nPlayer, strCuePointName);
        }
        public short CuePointsIsEnabled(short nPlayer, string strCuePointName)
        {
            return djCuePointsIsEnabled(nPlayer, strCuePointName);
        }
        public short CuePointsLoadFromBuffer(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djCuePointsLoadFromBuffer(nPlayer, pBuffer, nBufferLength);
        }
        public short CuePointsLoadFromFile(short nPlayer, string strPathname)
        {
            return djCuePointsLoadFromFile(nPlayer, strPathname);
        }
        public short CuePointsRemove(short nPlayer, string strCuePointName)
        {
            return djCuePointsRemove(nPlayer, strCuePointName);
        }
        public short CuePointsSaveToBuffer(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djCuePointsSaveToBuffer(nPlayer, pBuffer, nBufferLength);
        }
        public short CuePointsSaveToBufferGetLength(short nPlayer, ref int nBufferLength)
        {
            return djCuePointsSaveToBufferGetLength(nPlayer, ref nBufferLength);
        }
        public short CuePointsSaveToFile(short nPlayer, string strPathname)
        {
            return djCuePointsSaveToFile(nPlayer, strPathname);
        }
        public short CuePointsSetPos(short nPlayer, string strCuePointName, int nCuePointPos)
        {
            return djCuePointsSetPos(nPlayer, strCuePointName, nCuePointPos);
        }
        public void DotNetExit()
        {
            djDotNetExit();
        }
        public short DotNetGetMaxPlayers()
        {
            return djDotNetGetMaxPlayers();
        }
        public void DotNetInit(string szTrustedMarket)
        {
            djDotNetInit(szTrustedMarket);
        }
        public void EnableAutoEqualiz(bool bEnableAutoEqualiz)
        {
            djEnableAutoEqualiz(bEnableAutoEqualiz);
        }
        public void EnableCdMonitor(bool bEnable)
        {
            djEnableCdMonitor(bEnable);
        }
        public void EnableCdTracksPrebuff(bool bEnable)
        {
            djEnableCdTracksPrebuff(bEnable);
        }
        public short EnableDcOffsetRemovalOnPlayer(short nPlayer, bool bEnable)
        {
            return djEnableDcOffsetRemovalOnPlayer(nPlayer, bEnable);
        }
        public bool EnableFloatingPointQuality(bool bEnable)
        {
            return djEnableFloatingPointQuality(bEnable);
        }
        public short EnableHwMixing(short nPlayer, bool bEnable)
        {
            return djEnableHwMixing(nPlayer, bEnable);
        }
        public void EnableInternalEncoders(bool bValue)
        {
            djEnableInternalEncoders(bValue);
        }
        public short EnableLoop(short nPlayer, int nFromPosition, int nToPosition, int nLoopCount)
        {
            return djEnableLoop(nPlayer, nFromPosition, nToPosition, nLoopCount);
        }
        public short EnableNormalizationOnPlayer(short nPlayer, bool bEnable, float fTargetLevelPerc, float fBelowLevelPerc, float fAboveLevelPerc)
        {
            return djEnableNormalizationOnPlayer(nPlayer, bEnable, fTargetLevelPerc, fBelowLevelPerc, fAboveLevelPerc);
        }
        public short ExportSoundToWav(short nPlayer, string strPathname, int nStartPosInMs, int nFinalPosInMs)
        {
            return djExportSoundToWav(nPlayer, strPathname, nStartPosInMs, nFinalPosInMs);
        }
        public short FfdShowDecoderGet(string strVideoFormat, ref short nDecoder)
        {
            return djFfdShowDecoderGet(strVideoFormat, ref nDecoder);
        }
        public short FfdShowDecoderSet(string strVideoFormat, short nDecoder)
        {
            return djFfdShowDecoderSet(strVideoFormat, nDecoder);
        }
        public bool FfdShowIsAvailable()
        {
            return djFfdShowIsAvailable();
        }
        public short FilterApply(short nPlayer, short nFilterName, short nFilterType, float fFrequency1, float fFrequency2, float nF, float fTransitionTime)
        {
            return djFilterApply(nPlayer, nFilterName, nFilterType, fFrequency1, fFrequency2, nF, fTransitionTime);
        }
        public short FilterReset(short nPlayer)
        {
            return djFilterReset(nPlayer);
        }
        public short FilterVocalRemoverApply(short nPlayer, short nVoiceAttenuation, short nSoundGain, int nCutoffFrequency)
        {
            return djFilterVocalRemoverApply(nPlayer, nVoiceAttenuation, nSoundGain, nCutoffFrequency);
        }
        public short FilterVocalRemoverReset(short nPlayer)
        {
            return djFilterVocalRemoverReset(nPlayer);
        }
        public short ForceSpeakersAssignment(short nOutputIndex)
        {
            return djForceSpeakersAssignment(nOutputIndex);
        }
        public short ForwardSound(short nPlayer)
        {
            return djForwardSound(nPlayer);
        }
        public void FreeMemoryExportedWav(short nPlayer)
        {
            djFreeMemoryExportedWav(nPlayer);
        }
        public short GetBassModule(short nModule, ref int hModule)
        {
            return djGetBassModule(nModule, ref hModule);
        }
        public short GetBassStream(short nPlayer, ref int hStream)
        {
            return djGetBassStream(nPlayer, ref hStream);
        }
        public uint GetCdCoverPictureFileDotNet(short nCdDriveIndex, short nCoverSize, char[] pBuffer, int nSize)
        {
            return djGetCdCoverPictureFileDotNet(nCdDriveIndex, nCoverSize, pBuffer, nSize);
        }
        public uint GetCdCoverPictureURLDotNet(short nCdDriveIndex, short nCoverSize, char[] pBuffer, int nSize)
        {
            return djGetCdCoverPictureURLDotNet(nCdDriveIndex, nCoverSize, pBuffer, nSize);
        }
        public uint GetCdDriveDescDotNet(short nDriveIndex, char[] pBuffer, int nValue)
        {
            return djGetCdDriveDescDotNet(nDriveIndex, pBuffer, nValue);
        }
        public uint GetCdDriveLetterDotNet(short nDriveIndex, char[] pBuffer, int nValue)
        {
            return djGetCdDriveLetterDotNet(nDriveIndex, pBuffer, nValue);
        }
        public short GetCdDrivesCount()
        {
            return djGetCdDrivesCount();
        }
        public uint GetCdIdentificationDotNet(short nDriveIndex, short nIdentType, char[] pBuffer, int nValue)
        {
            return djGetCdIdentificationDotNet(nDriveIndex, nIdentType, pBuffer, nValue);
        }
        public short GetCdNumTracks(short nDriveIndex)
        {
            return djGetCdNumTracks(nDriveIndex);
        }
        public short GetCdStatus(short nDriveIndex)
        {
            return djGetCdStatus(nDriveIndex);
        }
        public int GetCdTrackDuration(short nDriveIndex, short nTrackIndex)
        {
            return djGetCdTrackDuration(nDriveIndex, nTrackIndex);
        }
        public uint GetCdTrackPathnameDotNet(short nDriveIndex, short nTrackIndex, char[] pBuffer, int nValue)
        {
            return djGetCdTrackPathnameDotNet(nDriveIndex, nTrackIndex, pBuffer, nValue);
        }
        public void GetConfigFaderDisplay(short nFaderIndex, FADER_DISPLAY_DESC config)
        {
            djGetConfigFaderDisplay(nFaderIndex, config);
        }
        public void GetConfigOscilloscope(short nPlayer, OSCILL_PARAMS_DESC config)
        {
            djGetConfigOscilloscope(nPlayer, config);
        }
        public void GetConfigSpectrum(short nPlayer, SPECTR_PARAMS_DESC config)
        {
            djGetConfigSpectrum(nPlayer, config);
        }
        public void GetConfigVuMeter(short nPlayer, VU_PARAMS_DESC config)
        {
            djGetConfigVuMeter(nPlayer, config);
        }
        public void GetConfigWaveform(short nPlayer, WAVEFORM_DISPLAY_DESC config)
        {
            djGetConfigWaveform(nPlayer, config);
        }
        public float GetCurrentPercentage(short nPlayer)
        {
            return djGetCurrentPercentage(nPlayer);
        }
        public int GetCurrentPos(short nPlayer)
        {
            return djGetCurrentPos(nPlayer);
        }
        public int GetCurrentPosRatio(short nPlayer)
        {
            return djGetCurrentPosRatio(nPlayer);
        }
        public uint GetCurrentPosRatioString(short nPlayer, bool bShowHour, bool bShowMs, char[] pBuffer, int nValue)
        {
            return djGetCurrentPosRatioString(nPlayer, bShowHour, bShowMs, pBuffer, nValue);
        }
        public uint GetCurrentPosString(short nPlayer, bool bShowHour, bool bShowMs, char[] pBuffer, uint pBuffer2)
        {
            return djGetCurrentPosString(nPlayer, bShowHour, bShowMs, pBuffer, pBuffer2);
        }
        public short GetEAXEffectParameters(EAX_PARAMS_DESC eaxDesc)
        {
            return djGetEAXEffectParameters(eaxDesc);
        }
        public short GetEAXEffectWetDryMix(short nPlayer, ref float fWetDryMixRatio)
        {
            return djGetEAXEffectWetDryMix(nPlayer, ref fWetDryMixRatio);
        }
        public int GetEncodeModeDescDotNet(int nValue, short nEncodeModeIndex, char[] str_result, int nValue2)
        {
            return djGetEncodeModeDescDotNet(nValue, nEncodeModeIndex, str_result, nValue2);
        }
        public short GetEncodeModesCount(int nValue)
        {
            return djGetEncodeModesCount(nValue);
        }
        public int GetEncodingMp3Bitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex)
        {
            return djGetEncodingMp3Bitrate(nInputDevice, nFormatIndex, nBitrateIndex);
        }
        public int GetEncodingMp3BitrateEx(int nFrequency, short nBitrateIndex)
        {
            return djGetEncodingMp3BitrateEx(nFrequency, nBitrateIndex);
        }
        public short GetEncodingMp3BitratesCount(short nInputDevice, short nFormatIndex)
        {
            return djGetEncodingMp3BitratesCount(nInputDevice, nFormatIndex);
        }
        public short GetEncodingMp3BitratesCountEx(int nFrequency)
        {
            return djGetEncodingMp3BitratesCountEx(nFrequency);
        }
        public int GetEncodingWmaBitrateEx(int nFrequency, short nChannels, short nIndexBitrate)
        {
            return djGetEncodingWmaBitrateEx(nFrequency, nChannels, nIndexBitrate);
        }
        public short GetEncodingWmaBitratesCountEx(int nFrequency, short nChannels)
        {
            return djGetEncodingWmaBitratesCountEx(nFrequency, nChannels);
        }
        public void GetFaderConfigDotNet(short nFaderIndex, FADER_DESC config)
        {
            djGetFaderConfigDotNet(nFaderIndex, config);
        }
        public short GetFadersCount()
        {
            return djGetFadersCount();
        }
        public int GetFileNumericInfo(short nPlayer, int nCommand)
        {
            return djGetFileNumericInfo(nPlayer, nCommand);
        }
        public void GetFileStringInfoDotNet(short nPlayer, int nCommand, char[] pBuffer, int nValue)
        {
            djGetFileStringInfoDotNet(nPlayer, nCommand, pBuffer, nValue);
        }
        public uint GetFileTagField(short nPlayer, short nField, char[] pBuffer, int nValue)
        {
            return djGetFileTagField(nPlayer, nField, pBuffer, nValue);
        }
        public int GetFileType(short nPlayer)
        {
            return djGetFileType(nPlayer);
        }
        public short GetFirstFreePlayerPos(short nTotalPlayers)
        {
            return djGetFirstFreePlayerPos(nTotalPlayers);
        }
        public uint GetFormattedSoundDurationForMix(short nPlayer, char[] pBuffer, uint pBuffer2)
        {
            return djGetFormattedSoundDurationForMix(nPlayer, pBuffer, pBuffer2);
        }
        public uint GetFormattedSoundFileDuration(string strPathname, char[] pBuffer, int nSize)
        {
            return djGetFormattedSoundFileDuration(strPathname, pBuffer, nSize);
        }
        public uint GetFormattedSoundOriginalDuration(short nPlayer, char[] pBuffer, uint pBuffer2)
        {
            return djGetFormattedSoundOriginalDuration(nPlayer, pBuffer, pBuffer2);
        }
        public int GetFormattedTimeFloat(double fTimeInMs, char[] pBuffer, int pBuffer2, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, short nNumberOfMsDigits)
        {
            return djGetFormattedTimeFloat(fTimeInMs, pBuffer, pBuffer2, bShowHour, bShowMs, strHourSeparator, strMsSeparator, nNumberOfMsDigits);
        }
        public short GetForwRewGranularity(short nPlayer, ref float fGranularity)
        {
            return djGetForwRewGranularity(nPlayer, ref fGranularity);
        }
        public void GetInitInfo(int nValue, string strValue)
        {
            djGetInitInfo(nValue, strValue);
        }
        public void GetInternetBufferLength(ref int nBufferlengthInMs)
        {
            djGetInternetBufferLength(ref nBufferlengthInMs);
        }
        public short GetLastError()
        {
            return djGetLastError();
        }
        public uint GetLoadedSoundFileDotNet(short nPlayer, char[] pBuffer, int nSize)
        {
            return djGetLoadedSoundFileDotNet(nPlayer, pBuffer, nSize);
        }
        public uint GetMixerDescDotNet(short nMixerIndex, char[] pBuffer, int nValue)
        {
            return djGetMixerDescDotNet(nMixerIndex, pBuffer, nValue);
        }
        public int GetMixersCount()
        {
            return djGetMixersCount();
        }
        public int GetMp3BitrateType(short nPlayer)
        {
            return djGetMp3BitrateType(nPlayer);
        }
        public short GetMp3Tag2DataDotNet(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djGetMp3Tag2DataDotNet(nPlayer, pBuffer, nBufferLength);
        }
        public short GetMp3Tag2DataDotNet(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djGetMp3Tag2DataDotNet(nPlayer, pBuffer, nBufferLength);
        }
        public int GetMp3Tag2Size(short nPlayer)
        {
            return djGetMp3Tag2Size(nPlayer);
        }
        public uint GetOutputDescDotNet(short nOutputIndex, char[] pBuffer, int nValue)
        {
            return djGetOutputDescDotNet(nOutputIndex, pBuffer, nValue);
        }
        public short GetOutputDevice(short nPlayer)
        {
            return djGetOutputDevice(nPlayer);
        }
        public short GetOutputDeviceDriverType(short nOutputIndex)
        {
            return djGetOutputDeviceDriverType(nOutputIndex);
        }
        public short GetOutputDeviceLatency(short nOutputIndex)
        {
            return djGetOutputDeviceLatency(nOutputIndex);
        }
        public short GetOutputDeviceMinBufferLength(short nOutputIndex)
        {
            return djGetOutputDeviceMinBufferLength(nOutputIndex);
        }
        public int GetOutputsCount()
        {
            return djGetOutputsCount();
        }
        public short GetOutputSpeaker(short nPlayer)
        {
            return djGetOutputSpeaker(nPlayer);
        }
        public short GetOutputSpeakersConfig(short nOutputIndex)
        {
            return djGetOutputSpeakersConfig(nOutputIndex);
        }
        public short GetOutputSpeakersCount(short nOutputIndex)
        {
            return djGetOutputSpeakersCount(nOutputIndex);
        }
        public uint GetOutputUniqueIDDotNet(short nOutputIndex, char[] pBuffer, int nValue)
        {
            return djGetOutputUniqueIDDotNet(nOutputIndex, pBuffer, nValue);
        }
        public int GetPlayerBalanceFloat(short nPlayer, ref float fValue)
        {
            return djGetPlayerBalanceFloat(nPlayer, ref fValue);
        }
        public short GetPlayerSpeakersCount(short nPlayer)
        {
            return djGetPlayerSpeakersCount(nPlayer);
        }
        public float GetPlayerVolumeDS(short nPlayer, short nScaleType)
        {
            return djGetPlayerVolumeDS(nPlayer, nScaleType);
        }
        public short GetPlayerVolumeEx(short nPlayer, ref float fValue, short nScaleType)
        {
            return djGetPlayerVolumeEx(nPlayer, ref fValue, nScaleType);
        }
        public int GetSampleRate(short nPlayer)
        {
            return djGetSampleRate(nPlayer);
        }
        public int GetSoundDurationForMix(short nPlayer)
        {
            return djGetSoundDurationForMix(nPlayer);
        }
        public int GetSoundFileDuration(string strPathname)
        {
            return djGetSoundFileDuration(strPathname);
        }
        public int GetSoundLyrics(short nPlayer, char[] pBuffer, int nValue)
        {
            return djGetSoundLyrics(nPlayer, pBuffer, nValue);
        }
        public int GetSoundOriginalDuration(short nPlayer)
        {
            return djGetSoundOriginalDuration(nPlayer);
        }
        public short GetSpectrumTable(short nPlayer, short[] tableValues, uint nTableLength)
        {
            return djGetSpectrumTable(nPlayer, tableValues, nTableLength);
        }
        public short GetSpectrumTable(short nPlayer, IntPtr tableValues, uint nTableLength)
        {
            return djGetSpectrumTable(nPlayer, tableValues, nTableLength);
        }
        public int GetStatus(short nPlayer)
        {
            return djGetStatus(nPlayer);
        }
        public uint GetTagStringDotNet(short nPlayer, short nTagType, short nStringIndex, char[] pBuffer, int nValue)
        {
            return djGetTagStringDotNet(nPlayer, nTagType, nStringIndex, pBuffer, nValue);
        }
        public string GetVersion()
        {
            return djGetVersion();
        }
        public short GetWavChunkBinaryInfoDotNet(short nPlayer, short nInfoField, byte[] pBuffer, uint nBufferLength)
        {
            return djGetWavChunkBinaryInfoDotNet(nPlayer, nInfoField, pBuffer, nBufferLength);
        }
        public short GetWavChunkBinaryInfoDotNet(short nPlayer, short nInfoField, IntPtr pBuffer, uint nBufferLength)
        {
            return djGetWavChunkBinaryInfoDotNet(nPlayer, nInfoField, pBuffer, nBufferLength);
        }
        public int GetWavChunkNumericInfo(short nPlayer, short nInfoField)
        {
            return djGetWavChunkNumericInfo(nPlayer, nInfoField);
        }
        public int GetWavChunkStringInfoDotNet(short nPlayer, short nInfoField, char[] pBuffer, int nValue)
        {
            return djGetWavChunkStringInfoDotNet(nPlayer, nInfoField, pBuffer, nValue);
        }
        public IntPtr GraphicBarCreate(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor)
        {
            return djGraphicBarCreate(hWndParent, nLeft, nTop, nWidth, nHeight, colorParentBackColor);
        }
        public short GraphicBarDestroy(IntPtr hWndGraphicBar)
        {
            return djGraphicBarDestroy(hWndGraphicBar);
        }
        public short GraphicBarGetRange(IntPtr hWndGraphicBar, ref int nMinValue, ref int nMaxValue)
        {
            return djGraphicBarGetRange(hWndGraphicBar, ref nMinValue, ref nMaxValue);
        }
        public short GraphicBarGetSettings(IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS_DLL settings)
        {
            return djGraphicBarGetSettings(hWndGraphicBar, ref settings);
        }
        public short GraphicBarGetValue(IntPtr hWndGraphicBar, ref int nValue)
        {
            return djGraphicBarGetValue(hWndGraphicBar, ref nValue);
        }
        public short GraphicBarMove(IntPtr hWndGraphicBar, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djGraphicBarMove(hWndGraphicBar, nLeft, nTop, nWidth, nHeight);
        }
        public short GraphicBarRefresh(IntPtr hWndGraphicBar)
        {
            return djGraphicBarRefresh(hWndGraphicBar);
        }
        public short GraphicBarSetFlatBorder(IntPtr hWndGraphicBar, int nWidth, int color)
        {
            return djGraphicBarSetFlatBorder(hWndGraphicBar, nWidth, color);
        }
        public short GraphicBarSetRange(IntPtr hWndGraphicBar, int nMinValue, int nMaxValue)
        {
            return djGraphicBarSetRange(hWndGraphicBar, nMinValue, nMaxValue);
        }
        public short GraphicBarSetSettings(IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS_DLL settings)
        {
            return djGraphicBarSetSettings(hWndGraphicBar, ref settings);
        }
        public short GraphicBarSetValue(IntPtr hWndGraphicBar, int nValue)
        {
            return djGraphicBarSetValue(hWndGraphicBar, nValue);
        }
        public short GraphicBarShow(IntPtr hWndGraphicBar, bool bShow)
        {
            return djGraphicBarShow(hWndGraphicBar, bShow);
        }
        public short InitDriverType(short nDriverType)
        {
            return djInitDriverType(nDriverType);
        }
        public void InitOutputsEx(int nValue, int nValue2, short nBufferLength)
        {
            djInitOutputsEx(nValue, nValue2, nBufferLength);
        }
        public short InternetSettingsGet(short nSetting, ref int nSettingValue)
        {
            return djInternetSettingsGet(nSetting, ref nSettingValue);
        }
        public short InternetSettingsSet(short nSetting, int nSettingValue)
        {
            return djInternetSettingsSet(nSetting, nSettingValue);
        }
        public int IsDirectShowLoadedFile(short nPlayer)
        {
            return djIsDirectShowLoadedFile(nPlayer);
        }
        public bool IsDX8Available(int nValue)
        {
            return djIsDX8Available(nValue);
        }
        public bool IsEaxAvailable(short nPlayer)
        {
            return djIsEaxAvailable(nPlayer);
        }
        public bool IsEaxAvailableOnOutput(short nOutputIndex)
        {
            return djIsEaxAvailableOnOutput(nOutputIndex);
        }
        public uint IsFromInternet(short nPlayer)
        {
            return djIsFromInternet(nPlayer);
        }
        public bool IsHwMixingSupported(short nPlayer)
        {
            return djIsHwMixingSupported(nPlayer);
        }
        public uint IsShoutcast(short nPlayer)
        {
            return djIsShoutcast(nPlayer);
        }
        public short IsTagAvailable(short nPlayer, short nTagType)
        {
            return djIsTagAvailable(nPlayer, nTagType);
        }
        public short IsWavChunkAvailable(short nPlayer, string strChunkId)
        {
            return djIsWavChunkAvailable(nPlayer, strChunkId);
        }
        public bool IsWmaAvailable()
        {
            return djIsWmaAvailable();
        }
        public short LoadEncryptedSound(short nPlayer, string strPathname, string strDecriptionKey)
        {
            return djLoadEncryptedSound(nPlayer, strPathname, strDecriptionKey);
        }
        public short LoadEncryptedSoundForMixing(short nPlayer, string strPathname, string strDecriptionKey)
        {
            return djLoadEncryptedSoundForMixing(nPlayer, strPathname, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemory(short nPlayer, byte[] pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemory(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemory(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemoryForMixing(short nPlayer, byte[] pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemoryForMixing(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemoryForMixing(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemorySync(short nPlayer, byte[] pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemorySync(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemorySync(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemorySync(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemorySyncForMixing(short nPlayer, byte[] pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemorySyncForMixing(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundFromMemorySyncForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength, string strDecriptionKey)
        {
            return djLoadEncryptedSoundFromMemorySyncForMixing(nPlayer, pBuffer, nBufferLength, strDecriptionKey);
        }
        public short LoadEncryptedSoundSync(short nPlayer, string strPathname, string strDecriptionKey)
        {
            return djLoadEncryptedSoundSync(nPlayer, strPathname, strDecriptionKey);
        }
        public short LoadEncryptedSoundSyncForMixing(short nPlayer, string strPathname, string strDecriptionKey)
        {
            return djLoadEncryptedSoundSyncForMixing(nPlayer, strPathname, strDecriptionKey);
        }
        public short LoadInternetStream(short nPlayer, string strURL)
        {
            return djLoadInternetStream(nPlayer, strURL);
        }
        public short LoadInternetStreamWithFormat(short nPlayer, string strURL, short nFormat)
        {
            return djLoadInternetStreamWithFormat(nPlayer, strURL, nFormat);
        }
        public short LoadSound(short nPlayer, string strPathname)
        {
            return djLoadSound(nPlayer, strPathname);
        }
        public short LoadSoundFast(short nPlayer, string strPathname)
        {
            return djLoadSoundFast(nPlayer, strPathname);
        }
        public short LoadSoundFastForMixing(short nPlayer, string strPathname)
        {
            return djLoadSoundFastForMixing(nPlayer, strPathname);
        }
        public short LoadSoundFastFromMemory(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djLoadSoundFastFromMemory(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFastFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djLoadSoundFastFromMemory(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFastFromMemoryForMixing(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djLoadSoundFastFromMemoryForMixing(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFastFromMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djLoadSoundFastFromMemoryForMixing(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFastFromZipW(short nPlayer, string strZipPathname, string szPassword, string szEntryName, bool bEnableMixingFeatures, bool bFailOnLowMemory)
        {
            return djLoadSoundFastFromZipW(nPlayer, strZipPathname, szPassword, szEntryName, bEnableMixingFeatures, bFailOnLowMemory);
        }
        public short LoadSoundForMixing(short nPlayer, string strPathname)
        {
            return djLoadSoundForMixing(nPlayer, strPathname);
        }
        public short LoadSoundFromEditingSession(short nPlayer, int hWndEditorCtrl)
        {
            return djLoadSoundFromEditingSession(nPlayer, hWndEditorCtrl);
        }
        public short LoadSoundFromMemory(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djLoadSoundFromMemory(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djLoadSoundFromMemory(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFromMemoryForMixing(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djLoadSoundFromMemoryForMixing(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFromMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djLoadSoundFromMemoryForMixing(nPlayer, pBuffer, nBufferLength);
        }
        public short LoadSoundFromMemorySync(short nPlayer, byte[] pBuffer, int nBufferLength, bool bEnableMixingFeatures)
        {
            return djLoadSoundFromMemorySync(nPlayer, pBuffer, nBufferLength, bEnableMixingFeatures);
        }
        public short LoadSoundFromMemorySync(short nPlayer, IntPtr pBuffer, int nBufferLength, bool bEnableMixingFeatures)
        {
            return djLoadSoundFromMemorySync(nPlayer, pBuffer, nBufferLength, bEnableMixingFeatures);
        }
        public short LoadSoundFromRawFile(short nPlayer, string strPathname, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            return djLoadSoundFromRawFile(nPlayer, strPathname, nEncodeMode, bIsBigEndian, nFrequency, nChannels);
        }
        public short LoadSoundFromRawFileForMixing(short nPlayer, string strPathname, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            return djLoadSoundFromRawFileForMixing(nPlayer, strPathname, nEncodeMode, bIsBigEndian, nFrequency, nChannels);
        }
        public short LoadSoundFromRawMemory(short nPlayer, byte[] pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            return djLoadSoundFromRawMemory(nPlayer, pBuffer, nBufferLength, nEncodeMode, bIsBigEndian, nFrequency, nChannels);
        }
        public short LoadSoundFromRawMemory(short nPlayer, IntPtr pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            return djLoadSoundFromRawMemory(nPlayer, pBuffer, nBufferLength, nEncodeMode, bIsBigEndian, nFrequency, nChannels);
        }
        public short LoadSoundFromRawMemoryForMixing(short nPlayer, byte[] pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            return djLoadSoundFromRawMemoryForMixing(nPlayer, pBuffer, nBufferLength, nEncodeMode, bIsBigEndian, nFrequency, nChannels);
        }
        public short LoadSoundFromRawMemoryForMixing(short nPlayer, IntPtr pBuffer, int nBufferLength, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            return djLoadSoundFromRawMemoryForMixing(nPlayer, pBuffer, nBufferLength, nEncodeMode, bIsBigEndian, nFrequency, nChannels);
        }
        public short LoadSoundFromRecordingSession(short nPlayer, int hWndRecorderCtrl)
        {
            return djLoadSoundFromRecordingSession(nPlayer, hWndRecorderCtrl);
        }
        public short LoadSoundFromUrl(short nPlayer, string strURL, short nFormat, int nOffsetInSizePerc)
        {
            return djLoadSoundFromUrl(nPlayer, strURL, nFormat, nOffsetInSizePerc);
        }
        public short LoadSoundFromZipSyncW(short nPlayer, string strZipPathname, string szPassword, string szEntryName, bool bEnableMixingFeatures, bool bFailOnLowMemory)
        {
            return djLoadSoundFromZipSyncW(nPlayer, strZipPathname, szPassword, szEntryName, bEnableMixingFeatures, bFailOnLowMemory);
        }
        public short LoadSoundFromZipW(short nPlayer, string strZipPathname, string szPassword, string szEntryName, bool bEnableMixingFeatures, bool bFailOnLowMemory)
        {
            return djLoadSoundFromZipW(nPlayer, strZipPathname, szPassword, szEntryName, bEnableMixingFeatures, bFailOnLowMemory);
        }
        public short LoadSoundInMono(short nPlayer, string strPathname)
        {
            return djLoadSoundInMono(nPlayer, strPathname);
        }
        public short LoadSoundInMonoFast(short nPlayer, string strPathname)
        {
            return djLoadSoundInMonoFast(nPlayer, strPathname);
        }
        public short LoadSoundInMonoFastForMixing(short nPlayer, string strPathname)
        {
            return djLoadSoundInMonoFastForMixing(nPlayer, strPathname);
        }
        public short LoadSoundInMonoForMixing(short nPlayer, string strPathname)
        {
            return djLoadSoundInMonoForMixing(nPlayer, strPathname);
        }
        public short LoadSoundSync(short nPlayer, string strPathname)
        {
            return djLoadSoundSync(nPlayer, strPathname);
        }
        public short LoadSoundSyncForMixing(short nPlayer, string strPathname)
        {
            return djLoadSoundSyncForMixing(nPlayer, strPathname);
        }
        public short LoadTrackFromCdForMixing(short nPlayer, short nDriveIndex, short nTrackIndex)
        {
            return djLoadTrackFromCdForMixing(nPlayer, nDriveIndex, nTrackIndex);
        }
        public int LrcFileIdTagGet(short nPlayer, short nTagType, char[] pBuffer, int nSize)
        {
            return djLrcFileIdTagGet(nPlayer, nTagType, pBuffer, nSize);
        }
        public int LrcFileTimeEnhancedTagsGetAt(short nPlayer, int nIndex, char[] pBuffer, int nSize, ref int nPosition, ref int nDuration)
        {
            return djLrcFileTimeEnhancedTagsGetAt(nPlayer, nIndex, pBuffer, nSize, ref nPosition, ref nDuration);
        }
        public int LrcFileTimeEnhancedTagsGetCount(short nPlayer)
        {
            return djLrcFileTimeEnhancedTagsGetCount(nPlayer);
        }
        public int LrcFileTimeTagsGetAt(short nPlayer, int nIndex, char[] pBuffer, int nSize, ref int nPosition)
        {
            return djLrcFileTimeTagsGetAt(nPlayer, nIndex, pBuffer, nSize, ref nPosition);
        }
        public int LrcFileTimeTagsGetCount(short nPlayer)
        {
            return djLrcFileTimeTagsGetCount(nPlayer);
        }
        public short LrcLoadFile(short nPlayer, string strPathname)
        {
            return djLrcLoadFile(nPlayer, strPathname);
        }
        public bool LrcNotificationsEnableGet()
        {
            return djLrcNotificationsEnableGet();
        }
        public short LrcNotificationsEnableSet(bool bEnable)
        {
            return djLrcNotificationsEnableSet(bEnable);
        }
        public void LrcNotificationsTimingsGet(ref int nAdvanceTimeFullLine, ref int nRealTimeCompensation)
        {
            djLrcNotificationsTimingsGet(ref nAdvanceTimeFullLine, ref nRealTimeCompensation);
        }
        public void LrcNotificationsTimingsSet(int nAdvanceTimeFullLine, int nRealTimeCompensation)
        {
            djLrcNotificationsTimingsSet(nAdvanceTimeFullLine, nRealTimeCompensation);
        }
        public void MediaFileDecoderRemove(short idMediaFileDecoder)
        {
            djMediaFileDecoderRemove(idMediaFileDecoder);
        }
        public short MidiBpmGet(short nPlayer, ref float fBpm)
        {
            return djMidiBpmGet(nPlayer, ref fBpm);
        }
        public short MidiBpmSet(short nPlayer, float fBpm)
        {
            return djMidiBpmSet(nPlayer, fBpm);
        }
        public short MidiChannelsGet(short nPlayer, ref short nChannels)
        {
            return djMidiChannelsGet(nPlayer, ref nChannels);
        }
        public short MidiChannelsSet(short nPlayer, short nChannels)
        {
            return djMidiChannelsSet(nPlayer, nChannels);
        }
        public short MidiDecayModeSet(short nPlayer, bool bLetDecayOnEnd, bool bLetDecayOnSeek)
        {
            return djMidiDecayModeSet(nPlayer, bLetDecayOnEnd, bLetDecayOnSeek);
        }
        public short MidiEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel, bool bSendEventNotif)
        {
            return djMidiEventApply(nPlayer, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel, bSendEventNotif);
        }
        public short MidiEventsEnableNotifications(short nPlayer, short nMidiEvent, bool bEnable)
        {
            return djMidiEventsEnableNotifications(nPlayer, nMidiEvent, bEnable);
        }
        public short MidiEventsEnum(short nPlayer, short nTrack, short nMidiEvent, ref int nCount)
        {
            return djMidiEventsEnum(nPlayer, nTrack, nMidiEvent, ref nCount);
        }
        public short MidiEventsEnumRange(short nPlayer, short nTrack, short nMidiEvent, double fStartPosition, double fEndPosition, short nPositionUnit, ref int nCount)
        {
            return djMidiEventsEnumRange(nPlayer, nTrack, nMidiEvent, fStartPosition, fEndPosition, nPositionUnit, ref nCount);
        }
        public short MidiEventsEnumItemGet(short nPlayer, int nEventIndex, ref int nMidiChannel, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, short nPositionUnit)
        {
            return djMidiEventsEnumItemGet(nPlayer, nEventIndex, ref nMidiChannel, ref nMidiEvent, ref nMidiParam1, ref nMidiParam2, ref fPosition, nPositionUnit);
        }
        public short MidiEventsListApply(short nPlayer, bool bSendEventNotif)
        {
            return djMidiEventsListApply(nPlayer, bSendEventNotif);
        }
        public short MidiEventsListItemCountGet(short nPlayer, ref int nCount)
        {
            return djMidiEventsListItemCountGet(nPlayer, ref nCount);
        }
        public short MidiEventsListItemGet(short nPlayer, int nUniqueId, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref short nMidiChannel)
        {
            return djMidiEventsListItemGet(nPlayer, nUniqueId, ref nMidiEvent, ref nMidiParam1, ref nMidiParam2, ref nMidiChannel);
        }
        public short MidiEventsListItemModify(short nPlayer, int nUniqueId, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            return djMidiEventsListItemModify(nPlayer, nUniqueId, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
        }
        public short MidiEventsListItemRemove(short nPlayer, int nUniqueId)
        {
            return djMidiEventsListItemRemove(nPlayer, nUniqueId);
        }
        public short MidiEventsListItemUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId)
        {
            return djMidiEventsListItemUniqueIdGet(nPlayer, nIndex, ref nUniqueId);
        }
        public short MidiEventsRawApply(short nPlayer, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif)
        {
            return djMidiEventsRawApply(nPlayer, pBuffer, nBufferLength, bSendEventNotif);
        }
        public short MidiEventValueGet(short nPlayer, short nMidiEvent, short nOptionalKeyNoteValue, short nMidiChannel, ref int nCurrValue)
        {
            return djMidiEventValueGet(nPlayer, nMidiEvent, nOptionalKeyNoteValue, nMidiChannel, ref nCurrValue);
        }
        public short MidiInputDevicesCountGet(ref int nCount)
        {
            return djMidiInputDevicesCountGet(ref nCount);
        }
        public short MidiInputDevicesEnum(ref int nCount)
        {
            return djMidiInputDevicesEnum(ref nCount);
        }
        public int MidiInputDevicesInfoGetDotNet(int nIndex, ref int nManufacturerId, ref int nProductId, ref bool bIsEnabled, ref bool bIsStarted, char[] pBuffer, int nBufferLength)
        {
            return djMidiInputDevicesInfoGetDotNet(nIndex, ref nManufacturerId, ref nProductId, ref bIsEnabled, ref bIsStarted, pBuffer, nBufferLength);
        }
        public short MidiInputDevicesStart(int nIndex, IntPtr function, int nUserData)
        {
            return djMidiInputDevicesStart(nIndex, function, nUserData);
        }
        public short MidiInputDevicesStartOnPlayer(int nIndex, short nPlayer)
        {
            return djMidiInputDevicesStartOnPlayer(nIndex, nPlayer);
        }
        public short MidiInputDevicesStop(int nIndex)
        {
            return djMidiInputDevicesStop(nIndex);
        }
        public IntPtr MidiKeyboardCreate(short nPlayer, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, short nLowNote, short nHighNote, bool bSendEventNotif, short nOrientation)
        {
            return djMidiKeyboardCreate(nPlayer, hWndParent, nLeft, nTop, nWidth, nHeight, nLowNote, nHighNote, bSendEventNotif, nOrientation);
        }
        public short MidiKeyboardGraphicalSettingsGet(IntPtr hWndKeyboard, ref MIDI_KEYBOARD_SETTINGS_DLL settings)
        {
            return djMidiKeyboardGraphicalSettingsGet(hWndKeyboard, ref settings);
        }
        public short MidiKeyboardGraphicalSettingsSet(IntPtr hWndKeyboard, ref MIDI_KEYBOARD_SETTINGS_DLL settings)
        {
            return djMidiKeyboardGraphicalSettingsSet(hWndKeyboard, ref settings);
        }
        public short MidiKeyboardMove(IntPtr hWndKeyboard, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djMidiKeyboardMove(hWndKeyboard, nLeft, nTop, nWidth, nHeight);
        }
        public short MidiKeyboardNote(IntPtr hWndKeyboard, int nNote, int nVelocity, bool bSimulated)
        {
            return djMidiKeyboardNote(hWndKeyboard, nNote, nVelocity, bSimulated);
        }
        public short MidiKeyboardRangeSet(IntPtr hWndKeyboard, short nLowNote, short nHighNote)
        {
            return djMidiKeyboardRangeSet(hWndKeyboard, nLowNote, nHighNote);
        }
        public short MidiKeyboardRefresh(IntPtr hWndKeyboard)
        {
            return djMidiKeyboardRefresh(hWndKeyboard);
        }
        public short MidiKeyboardShow(IntPtr hWndKeyboard, bool bShow)
        {
            return djMidiKeyboardShow(hWndKeyboard, bShow);
        }
        public short MidiMarkersEnableNotifications(short nPlayer, short nMarkerType, bool bEnable)
        {
            return djMidiMarkersEnableNotifications(nPlayer, nMarkerType, bEnable);
        }
        public short MidiMarkersEnum(short nPlayer, short nMarkerType, ref int nCount)
        {
            return djMidiMarkersEnum(nPlayer, nMarkerType, ref nCount);
        }
        public int MidiMarkersEnumItemGetDotNet(short nPlayer, short nMarkerType, int nMarkerIndex, ref double fPosition, short nPositionUnit, ref int nTrack, char[] pBuffer, int nBufferLength)
        {
            return djMidiMarkersEnumItemGetDotNet(nPlayer, nMarkerType, nMarkerIndex, ref fPosition, nPositionUnit, ref nTrack, pBuffer, nBufferLength);
        }
        public int MidiMidiEventsListItemAdd(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            return djMidiMidiEventsListItemAdd(nPlayer, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
        }
        public short MidiPulsesPerQuarterNoteGet(short nPlayer, ref float fPPQN)
        {
            return djMidiPulsesPerQuarterNoteGet(nPlayer, ref fPPQN);
        }
        public short MidiSeekToPosition(short nPlayer, double fPosition, short nPositionUnit, bool bPerformDecay)
        {
            return djMidiSeekToPosition(nPlayer, fPosition, nPositionUnit, bPerformDecay);
        }
        public short MidiSoundDurationGet(short nPlayer, ref double fDuration, short nPositionUnit)
        {
            return djMidiSoundDurationGet(nPlayer, ref fDuration, nPositionUnit);
        }
        public short MidiSoundFontApply(short nPlayer, int nUniqueId)
        {
            return djMidiSoundFontApply(nPlayer, nUniqueId);
        }
        public short MidiSoundFontDefaultConfigGet(ref int nUniqueId, ref int nPreset, ref int nBank)
        {
            return djMidiSoundFontDefaultConfigGet(ref nUniqueId, ref nPreset, ref nBank);
        }
        public int MidiSoundFontDefaultGetDotNet(char[] pBuffer, int nBufferLength)
        {
            return djMidiSoundFontDefaultGetDotNet(pBuffer, nBufferLength);
        }
        public short MidiSoundFontDefaultSet(string strPathname)
        {
            return djMidiSoundFontDefaultSet(strPathname);
        }
        public short MidiSoundFontFree(int nUniqueId)
        {
            return djMidiSoundFontFree(nUniqueId);
        }
        public short MidiSoundFontInfoNumGet(int nUniqueId, short nInfo, ref int nValue)
        {
            return djMidiSoundFontInfoNumGet(nUniqueId, nInfo, ref nValue);
        }
        public int MidiSoundFontInfoStringGetDotNet(int nUniqueId, short nInfo, char[] pBuffer, int nBufferLength)
        {
            return djMidiSoundFontInfoStringGetDotNet(nUniqueId, nInfo, pBuffer, nBufferLength);
        }
        public int MidiSoundFontInit(string strPathname)
        {
            return djMidiSoundFontInit(strPathname);
        }
        public int MidiSoundFontInitFromMemory(IntPtr pBuffer, int nBufferLength)
        {
            return djMidiSoundFontInitFromMemory(pBuffer, nBufferLength);
        }
        public int MidiSoundFontInitFromZip(string strZipPathname, string szPassword, string szEntryName, bool bReserved)
        {
            return djMidiSoundFontInitFromZip(strZipPathname, szPassword, szEntryName, bReserved);
        }
        public short MidiSoundFontListApply(short nPlayer)
        {
            return djMidiSoundFontListApply(nPlayer);
        }
        public short MidiSoundFontListApplyAsDefault(short nPlayer)
        {
            return djMidiSoundFontListApplyAsDefault(nPlayer);
        }
        public short MidiSoundFontListItemAdd(short nPlayer, int nUniqueId, short nPreset, short nBank)
        {
            return djMidiSoundFontListItemAdd(nPlayer, nUniqueId, nPreset, nBank);
        }
        public short MidiSoundFontListItemCountGet(short nPlayer, ref short nCount)
        {
            return djMidiSoundFontListItemCountGet(nPlayer, ref nCount);
        }
        public short MidiSoundFontListItemRemove(short nPlayer, int nUniqueId)
        {
            return djMidiSoundFontListItemRemove(nPlayer, nUniqueId);
        }
        public short MidiSoundFontListItemUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId)
        {
            return djMidiSoundFontListItemUniqueIdGet(nPlayer, nIndex, ref nUniqueId);
        }
        public short MidiSoundFontLoad(int nUniqueId, int nPreset, int nBank)
        {
            return djMidiSoundFontLoad(nUniqueId, nPreset, nBank);
        }
        public int MidiSoundFontPresetDescGetDotNet(int nUniqueId, int nPreset, int nBank, char[] pBuffer, int nBufferLength)
        {
            return djMidiSoundFontPresetDescGetDotNet(nUniqueId, nPreset, nBank, pBuffer, nBufferLength);
        }
        public short MidiSoundFontsInStreamEnum(short nPlayer, ref int nCount)
        {
            return djMidiSoundFontsInStreamEnum(nPlayer, ref nCount);
        }
        public short MidiSoundFontsInStreamItemGet(short nPlayer, int nFontIndex, ref int nUniqueId, ref short nPreset, ref short nBank)
        {
            return djMidiSoundFontsInStreamItemGet(nPlayer, nFontIndex, ref nUniqueId, ref nPreset, ref nBank);
        }
        public short MidiSoundFontUnload(int nUniqueId, int nPreset, int nBank)
        {
            return djMidiSoundFontUnload(nUniqueId, nPreset, nBank);
        }
        public short MidiSoundFontVolumeGet(int nUniqueId, ref float fValue)
        {
            return djMidiSoundFontVolumeGet(nUniqueId, ref fValue);
        }
        public short MidiSoundFontVolumeSet(int nUniqueId, float fValue)
        {
            return djMidiSoundFontVolumeSet(nUniqueId, fValue);
        }
        public short MidiSoundPositionGet(short nPlayer, ref double fPosition, short nPositionUnit)
        {
            return djMidiSoundPositionGet(nPlayer, ref fPosition, nPositionUnit);
        }
        public short MidiStreamEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel, bool bSendEventNotif)
        {
            return djMidiStreamEventApply(nPlayer, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel, bSendEventNotif);
        }
        public short MidiStreamEventsEnableNotifications(short nPlayer, short nMidiEvent, bool bEnable)
        {
            return djMidiStreamEventsEnableNotifications(nPlayer, nMidiEvent, bEnable);
        }
        public short MidiStreamEventsEnum(short nPlayer, short nTrack, short nMidiEvent, ref int nCount)
        {
            return djMidiStreamEventsEnum(nPlayer, nTrack, nMidiEvent, ref nCount);
        }
        public short MidiStreamEventsEnumRange(short nPlayer, short nTrack, short nMidiEvent, double fStartPosition, double fEndPosition, short nPositionUnit, ref int nCount)
        {
            return djMidiStreamEventsEnumRange(nPlayer, nTrack, nMidiEvent, fStartPosition, fEndPosition, nPositionUnit, ref nCount);
        }
        public short MidiStreamEventsEnumItemGet(short nPlayer, int nEventIndex, ref int nMidiChannel, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, short nPositionUnit)
        {
            return djMidiStreamEventsEnumItemGet(nPlayer, nEventIndex, ref nMidiChannel, ref nMidiEvent, ref nMidiParam1, ref nMidiParam2, ref fPosition, nPositionUnit);
        }
        public short MidiStreamEventsListApply(short nPlayer, bool bSendEventNotif)
        {
            return djMidiStreamEventsListApply(nPlayer, bSendEventNotif);
        }
        public int MidiStreamEventsListItemAdd(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            return djMidiStreamEventsListItemAdd(nPlayer, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
        }
        public short MidiStreamEventsListItemCountGet(short nPlayer, ref int nCount)
        {
            return djMidiStreamEventsListItemCountGet(nPlayer, ref nCount);
        }
        public short MidiStreamEventsListItemGet(short nPlayer, int nUniqueId, ref short nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref short nMidiChannel)
        {
            return djMidiStreamEventsListItemGet(nPlayer, nUniqueId, ref nMidiEvent, ref nMidiParam1, ref nMidiParam2, ref nMidiChannel);
        }
        public short MidiStreamEventsListItemModify(short nPlayer, int nUniqueId, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            return djMidiStreamEventsListItemModify(nPlayer, nUniqueId, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
        }
        public short MidiStreamEventsListItemRemove(short nPlayer, int nUniqueId)
        {
            return djMidiStreamEventsListItemRemove(nPlayer, nUniqueId);
        }
        public short MidiStreamEventsListItemUniqueIdGet(short nPlayer, short nIndex, ref int nUniqueId)
        {
            return djMidiStreamEventsListItemUniqueIdGet(nPlayer, nIndex, ref nUniqueId);
        }
        public short MidiStreamEventsRawApply(short nPlayer, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif)
        {
            return djMidiStreamEventsRawApply(nPlayer, pBuffer, nBufferLength, bSendEventNotif);
        }
        public short MidiStreamEventValueGet(short nPlayer, short nMidiEvent, short nOptionalKeyNoteValue, short nMidiChannel, ref int nCurrValue)
        {
            return djMidiStreamEventValueGet(nPlayer, nMidiEvent, nOptionalKeyNoteValue, nMidiChannel, ref nCurrValue);
        }
        public short MidiStreamPreloadSamples(short nPlayer)
        {
            return djMidiStreamPreloadSamples(nPlayer);
        }
        public short MidiStreamStart(short nPlayer, int nFrequency, short nMidiChannels, bool bMono, short nBitsPerSample)
        {
            return djMidiStreamStart(nPlayer, nFrequency, nMidiChannels, bMono, nBitsPerSample);
        }
        public short MidiStreamStop(short nPlayer)
        {
            return djMidiStreamStop(nPlayer);
        }
        public short MidiTempoPercGet(short nPlayer, ref float fPercentage)
        {
            return djMidiTempoPercGet(nPlayer, ref fPercentage);
        }
        public short MidiTempoPercSet(short nPlayer, float fPercentage)
        {
            return djMidiTempoPercSet(nPlayer, fPercentage);
        }
        public short MidiTrackCountGet(short nPlayer, ref short nTracks)
        {
            return djMidiTrackCountGet(nPlayer, ref nTracks);
        }
        public short MidiTrackTagsEnum(short nPlayer, short nTrack, ref short nCount)
        {
            return djMidiTrackTagsEnum(nPlayer, nTrack, ref nCount);
        }
        public int MidiTrackTagsItemGetDotNet(short nPlayer, short nItemIndex, char[] pBuffer, int nBufferLength)
        {
            return djMidiTrackTagsItemGetDotNet(nPlayer, nItemIndex, pBuffer, nBufferLength);
        }
        public short MidiTrackVolumeGet(short nPlayer, short nTrack, ref float fTrackVolume)
        {
            return djMidiTrackVolumeGet(nPlayer, nTrack, ref fTrackVolume);
        }
        public short MidiTrackVolumeSet(short nPlayer, short nTrack, float fTrackVolume)
        {
            return djMidiTrackVolumeSet(nPlayer, nTrack, fTrackVolume);
        }
        public short MidiTriggerAdd(short nPlayer, short nTriggerID, double fPosition, short nPositionUnit)
        {
            return djMidiTriggerAdd(nPlayer, nTriggerID, fPosition, nPositionUnit);
        }
        public short MidiTriggerSetPos(short nPlayer, short nTriggerID, double fPosition, short nPositionUnit)
        {
            return djMidiTriggerSetPos(nPlayer, nTriggerID, fPosition, nPositionUnit);
        }
        public short MidiVoicesDefaultGet(ref short nVoices)
        {
            return djMidiVoicesDefaultGet(ref nVoices);
        }
        public short MidiVoicesDefaultSet(short nVoices)
        {
            return djMidiVoicesDefaultSet(nVoices);
        }
        public short MidiVoicesGet(short nPlayer, ref short nVoices)
        {
            return djMidiVoicesGet(nPlayer, ref nVoices);
        }
        public short MidiVoicesSet(short nPlayer, short nVoices)
        {
            return djMidiVoicesSet(nPlayer, nVoices);
        }
        public short MixerMuteGet(short nIndex, short nComponentType, ref bool bMute)
        {
            return djMixerMuteGet(nIndex, nComponentType, ref bMute);
        }
        public short MixerMuteSet(short nIndex, short nComponentType, bool bMute)
        {
            return djMixerMuteSet(nIndex, nComponentType, bMute);
        }
        public short MixerVolumeGet(short nIndex, short nComponentType, ref int nValue)
        {
            return djMixerVolumeGet(nIndex, nComponentType, ref nValue);
        }
        public short MixerVolumeSet(short nIndex, short nComponentType, int nValue)
        {
            return djMixerVolumeSet(nIndex, nComponentType, nValue);
        }
        public short OutputDisconnectSyncEnable(short nOutputIndex, bool bEnable)
        {
            return djOutputDisconnectSyncEnable(nOutputIndex, bEnable);
        }
        public short PauseSound(short nPlayer)
        {
            return djPauseSound(nPlayer);
        }
        public short PerformActionOnCd(short nDriveIndex, short nAction)
        {
            return djPerformActionOnCd(nDriveIndex, nAction);
        }
        public short PlayerVolumeIsSliding(short nPlayer)
        {
            return djPlayerVolumeIsSliding(nPlayer);
        }
        public short PlayListAddItem(short nPlayer, string strPathname, short nIndex)
        {
            return djPlayListAddItem(nPlayer, strPathname, nIndex);
        }
        public short PlayListAddItemEx(short nPlayer, string strPathname, short nIndex, short nItemType)
        {
            return djPlayListAddItemEx(nPlayer, strPathname, nIndex, nItemType);
        }
        public short PlayListAddItemWithTag(short nPlayer, string strPathname, short nIndex, string strTag)
        {
            return djPlayListAddItemWithTag(nPlayer, strPathname, nIndex, strTag);
        }
        public short PlayListCurrIndexGet(short nPlayer, ref short nIndex1)
        {
            return djPlayListCurrIndexGet(nPlayer, ref nIndex1);
        }
        public short PlayListExecAt(short nPlayer, short nIndex)
        {
            return djPlayListExecAt(nPlayer, nIndex);
        }
        public short PlayListExecNext(short nPlayer)
        {
            return djPlayListExecNext(nPlayer);
        }
        public short PlayListExecOrderTableGet(short nPlayer, short[] tableValues, short nTableLength)
        {
            return djPlayListExecOrderTableGet(nPlayer, tableValues, nTableLength);
        }
        public short PlayListExecOrderTableGet(short nPlayer, IntPtr tableValues, short nTableLength)
        {
            return djPlayListExecOrderTableGet(nPlayer, tableValues, nTableLength);
        }
        public short PlayListExecPrev(short nPlayer)
        {
            return djPlayListExecPrev(nPlayer);
        }
        public short PlayListExecute(short nPlayer, short bFromBegin)
        {
            return djPlayListExecute(nPlayer, bFromBegin);
        }
        public short PlayListGetCount(short nPlayer)
        {
            return djPlayListGetCount(nPlayer);
        }
        public uint PlayListGetItemStringDotNet(short nPlayer, short nItemIndex, short nString, char[] pBuffer, uint pBuffer2)
        {
            return djPlayListGetItemStringDotNet(nPlayer, nItemIndex, nString, pBuffer, pBuffer2);
        }
        public short PlayListGetItemStringDotNetW(short nPlayer, short nItemIndex, short nString, char[] pBuffer, uint pBuffer2)
        {
            return djPlayListGetItemStringDotNetW(nPlayer, nItemIndex, nString, pBuffer, pBuffer2);
        }
        public short PlayListGetNextIndex(short nPlayer, ref short nIndex1)
        {
            return djPlayListGetNextIndex(nPlayer, ref nIndex1);
        }
        public short PlayListItemCuePointAdd(short nPlayer, short nItemIndex, string strCuePointName, short nPositionUnit, float fPosition)
        {
            return djPlayListItemCuePointAdd(nPlayer, nItemIndex, strCuePointName, nPositionUnit, fPosition);
        }
        public short PlayListItemCuePointCountGet(short nPlayer, short nItemIndex, ref short nCount)
        {
            return djPlayListItemCuePointCountGet(nPlayer, nItemIndex, ref nCount);
        }
        public short PlayListItemCuePointGet(short nPlayer, short nItemIndex, short nCuePointIndex, char[] pBuffer, ref int nBuffLen, short nPositionUnit, ref float fPosition)
        {
            return djPlayListItemCuePointGet(nPlayer, nItemIndex, nCuePointIndex, pBuffer, ref nBuffLen, nPositionUnit, ref fPosition);
        }
        public short PlayListItemCuePointRemove(short nPlayer, short nItemIndex, string strCuePointName)
        {
            return djPlayListItemCuePointRemove(nPlayer, nItemIndex, strCuePointName);
        }
        public short PlayListItemVolAutomGetMixPos(short nPlayer, short nItemIndex, short nPositionUnit, ref float fStartPos, ref float fMixPos, ref float fEndPos)
        {
            return djPlayListItemVolAutomGetMixPos(nPlayer, nItemIndex, nPositionUnit, ref fStartPos, ref fMixPos, ref fEndPos);
        }
        public short PlayListItemVolAutomPointAdd(short nPlayer, short nItemIndex, string strVolumePointName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId)
        {
            return djPlayListItemVolAutomPointAdd(nPlayer, nItemIndex, strVolumePointName, nPositionUnit, fPosition, nVolumeScaleType, fVolumeLevel, nCurveType, nDesignerUniqueId);
        }
        public short PlayListItemVolAutomPointCountGet(short nPlayer, short nItemIndex, ref short nCount)
        {
            return djPlayListItemVolAutomPointCountGet(nPlayer, nItemIndex, ref nCount);
        }
        public short PlayListItemVolAutomPointModify(short nPlayer, short nItemIndex, string strVolumePointName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId)
        {
            return djPlayListItemVolAutomPointModify(nPlayer, nItemIndex, strVolumePointName, nPositionUnit, fPosition, nVolumeScaleType, fVolumeLevel, nCurveType, nDesignerUniqueId);
        }
        public int PlayListItemVolAutomPointNameGet(short nPlayer, short nItemIndex, short nPointIndex, char[] pBuffer, ref int nBuffLen)
        {
            return djPlayListItemVolAutomPointNameGet(nPlayer, nItemIndex, nPointIndex, pBuffer, ref nBuffLen);
        }
        public short PlayListItemVolAutomPointParamsGet(short nPlayer, short nItemIndex, string strVolumePointName, short nPositionUnit, ref float fPosition, short nVolumeScaleType, ref float fVolumeLevel, ref short nTmpCurve, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY)
        {
            return djPlayListItemVolAutomPointParamsGet(nPlayer, nItemIndex, strVolumePointName, nPositionUnit, ref fPosition, nVolumeScaleType, ref fVolumeLevel, ref nTmpCurve, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);
        }
        public short PlayListItemVolAutomPointRemove(short nPlayer, short nItemIndex, string strVolumePointName)
        {
            return djPlayListItemVolAutomPointRemove(nPlayer, nItemIndex, strVolumePointName);
        }
        public short PlayListItemVolAutomSetMixPos(short nPlayer, short nItemIndex, short nPositionUnit, float fStartPos, float fMixPos, float fEndPos)
        {
            return djPlayListItemVolAutomSetMixPos(nPlayer, nItemIndex, nPositionUnit, fStartPos, fMixPos, fEndPos);
        }
        public short PlayListLoad(short nPlayer, string strPathname, short nMode)
        {
            return djPlayListLoad(nPlayer, strPathname, nMode);
        }
        public short PlayListLoadFromCd(short nPlayer, short nDrive)
        {
            return djPlayListLoadFromCd(nPlayer, nDrive);
        }
        public short PlayListLoadSync(short nPlayer, string strPathname, short nMode)
        {
            return djPlayListLoadSync(nPlayer, strPathname, nMode);
        }
        public short PlayListMoveItem(short nPlayer, short nOldIndex, short nNewIndex)
        {
            return djPlayListMoveItem(nPlayer, nOldIndex, nNewIndex);
        }
        public short PlayListRemoveItem(short nPlayer, short nIndex)
        {
            return djPlayListRemoveItem(nPlayer, nIndex);
        }
        public short PlayListSave(short nPlayer, string strPathname, short nFormat)
        {
            return djPlayListSave(nPlayer, strPathname, nFormat);
        }
        public short PlayListSaveAutomation(short nPlayer, string strPathname, short nPosUnit, short nScaleType)
        {
            return djPlayListSaveAutomation(nPlayer, strPathname, nPosUnit, nScaleType);
        }
        public void PlayListSetForMixing(short nPlayer, bool bValue)
        {
            djPlayListSetForMixing(nPlayer, bValue);
        }
        public short PlayListSetLoop(short nPlayer, bool bLoop)
        {
            return djPlayListSetLoop(nPlayer, bLoop);
        }
        public void PlayListSetMode(short nPlayer, int nValue)
        {
            djPlayListSetMode(nPlayer, nValue);
        }
        public short PlayListSetNextIndex(short nPlayer, short nIndex)
        {
            return djPlayListSetNextIndex(nPlayer, nIndex);
        }
        public short PlayListSetShuffle(short nPlayer, bool bShuffle)
        {
            return djPlayListSetShuffle(nPlayer, bShuffle);
        }
        public short PlayListStop(short nPlayer, short bStopCurrSound)
        {
            return djPlayListStop(nPlayer, bStopCurrSound);
        }
        public short PlaySound(short nPlayer, bool bValue)
        {
            return djPlaySound(nPlayer, bValue);
        }
        public short PlaySoundFromRecorderEx(short nPlayer, int hWndRecorderCtrl, bool bMono, short nInputDevice, short nInputChannel)
        {
            return djPlaySoundFromRecorderEx(nPlayer, hWndRecorderCtrl, bMono, nInputDevice, nInputChannel);
        }
        public short PlaySoundFromTo(short nPlayer, int nFromPosition, int nToPosition, int nValue)
        {
            return djPlaySoundFromTo(nPlayer, nFromPosition, nToPosition, nValue);
        }
        public short PlaySoundFromToMoveEnd(short nPlayer, int nToPosition)
        {
            return djPlaySoundFromToMoveEnd(nPlayer, nToPosition);
        }
        public void RemoveAllocatedPlayers(short nPlayer, short nPlayersCreated)
        {
            djRemoveAllocatedPlayers(nPlayer, nPlayersCreated);
        }
        public short RemoveLoop(short nPlayer)
        {
            return djRemoveLoop(nPlayer);
        }
        public short RequestSoundLyrics(short nPlayer, string strArtist, string strTitle)
        {
            return djRequestSoundLyrics(nPlayer, strArtist, strTitle);
        }
        public int RequestSoundLyricsSync(string strArtist, string strTitle, char[] pBuffer, int nValue)
        {
            return djRequestSoundLyricsSync(strArtist, strTitle, pBuffer, nValue);
        }
        public void RequestUniqueIdInPlaceOfHwndCtrl(short nPlayerID, ref IntPtr hCtrlHandle)
        {
            djRequestUniqueIdInPlaceOfHwndCtrl(nPlayerID, ref hCtrlHandle);
        }
        public void ResetEngineDotNet(string strActivationFilename)
        {
            djResetEngineDotNet(strActivationFilename);
        }
        public short ResizeFeedback(short nPlayer, short nType, uint nWidth, uint nHeight)
        {
            return djResizeFeedback(nPlayer, nType, nWidth, nHeight);
        }
        public short ResumeSound(short nPlayer)
        {
            return djResumeSound(nPlayer);
        }
        public short RewindSound(short nPlayer)
        {
            return djRewindSound(nPlayer);
        }
        public short SeekSound(short nPlayer, uint nOffset)
        {
            return djSeekSound(nPlayer, nOffset);
        }
        public short SeekSoundDouble(short nPlayer, double fAmount)
        {
            return djSeekSoundDouble(nPlayer, fAmount);
        }
        public void SetAutomaticBPM(bool bAutoBPM)
        {
            djSetAutomaticBPM(bAutoBPM);
        }
        public void SetAutomaticSilenceDetection(short nAutomatic, int nThresholdInitial, int nThresholdFinal)
        {
            djSetAutomaticSilenceDetection(nAutomatic, nThresholdInitial, nThresholdFinal);
        }
        public void SetBufferLength(short nBufferLength)
        {
            djSetBufferLength(nBufferLength);
        }
        public void SetCheckOutputDevicesLatency(bool bCheckOutputDevicesLatency)
        {
            djSetCheckOutputDevicesLatency(bCheckOutputDevicesLatency);
        }
        public short SetConfigFaderDisplay(short nPlayer, FADER_DISPLAY_DESC config)
        {
            return djSetConfigFaderDisplay(nPlayer, config);
        }
        public short SetConfigOscilloscope(short nPlayer, OSCILL_PARAMS_DESC config)
        {
            return djSetConfigOscilloscope(nPlayer, config);
        }
        public short SetConfigSpectrum(short nPlayer, SPECTR_PARAMS_DESC config)
        {
            return djSetConfigSpectrum(nPlayer, config);
        }
        public short SetConfigVuMeter(short nPlayer, VU_PARAMS_DESC config)
        {
            return djSetConfigVuMeter(nPlayer, config);
        }
        public short SetConfigWaveform(short nPlayer, WAVEFORM_DISPLAY_DESC config)
        {
            return djSetConfigWaveform(nPlayer, config);
        }
        public void SetDirectSoundBufferUpdateTiming(short nBufferUpdateTime)
        {
            djSetDirectSoundBufferUpdateTiming(nBufferUpdateTime);
        }
        public short SetEAXEffect(short nPlayer, short nEffect)
        {
            return djSetEAXEffect(nPlayer, nEffect);
        }
        public short SetEAXEffectParameters(EAX_PARAMS_DESC eaxDesc)
        {
            return djSetEAXEffectParameters(eaxDesc);
        }
        public short SetEAXEffectPresets(short nOutputIndex, short nEffect)
        {
            return djSetEAXEffectPresets(nOutputIndex, nEffect);
        }
        public short SetEAXEffectWetDryMix(short nPlayer, float fWetDryMixRatio)
        {
            return djSetEAXEffectWetDryMix(nPlayer, fWetDryMixRatio);
        }
        public void SetFaderConfig(short nFader, FADER_DESC config)
        {
            djSetFaderConfig(nFader, config);
        }
        public short SetFeedbackBackPictureFromFile(short nPlayer, short nFeedbackType, string strPathname)
        {
            return djSetFeedbackBackPictureFromFile(nPlayer, nFeedbackType, strPathname);
        }
        public short SetFeedbackBackPictureFromHandle(short nPlayer, short nFeedbackType, int hBitmap)
        {
            return djSetFeedbackBackPictureFromHandle(nPlayer, nFeedbackType, hBitmap);
        }
        public short SetFeedbackHwnd(short nPlayer, short nType, int hWndTarget)
        {
            return djSetFeedbackHwnd(nPlayer, nType, hWndTarget);
        }
        public short SetForwRewGranularity(short nPlayer, float fGranularity)
        {
            return djSetForwRewGranularity(nPlayer, fGranularity);
        }
        public short SetInternetBufferLength(int nBufferlengthInMs)
        {
            return djSetInternetBufferLength(nBufferlengthInMs);
        }
        public void SetMiscEncodingModes(short nPlayer, ENCODING_MODES_DESC modesDesc)
        {
            djSetMiscEncodingModes(nPlayer, modesDesc);
        }
        public void SetNetAgent(string strNetAgent)
        {
            djSetNetAgent(strNetAgent);
        }
        public short SetOutputSpeakersConfig(short nOutputIndex, short nNewConfig)
        {
            return djSetOutputSpeakersConfig(nOutputIndex, nNewConfig);
        }
        public int SetPlayerBalanceFloat(short nPlayer, float fValue)
        {
            return djSetPlayerBalanceFloat(nPlayer, fValue);
        }
        public int SetPlayerVolume(short nPlayer, float fValue, short nScaleType)
        {
            return djSetPlayerVolume(nPlayer, fValue, nScaleType);
        }
        public int SetPlayerVolumeDS(short nPlayer, float fValue, short nScaleType)
        {
            return djSetPlayerVolumeDS(nPlayer, fValue, nScaleType);
        }
        public void SetProxyConfiguration(bool bUseProxy, string strHost, int nPort, string strUsername, string strPassword)
        {
            djSetProxyConfiguration(bUseProxy, strHost, nPort, strUsername, strPassword);
        }
        public void SetRewindOnEOF(short nPlayer, bool bRewind)
        {
            djSetRewindOnEOF(nPlayer, bRewind);
        }
        public void SetRewindOnStop(short nPlayerID, bool bValue)
        {
            djSetRewindOnStop(nPlayerID, bValue);
        }
        public void SetRwForwGranularity(short nPlayerID, short nFwRewGranularity)
        {
            djSetRwForwGranularity(nPlayerID, nFwRewGranularity);
        }
        public void SetRwForwGranularityType(short nPlayerID, short nFwRewGranularityType)
        {
            djSetRwForwGranularityType(nPlayerID, nFwRewGranularityType);
        }
        public short SetSampleRate(short nPlayer, int nSampleRate)
        {
            return djSetSampleRate(nPlayer, nSampleRate);
        }
        public void SetScaleUnits(short nPlayerID, short nPosUnits)
        {
            djSetScaleUnits(nPlayerID, nPosUnits);
        }
        public short SetSlideVolumeTimeOnSeekOps(short nPlayer, int nSlideTime)
        {
            return djSetSlideVolumeTimeOnSeekOps(nPlayer, nSlideTime);
        }
        public void SetSmoothingTimeLength(short nPlayerID, int nValue)
        {
            djSetSmoothingTimeLength(nPlayerID, nValue);
        }
        public short SetSmoothingVolumeCurve(short nPlayer, short nFadeIn, int nSlideDuration, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY)
        {
            return djSetSmoothingVolumeCurve(nPlayer, nFadeIn, nSlideDuration, nCurveType, nLeftX, nLeftY, nRightX, nRightY);
        }
        public short SetSmoothingVolumeCurveDes(short nPlayer, short nFadeIn, int nSlideDuration, short nCurveType, int nDesignerUniqueId)
        {
            return djSetSmoothingVolumeCurveDes(nPlayer, nFadeIn, nSlideDuration, nCurveType, nDesignerUniqueId);
        }
        public void SetSoundsDir(short nPlayerID, string strSoundDir)
        {
            djSetSoundsDir(nPlayerID, strSoundDir);
        }
        public short SetSpectrumNumberOfBands(short nPlayer, short nBands)
        {
            return djSetSpectrumNumberOfBands(nPlayer, nBands);
        }
        public short SetTotalPCMSize(short nPlayer, int nTotalSize)
        {
            return djSetTotalPCMSize(nPlayer, nTotalSize);
        }
        public short ShowFeedback(short nFaderID, short nType, bool bShow)
        {
            return djShowFeedback(nFaderID, nType, bShow);
        }
        public short SilenceDetectionEnable(short nPlayer, bool bEnable)
        {
            return djSilenceDetectionEnable(nPlayer, bEnable);
        }
        public short SilenceDetectionParamsSet(short nPlayer, int nSilenceThreshold, int nSilenceMinLength)
        {
            return djSilenceDetectionParamsSet(nPlayer, nSilenceThreshold, nSilenceMinLength);
        }
        public short SlidePlayerVolume(short nPlayer, int nSlideDuration, float fVolumeTarget, short nScaleType, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY)
        {
            return djSlidePlayerVolume(nPlayer, nSlideDuration, fVolumeTarget, nScaleType, nCurveType, nLeftX, nLeftY, nRightX, nRightY);
        }
        public short SlidePlayerVolumeDes(short nPlayer, int nSlideDuration, float fVolumeTarget, short nScaleType, short nCurveType, int nDesignerUniqueId)
        {
            return djSlidePlayerVolumeDes(nPlayer, nSlideDuration, fVolumeTarget, nScaleType, nCurveType, nDesignerUniqueId);
        }
        public short SoundDirectionEnable(short nPlayer, bool bEnable)
        {
            return djSoundDirectionEnable(nPlayer, bEnable);
        }
        public short SoundDirectionGet(short nPlayer)
        {
            return djSoundDirectionGet(nPlayer);
        }
        public short SoundDirectionSet(short nPlayer, short nDirection)
        {
            return djSoundDirectionSet(nPlayer, nDirection);
        }
        public short SoundDurationGet(short nPlayer, ref double fDuration, bool bKeepCountOfRateChange)
        {
            return djSoundDurationGet(nPlayer, ref fDuration, bKeepCountOfRateChange);
        }
        public short SoundDurationStringGet(short nPlayer, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, short nNumberOfMsDigits, bool bKeepCountOfRateChange, char[] pBuffer, int nValue)
        {
            return djSoundDurationStringGet(nPlayer, bShowHour, bShowMs, strHourSeparator, strMsSeparator, nNumberOfMsDigits, bKeepCountOfRateChange, pBuffer, nValue);
        }
        public short SoundPositionGet(short nPlayer, ref double fPosition, bool bKeepCountOfRateChange)
        {
            return djSoundPositionGet(nPlayer, ref fPosition, bKeepCountOfRateChange);
        }
        public short SoundPositionStringGet(short nPlayer, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, short nNumberOfMsDigits, bool bKeepCountOfRateChange, char[] pBuffer, int nValue)
        {
            return djSoundPositionStringGet(nPlayer, bShowHour, bShowMs, strHourSeparator, strMsSeparator, nNumberOfMsDigits, bKeepCountOfRateChange, pBuffer, nValue);
        }
        public short SpectrumEnhGetGeneralSettings(short nPlayer, ref SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings)
        {
            return djSpectrumEnhGetGeneralSettings(nPlayer, ref dllSettings);
        }
        public short SpectrumEnhGetRulersSettings(short nPlayer, ref SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings, ref ADJ_LOGFONT_DLL logFont, char[] strLogFontName, ref int nLogFontNameLength)
        {
            return djSpectrumEnhGetRulersSettings(nPlayer, ref dllSettings, ref logFont, strLogFontName, ref nLogFontNameLength);
        }
        public short SpectrumEnhGetWaveSettings(short nPlayer, ref SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings)
        {
            return djSpectrumEnhGetWaveSettings(nPlayer, ref dllSettings);
        }
        public short SpectrumEnhMove(short nPlayer, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djSpectrumEnhMove(nPlayer, nLeft, nTop, nWidth, nHeight);
        }
        public short SpectrumEnhSetGeneralSettings(short nPlayer, ref SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings)
        {
            return djSpectrumEnhSetGeneralSettings(nPlayer, ref dllSettings);
        }
        public short SpectrumEnhSetRulersSettings(short nPlayer, ref SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings, int hFont)
        {
            return djSpectrumEnhSetRulersSettings(nPlayer, ref dllSettings, hFont);
        }
        public short SpectrumEnhSetWaveSettings(short nPlayer, ref SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings)
        {
            return djSpectrumEnhSetWaveSettings(nPlayer, ref dllSettings);
        }
        public void SpectrumUseLogarithmicGet(short nPlayer, ref bool logarithmic)
        {
            djSpectrumUseLogarithmicGet(nPlayer, ref logarithmic);
        }
        public void SpectrumUseLogarithmicSet(short nPlayer, bool bUseUseLogarithmic)
        {
            djSpectrumUseLogarithmicSet(nPlayer, bUseUseLogarithmic);
        }
        public void StopRealTimeClock()
        {
            djStopRealTimeClock();
        }
        public short StopSound(short nPlayer)
        {
            return djStopSound(nPlayer);
        }
        public short StopSoundFromRecorder(short nPlayer, int hWndRecorderCtrl)
        {
            return djStopSoundFromRecorder(nPlayer, hWndRecorderCtrl);
        }
        public int StreamCloneAdd(short nPlayer, short nOutputIndex)
        {
            return djStreamCloneAdd(nPlayer, nOutputIndex);
        }
        public short StreamCloneOutputDeviceSet(short nPlayer, int nUniqueId, short nOutputIndex)
        {
            return djStreamCloneOutputDeviceSet(nPlayer, nUniqueId, nOutputIndex);
        }
        public short StreamCloneOutputSpeakerSet(short nPlayer, int nUniqueId, short nSpeaker)
        {
            return djStreamCloneOutputSpeakerSet(nPlayer, nUniqueId, nSpeaker);
        }
        public short StreamCloneRemove(short nPlayer, int nUniqueId)
        {
            return djStreamCloneRemove(nPlayer, nUniqueId);
        }
        public short StreamMixerCreate(int nValue, short nOutput, int nFrequency, short nChannels)
        {
            return djStreamMixerCreate(nValue, nOutput, nFrequency, nChannels);
        }
        public short StreamMixerCreateWithSurround(int nHandle, short nOutput, int nFrequency, short nChannels)
        {
            return djStreamMixerCreateWithSurround(nHandle, nOutput, nFrequency, nChannels);
        }
        public short StreamMixerGetIdFromOutput(short nOutputIndex)
        {
            return djStreamMixerGetIdFromOutput(nOutputIndex);
        }
        public short StreamMixerPlayerAdd(short nStreamMixerID, short nPlayer)
        {
            return djStreamMixerPlayerAdd(nStreamMixerID, nPlayer);
        }
        public short StreamMixerPlayerAddToChannel(short nStreamMixerID, short nPlayer, short nSpeaker)
        {
            return djStreamMixerPlayerAddToChannel(nStreamMixerID, nPlayer, nSpeaker);
        }
        public short StreamMixerPlayerRemove(short nStreamMixerID, short nPlayer)
        {
            return djStreamMixerPlayerRemove(nStreamMixerID, nPlayer);
        }
        public short StreamPeakLevelsGet(short nPlayer, IntPtr pointer, int nLengthInMs, bool bRms, bool bStereo, short nScaleType)
        {
            return djStreamPeakLevelsGet(nPlayer, pointer, nLengthInMs, bRms, bStereo, nScaleType);
        }
        public short StreamQueueBufferedDataGet(short nPlayer, ref int nDataLength)
        {
            return djStreamQueueBufferedDataGet(nPlayer, ref nDataLength);
        }
        public short StreamQueueCreate(short nPlayer, int nFrequency, short nChannels, short nBitsPerSample)
        {
            return djStreamQueueCreate(nPlayer, nFrequency, nChannels, nBitsPerSample);
        }
        public short StreamQueuePushData(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djStreamQueuePushData(nPlayer, pBuffer, nBufferLength);
        }
        public short StreamQueuePushData(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djStreamQueuePushData(nPlayer, pBuffer, nBufferLength);
        }
        public short SwapOutputSpeakers(short nPlayer, short nPlayer2)
        {
            return djSwapOutputSpeakers(nPlayer, nPlayer2);
        }
        public short SwapSpeakersRearAndCenter(short nPlayer)
        {
            return djSwapSpeakersRearAndCenter(nPlayer);
        }
        public short TriggersAdd(short nPlayer, int nTriggerID, int nTriggerPos)
        {
            return djTriggersAdd(nPlayer, nTriggerID, nTriggerPos);
        }
        public short TriggersAddPerc(short nPlayer, int nTriggerID, float fTriggerPosPerc)
        {
            return djTriggersAddPerc(nPlayer, nTriggerID, fTriggerPosPerc);
        }
        public short TriggersEnable(short nPlayer, int nTriggerID, bool bEnable)
        {
            return djTriggersEnable(nPlayer, nTriggerID, bEnable);
        }
        public int TriggersGetCount(short nPlayer)
        {
            return djTriggersGetCount(nPlayer);
        }
        public int TriggersGetPos(short nPlayer, int nTriggerID)
        {
            return djTriggersGetPos(nPlayer, nTriggerID);
        }
        public float TriggersGetPosPerc(short nPlayer, int nTriggerID)
        {
            return djTriggersGetPosPerc(nPlayer, nTriggerID);
        }
        public short TriggersIsEnabled(short nPlayer, int nTriggerID)
        {
            return djTriggersIsEnabled(nPlayer, nTriggerID);
        }
        public short TriggersRemove(short nPlayer, int nTriggerID)
        {
            return djTriggersRemove(nPlayer, nTriggerID);
        }
        public short TriggersSetPos(short nPlayer, int nTriggerID, int nTriggerPos)
        {
            return djTriggersSetPos(nPlayer, nTriggerID, nTriggerPos);
        }
        public short TriggersSetPosPerc(short nPlayer, int nTriggerID, float fTriggerPosPerc)
        {
            return djTriggersSetPosPerc(nPlayer, nTriggerID, fTriggerPosPerc);
        }
        public void UseDspVolumePlayer(short i, bool bEnableMixingFeatures)
        {
            djUseDspVolumePlayer(i, bEnableMixingFeatures);
        }
        public short VideoAutoLoadEnable(short nPlayer, bool bEnable)
        {
            return djVideoAutoLoadEnable(nPlayer, bEnable);
        }
        public void VideoFiltersBlacklistDisable(bool bDisable)
        {
            djVideoFiltersBlacklistDisable(bDisable);
        }
        public short VideoFiltersBlacklistItemAdd(string strCLSID)
        {
            return djVideoFiltersBlacklistItemAdd(strCLSID);
        }
        public short VideoFiltersBlacklistItemRemove(string strCLSID)
        {
            return djVideoFiltersBlacklistItemRemove(strCLSID);
        }
        public short VideoFiltersBlacklistReset()
        {
            return djVideoFiltersBlacklistReset();
        }
        public int VSTCreateMidiInstrument(short nPlayer, string strPathname, int nFrequency, short nChannels)
        {
            return djVSTCreateMidiInstrument(nPlayer, strPathname, nFrequency, nChannels);
        }
        public short VSTEditorGetInfo(short nPlayer, int nIdVST, ref VstEditorInfo_DLL tmp)
        {
            return djVSTEditorGetInfo(nPlayer, nIdVST, ref tmp);
        }
        public short VSTEditorMove(short nPlayer, int nIdVST, int leftPos, int topPos)
        {
            return djVSTEditorMove(nPlayer, nIdVST, leftPos, topPos);
        }
        public short VSTEditorShow(short nPlayer, int nIdVST, bool bShow, int hWndParent, int leftPos, int topPos)
        {
            return djVSTEditorShow(nPlayer, nIdVST, bShow, hWndParent, leftPos, topPos);
        }
        public int VSTEffectLoad(short nPlayer, string strPathname, bool bEnable)
        {
            return djVSTEffectLoad(nPlayer, strPathname, bEnable);
        }
        public short VSTEnable(short nPlayer, int nIdVST, bool bEnable, int nPriority)
        {
            return djVSTEnable(nPlayer, nIdVST, bEnable, nPriority);
        }
        public short VSTFlush(short nPlayer, int nIdVST)
        {
            return djVSTFlush(nPlayer, nIdVST);
        }
        public short VSTFree(int nIdVST)
        {
            return djVSTFree(nIdVST);
        }
        public short VSTFreeMidiInstrument(short nPlayer)
        {
            return djVSTFreeMidiInstrument(nPlayer);
        }
        public short VSTGetInfo(short nPlayer, int nIdVST, ref VstEffectInfo_DLL tmp)
        {
            return djVSTGetInfo(nPlayer, nIdVST, ref tmp);
        }
        public int VSTGetInfoStringDotNet(short nPlayer, int nIdVST, short nInfo, char[] strValue, int nValue)
        {
            return djVSTGetInfoStringDotNet(nPlayer, nIdVST, nInfo, strValue, nValue);
        }
        public short VSTGetType(int nIdVST, ref int nTypeInt)
        {
            return djVSTGetType(nIdVST, ref nTypeInt);
        }
        public short VSTInstrumentEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            return djVSTInstrumentEventApply(nPlayer, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
        }
        public short VSTInstrumentEventRawApply(short nPlayer, byte nByte0, byte nByte1, byte nByte2)
        {
            return djVSTInstrumentEventRawApply(nPlayer, nByte0, nByte1, nByte2);
        }
        public short VSTInstrumentEventSysExRawApply(short nPlayer, char[] pBuffer, int nBufferLength)
        {
            return djVSTInstrumentEventSysExRawApply(nPlayer, pBuffer, nBufferLength);
        }
        public short VSTInstrumentEventSysExRawApply(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djVSTInstrumentEventSysExRawApply(nPlayer, pBuffer, nBufferLength);
        }
        public short VSTInstrumentStreamEventApply(short nPlayer, short nMidiEvent, int nMidiParam1, int nMidiParam2, short nMidiChannel)
        {
            return djVSTInstrumentStreamEventApply(nPlayer, nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
        }
        public int VSTLoad(short nPlayer, string strPathname)
        {
            return djVSTLoad(nPlayer, strPathname);
        }
        public short VSTProgramGetCurrent(short nPlayer, int nIdVST)
        {
            return djVSTProgramGetCurrent(nPlayer, nIdVST);
        }
        public int VSTProgramNameGetDotNet(short nPlayer, int nIdVST, short nProgramIndex, char[] strValue, int nValue)
        {
            return djVSTProgramNameGetDotNet(nPlayer, nIdVST, nProgramIndex, strValue, nValue);
        }
        public short VSTProgramNameSet(short nPlayer, int nIdVST, short nProgramIndex, string strName)
        {
            return djVSTProgramNameSet(nPlayer, nIdVST, nProgramIndex, strName);
        }
        public short VSTProgramParamGetDefaultValue(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, ref float fValue)
        {
            return djVSTProgramParamGetDefaultValue(nPlayer, nIdVST, nProgramIndex, nParamIndex, ref fValue);
        }
        public int VSTProgramParamGetInfoDotNet(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, short nInfo, char[] strValue, int nValue)
        {
            return djVSTProgramParamGetInfoDotNet(nPlayer, nIdVST, nProgramIndex, nParamIndex, nInfo, strValue, nValue);
        }
        public short VSTProgramParamGetValue(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, ref float fValue)
        {
            return djVSTProgramParamGetValue(nPlayer, nIdVST, nProgramIndex, nParamIndex, ref fValue);
        }
        public short VSTProgramParamSetValue(short nPlayer, int nIdVST, short nProgramIndex, short nParamIndex, float fValue)
        {
            return djVSTProgramParamSetValue(nPlayer, nIdVST, nProgramIndex, nParamIndex, fValue);
        }
        public short VSTProgramParamsGetCount(short nPlayer, int nIdVST, short nProgramIndex)
        {
            return djVSTProgramParamsGetCount(nPlayer, nIdVST, nProgramIndex);
        }
        public short VSTProgramSetCurrent(short nPlayer, int nIdVST, short nProgramIndex)
        {
            return djVSTProgramSetCurrent(nPlayer, nIdVST, nProgramIndex);
        }
        public short VSTProgramsGetCount(short nPlayer, int nIdVST)
        {
            return djVSTProgramsGetCount(nPlayer, nIdVST);
        }
        public short VuMeterKeepCountOfVolume(short nPlayer, bool bKeepCountOfVolume)
        {
            return djVuMeterKeepCountOfVolume(nPlayer, bKeepCountOfVolume);
        }
        public short SoundGenSpeechVoicesNumGet(ref int nVoices)
        {
            return djSoundGenSpeechVoicesNumGet(ref nVoices);
        }
        public short SoundGenSpeechVoiceAttributeGetDotNet(int nVoice, int nAttribute, char[] pBuffer, int nSize)
        {
            return djSoundGenSpeechVoiceAttributeGetDotNet(nVoice, nAttribute, pBuffer, nSize);
        }
        public short SoundGenStreamCreateTone(short nPlayer, int nSampleRate, bool bMono, int nWaveType, float fFrequency, float fAmplitude, int nDurationMs, int nFadeInMs, int nFadeOutMs)
        {
            return djSoundGenStreamCreateTone(nPlayer, nSampleRate, bMono, nWaveType, fFrequency, fAmplitude, nDurationMs, nFadeInMs, nFadeOutMs);
        }
        public short SoundGenStreamCreateDtmfString(short nPlayer, int nSampleRate, bool bMono, string strDtmf, int nToneDurationMs, int nSilenceMs, int nFadeInMs, int nFadeOutMs, float fAmplitude)
        {
            return djSoundGenStreamCreateDtmfString(nPlayer, nSampleRate, bMono, strDtmf, nToneDurationMs, nSilenceMs, nFadeInMs, nFadeOutMs, fAmplitude);
        }
        public short SoundGenStreamCreateNoise(short nPlayer, int nSampleRate, bool bMono, int nNoiseType, float fReserved, float fAmplitude, int nDurationMs, int nFadeInMs, int nFadeOutMs)
        {
            return djSoundGenStreamCreateNoise(nPlayer, nSampleRate, bMono, nNoiseType, fReserved, fAmplitude, nDurationMs, nFadeInMs, nFadeOutMs);
        }
        public short SoundGenStreamCreateSlidingTone(short nPlayer, int nSampleRate, bool bMono, int nWaveType, float fFrequencyStart, float fFrequencyEnd, float fAmplitudeStart, float fAmplitudeEnd, bool bLogInterpolation, int nDurationMs, int nFadeInMs, int nFadeOutMs)
        {
            return djSoundGenStreamCreateSlidingTone(nPlayer, nSampleRate, bMono, nWaveType, fFrequencyStart, fFrequencyEnd, fAmplitudeStart, fAmplitudeEnd, bLogInterpolation, nDurationMs, nFadeInMs, nFadeOutMs);
        }
        public short SoundGenStreamCreateSpeechFromString(short nPlayer, int nSampleRate, bool bMono, string strTextToSpeech, int nVoice, float fAmplitude, bool bRemoveFinalSilence)
        {
            return djSoundGenStreamCreateSpeechFromString(nPlayer, nSampleRate, bMono, strTextToSpeech, nVoice, fAmplitude, bRemoveFinalSilence);
        }
        public short SoundGenStreamCreateSpeechFromFile(short nPlayer, int nSampleRate, bool bMono, string strPathname, int nVoice, float fAmplitude, bool bRemoveFinalSilence)
        {
            return djSoundGenStreamCreateSpeechFromFile(nPlayer, nSampleRate, bMono, strPathname, nVoice, fAmplitude, bRemoveFinalSilence);
        }
        public short SoundGenStreamCreateMultiChannelEmpty(short nPlayer, int nSampleRate, int nChannels)
        {
            return djSoundGenStreamCreateMultiChannelEmpty(nPlayer, nSampleRate, nChannels);
        }
        public short SoundGenStreamChannelElementsCountGet(short nPlayer, int nChannel, ref int nElements)
        {
            return djSoundGenStreamChannelElementsCountGet(nPlayer, nChannel, ref nElements);
        }
        public short SoundGenStreamChannelIsEmpty(short nPlayer, int nChannel)
        {
            return djSoundGenStreamChannelIsEmpty(nPlayer, nChannel);
        }
        public short SoundGenStreamChannelEmpty(short nPlayer, int nChannel)
        {
            return djSoundGenStreamChannelEmpty(nPlayer, nChannel);
        }
        public short SoundGenStreamChannelElementUniqueIdGet(short nPlayer, int nChannel, int nElement, ref int nUniqueId)
        {
            return djSoundGenStreamChannelElementUniqueIdGet(nPlayer, nChannel, nElement, ref nUniqueId);
        }
        public short SoundGenStreamElementTypeGet(short nPlayer, int nUniqueId, ref int nType)
        {
            return djSoundGenStreamElementTypeGet(nPlayer, nUniqueId, ref nType);
        }
        public short SoundGenStreamElementToneTypeGet(short nPlayer, int nUniqueId, ref int nType)
        {
            return djSoundGenStreamElementToneTypeGet(nPlayer, nUniqueId, ref nType);
        }
        public short SoundGenStreamElementToneFrequencyGet(short nPlayer, int nUniqueId, ref float fFrequency)
        {
            return djSoundGenStreamElementToneFrequencyGet(nPlayer, nUniqueId, ref fFrequency);
        }
        public short SoundGenStreamElementToneFrequencySet(short nPlayer, int nUniqueId, float fFrequency)
        {
            return djSoundGenStreamElementToneFrequencySet(nPlayer, nUniqueId, fFrequency);
        }
        public short SoundGenStreamElementDtmfStringGetDotNet(short nPlayer, int nUniqueId, ref int nToneDurationMs, ref int nSilenceMs, ref int nFadeInMs, ref int nFadeOutMs, char[] pBuffer, int nSize)
        {
            return djSoundGenStreamElementDtmfStringGetDotNet(nPlayer, nUniqueId, ref nToneDurationMs, ref nSilenceMs, ref nFadeInMs, ref nFadeOutMs, pBuffer, nSize);
        }
        public short SoundGenStreamElementNoiseTypeGet(short nPlayer, int nUniqueId, ref int nType)
        {
            return djSoundGenStreamElementNoiseTypeGet(nPlayer, nUniqueId, ref nType);
        }
        public short SoundGenStreamElementSlidingToneTypeGet(short nPlayer, int nUniqueId, ref int nType)
        {
            return djSoundGenStreamElementSlidingToneTypeGet(nPlayer, nUniqueId, ref nType);
        }
        public short SoundGenStreamElementSlidingToneLimitsGet(short nPlayer, int nUniqueId, ref float fFrequencyStart, ref float fFrequencyEnd, ref float fAmplitudeStart, ref float fAmplitudeEnd)
        {
            return djSoundGenStreamElementSlidingToneLimitsGet(nPlayer, nUniqueId, ref fFrequencyStart, ref fFrequencyEnd, ref fAmplitudeStart, ref fAmplitudeEnd);
        }
        public short SoundGenStreamElementSpeechTextGetDotNet(short nPlayer, int nUniqueId, ref bool bIsFile, char[] pBuffer, int nSize)
        {
            return djSoundGenStreamElementSpeechTextGetDotNet(nPlayer, nUniqueId, ref bIsFile, pBuffer, nSize);
        }
        public short SoundGenStreamElementSpeechVoiceGet(short nPlayer, int nUniqueId, ref int nVoice)
        {
            return djSoundGenStreamElementSpeechVoiceGet(nPlayer, nUniqueId, ref nVoice);
        }
        public short SoundGenStreamElementAmplitudeGet(short nPlayer, int nUniqueId, ref float fAmplitude)
        {
            return djSoundGenStreamElementAmplitudeGet(nPlayer, nUniqueId, ref fAmplitude);
        }
        public short SoundGenStreamElementAmplitudeSet(short nPlayer, int nUniqueId, float fAmplitude)
        {
            return djSoundGenStreamElementAmplitudeSet(nPlayer, nUniqueId, fAmplitude);
        }
        public short SoundGenStreamElementDurationGet(short nPlayer, int nUniqueId, ref int nDurationMs)
        {
            return djSoundGenStreamElementDurationGet(nPlayer, nUniqueId, ref nDurationMs);
        }
        public short SoundGenStreamElementOffsetGet(short nPlayer, int nUniqueId, ref int nOffsetMs)
        {
            return djSoundGenStreamElementOffsetGet(nPlayer, nUniqueId, ref nOffsetMs);
        }
        public short SoundGenStreamElementRemove(short nPlayer, int nUniqueId)
        {
            return djSoundGenStreamElementRemove(nPlayer, nUniqueId);
        }
        public short SoundGenStreamChannelAddTone(short nPlayer, int nChannel, int nWaveType, float fFrequency, float fAmplitude, int nDurationMs, int nOffsetMs, ref int nUniqueId)
        {
            return djSoundGenStreamChannelAddTone(nPlayer, nChannel, nWaveType, fFrequency, fAmplitude, nDurationMs, nOffsetMs, ref nUniqueId);
        }
        public short SoundGenStreamChannelAddDtmfString(short nPlayer, int nChannel, string strDtmf, int nToneDurationMs, int nSilenceMs, int nOffsetMs, int nFadeInMs, int nFadeOutMs, float fAmplitude, ref int nUniqueId)
        {
            return djSoundGenStreamChannelAddDtmfString(nPlayer, nChannel, strDtmf, nToneDurationMs, nSilenceMs, nOffsetMs, nFadeInMs, nFadeOutMs, fAmplitude, ref nUniqueId);
        }
        public short SoundGenStreamChannelAddNoise(short nPlayer, int nChannel, int nNoiseType, float fReserved, float fAmplitude, int nDurationMs, int nOffsetMs, ref int nUniqueId)
        {
            return djSoundGenStreamChannelAddNoise(nPlayer, nChannel, nNoiseType, fReserved, fAmplitude, nDurationMs, nOffsetMs, ref nUniqueId);
        }
        public short SoundGenStreamChannelAddSlidingTone(short nPlayer, int nChannel, int nWaveType, float fFrequencyStart, float fFrequencyEnd, float fAmplitudeStart, float fAmplitudeEnd, bool bLogInterpolation, int nDurationMs, int nOffsetMs, int nFadeInMs, int nFadeOutMs, ref int nUniqueId)
        {
            return djSoundGenStreamChannelAddSlidingTone(nPlayer, nChannel, nWaveType, fFrequencyStart, fFrequencyEnd, fAmplitudeStart, fAmplitudeEnd, bLogInterpolation, nDurationMs, nOffsetMs, nFadeInMs, nFadeOutMs, ref nUniqueId);
        }
        public short SoundGenStreamChannelAddSpeechFromString(short nPlayer, int nChannel, string strTextToSpeech, int nVoice, float fAmplitude, int nOffsetMs, bool bRemoveFinalSilence, ref int nUniqueId)
        {
            return djSoundGenStreamChannelAddSpeechFromString(nPlayer, nChannel, strTextToSpeech, nVoice, fAmplitude, nOffsetMs, bRemoveFinalSilence, ref nUniqueId);
        }
        public short SoundGenStreamChannelAddSpeechFromFile(short nPlayer, int nChannel, string strPathname, int nVoice, float fAmplitude, int nOffsetMs, bool bRemoveFinalSilence, ref int nUniqueId)
        {
            return djSoundGenStreamChannelAddSpeechFromFile(nPlayer, nChannel, strPathname, nVoice, fAmplitude, nOffsetMs, bRemoveFinalSilence, ref nUniqueId);
        }
        public short SoundComposerItemAmplitudeGet(short nPlayer, int nUniqueId, ref float fVolumeAmplitude)
        {
            return djSoundComposerItemAmplitudeGet(nPlayer, nUniqueId, ref fVolumeAmplitude);
        }
        public short SoundComposerItemAmplitudeSet(short nPlayer, int nUniqueId, float fVolumeAmplitude)
        {
            return djSoundComposerItemAmplitudeSet(nPlayer, nUniqueId, fVolumeAmplitude);
        }
        public short SoundComposerItemChannelGet(short nPlayer, int nUniqueId, ref int nChannel, ref bool bDownMixToMono)
        {
            return djSoundComposerItemChannelGet(nPlayer, nUniqueId, ref nChannel, ref bDownMixToMono);
        }
        public short SoundComposerItemChannelSet(short nPlayer, int nUniqueId, int nChannel, bool bDownMixToMono)
        {
            return djSoundComposerItemChannelSet(nPlayer, nUniqueId, nChannel, bDownMixToMono);
        }
        public short SoundComposerItemContentGetDotNet(short nPlayer, int nUniqueId, char[] pBuffer, int nSize)
        {
            return djSoundComposerItemContentGetDotNet(nPlayer, nUniqueId, pBuffer, nSize);
        }
        public short SoundComposerItemFriendlyNameGetDotNet(short nPlayer, int nUniqueId, char[] pBuffer, int nSize)
        {
            return djSoundComposerItemFriendlyNameGetDotNet(nPlayer, nUniqueId, pBuffer, nSize);
        }
        public short SoundComposerItemFriendlyNameSet(short nPlayer, int nUniqueId, string strFriendlyName)
        {
            return djSoundComposerItemFriendlyNameSet(nPlayer, nUniqueId, strFriendlyName);
        }
        public short SoundComposerItemInfoGet(short nPlayer, int nUniqueId, ref int nDurationMs, ref int nChannelsSource)
        {
            return djSoundComposerItemInfoGet(nPlayer, nUniqueId, ref nDurationMs, ref nChannelsSource);
        }
        public short SoundComposerItemIsPlaying(short nPlayer, int nUniqueId, ref bool bIsPlaying)
        {
            return djSoundComposerItemIsPlaying(nPlayer, nUniqueId, ref bIsPlaying);
        }
        public short SoundComposerItemOffsetGet(short nPlayer, int nUniqueId, ref int nOffsetMs)
        {
            return djSoundComposerItemOffsetGet(nPlayer, nUniqueId, ref nOffsetMs);
        }
        public short SoundComposerItemOffsetSet(short nPlayer, int nUniqueId, int nOffsetMs)
        {
            return djSoundComposerItemOffsetSet(nPlayer, nUniqueId, nOffsetMs);
        }
        public short SoundComposerItemPlaybackPositionGet(short nPlayer, int nUniqueId, ref int nPositionInMs)
        {
            return djSoundComposerItemPlaybackPositionGet(nPlayer, nUniqueId, ref nPositionInMs);
        }
        public short SoundComposerItemRemove(short nPlayer, int nUniqueId)
        {
            return djSoundComposerItemRemove(nPlayer, nUniqueId);
        }
        public short SoundComposerItemSoundFileAdd(short nPlayer, string strFriendlyName, int nChannel, string strPathname, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            return djSoundComposerItemSoundFileAdd(nPlayer, strFriendlyName, nChannel, strPathname, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
        }
        public short SoundComposerItemAppendNext(short nPlayer, int nUniqueIdAppendTo, int nOffsetFromAppendPosInMs)
        {
            return djSoundComposerItemAppendNext(nPlayer, nUniqueIdAppendTo, nOffsetFromAppendPosInMs);
        }
        public short SoundComposerItemSoundFileLoadRangeGet(short nPlayer, int nUniqueId, ref int nStartPositionMs, ref int nEndPositionMs)
        {
            return djSoundComposerItemSoundFileLoadRangeGet(nPlayer, nUniqueId, ref nStartPositionMs, ref nEndPositionMs);
        }
        public short SoundComposerItemSoundFileMemoryAdd(short nPlayer, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            return djSoundComposerItemSoundFileMemoryAdd(nPlayer, strFriendlyName, nChannel, pBuffer, nBufferLength, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
        }
        public short SoundComposerItemSoundFileMemoryRawAdd(short nPlayer, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, int nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            return djSoundComposerItemSoundFileMemoryRawAdd(nPlayer, strFriendlyName, nChannel, pBuffer, nBufferLength, nEncodeMode, bIsBigEndian, nFrequency, nChannels, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
        }
        public short SoundComposerItemSoundFileRawAdd(short nPlayer, string strFriendlyName, int nChannel, string strPathname, int nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            return djSoundComposerItemSoundFileRawAdd(nPlayer, strFriendlyName, nChannel, strPathname, nEncodeMode, bIsBigEndian, nFrequency, nChannels, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
        }
        public short SoundComposerItemSoundFileRawInfoGet(short nPlayer, int nUniqueId, ref int nEncodeMode, ref bool bIsBigEndian, ref int nFrequency, ref int nChannels)
        {
            return djSoundComposerItemSoundFileRawInfoGet(nPlayer, nUniqueId, ref nEncodeMode, ref bIsBigEndian, ref nFrequency, ref nChannels);
        }
        public short SoundComposerItemSoundFileVolumeSmoothingGet(short nPlayer, int nUniqueId, ref int nSlideDurationStartMs, ref int nSlideDurationEndMs)
        {
            return djSoundComposerItemSoundFileVolumeSmoothingGet(nPlayer, nUniqueId, ref nSlideDurationStartMs, ref nSlideDurationEndMs);
        }
        public short SoundComposerItemSoundFileVolumeSmoothingSet(short nPlayer, int nUniqueId, int nSlideDurationStartMs, int nSlideDurationEndMs)
        {
            return djSoundComposerItemSoundFileVolumeSmoothingSet(nPlayer, nUniqueId, nSlideDurationStartMs, nSlideDurationEndMs);
        }
        public short SoundComposerItemSpeechFileSet(short nPlayer, int nUniqueId, string strPathname)
        {
            return djSoundComposerItemSpeechFileSet(nPlayer, nUniqueId, strPathname);
        }
        public short SoundComposerItemSpeechFromFileAdd(short nPlayer, string strFriendlyName, int nChannel, string strPathname, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, int nOffsetMs, ref int nUniqueId)
        {
            return djSoundComposerItemSpeechFromFileAdd(nPlayer, strFriendlyName, nChannel, strPathname, nVoice, bRemoveFinalSilence, bDownMixToMono, nOffsetMs, ref nUniqueId);
        }
        public short SoundComposerItemSpeechFromStringAdd(short nPlayer, string strFriendlyName, int nChannel, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, int nOffsetMs, ref int nUniqueId)
        {
            return djSoundComposerItemSpeechFromStringAdd(nPlayer, strFriendlyName, nChannel, strTextToSpeech, nVoice, bRemoveFinalSilence, bDownMixToMono, nOffsetMs, ref nUniqueId);
        }
        public short SoundComposerItemSpeechStringSet(short nPlayer, int nUniqueId, string strTextToSpeech)
        {
            return djSoundComposerItemSpeechStringSet(nPlayer, nUniqueId, strTextToSpeech);
        }
        public short SoundComposerItemSpeechVoiceGet(short nPlayer, int nUniqueId, ref int nVoice)
        {
            return djSoundComposerItemSpeechVoiceGet(nPlayer, nUniqueId, ref nVoice);
        }
        public short SoundComposerItemSpeechVoiceSet(short nPlayer, int nUniqueId, int nVoice)
        {
            return djSoundComposerItemSpeechVoiceSet(nPlayer, nUniqueId, nVoice);
        }
        public short SoundComposerItemTypeGet(short nPlayer, int nUniqueId, ref int nType)
        {
            return djSoundComposerItemTypeGet(nPlayer, nUniqueId, ref nType);
        }
        public short SoundComposerItemUniqueIdGet(short nPlayer, int nIndex, ref int nUniqueId)
        {
            return djSoundComposerItemUniqueIdGet(nPlayer, nIndex, ref nUniqueId);
        }
        public short SoundComposerSessionAutomaticStopWhenDoneGet(short nPlayer, ref bool bAutomaticStop)
        {
            return djSoundComposerSessionAutomaticStopWhenDoneGet(nPlayer, ref bAutomaticStop);
        }
        public short SoundComposerSessionAutomaticStopWhenDoneSet(short nPlayer, bool bAutomaticStop)
        {
            return djSoundComposerSessionAutomaticStopWhenDoneSet(nPlayer, bAutomaticStop);
        }
        public short SoundComposerSessionCreate(short nPlayer, int nSampleRate, int nChannels)
        {
            return djSoundComposerSessionCreate(nPlayer, nSampleRate, nChannels);
        }
        public short SoundComposerSessionItemsCountGet(short nPlayer, ref int nCount)
        {
            return djSoundComposerSessionItemsCountGet(nPlayer, ref nCount);
        }
        public short SoundComposerSessionLoad(short nPlayer, string strPathname)
        {
            return djSoundComposerSessionLoad(nPlayer, strPathname);
        }
        public short SoundComposerSessionSave(short nPlayer, string strPathname)
        {
            return djSoundComposerSessionSave(nPlayer, strPathname);
        }
        public short VideoForceWideScreen(short nPlayer)
        {
            return djVideoForceWideScreen(nPlayer);
        }
        public void VideoEnableDsErrorMessages(bool bEnable)
        {
            djVideoEnableDsErrorMessages(bEnable);
        }
        public bool VideoIsDirectShowAvail()
        {
            return djVideoIsDirectShowAvail();
        }
        public short VideoDurationGet(short nPlayer, ref double fDuration, bool bKeepCountOfRateChange)
        {
            return djVideoDurationGet(nPlayer, ref fDuration, bKeepCountOfRateChange);
        }
        public short VideoFramesNumberGet(short nPlayer, ref int nFrames)
        {
            return djVideoFramesNumberGet(nPlayer, ref nFrames);
        }
        public short VideoFramesAverageRateGet(short nPlayer, ref float fAverageRate)
        {
            return djVideoFramesAverageRateGet(nPlayer, ref fAverageRate);
        }
        public short VideoPositionGet(short nPlayer, ref double fPosition, bool bKeepCountOfRateChange)
        {
            return djVideoPositionGet(nPlayer, ref fPosition, bKeepCountOfRateChange);
        }
        public bool VideoIsSeekable(short nPlayer)
        {
            return djVideoIsSeekable(nPlayer);
        }
        public short VideoGetNativeSize(short nPlayer, ref int nWidth, ref int nHeight)
        {
            return djVideoGetNativeSize(nPlayer, ref nWidth, ref nHeight);
        }
        public short VideoGetAspectRatio(short nPlayer, ref int nAspectX, ref int nAspectY)
        {
            return djVideoGetAspectRatio(nPlayer, ref nAspectX, ref nAspectY);
        }
        public bool VideoIsVideoStreamAvailable(short nPlayer)
        {
            return djVideoIsVideoStreamAvailable(nPlayer);
        }
        public bool VideoIsAudioStreamAvailable(short nPlayer)
        {
            return djVideoIsAudioStreamAvailable(nPlayer);
        }
        public short VideoCodecVideoDescGetDotNet(short nPlayer, char[] pBuffer, int nSize)
        {
            return djVideoCodecVideoDescGetDotNet(nPlayer, pBuffer, nSize);
        }
        public short VideoCodecAudioDescGetDotNet(short nPlayer, char[] pBuffer, int nSize)
        {
            return djVideoCodecAudioDescGetDotNet(nPlayer, pBuffer, nSize);
        }
        public bool VideoTransformIsAvailable(short nPlayer)
        {
            return djVideoTransformIsAvailable(nPlayer);
        }
        public short VideoCreate(short nPlayer, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djVideoCreate(nPlayer, hWndTarget, nLeft, nTop, nWidth, nHeight);
        }
        public short VideoCreateEx(short nPlayer, int nUniqueID, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djVideoCreateEx(nPlayer, nUniqueID, hWndTarget, nLeft, nTop, nWidth, nHeight);
        }
        public short VideoClose(short nPlayer)
        {
            return djVideoClose(nPlayer);
        }
        public short VideoLoad(short nPlayer, string strFilename)
        {
            return djVideoLoad(nPlayer, strFilename);
        }
        public short VideoLoadForTempoChange(short nPlayer, string strFilename)
        {
            return djVideoLoadForTempoChange(nPlayer, strFilename);
        }
        public short VideoLoadForEax(short nPlayer, string strFilename)
        {
            return djVideoLoadForEax(nPlayer, strFilename);
        }
        public short VideoLoadSync(short nPlayer, string strFilename)
        {
            return djVideoLoadSync(nPlayer, strFilename);
        }
        public short VideoLoadSyncForTempoChange(short nPlayer, string strFilename)
        {
            return djVideoLoadSyncForTempoChange(nPlayer, strFilename);
        }
        public short VideoLoadSyncForEax(short nPlayer, string strFilename)
        {
            return djVideoLoadSyncForEax(nPlayer, strFilename);
        }
        public short VideoLoadFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat)
        {
            return djVideoLoadFromMemory(nPlayer, pBuffer, nBufferLength, nMediaFormat);
        }
        public short VideoLoadFromMemoryForTempoChange(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat)
        {
            return djVideoLoadFromMemoryForTempoChange(nPlayer, pBuffer, nBufferLength, nMediaFormat);
        }
        public short VideoLoadFromMemoryForEAX(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat)
        {
            return djVideoLoadFromMemoryForEAX(nPlayer, pBuffer, nBufferLength, nMediaFormat);
        }
        public short VideoLoadFromMemorySync(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat)
        {
            return djVideoLoadFromMemorySync(nPlayer, pBuffer, nBufferLength, nMediaFormat);
        }
        public short VideoLoadFromMemorySyncForTempoChange(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat)
        {
            return djVideoLoadFromMemorySyncForTempoChange(nPlayer, pBuffer, nBufferLength, nMediaFormat);
        }
        public short VideoLoadFromMemorySyncForEAX(short nPlayer, IntPtr pBuffer, int nBufferLength, short nMediaFormat)
        {
            return djVideoLoadFromMemorySyncForEAX(nPlayer, pBuffer, nBufferLength, nMediaFormat);
        }
        public short VideoPlay(short nPlayer)
        {
            return djVideoPlay(nPlayer);
        }
        public short VideoPlayRange(short nPlayer, int nFromPosition, int nToPosition)
        {
            return djVideoPlayRange(nPlayer, nFromPosition, nToPosition);
        }
        public short VideoPlayRangeWithLoop(short nPlayer, int nFromPosition, int nToPosition, int nLoopCount)
        {
            return djVideoPlayRangeWithLoop(nPlayer, nFromPosition, nToPosition, nLoopCount);
        }
        public short VideoPlayDisableLoop(short nPlayer)
        {
            return djVideoPlayDisableLoop(nPlayer);
        }
        public short VideoStop(short nPlayer)
        {
            return djVideoStop(nPlayer);
        }
        public short VideoPause(short nPlayer)
        {
            return djVideoPause(nPlayer);
        }
        public short VideoResume(short nPlayer)
        {
            return djVideoResume(nPlayer);
        }
        public short VideoRewind(short nPlayer)
        {
            return djVideoRewind(nPlayer);
        }
        public short VideoForward(short nPlayer)
        {
            return djVideoForward(nPlayer);
        }
        public short VideoSeek(short nPlayer, int nPosition)
        {
            return djVideoSeek(nPlayer, nPosition);
        }
        public short VideoSeekToFrame(short nPlayer, int nFrame)
        {
            return djVideoSeekToFrame(nPlayer, nFrame);
        }
        public short VideoSeekToPreviousFrame(short nPlayer)
        {
            return djVideoSeekToPreviousFrame(nPlayer);
        }
        public short VideoSeekToNextFrame(short nPlayer)
        {
            return djVideoSeekToNextFrame(nPlayer);
        }
        public short VideoMove(short nPlayer, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djVideoMove(nPlayer, nLeft, nTop, nWidth, nHeight);
        }
        public short VideoMoveEx(short nPlayer, int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djVideoMoveEx(nPlayer, nUniqueID, nLeft, nTop, nWidth, nHeight);
        }
        public short VideoShow(short nPlayer, bool bShow)
        {
            return djVideoShow(nPlayer, bShow);
        }
        public short VideoShowEx(short nPlayer, int nUniqueID, bool bShow)
        {
            return djVideoShowEx(nPlayer, nUniqueID, bShow);
        }
        public short VideoAudioRendererDsDeviceGetCount()
        {
            return djVideoAudioRendererDsDeviceGetCount();
        }
        public short VideoAudioRendererDsDeviceGetDescDotNet(short nIndex, char[] pBuffer, int nSize)
        {
            return djVideoAudioRendererDsDeviceGetDescDotNet(nIndex, pBuffer, nSize);
        }
        public short VideoAudioRendererDsDeviceGet(short nPlayer)
        {
            return djVideoAudioRendererDsDeviceGet(nPlayer);
        }
        public short VideoAudioRendererDsDeviceSet(short nPlayer, short nIndex)
        {
            return djVideoAudioRendererDsDeviceSet(nPlayer, nIndex);
        }
        public short VideoAudioRendererDelaySet(short nPlayer, int nDelay)
        {
            return djVideoAudioRendererDelaySet(nPlayer, nDelay);
        }
        public short VideoAudioRendererDelayGet(short nPlayer, ref int nDelay)
        {
            return djVideoAudioRendererDelayGet(nPlayer, ref nDelay);
        }
        public short VideoAudioRendererCustomModeGet(short nPlayer)
        {
            return djVideoAudioRendererCustomModeGet(nPlayer);
        }
        public short VideoAudioRendererCustomModeSet(short nPlayer, short nMode)
        {
            return djVideoAudioRendererCustomModeSet(nPlayer, nMode);
        }
        public short VideoAudioRendererModeGet(short nPlayer)
        {
            return djVideoAudioRendererModeGet(nPlayer);
        }
        public short VideoAudioRendererModeSet(short nPlayer, short nMode)
        {
            return djVideoAudioRendererModeSet(nPlayer, nMode);
        }
        public int VideoAudioDelayGet(short nPlayer)
        {
            return djVideoAudioDelayGet(nPlayer);
        }
        public short VideoAudioDelaySet(short nPlayer, int nDelay)
        {
            return djVideoAudioDelaySet(nPlayer, nDelay);
        }
        public bool VideoAudioMultiStreamCheck(short nPlayer)
        {
            return djVideoAudioMultiStreamCheck(nPlayer);
        }
        public int VideoAudioMultiStreamGetCount(short nPlayer)
        {
            return djVideoAudioMultiStreamGetCount(nPlayer);
        }
        public short VideoAudioMultiStreamGetNameDotNet(short nPlayer, int nStreamIndex, char[] pBuffer, int nSize)
        {
            return djVideoAudioMultiStreamGetNameDotNet(nPlayer, nStreamIndex, pBuffer, nSize);
        }
        public short VideoAudioMultiStreamSelect(short nPlayer, int nStreamIndex)
        {
            return djVideoAudioMultiStreamSelect(nPlayer, nStreamIndex);
        }
        public short VideoAudioTrackExtract(short nPlayer, bool bStoreInMemory)
        {
            return djVideoAudioTrackExtract(nPlayer, bStoreInMemory);
        }
        public long VideoAudioTrackGetMemorySize(short nPlayer)
        {
            return djVideoAudioTrackGetMemorySize(nPlayer);
        }
        public long VideoAudioTrackGetMemoryPtr(short nPlayer)
        {
            return djVideoAudioTrackGetMemoryPtr(nPlayer);
        }
        public int VideoAudioTrackGetTempFileSize(short nPlayer)
        {
            return djVideoAudioTrackGetTempFileSize(nPlayer);
        }
        public short VideoAudioTrackGetTempFilePathnameDotNet(short nPlayer, char[] pBuffer, int nSize)
        {
            return djVideoAudioTrackGetTempFilePathnameDotNet(nPlayer, pBuffer, nSize);
        }
        public short VideoAudioTrackExtractAbort(short nPlayer)
        {
            return djVideoAudioTrackExtractAbort(nPlayer);
        }
        public short VideoAudioTrackFree(short nPlayer)
        {
            return djVideoAudioTrackFree(nPlayer);
        }
        public short VideoImageAdjustEnable(short nPlayer, bool bEnable)
        {
            return djVideoImageAdjustEnable(nPlayer, bEnable);
        }
        public bool VideoImageAdjustIsEnabled(short nPlayer)
        {
            return djVideoImageAdjustIsEnabled(nPlayer);
        }
        public short VideoImageAdjustPropertyGet(short nPlayer, short nProperty, ref int nValue)
        {
            return djVideoImageAdjustPropertyGet(nPlayer, nProperty, ref nValue);
        }
        public short VideoImageAdjustPropertySet(short nPlayer, short nProperty, int nValue)
        {
            return djVideoImageAdjustPropertySet(nPlayer, nProperty, nValue);
        }
        public short VideoImageAdjustPropertyRangeGet(short nPlayer, short nProperty, ref int nValueMin, ref int nValueMax, ref int nValueDefault, ref int nValueStepping)
        {
            return djVideoImageAdjustPropertyRangeGet(nPlayer, nProperty, ref nValueMin, ref nValueMax, ref nValueDefault, ref nValueStepping);
        }
        public short VideoFrameGrabberInit(short nPlayer)
        {
            return djVideoFrameGrabberInit(nPlayer);
        }
        public short VideoFrameGrabberExecToMemory(short nPlayer, short nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames)
        {
            return djVideoFrameGrabberExecToMemory(nPlayer, nStopType, nStartPosition, nStopPosition, nNumberOfFrames);
        }
        public short VideoFrameGrabberExecToFile(short nPlayer, short nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames, string strOutputPath, string strOutputFilenamePrefix, short nFormat, int nFormatParameter)
        {
            return djVideoFrameGrabberExecToFile(nPlayer, nStopType, nStartPosition, nStopPosition, nNumberOfFrames, strOutputPath, strOutputFilenamePrefix, nFormat, nFormatParameter);
        }
        public short VideoFrameGrabberOutputResizeSet(short nPlayer, int nOutputWidth, int nOutputHeight)
        {
            return djVideoFrameGrabberOutputResizeSet(nPlayer, nOutputWidth, nOutputHeight);
        }
        public short VideoFrameGrabberExit(short nPlayer)
        {
            return djVideoFrameGrabberExit(nPlayer);
        }
        public short VideoFrameGrabberResultsGetAvailableType(short nPlayer)
        {
            return djVideoFrameGrabberResultsGetAvailableType(nPlayer);
        }
        public int VideoFrameGrabberResultsGetBitmapsCount(short nPlayer)
        {
            return djVideoFrameGrabberResultsGetBitmapsCount(nPlayer);
        }
        public int VideoFrameGrabberResultsGetFilesCount(short nPlayer)
        {
            return djVideoFrameGrabberResultsGetFilesCount(nPlayer);
        }
        public IntPtr VideoFrameGrabberResultsGetBitmap(short nPlayer, int nFrameIndex)
        {
            return djVideoFrameGrabberResultsGetBitmap(nPlayer, nFrameIndex);
        }
        public int VideoFrameGrabberResultsGetPixelColor(short nPlayer, int nFrameIndex, int X, int Y)
        {
            return djVideoFrameGrabberResultsGetPixelColor(nPlayer, nFrameIndex, X, Y);
        }
        public short VideoFrameGrabberResultsGetFilePathnameDotNet(short nPlayer, int nFrameIndex, char[] pBuffer, int nSize)
        {
            return djVideoFrameGrabberResultsGetFilePathnameDotNet(nPlayer, nFrameIndex, pBuffer, nSize);
        }
        public short VideoFullscreenMonitorCountGet(ref int nCount)
        {
            return djVideoFullscreenMonitorCountGet(ref nCount);
        }
        public short VideoFullscreenMonitorNameGetDotNet(int nMonitorIndex, char[] pBuffer, int nSize)
        {
            return djVideoFullscreenMonitorNameGetDotNet(nMonitorIndex, pBuffer, nSize);
        }
        public short VideoFullscreenMonitorPositionGet(int nMonitorIndex, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight)
        {
            return djVideoFullscreenMonitorPositionGet(nMonitorIndex, ref nLeft, ref nTop, ref nWidth, ref nHeight);
        }
        public bool VideoFullscreenMonitorIsActivated(short nPlayer, int nMonitorIndex)
        {
            return djVideoFullscreenMonitorIsActivated(nPlayer, nMonitorIndex);
        }
        public short VideoFullscreenMonitorActivate(short nPlayer, int nMonitorIndex, bool bActivate)
        {
            return djVideoFullscreenMonitorActivate(nPlayer, nMonitorIndex, bActivate);
        }
        public short VideoFullscreenMonitorPredispose(short nPlayer, int nMonitorIndex, IntPtr hWndTarget)
        {
            return djVideoFullscreenMonitorPredispose(nPlayer, nMonitorIndex, hWndTarget);
        }
        public short VideoFullscreenMonitorRemove(short nPlayer, int nMonitorIndex)
        {
            return djVideoFullscreenMonitorRemove(nPlayer, nMonitorIndex);
        }
        public short VideoOSDEnable(short nPlayer, bool bEnable)
        {
            return djVideoOSDEnable(nPlayer, bEnable);
        }
        public bool VideoOSDIsEnabled(short nPlayer)
        {
            return djVideoOSDIsEnabled(nPlayer);
        }
        public int VideoOSDKeyColorGet(short nPlayer)
        {
            return djVideoOSDKeyColorGet(nPlayer);
        }
        public short VideoOSDKeyColorSet(short nPlayer, int colorKey)
        {
            return djVideoOSDKeyColorSet(nPlayer, colorKey);
        }
        public int VideoOSDItemTextAdd(short nPlayer, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int color, short nAlignment)
        {
            return djVideoOSDItemTextAdd(nPlayer, strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref LogFont, strFacename, color, nAlignment);
        }
        public int VideoOSDItemOutlineTextAdd(short nPlayer, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth)
        {
            return djVideoOSDItemOutlineTextAdd(nPlayer, strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref LogFont, strFacename, colorText, colorOutline, nAlignment, nOutlineWidth);
        }
        public short VideoOSDItemOutlineTextChange(short nPlayer, int nItemUniqueId, string strText, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth)
        {
            return djVideoOSDItemOutlineTextChange(nPlayer, nItemUniqueId, strText, ref LogFont, strFacename, colorText, colorOutline, nAlignment, nOutlineWidth);
        }
        public short VideoOSDItemTextChange(short nPlayer, int nItemUniqueId, string strText, ref ADJ_LOGFONT_DLL LogFont, string strFacename, int color, short nAlignment)
        {
            return djVideoOSDItemTextChange(nPlayer, nItemUniqueId, strText, ref LogFont, strFacename, color, nAlignment);
        }
        public int VideoOSDItemBitmapAdd(short nPlayer, int hBitmap, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return djVideoOSDItemBitmapAdd(nPlayer, hBitmap, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }
        public short VideoOSDItemBitmapChange(short nPlayer, int nItemUniqueId, int hBitmap)
        {
            return djVideoOSDItemBitmapChange(nPlayer, nItemUniqueId, hBitmap);
        }
        public int VideoOSDItemPictureFileAdd(short nPlayer, string strPathname, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return djVideoOSDItemPictureFileAdd(nPlayer, strPathname, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }
        public short VideoOSDItemPictureFileChange(short nPlayer, int nItemUniqueId, string strPathname)
        {
            return djVideoOSDItemPictureFileChange(nPlayer, nItemUniqueId, strPathname);
        }
        public int VideoOSDItemPictureMemoryAdd(short nPlayer, IntPtr pBuffer, int nBufferLength, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return djVideoOSDItemPictureMemoryAdd(nPlayer, pBuffer, nBufferLength, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }
        public short VideoOSDItemPictureMemoryChange(short nPlayer, int nItemUniqueId, IntPtr pBuffer, int nBufferLength)
        {
            return djVideoOSDItemPictureMemoryChange(nPlayer, nItemUniqueId, pBuffer, nBufferLength);
        }
        public int VideoOSDItemRectangleAdd(short nPlayer, float fLeftPos, float fTopPos, float fWidth, float fHeight, short nAlpha, int nZOrder, bool bShow, int color)
        {
            return djVideoOSDItemRectangleAdd(nPlayer, fLeftPos, fTopPos, fWidth, fHeight, nAlpha, nZOrder, bShow, color);
        }
        public short VideoOSDItemRectangleChange(short nPlayer, int nItemUniqueId, float fLeftPos, float fTopPos, float fWidth, float fHeight, int color)
        {
            return djVideoOSDItemRectangleChange(nPlayer, nItemUniqueId, fLeftPos, fTopPos, fWidth, fHeight, color);
        }
        public short VideoOSDItemZOrderSet(short nPlayer, int nItemUniqueId, int nZOrder)
        {
            return djVideoOSDItemZOrderSet(nPlayer, nItemUniqueId, nZOrder);
        }
        public short VideoOSDItemZOrderGet(short nPlayer, int nItemUniqueId, ref int nZOrder)
        {
            return djVideoOSDItemZOrderGet(nPlayer, nItemUniqueId, ref nZOrder);
        }
        public short VideoOSDItemAlphaSet(short nPlayer, int nItemUniqueId, short nAlpha)
        {
            return djVideoOSDItemAlphaSet(nPlayer, nItemUniqueId, nAlpha);
        }
        public short VideoOSDItemAlphaGet(short nPlayer, int nItemUniqueId, ref short nAlpha)
        {
            return djVideoOSDItemAlphaGet(nPlayer, nItemUniqueId, ref nAlpha);
        }
        public short VideoOSDItemBitmapGet(short nPlayer, int nItemUniqueId, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return djVideoOSDItemBitmapGet(nPlayer, nItemUniqueId, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }
        public short VideoOSDItemShow(short nPlayer, int nItemUniqueId, bool bShow)
        {
            return djVideoOSDItemShow(nPlayer, nItemUniqueId, bShow);
        }
        public short VideoOSDItemMove(short nPlayer, int nItemUniqueId, float fLeftPos, float fTopPos)
        {
            return djVideoOSDItemMove(nPlayer, nItemUniqueId, fLeftPos, fTopPos);
        }
        public short VideoOSDItemChangeAlignment(short nPlayer, int nItemUniqueId, short nAlignment)
        {
            return djVideoOSDItemChangeAlignment(nPlayer, nItemUniqueId, nAlignment);
        }
        public short VideoOSDItemRectGet(short nPlayer, int nItemUniqueId, ref float fLeftPos, ref float fTopPos, ref float fRightPos, ref float fBottomPos)
        {
            return djVideoOSDItemRectGet(nPlayer, nItemUniqueId, ref fLeftPos, ref fTopPos, ref fRightPos, ref fBottomPos);
        }
        public short VideoOSDItemGetNormRect(short nPlayer, int nItemUniqueId, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            return djVideoOSDItemGetNormRect(nPlayer, nItemUniqueId, ref fLeft, ref fTop, ref fRight, ref fBottom);
        }
        public short VideoOSDItemRemove(short nPlayer, int nItemUniqueId)
        {
            return djVideoOSDItemRemove(nPlayer, nItemUniqueId);
        }
        public short VideoOSDItemIsOnVisibleArea(short nPlayer, int nItemUniqueId, ref int bIsOnVisibleArea)
        {
            return djVideoOSDItemIsOnVisibleArea(nPlayer, nItemUniqueId, ref bIsOnVisibleArea);
        }
        public short VideoOSDItemScrollByPixels(short nPlayer, int nItemUniqueId, int xOffset, int yOffset)
        {
            return djVideoOSDItemScrollByPixels(nPlayer, nItemUniqueId, xOffset, yOffset);
        }
        public short VideoOSDItemMovementSet(short nPlayer, int nItemUniqueId, short nDirection, short nSpeedInPixPerSec)
        {
            return djVideoOSDItemMovementSet(nPlayer, nItemUniqueId, nDirection, nSpeedInPixPerSec);
        }
        public short VideoFiltersInGraphGetCount(short nPlayer)
        {
            return djVideoFiltersInGraphGetCount(nPlayer);
        }
        public short VideoFiltersInGraphGetNameDotNet(short nPlayer, int nFilterIndex, char[] pBuffer, int nSize)
        {
            return djVideoFiltersInGraphGetNameDotNet(nPlayer, nFilterIndex, pBuffer, nSize);
        }
        public short VideoFiltersInGraphGetClsidDotNet(short nPlayer, int nFilterIndex, char[] pBuffer, int nSize)
        {
            return djVideoFiltersInGraphGetClsidDotNet(nPlayer, nFilterIndex, pBuffer, nSize);
        }
        public bool VideoFiltersInGraphHasPropertyPage(short nPlayer, int nFilterIndex)
        {
            return djVideoFiltersInGraphHasPropertyPage(nPlayer, nFilterIndex);
        }
        public short VideoFiltersInGraphShowPropertyPage(short nPlayer, int nFilterIndex)
        {
            return djVideoFiltersInGraphShowPropertyPage(nPlayer, nFilterIndex);
        }
        public short VideoScreenshotSaveToFile(short nPlayer, int nUniqueID, string strPathname, short nFormat, int nFormatParameter)
        {
            return djVideoScreenshotSaveToFile(nPlayer, nUniqueID, strPathname, nFormat, nFormatParameter);
        }
        public void VideoDisableVMR7(bool bDisable)
        {
            djVideoDisableVMR7(bDisable);
        }
        public short VideoAttachToVideoMixer(short nPlayer, int nMixerUniqueId)
        {
            return djVideoAttachToVideoMixer(nPlayer, nMixerUniqueId);
        }
        public short VideoStreamKeepAspectRatio(short nPlayer, bool bKeepAspectRatio)
        {
            return djVideoStreamKeepAspectRatio(nPlayer, bKeepAspectRatio);
        }
        public short VideoStreamSendToActiveMovieWin(short nPlayer, bool bSend)
        {
            return djVideoStreamSendToActiveMovieWin(nPlayer, bSend);
        }
        public short VideoDetachFromVideoMixer(short nPlayer, int nMixerUniqueId)
        {
            return djVideoDetachFromVideoMixer(nPlayer, nMixerUniqueId);
        }
        public short VideoWindowAdd(short nPlayer, int nUniqueID, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djVideoWindowAdd(nPlayer, nUniqueID, hWndTarget, nLeft, nTop, nWidth, nHeight);
        }
        public short VideoWindowChangeTarget(short nPlayer, int nUniqueID, IntPtr hWndTarget)
        {
            return djVideoWindowChangeTarget(nPlayer, nUniqueID, hWndTarget);
        }
        public short VideoWindowGetHWND(short nPlayer, int nUniqueID, ref IntPtr hWnd)
        {
            return djVideoWindowGetHWND(nPlayer, nUniqueID, ref hWnd);
        }
        public short VideoWindowMove(short nPlayer, int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djVideoWindowMove(nPlayer, nUniqueID, nLeft, nTop, nWidth, nHeight);
        }
        public short VideoWindowShow(short nPlayer, int nUniqueID, bool bShow)
        {
            return djVideoWindowShow(nPlayer, nUniqueID, bShow);
        }
        public short WasapiDeviceGetCount(short nDeviceType, ref int nDevicesCount)
        {
            return djWasapiDeviceGetCount(nDeviceType, ref nDevicesCount);
        }
        public short WasapiDeviceCoreAudioIndexGet(int nDeviceIndex, short nDeviceType, ref int nIndexCoreAudio)
        {
            return djWasapiDeviceCoreAudioIndexGet(nDeviceIndex, nDeviceType, ref nIndexCoreAudio);
        }
        public uint WasapiDeviceGetDescDotNet(int nDeviceIndex, short nDeviceType, char[] pBuffer, int nValue)
        {
            return djWasapiDeviceGetDescDotNet(nDeviceIndex, nDeviceType, pBuffer, nValue);
        }
        public bool WasapiDeviceIsFormatSupported(int nDeviceIndex, short nDeviceType, int nFrequency, short nChannels)
        {
            return djWasapiDeviceIsFormatSupported(nDeviceIndex, nDeviceType, nFrequency, nChannels);
        }
        public short WasapiDeviceSharedFormatGet(int nDeviceIndex, short nDeviceType, ref int nFrequency, ref short nChannels)
        {
            return djWasapiDeviceSharedFormatGet(nDeviceIndex, nDeviceType, ref nFrequency, ref nChannels);
        }
        public short WasapiDeviceLatencyGet(int nDeviceIndex, short nDeviceType, ref int nLatencyMs)
        {
            return djWasapiDeviceLatencyGet(nDeviceIndex, nDeviceType, ref nLatencyMs);
        }
        public short WasapiDeviceChannelsGet(int nDeviceIndex, short nDeviceType, ref int nChannelsCount)
        {
            return djWasapiDeviceChannelsGet(nDeviceIndex, nDeviceType, ref nChannelsCount);
        }
        public bool WasapiDeviceIsStarted(int nDeviceIndex, short nDeviceType)
        {
            return djWasapiDeviceIsStarted(nDeviceIndex, nDeviceType);
        }
        public short WasapiDeviceVolumeGet(int nDeviceIndex, short nDeviceType, short nScaleType, ref float fVolumeLevel)
        {
            return djWasapiDeviceVolumeGet(nDeviceIndex, nDeviceType, nScaleType, ref fVolumeLevel);
        }
        public short WasapiDeviceVolumeSet(int nDeviceIndex, short nDeviceType, short nScaleType, float fVolumeLevel)
        {
            return djWasapiDeviceVolumeSet(nDeviceIndex, nDeviceType, nScaleType, fVolumeLevel);
        }
        public short WasapiDeviceMuteGet(int nDeviceIndex, short nDeviceType, ref bool bMute)
        {
            return djWasapiDeviceMuteGet(nDeviceIndex, nDeviceType, ref bMute);
        }
        public short WasapiDeviceMuteSet(int nDeviceIndex, short nDeviceType, bool bMute)
        {
            return djWasapiDeviceMuteSet(nDeviceIndex, nDeviceType, bMute);
        }
        public short WasapiDeviceStartExclusive(int nDeviceIndex, short nDeviceType, int nSampleRate, short nChannels, int nBufferLengthMs, int nBufferUpdateTimeMs)
        {
            return djWasapiDeviceStartExclusive(nDeviceIndex, nDeviceType, nSampleRate, nChannels, nBufferLengthMs, nBufferUpdateTimeMs);
        }
        public short WasapiDeviceStartShared(int nDeviceIndex, short nDeviceType, short nChannelMode, int nBufferLengthMs, int nBufferUpdateTimeMs)
        {
            return djWasapiDeviceStartShared(nDeviceIndex, nDeviceType, nChannelMode, nBufferLengthMs, nBufferUpdateTimeMs);
        }
        public short WasapiDeviceStop(int nDeviceIndex, short nDeviceType, bool bReset)
        {
            return djWasapiDeviceStop(nDeviceIndex, nDeviceType, bReset);
        }
        public short WasapiInputDeviceAttachToPlayer(short nPlayer, int nDeviceIndex, short nDeviceType)
        {
            return djWasapiInputDeviceAttachToPlayer(nPlayer, nDeviceIndex, nDeviceType);
        }
        public short WasapiInputDeviceIsAttachedToPlayer(short nPlayer, ref bool bIsAttached)
        {
            return djWasapiInputDeviceIsAttachedToPlayer(nPlayer, ref bIsAttached);
        }
        public short WasapiInputDeviceAttachedToPlayerTypeGet(short nPlayer, ref short nDeviceType)
        {
            return djWasapiInputDeviceAttachedToPlayerTypeGet(nPlayer, ref nDeviceType);
        }
        public short WasapiInputDeviceAttachedToPlayerIndexGet(short nPlayer, ref int nDeviceIndex)
        {
            return djWasapiInputDeviceAttachedToPlayerIndexGet(nPlayer, ref nDeviceIndex);
        }
        public short VideoMixerBackgroundColorSet(int nMixerID, int colorBackground)
        {
            return djVideoMixerBackgroundColorSet(nMixerID, colorBackground);
        }
        public int VideoMixerCreate(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorBackground)
        {
            return djVideoMixerCreate(hWndParent, nLeft, nTop, nWidth, nHeight, colorBackground);
        }
        public short VideoMixerDestroy(int nMixerID)
        {
            return djVideoMixerDestroy(nMixerID);
        }
        public short VideoMixerGetHWND(int nMixerID, ref IntPtr hWnd)
        {
            return djVideoMixerGetHWND(nMixerID, ref hWnd);
        }
        public short VideoMixerMove(int nMixerID, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djVideoMixerMove(nMixerID, nLeft, nTop, nWidth, nHeight);
        }
        public short VideoMixerOSDBackgroundBitmapSet(int nMixerID, IntPtr hBitmap, bool bKeepAspectRatio)
        {
            return djVideoMixerOSDBackgroundBitmapSet(nMixerID, hBitmap, bKeepAspectRatio);
        }
        public short VideoMixerOSDBackgroundPictureFileSet(int nMixerID, string strPathname, bool bKeepAspectRatio)
        {
            return djVideoMixerOSDBackgroundPictureFileSet(nMixerID, strPathname, bKeepAspectRatio);
        }
        public short VideoMixerOSDEnable(int nMixerID, bool bEnable, bool bZoomContentsOnResize)
        {
            return djVideoMixerOSDEnable(nMixerID, bEnable, bZoomContentsOnResize);
        }
        public short VideoMixerOSDIsEnabled(int nMixerID, ref bool bEnabled)
        {
            return djVideoMixerOSDIsEnabled(nMixerID, ref bEnabled);
        }
        public short VideoMixerOSDItemAlphaGet(int nMixerID, int nItemID, ref short nAlpha)
        {
            return djVideoMixerOSDItemAlphaGet(nMixerID, nItemID, ref nAlpha);
        }
        public short VideoMixerOSDItemAlphaSet(int nMixerID, int nItemID, short nAlpha)
        {
            return djVideoMixerOSDItemAlphaSet(nMixerID, nItemID, nAlpha);
        }
        public int VideoMixerOSDItemBitmapAdd(int nMixerID, IntPtr hBitmap, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return djVideoMixerOSDItemBitmapAdd(nMixerID, hBitmap, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }
        public short VideoMixerOSDItemBitmapChange(int nMixerID, int nItemID, IntPtr hBitmap)
        {
            return djVideoMixerOSDItemBitmapChange(nMixerID, nItemID, hBitmap);
        }
        public short VideoMixerOSDItemBitmapGet(int nMixerID, int nItemID, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return djVideoMixerOSDItemBitmapGet(nMixerID, nItemID, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }
        public short VideoMixerOSDItemChangeAlignment(int nMixerID, int nItemID, short nAlignment)
        {
            return djVideoMixerOSDItemChangeAlignment(nMixerID, nItemID, nAlignment);
        }
        public short VideoMixerOSDItemIsOnVisibleArea(int nMixerID, int nItemID, ref bool bIsVisible)
        {
            return djVideoMixerOSDItemIsOnVisibleArea(nMixerID, nItemID, ref bIsVisible);
        }
        public short VideoMixerOSDItemMove(int nMixerID, int nItemID, float fLeftPos, float fTopPos)
        {
            return djVideoMixerOSDItemMove(nMixerID, nItemID, fLeftPos, fTopPos);
        }
        public short VideoMixerOSDItemMovementSet(int nMixerID, int nItemID, short nDirection, short nSpeedInPixPerSec)
        {
            return djVideoMixerOSDItemMovementSet(nMixerID, nItemID, nDirection, nSpeedInPixPerSec);
        }
        public short VideoMixerOSDItemNormalizedRectGet(int nMixerID, int nItemID, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            return djVideoMixerOSDItemNormalizedRectGet(nMixerID, nItemID, ref fLeft, ref fTop, ref fRight, ref fBottom);
        }
        public int VideoMixerOSDItemOutlineTextAdd(int nMixerID, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL logFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth)
        {
            return djVideoMixerOSDItemOutlineTextAdd(nMixerID, strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref logFont, strFacename, colorText, colorOutline, nAlignment, nOutlineWidth);
        }
        public short VideoMixerOSDItemOutlineTextChange(int nMixerID, int nItemID, string strText, ref ADJ_LOGFONT_DLL logFont, string strFacename, int colorText, int colorOutline, short nAlignment, short nOutlineWidth)
        {
            return djVideoMixerOSDItemOutlineTextChange(nMixerID, nItemID, strText, ref logFont, strFacename, colorText, colorOutline, nAlignment, nOutlineWidth);
        }
        public int VideoMixerOSDItemPictureFileAdd(int nMixerID, string strPathname, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return djVideoMixerOSDItemPictureFileAdd(nMixerID, strPathname, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }
        public short VideoMixerOSDItemPictureFileChange(int nMixerID, int nItemID, string strPathname)
        {
            return djVideoMixerOSDItemPictureFileChange(nMixerID, nItemID, strPathname);
        }
        public int VideoMixerOSDItemPictureMemoryAdd(int nMixerID, IntPtr pBuffer, int nBufferLength, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return djVideoMixerOSDItemPictureMemoryAdd(nMixerID, pBuffer, nBufferLength, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }
        public short VideoMixerOSDItemPictureMemoryChange(int nMixerID, int nItemID, IntPtr pBuffer, int nBufferLength)
        {
            return djVideoMixerOSDItemPictureMemoryChange(nMixerID, nItemID, pBuffer, nBufferLength);
        }
        public int VideoMixerOSDItemRectangleAdd(int nMixerID, float fLeftPos, float fTopPos, float fWidth, float fHeight, short nAlpha, int nZOrder, bool bShow, int color)
        {
            return djVideoMixerOSDItemRectangleAdd(nMixerID, fLeftPos, fTopPos, fWidth, fHeight, nAlpha, nZOrder, bShow, color);
        }
        public short VideoMixerOSDItemRectangleChange(int nMixerID, int nItemID, float fLeftPos, float fTopPos, float fWidth, float fHeight, int color)
        {
            return djVideoMixerOSDItemRectangleChange(nMixerID, nItemID, fLeftPos, fTopPos, fWidth, fHeight, color);
        }
        public short VideoMixerOSDItemRemove(int nMixerID, int nItemID)
        {
            return djVideoMixerOSDItemRemove(nMixerID, nItemID);
        }
        public short VideoMixerOSDItemScrollByPixels(int nMixerID, int nItemID, int xOffset, int yOffset)
        {
            return djVideoMixerOSDItemScrollByPixels(nMixerID, nItemID, xOffset, yOffset);
        }
        public short VideoMixerOSDItemShow(int nMixerID, int nItemID, bool bShow)
        {
            return djVideoMixerOSDItemShow(nMixerID, nItemID, bShow);
        }
        public int VideoMixerOSDItemTextAdd(int nMixerID, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ref ADJ_LOGFONT_DLL logFont, string strFacename, int color, short nAlignment)
        {
            return djVideoMixerOSDItemTextAdd(nMixerID, strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref logFont, strFacename, color, nAlignment);
        }
        public short VideoMixerOSDItemTextChange(int nMixerID, int nItemID, string strText, ref ADJ_LOGFONT_DLL logFont, string strFacename, int color, short nAlignment)
        {
            return djVideoMixerOSDItemTextChange(nMixerID, nItemID, strText, ref logFont, strFacename, color, nAlignment);
        }
        public short VideoMixerOSDItemZOrderGet(int nMixerID, int nItemID, ref int nZOrder)
        {
            return djVideoMixerOSDItemZOrderGet(nMixerID, nItemID, ref nZOrder);
        }
        public short VideoMixerOSDItemZOrderSet(int nMixerID, int nItemID, int nZOrder)
        {
            return djVideoMixerOSDItemZOrderSet(nMixerID, nItemID, nZOrder);
        }
        public int VideoMixerOSDKeyColorGet(int nMixerID)
        {
            return djVideoMixerOSDKeyColorGet(nMixerID);
        }
        public short VideoMixerOSDKeyColorSet(int nMixerID, int colorKey)
        {
            return djVideoMixerOSDKeyColorSet(nMixerID, colorKey);
        }
        public short VideoMixerOSDNormalizedRectGet(int nMixerID, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            return djVideoMixerOSDNormalizedRectGet(nMixerID, ref fLeft, ref fTop, ref fRight, ref fBottom);
        }
        public short VideoMixerOSDNormalizedRectSet(int nMixerID, float fLeft, float fTop, float fRight, float fBottom)
        {
            return djVideoMixerOSDNormalizedRectSet(nMixerID, fLeft, fTop, fRight, fBottom);
        }
        public short VideoMixerPlayerAlphaGet(int nMixerID, short nPlayer, ref int nAlpha)
        {
            return djVideoMixerPlayerAlphaGet(nMixerID, nPlayer, ref nAlpha);
        }
        public short VideoMixerPlayerAlphaSet(int nMixerID, short nPlayer, int nAlpha)
        {
            return djVideoMixerPlayerAlphaSet(nMixerID, nPlayer, nAlpha);
        }
        public short VideoMixerPlayerNormalizedRectGet(int nMixerID, short nPlayer, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            return djVideoMixerPlayerNormalizedRectGet(nMixerID, nPlayer, ref fLeft, ref fTop, ref fRight, ref fBottom);
        }
        public short VideoMixerPlayerNormalizedRectSet(int nMixerID, short nPlayer, float fLeft, float fTop, float fRight, float fBottom)
        {
            return djVideoMixerPlayerNormalizedRectSet(nMixerID, nPlayer, fLeft, fTop, fRight, fBottom);
        }
        public short VideoMixerPlayerNormalizedRectSetIdeal(int nMixerID, short nPlayer)
        {
            return djVideoMixerPlayerNormalizedRectSetIdeal(nMixerID, nPlayer);
        }
        public short VideoMixerPlayerZOrderGet(int nMixerID, short nPlayer, ref int nZOrder)
        {
            return djVideoMixerPlayerZOrderGet(nMixerID, nPlayer, ref nZOrder);
        }
        public short VideoMixerPlayerZOrderSet(int nMixerID, short nPlayer, int nZOrder)
        {
            return djVideoMixerPlayerZOrderSet(nMixerID, nPlayer, nZOrder);
        }
        public short VideoMixerReset(int nMixerID)
        {
            return djVideoMixerReset(nMixerID);
        }
        public short VideoMixerScreenshotSaveToFile(int nMixerID, string strPathname, short nFormat, int nFormatParameter)
        {
            return djVideoMixerScreenshotSaveToFile(nMixerID, strPathname, nFormat, nFormatParameter);
        }
        public short VideoMixerShow(int nMixerID, bool bShow)
        {
            return djVideoMixerShow(nMixerID, bShow);
        }
        public short AsioAttachInputChannelToPlayer(short nPlayer, int nDeviceIndex, short nFirstChannel, short nTotalChannels)
        {
            return djAsioAttachInputChannelToPlayer(nPlayer, nDeviceIndex, nFirstChannel, nTotalChannels);
        }
        public short AsioControlPanelDisplay(int nDeviceIndex)
        {
            return djAsioControlPanelDisplay(nDeviceIndex);
        }
        public short AsioDeviceVolumeGet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, short nScaleType, ref float fVolume)
        {
            return djAsioDeviceVolumeGet(nDeviceIndex, nChannelIndex, bInputChannel, nScaleType, ref fVolume);
        }
        public short AsioDeviceVolumeSet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, float fVolume, short nScaleType)
        {
            return djAsioDeviceVolumeSet(nDeviceIndex, nChannelIndex, bInputChannel, fVolume, nScaleType);
        }
        public uint AsioDeviceGetChannelDescDotNet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, char[] pBuffer, int nLength)
        {
            return djAsioDeviceGetChannelDescDotNet(nDeviceIndex, nChannelIndex, bInputChannel, pBuffer, nLength);
        }
        public short AsioDeviceGetChannelsCount(int nDeviceIndex, bool bInputChannel)
        {
            return djAsioDeviceGetChannelsCount(nDeviceIndex, bInputChannel);
        }
        public short AsioDeviceGetCount()
        {
            return djAsioDeviceGetCount();
        }
        public uint AsioDeviceGetDescDotNet(int nDeviceIndex, char[] pBuffer, int nLength)
        {
            return djAsioDeviceGetDescDotNet(nDeviceIndex, pBuffer, nLength);
        }
        public uint AsioDeviceGetDriverPathnameDotNet(int nDeviceIndex, char[] pBuffer, int nLength)
        {
            return djAsioDeviceGetDriverPathnameDotNet(nDeviceIndex, pBuffer, nLength);
        }
        public short AsioDeviceGetIndexFromOutput(short nOutputIndex)
        {
            return djAsioDeviceGetIndexFromOutput(nOutputIndex);
        }
        public short AsioDeviceGetOutputIndex(int nDeviceIndex)
        {
            return djAsioDeviceGetOutputIndex(nDeviceIndex);
        }
        public bool AsioDeviceIsStarted(int nDeviceIndex)
        {
            return djAsioDeviceIsStarted(nDeviceIndex);
        }
        public int AsioDeviceLatencyGet(int nDeviceIndex, bool bInputChannel)
        {
            return djAsioDeviceLatencyGet(nDeviceIndex, bInputChannel);
        }
        public short AsioDeviceMonoToStereoSet(int nDeviceIndex, bool bMonoToStereo)
        {
            return djAsioDeviceMonoToStereoSet(nDeviceIndex, bMonoToStereo);
        }
        public short AsioDeviceSampleRateCurrentGet(int nDeviceIndex, ref int nRate)
        {
            return djAsioDeviceSampleRateCurrentGet(nDeviceIndex, ref nRate);
        }
        public short AsioDeviceSampleRateSupportedCountGet(int nDeviceIndex, ref int nCount)
        {
            return djAsioDeviceSampleRateSupportedCountGet(nDeviceIndex, ref nCount);
        }
        public short AsioDeviceSampleRateSupportedGet(int nDeviceIndex, int nSampleRateIndex, ref int nRate)
        {
            return djAsioDeviceSampleRateSupportedGet(nDeviceIndex, nSampleRateIndex, ref nRate);
        }
        public short AsioDeviceStart(int nDeviceIndex, int nSampleRate, short nChannelMode, short nOutputChannelFirst)
        {
            return djAsioDeviceStart(nDeviceIndex, nSampleRate, nChannelMode, nOutputChannelFirst);
        }
        public short AsioDeviceStop(int nDeviceIndex)
        {
            return djAsioDeviceStop(nDeviceIndex);
        }
        public short AsioPlayerOutputChannelGet(short nPlayer)
        {
            return djAsioPlayerOutputChannelGet(nPlayer);
        }
        public short AsioPlayerOutputChannelSet(short nPlayer, short nChannelIndex)
        {
            return djAsioPlayerOutputChannelSet(nPlayer, nChannelIndex);
        }
        public short AsioDeviceListenInputStart(int nDeviceIndex, int nInputChannelFirst, int nOutputChannelFirst, int nTotalChannels)
        {
            return djAsioDeviceListenInputStart(nDeviceIndex, nInputChannelFirst, nOutputChannelFirst, nTotalChannels);
        }
        public short AsioDeviceListenInputPause(int nDeviceIndex)
        {
            return djAsioDeviceListenInputPause(nDeviceIndex);
        }
        public short AsioDeviceListenInputResume(int nDeviceIndex)
        {
            return djAsioDeviceListenInputResume(nDeviceIndex);
        }
        public short AsioDeviceListenInputPlayerGet(int nDeviceIndex, ref short nPlayer)
        {
            return djAsioDeviceListenInputPlayerGet(nDeviceIndex, ref nPlayer);
        }
        public int DelayedPlaybackListAddItem(short nPlayer, string strPathname, int nDelay, int nStartPos, int nEndPos, int nLoopCount, int nFadeInLength, int nFadeOutLength)
        {
            return djDelayedPlaybackListAddItem(nPlayer, strPathname, nDelay, nStartPos, nEndPos, nLoopCount, nFadeInLength, nFadeOutLength);
        }
        public int DelayedPlaybackListGetCount()
        {
            return djDelayedPlaybackListGetCount();
        }
        public void DelayedPlaybackListRemoveAll()
        {
            djDelayedPlaybackListRemoveAll();
        }
        public short DelayedPlaybackListRemoveItem(int nFileUniqueID)
        {
            return djDelayedPlaybackListRemoveItem(nFileUniqueID);
        }
        public int DelayedPlaybackItemGetDuration(int nFileUniqueID)
        {
            return djDelayedPlaybackItemGetDuration(nFileUniqueID);
        }
        public short DelayedPlaybackItemGetFadeTime(int nFileUniqueID, ref int nFadeInLength, ref int nFadeOutLength)
        {
            return djDelayedPlaybackItemGetFadeTime(nFileUniqueID, ref nFadeInLength, ref nFadeOutLength);
        }
        public short DelayedPlaybackItemGetLoopCount(int nFileUniqueID, ref int nLoopCount)
        {
            return djDelayedPlaybackItemGetLoopCount(nFileUniqueID, ref nLoopCount);
        }
        public short DelayedPlaybackItemGetRange(int nFileUniqueID, ref int nStartPos, ref int nEndPos)
        {
            return djDelayedPlaybackItemGetRange(nFileUniqueID, ref nStartPos, ref nEndPos);
        }
        public short DelayedPlaybackItemPlayNow(int nFileUniqueID, bool bRemoveFromList)
        {
            return djDelayedPlaybackItemPlayNow(nFileUniqueID, bRemoveFromList);
        }
        public short DelayedPlaybackItemResetDelay(int nFileUniqueID, int nDelay)
        {
            return djDelayedPlaybackItemResetDelay(nFileUniqueID, nDelay);
        }
        public short DelayedPlaybackItemSetFadeTime(int nFileUniqueID, int nFadeInLength, int nFadeOutLength)
        {
            return djDelayedPlaybackItemSetFadeTime(nFileUniqueID, nFadeInLength, nFadeOutLength);
        }
        public short DelayedPlaybackItemSetLoopCount(int nFileUniqueID, int nLoopCount)
        {
            return djDelayedPlaybackItemSetLoopCount(nFileUniqueID, nLoopCount);
        }
        public short DelayedPlaybackItemSetRange(int nFileUniqueID, int nStartPos, int nEndPos)
        {
            return djDelayedPlaybackItemSetRange(nFileUniqueID, nStartPos, nEndPos);
        }
        public bool DelayedPlaybackAllowOverlappingGet()
        {
            return djDelayedPlaybackAllowOverlappingGet();
        }
        public void DelayedPlaybackAllowOverlappingSet(bool bAllowOverlapping)
        {
            djDelayedPlaybackAllowOverlappingSet(bAllowOverlapping);
        }
        public IntPtr WaveformScrollerCreate(short nPlayer, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor)
        {
            return djWaveformScrollerCreate(nPlayer, hWndParent, nLeft, nTop, nWidth, nHeight, colorParentBackColor);
        }
        public short WaveformScrollerMove(IntPtr hWndWaveformScroller, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return djWaveformScrollerMove(hWndWaveformScroller, nLeft, nTop, nWidth, nHeight);
        }
        public short WaveformScrollerDestroy(IntPtr hWndWaveformScroller)
        {
            return djWaveformScrollerDestroy(hWndWaveformScroller);
        }
        public short WaveformScrollerGetViewLength(IntPtr hWndWaveformScroller, ref int nLengthInMs)
        {
            return djWaveformScrollerGetViewLength(hWndWaveformScroller, ref nLengthInMs);
        }
        public short WaveformScrollerRefresh(IntPtr hWndWaveformScroller)
        {
            return djWaveformScrollerRefresh(hWndWaveformScroller);
        }
        public short WaveformScrollerSetBackPictureFromFile(IntPtr hWndWaveformScroller, string strPathname, short nMode)
        {
            return djWaveformScrollerSetBackPictureFromFile(hWndWaveformScroller, strPathname, nMode);
        }
        public short WaveformScrollerSetBackPictureFromHandle(IntPtr hWndWaveformScroller, IntPtr hBitmap, short nMode)
        {
            return djWaveformScrollerSetBackPictureFromHandle(hWndWaveformScroller, hBitmap, nMode);
        }
        public short WaveformScrollerSetCursor(IntPtr hWndWaveformScroller, IntPtr hCursor)
        {
            return djWaveformScrollerSetCursor(hWndWaveformScroller, hCursor);
        }
        public short WaveformScrollerSettingsGet(IntPtr hWndWaveformScroller, ref WSCROLLER_SETTINGS_DLL settings)
        {
            return djWaveformScrollerSettingsGet(hWndWaveformScroller, ref settings);
        }
        public short WaveformScrollerSettingsSet(IntPtr hWndWaveformScroller, ref WSCROLLER_SETTINGS_DLL settings)
        {
            return djWaveformScrollerSettingsSet(hWndWaveformScroller, ref settings);
        }
        public short WaveformScrollerSetViewLength(IntPtr hWndWaveformScroller, int nLengthInMs)
        {
            return djWaveformScrollerSetViewLength(hWndWaveformScroller, nLengthInMs);
        }
        public short WaveformScrollerPlaybackOnScrollEnable(IntPtr hWndWaveformScroller, bool bEnable, int nScrollSensitivity)
        {
            return djWaveformScrollerPlaybackOnScrollEnable(hWndWaveformScroller, bEnable, nScrollSensitivity);
        }
        public short WaveformScrollerPlaybackOnScrollInfoGet(IntPtr hWndWaveformScroller, ref bool bEnable, ref int nScrollSensitivity)
        {
            return djWaveformScrollerPlaybackOnScrollInfoGet(hWndWaveformScroller, ref bEnable, ref nScrollSensitivity);
        }
        public short WaveformScrollerPlayerGet(IntPtr hWndWaveformScroller, ref short nPlayer)
        {
            return djWaveformScrollerPlayerGet(hWndWaveformScroller, ref nPlayer);
        }
	    public int GetEncodingWmaBitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex)
	    {
		    return djGetEncodingWmaBitrate(nInputDevice, nFormatIndex, nBitrateIndex);
	    }
	    public short GetEncodingWmaBitratesCount(short nInputDevice, short nFormatIndex)
	    {
		    return djGetEncodingWmaBitratesCount(nInputDevice, nFormatIndex);
	    }
	    public int GetEncodingWmaCBR(int nFrequency, short nChannels, short nEncodeMode, short nBitrateIndex)
	    {
		    return djGetEncodingWmaCBR(nFrequency, nChannels, nEncodeMode, nBitrateIndex);
	    }
	    public short GetEncodingWmaCBRCount(int nFrequency, short nChannels, short nEncodeMode)
	    {
		    return djGetEncodingWmaCBRCount(nFrequency, nChannels, nEncodeMode);
	    }
	    public short GetEncodingWmaProfileCount()
	    {
		    return djGetEncodingWmaProfileCount();
	    }
	    public short GetEncodingWmaProfileInfoDotNet(short nIndexProfile, ref int nFrequency, ref short nChannels, ref int nInfo, ref short nEncodeMode, char[] pBuffer, int nBufferLength)
	    {
		    return djGetEncodingWmaProfileInfoDotNet(nIndexProfile, ref nFrequency, ref nChannels, ref nInfo, ref nEncodeMode, pBuffer, nBufferLength);
	    }
	    public short GetEncodingWmaProfileProCount()
	    {
		    return djGetEncodingWmaProfileProCount();
	    }
	    public short GetEncodingWmaProfileProInfoDotNet(short nIndexProfile, ref int nFrequency, ref short nChannels, ref short nBitsPerSample, ref int nInfo, ref short nEncodeMode, char[] pBuffer, int nBufferLength)
	    {
		    return djGetEncodingWmaProfileProInfoDotNet(nIndexProfile, ref nFrequency, ref nChannels, ref nBitsPerSample, ref nInfo, ref nEncodeMode, pBuffer, nBufferLength);
	    }
	    public short GetEncodingWmaVBRQualitiesCount(short nInputDevice, short nFormatIndex)
	    {
		    return djGetEncodingWmaVBRQualitiesCount(nInputDevice, nFormatIndex);
	    }
	    public short GetEncodingWmaVBRQualitiesCountEx(int nFrequency, short nChannels)
	    {
		    return djGetEncodingWmaVBRQualitiesCountEx(nFrequency, nChannels);
	    }
	    public int GetEncodingWmaVBRQuality(short nInputDevice, short nFormatIndex, short nBitrateIndex)
	    {
		    return djGetEncodingWmaVBRQuality(nInputDevice, nFormatIndex, nBitrateIndex);
	    }
	    public int GetEncodingWmaVBRQualityEx(int nFrequency, short nChannels, short nBitrateIndex)
	    {
		    return djGetEncodingWmaVBRQualityEx(nFrequency, nChannels, nBitrateIndex);
	    }
	    public short TrackBoardCreate(short nPlayer, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int nInitialDurationMs, int nTracks, int colorParentBackColor)
	    {
		    return djTrackBoardCreate(nPlayer, hWndParent, nLeft, nTop, nWidth, nHeight, nInitialDurationMs, nTracks, colorParentBackColor);
	    }
	    public short TrackBoardCurrentDurationGet(short nPlayer, ref int nDurationMs)
	    {
		    return djTrackBoardCurrentDurationGet(nPlayer, ref nDurationMs);
	    }
	    public short TrackBoardDestroy(short nPlayer)
	    {
		    return djTrackBoardDestroy(nPlayer);
	    }
	    public short TrackBoardDisplayRangeGet(short nPlayer, ref int nBeginPosInMs, ref int nEndPosInMs)
	    {
		    return djTrackBoardDisplayRangeGet(nPlayer, ref nBeginPosInMs, ref nEndPosInMs);
	    }
	    public short TrackBoardDisplayRangeSet(short nPlayer, int nBeginPosInMs, int nEndPosInMs)
	    {
		    return djTrackBoardDisplayRangeSet(nPlayer, nBeginPosInMs, nEndPosInMs);
	    }
	    public short TrackBoardDisplayWidthGet(short nPlayer, ref int nWidthInMs, ref int nWidthInPixels)
	    {
		    return djTrackBoardDisplayWidthGet(nPlayer, ref nWidthInMs, ref nWidthInPixels);
	    }
	    public short TrackBoardFreeMemory(short nPlayer)
	    {
		    return djTrackBoardFreeMemory(nPlayer);
	    }
	    public short TrackBoardRectangleGet(short nPlayer, short nIdRectangle, int nFirstId, int nSecondId, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight)
	    {
		    return djTrackBoardRectangleGet(nPlayer, nIdRectangle, nFirstId, nSecondId, ref nLeft, ref nTop, ref nWidth, ref nHeight);
	    }
	    public short TrackBoardItemAmplitudeGet(short nPlayer, int nUniqueId, ref float fAmplitude)
	    {
		    return djTrackBoardItemAmplitudeGet(nPlayer, nUniqueId, ref fAmplitude);
	    }
	    public short TrackBoardItemAmplitudeSet(short nPlayer, int nUniqueId, float fAmplitude, bool bAutoRefresh)
	    {
		    return djTrackBoardItemAmplitudeSet(nPlayer, nUniqueId, fAmplitude, bAutoRefresh);
	    }
	    public short TrackBoardItemAttachAllInTrack(short nPlayer, int nTrack)
	    {
		    return djTrackBoardItemAttachAllInTrack(nPlayer, nTrack);
	    }
	    public short TrackBoardItemAttachToPrevious(short nPlayer, int nUniqueId)
	    {
		    return djTrackBoardItemAttachToPrevious(nPlayer, nUniqueId);
	    }
	    public short TrackBoardItemAttachToNext(short nPlayer, int nUniqueId)
	    {
		    return djTrackBoardItemAttachToNext(nPlayer, nUniqueId);
	    }
	    public short TrackBoardItemClone(short nPlayer, int nUniqueId, int nTotalClones, bool bSameVolumePoints, bool bSameAmplitude, bool bSameFading)
	    {
		    return djTrackBoardItemClone(nPlayer, nUniqueId, nTotalClones, bSameVolumePoints, bSameAmplitude, bSameFading);
	    }
	    public short TrackBoardItemCompose(short nPlayer, int nUniqueId)
	    {
		    return djTrackBoardItemCompose(nPlayer, nUniqueId);
	    }
	    public short TrackBoardItemDurationStretch(short nPlayer, int nUniqueId, int nNewDurationMs)
	    {
		    return djTrackBoardItemDurationStretch(nPlayer, nUniqueId, nNewDurationMs);
	    }
	    public short TrackBoardItemDurationGet(short nPlayer, int nUniqueId, ref int nLoadedDurationMs, ref int nOriginalDurationMs)
	    {
		    return djTrackBoardItemDurationGet(nPlayer, nUniqueId, ref nLoadedDurationMs, ref nOriginalDurationMs);
	    }
	    public short TrackBoardItemFriendlyNameGet(short nPlayer, int nUniqueId, char[] pBuffer, ref int lenBuffer)
	    {
		    return djTrackBoardItemFriendlyNameGet(nPlayer, nUniqueId, pBuffer, ref lenBuffer);
	    }
	    public short TrackBoardItemFriendlyNameSet(short nPlayer, int nUniqueId, string strFriendlyName)
	    {
		    return djTrackBoardItemFriendlyNameSet(nPlayer, nUniqueId, strFriendlyName);
	    }
	    public short TrackBoardItemIndexGet(short nPlayer, int nUniqueId, ref int nIndex)
	    {
		    return djTrackBoardItemIndexGet(nPlayer, nUniqueId, ref nIndex);
	    }
	    public short TrackBoardItemOffsetGet(short nPlayer, int nUniqueId, ref int nOffsetMs)
	    {
		    return djTrackBoardItemOffsetGet(nPlayer, nUniqueId, ref nOffsetMs);
	    }
	    public short TrackBoardItemOffsetSet(short nPlayer, int nUniqueId, int nOffsetMs)
	    {
		    return djTrackBoardItemOffsetSet(nPlayer, nUniqueId, nOffsetMs);
	    }
	    public short TrackBoardItemRemove(short nPlayer, int nUniqueId)
	    {
		    return djTrackBoardItemRemove(nPlayer, nUniqueId);
	    }
	    public short TrackBoardItemsCountGet(short nPlayer, ref int nItems)
	    {
		    return djTrackBoardItemsCountGet(nPlayer, ref nItems);
	    }
	    public short TrackBoardItemSelect(short nPlayer, int nUniqueId)
	    {
		    return djTrackBoardItemSelect(nPlayer, nUniqueId);
	    }
	    public short TrackBoardItemSoundFileAdd(short nPlayer, string strFriendlyName, int nTrack, string strPathname, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
	    {
		    return djTrackBoardItemSoundFileAdd(nPlayer, strFriendlyName, nTrack, strPathname, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
	    }
	    public short TrackBoardItemSoundFileLoadRangeGet(short nPlayer, int nUniqueId, ref int nStartPositionMs, ref int nEndPositionMs)
	    {
		    return djTrackBoardItemSoundFileLoadRangeGet(nPlayer, nUniqueId, ref nStartPositionMs, ref nEndPositionMs);
	    }
	    public short TrackBoardItemSoundFileLoadRangeSet(short nPlayer, int nUniqueId, int nStartPositionMs, int nEndPositionMs, bool bAutoRefresh)
	    {
		    return djTrackBoardItemSoundFileLoadRangeSet(nPlayer, nUniqueId, nStartPositionMs, nEndPositionMs, bAutoRefresh);
	    }
	    public short TrackBoardItemSoundFileRawAdd(short nPlayer, string strFriendlyName, int nTrack, string strPathname, short nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
	    {
		    return djTrackBoardItemSoundFileRawAdd(nPlayer, strFriendlyName, nTrack, strPathname, nEncodeMode, bIsBigEndian, nFrequency, nChannels, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
	    }
	    public short TrackBoardItemSoundFileTempPathGet(short nPlayer, int nUniqueId, char[] pBuffer, ref int lenBuffer)
	    {
		    return djTrackBoardItemSoundFileTempPathGet(nPlayer, nUniqueId, pBuffer, ref lenBuffer);
	    }
	    public short TrackBoardItemSpeechFileSet(short nPlayer, int nUniqueId, string strPathname)
	    {
		    return djTrackBoardItemSpeechFileSet(nPlayer, nUniqueId, strPathname);
	    }
	    public short TrackBoardItemSpeechFromFileAdd(short nPlayer, string strFriendlyName, int nTrack, string strPathname, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId)
	    {
		    return djTrackBoardItemSpeechFromFileAdd(nPlayer, strFriendlyName, nTrack, strPathname, nVoice, bRemoveFinalSilence, nOffsetMs, ref nUniqueId);
	    }
	    public short TrackBoardItemSpeechFromStringAdd(short nPlayer, string strFriendlyName, int nTrack, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId)
	    {
		    return djTrackBoardItemSpeechFromStringAdd(nPlayer, strFriendlyName, nTrack, strTextToSpeech, nVoice, bRemoveFinalSilence, nOffsetMs, ref nUniqueId);
	    }
	    public short TrackBoardItemSpeechStringSet(short nPlayer, int nUniqueId, string strTextToSpeech)
	    {
		    return djTrackBoardItemSpeechStringSet(nPlayer, nUniqueId, strTextToSpeech);
	    }
	    public short TrackBoardItemSpeechTextGet(short nPlayer, int nUniqueId, ref bool bIsFile, char[] pBuffer, ref int lenBuffer)
	    {
		    return djTrackBoardItemSpeechTextGet(nPlayer, nUniqueId, ref bIsFile, pBuffer, ref lenBuffer);
	    }
	    public short TrackBoardItemSpeechVoiceGet(short nPlayer, int nUniqueId, ref int nVoice)
	    {
		    return djTrackBoardItemSpeechVoiceGet(nPlayer, nUniqueId, ref nVoice);
	    }
	    public short TrackBoardItemSpeechVoiceSet(short nPlayer, int nUniqueId, int nVoice)
	    {
		    return djTrackBoardItemSpeechVoiceSet(nPlayer, nUniqueId, nVoice);
	    }
	    public short TrackBoardItemSplit(short nPlayer, int nUniqueId, int nPositionMs)
	    {
		    return djTrackBoardItemSplit(nPlayer, nUniqueId, nPositionMs);
	    }
	    public short TrackBoardItemTrackGet(short nPlayer, int nUniqueId, ref int nTrack)
	    {
		    return djTrackBoardItemTrackGet(nPlayer, nUniqueId, ref nTrack);
	    }
	    public short TrackBoardItemTrackSet(short nPlayer, int nUniqueId, int nTrack)
	    {
		    return djTrackBoardItemTrackSet(nPlayer, nUniqueId, nTrack);
	    }
	    public short TrackBoardItemTypeGet(short nPlayer, int nUniqueId, ref short nType)
	    {
		    return djTrackBoardItemTypeGet(nPlayer, nUniqueId, ref nType);
	    }
	    public short TrackBoardItemUniqueIdGet(short nPlayer, int nItem, ref int nUniqueId)
	    {
		    return djTrackBoardItemUniqueIdGet(nPlayer, nItem, ref nUniqueId);
	    }
	    public short TrackBoardItemVolumeFadingGet(short nPlayer, int nUniqueId, bool bFadeIn, ref int nFadeLengthMs, ref short nCurveType, ref int nLeftX, ref int nLeftY, ref int nRightX, ref int nRightY)
	    {
		    return djTrackBoardItemVolumeFadingGet(nPlayer, nUniqueId, bFadeIn, ref nFadeLengthMs, ref nCurveType, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);
	    }
	    public short TrackBoardItemVolumeFadingRemove(short nPlayer, int nUniqueId, bool bFadeIn, bool bAutoRefresh)
	    {
		    return djTrackBoardItemVolumeFadingRemove(nPlayer, nUniqueId, bFadeIn, bAutoRefresh);
	    }
	    public short TrackBoardItemVolumeFadingSet(short nPlayer, int nUniqueId, bool bFadeIn, int nFadeLengthMs, short nCurveType, int nDesignerUniqueId, bool bAutoRefresh)
	    {
		    return djTrackBoardItemVolumeFadingSet(nPlayer, nUniqueId, bFadeIn, nFadeLengthMs, nCurveType, nDesignerUniqueId, bAutoRefresh);
	    }
	    public short TrackBoardItemVolumeFadingSetEx(short nPlayer, int nUniqueId, bool bFadeIn, int nFadeLengthMs, short nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY, bool bAutoRefresh)
	    {
		    return djTrackBoardItemVolumeFadingSetEx(nPlayer, nUniqueId, bFadeIn, nFadeLengthMs, nCurveType, nLeftX, nLeftY, nRightX, nRightY, bAutoRefresh);
	    }
	    public short TrackBoardItemVolumePointAdd(short nPlayer, int nUniqueId, int nPositionMs, float fAmplitude, string strFriendlyName)
	    {
		    return djTrackBoardItemVolumePointAdd(nPlayer, nUniqueId, nPositionMs, fAmplitude, strFriendlyName);
	    }
	    public short TrackBoardItemVolumePointAmplitudeGet(short nPlayer, int nUniqueId, int nIndex, ref float fAmplitude)
	    {
		    return djTrackBoardItemVolumePointAmplitudeGet(nPlayer, nUniqueId, nIndex, ref fAmplitude);
	    }
	    public short TrackBoardItemVolumePointAmplitudeSet(short nPlayer, int nUniqueId, int nIndex, float fAmplitude, bool bAutoRefresh)
	    {
		    return djTrackBoardItemVolumePointAmplitudeSet(nPlayer, nUniqueId, nIndex, fAmplitude, bAutoRefresh);
	    }
	    public short TrackBoardItemVolumePointCountGet(short nPlayer, int nUniqueId, ref int nCount)
	    {
		    return djTrackBoardItemVolumePointCountGet(nPlayer, nUniqueId, ref nCount);
	    }
	    public short TrackBoardItemVolumePointFriendlyNameGet(short nPlayer, int nUniqueId, int nIndex, char[] pBuffer, ref int lenBuffer)
	    {
		    return djTrackBoardItemVolumePointFriendlyNameGet(nPlayer, nUniqueId, nIndex, pBuffer, ref lenBuffer);
	    }
	    public short TrackBoardItemVolumePointFriendlyNameSet(short nPlayer, int nUniqueId, int nIndex, string strFriendlyName)
	    {
		    return djTrackBoardItemVolumePointFriendlyNameSet(nPlayer, nUniqueId, nIndex, strFriendlyName);
	    }
	    public short TrackBoardItemVolumePointPositionGet(short nPlayer, int nUniqueId, int nIndex, ref int nPositionMs)
	    {
		    return djTrackBoardItemVolumePointPositionGet(nPlayer, nUniqueId, nIndex, ref nPositionMs);
	    }
	    public short TrackBoardItemVolumePointPositionSet(short nPlayer, int nUniqueId, int nIndex, int nPositionMs, bool bAutoRefresh)
	    {
		    return djTrackBoardItemVolumePointPositionSet(nPlayer, nUniqueId, nIndex, nPositionMs, bAutoRefresh);
	    }
	    public short TrackBoardItemVolumePointRemove(short nPlayer, int nUniqueId, int nIndex)
	    {
		    return djTrackBoardItemVolumePointRemove(nPlayer, nUniqueId, nIndex);
	    }
	    public short TrackBoardItemVolumePointsApply(short nPlayer, int nUniqueId)
	    {
		    return djTrackBoardItemVolumePointsApply(nPlayer, nUniqueId);
	    }
	    public short TrackBoardItemVolumePointSelectedGet(short nPlayer, int nUniqueId, ref int nIndex)
	    {
		    return djTrackBoardItemVolumePointSelectedGet(nPlayer, nUniqueId, ref nIndex);
	    }
	    public short TrackBoardLoad(short nPlayer, string strPathname)
	    {
		    return djTrackBoardLoad(nPlayer, strPathname);
	    }
	    public short TrackBoardMouseActionRectangleGet(short nPlayer, int xPos, int yPos, ref short nRectangle, ref int nTrack, ref int nItemUniqueId, ref int nItemVolumePointIndex)
	    {
		    return djTrackBoardMouseActionRectangleGet(nPlayer, xPos, yPos, ref nRectangle, ref nTrack, ref nItemUniqueId, ref nItemVolumePointIndex);
	    }
	    public short TrackBoardMove(short nPlayer, int nLeft, int nTop, int nWidth, int nHeight)
	    {
		    return djTrackBoardMove(nPlayer, nLeft, nTop, nWidth, nHeight);
	    }
	    public short TrackBoardPlayHeadLineWidthSet(short nPlayer, int nWidthInPixels)
	    {
		    return djTrackBoardPlayHeadLineWidthSet(nPlayer, nWidthInPixels);
	    }
	    public short TrackBoardPlayHeadPositionGet(short nPlayer, ref bool bPlayHeadAvailable, ref int nPosInMs)
	    {
		    return djTrackBoardPlayHeadPositionGet(nPlayer, ref bPlayHeadAvailable, ref nPosInMs);
	    }
	    public short TrackBoardPlayHeadPositionSet(short nPlayer, bool bPlayHeadAvailable, int nPosInMs)
	    {
		    return djTrackBoardPlayHeadPositionSet(nPlayer, bPlayHeadAvailable, nPosInMs);
	    }
	    public short TrackBoardRefresh(short nPlayer)
	    {
		    return djTrackBoardRefresh(nPlayer);
	    }
	    public short TrackBoardRemoveInitialEmptySpace(short nPlayer)
	    {
		    return djTrackBoardRemoveInitialEmptySpace(nPlayer);
	    }
	    public short TrackBoardRemoveFinalUnusedSpace(short nPlayer)
	    {
		    return djTrackBoardRemoveFinalUnusedSpace(nPlayer);
	    }
	    public short TrackBoardSave(short nPlayer, string strPathname)
	    {
		    return djTrackBoardSave(nPlayer, strPathname);
	    }
	    public short TrackBoardScroll(short nPlayer, bool bHorizontal, int nAmount)
	    {
		    return djTrackBoardScroll(nPlayer, bHorizontal, nAmount);
	    }
	    public short TrackBoardSetBackPictureFromFile(short nPlayer, string strPathname, short nMode)
	    {
		    return djTrackBoardSetBackPictureFromFile(nPlayer, strPathname, nMode);
	    }
	    public short TrackBoardSetBackPictureFromHandle(short nPlayer, IntPtr hBitmap, short nMode)
	    {
		    return djTrackBoardSetBackPictureFromHandle(nPlayer, hBitmap, nMode);
	    }
	    public short TrackBoardSettingsGeneralGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_GENERAL_SETTINGS settings)
	    {
		    return djTrackBoardSettingsGeneralGet(nPlayer, ref settings);
	    }
	    public short TrackBoardSettingsGeneralSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_GENERAL_SETTINGS settings)
	    {
		    return djTrackBoardSettingsGeneralSet(nPlayer, ref settings);
	    }
	    public short TrackBoardSettingsLoad(short nPlayer, string strPathname)
	    {
		    return djTrackBoardSettingsLoad(nPlayer, strPathname);
	    }
	    public short TrackBoardSettingsLoadFromBuffer(short nPlayer, byte[] pBuffer, int nBufferLength)
	    {
		    return djTrackBoardSettingsLoadFromBuffer(nPlayer, pBuffer, nBufferLength);
	    }
	    public short TrackBoardSettingsRulersGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_RULERS_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, char[] strLogFontName, ref int nLogFontNameLength)
	    {
		    return djTrackBoardSettingsRulersGet(nPlayer, ref settings, ref logFont, strLogFontName, ref nLogFontNameLength);
	    }
	    public short TrackBoardSettingsRulersSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_RULERS_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, string strLogFontName)
	    {
		    return djTrackBoardSettingsRulersSet(nPlayer, ref settings, ref logFont, strLogFontName);
	    }
	    public short TrackBoardSettingsRulersTimeFormatSet(short nPlayer, bool bShowHour, int nNumberOfMsDigits, string strHourSeparator, string strMsSeparator, bool bRemoveZeroes)
	    {
		    return djTrackBoardSettingsRulersTimeFormatSet(nPlayer, bShowHour, nNumberOfMsDigits, strHourSeparator, strMsSeparator, bRemoveZeroes);
	    }
	    public short TrackBoardSettingsSave(short nPlayer, string strPathname)
	    {
		    return djTrackBoardSettingsSave(nPlayer, strPathname);
	    }
	    public short TrackBoardSettingsScrollbarsGet(short nPlayer, ref TRACKSBOARD_SCROLLBARS_SETTINGS_DLL settings)
	    {
		    return djTrackBoardSettingsScrollbarsGet(nPlayer, ref settings);
	    }
	    public short TrackBoardSettingsScrollbarsSet(short nPlayer, ref TRACKSBOARD_SCROLLBARS_SETTINGS_DLL settings)
	    {
		    return djTrackBoardSettingsScrollbarsSet(nPlayer, ref settings);
	    }
	    public short TrackBoardSettingsWaveGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_WAVEFORM_SETTINGS settings)
	    {
		    return djTrackBoardSettingsWaveGet(nPlayer, ref settings);
	    }
	    public short TrackBoardSettingsWaveSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_WAVEFORM_SETTINGS settings)
	    {
		    return djTrackBoardSettingsWaveSet(nPlayer, ref settings);
	    }
	    public short TrackBoardSettingsItemGet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_ITEM_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, char[] strLogFontName, ref int nLogFontNameLength)
	    {
		    return djTrackBoardSettingsItemGet(nPlayer, ref settings, ref logFont, strLogFontName, ref nLogFontNameLength);
	    }
	    public short TrackBoardSettingsItemSet(short nPlayer, ref AudioDjStudioApi.TRACKSBOARD_ITEM_SETTINGS settings, ref ADJ_LOGFONT_DLL logFont, string strLogFontName)
	    {
		    return djTrackBoardSettingsItemSet(nPlayer, ref settings, ref logFont, strLogFontName);
	    }
	    public short TrackBoardSetTrackerCursors(short nPlayer, short nCursorMode, IntPtr hCursorResize, IntPtr hCursorPan)
	    {
		    return djTrackBoardSetTrackerCursors(nPlayer, nCursorMode, hCursorResize, hCursorPan);
	    }
	    public short TrackBoardShow(short nPlayer, bool bShow)
	    {
		    return djTrackBoardShow(nPlayer, bShow);
	    }
	    public short TrackBoardTrackAdd(short nPlayer, int nIndex)
	    {
		    return djTrackBoardTrackAdd(nPlayer, nIndex);
	    }
	    public short TrackBoardTrackDurationGet(short nPlayer, int nTrack, ref int nDurationMs)
	    {
		    return djTrackBoardTrackDurationGet(nPlayer, nTrack, ref nDurationMs);
	    }
	    public short TrackBoardTrackRemove(short nPlayer, int nIndex)
	    {
		    return djTrackBoardTrackRemove(nPlayer, nIndex);
	    }
	    public short TrackBoardTracksCountGet(short nPlayer, ref int nTracks)
	    {
		    return djTrackBoardTracksCountGet(nPlayer, ref nTracks);
	    }
	    public short TrackBoardViewModeGet(short nPlayer, ref short nMode)
	    {
		    return djTrackBoardViewModeGet(nPlayer, ref nMode);
	    }
	    public short TrackBoardViewModeSet(short nPlayer, short nMode)
	    {
		    return djTrackBoardViewModeSet(nPlayer, nMode);
	    }
	    public short TrackBoardZoomIn(short nPlayer, bool bHorizontal)
	    {
		    return djTrackBoardZoomIn(nPlayer, bHorizontal);
	    }
	    public short TrackBoardZoomOut(short nPlayer, bool bHorizontal)
	    {
		    return djTrackBoardZoomOut(nPlayer, bHorizontal);
	    }
	    public short TrackBoardZoomToFullSound(short nPlayer)
	    {
		    return djTrackBoardZoomToFullSound(nPlayer);
	    }
	    public short TrackBoardItemMuteStateGet(short nPlayer, int nUniqueId, ref bool bIsMuted)
	    {
		    return djTrackBoardItemMuteStateGet(nPlayer, nUniqueId, ref bIsMuted);
	    }
	    public short TrackBoardItemMuteStateSet(short nPlayer, int nUniqueId, bool bMuted)
	    {
		    return djTrackBoardItemMuteStateSet(nPlayer, nUniqueId, bMuted);
	    }
	    public short TrackBoardTrackMuteStateGet(short nPlayer, int nTrack, ref bool bIsMuted)
	    {
		    return djTrackBoardTrackMuteStateGet(nPlayer, nTrack, ref bIsMuted);
	    }
	    public short TrackBoardTrackMuteStateSet(short nPlayer, int nTrack, bool bMuted)
	    {
		    return djTrackBoardTrackMuteStateSet(nPlayer, nTrack, bMuted);
	    }
	    public short TrackBoardTrackLockStateGet(short nPlayer, int nTrack, ref bool bIsLocked)
	    {
		    return djTrackBoardTrackLockStateGet(nPlayer, nTrack, ref bIsLocked);
	    }
	    public short TrackBoardTrackLockStateSet(short nPlayer, int nTrack, bool bLocked)
	    {
		    return djTrackBoardTrackLockStateSet(nPlayer, nTrack, bLocked);
	    }
	    public short TrackBoardItemLockStateGet(short nPlayer, int nUniqueId, ref bool bIsLocked)
	    {
		    return djTrackBoardItemLockStateGet(nPlayer, nUniqueId, ref bIsLocked);
	    }
	    public short TrackBoardItemLockStateSet(short nPlayer, int nUniqueId, bool bLocked)
	    {
		    return djTrackBoardItemLockStateSet(nPlayer, nUniqueId, bLocked);
	    }
	    public short TrackBoardItemSpeakerGet(short nPlayer, int nUniqueId, ref short nSpeaker)
	    {
		    return djTrackBoardItemSpeakerGet(nPlayer, nUniqueId, ref nSpeaker);
	    }
	    public short TrackBoardItemSpeakerSet(short nPlayer, int nUniqueId, short nSpeaker)
	    {
		    return djTrackBoardItemSpeakerSet(nPlayer, nUniqueId, nSpeaker);
	    }
	    public short TrackBoardSpeakersNumGet(short nPlayer, ref int nSpeakers)
	    {
		    return djTrackBoardSpeakersNumGet(nPlayer, ref nSpeakers);
	    }
	    public short TrackBoardSpeakersNumSet(short nPlayer, int nSpeakers)
	    {
		    return djTrackBoardSpeakersNumSet(nPlayer, nSpeakers);
	    }
	    public short TrackBoardItemVolumePointCurveGet(short nPlayer, int nUniqueId, int nIndex, ref short nCurveType, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY)
	    {
		    return djTrackBoardItemVolumePointCurveGet(nPlayer, nUniqueId, nIndex, ref nCurveType, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);
	    }
	    public short TrackBoardItemVolumePointCurveSet(short nPlayer, int nUniqueId, int nIndex, short nCurveType, int nDesignerUniqueId, bool bAutoRefresh)
	    {
		    return djTrackBoardItemVolumePointCurveSet(nPlayer, nUniqueId, nIndex, nCurveType, nDesignerUniqueId, bAutoRefresh);
	    }
	    public short TrackBoardItemVolumePointCurveSetEx(short nPlayer, int nUniqueId, int nIndex, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY, bool bAutoRefresh)
	    {
		    return djTrackBoardItemVolumePointCurveSetEx(nPlayer, nUniqueId, nIndex, nCurveType, nLeftX, nLeftY, nRightX, nRightY, bAutoRefresh);
	    }
	    public short TrackBoardItemWaveColorsGet(short nPlayer, int nUniqueId, ref int colorWaveLineCenter, ref int colorWaveLinePeak, ref int colorVolumePointsLine, ref int colorVolumePoints, ref int colorVolumePointsSelected, ref int colorAmplitudeLine)
	    {
		    return djTrackBoardItemWaveColorsGet(nPlayer, nUniqueId, ref colorWaveLineCenter, ref colorWaveLinePeak, ref colorVolumePointsLine, ref colorVolumePoints, ref colorVolumePointsSelected, ref colorAmplitudeLine);
	    }
	    public short TrackBoardItemWaveColorsSet(short nPlayer, int nUniqueId, int colorWaveLineCenter, int colorWaveLinePeak, int colorVolumePointsLine, int colorVolumePoints, int colorVolumePointsSelected, int colorAmplitudeLine)
	    {
		    return djTrackBoardItemWaveColorsSet(nPlayer, nUniqueId, colorWaveLineCenter, colorWaveLinePeak, colorVolumePointsLine, colorVolumePoints, colorVolumePointsSelected, colorAmplitudeLine);
	    }
	    public short TrackBoardClipboardDataAvailable(short nPlayer, ref bool bDataAvailable)
	    {
		    return djTrackBoardClipboardDataAvailable(nPlayer, ref bDataAvailable);
	    }
	    public short TrackBoardItemSoundFileFromClipboardPaste(short nPlayer, int nTrack, int nOffsetMs)
	    {
		    return djTrackBoardItemSoundFileFromClipboardPaste(nPlayer, nTrack, nOffsetMs);
	    }
	    public short TrackBoardItemPositionLockStateGet(short nPlayer, int nUniqueId, ref bool bIsLocked)
	    {
		    return djTrackBoardItemPositionLockStateGet(nPlayer, nUniqueId, ref bIsLocked);
	    }
	    public short TrackBoardItemPositionLockStateSet(short nPlayer, int nUniqueId, bool bLocked)
	    {
		    return djTrackBoardItemPositionLockStateSet(nPlayer, nUniqueId, bLocked);
	    }
	    public short TrackBoardControlIconAdd(short nPlayer, ref int nUniqueId, IntPtr hIconStatus1, string strTextStatus1, IntPtr hIconStatus2, string strTextStatus2, int nReserved)
	    {
		    return djTrackBoardControlIconAdd(nPlayer, ref nUniqueId, hIconStatus1, strTextStatus1, hIconStatus2, strTextStatus2, nReserved);
	    }
	    public short TrackBoardControlIconAddFromMemory(short nPlayer, ref int nUniqueId, byte[] pBufferStatus1, int nBufferLenStatus1, string strTextStatus1, byte[] pBufferStatus2, int nBufferLenStatus2, string strTextStatus2, int nReserved)
	    {
		    return djTrackBoardControlIconAddFromMemory(nPlayer, ref nUniqueId, pBufferStatus1, nBufferLenStatus1, strTextStatus1, pBufferStatus2, nBufferLenStatus2, strTextStatus2, nReserved);
	    }
	    public short TrackBoardControlIconAddFromFile(short nPlayer, ref int nUniqueId, string strFileStatus1, string strTextStatus1, string strFileStatus2, string strTextStatus2, int nReserved)
	    {
		    return djTrackBoardControlIconAddFromFile(nPlayer, ref nUniqueId, strFileStatus1, strTextStatus1, strFileStatus2, strTextStatus2, nReserved);
	    }
	    public short TrackBoardControlIconsAlignmentSet(short nPlayer, bool bCenterHorizontally, bool bCenterVertically)
	    {
		    return djTrackBoardControlIconsAlignmentSet(nPlayer, bCenterHorizontally, bCenterVertically);
	    }
	    public short TrackBoardVerticalLineAdd(short nPlayer, string strFriendlyName, string strDescription, int nPositionInMs, ref WANALYZER_VERTICAL_LINE_DLL pSettings, ref int nUniqueId)
	    {
		    return djTrackBoardVerticalLineAdd(nPlayer, strFriendlyName, strDescription, nPositionInMs, ref pSettings, ref nUniqueId);
	    }
	    public int VolumeCurveDesignerCreate(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor)
	    {
		    return djVolumeCurveDesignerCreate(hWndParent, nLeft, nTop, nWidth, nHeight, colorParentBackColor);
	    }
	    public short VolumeCurveDesignerDestroy(int dwUniqueId)
	    {
		    return djVolumeCurveDesignerDestroy(dwUniqueId);
	    }
	    public short VolumeCurveDesignerDisplayCurveTypeSet(int dwUniqueId, short nCurveType)
	    {
		    return djVolumeCurveDesignerDisplayCurveTypeSet(dwUniqueId, nCurveType);
	    }
	    public short VolumeCurveDesignerSettingsGet(int dwUniqueId, ref CURVE_DESIGNER_SETTINGS_DLL settings)
	    {
		    return djVolumeCurveDesignerSettingsGet(dwUniqueId, ref settings);
	    }
	    public short VolumeCurveDesignerSettingsSet(int dwUniqueId, ref CURVE_DESIGNER_SETTINGS_DLL settings)
	    {
		    return djVolumeCurveDesignerSettingsSet(dwUniqueId, ref settings);
	    }
	    public short VolumeCurveDesignerBezierPointsGet(int dwUniqueId, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY)
	    {
		    return djVolumeCurveDesignerBezierPointsGet(dwUniqueId, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);
	    }
	    public short VolumeCurveDesignerBezierPointsSet(int dwUniqueId, short nLeftX, short nLeftY, short nRightX, short nRightY)
	    {
		    return djVolumeCurveDesignerBezierPointsSet(dwUniqueId, nLeftX, nLeftY, nRightX, nRightY);
	    }
	    public short VolumeCurveDesignerMove(int dwUniqueId, int nLeft, int nTop, int nWidth, int nHeight)
	    {
		    return djVolumeCurveDesignerMove(dwUniqueId, nLeft, nTop, nWidth, nHeight);
	    }
	    public short VolumeCurveDesignerRefresh(int dwUniqueId)
	    {
		    return djVolumeCurveDesignerRefresh(dwUniqueId);
	    }
	    public short VolumeCurveDesignerBackPictureFromFile(int dwUniqueId, string strPathname, short nMode)
	    {
		    return djVolumeCurveDesignerBackPictureFromFile(dwUniqueId, strPathname, nMode);
	    }
	    public short VolumeCurveDesignerBackPictureFromHandle(int dwUniqueId, IntPtr hBitmap, short nMode)
	    {
		    return djVolumeCurveDesignerBackPictureFromHandle(dwUniqueId, hBitmap, nMode);
	    }
	    public short VolumeCurveDesignerShow(int dwUniqueId, bool bShow)
	    {
		    return djVolumeCurveDesignerShow(dwUniqueId, bShow);
	    }
	    public short VolumeAutomationPointAdd(short nPlayer, string strName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId)
	    {
		    return djVolumeAutomationPointAdd(nPlayer, strName, nPositionUnit, fPosition, nVolumeScaleType, fVolumeLevel, nCurveType, nDesignerUniqueId);
	    }
	    public short VolumeAutomationPointModify(short nPlayer, string strName, short nPositionUnit, float fPosition, short nVolumeScaleType, float fVolumeLevel, short nCurveType, int nDesignerUniqueId)
	    {
		    return djVolumeAutomationPointModify(nPlayer, strName, nPositionUnit, fPosition, nVolumeScaleType, fVolumeLevel, nCurveType, nDesignerUniqueId);
	    }
	    public short VolumeAutomationPointParamsGet(short nPlayer, string strName, short nPositionUnit, ref float fPosition, short nVolumeScaleType, ref float fVolumeLevel, ref short nCurveType)
	    {
		    return djVolumeAutomationPointParamsGet(nPlayer, strName, nPositionUnit, ref fPosition, nVolumeScaleType, ref fVolumeLevel, ref nCurveType);
	    }
	    public short VolumeAutomationPointRemove(short nPlayer, string strName)
	    {
		    return djVolumeAutomationPointRemove(nPlayer, strName);
	    }
	    public short VolumeAutomationPointEnable(short nPlayer, string strName, bool bEnable)
	    {
		    return djVolumeAutomationPointEnable(nPlayer, strName, bEnable);
	    }
	    public short VolumeAutomationPointIsEnabled(short nPlayer, string strName, ref bool bEnabled)
	    {
		    return djVolumeAutomationPointIsEnabled(nPlayer, strName, ref bEnabled);
	    }
	    public short VolumeAutomationPointCountGet(short nPlayer, ref int nCount)
	    {
		    return djVolumeAutomationPointCountGet(nPlayer, ref nCount);
	    }
	    public short VolumeAutomationPointGetNext(short nPlayer, ref int nIndex)
	    {
		    return djVolumeAutomationPointGetNext(nPlayer, ref nIndex);
	    }
	    public short VolumeAutomationPointNameGet(short nPlayer, int nIndex, char[] pBuffer, ref int lenBuffer)
	    {
		    return djVolumeAutomationPointNameGet(nPlayer, nIndex, pBuffer, ref lenBuffer);
	    }
	    public short VolumeAutomationLoad(short nPlayer, string strPathname)
	    {
		    return djVolumeAutomationLoad(nPlayer, strPathname);
	    }
	    public short VolumeAutomationSave(short nPlayer, string strPathname, short nPositionUnit, short nVolumeScaleType)
	    {
		    return djVolumeAutomationSave(nPlayer, strPathname, nPositionUnit, nVolumeScaleType);
	    }
	    public short VolumeAutomationSaveToBufferGetLength(short nPlayer, short nPositionUnit, short nVolumeScaleType, ref int nBufferLength)
	    {
		    return djVolumeAutomationSaveToBufferGetLength(nPlayer, nPositionUnit, nVolumeScaleType, ref nBufferLength);
	    }
	    public short VolumeAutomationSaveToBuffer(short nPlayer, byte[] pBuffer, int nBufferLength)
	    {
		    return djVolumeAutomationSaveToBuffer(nPlayer, pBuffer, nBufferLength);
	    }
	    public short VolumeAutomationLoadFromBuffer(short nPlayer, byte[] pBuffer, int nBufferLength)
	    {
		    return djVolumeAutomationLoadFromBuffer(nPlayer, pBuffer, nBufferLength);
	    }
	    public short VolumeAutomationIsSliding(short nPlayer, ref bool bSliding)
	    {
		    return djVolumeAutomationIsSliding(nPlayer, ref bSliding);
	    }
	    public short VolumeAutomationReset(short nPlayer)
	    {
		    return djVolumeAutomationReset(nPlayer);
	    }
        public int TagsAnalyzeFile(string strPathname)
        {
            return djTagsAnalyzeFile(strPathname);
        }
        public int TagsAnalyzePlayer(short nPlayer)
        {
            return djTagsAnalyzePlayer(nPlayer);
        }
        public int TagsFieldGetDotNet(short nFormat, short nField, char[] pBuffer, int nBufferLength)
        {
            return djTagsFieldGetDotNet(nFormat, nField, pBuffer, nBufferLength);
        }
        public short TagsFrameBitmapGet(short nFormat, string strFrameId, int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return djTagsFrameBitmapGet(nFormat, strFrameId, nIndex, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }
        public short TagsFrameDataFileGet(short nFormat, string strFrameId, int nIndex, string strPathname, short nGraphicFormat, int nFormatParameter)
        {
            return djTagsFrameDataFileGet(nFormat, strFrameId, nIndex, strPathname, nGraphicFormat, nFormatParameter);
        }
        public short TagsFrameDataGet(short nFormat, string strFrameId, int nIndex, IntPtr pBuffer, ref int nBufferLength)
        {
            return djTagsFrameDataGet(nFormat, strFrameId, nIndex, pBuffer, ref nBufferLength);
        }
        public short TagsFrameDataSizeGet(short nFormat, string strFrameId, int nIndex, ref int nSize)
        {
            return djTagsFrameDataSizeGet(nFormat, strFrameId, nIndex, ref nSize);
        }
        public int TagsFrameIdGetDotNet(short nFormat, int nFrameIndex, char[] pBuffer, int nBufferLength)
        {
            return djTagsFrameIdGetDotNet(nFormat, nFrameIndex, pBuffer, nBufferLength);
        }
        public short TagsFrameNumberGet(short nFormat, string strFrameId, int nIndex, short nInfo, ref int nValue1, ref int nValue2)
        {
            return djTagsFrameNumberGet(nFormat, strFrameId, nIndex, nInfo, ref nValue1, ref nValue2);
        }
        public int TagsFrameTextGetDotNet(short nFormat, string strFrameId, int nIndex, short nInfo, char[] pBuffer, int nBufferLength)
        {
            return djTagsFrameTextGetDotNet(nFormat, strFrameId, nIndex, nInfo, pBuffer, nBufferLength);
        }
        public short TagsFramesCountGet(short nFormat, string strFrameId)
        {
            return djTagsFramesCountGet(nFormat, strFrameId);
        }
        public short AutoWahApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority)
        {
            return djAutoWahApply(nPlayer, nAffectedChannel, fDryMix, fWetMix, fFeedback, fRate, fRange, fFrequency, nPriority);
        }
        public short AutoWahIsApplied(short nPlayer, ref bool bApplied)
        {
            return djAutoWahIsApplied(nPlayer, ref bApplied);
        }
        public short AutoWahReset(short nPlayer)
        {
            return djAutoWahReset(nPlayer);
        }
        public short BassBoostApply(short nPlayer, int nFrequencyInHz, float fBoostLevelIndB, int nPriority)
        {
            return djBassBoostApply(nPlayer, nFrequencyInHz, fBoostLevelIndB, nPriority);
        }
        public short BassBoostIsApplied(short nPlayer, ref bool bApplied)
        {
            return djBassBoostIsApplied(nPlayer, ref bApplied);
        }
        public short BassBoostReset(short nPlayer)
        {
            return djBassBoostReset(nPlayer);
        }
        public short ChannelsRemapApply(short nPlayer, IntPtr mapChans, short nChannelsToMap)
        {
            return djChannelsRemapApply(nPlayer, mapChans, nChannelsToMap);
        }
        public short ChannelsRemapIsApplied(short nPlayer, ref bool bApplied)
        {
            return djChannelsRemapIsApplied(nPlayer, ref bApplied);
        }
        public short ChannelsRemapReset(short nPlayer)
        {
            return djChannelsRemapReset(nPlayer);
        }
        public short ChorusApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fMinSweep, float fMaxSweep, float fRate, int nPriority)
        {
            return djChorusApply(nPlayer, nAffectedChannel, fDryMix, fWetMix, fFeedback, fMinSweep, fMaxSweep, fRate, nPriority);
        }
        public short ChorusIsApplied(short nPlayer, ref bool bApplied)
        {
            return djChorusIsApplied(nPlayer, ref bApplied);
        }
        public short ChorusReset(short nPlayer)
        {
            return djChorusReset(nPlayer);
        }
        public short CompressorApply(short nPlayer, short nAffectedChannel, float fGain, float fThreshold, float fRatio, float fAttack, float fRelease, int nPriority)
        {
            return djCompressorApply(nPlayer, nAffectedChannel, fGain, fThreshold, fRatio, fAttack, fRelease, nPriority);
        }
        public short CompressorIsApplied(short nPlayer, ref bool bApplied)
        {
            return djCompressorIsApplied(nPlayer, ref bApplied);
        }
        public short CompressorReset(short nPlayer)
        {
            return djCompressorReset(nPlayer);
        }
        public short DcOffsetRemovalIsEnabled(short nPlayer, ref bool bEnabled)
        {
            return djDcOffsetRemovalIsEnabled(nPlayer, ref bEnabled);
        }
        public short DirectXEffectApply(short nPlayer, short nEffect, int nPriority)
        {
            return djDirectXEffectApply(nPlayer, nEffect, nPriority);
        }
        public short DirectXEffectIsApplied(short nPlayer, short nEffect, ref bool bApplied)
        {
            return djDirectXEffectIsApplied(nPlayer, nEffect, ref bApplied);
        }
        public short DirectXEffectReset(short nPlayer, short nEffect)
        {
            return djDirectXEffectReset(nPlayer, nEffect);
        }
        public short DirectXEffectParamsGetChorus(short nPlayer, ref EffectsChorus_DLL fx)
        {
            return djDirectXEffectParamsGetChorus(nPlayer, ref fx);
        }
        public short DirectXEffectParamsGetCompressor(short nPlayer, ref EffectsCompressor_DLL fx)
        {
            return djDirectXEffectParamsGetCompressor(nPlayer, ref fx);
        }
        public short DirectXEffectParamsGetDistortion(short nPlayer, ref EffectsDistortion_DLL fx)
        {
            return djDirectXEffectParamsGetDistortion(nPlayer, ref fx);
        }
        public short DirectXEffectParamsGetEcho(short nPlayer, ref EffectsEcho_DLL fx)
        {
            return djDirectXEffectParamsGetEcho(nPlayer, ref fx);
        }
        public short DirectXEffectParamsGetFlanger(short nPlayer, ref EffectsFlanger_DLL fx)
        {
            return djDirectXEffectParamsGetFlanger(nPlayer, ref fx);
        }
        public short DirectXEffectParamsGetGargle(short nPlayer, ref EffectsGargle_DLL fx)
        {
            return djDirectXEffectParamsGetGargle(nPlayer, ref fx);
        }
        public short DirectXEffectParamsGetL2Reverb(short nPlayer, ref EffectsInteractive3DLevel2Reverb_DLL fx)
        {
            return djDirectXEffectParamsGetL2Reverb(nPlayer, ref fx);
        }
        public short DirectXEffectParamsGetWavesReverb(short nPlayer, ref EffectsWavesReverb_DLL fx)
        {
            return djDirectXEffectParamsGetWavesReverb(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetChorus(short nPlayer, ref EffectsChorus_DLL fx)
        {
            return djDirectXEffectParamsSetChorus(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetCompressor(short nPlayer, ref EffectsCompressor_DLL fx)
        {
            return djDirectXEffectParamsSetCompressor(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetDistortion(short nPlayer, ref EffectsDistortion_DLL fx)
        {
            return djDirectXEffectParamsSetDistortion(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetEcho(short nPlayer, ref EffectsEcho_DLL fx)
        {
            return djDirectXEffectParamsSetEcho(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetFlanger(short nPlayer, ref EffectsFlanger_DLL fx)
        {
            return djDirectXEffectParamsSetFlanger(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetGargle(short nPlayer, ref EffectsGargle_DLL fx)
        {
            return djDirectXEffectParamsSetGargle(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetL2Reverb(short nPlayer, ref EffectsInteractive3DLevel2Reverb_DLL fx)
        {
            return djDirectXEffectParamsSetL2Reverb(nPlayer, ref fx);
        }
        public short DirectXEffectParamsSetWavesReverb(short nPlayer, ref EffectsWavesReverb_DLL fx)
        {
            return djDirectXEffectParamsSetWavesReverb(nPlayer, ref fx);
        }
        public short DistortionApply(short nPlayer, short nAffectedChannel, float fDrive, float fDryMix, float fWetMix, float fFeedback, float fVolume, int nPriority)
        {
            return djDistortionApply(nPlayer, nAffectedChannel, fDrive, fDryMix, fWetMix, fFeedback, fVolume, nPriority);
        }
        public short DistortionIsApplied(short nPlayer, ref bool bApplied)
        {
            return djDistortionIsApplied(nPlayer, ref bApplied);
        }
        public short DistortionReset(short nPlayer)
        {
            return djDistortionReset(nPlayer);
        }
        public short EchoApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fDelay, bool bStereo, int nPriority)
        {
            return djEchoApply(nPlayer, nAffectedChannel, fDryMix, fWetMix, fFeedback, fDelay, bStereo, nPriority);
        }
        public short EchoIsApplied(short nPlayer, ref bool bApplied)
        {
            return djEchoIsApplied(nPlayer, ref bApplied);
        }
        public short EchoReset(short nPlayer)
        {
            return djEchoReset(nPlayer);
        }
        public short EqualizerBandAdd(short nPlayer, float fFrequency, float fBandwidth, float fGain)
        {
            return djEqualizerBandAdd(nPlayer, fFrequency, fBandwidth, fGain);
        }
        public short EqualizerBandCountGet(short nPlayer, ref int nCount)
        {
            return djEqualizerBandCountGet(nPlayer, ref nCount);
        }
        public short EqualizerBandFrequencyGet(short nPlayer, int nIndex, ref float fFrequency)
        {
            return djEqualizerBandFrequencyGet(nPlayer, nIndex, ref fFrequency);
        }
        public short EqualizerBandGainSet(short nPlayer, float fFrequency, float fGainDecibel)
        {
            return djEqualizerBandGainSet(nPlayer, fFrequency, fGainDecibel);
        }
        public short EqualizerBandParamsGet(short nPlayer, float fFrequency, ref float fBandwidth, ref float fGain)
        {
            return djEqualizerBandParamsGet(nPlayer, fFrequency, ref fBandwidth, ref fGain);
        }
        public short EqualizerBandParamsSet(short nPlayer, float fFrequency, float fBandwidth, float fGain)
        {
            return djEqualizerBandParamsSet(nPlayer, fFrequency, fBandwidth, fGain);
        }
        public short EqualizerBandRemove(short nPlayer, float fFrequency)
        {
            return djEqualizerBandRemove(nPlayer, fFrequency);
        }
        public short EqualizerEnable(short nPlayer, bool bEnable)
        {
            return djEqualizerEnable(nPlayer, bEnable);
        }
        public short EqualizerIsEnabled(short nPlayer, ref bool bEnabled)
        {
            return djEqualizerIsEnabled(nPlayer, ref bEnabled);
        }
        public short EqualizerLoadFromFile(short nPlayer, string strPathname)
        {
            return djEqualizerLoadFromFile(nPlayer, strPathname);
        }
        public short EqualizerLoadFromMemory(short nPlayer, byte[] pBuffer, int nBufferLength)
        {
            return djEqualizerLoadFromMemory(nPlayer, pBuffer, nBufferLength);
        }
        public short EqualizerLoadPresets(short nPlayer, short nPreset)
        {
            return djEqualizerLoadPresets(nPlayer, nPreset);
        }
        public short EqualizerReset(short nPlayer)
        {
            return djEqualizerReset(nPlayer);
        }
        public short EqualizerSaveToFile(short nPlayer, string strPathname)
        {
            return djEqualizerSaveToFile(nPlayer, strPathname);
        }
        public short EqualizerSaveToMemory(short nPlayer, byte[] pBuffer, ref int nBufferLength)
        {
            return djEqualizerSaveToMemory(nPlayer, pBuffer, ref nBufferLength);
        }
        public short FilterIsApplied(short nPlayer, ref bool bApplied)
        {
            return djFilterIsApplied(nPlayer, ref bApplied);
        }
        public short FilterVocalRemoverIsApplied(short nPlayer, ref bool bApplied)
        {
            return djFilterVocalRemoverIsApplied(nPlayer, ref bApplied);
        }
        public short FreeverbApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fRoomSize, float fDamp, float fWidth, int nReserved, int nPriority)
        {
            return djFreeverbApply(nPlayer, nAffectedChannel, fDryMix, fWetMix, fRoomSize, fDamp, fWidth, nReserved, nPriority);
        }
        public short FreeverbIsApplied(short nPlayer, ref bool bApplied)
        {
            return djFreeverbIsApplied(nPlayer, ref bApplied);
        }
        public short FreeverbReset(short nPlayer)
        {
            return djFreeverbReset(nPlayer);
        }
        public short MPXEnable(short nPlayer, bool bEnable)
        {
            return djMPXEnable(nPlayer, bEnable);
        }
        public short MPXInvertChannels(short nPlayer, bool bInvertChannels)
        {
            return djMPXInvertChannels(nPlayer, bInvertChannels);
        }
        public short MPXIsEnabled(short nPlayer, ref bool bEnabled)
        {
            return djMPXIsEnabled(nPlayer, ref bEnabled);
        }
        public short MPXSetVocalAttenuation(short nPlayer, short nAttenuation)
        {
            return djMPXSetVocalAttenuation(nPlayer, nAttenuation);
        }
        public short NormalizationIsEnabled(short nPlayer, ref bool bEnabled)
        {
            return djNormalizationIsEnabled(nPlayer, ref bEnabled);
        }
        public short NormalizationPeakSet(short nPlayer, float fPeak)
        {
            return djNormalizationPeakSet(nPlayer, fPeak);
        }
        public short PhaserApply(short nPlayer, short nAffectedChannel, float fDryMix, float fWetMix, float fFeedback, float fRate, float fRange, float fFrequency, int nPriority)
        {
            return djPhaserApply(nPlayer, nAffectedChannel, fDryMix, fWetMix, fFeedback, fRate, fRange, fFrequency, nPriority);
        }
        public short PhaserIsApplied(short nPlayer, ref bool bApplied)
        {
            return djPhaserIsApplied(nPlayer, ref bApplied);
        }
        public short PhaserReset(short nPlayer)
        {
            return djPhaserReset(nPlayer);
        }
        public short PlaybackPitchGet(short nPlayer, ref float fPitch)
        {
            return djPlaybackPitchGet(nPlayer, ref fPitch);
        }
        public short PlaybackPitchSet(short nPlayer, float fPitch)
        {
            return djPlaybackPitchSet(nPlayer, fPitch);
        }
        public short PlaybackRateGet(short nPlayer, ref float fRatePerc)
        {
            return djPlaybackRateGet(nPlayer, ref fRatePerc);
        }
        public short PlaybackRateSet(short nPlayer, float fRatePerc)
        {
            return djPlaybackRateSet(nPlayer, fRatePerc);
        }
        public short PlaybackRateRatioGet(short nPlayer, ref float fRatio)
        {
            return djPlaybackRateRatioGet(nPlayer, ref fRatio);
        }
        public short PlaybackTempoGet(short nPlayer, ref float fTempoPerc)
        {
            return djPlaybackTempoGet(nPlayer, ref fTempoPerc);
        }
        public short PlaybackTempoSet(short nPlayer, float fTempoPerc)
        {
            return djPlaybackTempoSet(nPlayer, fTempoPerc);
        }
        public short PreAmplifierEnable(short nPlayer, bool bEnable)
        {
            return djPreAmplifierEnable(nPlayer, bEnable);
        }
        public short PreAmplifierIsEnabled(short nPlayer, ref bool bEnabled)
        {
            return djPreAmplifierIsEnabled(nPlayer, ref bEnabled);
        }
        public short PreAmplifierSpeakerValueGet(short nPlayer, short nSpeaker, ref float fValue, short nScaleType)
        {
            return djPreAmplifierSpeakerValueGet(nPlayer, nSpeaker, ref fValue, nScaleType);
        }
        public short PreAmplifierSpeakerValueSet(short nPlayer, short nSpeaker, float fValue, short nScaleType)
        {
            return djPreAmplifierSpeakerValueSet(nPlayer, nSpeaker, fValue, nScaleType);
        }
        public short PreAmplifierValueGet(short nPlayer, ref float fValue, short nScaleType)
        {
            return djPreAmplifierValueGet(nPlayer, ref fValue, nScaleType);
        }
        public short PreAmplifierValueSet(short nPlayer, float fValue, short nScaleType)
        {
            return djPreAmplifierValueSet(nPlayer, fValue, nScaleType);
        }
        public short SoundDirectionIsEnabled(short nPlayer, ref bool bEnabled)
        {
            return djSoundDirectionIsEnabled(nPlayer, ref bEnabled);
        }
        public short CustomDspEnable(short nPlayer, int nIdDsp, bool bEnable, int nUserData, int nPriority)
        {
            return djCustomDspEnable(nPlayer, nIdDsp, bEnable, nUserData, nPriority);
        }
        public short CustomDspExternalEditorGetInfo(short nPlayer, int nIdDsp, IntPtr pInfo)
        {
            return djCustomDspExternalEditorGetInfo(nPlayer, nIdDsp, pInfo);
        }
        public short CustomDspExternalEditorShow(short nPlayer, int nIdDsp, bool bShow, IntPtr hWndParent, int leftPos, int topPos)
        {
            return djCustomDspExternalEditorShow(nPlayer, nIdDsp, bShow, hWndParent, leftPos, topPos);
        }
        public short CustomDspExternalGetParameters(short nPlayer, int nIdDsp, IntPtr pParameters)
        {
            return djCustomDspExternalGetParameters(nPlayer, nIdDsp, pParameters);
        }
        public int CustomDspExternalLoad(short nPlayer, string strPathname)
        {
            return djCustomDspExternalLoad(nPlayer, strPathname);
        }
        public int CustomDspExternalSendCommand(short nPlayer, int nIdDsp, IntPtr hWndParent, string strCommand)
        {
            return djCustomDspExternalSendCommand(nPlayer, nIdDsp, hWndParent, strCommand);
        }
        public short CustomDspExternalSetFunction(short nPlayer, int nIdDsp, short nFunctionType, string strFunctionName)
        {
            return djCustomDspExternalSetFunction(nPlayer, nIdDsp, nFunctionType, strFunctionName);
        }
        public short CustomDspExternalSetParameters(short nPlayer, int nIdDsp, IntPtr pParameters)
        {
            return djCustomDspExternalSetParameters(nPlayer, nIdDsp, pParameters);
        }
        public short CustomDspFree(int nIdDsp)
        {
            return djCustomDspFree(nIdDsp);
        }
        public int CustomDspInternalLoad(short nPlayer)
        {
            return djCustomDspInternalLoad(nPlayer);
        }
        public short CustomDspInternalSetFunction(short nPlayer, int nIdDsp, IntPtr function)
        {
            return djCustomDspInternalSetFunction(nPlayer, nIdDsp, function);
        }
        public short CustomDspUseFloatSamples(bool bUseFloatSamples)
        {
            return djCustomDspUseFloatSamples(bUseFloatSamples);
        }
        public short FaderInit(short nFader, short nFadeType, short nPlayerA, short nPlayerB)
        {
            return djFaderInit(nFader, nFadeType, nPlayerA, nPlayerB);
        }
        public short FaderExit(short nFader)
        {
            return djFaderExit(nFader);
        }
        public short FaderStop(short nFader)
        {
            return djFaderStop(nFader);
        }
        public short FaderStartManualFading(short nFader)
        {
            return djFaderStartManualFading(nFader);
        }
        public short FaderPlayListUseSingle(short nFader, short nPlayer)
        {
            return djFaderPlayListUseSingle(nFader, nPlayer);
        }
        public short FaderFadeInTargetVolumeSet(short nFader, float fTargetVolume, short nScaleType)
        {
            return djFaderFadeInTargetVolumeSet(nFader, fTargetVolume, nScaleType);
        }
        public short FaderFadeInTargetVolumeGet(short nFader, ref float fTargetVolume, short nScaleType)
        {
            return djFaderFadeInTargetVolumeGet(nFader, ref fTargetVolume, nScaleType);
        }
        public short FaderVolumeCurveSet(short nFader, bool bFadeIn, short nCurveType, int nDesignerUniqueId)
        {
            return djFaderVolumeCurveSet(nFader, bFadeIn, nCurveType, nDesignerUniqueId);
        }
        public short FaderVolumeCurveSetEx(short nFader, bool bFadeIn, short nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY)
        {
            return djFaderVolumeCurveSetEx(nFader, bFadeIn, nCurveType, nLeftX, nLeftY, nRightX, nRightY);
        }
        public int WaveformBitmapViewGetWidth(short nPlayer, int nStartPos, int nEndPos)
        {
            return djWaveformBitmapViewGetWidth(nPlayer, nStartPos, nEndPos);
        }
        public short WaveformBitmapViewVerticalLineAdd(short nPlayer, int nUniqueId, int nPosition, int color, short nMode, int nWidth)
        {
            return djWaveformBitmapViewVerticalLineAdd(nPlayer, nUniqueId, nPosition, color, nMode, nWidth);
        }
        public short WaveformBitmapViewVerticalLineRemove(short nPlayer, short nUniqueId)
        {
            return djWaveformBitmapViewVerticalLineRemove(nPlayer, nUniqueId);
        }
        public short WaveformPeaksLoad(short nPlayer, string strPathname)
        {
            return djWaveformPeaksLoad(nPlayer, strPathname);
        }
        public short WaveformPeaksLoadFromMemory(short nPlayer, IntPtr pBuffer, int nBufferLength)
        {
            return djWaveformPeaksLoadFromMemory(nPlayer, pBuffer, nBufferLength);
        }
        public short WaveformPeaksSave(short nPlayer, string strPathname)
        {
            return djWaveformPeaksSave(nPlayer, strPathname);
        }
        public short WaveformAnalyzeAbort(short nPlayer)
        {
            return djWaveformAnalyzeAbort(nPlayer);
        }
        public short WaveformAnalyzeFullSound(short nPlayer, short nResolution)
        {
            return djWaveformAnalyzeFullSound(nPlayer, nResolution);
        }
        public IntPtr WaveformBitmapViewSaveToMemory(short nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, short nWaveformType)
        {
            return djWaveformBitmapViewSaveToMemory(nPlayer, nStartPos, nEndPos, nWidth, nHeight, nWaveformType);
        }
        public short WaveformBitmapViewCreateFile(short nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, short nWaveformType, string strPathname)
        {
            return djWaveformBitmapViewCreateFile(nPlayer, nStartPos, nEndPos, nWidth, nHeight, nWaveformType, strPathname);
        }
        public short WaveformBitmapViewSaveToFile(short nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, short nWaveformType, string strPathname, short nFormat, int nFormatParameter)
        {
            return djWaveformBitmapViewSaveToFile(nPlayer, nStartPos, nEndPos, nWidth, nHeight, nWaveformType, strPathname, nFormat, nFormatParameter);
        }
        public short WaveformBitmapViewDrawToHdc(short nPlayer, IntPtr hDC, int nLeft, int nTop, int nWidth, int nHeight, short nStereoMode, bool bUseHalfColorsForPeaks, bool bShowGraphicItems, int nStartPos, int nEndPos)
        {
            return djWaveformBitmapViewDrawToHdc(nPlayer, hDC, nLeft, nTop, nWidth, nHeight, nStereoMode, bUseHalfColorsForPeaks, bShowGraphicItems, nStartPos, nEndPos);
        }
        public short WaveformPeaksBufferLengthGet(short nPlayer, int nStartPos, int nEndPos, ref int nBufferLength)
        {
            return djWaveformPeaksBufferLengthGet(nPlayer, nStartPos, nEndPos, ref nBufferLength);
        }
        public short WaveformPeaksBufferGet(short nPlayer, short nChannel, int nStartPos, int nEndPos, bool bValueInPerc, IntPtr pBufferMin, IntPtr pBufferMax, int nBufferLength)
        {
            return djWaveformPeaksBufferGet(nPlayer, nChannel, nStartPos, nEndPos, bValueInPerc, pBufferMin, pBufferMax, nBufferLength);
        }
        public short ZipOpen(short nOwner, string strZipPathname, string strPassword)
        {
            return djZipOpen(nOwner, strZipPathname, strPassword);
        }
        public short ZipCreate(short nOwner, string strZipPathname, short nEncryptionType, string strPassword, bool bReplaceExisting)
        {
            return djZipCreate(nOwner, strZipPathname, nEncryptionType, strPassword, bReplaceExisting);
        }
        public short ZipClose(short nOwner)
        {
            return djZipClose(nOwner);
        }
        public short ZipEntryAdd(short nOwner, string strSourcePath, bool bRecurseDirs, bool bAddExtraPath)
        {
            return djZipEntryAdd(nOwner, strSourcePath, bRecurseDirs, bAddExtraPath);
        }
        public short ZipEntryAddFromMemory(short nOwner, string strEntryName, IntPtr pBuffer, int nBufferLength)
        {
            return djZipEntryAddFromMemory(nOwner, strEntryName, pBuffer, nBufferLength);
        }
        public short ZipEntriesCountGet(short nOwner, ref int nCount)
        {
            return djZipEntriesCountGet(nOwner, ref nCount);
        }
        public short ZipEntryNameGetDotNet(short nOwner, int nEntryIndex, ref bool bIsDirectory, char[] pBuffer, int nSize)
        {
            return djZipEntryNameGetDotNet(nOwner, nEntryIndex, ref bIsDirectory, pBuffer, nSize);
        }
        public short ZipEntryUncompressedSizeGet(short nOwner, string strEntryName, ref int nSize)
        {
            return djZipEntryUncompressedSizeGet(nOwner, strEntryName, ref nSize);
        }
        public short ZipEntryRemove(short nOwner, string strEntryName)
        {
            return djZipEntryRemove(nOwner, strEntryName);
        }
        public short ZipEntryExtractToFile(short nOwner, string strEntryName, string strPassword, string strDestPath, bool bAddRelativePathToDest)
        {
            return djZipEntryExtractToFile(nOwner, strEntryName, strPassword, strDestPath, bAddRelativePathToDest);
        }
        public short ZipEntryExtractToMemory(short nOwner, string strEntryName, string strPassword, IntPtr pBuffer, int nBufferLength)
        {
            return djZipEntryExtractToMemory(nOwner, strEntryName, strPassword, pBuffer, nBufferLength);
        }
        public short ZipIsProtected(short nOwner, ref bool bHasPassword, ref bool bHasEncryption)
        {
            return djZipIsProtected(nOwner, ref bHasPassword, ref bHasEncryption);
        }
        public short ZipSave(short nOwner)
        {
            return djZipSave(nOwner);
        }
        public short MediaFileDecoderCreate(ref short idMediaFileDecoder)
        {
            return djMediaFileDecoderCreate(ref idMediaFileDecoder);
        }
        public short MediaFileDecoderFileOpen(short idMediaFileDecoder, string strPathname)
        {
            return djMediaFileDecoderFileOpen(idMediaFileDecoder, strPathname);
        }
        public short MediaFileDecoderFileOpenRaw(short idMediaFileDecoder, string strPathname, int nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            return djMediaFileDecoderFileOpenRaw(idMediaFileDecoder, strPathname, nEncodeMode, bIsBigEndian, nFrequency, nChannels);
        }
        public short MediaFileDecoderFileOpenCancel(short idMediaFileDecoder)
        {
            return djMediaFileDecoderFileOpenCancel(idMediaFileDecoder);
        }
        public short MediaFileDecoderFileClose(short idMediaFileDecoder)
        {
            return djMediaFileDecoderFileClose(idMediaFileDecoder);
        }
        public short MediaFileDecoderFileInfoGet(short idMediaFileDecoder, ref int nFrequency, ref int nChannels, ref int nEncodeMode)
        {
            return djMediaFileDecoderFileInfoGet(idMediaFileDecoder, ref nFrequency, ref nChannels, ref nEncodeMode);
        }
        public short MediaFileDecoderFileDurationGet(short idMediaFileDecoder, ref long nDuration)
        {
            return djMediaFileDecoderFileDurationGet(idMediaFileDecoder, ref nDuration);
        }
        public short MediaFileDecoderFileLengthGet(short idMediaFileDecoder, ref long nLength)
        {
            return djMediaFileDecoderFileLengthGet(idMediaFileDecoder, ref nLength);
        }
        public short MediaFileDecoderFileChunkLengthGet(short idMediaFileDecoder, long nStartPosition, long nEndPosition, ref long nLength)
        {
            return djMediaFileDecoderFileChunkLengthGet(idMediaFileDecoder, nStartPosition, nEndPosition, ref nLength);
        }
        public short MediaFileDecoderFileDataGet(short idMediaFileDecoder, IntPtr pBuffer, int nBufferLength, short nDataType, ref int nBytesRead)
        {
            return djMediaFileDecoderFileDataGet(idMediaFileDecoder, pBuffer, nBufferLength, nDataType, ref nBytesRead);
        }
        public short MediaFileDecoderFilePositionGet(short idMediaFileDecoder, ref long nPosition, short nPositionUnit)
        {
            return djMediaFileDecoderFilePositionGet(idMediaFileDecoder, ref nPosition, nPositionUnit);
        }
        public short MediaFileDecoderFilePositionSet(short idMediaFileDecoder, long nPosition, short nPositionUnit)
        {
            return djMediaFileDecoderFilePositionSet(idMediaFileDecoder, nPosition, nPositionUnit);
        }
        public short DownloaderCreate(IntPtr hHWndCtrl, int nTimeoutConnectionInMs, int nTimeoutDataInMs)
        {
            return djDownloaderCreate(hHWndCtrl, nTimeoutConnectionInMs, nTimeoutDataInMs);
        }
        public short DownloaderDestroy(IntPtr hHWndCtrl)
        {
            return djDownloaderDestroy(hHWndCtrl);
        }
        public short DownloaderLastFileExceptionGet(IntPtr hHWndCtrl)
        {
            return djDownloaderLastFileExceptionGet(hHWndCtrl);
        }
        public short DownloaderSessionDataSizeGetDotNet(IntPtr hHWndCtrl, string strURL, string strUsername, string strPassword, ref int nDataSize, ref int nSdkError, char[] pBuffer, int nSize)
        {
            return djDownloaderSessionDataSizeGetDotNet(hHWndCtrl, strURL, strUsername, strPassword, ref nDataSize, ref nSdkError, pBuffer, nSize);
        }
        public int DownloaderSessionStartToFile(IntPtr hHWndCtrl, string strURL, string strUsername, string strPassword, string strDestinationPath, bool bDisableCache)
        {
            return djDownloaderSessionStartToFile(hHWndCtrl, strURL, strUsername, strPassword, strDestinationPath, bDisableCache);
        }
        public int DownloaderSessionStartToMemory(IntPtr hHWndCtrl, string strURL, string strUsername, string strPassword, IntPtr pBuffer, int nBufferLength, bool bDisableCache)
        {
            return djDownloaderSessionStartToMemory(hHWndCtrl, strURL, strUsername, strPassword, pBuffer, nBufferLength, bDisableCache);
        }
        public int DownloaderSessionStartToPlayer(IntPtr hHWndCtrl, short nPlayer, string strURL, string strUsername, string strPassword, short nMediaType, string strDecryptionKey, bool bDisableCache)
        {
            return djDownloaderSessionStartToPlayer(hHWndCtrl, nPlayer, strURL, strUsername, strPassword, nMediaType, strDecryptionKey, bDisableCache);
        }
        public short DownloaderSessionStop(IntPtr hHWndCtrl, int nDllSessionUniqueId)
        {
            return djDownloaderSessionStop(hHWndCtrl, nDllSessionUniqueId);
        }
        public short DownloaderSetTimeouts(IntPtr hHWndCtrl, int nTimeoutConnectionInMs, int nTimeoutDataInMs)
        {
            return djDownloaderSetTimeouts(hHWndCtrl, nTimeoutConnectionInMs, nTimeoutDataInMs);
        }
        public short DownloaderSessionPathnameGetDotNet(IntPtr hHWndCtrl, int nDllSessionUniqueId, char[] pBuffer, int nSize)
        {
            return djDownloaderSessionPathnameGetDotNet(hHWndCtrl, nDllSessionUniqueId, pBuffer, nSize);
        }
        public short YoutubeListSearch(IntPtr hCtrlHandle, short nList, string strSearchString, int nMaxItems)
        {
            return djYoutubeListSearch(hCtrlHandle, nList, strSearchString, nMaxItems);
        }
        public short YoutubeListSearchItemsCountGet(IntPtr hCtrlHandle, short nList, ref int nCount)
        {
            return djYoutubeListSearchItemsCountGet(hCtrlHandle, nList, ref nCount);
        }
        public short YoutubeListSearchItemInfoGetDotNet(IntPtr hCtrlHandle, short nList, int nIndexItem, short nInfo, char[] pBuffer, int nSize)
        {
            return djYoutubeListSearchItemInfoGetDotNet(hCtrlHandle, nList, nIndexItem, nInfo, pBuffer, nSize);
        }
        public short YoutubeListSearchItemThumbnailGetDotNet(IntPtr hCtrlHandle, short nList, int nIndexItem, char[] pBuffer, int nSize)
        {
            return djYoutubeListSearchItemThumbnailGetDotNet(hCtrlHandle, nList, nIndexItem, pBuffer, nSize);
        }
        public short YoutubeVideoSearchByID(IntPtr hCtrlHandle, string strVideoId)
        {
            return djYoutubeVideoSearchByID(hCtrlHandle, strVideoId);
        }
        public short YoutubeVideoSearchByIDInfoGetDotNet(IntPtr hCtrlHandle, short nInfo, char[] pBuffer, int nSize)
        {
            return djYoutubeVideoSearchByIDInfoGetDotNet(hCtrlHandle, nInfo, pBuffer, nSize);
        }
        public short YoutubeVideoSearchByIDThumbnailGetDotNet(IntPtr hCtrlHandle, short nThumbSize, char[] pBuffer, int nSize)
        {
            return djYoutubeVideoSearchByIDThumbnailGetDotNet(hCtrlHandle, nThumbSize, pBuffer, nSize);
        }
        public short YoutubeVideoSearchByIDStreamCountGet(IntPtr hCtrlHandle, short nType, ref int nCount)
        {
            return djYoutubeVideoSearchByIDStreamCountGet(hCtrlHandle, nType, ref nCount);
        }
        public short YoutubeVideoSearchByIDStreamInfoGetDotNet(IntPtr hCtrlHandle, short nType, int nIndex, short nInfo, char[] pBuffer, int nSize)
        {
            return djYoutubeVideoSearchByIDStreamInfoGetDotNet(hCtrlHandle, nType, nIndex, nInfo, pBuffer, nSize);
        }
        public short YoutubeVideoSearchByIDDownloadStreamToFile(IntPtr hCtrlHandle, short nType, int nIndex, string strDestinationPath, string strDestinationFilename, ref int nDownloadUniqueId)
        {
            return djYoutubeVideoSearchByIDDownloadStreamToFile(hCtrlHandle, nType, nIndex, strDestinationPath, strDestinationFilename, ref nDownloadUniqueId);
        }
        public short YoutubeVideoSearchByIDDownloadStreamToPlayer(IntPtr hCtrlHandle, short nPlayer, short nMediaType, short nType, int nIndex, ref int nDownloadUniqueId)
        {
            return djYoutubeVideoSearchByIDDownloadStreamToPlayer(hCtrlHandle, nPlayer, nMediaType, nType, nIndex, ref nDownloadUniqueId);
        }
        public short YoutubeVideoSearchByIDDownloadStop(IntPtr hCtrlHandle, int nDownloadUniqueId)
        {
            return djYoutubeVideoSearchByIDDownloadStop(hCtrlHandle, nDownloadUniqueId);
        }
    }
}
