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
    }
}
