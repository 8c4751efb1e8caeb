/*
 * Wraps native DJ calls for CD info lookups, video filter blacklisting, position and duration
 * queries, volume slides and smoothing, playlist indexes, loopback casting, mixer access,
 * encrypted loading from memory and callback registration. Methods that take nPlayerIndex build
 * the native player number by adding m_nFirstPlayerID; the DirectSound volume pair uses
 * GetInternalPlayerIndex instead. Most methods store the native result in the shared m_errorLast
 * field and return it. The string getters share szBuffer as the native output area and return an
 * empty string on failure, so m_errorLast is what tells a failure from a blank answer. Callback
 * setters come in pairs: one takes a managed delegate and the other a raw function address as
 * long, and both pass the same player range or id.
 */
using System;
using System.ComponentModel;

namespace AudioDjStudioApi
{
    public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj
    {
        /// <summary>
        /// Returns only a result code. The CD text, track titles and cover file are read by the
        /// getters that follow, each with its own native call.
        /// </summary>
        public enumErrorCodes CdInfoCreate(short nPlayerIndex, string strReserved)
        {
            // The player number is m_nFirstPlayerID + nPlayerIndex narrowed to short. For example,
            // a first id of 3 and an index of 1 give native player 4. strReserved is forwarded
            // untouched.
            m_errorLast = (enumErrorCodes)DJ.AmazonStoreCdInfoCreate((short)(m_nFirstPlayerID + nPlayerIndex), strReserved);
            return m_errorLast;
        }

        public string CdInfoGet(short nPlayerIndex, enumCdInfo nInfo)
        {
            // szBuffer is the output area shared by every string getter in this class. 20480 is
            // the capacity reported to the native call, so keep it in step with szBuffer's
            // allocated size if either one changes.
            short hResult = DJ.AmazonStoreCdInfoGet((short)(m_nFirstPlayerID + nPlayerIndex), (short)nInfo, szBuffer, 20480);

            // Only ERR_NOERROR counts as success here. Any other value, positive or negative, is
            // stored as the error and gives an empty string.
            if (hResult == (short)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // The buffer is turned into a new string and trimmed before any later getter
                // reuses szBuffer. Trim strips surrounding whitespace, so padding never reaches
                // callers.
                return BufferToString(szBuffer).Trim();
            }

            m_errorLast = (enumErrorCodes)hResult;
            // An empty string also matches a successful but blank answer. Check m_errorLast to
            // tell the two apart.
            return "";
        }

        public string CdTrackTitleGet(short nPlayerIndex, int nTrackIndex)
        {
            // nTrackIndex is an int, but the native call takes a short. In the default unchecked
            // context, values above 32767 wrap; for example, 32768 becomes -32768.
            short hResult = DJ.AmazonStoreCdTrackTitleGet((short)(m_nFirstPlayerID + nPlayerIndex), (short)nTrackIndex, szBuffer, 20480);

            if (hResult == (short)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }

            m_errorLast = (enumErrorCodes)hResult;
            return "";
        }

        public string CdCoverPictureFileGet(short nPlayerIndex, enumCdCoverSizes nCoverSize)
        {
            // nCoverSize is sent as its enum value narrowed to short. The result follows the same
            // success test and empty-string fallback as CdInfoGet.
            short hResult = DJ.AmazonStoreCdCoverGet((short)(m_nFirstPlayerID + nPlayerIndex), (short)nCoverSize, szBuffer, 20480);

            if (hResult == (short)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            
            m_errorLast = (enumErrorCodes)hResult;
            return "";
        }

        public enumErrorCodes CdNavigateToUrl(short nPlayerIndex)
        {
            // Takes only the translated player number and returns the native code unchanged.
            m_errorLast = (enumErrorCodes)DJ.AmazonStoreCdNavigateToUrl((short)(m_nFirstPlayerID + nPlayerIndex));
            return m_errorLast;
        }

        public enumErrorCodes VideoFiltersBlacklistItemAdd(string strCLSID)
        {
            // The CLSID string is forwarded as given with no format check here. Whatever the
            // native call returns becomes m_errorLast.
            m_errorLast = (enumErrorCodes)DJ.VideoFiltersBlacklistItemAdd(strCLSID);
            return m_errorLast;
        }

        public enumErrorCodes VideoFiltersBlacklistItemRemove(string strCLSID)
        {
            m_errorLast = (enumErrorCodes)DJ.VideoFiltersBlacklistItemRemove(strCLSID);
            return m_errorLast;
        }

        public enumErrorCodes VideoFiltersBlacklistReset()
        {
            // No player number is involved: the blacklist calls take no player argument.
            m_errorLast = (enumErrorCodes)DJ.VideoFiltersBlacklistReset();
            return m_errorLast;
        }

        public enumErrorCodes SoundPositionGet(short nPlayerIndex, ref double fPosition, bool bKeepCountOfRateChange)
        {
            // The native call writes fPosition in place through ref. Check the returned code
            // before using the value. bKeepCountOfRateChange passes straight through.
            m_errorLast = (enumErrorCodes)DJ.SoundPositionGet((short)(m_nFirstPlayerID + nPlayerIndex), ref fPosition, bKeepCountOfRateChange);
            return m_errorLast;
        }

        public enumErrorCodes SoundDurationGet(short nPlayerIndex, ref double fDuration, bool bKeepCountOfRateChange)
        {
            // Same contract as SoundPositionGet, with fDuration written through ref.
            m_errorLast = (enumErrorCodes)DJ.SoundDurationGet((short)(m_nFirstPlayerID + nPlayerIndex), ref fDuration, bKeepCountOfRateChange);
            return m_errorLast;
        }

        public string SoundPositionStringGet(short nPlayerIndex, bool bShowHour, bool bShowMs, string strHourSeparator,
            string strMsSeparator, int nNumberOfMsDigits, bool bKeepCountOfRateChange)
        {
            // nNumberOfMsDigits is narrowed to short. The flags and separator strings pass
            // straight through, and the formatted text comes back through szBuffer as it does for
            // the CD getters.
            short ret = DJ.SoundPositionStringGet((short)(m_nFirstPlayerID + nPlayerIndex), bShowHour, bShowMs, strHourSeparator,
            strMsSeparator, (short)nNumberOfMsDigits, bKeepCountOfRateChange, szBuffer, 20480);

            // Same success test as CdInfoGet: only ERR_NOERROR returns text, and anything else
            // returns an empty string.
            if (ret == (short)enumErrorCodes.ERR_NOERROR) 
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }

            m_errorLast = (enumErrorCodes)ret;
            return "";
        }

        public string SoundDurationStringGet(short nPlayerIndex, bool bShowHour, bool bShowMs, string strHourSeparator,
            string strMsSeparator, int nNumberOfMsDigits, bool bKeepCountOfRateChange)
        {
            short ret = DJ.SoundDurationStringGet((short)(m_nFirstPlayerID + nPlayerIndex), bShowHour, bShowMs, strHourSeparator,
            strMsSeparator, (short)nNumberOfMsDigits, bKeepCountOfRateChange, szBuffer, 20480);

            // Same success test and empty-string fallback as SoundPositionStringGet.
            if (ret == (short)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }

            m_errorLast = (enumErrorCodes)ret;
            return "";
        }

        public enumErrorCodes StreamVolumeSlide(short nPlayerIndex, int nSlideDuration, float fVolumeTarget, enumVolumeScales nScaleType, enumVolumeCurves nCurveType,
            int nDesignerUniqueId)
        {
            // This form identifies the curve by nDesignerUniqueId. StreamVolumeSlideEx passes four
            // explicit point values instead.
            m_errorLast = (enumErrorCodes)DJ.SlidePlayerVolumeDes((short)(m_nFirstPlayerID + nPlayerIndex), nSlideDuration, fVolumeTarget, (short)nScaleType,
            (short)nCurveType, nDesignerUniqueId);

            return m_errorLast;
        }

        public enumErrorCodes StreamVolumeSlideEx(short nPlayerIndex, int nSlideDuration, float fVolumeTarget, enumVolumeScales nScaleType, enumVolumeCurves nCurveType, int nLeftX,
            int nLeftY, int nRightX, int nRightY)
        {
            // nLeftX, nLeftY, nRightX and nRightY are narrowed from int to short, so each must fit
            // in -32768..32767 or it wraps.
            m_errorLast = (enumErrorCodes)DJ.SlidePlayerVolume((short)(m_nFirstPlayerID + nPlayerIndex), nSlideDuration, fVolumeTarget, (short)nScaleType,
            (short)nCurveType, (short)nLeftX, (short)nLeftY, (short)nRightX, (short)nRightY);

            return m_errorLast;
        }

        public bool StreamVolumeIsSliding(short nPlayerIndex)
        {
            // The native result has three outcomes: negative is an error code, zero means not
            // sliding and positive means sliding. For example, 1 gives true with ERR_NOERROR, 0
            // gives false with ERR_NOERROR, and -5 gives false with m_errorLast set to -5.
            short hResult = DJ.PlayerVolumeIsSliding((short)(m_nFirstPlayerID + nPlayerIndex));

            if (hResult >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return hResult > 0;
            }

            m_errorLast = (enumErrorCodes)hResult;
            // false is also returned on error, so a false result needs m_errorLast to tell an idle
            // player from a failed query.
            return false;
        }

        public enumErrorCodes StreamVolumeSmoothingSet(short nPlayerIndex, bool bFadeIn, int nSlideDuration, enumVolumeCurves nCurveType, int nDesignerUniqueId)
        {
            // The native flag is the inverse of bFadeIn: true sends 0 and false sends 1.
            short nFadeIn = 1;

            if (bFadeIn) nFadeIn = 0;

            // nCurveType is narrowed to short, and the curve is chosen by nDesignerUniqueId, as in
            // StreamVolumeSlide.
            m_errorLast = (enumErrorCodes)DJ.SetSmoothingVolumeCurveDes((short)(m_nFirstPlayerID + nPlayerIndex), nFadeIn, nSlideDuration,
            (short)nCurveType, nDesignerUniqueId);

            return m_errorLast;
        }

        public enumErrorCodes StreamVolumeSmoothingSetEx(short nPlayerIndex, bool bFadeIn, int nSlideDuration, enumVolumeCurves nCurveType, int nLeftX, int nLeftY,
            int nRightX, int nRightY)
        {
            // Same inverted flag as StreamVolumeSmoothingSet: bFadeIn true sends 0.
            short nFadeIn = 1;

            if (bFadeIn) nFadeIn = 0;

            // The four point values are narrowed to short, as in StreamVolumeSlideEx, so
            // out-of-range ints wrap.
            m_errorLast = (enumErrorCodes)DJ.SetSmoothingVolumeCurve((short)(m_nFirstPlayerID + nPlayerIndex), nFadeIn, nSlideDuration,
            (short)nCurveType, (short)nLeftX, (short)nLeftY, (short)nRightX, (short)nRightY);

            return m_errorLast;
        }

        public enumErrorCodes PlayListNextIndexGet(short nPlayerIndex, ref int nIndex)
        {
            // The native call writes a short, so a temporary receives it and is widened into the
            // int ref.
            short nIndex1 = 0;
            m_errorLast = (enumErrorCodes)DJ.PlayListGetNextIndex((short)(m_nFirstPlayerID + nPlayerIndex), ref nIndex1);
            // nIndex is assigned whatever the result, so on failure it holds what nIndex1 ended up
            // as, starting from 0.
            nIndex = nIndex1;

            return m_errorLast;
        }

        public enumErrorCodes PlayListNextIndexSet(short nPlayerIndex, int nIndex)
        {
            // nIndex is narrowed to short, so values beyond 32767 wrap before they reach the
            // native side.
            m_errorLast = (enumErrorCodes)DJ.PlayListSetNextIndex((short)(m_nFirstPlayerID + nPlayerIndex), (short)nIndex);
            return m_errorLast;
        }

        public enumErrorCodes PlayListCurrIndexGet(short nPlayerIndex, ref int nIndex)
        {
            short nIndex1 = 0;
            // Same short-to-int widening as PlayListNextIndexGet. nIndex is overwritten even when
            // the call fails.
            m_errorLast = (enumErrorCodes)DJ.PlayListCurrIndexGet((short)(m_nFirstPlayerID + nPlayerIndex), ref nIndex1);
            nIndex = nIndex1;

            return m_errorLast;
        }

        public enumErrorCodes PlayListExecOrderTableGet(short nPlayerIndex, short[] tableValues, int nTableLength)
        {
            // nTableLength is narrowed to short. Nothing here compares it with tableValues.Length,
            // so keep the two consistent.
            m_errorLast = (enumErrorCodes)DJ.PlayListExecOrderTableGet((short)(m_nFirstPlayerID + nPlayerIndex), tableValues, (short)nTableLength);
            return m_errorLast;
        }

        /// <summary>
        /// Pointer overload for callers holding unmanaged memory. EditorBrowsable(Never) hides it
        /// from IntelliSense while keeping it public.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes PlayListExecOrderTableGet(short nPlayerIndex, nint tableValues, int nTableLength)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListExecOrderTableGet((short)(m_nFirstPlayerID + nPlayerIndex), tableValues, (short)nTableLength);
            return m_errorLast;
        }

