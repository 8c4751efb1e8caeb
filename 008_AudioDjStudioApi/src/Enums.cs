/*
 * Declares the enum types passed across the API. Nearly all members carry explicit numbers, so
 * adding or reordering members leaves existing values unchanged; enumVideoImageAdjustProps is the
 * exception and numbers its members by position. Several enums declare no members at all. Several
 * others start from a base such as 200, 500, 1200 or 1500, so default(T), which is 0, has no name.
 * A few use single-bit values meant to be combined, and none carries the [Flags] attribute, so
 * ToString on a combined value prints the plain number.
 */
namespace AudioDjStudioApi
{
    /// <summary>
    /// Its only member is 0, which is also default(enumAacEncodeModes).
    /// </summary>
    public enum enumAacEncodeModes
    {
        AAC_ENCODE_VBR_QUALITY = 0
    }

    public enum enumAacPlusEncodeModes
    {
        /// <summary>
        /// Only 0 and 1300 have names, a pattern the FLAC, Mp3, Mp3 preset, Ogg and Wav mode enums
        /// share. A cast such as (enumAacPlusEncodeModes)1 compiles and gives an unnamed value that
        /// Enum.IsDefined rejects.
        /// </summary>
        AACPLUS_ENCODE_MPEG4_HE = 0,
        CBR_BIT_RATE_ENCODING = 1300
    }

    /// <summary>
    /// Declares no members, so every value of this type is unnamed. The default is 0, and any int
    /// can still be cast in.
    /// </summary>
    public enum enumAmazonStoreInfo
    {
    }

    public enum enumAsioChannelModes
    {
        ASIO_CHANNEL_MODE_MONO = 0,
        ASIO_CHANNEL_MODE_STEREO = 1
    }

    /// <summary>
    /// Neither member is 0, so a field of this type left at its default holds an unnamed value.
    /// </summary>
    public enum enumAudioRendererModes
    {
        AudioRendererModeOneMixerNoRendering = 1600,
        AUDIO_RENDERER_MODE_NODEVICE = 1700
    }

    /// <summary>
    /// Empty like enumAmazonStoreInfo, yet the type still accepts ints cast into it.
    /// </summary>
    public enum enumBassModules
    {
    }

    public enum enumBassPluginStreamCreateFuncs
    {
    }

    public enum enumBextChunkBinaryField
    {
    }

    public enum enumBextChunkField
    {
    }

    public enum enumBitmapModes
    {
    }

    public enum enumCartChunkTextField
    {
    }

    public enum enumCartChunkTimeMarkerField
    {
    }

    /// <summary>
    /// Numbering starts at 1, so default(enumCastEncodeModes) is an unnamed 0.
    /// </summary>
    public enum enumCastEncodeModes
    {
        kCastEncodeModeCBR = 1,
        kCastEncodeModeVBR = 2
    }

    public enum enumCastingEvents
    {
        kCastingEventStarted = 0,
        kCastingEventStopped = 1,
        kCastingEventClientConnected = 2
    }

    public enum enumCdActions
    {
        CDACTION_OPEN_DOOR_SPINDLE = 0,
        CDACTION_CLOSE_DOOR = 1
    }

    public enum enumCdCoverSizes
    {
        CDPICTURE_SIZE_SMALL = 0,
        /// <summary>
        /// The second size jumps to 1100, so values 2 through 1099 have no name.
        /// </summary>
        CD_COVER_MEDIUM_SIZE = 1100
    }

    public enum enumCdDrivesEvents
    {
        CDDRIVES_EVENT_STATUS_CHANGED = 0,
        CDDRIVES_EVENT_SERVERS_LIST_AVAILABLE = 1,
        CDDRIVES_EVENT_INFO_AVAILABLE = 2,
        CDDRIVES_EVENT_COVER_AVAILABLE = 3,
        /// <summary>
        /// This member sits at 1100, apart from the run of 0 to 3 above it.
        /// </summary>
        CD_DRIVE_MEDIA_EVENT_WAS_INSERTED = 1100
    }

    public enum enumCdIdCodes
    {
    }

    /// <summary>
    /// Also memberless, so a switch over it has no named cases and can only test cast numbers.
    /// </summary>
    public enum enumCdInfo
    {
    }

    public enum enumCdStatus
    {
        CDSTATUS_OK = 0,
        CDSTATUS_NO_CD = 1,
        CDSTATUS_DOOR_OPEN = 2
    }

    public enum enumCddbAlbumInfo
    {
        CDDB_ALBUM_INFO_ARTIST = 0,
        CDDB_ALBUM_INFO_TITLE = 1,
        CDDB_ALBUM_INFO_GENRE = 2,
        CDDB_ALBUM_INFO_YEAR = 3
    }

    public enum enumChannelMasks
    {
    }

    public enum enumCommonDialogInfo
    {
        COMMON_DLG_EXT = 0,
        COMMON_DLG_FILENAME = 1,
        COMMON_DLG_FILENAME_NOEXT = 2,
        COMMON_DLG_FILTER_INDEX = 3,
        COMMON_DLG_FULLPATHNAME = 4,
        COMMON_DLG_PATH = 5
    }

    public enum enumComponentTypes
    {
    }

    public enum enumCoreAudioCaptureParts
    {
    }

    public enum enumCoreAudioDataFlows
    {
        COREAUDIO_DATAFLOW_RENDER = 0,
        COREAUDIO_DATAFLOW_CAPTURE = 1
    }

    public enum enumCoreAudioDeviceNames
    {
        COREAUDIO_ENDPOINT_FRIENDLY_NAME = 0
    }

