/*
 * Declares the COM contracts of an audio SDK: encoder settings for several formats, a fader and
 * its display, graphic bar controls, MIDI playback and synthesis, a media file decoder, an
 * oscilloscope view and a sound composer. The interfaces hold no state or code. They fix the
 * member signatures that implementing classes and COM clients share. Many calls return an
 * enumErrorCodes status and hand results back through ref parameters. Most pick their target with
 * an Int16 player index, a window handle returned by a Create call, or an int unique id returned
 * by an Add or Init call.
 */
namespace AudioDjStudioApi
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using JalteBex;

    /// <summary>
    /// All twelve interfaces carry ComVisible(true) and a fixed Guid, which becomes the interface
    /// ID in the exported type library. None declares an InterfaceType, so each is exposed as dual,
    /// and its members take vtable slots in declaration order. Changing the Guid, or reordering,
    /// inserting or removing members, breaks COM clients already bound to the existing layout.
    /// </summary>
    [ComVisible(true)]
    [Guid("73FA05F5-72B1-43DF-8752-8674ECFFDFEE")]
    public interface IEncodeOGG
    {
        int Bitrate

        {
            get;
            set;
        }

        /// <summary>
        /// EditorBrowsable(Never) only hides the member from IDE completion lists. It stays public,
        /// callable from code and exported to COM like any other member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        string CustomString { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        bool Downmix { get; set; }

        enumOggEncodeModes EncodeMode
        {
            get;
            set;
        }

        /// <summary>
        /// Takes an Int16 index, the same type that GetEncodeModesCount returns. Every encoder
        /// interface here declares this count and description pair with the same signatures.
        /// </summary>
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();

        float Quality
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        int ResampleFrequency { get; set; }

    }

    /// <summary>
    /// Has the same shape as the OGG contract, but the Downmix flag becomes an enumOpusDownmixModes
    /// value, and there is no Quality or ResampleFrequency.
    /// </summary>
    [ComVisible(true)]
    [Guid("181696E7-DFDF-4031-B5DD-2568EE197F12")]
    public interface IEncodeOPUS
    {
        int Bitrate { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        string CustomString { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        enumOpusDownmixModes DownmixMode { get; set; }

        enumOpusEncodeModes EncodeMode
        {
            get;
            set;
        }

        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
    }

    [ComVisible(true)]
    [Guid("76A5C5C1-4931-45EE-97E5-3E30CB155B6D")]
    public interface IEncodeW64
    {
        /// <summary>
        /// The W64 and WAV contracts expose only mode selection and its count and description pair,
        /// with no bitrate or quality setting.
        /// </summary>
        enumW64EncodeModes EncodeMode
        {
            get;
            set;
        }
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
    }

    [ComVisible(true)]
    [Guid("31F69FEB-BC15-414C-8B71-FBF09ECDF511")]
    public interface IEncodeWAV
    {
        enumWavEncodeModes EncodeMode
        {
            get;
            set;
        }
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
    }

    [ComVisible(true)]
    [Guid("ED50AFE5-94D1-45AA-BE7F-5AEB8A6CB6B7")]
    public interface IEncodeWMA
    {
        int CBR
        {
            get;
            set;
        }
        enumWmaEncodeModes EncodeMode
        {
            get;
            set;
        }
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
        /// <summary>
        /// The WMA bitrate queries come in two families. The plain form is keyed by an input device
        /// and a format index. The Ex form is keyed by a frequency and a channel count. Each has a
        /// matching count method whose Int16 result fits the Int16 nBitrateIndex these take.
        /// </summary>
        int GetEncodingBitrate(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex);
        int GetEncodingBitrateEx(int nFrequency, Int16 nChannels, Int16 nBitrateIndex);
        /// <summary>
        /// short and Int16 are the same type in C#, so the mixed spelling here does not change the
        /// signature.
        /// </summary>
        Int16 GetEncodingBitratesCount(short nInputDevice, Int16 nFormatIndex);
        Int16 GetEncodingBitratesCountEx(int nFrequency, Int16 nChannels);
        /// <summary>
        /// Unlike the bitrate queries, the CBR queries also take an enumWmaEncodeModes, so the list
        /// they return can differ per mode for the same frequency and channel count.
        /// </summary>
        int GetEncodingCBR(int nFrequency, Int16 nChannels, enumWmaEncodeModes nEncodeMode, Int16 nBitrateIndex);
        Int16 GetEncodingCBRCount(int nFrequency, Int16 nChannels, enumWmaEncodeModes nEncodeMode);
        Int16 GetEncodingProfileCount();
        /// <summary>
        /// The string is the return value, and frequency, channels, info and mode come back through
        /// ref. In C# every ref argument must be assigned before the call, even when only its
        /// output matters.
        /// </summary>
        string GetEncodingProfileInfo(Int16 nIndexProfile, ref int nFrequency, ref Int16 nChannels, ref int nInfo, ref enumWmaEncodeModes nEncodeMode);
        Int16 GetEncodingProfileProCount();
        /// <summary>
        /// The Pro form adds nBitsPerSample to the values written back. Otherwise it mirrors
        /// GetEncodingProfileInfo, with its own count from GetEncodingProfileProCount.
        /// </summary>
        string GetEncodingProfileProInfo(Int16 nIndexProfile, ref int nFrequency, ref Int16 nChannels, ref Int16 nBitsPerSample, ref int nInfo, ref enumWmaEncodeModes nEncodeMode);
        Int16 GetEncodingVBRQualitiesCount(Int16 nInputDevice, Int16 nFormatIndex);
        Int16 GetEncodingVBRQualitiesCountEx(int nFrequency, Int16 nChannels);
        int GetEncodingVBRQuality(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex);
        int GetEncodingVBRQualityEx(int nFrequency, Int16 nChannels, Int16 nBitrateIndex);
        int Profile
        {
            get;
            set;
        }

        int Quality
        {
            get;
            set;
        }
    }

    [ComVisible(true)]
    [Guid("576531FC-2300-4844-87D9-B809739A46D4")]
    public interface IFaderDisplay
    {
        System.Drawing.Color ColorBackground { get; set; }
        System.Drawing.Color ColorLineMixPoint { get; set; }
        System.Drawing.Color ColorLineSongEnd { get; set; }
        System.Drawing.Color ColorSongFadingIn { get; set; }
        System.Drawing.Color ColorSongFadingOut { get; set; }
        /// <summary>
        /// Create takes only a target window. CreateNew instead needs a player index, a parent
        /// window and a left, top, width and height rectangle in that parent.
        /// </summary>
        enumErrorCodes Create(IntPtr hWndTarget);
        enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight);
        /// <summary>
        /// A background picture can come from a file path or from an existing bitmap handle. Both
        /// variants return enumErrorCodes.
        /// </summary>
        enumErrorCodes SetBackPictureFromFile(string strPathname);
        enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap);
        enumErrorCodes SetHwnd(IntPtr hWndTarget);
        enumErrorCodes Show(bool bShow);
        Int16 WidthReferenceLines { get; set; }
        Int16 WidthSongLines { get; set; }
    }

    [ComVisible(true)]
    [Guid("6516962D-6D1B-4E1C-A664-9751F4F653F8")]
    public interface IFaderObject
    {
        /// <summary>
        /// Returns the concrete FaderDisplay class rather than the IFaderDisplay interface, so
        /// callers get the class type directly.
        /// </summary>
        FaderDisplay DisplayGet();
        void Exit();
        int FadeInDelayFromMixStart { get; set; }
        bool FadeInEnabled { get; set; }
        int FadeInLength { get; set; }
        int FadeInSeekPos { get; set; }
        /// <summary>
        /// The getter and the setter each take an enumVolumeScales. A value read back is expressed
        /// in whatever scale the caller passes at that moment.
        /// </summary>
        float FadeInTargetVolumeGet(enumVolumeScales nScaleType);
        enumErrorCodes FadeInTargetVolumeSet(float fTargetVolume, enumVolumeScales nScaleType);
        enumErrorCodes FadeInVolumeCurveSet(enumVolumeCurves nCurveType, int nDesignerUniqueId);
        /// <summary>
        /// The Ex variant takes two explicit points, left X/Y and right X/Y, in place of the
        /// designer unique id used by FadeInVolumeCurveSet. The fade-out pair below follows the
        /// same split.
        /// </summary>
        enumErrorCodes FadeInVolumeCurveSetEx(enumVolumeCurves nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY);
        int FadeOutDelayFromMixStart { get; set; }
        bool FadeOutEnabled { get; set; }
        int FadeOutLength { get; set; }
        enumFadeOutModes FadeOutMode { get; set; }
        enumErrorCodes FadeOutVolumeCurveSet(enumVolumeCurves nCurveType, int nDesignerUniqueId);
        enumErrorCodes FadeOutVolumeCurveSetEx(enumVolumeCurves nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY);
        int FadeStartFromEnd { get; set; }
        /// <summary>
        /// Takes a fade type and two player indices. PlayListUseSingle takes just one player index.
        /// </summary>
        enumErrorCodes Init(enumFadeTypes nFadeType, Int16 nIndexPlayerA, Int16 nIndexPlayerB);
        enumErrorCodes PlayListUseSingle(Int16 nPlayer);
        enumErrorCodes StartManualFading();
        /// <summary>
        /// Read-only; callers cannot set the total mixing time directly.
        /// </summary>
        int TotalMixingTime { get; }
        bool CheckItemsDurationOnStart { get; set; }
        enumErrorCodes Stop();
    }

    [ComVisible(true)]
    [Guid("0FC7E373-CEA0-46D7-B6BE-EB54A60BC41F")]
    public interface IGraphicBarsMan
    {
        /// <summary>
        /// Returns the new bar's window handle as an IntPtr. Every other member of this interface
        /// takes that handle as its first argument to address the bar.
        /// </summary>
        IntPtr Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorParentBackColor);
        enumErrorCodes Destroy(IntPtr hWndGraphicBar);
        /// <summary>
        /// This overload takes the managed GRAPHIC_BAR_SETTINGS and is hidden from COM by
        /// ComVisible(false). COM clients see only the overload that takes the JalteBex _DLL
        /// struct. The managed setter passes its struct by value, while the _DLL setter passes it
        /// by ref.
        /// </summary>
        [ComVisible(false)]
        enumErrorCodes GetGraphicalSettings(IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS settings);
        enumErrorCodes GetGraphicalSettings(IntPtr hWndGraphicBar, ref JalteBex.GRAPHIC_BAR_SETTINGS_DLL settings);
        /// <summary>
        /// Range bounds and the current value are plain ints, returned through ref with an
        /// enumErrorCodes status.
        /// </summary>
        enumErrorCodes GetRange(IntPtr hWndGraphicBar, ref int nMinValue, ref int nMaxValue);
        enumErrorCodes GetValue(IntPtr hWndGraphicBar, ref int nValue);
        enumErrorCodes Move(IntPtr hWndGraphicBar, int nLeft, int nTop, int nWidth, int nHeight);
        enumErrorCodes Refresh(IntPtr hWndGraphicBar);
        enumErrorCodes SetFlatBorder(IntPtr hWndGraphicBar, int nWidth, Color color);
        [ComVisible(false)]
        enumErrorCodes SetGraphicalSettings(IntPtr hWndGraphicBar, GRAPHIC_BAR_SETTINGS settings);
        enumErrorCodes SetGraphicalSettings(IntPtr hWndGraphicBar, ref JalteBex.GRAPHIC_BAR_SETTINGS_DLL settings);
        enumErrorCodes SetRange(IntPtr hWndGraphicBar, int nMinValue, int nMaxValue);
        enumErrorCodes SetValue(IntPtr hWndGraphicBar, int nValue);
        enumErrorCodes Show(IntPtr hWndGraphicBar, bool bShow);
    }

    [ComVisible(true)]
    [Guid("85664A30-D23C-4CAC-9D6F-CA218B43195F")]
    public interface IMIDIMan
    {
        /// <summary>
        /// Almost every per-player MIDI member takes the Int16 player index first. Results such as
        /// bpm, channels or counts come back through ref while the return carries the status.
        /// </summary>
        enumErrorCodes BpmGet(Int16 nPlayerIndex, ref float fBpm);
        enumErrorCodes BpmSet(Int16 nPlayerIndex, float fBpm);

        enumErrorCodes ChannelsGet(Int16 nPlayerIndex, ref Int16 nChannels);
        enumErrorCodes ChannelsSet(Int16 nPlayerIndex, Int16 nChannels);

        enumErrorCodes DecayModeSet(Int16 nPlayerIndex, bool bLetDecayOnEnd, bool bLetDecayOnSeek);

        /// <summary>
        /// Applies a single event to a player. The bool argument controls whether a notification is
        /// raised for it, and the same flag appears on the list and raw apply calls.
        /// </summary>
        enumErrorCodes EventApply(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel, bool bSendEventNotif);
        enumErrorCodes EventsEnableNotifications(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, bool bEnable);
        /// <summary>
        /// COM has no overloading, so the type library exporter gives the second EventsEnum a
        /// decorated name. The first form enumerates a track for one event type. The second limits
        /// that to a start and end position in the given unit.
        /// </summary>
        enumErrorCodes EventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiEvents nMidiEvent, ref int nCount);
        enumErrorCodes EventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiEvents nMidiEvent, double fStartPosition, double fEndPosition, enumMidiPositionUnits nPositionUnit, ref int nCount);
        /// <summary>
        /// Takes an int event index, the same type as the count written by EventsEnum, and returns
        /// channel, event, both parameters and position through ref in the requested unit.
        /// </summary>
        enumErrorCodes EventsEnumItemGet(Int16 nPlayerIndex, int nEventIndex, ref int nMidiChannel, ref enumMidiEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, enumMidiPositionUnits nPositionUnit);
        enumErrorCodes EventsListApply(Int16 nPlayerIndex, bool bSendEventNotif);
        enumErrorCodes EventsListItemCountGet(Int16 nPlayerIndex, ref int nCount);
        /// <summary>
        /// List items are addressed by an int unique id. EventsListItemUniqueIdGet maps an Int16
        /// position index to that id.
        /// </summary>
        enumErrorCodes EventsListItemGet(Int16 nPlayerIndex, int nUniqueId, ref enumMidiEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref Int16 nMidiChannel);
        enumErrorCodes EventsListItemModify(Int16 nPlayerIndex, int nUniqueId, enumMidiEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel);
        enumErrorCodes EventsListItemRemove(Int16 nPlayerIndex, int nUniqueId);
        enumErrorCodes EventsListItemUniqueIdGet(Int16 nPlayerIndex, Int16 nIndex, ref int nUniqueId);
        /// <summary>
        /// Takes an unmanaged pointer and a length. If the data lives in managed memory, it must
        /// stay pinned for the duration of the call.
        /// </summary>
        enumErrorCodes EventsRawApply(Int16 nPlayerIndex, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif);
        enumErrorCodes EventValueGet(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, Int16 nOptionalKeyNoteValue, Int16 nMidiChannel, ref int nCurrValue);

        enumErrorCodes InputDevicesCountGet(ref int nCount);
        enumErrorCodes InputDevicesEnum(ref int nCount);
        /// <summary>
        /// Returns a string and writes manufacturer id, product id, and enabled and started flags
        /// for the device at the given int index.
        /// </summary>
        string InputDevicesInfoGet(int nIndex, ref int nManufacturerId, ref int nProductId, ref bool bIsEnabled, ref bool bIsStarted);
        /// <summary>
        /// Takes a raw function pointer and an int of user data. If the pointer comes from
        /// Marshal.GetFunctionPointerForDelegate, the delegate must stay reachable for as long as
        /// the device may call it.
        /// </summary>
        enumErrorCodes InputDevicesStart(int nIndex, IntPtr function, int nUserData);
        enumErrorCodes InputDevicesStartOnPlayer(int nIndex, Int16 nPlayerIndex);
        enumErrorCodes InputDevicesStop(int nIndex);

        /// <summary>
        /// Returns the keyboard window handle that every other Keyboard member takes first. The low
        /// and high notes set the key range, which KeyboardRangeSet can later change.
        /// </summary>
        IntPtr KeyboardCreate(Int16 nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Int16 nLowNote, Int16 nHighNote, bool bSendEventNotif, enumMidiKeyboardOrientations nOrientation);
        /// <summary>
        /// The same pattern as the graphic bars applies here. The overloads taking managed
        /// MIDI_KEYBOARD_SETTINGS are hidden from COM, leaving the JalteBex _DLL struct overloads
        /// for COM clients.
        /// </summary>
        [ComVisible(false)]
        enumErrorCodes KeyboardGraphicalSettingsGet(IntPtr hWndKeyboard, ref MIDI_KEYBOARD_SETTINGS settings);
        enumErrorCodes KeyboardGraphicalSettingsGet(IntPtr hWndKeyboard, ref JalteBex.MIDI_KEYBOARD_SETTINGS_DLL settings);
        [ComVisible(false)]
        enumErrorCodes KeyboardGraphicalSettingsSet(IntPtr hWndKeyboard, MIDI_KEYBOARD_SETTINGS settings);
        enumErrorCodes KeyboardGraphicalSettingsSet(IntPtr hWndKeyboard, ref JalteBex.MIDI_KEYBOARD_SETTINGS_DLL settings);
        enumErrorCodes KeyboardMove(IntPtr hWndKeyboard, int nLeft, int nTop, int nWidth, int nHeight);
        enumErrorCodes KeyboardNote(IntPtr hWndKeyboard, int nNote, int nVelocity, bool bSimulated);
        enumErrorCodes KeyboardRangeSet(IntPtr hWndKeyboard, Int16 nLowNote, Int16 nHighNote);
        enumErrorCodes KeyboardRefresh(IntPtr hWndKeyboard);
        enumErrorCodes KeyboardShow(IntPtr hWndKeyboard, bool bShow);

        // markers / triggers
        enumErrorCodes MarkersEnableNotifications(Int16 nPlayerIndex, enumMidiMarkerNotifications nMarkerType, bool bEnable);
        enumErrorCodes MarkersEnum(Int16 nPlayerIndex, enumMidiMarkerNotifications nMarkerType, ref int nCount);
        /// <summary>
        /// Returns a string and writes the marker's position, in the requested unit, and its track
        /// through ref. The int marker index matches the int count from MarkersEnum.
        /// </summary>
        string MarkersEnumItemGet(Int16 nPlayerIndex, enumMidiMarkerNotifications nMarkerType, int nMarkerIndex, ref double fPosition, enumMidiPositionUnits nPositionUnit, ref int nTrack);

        /// <summary>
        /// Returns an int rather than enumErrorCodes. That matches the int nUniqueId taken by the
        /// EventsListItem members.
        /// </summary>
        int MidiEventsListItemAdd(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel);

        enumErrorCodes PulsesPerQuarterNoteGet(Int16 nPlayerIndex, ref float fPPQN);

        /// <summary>
        /// Decay on seek can be chosen per call here, alongside the per-player flags set through
        /// DecayModeSet.
        /// </summary>
        enumErrorCodes SeekToPosition(Int16 nPlayerIndex, double fPosition, enumMidiPositionUnits nPositionUnit, bool bPerformDecay);


        enumErrorCodes SoundDurationGet(Int16 nPlayerIndex, ref double fDuration, enumMidiPositionUnits nPositionUnit);
        enumErrorCodes SoundFontApply(Int16 nPlayerIndex, int nUniqueId);
        enumErrorCodes SoundFontDefaultConfigGet(ref int nUniqueId, ref int nPreset, ref int nBank);
        string SoundFontDefaultGet();
        enumErrorCodes SoundFontDefaultSet(string strPathname);
        enumErrorCodes SoundFontFree(int nUniqueId);
        enumErrorCodes SoundFontInfoNumGet(int nUniqueId, enumMidiSoundFontNumInfo nInfo, ref int nValue);
        string SoundFontInfoStringGet(int nUniqueId, enumMidiSoundFontStringInfo nInfo);
        /// <summary>
        /// Each SoundFontInit variant returns an int unique id directly. The three variants take a
        /// file path, a memory buffer with length, or a zip path with password and entry name. That
        /// id is what the other SoundFont members take.
        /// </summary>
        int SoundFontInit(string strPathname);
        int SoundFontInitFromMemory(IntPtr pBuffer, int nBufferLength);
        int SoundFontInitFromZip(string strZipPathname, string szPassword, string szEntryName, bool bReserved);
        enumErrorCodes SoundFontListApply(Int16 nPlayerIndex);
        enumErrorCodes SoundFontListApplyAsDefault(Int16 nPlayerIndex);
        /// <summary>
        /// Adds a font, identified by its unique id, to a player's list with an Int16 preset and
        /// bank. SoundFontLoad and SoundFontUnload take the same pair as ints.
        /// </summary>
        enumErrorCodes SoundFontListItemAdd(Int16 nPlayerIndex, int nUniqueId, Int16 nPreset, Int16 nBank);
        enumErrorCodes SoundFontListItemCountGet(Int16 nPlayerIndex, ref Int16 nCount);
        enumErrorCodes SoundFontListItemRemove(Int16 nPlayerIndex, int nUniqueId);
        enumErrorCodes SoundFontListItemUniqueIdGet(Int16 nPlayerIndex, Int16 nIndex, ref int nUniqueId);
        enumErrorCodes SoundFontLoad(int nUniqueId, int nPreset, int nBank);

        string SoundFontPresetDescGet(int nUniqueId, int nPreset, int nBank);
        enumErrorCodes SoundFontsInStreamEnum(Int16 nPlayerIndex, ref int nCount);
        enumErrorCodes SoundFontsInStreamItemGet(Int16 nPlayerIndex, int nFontIndex, ref int nUniqueId, ref Int16 nPreset, ref Int16 nBank);
        enumErrorCodes SoundFontUnload(int nUniqueId, int nPreset, int nBank);
        enumErrorCodes SoundFontVolumeGet(int nUniqueId, ref float fValue);
        enumErrorCodes SoundFontVolumeSet(int nUniqueId, float fValue);
        enumErrorCodes SoundPositionGet(Int16 nPlayerIndex, ref double fPosition, enumMidiPositionUnits nPositionUnit);

        /// <summary>
        /// The stream-event members mirror the event members above, one for one, but use
        /// enumMidiStreamEvents. Their list items are likewise keyed by the int id returned from
        /// StreamEventsListItemAdd.
        /// </summary>
        enumErrorCodes StreamEventApply(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel, bool bSendEventNotif);
        enumErrorCodes StreamEventsEnableNotifications(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, bool bEnable);
        enumErrorCodes StreamEventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiStreamEvents nMidiEvent, ref int nCount);
        enumErrorCodes StreamEventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiStreamEvents nMidiEvent, double fStartPosition, double fEndPosition, enumMidiPositionUnits nPositionUnit, ref int nCount);
        enumErrorCodes StreamEventsEnumItemGet(Int16 nPlayerIndex, int nEventIndex, ref int nMidiChannel, ref enumMidiStreamEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, enumMidiPositionUnits nPositionUnit);
        enumErrorCodes StreamEventsListApply(Int16 nPlayerIndex, bool bSendEventNotif);
        int StreamEventsListItemAdd(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel);
        enumErrorCodes StreamEventsListItemCountGet(Int16 nPlayerIndex, ref int nCount);
        enumErrorCodes StreamEventsListItemGet(Int16 nPlayerIndex, int nUniqueId, ref enumMidiStreamEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref Int16 nMidiChannel);
        enumErrorCodes StreamEventsListItemModify(Int16 nPlayerIndex, int nUniqueId, enumMidiStreamEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel);
        enumErrorCodes StreamEventsListItemRemove(Int16 nPlayerIndex, int nUniqueId);
        enumErrorCodes StreamEventsListItemUniqueIdGet(Int16 nPlayerIndex, Int16 nIndex, ref int nUniqueId);
        enumErrorCodes StreamEventsRawApply(Int16 nPlayerIndex, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif);
        enumErrorCodes StreamEventValueGet(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, Int16 nOptionalKeyNoteValue, Int16 nMidiChannel, ref int nCurrValue);
        enumErrorCodes StreamPreloadSamples(Int16 nPlayerIndex);
        /// <summary>
        /// Takes a frequency, a MIDI channel count, a mono flag and bits per sample for the
        /// player's stream. StreamStop takes only the player index.
        /// </summary>
        enumErrorCodes StreamStart(Int16 nPlayerIndex, int nFrequency, Int16 nMidiChannels, bool bMono, Int16 nBitsPerSample);

        enumErrorCodes StreamStop(Int16 nPlayerIndex);

        /// <summary>
        /// Tempo is exchanged as a float percentage per player, separately from the absolute bpm
        /// pair above.
        /// </summary>
        enumErrorCodes TempoPercGet(Int16 nPlayerIndex, ref float fPercentage);
        enumErrorCodes TempoPercSet(Int16 nPlayerIndex, float fPercentage);
        enumErrorCodes TrackCountGet(Int16 nPlayerIndex, ref Int16 nTracks);

        enumErrorCodes TrackTagsEnum(Int16 nPlayerIndex, Int16 nTrack, ref Int16 nCount);
        string TrackTagsItemGet(Int16 nPlayerIndex, Int16 nItemIndex);
        enumErrorCodes TrackVolumeGet(Int16 nPlayerIndex, Int16 nTrack, ref float fTrackVolume);
        enumErrorCodes TrackVolumeSet(Int16 nPlayerIndex, Int16 nTrack, float fTrackVolume);

        /// <summary>
        /// Triggers are identified by an Int16 id chosen by the caller. TriggerSetPos moves an
        /// existing id to a new position in the given unit.
        /// </summary>
        enumErrorCodes TriggerAdd(Int16 nPlayerIndex, Int16 nTriggerID, double fPosition, enumMidiPositionUnits nPositionUnit);
        enumErrorCodes TriggerSetPos(Int16 nPlayerIndex, Int16 nTriggerID, double fPosition, enumMidiPositionUnits nPositionUnit);

        /// <summary>
        /// The Default pair carries no player index. VoicesGet and VoicesSet act on one player.
        /// </summary>
        enumErrorCodes VoicesDefaultGet(ref Int16 nVoices);
        enumErrorCodes VoicesDefaultSet(Int16 nVoices);
        enumErrorCodes VoicesGet(Int16 nPlayerIndex, ref Int16 nVoices);
        enumErrorCodes VoicesSet(Int16 nPlayerIndex, Int16 nVoices);
    }

    [ComVisible(true)]
    [Guid("DD7C7F09-32DE-4470-9829-1DBFBE93DBE3")]
    public interface IMediaFileDecoderMan
    {
        /// <summary>
        /// No member takes a player index or file identifier, so each call acts on whatever file
        /// the implementing instance has open. Positions, lengths and durations are longs.
        /// </summary>
        enumErrorCodes FileChunkLengthGet(long nStartPosition, long nEndPosition, ref long nLength);
        enumErrorCodes FileClose();
        /// <summary>
        /// Fills an unmanaged buffer of the given length in the requested enumDataTypes and writes
        /// the amount read through ref nBytesRead.
        /// </summary>
        enumErrorCodes FileDataGet(IntPtr pBuffer, int nBufferLength, enumDataTypes nDataType, ref int nBytesRead);
        enumErrorCodes FileDurationGet(ref long nDuration);
        enumErrorCodes FileInfoGet(ref int nFrequency, ref int nChannels, ref enumRAWEncodeModes nEncodeMode);
        enumErrorCodes FileLengthGet(ref long nLength);
        enumErrorCodes FileOpen(string strPathname);
        enumErrorCodes FileOpenCancel();
        /// <summary>
        /// Unlike FileOpen, the caller supplies the encode mode, endianness, frequency and channel
        /// count explicitly.
        /// </summary>
        enumErrorCodes FileOpenRaw(string strPathname, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels);
        /// <summary>
        /// Position get and set each take an enumDecodePositionUnit. Reading back in a different
        /// unit from the one used to set is allowed by the signature.
        /// </summary>
        enumErrorCodes FilePositionGet(ref long nPosition, enumDecodePositionUnit nPositionUnit);
        enumErrorCodes FilePositionSet(long nPosition, enumDecodePositionUnit nPositionUnit);
        enumErrorCodes Initialize();
    }

    [ComVisible(true)]
    [Guid("0B883902-BA56-4CCD-A9C5-62654EF28B0E")]
    public interface IOscilloscope
    {
        enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget);
        enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight);
        /// <summary>
        /// C# cannot declare named properties with parameters, only indexers. Per-player settings
        /// are therefore written as get_ and set_ method pairs, each taking the player index first.
        /// </summary>
        Color get_ColorBackground(Int16 nPlayerIndex);
        Color get_ColorLine(Int16 nPlayerIndex);
        Int16 get_LineWidth(Int16 nPlayerIndex);
        enumOscillType get_Type(Int16 nPlayerIndex);
        Int16 get_ZoomPerc(Int16 nPlayerIndex);
        enumErrorCodes Resize(Int16 nPlayerIndex, int nWidth, int nHeight);
        void set_ColorBackground(Int16 nPlayerIndex, Color color);
        void set_ColorLine(Int16 nPlayerIndex, Color color);
        void set_LineWidth(Int16 nPlayerIndex, Int16 nLineWidth);
        void set_Type(Int16 nPlayerIndex, enumOscillType nType);
        void set_ZoomPerc(Int16 nPlayerIndex, Int16 nZoomPerc);
        enumErrorCodes SetBackPictureFromFile(Int16 nPlayerIndex, string strPathname);
        enumErrorCodes SetBackPictureFromHandle(Int16 nPlayerIndex, IntPtr hBitmap);
        enumErrorCodes SetHwnd(Int16 nPlayerIndex, IntPtr hWndTarget);
        enumErrorCodes Show(Int16 nPlayerIndex, bool bShow);
    }

    /// <summary>
    /// Declared without an access modifier, so unlike the other interfaces it is internal to the
    /// assembly.
    /// </summary>
    [ComVisible(true)]
    [Guid("51D2ADC0-928E-4b0d-935B-2CFE823DCCEC")]
    interface ISoundComposerMan
    {
        /// <summary>
        /// Items are addressed by a player index plus an int unique id. Each Add method writes the
        /// new item's id through its final ref parameter.
        /// </summary>
        enumErrorCodes ItemAmplitudeGet(Int16 nPlayerIndex, int nUniqueId, ref System.Single fVolumeAmplitude);
        enumErrorCodes ItemAmplitudeSet(Int16 nPlayerIndex, int nUniqueId, System.Single fVolumeAmplitude);
        enumErrorCodes ItemChannelGet(Int16 nPlayerIndex, Int32 nUniqueId, ref Int32 nChannel, ref bool bDownMixToMono);
        enumErrorCodes ItemChannelSet(Int16 nPlayerIndex, int nUniqueId, int nChannel, bool bDownMixToMono);
        string ItemContentGet(Int16 nPlayerIndex, int nUniqueId);
        string ItemFriendlyNameGet(Int16 nPlayerIndex, int nUniqueId);
        enumErrorCodes ItemFriendlyNameSet(Int16 nPlayerIndex, int nUniqueId, string strFriendlyName);

        enumErrorCodes ItemInfoGet(Int16 nPlayerIndex, Int32 nUniqueId, ref Int32 nDurationMs, ref Int32 nChannelsSource);
        
        enumErrorCodes ItemIsPlaying(Int16 nPlayerIndex, int nUniqueId, ref bool bIsPlaying);
        enumErrorCodes ItemOffsetGet(Int16 nPlayerIndex, int nUniqueId, ref System.Int32 nOffsetMs);
        enumErrorCodes ItemOffsetSet(Int16 nPlayerIndex, int nUniqueId, System.Int32 nOffsetMs);
        enumErrorCodes ItemPlaybackPositionGet(Int16 nPlayerIndex, int nUniqueId, ref int nPositionInMs);
        enumErrorCodes ItemRemove(Int16 nPlayerIndex, int nUniqueId);
        /// <summary>
        /// Offset, start and end are in milliseconds. The channel argument and the downmix flag
        /// decide where the item's audio lands.
        /// </summary>
        enumErrorCodes ItemSoundFileAdd(Int16 nPlayerIndex, string strFriendlyName, int nChannel, string strPathname, bool bDownMixToMono, System.Int32 nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);
        /// <summary>
        /// Places the next item added after the end of the item nUniqueIdAppendTo, shifted by the
        /// given offset in milliseconds.
        /// </summary>
        enumErrorCodes ItemAppendNext(Int16 nPlayerIndex, int nUniqueIdAppendTo, int nOffsetFromAppendPosInMs);
        enumErrorCodes ItemSoundFileLoadRangeGet(Int16 nPlayerIndex, int nUniqueId, ref Int32 nStartPositionMs, ref Int32 nEndPositionMs);
        /// <summary>
        /// Takes a managed byte array together with a separate length. The raw variants add encode
        /// mode, endianness, frequency and channel count, as FileOpenRaw does.
        /// </summary>
        enumErrorCodes ItemSoundFileMemoryAdd(Int16 nPlayerIndex, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, bool bDownMixToMono, System.Int32 nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);
        enumErrorCodes ItemSoundFileMemoryRawAdd(Int16 nPlayerIndex, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, System.Int32 nChannels, bool bDownMixToMono, System.Int32 nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);
        enumErrorCodes ItemSoundFileRawAdd(Int16 nPlayerIndex, string strFriendlyName, int nChannel, string strPathname, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, Int32 nChannels, bool bDownMixToMono, System.Int32 nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref Int32 nUniqueId);
        enumErrorCodes ItemSoundFileRawInfoGet(Int16 nPlayerIndex, int nUniqueId, ref enumRAWEncodeModes nEncodeMode, ref bool bIsBigEndian, ref int nFrequency, ref Int32 nChannels);
        enumErrorCodes ItemSoundFileVolumeSmoothingGet(Int16 nPlayerIndex, int nUniqueId, ref Int32 nSlideDurationStartMs, ref Int32 nSlideDurationEndMs);
        enumErrorCodes ItemSoundFileVolumeSmoothingSet(Int16 nPlayerIndex, int nUniqueId, int nSlideDurationStartMs, int nSlideDurationEndMs);
        enumErrorCodes ItemSpeechFileSet(Int16 nPlayerIndex, int nUniqueId, string strPathname);
        /// <summary>
        /// Speech items come from a file or a string, with a voice number and a flag about final
        /// silence. They still take a channel, downmix and offset like sound files.
        /// </summary>
        enumErrorCodes ItemSpeechFromFileAdd(Int16 nPlayerIndex, string strFriendlyName, int nChannel, string strPathname, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, Int32 nOffsetMs, ref Int32 nUniqueId);

        enumErrorCodes ItemSpeechFromStringAdd(Int16 nPlayerIndex, string strFriendlyName, int nChannel, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, Int32 nOffsetMs, ref Int32 nUniqueId);
        enumErrorCodes ItemSpeechStringSet(Int16 nPlayerIndex, int nUniqueId, string strTextToSpeech);
        enumErrorCodes ItemSpeechVoiceGet(Int16 nPlayerIndex, int nUniqueId, ref int nVoice);
        enumErrorCodes ItemSpeechVoiceSet(Int16 nPlayerIndex, int nUniqueId, int nVoice);
        enumErrorCodes ItemTypeGet(Int16 nPlayerIndex, int nUniqueId, ref enumPlayerSoundComposerTypes nType);

        /// <summary>
        /// Takes an int index matching the Int32 count written by SessionItemsCountGet, and maps it
        /// to the item's unique id.
        /// </summary>
        enumErrorCodes ItemUniqueIdGet(Int16 nPlayerIndex, int nIndex, ref int nUniqueId);
        enumErrorCodes SessionAutomaticStopWhenDoneGet(Int16 nPlayerIndex, ref bool bAutomaticStop);
        enumErrorCodes SessionAutomaticStopWhenDoneSet(Int16 nPlayerIndex, bool bAutomaticStop);
        /// <summary>
        /// Sets the session's sample rate and channel count per player. SessionLoad and SessionSave
        /// read and write a session at a path.
        /// </summary>
        enumErrorCodes SessionCreate(Int16 nPlayerIndex, Int32 nSampleRate, Int32 nChannels);
        enumErrorCodes SessionItemsCountGet(Int16 nPlayerIndex, ref Int32 nCount);
        enumErrorCodes SessionLoad(Int16 nPlayerIndex, string strPathname);
        enumErrorCodes SessionSave(Int16 nPlayerIndex, string strPathname);
    }
}