        public int CastingCreateFromWasapiLoopback(int nDeviceIndex, string strServer, string strPassword, string strIcecastMountName, enumEncodingFormats nEncodeFormat,
            string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, enumCastEncodeModes nEncodeMode, float fEncodeValue,
            int nResampleFrequency, short nChannels)
        {
            // Casting calls return an int result rather than an error code. 0 means failure, after
            // which DJ.GetLastError supplies the code. A nonzero result leaves m_errorLast
            // untouched, so it may still hold an earlier call's code. m_nFirstPlayerID is passed
            // as is, with no player offset.
            int ret = DJ.CastingCreateFromLoopback(m_nFirstPlayerID, (short)nDeviceIndex, strServer, strPassword, strIcecastMountName, (short)nEncodeFormat,
            strName, strURL, strGenre, strHeaders, strIcecastDescription, (short)nEncodeMode, fEncodeValue, nResampleFrequency, nChannels);

            // Only the failure path reads GetLastError, and it must come right after the failing
            // call.
            if (ret == 0)
                m_errorLast = (enumErrorCodes)DJ.GetLastError();

            return ret;
        }

        public int CastingWmaPubPointOpenFromWasapiLoopback(int nDeviceIndex, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate)
        {
            // Same zero-means-failure contract as CastingCreateFromWasapiLoopback. nDeviceIndex is
            // narrowed to short, and nBitrate passes as an int.
            int ret = DJ.CastingWmaPubOpenFromLoopback(m_nFirstPlayerID, (short)nDeviceIndex, strUrlPublishingPoint, strUsername, strPassword, nBitrate);

            if (ret == 0)
                m_errorLast = (enumErrorCodes)DJ.GetLastError();

            return ret;
        }