    /// <summary>
    /// The values 1, 2, 4 and 8 are single bits and combine with bitwise OR. For example, ACTIVE |
    /// UNPLUGGED is 9, and (state &amp; COREAUDIO_STATE_UNPLUGGED) != 0 tests for one of them. No
    /// member is 0.
    /// </summary>
    public enum enumCoreAudioDeviceStates
    {
        COREAUDIO_STATE_ACTIVE = 1,
        COREAUDIO_STATE_DISABLED = 2,
        COREAUDIO_STATE_NOTPRESENT = 4,
        COREAUDIO_STATE_UNPLUGGED = 8
    }

    public enum enumCoreAudioDeviceTypes
    {
    }

    public enum enumCoreAudioEvents
    {
        /// <summary>
        /// The members run from 500 to 506 with no gaps, so the default of 0 has no name.
        /// </summary>
        COREAUDIO_EVENT_DEVICE_STATUS_CHANGED = 500,
        COREAUDIO_EVENT_DEFAULT_DEVICE_CHANGED = 501,
        COREAUDIO_EVENT_DEVICE_ADDED = 502,
        COREAUDIO_EVENT_DEVICE_REMOVED = 503,
        COREAUDIO_EVENT_DEVICE_DATA_CHANGED = 504,
        COREAUDIO_EVENT_DEVICE_VUMETER = 505,
        COREAUDIO_EVENT_DEVICE_MUTE_CHANGED = 506
    }

    public enum enumCoreAudioRenderParts
    {
    }

    public enum enumCoreAudioRoles
    {
        COREAUDIO_ROLE_CONSOLE = 0,
        COREAUDIO_ROLE_MULTIMEDIA = 1,
        COREAUDIO_ROLE_COMMUNICATION = 2
    }

    public enum enumDataTypes
    {
        DATA_TYPE_PCM_S16 = 0,
        DATA_TYPE_PCM_FLOAT = 1
    }

    public enum enumDecodePositionUnit
    {
        DECODE_POS_UNIT_MS = 0,
        DECODE_POS_UNIT_BYTES = 1
    }

    public enum enumDirectXEffects
    {
    }

    public enum enumDownloaderEvents
    {
        DOWNLOADER_EVENT_START = 0,
        DOWNLOADER_EVENT_PROGRESS = 1,
        DOWNLOADER_EVENT_DONE = 2,
        DOWNLOADER_EVENT_FAILED = 3
    }

    public enum enumDriverTypes
    {
        /// <summary>
        /// The single member sits at 200, so a zero-initialised field of this type matches no name.
        /// </summary>
        DRIVERTYPE_WIN_WASAPI = 200
    }

    public enum enumDspExternalFunctions
    {
    }

    public enum enumEaxEffects
    {
    }

    public enum enumEncodingFormats
    {
        kEncodingFormatMp3 = 0,
        kEncodingFormatM4aAAC = 1
    }

    public enum enumEncodingFormatsTracksBoard
    {
        ENCODING_FORMAT_DJ_WAV = 0,
        /// <summary>
        /// From here the values run from 1300 to 1307 with no gaps, so a format equals SAMENATIVE
        /// plus an offset: 1300 + 2 gives 1302, EF_TRACKSBOARD_WMA.
        /// </summary>
        EF_TRACKSBOARD_SAMENATIVE = 1300,
        EF_TRACKSBOARD_MP3 = 1301,
        EF_TRACKSBOARD_WMA = 1302,
        EF_TRACKSBOARD_OGG = 1303,
        EF_TRACKSBOARD_OPUS = 1304,
        EF_TRACKSBOARD_FLAC = 1305,
        EF_TRACKSBOARD_AAC = 1306,
        EF_TRACKSBOARD_AACPLUS = 1307
    }

    public enum enumEqualizerPresets
    {
    }

    /// <summary>
    /// Every member is negative except ERR_NOERROR, and the list is not in numeric order.
    /// EncodeWMA.Checked writes ERR_NOERROR for any positive engine result and otherwise casts the
    /// raw number here, so a code with no member, such as -1, is stored as an unnamed value. A new
    /// code needs a number not already used. C# accepts duplicate values without warning, and the
    /// two names then compare equal.
    /// </summary>
    public enum enumErrorCodes
    {
        cErrorDisplayTracksBoardOffsetInvalid = -180,
        ERR_CLIPBOARD_NO_DATA = -181,
        ERR_INDEX_ARGUMENT = -3,
        ERR_RUN_ONLY_ON_VISTA_HIGHER_OS_VERSION = -120,
        ERR_SOUND_RECOG_INVALID_CLOUD_ACCOUNT = -140,
        ERR_INVALID_DECRYPTION_KEY = -210,
        ERR_WASAPI_EXCLUSIVE_CONFLICT = -100,
        ERR_INVALID_WINDOW = -78,
        ERR_FEEDBACK_NOT_CREATED = -99,
        ERR_ASIO_DEVICE_NOT_STARTED = -225,
        ERR_DELAYED_PLAYBACK_INVALID_ITEM = -226,
        TAPISTDERR_CDDRIVE_BUSY = -21,
        TAPISTDERR_CDDRIVE_NOTREADY = -20,
        ERR_VALUE_OUT_OF_RANGE = -5,
        ERR_CANNOT_LOAD_FILE = -10,
        ERR_NO_SOUND_LOADED = -11,
        ERR_TAGS_NOT_ANALYZED = -230,
        ERR_TAG_FRAME_NOT_FOUND = -231,
        ERR_ALREADY_INITIALIZED = -4,
        ERR_SOUND_COMPOSER_INVALID_SESSION_FILE = -150,
        ERR_SOUND_COMPOSER_INVALID_ITEM = -151,
        /// <summary>
        /// This code and the four after it fill the run from -235 to -239 with no gaps.
        /// </summary>
        ERR_ZIP_ENTRY_NOT_FOUND = -235,
        ERR_ZIP_INVALID_PASSWORD = -236,
        ERR_DOWNLOAD_INVALID_URL = -237,
        ERR_ZIP_INVALID_ARCHIVE = -238,
        ERR_DOWNLOAD_FAILED = -239,
        ERR_WASAPI_ALREADY_STARTED = -101,
        ERR_CANNOT_WRITE_FRAMES = -170,
        ERR_LYRICS_NOT_FOUND = -250,
        ERR_NOT_AVAILABLE = -251,
        /// <summary>
        /// Zero is the success value, and it is also what a newly declared enumErrorCodes field
        /// holds.
        /// </summary>
        ERR_NOERROR = 0
    }

