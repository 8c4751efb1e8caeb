/*
 * Exposes MIDI playback, event lists, on-screen keyboards, input devices and sound fonts to .NET
 * and COM callers by forwarding each call to the matching Midi-prefixed method on m_djStudio.DJ.
 * Init must hand in the owning AudioDjStudioApiObj before any other member runs. Every method
 * returning enumErrorCodes stores that code in the owner's shared m_errorLast and returns it, so
 * the last outcome can be read from the owner afterwards. Id results pass through IdResult and
 * text results through StringResult. Player-scoped calls convert nPlayerIndex with
 * GetInternalPlayerIndex, while device indices, sound font ids and keyboard handles pass
 * unchanged.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None makes COM clients see only the members of IMIDIMan rather than a
    /// generated class interface. The Guid and ProgId fix the identity that COM uses to locate and
    /// create this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("20C567A8-B471-4F5C-B129-07BB84B45374")]
    [ProgId("AudioDjStudioApi.MIDIMan.4")]
    public class MIDIMan : IMIDIMan
    {
        /// <summary>
        /// Owner that receives every forwarded call through its DJ member and holds the shared
        /// m_errorLast. It stays null until Init runs, so calling any other member first throws
        /// NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Public and parameterless, so COM activation by ProgId can create the object. It sets
        /// nothing, and the instance is unusable until Init is called.
        /// </summary>
        public MIDIMan()
        {
        }
        /// <summary>
        /// Ties this wrapper to its owner. Calling it again replaces the owner, and later errors
        /// land in the new owner's m_errorLast.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// An engine call that returns an id gives a negative error code on failure: the caller
        /// gets 0 then, and the error stays in m_errorLast.
        /// </summary>
        private int IdResult(int nResult)
        {
            // Worked example: a result of -3 stores (enumErrorCodes)(-3), while a result of 5
            // stores ERR_NOERROR.
            m_djStudio.m_errorLast = nResult < 0 ? (enumErrorCodes)nResult : enumErrorCodes.ERR_NOERROR;
            // A result of exactly 0 passes through as 0 with ERR_NOERROR. A returned 0 alone
            // therefore does not tell success from failure, so callers check m_errorLast.
            return nResult < 0 ? 0 : nResult;
        }

        /// <summary>
        /// The engine writes the text into strValue and returns 0, or an error code and no text.
        /// </summary>
        private string StringResult(int nResult, char[] strValue)
        {
            // The raw code is stored unchanged, so a positive nonzero code is recorded as an error
            // too. IdResult differs, because it clears every non-negative result.
            m_djStudio.m_errorLast = (enumErrorCodes)nResult;
            // Every nonzero code, positive or negative, gives an empty string, so callers check
            // m_errorLast to tell failure from empty text.
            return nResult == 0 ? AudioDjStudioApiObj.BufferToString(strValue) : "";
        }

        /// <summary>
        /// Hidden from COM, so only .NET code sees this overload taking MIDI_KEYBOARD_SETTINGS. COM
        /// clients get the JalteBex.MIDI_KEYBOARD_SETTINGS_DLL overload further down.
        /// </summary>
        [ComVisible(false)]
        public enumErrorCodes KeyboardGraphicalSettingsGet(IntPtr hWndKeyboard, ref MIDI_KEYBOARD_SETTINGS settings)
        {
            // Starts from a fresh instance, so nothing from the caller's settings is sent in; the
            // call only reads values back.
            JalteBex.MIDI_KEYBOARD_SETTINGS_DLL dllSettings = new JalteBex.MIDI_KEYBOARD_SETTINGS_DLL();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardGraphicalSettingsGet(hWndKeyboard, ref dllSettings);
            // On failure this returns before any conversion, leaving every color in settings
            // exactly as the caller passed it.
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            // Each of the nine colors is converted on its own line by IntToColor into the matching
            // field. A new color needs a line here and a matching line in the Set overload below.
            m_djStudio.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            m_djStudio.IntToColor(dllSettings.colorWhiteKeys, ref settings.colorWhiteKeys);
            m_djStudio.IntToColor(dllSettings.colorBlackKeys, ref settings.colorBlackKeys);
            m_djStudio.IntToColor(dllSettings.colorWhiteKeysBorders, ref settings.colorWhiteKeysBorders);
            m_djStudio.IntToColor(dllSettings.colorBlackKeysBorders, ref settings.colorBlackKeysBorders);
            m_djStudio.IntToColor(dllSettings.colorWhiteKeysPressed, ref settings.colorWhiteKeysPressed);
            m_djStudio.IntToColor(dllSettings.colorBlackKeysPressed, ref settings.colorBlackKeysPressed);
            m_djStudio.IntToColor(dllSettings.colorWhiteKeysPressedBorders, ref settings.colorWhiteKeysPressedBorders);
            m_djStudio.IntToColor(dllSettings.colorBlackKeysPressedBorders, ref settings.colorBlackKeysPressedBorders);
            // Reached only after the check above has passed.
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Also hidden from COM. It does the reverse of the Get overload, turning each color into
        /// an int with ColorToInt before anything is sent.
        /// </summary>
        [ComVisible(false)]
        public enumErrorCodes KeyboardGraphicalSettingsSet(IntPtr hWndKeyboard, MIDI_KEYBOARD_SETTINGS settings)
        {
            // Any field of the fresh instance that is not assigned below keeps its default value.
            JalteBex.MIDI_KEYBOARD_SETTINGS_DLL dllSettings = new JalteBex.MIDI_KEYBOARD_SETTINGS_DLL();
            dllSettings.colorBackground = m_djStudio.ColorToInt(settings.colorBackground);
            dllSettings.colorWhiteKeys = m_djStudio.ColorToInt(settings.colorWhiteKeys);
            dllSettings.colorBlackKeys = m_djStudio.ColorToInt(settings.colorBlackKeys);
            dllSettings.colorWhiteKeysBorders = m_djStudio.ColorToInt(settings.colorWhiteKeysBorders);
            dllSettings.colorBlackKeysBorders = m_djStudio.ColorToInt(settings.colorBlackKeysBorders);
            dllSettings.colorWhiteKeysPressed = m_djStudio.ColorToInt(settings.colorWhiteKeysPressed);
            dllSettings.colorBlackKeysPressed = m_djStudio.ColorToInt(settings.colorBlackKeysPressed);
            dllSettings.colorWhiteKeysPressedBorders = m_djStudio.ColorToInt(settings.colorWhiteKeysPressedBorders);
            dllSettings.colorBlackKeysPressedBorders = m_djStudio.ColorToInt(settings.colorBlackKeysPressedBorders);
            // Passing dllSettings by ref selects the JalteBex overload below rather than this
            // method, so there is no recursion. That overload sets m_errorLast.
            return KeyboardGraphicalSettingsSet(hWndKeyboard, ref dllSettings);
        }

        /// <summary>
        /// The player index is converted with GetInternalPlayerIndex before it is forwarded. fBpm
        /// is passed by ref, and its value after a failed call is whatever the call left there.
        /// </summary>
        public enumErrorCodes BpmGet(Int16 nPlayerIndex, ref float fBpm)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiBpmGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fBpm);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// fBpm goes out unchecked; any range rule for tempo lives in MidiBpmSet, not here.
        /// </summary>
        public enumErrorCodes BpmSet(Int16 nPlayerIndex, float fBpm)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiBpmSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fBpm);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nChannels is an Int16 passed by ref, with no bounds applied on this side.
        /// </summary>
        public enumErrorCodes ChannelsGet(Int16 nPlayerIndex, ref Int16 nChannels)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiChannelsGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nChannels);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChannelsSet(Int16 nPlayerIndex, Int16 nChannels)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiChannelsSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannels);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The two flags pass through separately and unchanged, and nothing here ties one to the
        /// other.
        /// </summary>
        public enumErrorCodes DecayModeSet(Int16 nPlayerIndex, bool bLetDecayOnEnd, bool bLetDecayOnSeek)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiDecayModeSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bLetDecayOnEnd, bLetDecayOnSeek);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nMidiEvent is narrowed with (short), so an enum value outside the Int16 range would be
        /// cut to its low 16 bits. The parameters and bSendEventNotif pass unchanged.
        /// </summary>
        public enumErrorCodes EventApply(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel, bool bSendEventNotif)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel, bSendEventNotif);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The event type is narrowed the same way, and notifications are toggled for that one
        /// type.
        /// </summary>
        public enumErrorCodes EventsEnableNotifications(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsEnableNotifications(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, bEnable);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Enumerates the whole of nTrack and writes the number found into nCount. The overload
        /// below narrows the enumeration to a position range.
        /// </summary>
        public enumErrorCodes EventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiEvents nMidiEvent, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsEnum(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTrack, (short)nMidiEvent, ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// fStartPosition and fEndPosition are read in nPositionUnit and sent to
        /// MidiEventsEnumRange instead of MidiEventsEnum. The unit is narrowed to short like the
        /// event type.
        /// </summary>
        public enumErrorCodes EventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiEvents nMidiEvent, double fStartPosition, double fEndPosition, enumMidiPositionUnits nPositionUnit, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsEnumRange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTrack, (short)nMidiEvent, fStartPosition, fEndPosition, (short)nPositionUnit, ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Reads one entry by nEventIndex, with fPosition reported in nPositionUnit. The event type
        /// comes back through the short local because the forwarded call takes a short, and it is
        /// cast to enumMidiEvents afterwards.
        /// </summary>
        public enumErrorCodes EventsEnumItemGet(Int16 nPlayerIndex, int nEventIndex, ref int nMidiChannel, ref enumMidiEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, enumMidiPositionUnits nPositionUnit)
        {
            short nMidiEventValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsEnumItemGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nEventIndex, ref nMidiChannel, ref nMidiEventValue, ref nMidiParam1, ref nMidiParam2, ref fPosition, (short)nPositionUnit);
            // This cast runs whatever the result, so on failure nMidiEvent is still overwritten
            // with the local's value, which starts at 0.
            nMidiEvent = (enumMidiEvents)nMidiEventValue;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Acts on the player's event list, whose entries are added with MidiEventsListItemAdd and
        /// handled by unique id through the EventsListItem methods.
        /// </summary>
        public enumErrorCodes EventsListApply(Int16 nPlayerIndex, bool bSendEventNotif)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsListApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bSendEventNotif);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The count comes back as an int, although positions in this list are addressed with an
        /// Int16 in EventsListItemUniqueIdGet.
        /// </summary>
        public enumErrorCodes EventsListItemCountGet(Int16 nPlayerIndex, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsListItemCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Looks up the entry by nUniqueId, not by position. The event type is read through a short
        /// local and cast back even on failure, as in EventsEnumItemGet.
        /// </summary>
        public enumErrorCodes EventsListItemGet(Int16 nPlayerIndex, int nUniqueId, ref enumMidiEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref Int16 nMidiChannel)
        {
            short nMidiEventValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsListItemGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nMidiEventValue, ref nMidiParam1, ref nMidiParam2, ref nMidiChannel);
            nMidiEvent = (enumMidiEvents)nMidiEventValue;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Replaces all four fields of the entry named by nUniqueId, with the event type narrowed
        /// to short.
        /// </summary>
        public enumErrorCodes EventsListItemModify(Int16 nPlayerIndex, int nUniqueId, enumMidiEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsListItemModify(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, (short)nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes the unique id, not a position.
        /// </summary>
        public enumErrorCodes EventsListItemRemove(Int16 nPlayerIndex, int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsListItemRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Turns an Int16 position into the int unique id that the Get, Modify and Remove methods
        /// take.
        /// </summary>
        public enumErrorCodes EventsListItemUniqueIdGet(Int16 nPlayerIndex, Int16 nIndex, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsListItemUniqueIdGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIndex, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// pBuffer and nBufferLength pass unchanged; this method neither copies nor checks the
        /// memory.
        /// </summary>
        public enumErrorCodes EventsRawApply(Int16 nPlayerIndex, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventsRawApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, bSendEventNotif);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nOptionalKeyNoteValue is forwarded for every event type, and the current value lands in
        /// nCurrValue.
        /// </summary>
        public enumErrorCodes EventValueGet(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, Int16 nOptionalKeyNoteValue, Int16 nMidiChannel, ref int nCurrValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiEventValueGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, nOptionalKeyNoteValue, nMidiChannel, ref nCurrValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Needs no player index, because input devices are not tied to a player here.
        /// </summary>
        public enumErrorCodes InputDevicesCountGet(ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiInputDevicesCountGet(ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Fills nCount from MidiInputDevicesEnum. The info, start and stop methods then take a
        /// device index nIndex that is passed unchanged.
        /// </summary>
        public enumErrorCodes InputDevicesEnum(ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiInputDevicesEnum(ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Device text comes back through StringResult from a 1024-char buffer, and strValue.Length
        /// tells the callee its capacity. The ref ids and flags pass straight through, so on a
        /// nonzero code the string is empty and those values hold whatever the call left.
        /// </summary>
        public string InputDevicesInfoGet(int nIndex, ref int nManufacturerId, ref int nProductId, ref bool bIsEnabled, ref bool bIsStarted)
        {
            System.Char[] strValue = new Char[1024];
            return StringResult(m_djStudio.DJ.MidiInputDevicesInfoGetDotNet(nIndex, ref nManufacturerId, ref nProductId, ref bIsEnabled, ref bIsStarted, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// function and nUserData pass unchanged, and this wrapper keeps no reference of its own to
        /// function.
        /// </summary>
        public enumErrorCodes InputDevicesStart(int nIndex, IntPtr function, int nUserData)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiInputDevicesStart(nIndex, function, nUserData);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Only the player index is converted; the device index nIndex goes through as given.
        /// </summary>
        public enumErrorCodes InputDevicesStartOnPlayer(int nIndex, Int16 nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiInputDevicesStartOnPlayer(nIndex, m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes InputDevicesStop(int nIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiInputDevicesStop(nIndex);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Returns the IntPtr straight from MidiKeyboardCreate and never writes m_errorLast, so
        /// m_errorLast still shows the previous call's outcome. The keyboard methods below address
        /// a keyboard by an IntPtr hWndKeyboard rather than by player.
        /// </summary>
        public IntPtr KeyboardCreate(Int16 nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Int16 nLowNote, Int16 nHighNote, bool bSendEventNotif, enumMidiKeyboardOrientations nOrientation)
        {
            return m_djStudio.DJ.MidiKeyboardCreate(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), hWndParent, nLeft, nTop, nWidth, nHeight, nLowNote, nHighNote, bSendEventNotif, (short)nOrientation);
        }

        /// <summary>
        /// COM-visible form that fills the JalteBex struct directly, with no color conversion.
        /// </summary>
        public enumErrorCodes KeyboardGraphicalSettingsGet(IntPtr hWndKeyboard, ref JalteBex.MIDI_KEYBOARD_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardGraphicalSettingsGet(hWndKeyboard, ref settings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Also serves as the target of the color overload above.
        /// </summary>
        public enumErrorCodes KeyboardGraphicalSettingsSet(IntPtr hWndKeyboard, ref JalteBex.MIDI_KEYBOARD_SETTINGS_DLL settings)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardGraphicalSettingsSet(hWndKeyboard, ref settings);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Position and size are forwarded as four ints, with no checks here.
        /// </summary>
        public enumErrorCodes KeyboardMove(IntPtr hWndKeyboard, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardMove(hWndKeyboard, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nVelocity and bSimulated pass unchanged, and nNote is an int here while the keyboard
        /// ranges use Int16.
        /// </summary>
        public enumErrorCodes KeyboardNote(IntPtr hWndKeyboard, int nNote, int nVelocity, bool bSimulated)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardNote(hWndKeyboard, nNote, nVelocity, bSimulated);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// No order check between nLowNote and nHighNote is made on this side.
        /// </summary>
        public enumErrorCodes KeyboardRangeSet(IntPtr hWndKeyboard, Int16 nLowNote, Int16 nHighNote)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardRangeSet(hWndKeyboard, nLowNote, nHighNote);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes KeyboardRefresh(IntPtr hWndKeyboard)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardRefresh(hWndKeyboard);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// bShow passes unchanged; whether the keyboard is shown or hidden is decided by the
        /// forwarded call.
        /// </summary>
        public enumErrorCodes KeyboardShow(IntPtr hWndKeyboard, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiKeyboardShow(hWndKeyboard, bShow);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The marker type is narrowed to short before notifications for it are toggled.
        /// </summary>
        public enumErrorCodes MarkersEnableNotifications(Int16 nPlayerIndex, enumMidiMarkerNotifications nMarkerType, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiMarkersEnableNotifications(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMarkerType, bEnable);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Writes the marker count for nMarkerType into nCount, to be read item by item with
        /// MarkersEnumItemGet.
        /// </summary>
        public enumErrorCodes MarkersEnum(Int16 nPlayerIndex, enumMidiMarkerNotifications nMarkerType, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiMarkersEnum(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMarkerType, ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Marker text comes back through StringResult, while fPosition (in nPositionUnit) and
        /// nTrack come back by ref.
        /// </summary>
        public string MarkersEnumItemGet(Int16 nPlayerIndex, enumMidiMarkerNotifications nMarkerType, int nMarkerIndex, ref double fPosition, enumMidiPositionUnits nPositionUnit, ref int nTrack)
        {
            System.Char[] strValue = new Char[1024];
            return StringResult(m_djStudio.DJ.MidiMarkersEnumItemGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMarkerType, nMarkerIndex, ref fPosition, (short)nPositionUnit, ref nTrack, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// Returns the new entry's unique id through IdResult, so a failure shows as 0 with the
        /// error in m_errorLast. That id is what the EventsListItem methods take.
        /// </summary>
        public int MidiEventsListItemAdd(Int16 nPlayerIndex, enumMidiEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel)
        {
            return IdResult(m_djStudio.DJ.MidiMidiEventsListItemAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel));
        }

        /// <summary>
        /// fPPQN is a float passed by ref.
        /// </summary>
        public enumErrorCodes PulsesPerQuarterNoteGet(Int16 nPlayerIndex, ref float fPPQN)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiPulsesPerQuarterNoteGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fPPQN);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// bPerformDecay is chosen per seek, separately from the flags set in DecayModeSet.
        /// </summary>
        public enumErrorCodes SeekToPosition(Int16 nPlayerIndex, double fPosition, enumMidiPositionUnits nPositionUnit, bool bPerformDecay)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSeekToPosition(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fPosition, (short)nPositionUnit, bPerformDecay);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The duration is written in whichever nPositionUnit the caller asks for.
        /// </summary>
        public enumErrorCodes SoundDurationGet(Int16 nPlayerIndex, ref double fDuration, enumMidiPositionUnits nPositionUnit)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundDurationGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fDuration, (short)nPositionUnit);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nUniqueId is a sound font id as returned by the SoundFontInit methods.
        /// </summary>
        public enumErrorCodes SoundFontApply(Int16 nPlayerIndex, int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes no player index and fills all three values by ref.
        /// </summary>
        public enumErrorCodes SoundFontDefaultConfigGet(ref int nUniqueId, ref int nPreset, ref int nBank)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontDefaultConfigGet(ref nUniqueId, ref nPreset, ref nBank);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same 1024-char buffer pattern as the other text getters.
        /// </summary>
        public string SoundFontDefaultGet()
        {
            System.Char[] strValue = new Char[1024];
            return StringResult(m_djStudio.DJ.MidiSoundFontDefaultGetDotNet(strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// strPathname is forwarded as given, and null or empty is not checked here.
        /// </summary>
        public enumErrorCodes SoundFontDefaultSet(string strPathname)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontDefaultSet(strPathname);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes the id returned by a SoundFontInit method.
        /// </summary>
        public enumErrorCodes SoundFontFree(int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontFree(nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nInfo is narrowed to short, and the number lands in nValue.
        /// </summary>
        public enumErrorCodes SoundFontInfoNumGet(int nUniqueId, enumMidiSoundFontNumInfo nInfo, ref int nValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontInfoNumGet(nUniqueId, (short)nInfo, ref nValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The text is selected by nInfo and returned through StringResult, so it is empty on any
        /// nonzero code.
        /// </summary>
        public string SoundFontInfoStringGet(int nUniqueId, enumMidiSoundFontStringInfo nInfo)
        {
            System.Char[] strValue = new Char[1024];
            return StringResult(m_djStudio.DJ.MidiSoundFontInfoStringGetDotNet(nUniqueId, (short)nInfo, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// Returns the new sound font id through IdResult. The apply, load, unload, free, volume
        /// and info methods take that id.
        /// </summary>
        public int SoundFontInit(string strPathname)
        {
            return IdResult(m_djStudio.DJ.MidiSoundFontInit(strPathname));
        }

        /// <summary>
        /// pBuffer and nBufferLength pass unchanged, and the result is handled by IdResult as with
        /// the file form.
        /// </summary>
        public int SoundFontInitFromMemory(IntPtr pBuffer, int nBufferLength)
        {
            return IdResult(m_djStudio.DJ.MidiSoundFontInitFromMemory(pBuffer, nBufferLength));
        }

        /// <summary>
        /// All four arguments, including bReserved, are forwarded unchanged, and the id comes back
        /// through IdResult.
        /// </summary>
        public int SoundFontInitFromZip(string strZipPathname, string szPassword, string szEntryName, bool bReserved)
        {
            return IdResult(m_djStudio.DJ.MidiSoundFontInitFromZip(strZipPathname, szPassword, szEntryName, bReserved));
        }

        /// <summary>
        /// Acts on the player's sound font list, which is built with SoundFontListItemAdd and
        /// SoundFontListItemRemove.
        /// </summary>
        public enumErrorCodes SoundFontListApply(Int16 nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontListApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SoundFontListApplyAsDefault(Int16 nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontListApplyAsDefault(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Unlike the event list adds, this returns an error code rather than an id, because the
        /// caller supplies the sound font id. nPreset and nBank are Int16 here but int in
        /// SoundFontLoad.
        /// </summary>
        public enumErrorCodes SoundFontListItemAdd(Int16 nPlayerIndex, int nUniqueId, Int16 nPreset, Int16 nBank)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontListItemAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, nPreset, nBank);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The count is an Int16 here, whereas the event list counts are int.
        /// </summary>
        public enumErrorCodes SoundFontListItemCountGet(Int16 nPlayerIndex, ref Int16 nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontListItemCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Removes by sound font id, not by list position.
        /// </summary>
        public enumErrorCodes SoundFontListItemRemove(Int16 nPlayerIndex, int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontListItemRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Maps an Int16 list position to the sound font id stored there.
        /// </summary>
        public enumErrorCodes SoundFontListItemUniqueIdGet(Int16 nPlayerIndex, Int16 nIndex, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontListItemUniqueIdGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIndex, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes int preset and bank; SoundFontUnload takes the same three values.
        /// </summary>
        public enumErrorCodes SoundFontLoad(int nUniqueId, int nPreset, int nBank)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontLoad(nUniqueId, nPreset, nBank);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The preset text is picked by id, preset and bank, and returned through StringResult.
        /// </summary>
        public string SoundFontPresetDescGet(int nUniqueId, int nPreset, int nBank)
        {
            System.Char[] strValue = new Char[1024];
            return StringResult(m_djStudio.DJ.MidiSoundFontPresetDescGetDotNet(nUniqueId, nPreset, nBank, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// Writes into nCount the number of sound fonts found in the player's stream, read one by
        /// one with SoundFontsInStreamItemGet.
        /// </summary>
        public enumErrorCodes SoundFontsInStreamEnum(Int16 nPlayerIndex, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontsInStreamEnum(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes an int index, but returns preset and bank as Int16.
        /// </summary>
        public enumErrorCodes SoundFontsInStreamItemGet(Int16 nPlayerIndex, int nFontIndex, ref int nUniqueId, ref Int16 nPreset, ref Int16 nBank)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontsInStreamItemGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFontIndex, ref nUniqueId, ref nPreset, ref nBank);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SoundFontUnload(int nUniqueId, int nPreset, int nBank)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontUnload(nUniqueId, nPreset, nBank);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The volume is a float keyed by sound font id, not by player.
        /// </summary>
        public enumErrorCodes SoundFontVolumeGet(int nUniqueId, ref float fValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontVolumeGet(nUniqueId, ref fValue);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SoundFontVolumeSet(int nUniqueId, float fValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundFontVolumeSet(nUniqueId, fValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The position is written in whichever nPositionUnit the caller asks for.
        /// </summary>
        public enumErrorCodes SoundPositionGet(Int16 nPlayerIndex, ref double fPosition, enumMidiPositionUnits nPositionUnit)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiSoundPositionGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fPosition, (short)nPositionUnit);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The Stream methods mirror the event methods above but take enumMidiStreamEvents and go
        /// to the MidiStream-prefixed calls. Narrowing to short applies the same way.
        /// </summary>
        public enumErrorCodes StreamEventApply(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel, bool bSendEventNotif)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel, bSendEventNotif);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamEventsEnableNotifications(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsEnableNotifications(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, bEnable);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Whole-track form; the overload below limits the enumeration to a range and calls
        /// MidiStreamEventsEnumRange.
        /// </summary>
        public enumErrorCodes StreamEventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiStreamEvents nMidiEvent, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsEnum(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTrack, (short)nMidiEvent, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamEventsEnum(Int16 nPlayerIndex, Int16 nTrack, enumMidiStreamEvents nMidiEvent, double fStartPosition, double fEndPosition, enumMidiPositionUnits nPositionUnit, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsEnumRange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTrack, (short)nMidiEvent, fStartPosition, fEndPosition, (short)nPositionUnit, ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The event type is read through a short local and cast to enumMidiStreamEvents even on
        /// failure, when it keeps the local's starting 0.
        /// </summary>
        public enumErrorCodes StreamEventsEnumItemGet(Int16 nPlayerIndex, int nEventIndex, ref int nMidiChannel, ref enumMidiStreamEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref double fPosition, enumMidiPositionUnits nPositionUnit)
        {
            short nMidiEventValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsEnumItemGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nEventIndex, ref nMidiChannel, ref nMidiEventValue, ref nMidiParam1, ref nMidiParam2, ref fPosition, (short)nPositionUnit);
            nMidiEvent = (enumMidiStreamEvents)nMidiEventValue;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamEventsListApply(Int16 nPlayerIndex, bool bSendEventNotif)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsListApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bSendEventNotif);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Returns the stream list entry's unique id through IdResult, so a failure shows as 0.
        /// </summary>
        public int StreamEventsListItemAdd(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel)
        {
            return IdResult(m_djStudio.DJ.MidiStreamEventsListItemAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel));
        }

        public enumErrorCodes StreamEventsListItemCountGet(Int16 nPlayerIndex, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsListItemCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Looks up by unique id and reads the event type back through a short local, as in
        /// EventsListItemGet.
        /// </summary>
        public enumErrorCodes StreamEventsListItemGet(Int16 nPlayerIndex, int nUniqueId, ref enumMidiStreamEvents nMidiEvent, ref int nMidiParam1, ref int nMidiParam2, ref Int16 nMidiChannel)
        {
            short nMidiEventValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsListItemGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nMidiEventValue, ref nMidiParam1, ref nMidiParam2, ref nMidiChannel);
            nMidiEvent = (enumMidiStreamEvents)nMidiEventValue;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamEventsListItemModify(Int16 nPlayerIndex, int nUniqueId, enumMidiStreamEvents nMidiEvent, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsListItemModify(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, (short)nMidiEvent, nMidiParam1, nMidiParam2, nMidiChannel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamEventsListItemRemove(Int16 nPlayerIndex, int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsListItemRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamEventsListItemUniqueIdGet(Int16 nPlayerIndex, Int16 nIndex, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsListItemUniqueIdGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIndex, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The buffer pointer and length pass unchanged, as in EventsRawApply.
        /// </summary>
        public enumErrorCodes StreamEventsRawApply(Int16 nPlayerIndex, IntPtr pBuffer, int nBufferLength, bool bSendEventNotif)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventsRawApply(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, bSendEventNotif);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamEventValueGet(Int16 nPlayerIndex, enumMidiStreamEvents nMidiEvent, Int16 nOptionalKeyNoteValue, Int16 nMidiChannel, ref int nCurrValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamEventValueGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMidiEvent, nOptionalKeyNoteValue, nMidiChannel, ref nCurrValue);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamPreloadSamples(Int16 nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamPreloadSamples(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Frequency, channel count, mono flag and bits per sample all pass unchanged, with no
        /// checks on this side.
        /// </summary>
        public enumErrorCodes StreamStart(Int16 nPlayerIndex, int nFrequency, Int16 nMidiChannels, bool bMono, Int16 nBitsPerSample)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamStart(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFrequency, nMidiChannels, bMono, nBitsPerSample);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamStop(Int16 nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiStreamStop(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// fPercentage is passed by ref, and TempoPercSet sends the float out unchecked.
        /// </summary>
        public enumErrorCodes TempoPercGet(Int16 nPlayerIndex, ref float fPercentage)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTempoPercGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fPercentage);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes TempoPercSet(Int16 nPlayerIndex, float fPercentage)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTempoPercSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fPercentage);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The track count comes back as an Int16.
        /// </summary>
        public enumErrorCodes TrackCountGet(Int16 nPlayerIndex, ref Int16 nTracks)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTrackCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nTracks);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Enumeration takes nTrack, but TrackTagsItemGet below takes only nItemIndex with no
        /// track.
        /// </summary>
        public enumErrorCodes TrackTagsEnum(Int16 nPlayerIndex, Int16 nTrack, ref Int16 nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTrackTagsEnum(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTrack, ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Tag text comes back through StringResult from a 1024-char buffer.
        /// </summary>
        public string TrackTagsItemGet(Int16 nPlayerIndex, Int16 nItemIndex)
        {
            System.Char[] strValue = new Char[1024];
            return StringResult(m_djStudio.DJ.MidiTrackTagsItemGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemIndex, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// The volume is per track within the player, with the track index passed unchanged.
        /// </summary>
        public enumErrorCodes TrackVolumeGet(Int16 nPlayerIndex, Int16 nTrack, ref float fTrackVolume)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTrackVolumeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTrack, ref fTrackVolume);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes TrackVolumeSet(Int16 nPlayerIndex, Int16 nTrack, float fTrackVolume)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTrackVolumeSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTrack, fTrackVolume);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nTriggerID is picked by the caller. TriggerSetPos moves a trigger by that same id, with
        /// positions read in nPositionUnit.
        /// </summary>
        public enumErrorCodes TriggerAdd(Int16 nPlayerIndex, Int16 nTriggerID, double fPosition, enumMidiPositionUnits nPositionUnit)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTriggerAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTriggerID, fPosition, (short)nPositionUnit);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes TriggerSetPos(Int16 nPlayerIndex, Int16 nTriggerID, double fPosition, enumMidiPositionUnits nPositionUnit)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiTriggerSetPos(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nTriggerID, fPosition, (short)nPositionUnit);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The default voice count needs no player, while VoicesGet and VoicesSet act on a single
        /// player.
        /// </summary>
        public enumErrorCodes VoicesDefaultGet(ref Int16 nVoices)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiVoicesDefaultGet(ref nVoices);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VoicesDefaultSet(Int16 nVoices)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiVoicesDefaultSet(nVoices);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VoicesGet(Int16 nPlayerIndex, ref Int16 nVoices)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiVoicesGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nVoices);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VoicesSet(Int16 nPlayerIndex, Int16 nVoices)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MidiVoicesSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nVoices);
            return m_djStudio.m_errorLast;
        }
    }
}