        public int CastingWmaNetworkOpenFromWasapiLoopback(int nDeviceIndex, string strOutputPort, int nMaxClients, int nBitrate)
        {
            // Same contract again; strOutputPort is passed as a string, and nMaxClients and
            // nBitrate go through unchanged.
            int ret = DJ.CastingWmaNetOpenFromLoopback(m_nFirstPlayerID, (short)nDeviceIndex, strOutputPort, nMaxClients, nBitrate);

            if (ret == 0)
                m_errorLast = (enumErrorCodes)DJ.GetLastError();

            return ret;
        }

        public float StreamVolumeDirectSoundBufferGet(short nPlayerIndex, enumVolumeScales nScaleType)
        {
            // The native getter returns the volume itself as a float, with negative values
            // carrying an error code. 0f counts as a valid volume.
            float fVolume = DJ.GetPlayerVolumeDS(GetInternalPlayerIndex(nPlayerIndex), (short)nScaleType);

            if (fVolume >= 0f)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return fVolume;
            }

            // The float is converted to the enum by truncation toward zero, and the error is
            // returned as a float too. A native -3.0f gives m_errorLast -3 and a return of -3f, so
            // callers test for a negative result.
            m_errorLast = (enumErrorCodes)fVolume;
            return (int)m_errorLast;
        }

        public enumErrorCodes StreamVolumeDirectSoundBufferSet(short nPlayerIndex, float fValue, enumVolumeScales nScaleType)
        {
            // The result is an int where any non-negative value means success. Positive values
            // become ERR_NOERROR rather than being passed on: 1 becomes ERR_NOERROR, while -2 is
            // stored as error -2.
            int hResult = DJ.SetPlayerVolumeDS(GetInternalPlayerIndex(nPlayerIndex), fValue, (short)nScaleType);

            if (hResult >= 0)
                m_errorLast = enumErrorCodes.ERR_NOERROR;
            else
                m_errorLast = (enumErrorCodes)hResult;

            return m_errorLast;
        }

        public enumErrorCodes OutputDisconnetionMonitorEnable(short nOutputIndex, bool bEnable)
        {
            // nOutputIndex reaches the native call unchanged, with no m_nFirstPlayerID offset.
            m_errorLast = (enumErrorCodes)DJ.OutputDisconnectSyncEnable(nOutputIndex, bEnable);
            return m_errorLast;
        }

        public enumErrorCodes BassModuleGet(enumBassModules nModule, ref int hModule)
        {
            // hModule is filled through ref, and the module is chosen by the enum value narrowed
            // to short.
            m_errorLast = (enumErrorCodes)DJ.GetBassModule((short)nModule, ref hModule);
            return m_errorLast;
        }

        public enumErrorCodes BassStreamGet(short nPlayerIndex, ref int hStream)
        {
            // hStream receives the native stream of the translated player.
            // BassStreamAttachToPlayer takes such a stream back together with strPathname.
            m_errorLast = (enumErrorCodes)DJ.GetBassStream((short)(m_nFirstPlayerID + nPlayerIndex), ref hStream);
            return m_errorLast;
        }

        public enumErrorCodes BassStreamAttachToPlayer(short nPlayerIndex, int hStream, string strPathname)
        {
            m_errorLast = (enumErrorCodes)DJ.BassStreamAttachToPlayer((short)(m_nFirstPlayerID + nPlayerIndex), hStream, strPathname);
            return m_errorLast;
        }

        public enumErrorCodes BassPluginStreamCreateFunc(string strPluginPathname, string strFuncName, enumBassPluginStreamCreateFuncs nType)
        {
            // Registration with no player argument; nType is narrowed to short.
            m_errorLast = (enumErrorCodes)DJ.BassPluginStreamCreateFunc(strPluginPathname, strFuncName, (short)nType);
            return m_errorLast;
        }

        public enumErrorCodes InternetSettingsGet(enumInternetSetting nSetting, ref int nSettingValue)
        {
            // The setting is chosen by the enum narrowed to short, and nSettingValue is filled
            // through ref.
            m_errorLast = (enumErrorCodes)DJ.InternetSettingsGet((short)nSetting, ref nSettingValue);
            return m_errorLast;
        }

        public enumErrorCodes InternetSettingsSet(enumInternetSetting nSetting, int nSettingValue)
        {
            m_errorLast = (enumErrorCodes)DJ.InternetSettingsSet((short)nSetting, nSettingValue);
            return m_errorLast;
        }

        public enumErrorCodes StreamQueueBufferedDataGet(short nPlayerIndex, ref int nDataLength)
        {
            // nDataLength is filled through ref for the translated player.
            m_errorLast = (enumErrorCodes)DJ.StreamQueueBufferedDataGet((short)(m_nFirstPlayerID + nPlayerIndex), ref nDataLength);
            return m_errorLast;
        }

        public enumErrorCodes SilenceDetectionRealTimeEnable(short nPlayerIndex, bool bEnable)
        {
            m_errorLast = (enumErrorCodes)DJ.SilenceDetectionEnable((short)(m_nFirstPlayerID + nPlayerIndex), bEnable);
            return m_errorLast;
        }

        public enumErrorCodes SilenceDetectionRealTimeParamsSet(short nPlayerIndex, int nSilenceThreshold, int nSilenceMinLength)
        {
            // nSilenceThreshold and nSilenceMinLength pass as ints with no range check here.
            m_errorLast = (enumErrorCodes)DJ.SilenceDetectionParamsSet((short)(m_nFirstPlayerID + nPlayerIndex), nSilenceThreshold, nSilenceMinLength);
            return m_errorLast;
        }

        public enumErrorCodes MixerVolumeSet(short nIndex, enumComponentTypes nComponentType, int nValue)
        {
            // Mixer calls use nIndex as given, with no m_nFirstPlayerID offset, and pick the
            // control by nComponentType narrowed to short.
            m_errorLast = (enumErrorCodes)DJ.MixerVolumeSet(nIndex, (short)nComponentType, nValue);
            return m_errorLast;
        }

        public enumErrorCodes MixerVolumeGet(short nIndex, enumComponentTypes nComponentType, ref int nValue)
        {
            m_errorLast = (enumErrorCodes)DJ.MixerVolumeGet(nIndex, (short)nComponentType, ref nValue);
            return m_errorLast;
        }

        public enumErrorCodes MixerMuteSet(short nIndex, enumComponentTypes nComponentType, bool bMute)
        {
            m_errorLast = (enumErrorCodes)DJ.MixerMuteSet(nIndex, (short)nComponentType, bMute);
            return m_errorLast;
        }

        public enumErrorCodes MixerMuteGet(short nIndex, enumComponentTypes nComponentType, ref bool bMute)
        {
            // bMute is written back through ref. Check the returned code before trusting it.
            m_errorLast = (enumErrorCodes)DJ.MixerMuteGet(nIndex, (short)nComponentType, ref bMute);
            return m_errorLast;
        }

        public enumErrorCodes LoadEncryptedSoundFromMemory(short nPlayerIndex, byte[] pBuffer, int nBufferLength, string strDecriptionKey)
        {
            // m_bEnableMixingFeatures picks the native loader: when set, the ForMixing variant
            // runs; otherwise the plain one does. The flag is read on each call, so changing it
            // affects only later loads. pBuffer and nBufferLength are forwarded separately, and
            // nothing compares them.
            if (m_bEnableMixingFeatures)
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemoryForMixing((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);
            else
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemory((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);

            return m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes LoadEncryptedSoundFromMemory(short nPlayerIndex, nint pBuffer, int nBufferLength, string strDecriptionKey)
        {
            // Same branch on m_bEnableMixingFeatures as the byte[] overload, taking a raw address
            // that is hidden from IntelliSense.
            if (m_bEnableMixingFeatures)
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemoryForMixing((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);
            else
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemory((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);

            return m_errorLast;
        }

        public enumErrorCodes LoadEncryptedSoundFromMemorySync(short nPlayerIndex, byte[] pBuffer, int nBufferLength, string strDecriptionKey)
        {
            // Sync counterpart with the same choice between the ForMixing loader and the plain
            // loader.
            if (m_bEnableMixingFeatures)
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemorySyncForMixing((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);
            else
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemorySync((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);

            return m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes LoadEncryptedSoundFromMemorySync(short nPlayerIndex, nint pBuffer, int nBufferLength, string strDecriptionKey)
        {
            // Pointer overload of the sync loader, with the same branch.
            if (m_bEnableMixingFeatures)
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemorySyncForMixing((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);
            else
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundFromMemorySync((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, strDecriptionKey);

            return m_errorLast;
        }

        public enumErrorCodes CallbackForPlayersEventsSet(CallbackForPlayersEvents function)
        {
            // Player-event callbacks are registered for the block of players this object created,
            // given by first id m_nFirstPlayerID and count m_nPlayersCreated. Both values are read
            // when this runs, so call it after the players exist.
            m_errorLast = (enumErrorCodes)DJ.CallbackForPlayersEventsSet(m_nFirstPlayerID, m_nPlayersCreated, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForPlayersEventsSetPtr(long function)
        {
            // The Ptr form takes a raw function address as long and registers it for the same
            // player range.
            m_errorLast = (enumErrorCodes)DJ.CallbackForPlayersEventsSetPtr(m_nFirstPlayerID, m_nPlayersCreated, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCdDrivesEventsSet(CallbackForCdDrivesEvents function)
        {
            // CD drive, Core Audio, MIDI keyboard, casting, device-change and display-config
            // callbacks take no player argument.
            m_errorLast = (enumErrorCodes)DJ.CallbackForCdDrivesEventsSet(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCdDrivesEventsSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForCdDrivesEventsSetPtr(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCoreAudioEventsSet(CallbackForCoreAudioEvents function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForCoreAudioEventsSet(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCoreAudioEventsSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForCoreAudioEventsSetPtr(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForMidiMarkerEventsSet(CallbackForMidiMarkerEvents function)
        {
            // MIDI marker and MIDI stream callbacks use the same first-id and count range as the
            // player events.
            m_errorLast = (enumErrorCodes)DJ.CallbackForMidiMarkerEventsSet(m_nFirstPlayerID, m_nPlayersCreated, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForMidiMarkerEventsSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForMidiMarkerEventsSetPtr(m_nFirstPlayerID, m_nPlayersCreated, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForMidiStreamEventsSet(CallbackForMidiStreamEvents function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForMidiStreamEventsSet(m_nFirstPlayerID, m_nPlayersCreated, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForMidiStreamEventsSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForMidiStreamEventsSetPtr(m_nFirstPlayerID, m_nPlayersCreated, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForMidiKeyboardEventsSet(CallbackForMidiKeyboardEvents function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForMidiKeyboardEventsSet(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForMidiKeyboardEventsSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForMidiKeyboardEventsSetPtr(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForDownloaderEventsSet(CallbackForDownloaderEvents function)
        {
            // Downloader callbacks are keyed by this object's Handle instead of a player range. It
            // is the only place in this file that passes Handle.
            m_errorLast = (enumErrorCodes)DJ.CallbackForDownloaderEventsParamSet(Handle, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForDownloaderEventsSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForDownloaderEventsParamSetPtr(Handle, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForWaveformScrollerMouseNotifSet(CallbackWaveformScrollerMouseNotif function)
        {
            // Waveform scroller callbacks are set one player at a time, using the player number
            // plus 2000. For example, a first id of 0 with three players registers 2000, 2001 and
            // 2002. The loop stops at the first failure, so earlier players stay registered and
            // later ones are skipped. With zero players the loop never runs, and the previous
            // m_errorLast is returned unchanged.
            for (int i = 0; i < m_nPlayersCreated; i++)
            {
                m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerMouseNotifSet((short)(m_nFirstPlayerID + i + 2000), function);

                if (m_errorLast != enumErrorCodes.ERR_NOERROR)
                    break;
            }

            return m_errorLast;
        }

        public enumErrorCodes CallbackForWaveformScrollerMouseNotifSetPtr(long function)
        {
            for (int i = 0; i < m_nPlayersCreated; i++)
            {
                // Same per-player loop, with the same offset and early stop, but passing the raw
                // address.
                m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerMouseNotifSetPtr((short)(m_nFirstPlayerID + i + 2000), function);

                if (m_errorLast != enumErrorCodes.ERR_NOERROR)
                    break;
            }

            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformScrollerManualScrollSet(CallbackWaveformScrollerManualScroll function)
        {
            for (int i = 0; i < m_nPlayersCreated; i++)
            {
                // Manual-scroll callbacks use the same per-player loop with the 2000 offset, and a
                // failure stops the loop.
                m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerManualScrollSet((short)(m_nFirstPlayerID + i + 2000), function);

                if (m_errorLast != enumErrorCodes.ERR_NOERROR)
                    break;
            }

            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformScrollerManualScrollSetPtr(long function)
        {
            for (int i = 0; i < m_nPlayersCreated; i++)
            {
                // Same loop as the delegate form, including the unchanged m_errorLast when no
                // players exist.
                m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerManualScrollSetPtr((short)(m_nFirstPlayerID + i + 2000), function);

                if (m_errorLast != enumErrorCodes.ERR_NOERROR) 
                    break;
            }

            return m_errorLast;
        }

        public enumErrorCodes CallbackCurveDesignerPointsChangeSet(CallbackCurveDesignerPointsChange function)
        {
            // This passes a fixed -1 rather than any player number, in both the delegate and Ptr
            // forms.
            m_errorLast = (enumErrorCodes)DJ.CallbackCurveDesignerPointsChangeSet(-1, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackCurveDesignerPointsChangeSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackCurveDesignerPointsChangeSetPtr(-1, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCastingEventsSet(CallbackForCastingEvents function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForCastingEventsSet(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCastingEventsSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForCastingEventsSetPtr(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackDeviceChangeSet(CallbackDeviceChange function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackDeviceChangeSet(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackDeviceChangeSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackDeviceChangeSetPtr(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackDisplayConfigChangedSet(CallbackDisplayConfigChanged function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackDisplayConfigChangedSet(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackDisplayConfigChangedSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackDisplayConfigChangedSetPtr(function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackZipOperationPercSet(CallbackZipOperationPerc function)
        {
            // Zip progress callbacks are keyed by m_nFirstPlayerID alone, with no player count.
            m_errorLast = (enumErrorCodes)DJ.CallbackForZipOperationPercSet(m_nFirstPlayerID, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackZipOperationPercSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForZipOperationPercSetPtr(m_nFirstPlayerID, function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardPlayHeadPosSet(CallbackTracksboardPlayHeadPos function)
        {
            // Tracks-board callbacks target the single player number in
            // DisplayTracksBoard.m_nPlayer, offset by 2000 like the waveform scroller, rather than
            // this object's player range. The value is read at call time, so it must be set before
            // registering.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardPlayHeadPositionSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardPlayHeadPosSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardPlayHeadPositionSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardRangeSet(CallbackTracksboardRange function)
        {
            // Same target number as CallbackTracksboardPlayHeadPosSet:
            // DisplayTracksBoard.m_nPlayer plus 2000.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardRangeSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardRangeSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardRangeSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardWidthSet(CallbackTracksboardWidth function)
        {
            // Width callbacks use the same tracks-board player number and return the native code.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardWidthSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardWidthSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardWidthSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardMouseNotifSet(CallbackTracksboardMouseNotif function)
        {
            // Mouse notifications use the same tracks-board number, unlike the waveform scroller,
            // which loops over every created player.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardMouseNotifSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardMouseNotifSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardMouseNotifSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardItemMovedSet(CallbackTracksboardItemMoved function)
        {
            // Item-moved callbacks use the same tracks-board target.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemMovedSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardItemMovedSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemMovedSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardItemSelectedSet(CallbackTracksboardItemSelected function)
        {
            // Item-selected callbacks use the same tracks-board target.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemSelectedSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }
        
        public enumErrorCodes CallbackTracksboardItemSelectedSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemSelectedSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardItemVolumeChangedSet(CallbackTracksboardItemVolumeChanged function)
        {
            // Item-volume callbacks use the same tracks-board target.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemVolumeChangedSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardItemVolumeChangedSetPtr(long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemVolumeChangedSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        public enumErrorCodes CallbackTracksboardItemClickedSet(CallbackTracksboardItemClicked function)
        {
            // Registers the click callback against the same tracks-board player number as the
            // other tracks-board setters, and stores the result in m_errorLast.
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemClickedSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }
    }
}