    /// <summary>
    /// Values run from 0 to 29 with no gaps, and the names are in alphabetical order. A new member
    /// placed between two others needs a number above 29, or else existing members must be
    /// renumbered, which changes what stored values mean.
    /// </summary>
    public enum enumEventTypes
    {
        EVENT_TYPE_CASTING = 0,
        EVENT_TYPE_CD_DRIVE = 1,
        EVENT_TYPE_COREAUDIO = 2,
        EVENT_TYPE_CURVE_DESIGNER = 3,
        EVENT_TYPE_DEVICE_CHANGE = 4,
        EVENT_TYPE_DISPLAY_CONFIG_CHANGE = 5,
        EVENT_TYPE_DOWNLOADER = 6,
        EVENT_TYPE_MIDI_KEYBOARD = 7,
        EVENT_TYPE_MIDI_MARKER = 8,
        EVENT_TYPE_MIDI_STREAM = 9,
        EVENT_TYPE_PLAYER = 10,
        EVENT_TYPE_SOUND_RECOGNIZER = 11,
        EVENT_TYPE_TRACKSB_CONTROL = 12,
        EVENT_TYPE_TRACKSB_DROP_FILE = 13,
        EVENT_TYPE_TRACKSB_ITEM_CLICK = 14,
        EVENT_TYPE_TRACKSB_ITEM_DBL_CLICK = 15,
        EVENT_TYPE_TRACKSB_ITEM_MOVED = 16,
        EVENT_TYPE_TRACKSB_ITEM_SELECTED = 17,
        EVENT_TYPE_TRACKSB_ITEM_VOLUME = 18,
        EVENT_TYPE_TRACKSB_MOUSE = 19,
        EVENT_TYPE_TRACKSB_PAINT_DONE = 20,
        EVENT_TYPE_TRACKSB_PLAY_HEAD = 21,
        EVENT_TYPE_TRACKSB_RANGE = 22,
        EVENT_TYPE_TRACKSB_VERT_LINE_MOVED = 23,
        EVENT_TYPE_TRACKSB_VERT_LINE_REACHED = 24,
        EVENT_TYPE_TRACKSB_WIDTH = 25,
        EVENT_TYPE_WAVE_SCROLL_MANUAL = 26,
        EVENT_TYPE_WAVE_SCROLL_MOUSE = 27,
        EVENT_TYPE_YOUTUBE = 28,
        EVENT_TYPE_ZIP_PERC = 29
    }

    public enum enumFLACEncodeModes
    {
        FLAC_ENCODE_PCM_S16 = 0,
        COMPRESSION_LEVEL_8_WITH_EXHAUSTIVE_APODIZATION_ENCODING = 1300
    }

    public enum enumFadeOutModes
    {
    }

    public enum enumFadeTypes
    {
        FadeTypeChainedTrigger = 0
    }

    public enum enumFeedbacks
    {
        FBK_OFF = 0,
        FBK_VUMETER = 1,
        FBK_SPECTRUM = 2,
        /// <summary>
        /// This member is 2150, while its neighbours are 2 and 4. The values 3 and 6 have no name.
        /// </summary>
        FBK_OSCILLOSCOPE = 2150,
        FBK_WAVEFORM = 4,
        FBK_FADERDISPLAY = 5,
        FBK_SPECTR_ENH = 7
    }

    public enum enumFileTypes
    {
    }

    public enum enumFilterNames
    {
    }

    public enum enumFilterTypes
    {
    }

    public enum enumFramesSet
    {
        FRAMES_SET_NONE = 0,
        FRAMES_SET_BITMAPS = 1,
        FRAMES_SET_FILES = 2
    }

    public enum enumGetFileInfoCommand
    {
        FILEINFO_FREQUENCY = 0,
        FILEINFO_MP3_BITRATE = 1,
        FILEINFO_MP3_LAYER = 2,
        FILEINFO_MP3_LEVEL = 3,
        FILEINFO_MP3_MODE = 4,
        FILEINFO_MP3_NBFRAMES = 5,
        FILEINFO_MP3_TAGVERSION = 6,
        FILEINFO_NBCHANNELS = 7,
        FILEINFO_WAV_BITSPERSAMPLE = 8,
        FILEINFO_WAV_BLOCKALIGN = 9,
        FILEINFO_WAV_BYTESPERSEC = 10,
        FILEINFO_WAV_TAG = 11
    }

