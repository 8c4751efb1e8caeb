/*
 * Declares the single COM-visible contract for an audio engine object. Most members address one of
 * several numbered players through a short nPlayerIndex and report success through an
 * enumErrorCodes return value, handing extra results back through ref parameters. Create-style
 * methods return integer identifiers that later calls take back, as with the casting, stream mixer
 * and stream clone groups. Parameterless accessors return separate manager objects for larger
 * feature areas. Notifications arrive through delegate setters, raw-pointer setters or .NET
 * events. Nothing in the signatures enforces a call order.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and the fixed Guid becomes its interface ID. With
    /// no InterfaceType attribute, .NET exports it as a dual interface, so vtable slots and DISPIDs
    /// follow declaration order. Inserting, removing or reordering members, or changing the Guid,
    /// breaks COM clients already compiled against the exported type library. New members therefore
    /// belong at the end, and existing signatures must stay exactly as they are.
    /// </summary>
    [ComVisible(true)]
    [Guid("07CB9BFE-39F4-4C5F-8389-CCEF4D059776")]
    public interface IAudioDjStudioApiObj
    {

        #region amazon
        /// <summary>
        /// EditorBrowsable(Never) only hides these members from IntelliSense in .NET editors. They
        /// stay callable and keep their slots in the COM layout, so they cannot be dropped without
        /// the binary break described on the interface. Each of the five hidden store members has a
        /// same-shaped counterpart in the cd region below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        string AmazonStoreCdCoverPictureFileGet(short nPlayerIndex, enumCdCoverSizes nCoverSize);
        /// <summary>
        /// Returns a status code instead of data. Results for the same player are read back with
        /// the string getters in this region, which take the player index plus an item selector.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        enumErrorCodes AmazonStoreCdInfoCreate(short nPlayerIndex, string strAmazonDeveloperCode);
        [EditorBrowsable(EditorBrowsableState.Never)]
        string AmazonStoreCdInfoGet(short nPlayerIndex, enumAmazonStoreInfo nInfo);
        [EditorBrowsable(EditorBrowsableState.Never)]
        enumErrorCodes AmazonStoreCdNavigateToUrl(short nPlayerIndex);
        [EditorBrowsable(EditorBrowsableState.Never)]
        string AmazonStoreCdTrackTitleGet(short nPlayerIndex, int nTrackIndex);

        #endregion

        #region cd

                    /// <summary>
                    /// Mirrors the hidden store region one-for-one in parameter types. The only
                    /// differences are the name of CdInfoCreate's string parameter (strReserved
                    /// instead of a developer code) and CdInfoGet taking enumCdInfo instead of
                    /// enumAmazonStoreInfo.
                    /// </summary>
                    string CdCoverPictureFileGet(short nPlayerIndex, enumCdCoverSizes nCoverSize);
                    /// <summary>
                    /// The string parameter is named reserved, so callers have no documented value
                    /// to pass. The shown code gives it no meaning.
                    /// </summary>
                    enumErrorCodes CdInfoCreate(short nPlayerIndex, string strReserved);
                    string CdInfoGet(short nPlayerIndex, enumCdInfo nInfo);
                    enumErrorCodes CdNavigateToUrl(short nPlayerIndex);
                    /// <summary>
                    /// The track index is an int while the player index stays a short. Callers
                    /// passing indexes from elsewhere in this interface may need casts between the
                    /// two widths.
                    /// </summary>
                    string CdTrackTitleGet(short nPlayerIndex, int nTrackIndex);

        #endregion


        #region SET GENERIC CALLBACKS METHODS

             /// <summary>
             /// The first of many parameterless getters that return a feature-specific manager
             /// object, such as ASIOMan here. The signature does not say whether repeated calls
             /// return the same instance.
             /// </summary>
             ASIOMan                     ASIOGet                                  ();
               void                      AudioExtensionAdd                        (string strExtension);
          /// <summary>
          /// The handle comes back through the ref int. Callers should treat it as valid only when
          /// the returned enumErrorCodes reports success, because the signature alone does not say
          /// what the callee writes on failure.
          /// </summary>
          enumErrorCodes                 BassModuleGet                            (enumBassModules nModule, ref int hModule);
          enumErrorCodes                 BassPluginStreamCreateFunc               (string strPluginPathname, string strFuncName, enumBassPluginStreamCreateFuncs nType);
          /// <summary>
          /// Takes an existing stream handle as a plain int, the same width BassStreamGet writes
          /// back. A handle read from one player can therefore be passed here directly.
          /// </summary>
          enumErrorCodes                 BassStreamAttachToPlayer                 (short nPlayerIndex,int hStream,string strPathname);
          /// <summary>
          /// Writes the player's stream handle into the ref int. Callers must supply an initialised
          /// int because C# ref requires definite assignment before the call.
          /// </summary>
          enumErrorCodes                 BassStreamGet                            (short nPlayerIndex, ref int hStream);
          enumErrorCodes                 BeatsDetectEnableRT                      (short nPlayerIndex, bool bEnable);
              /// <summary>
              /// Reads one detected beat position by index. It pairs with BeatsDetectGetBeatsCount,
              /// which gives the number of entries to iterate.
              /// </summary>
              int                        BeatsDetectGetBeatPos                    (short nPlayerIndex, int nBeatIndex);
              int                        BeatsDetectGetBeatsCount                 (short nPlayerIndex);
          /// <summary>
          /// Reads the same three floats, in the same order, that BeatsDetectSetParams takes. A
          /// get-modify-set round trip can pass the values straight back.
          /// </summary>
          enumErrorCodes                 BeatsDetectGetParams                     (short nPlayerIndex, ref float fBandwidth, ref float fCenterFreq, ref float fBeatReleaseTime);
          enumErrorCodes                 BeatsDetectRequest                       (short nPlayerIndex);
          enumErrorCodes                 BeatsDetectSetParams                     (short nPlayerIndex,  float fBandwidth,  float fCenterFreq,  float fBeatReleaseTime);
          /// <summary>
          /// Start and end positions are ints, matching the int positions used by the cue point and
          /// trigger methods.
          /// </summary>
          enumErrorCodes                 BeatsDetectSetRange                      (short nPlayerIndex,  int nStartPosition,  int nEndPosition);
              /// <summary>
              /// The detection type travels as a raw short in both directions, not as an enum, so
              /// any short value compiles. The accepted range is not visible here.
              /// </summary>
              short                      BpmDetectionTypeGet                      ();
          enumErrorCodes                 BpmDetectionTypeSet                      (short nType);
          /// <summary>
          /// Buffer length and update time are properties of short type and apply engine-wide, with
          /// no player index. The Ex variant of InitSoundSystem also takes a short nBufferLength.
          /// </summary>
          short                          BufferLength                             { get; set; }
          short                          BufferUpdateTime                         { get; set; }
          /// <summary>
          /// Each callback kind has two setters: one taking a managed delegate and a Ptr variant
          /// taking a long. C# long is always 64 bits, so the Ptr form can carry a native function
          /// address from either a 32-bit or a 64-bit process. A .NET caller using the delegate
          /// form must keep that delegate referenced for as long as the engine may invoke it, or
          /// the garbage collector can reclaim it.
          /// </summary>
          enumErrorCodes                 CallbackCurveDesignerPointsChangeSet     (CallbackCurveDesignerPointsChange function);
          /// <summary>
          /// The raw address form suits COM or native clients that cannot pass a .NET delegate.
          /// Nothing in the type stops an arbitrary number being passed, so the value must be a
          /// real function address.
          /// </summary>
          enumErrorCodes                 CallbackCurveDesignerPointsChangeSetPtr  (long function);
          enumErrorCodes                 CallbackForCastingEventsSet              (CallbackForCastingEvents function);
          enumErrorCodes                 CallbackForCastingEventsSetPtr           (long function);
          enumErrorCodes                 CallbackForCdDrivesEventsSet             (CallbackForCdDrivesEvents function);
          enumErrorCodes                 CallbackForCdDrivesEventsSetPtr          (long function);
          enumErrorCodes                 CallbackForCoreAudioEventsSet            (CallbackForCoreAudioEvents function);
          enumErrorCodes                 CallbackForCoreAudioEventsSetPtr         (long function);
          enumErrorCodes                 CallbackForDownloaderEventsSet           (CallbackForDownloaderEvents function);
          enumErrorCodes                 CallbackForDownloaderEventsSetPtr        (long function);
          enumErrorCodes                 CallbackForMidiKeyboardEventsSet         (CallbackForMidiKeyboardEvents function);
          enumErrorCodes                 CallbackForMidiKeyboardEventsSetPtr      (long function);
          enumErrorCodes                 CallbackForMidiMarkerEventsSet           (CallbackForMidiMarkerEvents function);
          enumErrorCodes                 CallbackForMidiMarkerEventsSetPtr        (long function);
          enumErrorCodes                 CallbackForMidiStreamEventsSet           (CallbackForMidiStreamEvents function);
          enumErrorCodes                 CallbackForMidiStreamEventsSetPtr        (long function);
          /// <summary>
          /// The player event callback pairs with the OnPlayersEvents event declared later in this
          /// interface, which uses the same delegate type.
          /// </summary>
          enumErrorCodes                 CallbackForPlayersEventsSet              (CallbackForPlayersEvents function);
          enumErrorCodes                 CallbackForPlayersEventsSetPtr           (long function);
          enumErrorCodes                 CallbackForWaveformScrollerMouseNotifSet(CallbackWaveformScrollerMouseNotif function);
          enumErrorCodes                 CallbackForWaveformScrollerMouseNotifSetPtr(long function);
          enumErrorCodes                 CallbackWaveformScrollerManualScrollSet  (CallbackWaveformScrollerManualScroll function);
          enumErrorCodes                 CallbackWaveformScrollerManualScrollSetPtr(long function);
          enumErrorCodes                 CallbackDeviceChangeSet                  (CallbackDeviceChange function);
          enumErrorCodes                 CallbackDeviceChangeSetPtr               (long function);
          enumErrorCodes                 CallbackDisplayConfigChangedSet          (CallbackDisplayConfigChanged function);
          enumErrorCodes                 CallbackDisplayConfigChangedSetPtr       (long function);
          enumErrorCodes                 CallbackZipOperationPercSet              (CallbackZipOperationPerc function);
          enumErrorCodes                 CallbackZipOperationPercSetPtr           (long function);
          /// <summary>
          /// The tracksboard callbacks in this block, and the Youtube one after them, have delegate
          /// setters and pointer setters only. No event of their delegate types is declared on this
          /// interface.
          /// </summary>
          enumErrorCodes                 CallbackTracksboardPlayHeadPosSet        (CallbackTracksboardPlayHeadPos function);
          enumErrorCodes                 CallbackTracksboardPlayHeadPosSetPtr     (long function);
          enumErrorCodes                 CallbackTracksboardRangeSet              (CallbackTracksboardRange function);
          enumErrorCodes                 CallbackTracksboardRangeSetPtr           (long function);
          enumErrorCodes                 CallbackTracksboardWidthSet              (CallbackTracksboardWidth function);
          enumErrorCodes                 CallbackTracksboardWidthSetPtr           (long function);
          enumErrorCodes                 CallbackTracksboardMouseNotifSet         (CallbackTracksboardMouseNotif function);
          enumErrorCodes                 CallbackTracksboardMouseNotifSetPtr      (long function);
          enumErrorCodes                 CallbackTracksboardItemMovedSet          (CallbackTracksboardItemMoved function);
          enumErrorCodes                 CallbackTracksboardItemMovedSetPtr       (long function);
          enumErrorCodes                 CallbackTracksboardItemSelectedSet       (CallbackTracksboardItemSelected function);
          enumErrorCodes                 CallbackTracksboardItemSelectedSetPtr    (long function);
          enumErrorCodes                 CallbackTracksboardItemVolumeChangedSet  (CallbackTracksboardItemVolumeChanged function);
          enumErrorCodes                 CallbackTracksboardItemVolumeChangedSetPtr(long function);
          enumErrorCodes                 CallbackTracksboardItemClickedSet        (CallbackTracksboardItemClicked function);
          enumErrorCodes                 CallbackTracksboardItemClickedSetPtr     (long function);
          enumErrorCodes                 CallbackTracksboardItemDblClickedSet     (CallbackTracksboardItemDblClicked function);
          enumErrorCodes                 CallbackTracksboardItemDblClickedSetPtr  (long function);
          enumErrorCodes                 CallbackTracksboardPaintDoneSet          (CallbackTracksboardPaintDone function);
          enumErrorCodes                 CallbackTracksboardPaintDoneSetPtr       (long function);
          enumErrorCodes                 CallbackForYoutubeEventsSet              (CallbackForYoutubeEvents function);
          enumErrorCodes                 CallbackForYoutubeEventsSetPtr           (long function);
              /// <summary>
              /// The three casting creators share every parameter except the first: a short player
              /// index here, a short stream mixer ID next, and an int device index for WASAPI
              /// loopback. Each returns an int ID that the Casting methods taking nCastingUniqueId
              /// expect. The encoding is selected by nEncodeFormat and nEncodeMode, with
              /// fEncodeValue as its numeric setting.
              /// </summary>
              int                        CastingCreateFromPlayer                  (short nPlayerIndex, string strServer, string strPassword, string strIcecastMountName, enumEncodingFormats nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, enumCastEncodeModes nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels);
              int                        CastingCreateFromStreamMixer             (short nStreamMixerID, string strServer, string strPassword, string strIcecastMountName, enumEncodingFormats nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, enumCastEncodeModes nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels);
              int                        CastingCreateFromWasapiLoopback          (int nDeviceIndex, string strServer, string strPassword, string strIcecastMountName, enumEncodingFormats nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, enumCastEncodeModes nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels);
              /// <summary>
              /// Keyed only by the casting ID returned from one of the Casting creators. The result
              /// is a string, named as XML.
              /// </summary>
              string                     CastingGetXmlStatistics                  (int nCastingUniqueId);
              bool                       CastingIsActive                          (int nCastingUniqueId);
          /// <summary>
          /// Binary metadata is passed as a pointer plus a uint length. The caller's memory must
          /// stay valid for the duration of the call. CastingSendMetaDataString below is the same
          /// operation for a managed string.
          /// </summary>
          enumErrorCodes                 CastingSendMetaData                      (int nCastingUniqueId, int nType, IntPtr pBuffer, uint nBufferLength);
          enumErrorCodes                 CastingSendMetaDataString                (int nCastingUniqueId, int nType,  string strMetadata);
          enumErrorCodes                 CastingSetTitle                          (int nCastingUniqueId, string strTitle, string strURL);
          enumErrorCodes                 CastingStart                             (int nCastingUniqueId);
          enumErrorCodes                 CastingStop                              (int nCastingUniqueId);
              /// <summary>
              /// Pairs with CastingWmaConnectedIPGetDesc: the count bounds the nIndexIP values that
              /// can be passed there.
              /// </summary>
              int                        CastingWmaConnectedIPGetCount             (int nCastingUniqueId);
              string                     CastingWmaConnectedIPGetDesc             (int nCastingUniqueId, int nIndexIP);
          /// <summary>
          /// Returns two values at once through ref ints, the connected client count and the output
          /// port. Both must be initialised before the call.
          /// </summary>
          enumErrorCodes                 CastingWmaGetInfo                        (int nCastingUniqueId, ref int nConnectedClients, ref int nOutputPort);
              /// <summary>
              /// The WMA network creators take the output port as a string, while CastingWmaGetInfo
              /// reports the port back as an int.
              /// </summary>
              int                        CastingWmaNetworkOpenForPlayer           (short nPlayerIndex, string strOutputPort, int nMaxClients, int nBitrate);
              int                        CastingWmaNetworkOpenForStreamMixer      (short nStreamMixerID, string strOutputPort, int nMaxClients, int nBitrate);
              int                        CastingWmaNetworkOpenFromWasapiLoopback  (int nDeviceIndex, string strOutputPort, int nMaxClients, int nBitrate);
              /// <summary>
              /// The publishing point variants take a URL and credentials instead of a port and
              /// client limit. Like the other creators they return an int casting ID.
              /// </summary>
              int                        CastingWmaPubPointOpenForPlayer          (short nPlayerIndex, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate);
              int                        CastingWmaPubPointOpenForStreamMixer     (short nStreamMixerID, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate);
              int                        CastingWmaPubPointOpenFromWasapiLoopback (int nDeviceIndex, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate);
          enumErrorCodes                 CastingWmaSetTag                         (int nCastingUniqueId, string strTagName, string strTagText);
              /// <summary>
              /// Returns its result directly as a string, with no player or drive index. It differs
              /// from CdRequestAlbumInfo, which takes the same artist, album and reserved strings
              /// but returns only a status code.
              /// </summary>
              string                     CdAlbumCoverFileGetSync                  (string strArtist, string strAlbum, string strReserved, enumCdCoverSizes nCoverSize);
              /// <summary>
              /// The CDDB getters take only a drive index, while CddbRequestAlbumInfo also takes a
              /// server index of short type. CddbGetServerName uses an int server index, so callers
              /// may need to narrow from int to short between the two.
              /// </summary>
              string                     CddbGetAlbumInfo                         (int nCdDriveIndex, enumCddbAlbumInfo nInfo);
              string                     CddbGetServerName                        (int nServerIndex);
              string                     CddbGetTrackTitle                        (int nCdDriveIndex, int nTrackIndex);
          enumErrorCodes                 CddbRequestAlbumInfo                     (int nCdDriveIndex, short nServerIndex);
          enumErrorCodes                 CddbRequestServersList                   ();
               /// <summary>
               /// Proxy details are set with no return value, so this method reports no failure to
               /// the caller. SetProxyConfiguration near the end of the interface takes the same
               /// values plus a bUseProxy flag.
               /// </summary>
               void                      CddbSetProxyDetails                      (string strHost, int nPort ,string strUsername, string strPassword);
        /// <summary>
        /// Hidden from editors like the store region, but it keeps its COM slot.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
          enumErrorCodes                 CdNavigateToPurchasePage                 ();
          enumErrorCodes                 CdRequestAlbumInfo                       (string strArtist, string strAlbum, string strReserved);
                bool                     CheckOutputDevicesLatency                { get; set; }
          enumErrorCodes                 CloseSound                               (short nPlayerIndex);
        /// <summary>
        /// Hidden in favour of COMEventEnable below, which enables one event type at a time instead
        /// of the parameterless form.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
               void                      COMEventsEnable                          ();
               void                      COMEventEnable                           (enumEventTypes nEventType);
              string                     CommonDialogGetInfoFromLastOpen          (enumCommonDialogInfo nInfo);
              string                     CommonDialogGetInfoFromLastSave          (enumCommonDialogInfo nInfo);
              /// <summary>
              /// nFilterIndex is ref, so the caller passes the initially selected filter and may
              /// receive a different value back. The chosen path is the string return.
              /// CommonDialogGetInfoFromLastOpen reads further details afterwards.
              /// </summary>
              string                     CommonDialogShowOpen                     (string strDialogTitle , string strInitialDirectory, string strFilter, ref int nFilterIndex);
              string                     CommonDialogShowSave                     (string strDialogTitle , string strInitialDirectory, string strFilter, ref int nFilterIndex);
               void                      ConsoleWait                              (int nWaitTimeMs);
          /// <summary>
          /// Copies into caller-owned memory given as pointer and int length. The buffer must be at
          /// least as large as the exported data the caller expects, and must stay pinned or
          /// unmanaged for the call.
          /// </summary>
          enumErrorCodes                 CopyExportedWavToMemory                  (short nPlayerIndex, IntPtr pBuffer, int nBufferLength);
              CoreAudioDevicesMan        CoreAudioDevicesGet                      ();
          /// <summary>
          /// WAVEFORMATEX is passed by value and describes the PCM layout of the raw buffer that
          /// follows. A mismatch between the format and the bytes in pBuffer is not detectable from
          /// the signature.
          /// </summary>
          enumErrorCodes                 CreateSoundFromPCMBuffer                 (short nPlayerIndex, WAVEFORMATEX wavFormat, IntPtr pBuffer, int nBufferLength, bool bRoundBuffer);
          /// <summary>
          /// Cue points are keyed by their string name for every operation except CuePointsGetName,
          /// which maps an index to a name. Enumerating them means iterating indexes up to
          /// CuePointsGetCount, then using each name with the other calls.
          /// </summary>
          enumErrorCodes                 CuePointsAdd                             (short nPlayerIndex,string strCuePointName, int nCuePointPos);
          enumErrorCodes                 CuePointsEnable                          (short nPlayerIndex,string strCuePointName, bool bEnable);
              int                        CuePointsGetCount                        (short nPlayerIndex);
              string                     CuePointsGetName                         (short nPlayerIndex,int nIndex);
              int                        CuePointsGetPos                          (short nPlayerIndex,string strCuePointName);
              bool                       CuePointsIsEnabled                       (short nPlayerIndex,string strCuePointName);
          /// <summary>
          /// Cue points can be persisted either to a path or to a System.IO.MemoryStream. Each Load
          /// has a matching Save with the same parameter shape.
          /// </summary>
          enumErrorCodes                 CuePointsLoadFromFile                    (short nPlayerIndex,string strPathname);
          enumErrorCodes                 CuePointsLoadFromMemoryStream            (short nPlayerIndex,System.IO.MemoryStream ms);
          enumErrorCodes                 CuePointsRemove                          (short nPlayerIndex,string strCuePointName);
          enumErrorCodes                 CuePointsSaveToFile                      (short nPlayerIndex,string strPathname);
          enumErrorCodes                 CuePointsSaveToMemoryStream              (short nPlayerIndex,System.IO.MemoryStream ms);
          enumErrorCodes                 CuePointsSetPos                          (short nPlayerIndex,string strCuePointName, int nCuePointPos);
             /// <summary>
             /// A run of parameterless accessors returning the display, effects, zip and other
             /// manager objects follows. Each is typed by its own class, not by an interface.
             /// </summary>
             CustomDSPs                         CustomDSPGet                             ();
          enumErrorCodes                 DcOffsetRemovalEnable                    (short nPlayerIndex, bool bEnable);
             DelayedPlaybackMan           DelayedPlaybackGet                       ();
          enumErrorCodes                 DirectShowAutoLoadEnable                 (short nPlayerIndex, bool bEnable);
             Oscilloscope                      DisplayOscilloscopeGet                   ();
             SpectrumEnh                       DisplaySpectrumEnhGet                    ();
             Spectrum                          DisplaySpectrumGet                       ();
             VideoMixer                        DisplayVideoMixerGet                     ();
             VideoPlayer                       DisplayVideoPlayerGet                    ();
             VUMeter                           DisplayVUMeterGet                        ();
             Waveform                          DisplayWaveformGet                       ();
             WaveformScroller                  DisplayWaveformScrollerGet               ();
             ZipMan                            ZIPGet                                   ();
             EffectsMan                        EffectsGet                               ();
               /// <summary>
               /// The interface does not inherit IDisposable. A variable typed as
               /// IAudioDjStudioApiObj cannot be used in a using statement, so Dispose must be
               /// called explicitly.
               /// </summary>
               void                            Dispose                                  ();
             DownloaderDj                      DownloaderGet                            ();
             /// <summary>
             /// Several engine-wide switches are properties, while EnableFloatingPointQuality is a
             /// method returning bool and the two EnableCd methods return nothing. The switches are
             /// therefore not interchangeable in calling style.
             /// </summary>
             bool                              EnableAutoEqualiz                        { get; set; }
               void                            EnableCdMonitor                          (bool bEnable);
               void                            EnableCdTracksPrebuff                    (bool bEnable);
               bool                            EnableFloatingPointQuality               (bool bEnable);
               bool                            EnableMixingFeatures                     { get; set; }
               bool                            EnableSpeakers                           { get; set; }
             /// <summary>
             /// Fader has a setter, so callers can replace the whole FaderObject, not only change
             /// its members.
             /// </summary>
             FaderObject                       Fader                                    { get; set; }
          /// <summary>
          /// A single call applies a filter chosen by name and type, with two frequencies, a gain
          /// and a transition time. FilterReset takes only the player index.
          /// </summary>
          enumErrorCodes                 FilterApply                              (short nPlayerIndex,enumFilterNames nFilterName, enumFilterTypes nFilterType, float fFrequency1, float fFrequency2, float fGain, float  fTransitionTime);
          enumErrorCodes                 FilterReset                              (short nPlayerIndex);
          /// <summary>
          /// The vocal remover takes three int parameters, unlike the float parameters of
          /// FilterApply, and has its own reset method.
          /// </summary>
          enumErrorCodes                 FilterVocalRemoverApply                  (short nPlayerIndex,int nVoiceAttenuation, int nSoundGain, int nCutoffFrequency);
          enumErrorCodes                 FilterVocalRemoverReset                  (short nPlayerIndex);
          enumErrorCodes                 ForceSpeakersAssignment                  (short nOutputIndex);
          enumErrorCodes                 ForwardSound                             (short nPlayerIndex);
          /// <summary>
          /// Forward and rewind granularity exists in two forms: this engine-wide short with a unit
          /// type, and the per-player float handled by GetForwardRewindGranularity and
          /// SetForwardRewindGranularity.
          /// </summary>
          short                          ForwRewGranularity                       { get; set; }
          enumGranularityTypes           ForwRewGranularityType                   { get; set; }
              /// <summary>
              /// Takes the time in milliseconds as a double and formats it according to the flags
              /// and separators. nNumberOfMsDigits sets how many millisecond digits are produced
              /// when bShowMs is true.
              /// </summary>
              string                     FromMsToFormattedTime                    (double fTimeInMs, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, int nNumberOfMsDigits);
              string                     GetCdCoverPictureFile                    (int nCdDriveIndex, enumCdCoverSizes nCoverSize);
              string                     GetCdCoverPictureURL                     (int nCdDriveIndex, enumCdCoverSizes nCoverSize);
              short                      GetCdDriveCount                          ();
              string                     GetCdDriveDesc                           (int nDriveIndex);
              string                     GetCdDriveLetter                         (int nDriveIndex);
              string                     GetCdIdentification                      (int nDriveIndex, enumCdIdCodes nIdentType);
              short                      GetCdNumTracks                           (int nDriveIndex);
              enumCdStatus               GetCdStatus                              (int nDriveIndex);
              /// <summary>
              /// Track duration is available in two int forms. The Ms variant names milliseconds,
              /// and the plain form's unit is not stated in the signature.
              /// </summary>
              int                        GetCdTrackDuration                       (int nDriveIndex,int nTrackIndex);
              int                        GetCdTrackDurationMs                     (int nDriveIndex,int nTrackIndex);
              string                     GetCdTrackPathname                       (int nDriveIndex,int nTrackIndex);
              string                     GetControlTitle                          ();
              string                     GetControlVersion                        ();
              /// <summary>
              /// The same percentage comes as a short or as a float. The float form keeps the
              /// fractional part that the short form cannot hold.
              /// </summary>
              short                      GetCurrentPercentage                     (short nPlayerIndex);
              float                      GetCurrentPercentageFloat                (short nPlayerIndex);
              int                        GetCurrentPos                            (short nPlayerIndex);
              string                     GetCurrentPosString                      (short nPlayerIndex, bool bShowHour, bool bShowMs);
          /// <summary>
          /// EAX effect parameters are keyed by output index, while the wet/dry mix below is keyed
          /// by player index. Effect choice and reverb values therefore apply per output device
          /// rather than per player.
          /// </summary>
          enumErrorCodes                 GetEAXEffectParams                       (short nOutputIndex, ref enumEaxEffects nEffect, ref float fReverbVolume, ref float fReverbDecayTime, ref float fReverbDecayHFRatio);
          enumErrorCodes                 GetEAXEffectWetDryMix                    (short nPlayerIndex, ref float fWetDryMixRatio);
              string                     GetEngineVersion                         ();
              string                     GetFileTagField                          (short nPlayerIndex, enumTagFields  nField);
              string                     GetFormattedSoundDuration                (short nPlayerIndex);
              string                     GetFormattedSoundFileDuration            (string strPathname);
              string                     GetFormattedSoundOriginalDuration        (short nPlayerIndex);
          enumErrorCodes                 GetForwardRewindGranularity              (short nPlayerIndex, ref float fGranularity);
               /// <summary>
               /// Returns the buffer length through a ref int with a void return, so no status is
               /// reported. SetInternetBufferLength is its setter.
               /// </summary>
               void                      GetInternetBufferLength                  (ref int nBufferlengthInMs);
              string                     GetLoadedSoundFile                       (short nPlayerIndex);
              short                      GetMaxAvailablePlayers                   ();
              enumMp3BitrateTypes        GetMp3BitrateType                        (short nPlayerIndex);
          /// <summary>
          /// Pairs with GetMp3Tag2Size: the int size lets a caller allocate a buffer of matching
          /// length before passing its pointer and length here.
          /// </summary>
          enumErrorCodes                 GetMp3Tag2Data                           (short nPlayerIndex,  IntPtr pBuffer, int nBufferLength);
              int                        GetMp3Tag2Size                           (short nPlayerIndex);
              string                     GetOutputDeviceDesc                      (short nOutputIndex);
              /// <summary>
              /// Output device queries all take a short index. GetOutputDevicesCount returns an
              /// int, so callers narrow from int to short when looping.
              /// </summary>
              enumDriverTypes            GetOutputDeviceDriverType                (short nOutputIndex);
              short                      GetOutputDeviceLatency                   (short nOutputIndex);
              short                      GetOutputDeviceMinBufferLength           (short nOutputIndex);
              int                        GetOutputDevicesCount                    ();
              string                     GetOutputDeviceUniqueID                  (short nOutputIndex);
              enumSpeakersConfig         GetOutputSpeakersConfig                  (short nOutputIndex);
              short                      GetOutputSpeakersCount                   (short nOutputIndex);
              int                        GetPlaybackTime                          (short nPlayerIndex);
              string                     GetPlaybackTimeString                    (short nPlayerIndex, bool bShowHour, bool bShowMs);
              short                      GetPlayerSpeakersCount                   (short nPlayerIndex);
              enumPlayerStatus           GetPlayerStatus                          (short nPlayerIndex);
              int                        GetSampleRate                            (short nPlayerIndex);
              int                        GetSoundDuration                         (short nPlayerIndex);
              int                        GetSoundFileDuration                     (string strPathname);
              int                        GetSoundOriginalDuration                 (short nPlayerIndex);
              /// <summary>
              /// Tag strings are selected by tag type plus a short index. IsTagAvailable likewise
              /// returns a short, not a bool.
              /// </summary>
              string                     GetTagString                             (short nPlayerIndex, enumTagTypes nTagType, short nStringIndex);
          enumErrorCodes                 GetWavChunkBinaryInfo                    (short nPlayerIndex, enumWavChunkBinaryInfo  nInfoField, IntPtr pBuffer, uint nBufferLength);
              int                        GetWavChunkNumericInfo                   (short nPlayerIndex, enumWavChunkNumericInfo  nInfoField);
              string                     GetWavChunkStringInfo                    (short nPlayerIndex, enumWavChunkStringInfo  nInfoField);
              GraphicBarsMan             GraphicBarsManagerGet                    ();
              /// <summary>
              /// Read-only native handle of the object, as an IntPtr.
              /// </summary>
              IntPtr                     Handle                                   { get; }
          enumErrorCodes                 HwMixingEnable                           (short nPlayerIndex, bool bEnable);
              bool                       HwMixingIsSupported                      (short nPlayerIndex);
          /// <summary>
          /// The driver type is chosen independently of InitSoundSystem, which itself takes no
          /// driver parameter.
          /// </summary>
          enumErrorCodes                 InitDriversType                          (enumDriverTypes nDriverType);
              /// <summary>
              /// Returns a short, not enumErrorCodes. It takes the total number of players and four
              /// output indexes, so at most four distinct outputs are named at setup. ResetControl
              /// takes the same five parameters, and the Ex form adds a buffer length.
              /// </summary>
              short                      InitSoundSystem                          (short nTotalPlayers, short nOutput0, short nOutput1, short nOutput2, short nOutput3);
              short                      InitSoundSystemEx                        (short nTotalPlayers, short nOutput0, short nOutput1, short nOutput2, short nOutput3, short nBufferLength);
          /// <summary>
          /// Internet settings are read and written as int values selected by enumInternetSetting.
          /// The getter returns through a ref int.
          /// </summary>
          enumErrorCodes                 InternetSettingsGet                      (enumInternetSetting nSetting, ref int nSettingValue);
          enumErrorCodes                 InternetSettingsSet                      (enumInternetSetting nSetting, int nSettingValue);
              bool                       IsDirectShowLoadedFile                   (short nPlayerIndex);
              bool                       IsDirectX8Available                      ();
              bool                       IsEAXAvailable                           (short nPlayerIndex);
              bool                       IsEAXAvailableOnOutputDevice             (short nOutputIndex);
              bool                       IsFromInternet                           (short nPlayerIndex);
              bool                       IsShoutcast                              (short nPlayerIndex);
              short                      IsTagAvailable                           (short nPlayerIndex, enumTagTypes nTagType);
              short                      IsWavChunkAvailable                      (short nPlayerIndex, string strChunkId);
              bool                       IsWmaAvailable                           ();
          /// <summary>
          /// LastError is a settable property, so callers can clear it before an operation and read
          /// it afterwards. Whether each method updates it is not shown here.
          /// </summary>
          enumErrorCodes                 LastError                                { get; set; }
          /// <summary>
          /// The encrypted loaders take the key as a string. They come in path and memory forms,
          /// each with a Sync-named twin that has an identical parameter list.
          /// </summary>
          enumErrorCodes                 LoadEncryptedSound                       (short nPlayerIndex, string strPathname, string strDecriptionKey);
          enumErrorCodes                 LoadEncryptedSoundFromMemory             (short nPlayerIndex, IntPtr pBuffer, int nBufferLength, string strDecriptionKey);
          enumErrorCodes                 LoadEncryptedSoundFromMemorySync         (short nPlayerIndex, IntPtr pBuffer, int nBufferLength, string strDecriptionKey);
          enumErrorCodes                 LoadEncryptedSoundSync                   (short nPlayerIndex, string strPathname, string strDecriptionKey);
          enumErrorCodes                 LoadInternetStream                       (short nPlayerIndex, string strURL);
          enumErrorCodes                 LoadInternetStreamWithFormat             (short nPlayerIndex, string strURL, enumFileTypes nFormat);
          /// <summary>
          /// Extends LoadInternetStreamWithFormat with nOffsetInSizePerc, an int offset expressed
          /// as a percentage of size.
          /// </summary>
          enumErrorCodes                 LoadInternetStreamEx                     (short nPlayerIndex, string strURL, enumFileTypes nFormat, int nOffsetInSizePerc);
          enumErrorCodes                 LoadSound                                (short nPlayerIndex, string strPathname);
          /// <summary>
          /// LoadSound, LoadSoundFast and LoadSoundSync all take just a player index and a path.
          /// The interface gives no way to tell them apart beyond their names.
          /// </summary>
          enumErrorCodes                 LoadSoundFast                            (short nPlayerIndex, string strPathname);
          enumErrorCodes                 LoadSoundFastFromMemory                  (short nPlayerIndex, IntPtr pBuffer, int nBufferLength);
          enumErrorCodes                 LoadSoundForEax                          (short nPlayerIndex, string strPathname, bool bFast);
          /// <summary>
          /// Loads from another control identified by its window handle, not from a path or buffer.
          /// LoadSoundFromRecordingSession follows the same pattern.
          /// </summary>
          enumErrorCodes                 LoadSoundFromEditingSession              (short nPlayerIndex, IntPtr hWndEditorCtrl);
          enumErrorCodes                 LoadSoundFromMemory                      (short nPlayerIndex, IntPtr pBuffer, int nBufferLength);
          enumErrorCodes                 LoadSoundFromMemorySync                  (short nPlayerIndex, IntPtr pBuffer, int nBufferLength);
          /// <summary>
          /// Raw data carries no header, so the caller supplies the sample encoding, byte order,
          /// frequency and channel count. If any of these is wrong, the data is read with the wrong
          /// layout.
          /// </summary>
          enumErrorCodes                 LoadSoundFromRawFile                     (short nPlayerIndex, string strPathname, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);
          enumErrorCodes                 LoadSoundFromRawMemory                   (short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);
          enumErrorCodes                 LoadSoundFromRecordingSession            (short nPlayerIndex, IntPtr hWndRecorderCtrl);
          enumErrorCodes                 LoadSoundInMono                          (short nPlayerIndex, string strPathname, bool bFast);
          enumErrorCodes                 LoadSoundSync                            (short nPlayerIndex, string strPathname);
          enumErrorCodes                 LoadTrackFromCd                          (short nPlayerIndex, int nDriveIndex, int nTrackIndex);
              /// <summary>
              /// Lyrics come from an LRC file loaded with LrcLoad. The file's ID tags, simple time
              /// tags and enhanced time tags are each read by index with their own count.
              /// </summary>
              string                     LrcIdTagGet                              (short nPlayerIndex,enumLrcFileIdTags nTagType);
          enumErrorCodes                 LrcLoad                                  (short nPlayerIndex, string strPathname);
               bool                      LrcNotifEnableGet                        ();
          enumErrorCodes                 LrcNotifEnableSet                        (bool bEnable);
               /// <summary>
               /// The two timing values are returned through ref ints, and LrcNotifTimingsSet takes
               /// them in the same order.
               /// </summary>
               void                      LrcNotifTimingsGet                       (ref int nAdvanceTimeFullLine, ref int nRealTimeCompensation);
               void                      LrcNotifTimingsSet                       (int nAdvanceTimeFullLine, int nRealTimeCompensation);
              /// <summary>
              /// Returns the tag text and writes its position and duration through ref ints. The
              /// simple variant below writes only a position.
              /// </summary>
              string                     LrcTimeTagsEnhGetAt                      (short nPlayerIndex, int nIndex, ref int nPosition, ref int nDuration);
              int                        LrcTimeTagsEnhGetCount                   (short nPlayerIndex);
              string                     LrcTimeTagsSimpleGetAt                   (short nPlayerIndex, int nIndex, ref int nPosition);
              int                        LrcTimeTagsSimpleGetCount                (short nPlayerIndex);
              MediaFileDecoderMan        MediaFileDecoderGet                      ();
              MIDIMan                     MIDIGet                                 ();
              int                        MixerGetCount                            ();
              string                     MixerGetDesc                             (short nMixerIndex);
          /// <summary>
          /// Mixer mute and volume are keyed by a short index plus component type. Mute uses a bool
          /// and volume an int, both returned through ref in the getters.
          /// </summary>
          enumErrorCodes                 MixerMuteGet                             (short nIndex, enumComponentTypes nComponentType, ref bool bMute);
          enumErrorCodes                 MixerMuteSet                             (short nIndex, enumComponentTypes nComponentType, bool bMute);
          enumErrorCodes                 MixerVolumeGet                           (short nIndex, enumComponentTypes nComponentType, ref int nValue);
          enumErrorCodes                 MixerVolumeSet                           (short nIndex, enumComponentTypes nComponentType, int nValue);
          /// <summary>
          /// Normalization is enabled together with three percentage floats in one call, giving the
          /// target level and the below and above levels.
          /// </summary>
          enumErrorCodes                 NormalizationEnable                      (short nPlayerIndex, bool bEnable,  float fTargetLevelPerc,  float fBelowLevelPerc,  float fAboveLevelPerc);

                        /// <summary>
                        /// These events use the same delegate types as the matching Callback...Set
                        /// methods, so a handler signature fits either route. Fourteen events are
                        /// declared here, one each for casting, CD drives, CoreAudio, the curve
                        /// designer, downloader, the three MIDI kinds, players, the two waveform
                        /// scroller kinds, device change, display configuration and zip progress.
                        /// </summary>
                        event CallbackForCastingEvents                OnCastingEvents;

                        event CallbackForCdDrivesEvents               OnCdDrivesEvents;

                        event CallbackForCoreAudioEvents              OnCoreAudioEvents;

                        event CallbackCurveDesignerPointsChange       OnCurveDesignerPointsChange;

                        event CallbackForDownloaderEvents             OnDownloaderEvents;

                        event CallbackForMidiKeyboardEvents           OnMidiKeyboardEvents;

                        event CallbackForMidiMarkerEvents             OnMidiMarkerEvents;

                        event CallbackForMidiStreamEvents             OnMidiStreamEvents;

                        event CallbackForPlayersEvents                OnPlayersEvents;

                        event CallbackWaveformScrollerManualScroll    OnWaveformScrollerManualScroll;

                        event CallbackWaveformScrollerMouseNotif      OnWaveformScrollerMouseNotif;

                        event CallbackDeviceChange                    OnDeviceChange;

                        event CallbackDisplayConfigChanged            OnDisplayConfigChanged;

                        event CallbackZipOperationPerc                OnZipOperationPerc;

          /// <summary>
          /// Disconnection monitoring is enabled per output index, not per player.
          /// </summary>
          enumErrorCodes                 OutputDisconnetionMonitorEnable          (short nOutputIndex, bool bEnable);
          enumErrorCodes                 PauseSound                               (short nPlayerIndex);
          enumErrorCodes                 PerformActionOnCd                        (int nDriveIndex, enumCdActions nAction);
          /// <summary>
          /// Playlist items are inserted at a short nIndex. The Ex, WithTag and plain forms differ
          /// only in their extra item type or tag parameter.
          /// </summary>
          enumErrorCodes                 PlayListAddItem                          (short nPlayerIndex, string strPathname, short nIndex);
          enumErrorCodes                 PlayListAddItemEx                        (short nPlayerIndex, string strPathname, short nIndex, enumPlayListItemType nItemType);
          enumErrorCodes                 PlayListAddItemWithTag                   (short nPlayerIndex, string strPathname, short nIndex, string strTag);
          enumErrorCodes                 PlayListCreate                           (short nPlayerIndex);
          enumErrorCodes                 PlayListCreateEx                         (short nPlayerIndex, enumPlayListModes nMode);
          enumErrorCodes                 PlayListExecAt                           (short nPlayerIndex, short nIndex);
          enumErrorCodes                 PlayListExecNext                         (short nPlayerIndex);
          enumErrorCodes                 PlayListExecPrev                         (short nPlayerIndex);
          /// <summary>
          /// bFromBegin selects whether execution restarts at the start of the list.
          /// </summary>
          enumErrorCodes                 PlayListExecute                          (short nPlayerIndex, bool bFromBegin);
              short                      PlayListGetCount                         (short nPlayerIndex);
              /// <summary>
              /// The item index is an int here but a short in the Unicode variant below. Callers
              /// switching between the two must narrow the index.
              /// </summary>
              string                     PlayListGetItemString                    (short nPlayerIndex, int  nItemIndex, enumPlayListStrings nString);
              string                     PlayListGetItemStringUnicode             (short nPlayerIndex, short  nItemIndex, enumPlayListStrings nString);
          /// <summary>
          /// Playlist item cue points are addressed by item index plus name. Their positions are
          /// floats in a unit chosen by enumVolumeAutomationPosUnits, unlike the int positions of
          /// player-level cue points.
          /// </summary>
          enumErrorCodes                 PlayListItemCuePointAdd                  (short nPlayerIndex, int  nItemIndex, string strCuePointName, enumVolumeAutomationPosUnits nPositionUnit, float fPosition);
          enumErrorCodes                 PlayListItemCuePointCountGet             (short nPlayerIndex, int  nItemIndex, ref short  nCount);
              string                     PlayListItemCuePointGet                  (short nPlayerIndex, int  nItemIndex, short nCuePointIndex, enumVolumeAutomationPosUnits nPositionUnit, ref float fPosition);
          enumErrorCodes                 PlayListItemCuePointRemove               (short nPlayerIndex, int  nItemIndex, string strCuePointName);
          /// <summary>
          /// The start, mix and end positions are written through three ref floats in the chosen
          /// unit. PlayListItemVolAutomSetMixPos takes the same three values in the same order.
          /// </summary>
          enumErrorCodes                 PlayListItemVolAutomGetMixPos            (short nPlayerIndex, int  nItemIndex, enumVolumeAutomationPosUnits nPositionUnit,
                                                                                        ref float fStartPos, ref float fMixPos, ref float fEndPos);
          /// <summary>
          /// A volume point is named and defined by a position, scale, level and curve type.
          /// nDesignerUniqueId refers to a curve designer entry, and the Modify method below takes
          /// an identical list to change an existing point by name.
          /// </summary>
          enumErrorCodes                 PlayListItemVolAutomPointAdd             (short nPlayerIndex, int  nItemIndex, string strVolumePointName,
                                                                                        enumVolumeAutomationPosUnits nPositionUnit, float fPosition,  enumVolumeScales nVolumeScaleType,
                                                                                        float fVolumeLevel,  enumVolumeCurves nCurveType, int  nDesignerUniqueId);
          enumErrorCodes                 PlayListItemVolAutomPointCountGet        (short nPlayerIndex, int  nItemIndex, ref short  nCount);
          enumErrorCodes                 PlayListItemVolAutomPointModify          (short nPlayerIndex, int  nItemIndex, string strVolumePointName,
                                                                                        enumVolumeAutomationPosUnits nPositionUnit, float fPosition,  enumVolumeScales nVolumeScaleType,
                                                                                        float fVolumeLevel,  enumVolumeCurves nCurveType, int  nDesignerUniqueId);
              string                     PlayListItemVolAutomPointNameGet         (short nPlayerIndex, int  nItemIndex, short nPointIndex);
          /// <summary>
          /// Reads back a named point's position, level and curve type, plus four short
          /// coordinates. These coordinates match the nLeftX, nLeftY, nRightX and nRightY ints
          /// accepted by StreamVolumeSlideEx, offered as an alternative to a designer ID.
          /// </summary>
          enumErrorCodes                 PlayListItemVolAutomPointParamsGet       (short nPlayerIndex, int  nItemIndex, string strVolumePointName,
                                                                                        enumVolumeAutomationPosUnits nPositionUnit, ref float fPosition,  enumVolumeScales nVolumeScaleType,
                                                                                        ref float fVolumeLevel, ref enumVolumeCurves nCurveType,
                                                                                        ref short  nLeftX, ref short  nLeftY, ref short  nRightX, ref short  nRightY);
          enumErrorCodes                 PlayListItemVolAutomPointRemove          (short nPlayerIndex, int  nItemIndex, string strVolumePointName);
          enumErrorCodes                 PlayListItemVolAutomSetMixPos            (short nPlayerIndex, int  nItemIndex, enumVolumeAutomationPosUnits nPositionUnit,
                                                                                        float fStartPos, float fMixPos, float fEndPos);
          /// <summary>
          /// PlayListLoad and PlayListLoadSync share the same parameters, including the playlist
          /// mode.
          /// </summary>
          enumErrorCodes                 PlayListLoad                             (short nPlayerIndex, string strPathname, enumPlayListModes nMode);
          enumErrorCodes                 PlayListLoadFromCd                       (short nPlayerIndex, short nDrive);
          enumErrorCodes                 PlayListLoadSync                         (short nPlayerIndex, string strPathname, enumPlayListModes nMode);
          enumErrorCodes                 PlayListMoveItem                         (short nPlayerIndex, short nOldIndex, short nNewIndex);
          /// <summary>
          /// The next index is read and written as an int, while items are added, moved and removed
          /// with short indexes.
          /// </summary>
          enumErrorCodes                 PlayListNextIndexGet                     (short nPlayerIndex, ref int nIndex);
          enumErrorCodes                 PlayListNextIndexSet                     (short nPlayerIndex, int nIndex);
          enumErrorCodes                 PlayListRemoveItem                       (short nPlayerIndex, short nIndex);
          /// <summary>
          /// Playlists are saved in a chosen format, and automation data is saved separately with
          /// its own position unit and scale.
          /// </summary>
          enumErrorCodes                 PlayListSave                             (short nPlayerIndex, string strPathname, enumPlayListFormats nFormat);
          enumErrorCodes                 PlayListSaveAutomation                   (short nPlayerIndex, string strPathname, enumVolumeAutomationPosUnits nPosUnit, enumVolumeScales nScaleType);
          enumErrorCodes                 PlayListSetLoop                          (short nPlayerIndex, bool bLoop);
          enumErrorCodes                 PlayListSetShuffle                       (short nPlayerIndex, bool bShuffle);
          /// <summary>
          /// bStopCurrSound decides whether the sound already playing is also stopped or only the
          /// playlist is halted.
          /// </summary>
          enumErrorCodes                 PlayListStop                             (short nPlayerIndex, bool bStopCurrSound);
          enumErrorCodes                 PlaySound                                (short nPlayerIndex);
          enumErrorCodes                 PlaySoundDisableLoop                     (short nPlayerIndex);
          /// <summary>
          /// Loop ranges are int positions with an int loop count. PlaySoundRangeLoop has the same
          /// parameters as PlaySoundEnableLoop.
          /// </summary>
          enumErrorCodes                 PlaySoundEnableLoop                      (short nPlayerIndex, int nFromPosition, int nToPosition, int nLoopCount);
          enumErrorCodes                 PlaySoundFromRecorderEx                  (short nPlayerIndex, IntPtr hWndRecorderCtrl, bool bMono, short nInputDevice, short nInputChannel);
          enumErrorCodes                 PlaySoundLoop                            (short nPlayerIndex);
          /// <summary>
          /// Only the final position of an ongoing playback is changed, with no start position
          /// given.
          /// </summary>
          enumErrorCodes                 PlaySoundMoveFinalPos                    (short nPlayerIndex, int nToPosition);
          enumErrorCodes                 PlaySoundRange                           (short nPlayerIndex, int nFromPosition, int nToPosition);
          enumErrorCodes                 PlaySoundRangeLoop                       (short nPlayerIndex, int nFromPosition, int nToPosition, int nLoopCount);
          enumErrorCodes                 RequestSoundBPM                          (short nPlayerIndex);
          /// <summary>
          /// The export range is given in milliseconds as two ints, per the parameter names.
          /// </summary>
          enumErrorCodes                 RequestSoundExportToWav                  (short nPlayerIndex, string strPathname, int nStartPosInMs, int nFinalPosInMs);
          /// <summary>
          /// Returns a short like InitSoundSystem and takes the same five parameters. ResetEngine
          /// below takes none.
          /// </summary>
          short                          ResetControl                             (short nTotalPlayers, short nOutput0, short nOutput1, short nOutput2, short nOutput3);
               void                      ResetEngine                              ();
          enumErrorCodes                 ResumeSound                              (short nPlayerIndex);
          enumErrorCodes                 RewindSound                              (short nPlayerIndex);
          enumScaleUnits                 ScaleUnits                               { get; set; }
          /// <summary>
          /// Seeking takes an int offset or a double amount. ScaleUnits is the only engine-wide
          /// property here that names a unit.
          /// </summary>
          enumErrorCodes                 SeekSound                                (short nPlayerIndex, int nOffset);
          enumErrorCodes                 SeekSoundFloat                           (short nPlayerIndex, double fAmount);
               void                      SetAutomaticBPM                          (bool bAutoBPM);
          enumErrorCodes                 SetEAXEffect                             (short nPlayerIndex,enumEaxEffects nEffect);
          /// <summary>
          /// The EAX setters take the output index, except SetEAXEffect and SetEAXEffectWetDryMix,
          /// which take a player index.
          /// </summary>
          enumErrorCodes                 SetEAXEffectParams                       (short nOutputIndex, enumEaxEffects nEffect, float fReverbVolume, float fReverbDecayTime, float fReverbDecayHFRatio);
          enumErrorCodes                 SetEAXEffectPresets                      (short nOutputIndex, enumEaxEffects nEffect);
          enumErrorCodes                 SetEAXEffectWetDryMix                    (short nPlayerIndex, float fWetDryMixRatio);
          enumErrorCodes                 SetForwardRewindGranularity              (short nPlayerIndex, float fGranularity);
               void                      SetInternetBufferLength                  (int nBufferlengthInMs);
               void                      SetNetAgent                              (string strNetAgent);
          enumErrorCodes                 SetOutputSpeakersConfig                  (short nOutputIndex, enumSpeakersConfig nNewConfig);
               void                      SetRewindOnEOF                           (bool bRewind);
          enumErrorCodes                 SetSampleRate                            (short nPlayerIndex, int nSampleRate);
          /// <summary>
          /// Seek smoothing is configured by two separate int times per player, one for the volume
          /// slide and one for smoothing.
          /// </summary>
          enumErrorCodes                 SetSlideVolumeTimeOnSeekOps              (short nPlayerIndex, int nSlideTime);
          enumErrorCodes                 SetSmoothingTimeOnSeekOps                (short nPlayerIndex, int nSmoothTime);
          enumErrorCodes                 SetTotalPCMSize                          (short nPlayerIndex, int nTotalSize);
          /// <summary>
          /// The file variant also returns the whole sound duration through a third ref int. The
          /// player variant returns only the initial and final positions.
          /// </summary>
          enumErrorCodes                 SilenceDetectionOnFile                   (string strPathname, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition, ref int nSoundDuration);
          enumErrorCodes                 SilenceDetectionOnPlayer                 (short nPlayerIndex, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition);
          /// <summary>
          /// With bAutomatic set, the two thresholds are stored for use on later loads instead of
          /// being applied to a single player.
          /// </summary>
          enumErrorCodes                 SilenceDetectionOnPlayerLoadAutoSet      (bool bAutomatic, int nThresholdInitial, int nThresholdFinal);
          enumErrorCodes                 SilenceDetectionOnPlayerRequest          (short nPlayerIndex, int nThresholdInitial, int nThresholdFinal);
          enumErrorCodes                 SilenceDetectionRealTimeEnable           (short nPlayerIndex, bool bEnable);
          /// <summary>
          /// Real-time detection has its own threshold and minimum length, set separately from
          /// SilenceDetectionRealTimeEnable.
          /// </summary>
          enumErrorCodes                 SilenceDetectionRealTimeParamsSet        (short nPlayerIndex, int nSilenceThreshold, int nSilenceMinLength);
          enumErrorCodes                 SoundDirectionEnable                     (short nPlayerIndex, bool bEnable);
          enumSoundDirections            SoundDirectionGet                        (short nPlayerIndex);
          enumErrorCodes                 SoundDirectionSet                        (short nPlayerIndex, enumSoundDirections nDirection);
          /// <summary>
          /// Duration and position come back as doubles through ref. bKeepCountOfRateChange selects
          /// whether playback rate changes are included in the figure.
          /// </summary>
          enumErrorCodes                 SoundDurationGet                         (short nPlayerIndex, ref double fDuration, bool bKeepCountOfRateChange);
              string                     SoundDurationStringGet                   (short nPlayerIndex,  bool bShowHour,  bool bShowMs, string strHourSeparator, string strMsSeparator, int nNumberOfMsDigits, bool bKeepCountOfRateChange);
              SoundGeneratorMan          SoundGeneratorGet                        ();
          /// <summary>
          /// Fills a caller-supplied SoundInfo2_DLL struct passed by ref, so the struct's layout is
          /// part of this contract.
          /// </summary>
          enumErrorCodes                 SoundInfoGet                             (short nPlayerIndex, ref SoundInfo2_DLL info);
              string                     SoundLyricsGet                           (short nPlayerIndex);
              /// <summary>
              /// The Sync form returns the lyrics string directly from artist and title.
              /// SoundLyricsRequest returns a status, and SoundLyricsGet reads the result per
              /// player.
              /// </summary>
              string                     SoundLyricsGetSync                       (string strArtist, string strTitle);
          enumErrorCodes                 SoundLyricsRequest                       (short nPlayerIndex, string strArtist, string strTitle);
          enumErrorCodes                 SoundPositionGet                         (short nPlayerIndex, ref double fPosition, bool bKeepCountOfRateChange);
              string                     SoundPositionStringGet                   (short nPlayerIndex,  bool bShowHour,  bool bShowMs, string strHourSeparator, string strMsSeparator, int nNumberOfMsDigits, bool bKeepCountOfRateChange);
              string                     SoundsDirectory                          { get; set; }
          enumErrorCodes                 StopSound                                (short nPlayerIndex);
          enumErrorCodes                 StopSoundFromRecorder                    (short nPlayerIndex, IntPtr hWndRecorderCtrl);
          enumErrorCodes                 StreamBalanceGet                         (short nPlayerIndex, ref float fValue);
          enumErrorCodes                 StreamBalanceSet                         (short nPlayerIndex,  float fValue);
              /// <summary>
              /// Returns a short stream mixer ID. StreamMixerPlayerAdd and related methods,
              /// CastingCreateFromStreamMixer and the WMA stream mixer openers take it back.
              /// </summary>
              short                      StreamMixerCreate                        (short nOutput, int nFrequency, short nChannels);
              short                      StreamMixerCreateWithSurround            (short nOutput, int nFrequency, short nChannels);
              /// <summary>
              /// Maps an output index back to the ID of the mixer created on it.
              /// </summary>
              short                      StreamMixerGetIdFromOutput               (short nOutputIndex);
          enumErrorCodes                 StreamMixerPlayerAdd                     (short nStreamMixerID,  short nPlayerIndex);
          /// <summary>
          /// Adds a player to a mixer on one named speaker, instead of across all channels.
          /// </summary>
          enumErrorCodes                 StreamMixerPlayerAddToSpeaker            (short nStreamMixerID,  short nPlayerIndex,  enumSpeakers nSpeaker);
          enumErrorCodes                 StreamMixerPlayerRemove                  (short nStreamMixerID,  short nPlayerIndex);
              short                      StreamOutputDeviceGet                    (short nPlayerIndex);
          enumErrorCodes                 StreamOutputDeviceSet                    (short nPlayerIndex, short nOutputIndex);
          enumSpeakers                   StreamOutputSpeakerGet                   (short nPlayerIndex);
          enumErrorCodes                 StreamOutputSpeakerSet                   (short nPlayerIndex, enumSpeakers nSpeaker);
          enumErrorCodes                 StreamOutputSpeakersRearAndCenterSwap    (short nPlayerIndex);
          /// <summary>
          /// Swaps speaker assignments between two players in one call.
          /// </summary>
          enumErrorCodes                 StreamOutputSpeakerSwap                  (short nPlayerIndex1, short nPlayerIndex2);
          enumErrorCodes                 StreamQueueBufferedDataGet               (short nPlayerIndex, ref int nDataLength);
          /// <summary>
          /// The queue is created with an explicit PCM format: frequency, channels and bits per
          /// sample. Data pushed afterwards, as a pointer and length or as a MemoryStream, should
          /// be in that same format.
          /// </summary>
          enumErrorCodes                 StreamQueueCreate                        (short  nPlayerIndex,int nFrequency,short nChannels,short nBitsPerSample);
          enumErrorCodes                 StreamQueuePushData                      (short  nPlayerIndex,IntPtr  pBuffer,int nBufferLength);
          enumErrorCodes                 StreamQueuePushDataMs                    (short  nPlayerIndex,System.IO.MemoryStream  ms);
              /// <summary>
              /// Volume getters return or write a float in the requested scale. The value read back
              /// is expressed in whatever scale the caller passes, not necessarily the one used
              /// when it was set.
              /// </summary>
              float                      StreamVolumeDirectSoundBufferGet         (short nPlayerIndex, enumVolumeScales nScaleType);
          enumErrorCodes                 StreamVolumeDirectSoundBufferSet         (short nPlayerIndex, float fValue, enumVolumeScales nScaleType);
              bool                       StreamVolumeIsSliding                    (short nPlayerIndex);
          enumErrorCodes                 StreamVolumeLevelGet                     (short nPlayerIndex, ref float fValue, enumVolumeScales nScaleType);
          enumErrorCodes                 StreamVolumeLevelSet                     (short nPlayerIndex, float fValue, enumVolumeScales nScaleType);
          /// <summary>
          /// A slide goes to fVolumeTarget over nSlideDuration with a curve type. The curve shape
          /// comes either from a designer ID here or from four int coordinates in the Ex form.
          /// </summary>
          enumErrorCodes                 StreamVolumeSlide                        (short nPlayerIndex,int nSlideDuration, float fVolumeTarget, enumVolumeScales nScaleType, enumVolumeCurves nCurveType, int nDesignerUniqueId);
          enumErrorCodes                 StreamVolumeSlideEx                      (short nPlayerIndex,int nSlideDuration, float fVolumeTarget, enumVolumeScales nScaleType, enumVolumeCurves nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY);
          /// <summary>
          /// Smoothing applies as a fade in or out according to bFadeIn, with the same choice
          /// between a designer ID and explicit coordinates.
          /// </summary>
          enumErrorCodes                 StreamVolumeSmoothingSet                 (short nPlayerIndex,bool  bFadeIn, int nSlideDuration, enumVolumeCurves  nCurveType, int nDesignerUniqueId);
          enumErrorCodes                 StreamVolumeSmoothingSetEx               (short nPlayerIndex,bool  bFadeIn, int nSlideDuration, enumVolumeCurves  nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY);
          TagsReaderMan                  TagsReaderGet                            ();
          /// <summary>
          /// Triggers are identified by a caller-chosen int ID, not a returned one. Positions can
          /// be set as an int or as a float percentage, and a matching getter exists for each form.
          /// </summary>
          enumErrorCodes                 TriggersAdd                              (short nPlayerIndex,int nTriggerID, int nTriggerPos);
          enumErrorCodes                 TriggersAddPerc                          (short nPlayerIndex,int nTriggerID,  float fTriggerPosPerc);
          enumErrorCodes                 TriggersEnable                           (short nPlayerIndex,int nTriggerID, bool bEnable);
              int                        TriggersGetCount                         (short nPlayerIndex);
              int                        TriggersGetPos                           (short nPlayerIndex,int nTriggerID);
              float                      TriggersGetPosPerc                       (short nPlayerIndex,int nTriggerID);
              bool                       TriggersIsEnabled                        (short nPlayerIndex,int nTriggerID);
          enumErrorCodes                 TriggersRemove                           (short nPlayerIndex,int nTriggerID);
          enumErrorCodes                 TriggersSetPos                           (short nPlayerIndex,int nTriggerID,  int nTriggerPos);
          enumErrorCodes                 TriggersSetPosPerc                       (short nPlayerIndex,int nTriggerID,  float fTriggerPosPerc);
               /// <summary>
               /// The video filter blacklist is keyed by CLSID strings and can be disabled as a
               /// whole without clearing it. VideoFiltersBlacklistReset clears it.
               /// </summary>
               void                      VideoFiltersBlacklistDisable             (bool bDisable);
          enumErrorCodes                 VideoFiltersBlacklistItemAdd             (string  strCLSID);
          enumErrorCodes                 VideoFiltersBlacklistItemRemove          (string  strCLSID);
          enumErrorCodes                 VideoFiltersBlacklistReset               ();
          /// <summary>
          /// The decoder choice is read and written per video format string as a short.
          /// </summary>
          enumErrorCodes                 VideoFiltersFfdShowDecoderGet            (string strVideoFormat, ref short nDecoder);
          enumErrorCodes                 VideoFiltersFfdShowDecoderSet            (string strVideoFormat, short nDecoder);
              bool                       VideoFiltersFfdShowIsAvailable           ();
             VolumeAutomationMan               VolumeAutomationGet                      ();
             VSTs                              VSTGet                                   ();
             WASAPIMan                         WASAPIGet                                ();
              /// <summary>
              /// Returns how many WMA bitrates exist for a frequency and channel count.
              /// WmaBitrateGet takes the same pair plus an index below that count.
              /// </summary>
              short                       WmaBitrateCount                          (int  nFrequency, short nChannels);
              int                        WmaBitrateGet                            (int  nFrequency,short nChannels, short  nIndexBitrate);
          /// <summary>
          /// The three zip loaders share one parameter list: archive path, password, entry name and
          /// bFailOnLowMemory. They differ only by name.
          /// </summary>
          enumErrorCodes                 LoadSoundFromZip                         (short  nPlayerIndex,string strZipPathname,string  szPassword,string szEntryName, bool bFailOnLowMemory);
          enumErrorCodes                 LoadSoundFastFromZip                     (short  nPlayerIndex,string strZipPathname,string  szPassword,string szEntryName, bool bFailOnLowMemory);
          enumErrorCodes                 LoadSoundSyncFromZip                     (short  nPlayerIndex,string strZipPathname,string  szPassword,string szEntryName, bool bFailOnLowMemory);
          /// <summary>
          /// Writes peak values into caller memory at pPeakLevels. The needed size depends on
          /// nLengthInMs and on bStereo, so the buffer must be sized for the requested length and
          /// channel count.
          /// </summary>
          enumErrorCodes                 StreamPeakLevelsGet                      (short  nPlayerIndex,IntPtr  pPeakLevels,int nLengthInMs,bool bRms, bool  bStereo,enumVolumeScales  nScaleType);
              /// <summary>
              /// Returns the player's handle as an int, not as an IntPtr like the Handle property.
              /// </summary>
              int                        GetPlayerHandle                          (short  nPlayerIndex);
               void                      SetProxyConfiguration                    (bool  bUseProxy,string strHost, int  nPort, string strUsername, string strPassword);
            SoundComposerMan             SoundComposerGet                         ();
          /// <summary>
          /// The current playlist index is written through a ref int.
          /// </summary>
          enumErrorCodes                 PlayListCurrIndexGet                     (short  nPlayerIndex, ref int nIndex);
          /// <summary>
          /// Copies the playlist's execution order into a caller table described by a pointer and
          /// an int length.
          /// </summary>
          enumErrorCodes                 PlayListExecOrderTableGet                (short  nPlayerIndex,IntPtr  tableValues, int  nTableLength);
          /// <summary>
          /// Peak detection mirrors silence detection: a request call, a player read returning a
          /// float through ref, and a file variant.
          /// </summary>
          enumErrorCodes                 PeakDetectionOnPlayerRequest             (short  nPlayerIndex);
          enumErrorCodes                 PeakDetectionOnPlayer                    (short  nPlayerIndex, ref float fPeak);
          enumErrorCodes                 PeakDetectionOnFile                      (string  strPathname, ref float fPeak);
              /// <summary>
              /// Returns an int ID for a new clone of the player on another output.
              /// StreamCloneOutputDeviceSet, StreamCloneOutputSpeakerSet and StreamCloneRemove take
              /// that ID together with the player index.
              /// </summary>
              int                        StreamCloneAdd                           (short  nPlayerIndex,  short nOutputIndex);
          enumErrorCodes                 StreamCloneOutputDeviceSet               (short  nPlayerIndex,  short nOutputIndex, int nUniqueId);
          enumErrorCodes                 StreamCloneOutputSpeakerSet              (short  nPlayerIndex,  enumSpeakers nSpeaker, int nUniqueId);
          enumErrorCodes                 StreamCloneRemove                        (short  nPlayerIndex,  int nUniqueId);
             EncodeFormatsMan                  EncodeFormatsGet                         ();
             TracksBoard                       TracksBoardGet                           ();
             YoutubeMan                        YoutubeManGet                            ();
             SoundRecognizerMan                SoundRecognizerGet                       ();
          /// <summary>
          /// Sets a folder path for temporary files and reports a status code.
          /// </summary>
          enumErrorCodes                 SetFolderForTempFiles                    (string  strPath);
          /// <summary>
          /// Takes a main URL and two fallback URLs, with retry count and retry delay given as
          /// shorts.
          /// </summary>
          enumErrorCodes                 LoadInternetStreamWithFallback           (short  nPlayerIndex,  string strUrlMain,  string  strUrlFallback1,  string  strUrlFallback2,  short nRetries,  short  nRetryDelay);
               /// <summary>
               /// Parameterless, with no return value.
               /// </summary>
               void                      AboutBox                                 ();


        #endregion
    }

}