    public enum enumGetStringCommand
    {
        STRING_MP3_TAG1_ALBUM = 0,
        STRING_MP3_TAG1_ARTIST = 1,
        STRING_MP3_TAG1_COMMENT = 2,
        STRING_MP3_TAG1_GENRE_CODE = 3,
        STRING_MP3_TAG1_GENRE_STRING = 4,
        STRING_MP3_TAG1_TITLE = 5,
        STRING_MP3_TAG1_TRACK = 6,
        STRING_MP3_TAG1_YEAR = 7,
        STRING_TWOCC = 8,
        STRING_WMA_CODEC = 9
    }

    public enum enumGranularityTypes
    {
        GRANUL_PERCENTAGE = 0
    }

    public enum enumGraphicBarOrientations
    {
        /// <summary>
        /// No member is 0, and the three values 2, 1400 and 1700 do not form a sequence.
        /// </summary>
        enum_gb_orientation_vBottomUp = 2,
        GRAPHIC_BAR_ORIENTATION_VERTICAL_FROM_TOP_TO_BOTTOM = 1400,
        GRAPHIC_BAR_ORIENT_HORIZONTAL = 1700
    }

    public enum enumGraphicBarShapes
    {
    }

    public enum enumGraphicFormats
    {
    }

    /// <summary>
    /// Of the enumId3v2 types, only enumId3v2FrameInfo names any values. This one and the rest are
    /// empty.
    /// </summary>
    public enum enumId3v2CommercialInfo
    {
    }

    public enum enumId3v2EventTimingTypes
    {
    }

    public enum enumId3v2FrameInfo
    {
        ID3V2_FRAME_INFO_DESCRIPTION = 0,
        ID3V2_FRAME_INFO_LANGUAGE = 1,
        ID3V2_FRAME_INFO_MIME_TYPE = 2,
        ID3V2_FRAME_INFO_FILENAME = 3
    }

    public enum enumId3v2OwnershipInfo
    {
    }

    public enum enumId3v2PictureType
    {
    }

    public enum enumId3v2ReceivedAsType
    {
    }

    public enum enumId3v2SyncLyricsType
    {
    }

    public enum enumId3v2TimeStampFormats
    {
    }

    public enum enumInternetSetting
    {
    }

    public enum enumLrcFileIdTags
    {
        LRC_ID_TAG_TITLE = 0,
        LRC_ID_TAG_ARTIST = 1,
        LRC_ID_TAG_ALBUM = 2,
        LRC_ID_TAG_AUTHOR = 3,
        LRC_ID_TAG_CREATOR = 4,
        LRC_ID_TAG_LENGTH = 5,
        LRC_ID_TAG_OFFSET = 6,
        LRC_ID_TAG_PROGRAM = 7,
        LRC_ID_TAG_VERSION = 8
    }

    public enum enumMediaTypes
    {
        MEDIA_TYPE_AUDIO = 0,
        MEDIA_TYPE_VIDEO = 1
    }

    public enum enumMemoryMediaFormats
    {
    }

    public enum enumMidiEvents
    {
    }

    public enum enumMidiKeyboardOrientations
    {
    }

    public enum enumMidiMarkerNotifications
    {
        enMidiMarker_LyricEventDetected = 0,
        enMidiMarker_TextEventDetected = 1,
        enMidiMarker_SysExEventDetected = 2
    }

    public enum enumMidiPositionUnits
    {
        enMidiSeekPositionInMilliseconds = 0,
        enMidiSeekPositionInTicks = 1,
        enMidiSeekPositionInPercentage = 2
    }

    public enum enumMidiSoundFontNumInfo
    {
    }

    public enum enumMidiSoundFontStringInfo
    {
        enSoundFontString_Name = 0
    }

    public enum enumMidiStreamEvents
    {
        enMidiStream_IsNotePlayed = 0
    }

    public enum enumMouseActions
    {
    }

    public enum enumMouseButtons
    {
    }

    public enum enumMp3BitrateTypes
    {
    }

    /// <summary>
    /// Same 0 and 1300 pattern as enumAacPlusEncodeModes; the values in between have no name.
    /// </summary>
    public enum enumMp3EncodeModes
    {
        MP3_ENCODE_PRESETS = 0,
        VBR_BIT_RATE_ENCODING = 1300
    }

    public enum enumMp3EncodePresets
    {
        MP3_PRESET_STANDARD = 0,
        NATIVE_AUDIO_HIGH = 1300
    }

    public enum enumMp4Frames
    {
    }

    public enum enumOSDAutoMoveDirection
    {
        /// <summary>
        /// Starts at 1500, so the default of 0 has no name, and only two directions are named.
        /// </summary>
        OSD_AUTOMOVE_NONE = 1500,
        OSD_AUTOMOVE_RIGHT = 1501
    }

    public enum enumOggEncodeModes
    {
        OGG_ENCODE_BITRATE = 0,
        VBR_QUALITY_ENCODING = 1300
    }

    public enum enumOggFrames
    {
    }

    public enum enumOpusDownmixModes
    {
    }

    /// <summary>
    /// Shares the member name CBR_BIT_RATE_ENCODING with enumAacPlusEncodeModes and
    /// enumWmaEncodeModes. Names are scoped per enum, so here it is 0 while the AacPlus one is
    /// 1300, and a numeric cast between the types does not keep the name.
    /// </summary>
    public enum enumOpusEncodeModes
    {
        CBR_BIT_RATE_ENCODING = 0
    }

    public enum enumOscillType
    {
        OSCILL_TYPE_MONO = 0,
        OSCILL_TYPE_STEREO = 1
    }

    public enum enumPlayListFormats
    {
        PLAYLIST_FORMAT_M3U = 0,
        PLAYLIST_FORMAT_PLS = 1,
        PLAYLIST_FORMAT_WPL = 2
    }

    public enum enumPlayListItemType
    {
    }

    public enum enumPlayListModes
    {
        PlayListModeNoAutomation = 0,
        PlayListModeAutomationDefault = 1
    }

    public enum enumPlayListStrings
    {
        StringPlayListItemFileName = 0,
        StringPlayListItemDuration = 1,
        StringPlayListItemArtistSongName = 2
    }

    /// <summary>
    /// No member is 0, and the numbering has gaps: 7 to 9, 15 to 19 and 27 to 39, among others,
    /// have no name. The block from 140 to 201 has no gaps, so its next free number is 202, and 230
    /// to 237 form a separate run.
    /// </summary>
    public enum enumPlayerEvents
    {
        EVENT_PLAYER_LOADED = 1,
        PLAYER_EVENT_TRACK_STARTED = 2,
        PLAYER_EVENT_TRACK_PAUSED = 3,
        PLAYER_EVENT_TRACK_RESUMED = 4,
        AUDIOPLAYER_EVENT_SOUNDEVENT_STOP = 5,
        PLAYER_EVENT_TRACK_ENDED = 6,
        PLAYER_EVENT_TRACK_CAN_BE_UNLOADED = 10,
        PLAYER_EVENT_TRACK_REJECTED = 11,
        PLAYER_EVENT_TRACK_PROGRESSION = 12,
        PLAYER_EVENT_TRACK_TEXT_METADATA = 13,
        PLAYER_EVENT_TRACK_SWITCHED_TO_ANOTHER = 14,
        PLAYER_EVENT_STREAM_CONNECTING = 20,
        PLAYER_EVENT_INTERNET_RADIOURL_LOADED = 21,
        PLAYER_EVENT_STREAM_LOADED = 22,
        PLAYER_EVENT_STREAM_BUFFERING_PROGRESS = 23,
        PLAYER_EVENT_STREAM_BUFFERING = 24,
        PLAYER_EVENT_STREAM_TAG_CONTENT = 25,
        PLAYER_EVENT_STREAM_DOWNLOAD_COMPLETED = 26,
        enPlayerEvent_StreamVUMeterProgress = 40,
        enPlayerEvent_StreamConnected = 80,
        enPlayerEvent_StreamDisplayRemainingTime = 81,
        PLAYER_SOUND_COMPOSER_ITEM_PLAYBACK_STARTED = 100,
        PLAYER_SOUND_COMPOSER_ITEM_PLAYBACK_COMPLETED = 101,
        PLAYER_EVENT_TRIGGER_REACHED = 230,
        PLAYER_EVENT_CUE_POINT_REACHED = 231,
        PLAYER_EVENT_LRC_LINE_REACHED = 232,
        PLAYER_EVENT_BPM_AVAILABLE = 233,
        PLAYER_EVENT_SILENCE_DETECTED = 234,
        PLAYER_EVENT_PEAK_DETECTED = 235,
        PLAYER_EVENT_BEATS_DETECTED = 236,
        PLAYER_EVENT_EXPORT_WAV_DONE = 237,
        /// <summary>
        /// Listed after the 230 run but numbered lower, so source order does not follow value order
        /// here.
        /// </summary>
        PlayerEventAddFingerPrintsCompleted = 140,
        PlayerEventAddFingerPrintsInvalidAudioDataFound = 141,
        PlayerEventAddFingerPrintsProgress = 142,
        PlayerEventAddFingerPrintsStarted = 143,
        PlayerEventChangingFormat = 144,
        PlayerEventCreated = 145,
        PlayerEventDataAccessEnded = 146,
        PlayerEventDataAccessStarted = 147,
        PlayerEventDestroyed = 148,
        PlayerEventFadeInCompleted = 149,
        PlayerEventFadeInStarted = 150,
        PlayerEventFadeOutCompleted = 151,
        PlayerEventFadeOutStarted = 152,
        PlayerEventFadingPointReached = 153,
        PlayerEventHardwareVolumeScratching = 154,
        PlayerEventJumpCompleted = 155,
        PlayerEventKeyLockOnOff = 156,
        PlayerEventLoadedItemFromPlayListSync = 157,
        PlayerEventLoadingFilesListCompleted = 158,
        PlayerEventLoadingFilesListProgress = 159,
        PlayerEventLoadingFilesListStarted = 160,
        PlayerEventLoopChanged = 161,
        PlayerEventMasterVolumeLevelChanged = 162,
        PlayerEventMaximumBarsPerMinuteExceeded = 163,
        PlayerEventNeedleOnLabelChanged = 164,
        PlayerEventOutputDevicesInfoRefreshed = 165,
        PlayerEventPlayedItemFromPlayListSync = 166,
        PlayerEventPlayerStatusModified = 167,
        PlayerEventPlayListModified = 168,
        PlayerEventPlayListPlayingItemReorder = 169,
        PlayerEventPlayListReady = 170,
        PlayerEventPlayListSetName = 171,
        PlayerEventRecentFilesRefreshed = 172,
        PlayerEventReleasePauseCompleted = 173,
        PlayerEventResamplingQualityTooLow = 174,
        PlayerEventStartCompleted = 175,
        PlayerEventStatsRefreshed = 176,
        PlayerEventStopCompleted = 177,
        PlayerEventStreamVolumeLevelChanged = 178,
        PlayerEventSynchronizerQualityChanged = 179,
        PlayerEventSynchronizerWarningBarsLengthDifferent = 180,
        PlayerEventSynchronizerWarningBeatsMissingInBar = 181,
        PlayerEventSynchronizerWarningFirstBarLengthDifferentThanTheSong = 182,
        PlayerEventSynchronizerWarningGridIsInconsistent = 183,
        PlayerEventSynchronizerWarningGridPeriodicityIsInconsistent = 184,
        PlayerEventSynchronizerWarningImpossibleToSynchSongs = 185,
        PlayerEventSynchronizerWarningMasterStoppedBeforeSlave = 186,
        PlayerEventSynchronizerWarningOverMaximumMasterPitch = 187,
        PlayerEventSynchronizerWarningOverMaximumSlavePitch = 188,
        PlayerEventVarispeedRangeChanged = 189,
        PlayerEventWMPExportCompleted = 190,
        PlayerEventWMPExportProgress = 191,
        PlayerEventZeroVolumeLevelReached = 192,
        PlayerEventPluginDataRetrieved = 193,
        PlayerEventStreamEnabledStateReached = 194,
        PlayerEventFingerPrintingCompleted = 195,
        PlayerEventEditingPreviewCompleted = 196,
        PlayerEventPlayListItemLoadingProgress = 197,
        PlayerEventPlayListItemLoaded = 198,
        PlayerEventPlayListLoaded = 199,
        PlayerEventPlayListItemDurationCalculated = 200,
        PlayerEventPlayListItemReady = 201
    }

    public enum enumPlayerSoundComposerTypes
    {
        PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE = 0,
        PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE_RAW = 1,
        PLAYER_SOUND_COMPOSER_ITEM_TYPE_SPEECH = 2,
        PLAYER_SOUND_COMPOSER_ITEM_TYPE_SPEECH_STRING = 3
    }

    public enum enumPlayerStatus
    {
        PLAYER_STATUS_NOT_LOADED = 0,
        PLAYER_STATUS_STOPPED = 1,
        PLAYER_STATUS_PLAYING = 2,
        PLAYER_STATUS_PAUSED = 3,
        /// <summary>
        /// Jumps from 3 to 20, so the values 4 to 19 have no name.
        /// </summary>
        PLAYER_STATUS_NOT_HANDLE_IN_USE = 20
    }

    public enum enumRAWEncodeModes
    {
        /// <summary>
        /// The only member sits at 1200, so a default field of this type has no name.
        /// </summary>
        RAW_ENCODE_PCM_S16 = 1200
    }

    public enum enumRecognizeSoundArtistInfo
    {
        SOUND_RECOG_ARTIST_INFO_NAME = 0
    }

    public enum enumRecognizeSoundInfo
    {
        SOUND_RECOG_INFO_TITLE = 0,
        SOUND_RECOG_INFO_ALBUM = 1,
        SOUND_RECOG_INFO_DATE = 2,
        SOUND_RECOG_INFO_DURATION = 3,
        SOUND_RECOG_INFO_LABEL = 4,
        SOUND_RECOG_INFO_ISRC = 5,
        SOUND_RECOG_INFO_UPC = 6,
        SOUND_RECOG_INFO_YOUTUBE_VIDEO_ID = 7
    }

    public enum enumRectAlignment
    {
        /// <summary>
        /// The nine values from 1500 to 1508 run row by row, left to right and top to bottom, so
        /// the value minus 1500 equals row times 3 plus column. For example, RECTALIGN_RIGHT_MIDDLE
        /// is 1500 + 1 * 3 + 2 = 1505.
        /// </summary>
        RECTALIGN_LEFT_TOP = 1500,
        RECTALIGN_CENTER_TOP = 1501,
        RECTALIGN_RIGHT_TOP = 1502,
        RECTALIGN_LEFT_MIDDLE = 1503,
        RECTALIGN_CENTER_MIDDLE = 1504,
        RECTALIGN_RIGHT_MIDDLE = 1505,
        RECTALIGN_LEFT_BOTTOM = 1506,
        RECTALIGN_CENTER_BOTTOM = 1507,
        RECTALIGN_RIGHT_BOTTOM = 1508
    }

    public enum enumSapiVoiceAttributes
    {
        /// <summary>
        /// The members run from 1200 to 1204 with no gaps, and no member is 0.
        /// </summary>
        SAPI_VA_Description = 1200,
        RfsapiAttribName = 1201,
        RfsapiAttribVendor = 1202,
        RfsapiAttribAge = 1203,
        RfsapiAttribLanguage = 1204
    }

    public enum enumScaleUnits
    {
        SCALE_MILLISECONDS = 0,
        SCALEUNIT_PERCENTTIME = 1
    }

    public enum enumSoundDirections
    {
    }

    public enum enumSoundGenNoiseTypes
    {
        SOUNDGEN_NOISE_TYPE_WHITE = 0,
        SOUNDGEN_NOISE_TYPE_PINK = 1,
        SOUNDGEN_NOISE_TYPE_BROWN = 2
    }

    public enum enumSoundGenSlidingWaveTypes
    {
        SOUNDGEN_SLIDING_WAVE_SINE = 0,
        SOUNDGEN_SLIDING_WAVE_SQUARE = 1,
        SOUNDGEN_SLIDING_WAVE_SAWTOOTH = 2,
        SOUNDGEN_SLIDING_WAVE_TRIANGLE = 3
    }

    public enum enumSoundGenWaveTypes
    {
        SOUNDGEN_WAVE_SINE = 0,
        SOUNDGEN_WAVE_SQUARE = 1,
        SOUNDGEN_WAVE_SAWTOOTH = 2,
        SOUNDGEN_WAVE_TRIANGLE = 3
    }

    public enum enumSoundGeneratorTypes
    {
        SOUNDGEN_TYPE_TONE = 0,
        SOUNDGEN_TYPE_SLIDING_TONE = 1,
        SOUNDGEN_TYPE_NOISE = 2,
        SOUNDGEN_TYPE_DTMF = 3,
        SOUNDGEN_TYPE_SPEECH = 4
    }

    public enum enumSoundRecognizerEvents
    {
        SOUND_RECOGNIZE_CONNECTING_EVENT = 0,
        SOUND_RECOGNIZE_CALLBACK_EVENT = 1
    }

    /// <summary>
    /// SPEAKER_DEFAULT is 0, meaning no bits are set. The rest are single bits that OR together;
    /// for example, FRONT_LEFT | FRONT_RIGHT is 0x3. The bits 0x40, 0x80 and 0x100 have no name.
    /// </summary>
    public enum enumSpeakers
    {
        SPEAKER_DEFAULT = 0,
        SPEAKER_FRONT_LEFT = 0x1,
        SPEAKER_FRONT_RIGHT = 0x2,
        SPEAKER_FRONT_CENTER = 0x4,
        SPEAKER_LOW_FREQUENCY = 0x8,
        SPEAKER_BACK_LEFT = 0x10,
        SPEAKER_BACK_RIGHT = 0x20,
        SPEAKER_SIDE_LEFT = 0x200,
        SPEAKER_SIDE_RIGHT = 0x400
    }

    public enum enumSpeakersConfig
    {
    }

    /// <summary>
    /// The single member is 1, so the default of 0 has no name.
    /// </summary>
    public enum enumSpectrumEnhTypes
    {
        enum_spectr_enh_waveform = 1
    }

    public enum enumSpectrumEnhWindowTypes
    {
    }

    /// <summary>
    /// Each member is one bit from 1 to 2048, so several can be set at once. For example, 130 is
    /// 128 + 2, meaning WMA and ID3V2, and (value &amp; TAG_AVAILABLE_APE) != 0 tests for one tag.
    /// No member is 0, so a value with no tags prints as "0".
    /// </summary>
    public enum enumTagAvailable
    {
        TAG_AVAILABLE_ID3V1 = 1,
        TAG_AVAILABLE_ID3V2 = 2,
        TAG_AVAILABLE_APE = 4,
        TAG_AVAILABLE_LYRICS3 = 8,
        TAG_AVAILABLE_MP4 = 16,
        TAG_AVAILABLE_FLAC = 32,
        TAG_AVAILABLE_OGG = 64,
        TAG_AVAILABLE_WMA = 128,
        TAG_AVAILABLE_WAV_LIST_INFO = 256,
        TAG_AVAILABLE_WAV_BEXT = 512,
        TAG_AVAILABLE_WAV_CART = 1024,
        TAG_AVAILABLE_WAV_DISPLAY = 2048
    }

    public enum enumTagFields
    {
        FILETAG_FIELD_TITLE = 0,
        FILETAG_FIELD_ARTIST = 1,
        /// <summary>
        /// The first two fields are 0 and 1, and the numbering then restarts at 2200 for the rest.
        /// </summary>
        FILETAG_FIELD_ALBUM = 2200,
        FILETAG_FIELD_YEAR = 2201,
        FILETAG_FIELD_COMMENT = 2202,
        FILETAG_FIELD_GENRE = 2203,
        FILETAG_FIELD_TRACK = 2204
    }

    public enum enumTagId3Versions
    {
    }

    public enum enumTagTypes
    {
        HTTPTAG_ICY = 0,
        HTTPTAG_ICYTITLE = 1,
        HTTPTAG_X_COUNTRY = 2,
        HTTPTAG_X_LANGUAGE = 3
    }

    public enum enumTextAlignment
    {
        /// <summary>
        /// The members run from 1500 to 1502 in left, center, right order, with no zero member.
        /// </summary>
        TEXTALIGN_LEFT = 1500,
        TEXTALIGN_CENTER = 1501,
        TEXTALIGN_RIGHT = 1502
    }

    public enum enumTrackerCursorModes
    {
    }

    public enum enumTracksBoardItemTypes
    {
    }

    public enum enumTracksBoardRectangles
    {
    }

    public enum enumTracksBoardViewModes
    {
    }

    public enum enumVideoGrabberStopTypes
    {
        VIDEO_GRABBER_STOP_POSITION = 0,
        VIDEO_GRABBER_STOP_FRAMES = 1
    }

    /// <summary>
    /// The only enum here without explicit numbers: the members take 0 to 3 by position, so
    /// inserting or reordering one shifts the values of every member after it.
    /// </summary>
    public enum enumVideoImageAdjustProps
    {
        VIDEO_IMAGE_ADJUST_BRIGHTNESS,
        VIDEO_IMAGE_ADJUST_CONTRAST,
        VIDEO_IMAGE_ADJUST_HUE,
        VIDEO_IMAGE_ADJUST_SATURATION
    }

    public enum enumVolumeAutomationPosUnits
    {
        VOLUME_AUTOMATION_POS_UNIT_MS = 0,
        VOLUME_AUTOMATION_POS_UNIT_PERCENTAGE = 1
    }

    public enum enumVolumeCurves
    {
        /// <summary>
        /// The members run from 1300 to 1304 with no gaps, and the default of 0 has no name.
        /// </summary>
        enumVolumeCurves_Linear = 1300,
        enumVolumeCurves_Exponential = 1301,
        enumVolumeCurves_Cosine = 1302,
        enumVolumeCurves_Smooth = 1303,
        enumVolumeCurves_Custom = 1304
    }

    public enum enumVolumeScales
    {
        VOLUME_SCALE_LINEAR = 0,
        VOLUME_SCALE_PERCENTAGE = 1,
        /// <summary>
        /// Jumps from 1 to 500, so the values 2 to 499 have no name.
        /// </summary>
        DECIBELS = 500
    }

    /// <summary>
    /// This and the next two Vst enums declare no members.
    /// </summary>
    public enum enumVstInfo
    {
    }

    public enum enumVstParamInfo
    {
    }

    public enum enumVstTypes
    {
    }

    public enum enumVuBandsMode
    {
    }

    /// <summary>
    /// Declares no members, unlike the other encode-mode enums, each of which names at least one
    /// value; not even 0 has a name here.
    /// </summary>
    public enum enumW64EncodeModes
    {
    }

    public enum enumWasapiChannelModes
    {
        kWasapiStereoToMono = 200,
        WASAPI_CHANNEL_MODE_STEREO = 201
    }

    public enum enumWasapiDeviceTypes
    {
        /// <summary>
        /// Uses the same base of 200 as enumDriverTypes and enumWasapiChannelModes, running from
        /// 200 to 202.
        /// </summary>
        kWasapiDeviceRender = 200,
        WASAPI_ENDPOINT_CAPTURE = 201,
        WASAPI_ENDPOINT_LOOPBACK = 202
    }

    public enum enumWavChunkBinaryInfo
    {
    }

    public enum enumWavChunkNumericInfo
    {
    }

    public enum enumWavChunkStringInfo
    {
        WAV_CHUNK_INFO_TITLE = 0,
        WAV_CHUNK_INFO_ARTIST = 1,
        WAV_CHUNK_INFO_PRODUCT = 2,
        WAV_CHUNK_INFO_COMMENT = 3,
        WAV_CHUNK_INFO_CREATION_DATE = 4,
        WAV_CHUNK_INFO_GENRE = 5,
        WAV_CHUNK_INFO_COPYRIGHT = 6,
        WAV_CHUNK_INFO_ENGINEER = 7,
        WAV_CHUNK_INFO_SOFTWARE = 8,
        WAV_CHUNK_INFO_SUBJECT = 9,
        WAV_CHUNK_INFO_TRACK = 10
    }

    public enum enumWavEncodeModes
    {
        WAV_ENCODE_PCM_S16 = 0,
        NO_WAV_ENCODING = 1300
    }

    /// <summary>
    /// The waveform enums from here through enumWaveformUpdateRes all declare no members.
    /// </summary>
    public enum enumWaveformLineModes
    {
    }

    public enum enumWaveformRes
    {
    }

    public enum enumWaveformResolutions
    {
    }

    public enum enumWaveformStereoModes
    {
    }

    public enum enumWaveformTypes
    {
    }

    public enum enumWaveformUpdateRes
    {
    }

    public enum enumWmaEncodeModes
    {
        /// <summary>
        /// Its only member is 0. EncodeWMA stores the mode in this type, passes it to the engine as
        /// a short and casts the engine's short back, so any other number the engine reports
        /// arrives as an unnamed value.
        /// </summary>
        CBR_BIT_RATE_ENCODING = 0
    }

    /// <summary>
    /// Each of the YouTube enums from here on starts at 0 and numbers its members with no gaps.
    /// </summary>
    public enum enumYoutubeChannelItemsSearchInfo
    {
        YOUTUBE_CHANNEL_ITEM_ID = 0,
        YOUTUBE_CHANNEL_ITEM_TITLE = 1
    }

    public enum enumYoutubeChannelsSearchInfo
    {
        YOUTUBE_CHANNEL_ID = 0,
        YOUTUBE_CHANNEL_TITLE = 1
    }

    public enum enumYoutubeEvents
    {
        YOUTUBE_EVENT_VIDEO_LIST_SEARCH_DONE = 0,
        YOUTUBE_EVENT_VIDEO_SEARCH_BY_ID_DONE = 1,
        YOUTUBE_EVENT_CHANNELS_LIST_SEARCH_DONE = 2,
        YOUTUBE_EVENT_CHANNEL_VIDEO_LIST_SEARCH_DONE = 3,
        YOUTUBE_EVENT_DOWNLOAD_PROGRESS = 4,
        YOUTUBE_EVENT_DOWNLOAD_DONE = 5
    }

    public enum enumYoutubeStreamInfo
    {
        YOUTUBE_STREAM_INFO_MIME_TYPE = 0,
        YOUTUBE_STREAM_INFO_FREQUENCY = 1,
        YOUTUBE_STREAM_INFO_CHANNELS = 2,
        YOUTUBE_STREAM_INFO_SIZE = 3
    }

    public enum enumYoutubeStreamType
    {
        YOUTUBE_STREAM_AUDIO = 0,
        YOUTUBE_STREAM_VIDEO = 1
    }

    public enum enumYoutubeVideoSearchByIdInfo
    {
        YOUTUBE_VIDEO_INFO_ID = 0,
        YOUTUBE_VIDEO_INFO_TITLE = 1,
        YOUTUBE_VIDEO_INFO_URL = 2,
        YOUTUBE_VIDEO_INFO_DURATION = 3,
        YOUTUBE_VIDEO_THUMBNAIL_DEFAULT = 4
    }

    public enum enumYoutubeVideosSearchInfo
    {
        YOUTUBE_VIDEOS_ITEM_ID = 0,
        YOUTUBE_VIDEOS_ITEM_TITLE = 1
    }

    public enum enumZipEncryptionTypes
    {
        /// <summary>
        /// Unlike the bit-valued enums, 0 is a named member here, so a default field of this type
        /// reads as ZIP_ENCRYPTION_NONE.
        /// </summary>
        ZIP_ENCRYPTION_NONE = 0,
        ZIP_ENCRYPTION_STANDARD = 1
    }
}
