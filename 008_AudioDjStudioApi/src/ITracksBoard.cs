/*
 * Defines the COM contract for a multitrack editing board: a window placed under a host handle
 * that holds tracks of timed items (sound files, raw audio, speech) with volume points, fades,
 * amplitude, mute and lock states, plus vertical marker lines and status icons. Most calls report
 * their outcome as an enumErrorCodes value and pass results back through ref parameters, so
 * callers check the code before trusting those outputs. Items, vertical lines and icons are
 * addressed by unique ids, and volume points by an item id plus an index. Count-and-lookup pairs
 * turn positions into ids for enumeration, and times are int milliseconds throughout.
 */
using System;
using System.Runtime.InteropServices;
using AudioDjStudioApi;

namespace AudioDjStudioApi
{
    /// <summary>
    /// Dual binding lets COM clients call either through the vtable or by name through IDispatch.
    /// Vtable callers depend on this GUID and on the declaration order of the members below, so
    /// inserting, removing or reordering members, or changing the GUID, breaks clients that are
    /// already built.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("BA75F59A-6F77-4a03-A1A5-4D576F609211")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    interface ITracksBoard
    {
        /// <summary>
        /// Create is the only member here that takes a player index and a parent window handle, and
        /// no later call names a board. The instance is therefore tied to that player and host
        /// window from this call on, with nTracks and nInitialDurationMs giving its starting
        /// layout.
        /// </summary>
        enumErrorCodes Create(short nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int nInitialDurationMs, int nTracks, System.Drawing.Color colorParentBackColor);
        enumErrorCodes CurrentDurationGet(ref int nDurationMs);
        enumErrorCodes Destroy();
        enumErrorCodes DisplayRangeGet(ref int nBeginPosInMs, ref int nEndPosInMs);
        enumErrorCodes DisplayRangeSet(int nBeginPosInMs, int nEndPosInMs);
        /// <summary>
        /// Both widths come back together, so the scale can be derived: 60000 ms shown across 1200
        /// pixels gives 50 ms per pixel.
        /// </summary>
        enumErrorCodes DisplayWidthGet(ref int nWidthInMs, ref int nWidthInPixels);
        /// <summary>
        /// Frequency and channel count for the output come from the caller, not from the items on
        /// the board.
        /// </summary>
        enumErrorCodes ExportToFile(int nFrequency, int nChannels, string strPathname);
        enumErrorCodes FreeMemory();
        /// <summary>
        /// nFirstId and nSecondId qualify the rectangle kind chosen by nIdRectangle.
        /// MouseActionRectangleGet goes the other way, from a pixel to a rectangle kind, track,
        /// item and volume point.
        /// </summary>
        enumErrorCodes RectangleGet(enumTracksBoardRectangles nIdRectangle, int nFirstId, int nSecondId, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight);
        enumErrorCodes ItemAmplitudeGet(int nUniqueId, ref System.Single fAmplitude);
        /// <summary>
        /// Setters that take bAutoRefresh leave the redraw to the caller's choice, and Refresh is
        /// the standalone call for it.
        /// </summary>
        enumErrorCodes ItemAmplitudeSet(int nUniqueId, System.Single fAmplitude, bool bAutoRefresh);
        enumErrorCodes ItemAttachAllInTrack(int nTrack);
        enumErrorCodes ItemAttachToPrevious(int nUniqueId);
        enumErrorCodes ItemAttachToNext(int nUniqueId);
        /// <summary>
        /// nTotalClones sets how many copies are made, and the three flags pick which of the
        /// source's volume points, amplitude and fading the copies share.
        /// </summary>
        enumErrorCodes ItemClone(int nUniqueId, int nTotalClones, bool bSameVolumePoints, bool bSameAmplitude, bool bSameFading);
        enumErrorCodes ItemCompose(int nUniqueId);
        enumErrorCodes ItemDurationStretch(int nUniqueId, int nNewDurationMs);
        /// <summary>
        /// The loaded length and the original length come back separately, so a caller can compare
        /// them after ItemSoundFileLoadRangeSet or ItemDurationStretch.
        /// </summary>
        enumErrorCodes ItemDurationGet(int nUniqueId, ref int nLoadedDurationMs, ref int nOriginalDurationMs);
        /// <summary>
        /// The name itself is returned instead of an enumErrorCodes status, unlike the setter
        /// beside it.
        /// </summary>
        string ItemFriendlyNameGet(int nUniqueId);
        enumErrorCodes ItemFriendlyNameSet(int nUniqueId, string strFriendlyName);
        /// <summary>
        /// This maps an id to its position, and ItemUniqueIdGet maps a position back to an id.
        /// </summary>
        enumErrorCodes ItemIndexGet(int nUniqueId, ref int nIndex);
        enumErrorCodes ItemOffsetGet(int nUniqueId, ref int nOffsetMs);
        enumErrorCodes ItemOffsetSet(int nUniqueId, int nOffsetMs);
        enumErrorCodes ItemRemove(int nUniqueId);
        enumErrorCodes ItemsCountGet(ref int nItems);
        enumErrorCodes ItemSelect(int nUniqueId);
        /// <summary>
        /// The new item's id comes back through nUniqueId and is the handle every Item* call uses.
        /// nOffsetMs places the item on the track, while the start and end positions choose the
        /// part of the source to load.
        /// </summary>
        enumErrorCodes ItemSoundFileAdd(string strFriendlyName, int nTrack, string strPathname, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);
        enumErrorCodes ItemSoundFileLoadRangeGet(int nUniqueId, ref int nStartPositionMs, ref int nEndPositionMs);
        enumErrorCodes ItemSoundFileLoadRangeSet(int nUniqueId, int nStartPositionMs, int nEndPositionMs, bool bAutoRefresh);
        /// <summary>
        /// Raw audio carries no header, so the sample encoding, byte order, frequency and channel
        /// count must all be supplied here.
        /// </summary>
        enumErrorCodes ItemSoundFileRawAdd(string strFriendlyName, int nTrack, string strPathname, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId);
        string ItemSoundFileTempPathGet(int nUniqueId);
        enumErrorCodes ItemSpeechFileSet(int nUniqueId, string strPathname);
        enumErrorCodes ItemSpeechFromFileAdd(string strFriendlyName, int nTrack, string strPathname, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId);
        enumErrorCodes ItemSpeechFromStringAdd(string strFriendlyName, int nTrack, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId);
        enumErrorCodes ItemSpeechStringSet(int nUniqueId, string strTextToSpeech);
        /// <summary>
        /// bIsFile tells whether the returned text is a pathname, as set by ItemSpeechFileSet, or
        /// the text to speak, as set by ItemSpeechStringSet.
        /// </summary>
        string ItemSpeechTextGet(int nUniqueId, ref bool bIsFile);
        enumErrorCodes ItemSpeechVoiceGet(int nUniqueId, ref int nVoice);
        enumErrorCodes ItemSpeechVoiceSet(int nUniqueId, int nVoice);
        enumErrorCodes ItemSplit(int nUniqueId, int nPositionMs);
        enumErrorCodes ItemTrackGet(int nUniqueId, ref int nTrack);
        enumErrorCodes ItemTrackSet(int nUniqueId, int nTrack);
        enumErrorCodes ItemTypeGet(int nUniqueId, ref enumTracksBoardItemTypes nType);
        /// <summary>
        /// Passing each position up to the count from ItemsCountGet enumerates every item's id.
        /// </summary>
        enumErrorCodes ItemUniqueIdGet(int nItem, ref int nUniqueId);
        enumErrorCodes ItemVolumeFadingGet(int nUniqueId, bool bFadeIn, ref int nFadeLengthMs, ref enumVolumeCurves nCurveType, ref int nLeftX, ref int nLeftY, ref int nRightX, ref int nRightY);
        enumErrorCodes ItemVolumeFadingRemove(int nUniqueId, bool bFadeIn, bool bAutoRefresh);
        /// <summary>
        /// The Set form takes the curve shape from nDesignerUniqueId, while SetEx takes explicit
        /// left and right control points, which are the same four int values that
        /// ItemVolumeFadingGet returns.
        /// </summary>
        enumErrorCodes ItemVolumeFadingSet(int nUniqueId, bool bFadeIn, int nFadeLengthMs, enumVolumeCurves nCurveType, int nDesignerUniqueId, bool bAutoRefresh);
        enumErrorCodes ItemVolumeFadingSetEx(int nUniqueId, bool bFadeIn, int nFadeLengthMs, enumVolumeCurves nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY, bool bAutoRefresh);
        /// <summary>
        /// No index comes back for the new point, so a caller finds it through
        /// ItemVolumePointCountGet and ItemVolumePointPositionGet.
        /// </summary>
        enumErrorCodes ItemVolumePointAdd(int nUniqueId, int nPositionMs, System.Single fAmplitude, string strFriendlyName);
        enumErrorCodes ItemVolumePointAmplitudeGet(int nUniqueId, int nIndex, ref System.Single fAmplitude);
        enumErrorCodes ItemVolumePointAmplitudeSet(int nUniqueId, int nIndex, System.Single fAmplitude, bool bAutoRefresh);
        enumErrorCodes ItemVolumePointCountGet(int nUniqueId, ref int nCount);
        string ItemVolumePointFriendlyNameGet(int nUniqueId, int nIndex);
        enumErrorCodes ItemVolumePointFriendlyNameSet(int nUniqueId, int nIndex, string strFriendlyName);
        enumErrorCodes ItemVolumePointPositionGet(int nUniqueId, int nIndex, ref int nPositionMs);
        enumErrorCodes ItemVolumePointPositionSet(int nUniqueId, int nIndex, int nPositionMs, bool bAutoRefresh);
        enumErrorCodes ItemVolumePointRemove(int nUniqueId, int nIndex);
        enumErrorCodes ItemVolumePointsApply(int nUniqueId);
        enumErrorCodes ItemVolumePointSelectedGet(int nUniqueId, ref int nIndex);
        enumErrorCodes Load(string strPathname);
        /// <summary>
        /// Hit-tests the pixel at xPos, yPos, filling the track, item id and volume point index for
        /// whatever lies there.
        /// </summary>
        enumErrorCodes MouseActionRectangleGet(int xPos, int yPos, ref enumTracksBoardRectangles nRectangle, ref int nTrack, ref int nItemUniqueId, ref int nItemVolumePointIndex);
        enumErrorCodes Move(int nLeft, int nTop, int nWidth, int nHeight);
        enumErrorCodes PlayHeadLineWidthSet(int nWidthInPixels);
        enumErrorCodes PlayHeadPositionGet(ref bool bPlayHeadAvailable, ref int nPosInMs);
        /// <summary>
        /// The availability flag travels with the position, so both are set in one call.
        /// </summary>
        enumErrorCodes PlayHeadPositionSet(bool bPlayHeadAvailable, int nPosInMs);
        enumErrorCodes Refresh();
        void RemoveInitialEmptySpace();
        void RemoveFinalUnusedSpace();
        enumErrorCodes Save(string strPathname);
        enumErrorCodes Scroll(bool bHorizontal, int nAmount);
        enumErrorCodes SetBackPictureFromFile(string strPathname, enumBitmapModes nMode);
        enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap, enumBitmapModes nMode);
        /// <summary>
        /// Each settings group follows the same pattern: Get fills a struct passed by ref and Set
        /// takes it by value. For rulers and items, the font travels as a separate parameter beside
        /// the struct.
        /// </summary>
        enumErrorCodes SettingsGeneralGet(ref TRACKSBOARD_GENERAL_SETTINGS settings);
        enumErrorCodes SettingsGeneralSet(TRACKSBOARD_GENERAL_SETTINGS settings);
        enumErrorCodes SettingsLoad(string strPathname);
        enumErrorCodes SettingsLoadFromMemory(System.IO.MemoryStream ms);
        enumErrorCodes SettingsRulersGet(ref TRACKSBOARD_RULERS_SETTINGS settings, ref System.Drawing.Font fontText);
        enumErrorCodes SettingsRulersSet(TRACKSBOARD_RULERS_SETTINGS settings, System.Drawing.Font fontText);
        /// <summary>
        /// Ruler time labels are shaped by these parameters: whether hours show, how many
        /// millisecond digits appear, the two separator strings and whether zeroes are removed.
        /// </summary>
        enumErrorCodes SettingsRulersTimeFormatSet(bool bShowHour, int nNumberOfMsDigits, string strHourSeparator, string strMsSeparator, bool bRemoveZeroes);
        enumErrorCodes SettingsSave(string strPathname);
        enumErrorCodes SettingsScrollbarsGet(ref TRACKSBOARD_SCROLLBARS_SETTINGS settings);
        enumErrorCodes SettingsScrollbarsSet(TRACKSBOARD_SCROLLBARS_SETTINGS settings);
        enumErrorCodes SettingsWaveGet(ref TRACKSBOARD_WAVEFORM_SETTINGS settings);
        enumErrorCodes SettingsWaveSet(TRACKSBOARD_WAVEFORM_SETTINGS settings);
        enumErrorCodes SettingsItemGet(ref TRACKSBOARD_ITEM_SETTINGS settings, ref System.Drawing.Font fontText);
        enumErrorCodes SettingsItemSet(TRACKSBOARD_ITEM_SETTINGS settings, System.Drawing.Font fontText);
        enumErrorCodes SetTrackerCursors(enumTrackerCursorModes nCursorMode, IntPtr hCursorResize, IntPtr hCursorPan);
        enumErrorCodes Show(bool bShow);
        /// <summary>
        /// Tracks are addressed by index, unlike items, so adding or removing one can shift the
        /// indexes that later track calls use.
        /// </summary>
        enumErrorCodes TrackAdd(int nIndex);
        enumErrorCodes TrackDurationGet(int nTrack, ref int nDurationMs);
        enumErrorCodes TrackRemove(int nIndex);
        enumErrorCodes TracksCountGet(ref int nTracks);
        enumErrorCodes ViewModeGet(ref enumTracksBoardViewModes nMode);
        enumErrorCodes ViewModeSet(enumTracksBoardViewModes nMode);
        enumErrorCodes ZoomIn(bool bHorizontal);
        enumErrorCodes ZoomOut(bool bHorizontal);
        enumErrorCodes ZoomToFullSound();

        enumErrorCodes ItemMuteStateGet(int nUniqueId, ref bool bIsMuted);
        enumErrorCodes ItemMuteStateSet(int nUniqueId, bool bMuted);
        enumErrorCodes TrackMuteStateGet(int nTrack, ref bool bIsMuted);
        /// <summary>
        /// Mute and lock states exist both per track and per item, each with its own getter and
        /// setter.
        /// </summary>
        enumErrorCodes TrackMuteStateSet(int nTrack, bool bMuted);
        enumErrorCodes TrackLockStateGet(int nTrack, ref bool bIsLocked);
        enumErrorCodes TrackLockStateSet(int nTrack, bool bLocked);
        enumErrorCodes ItemLockStateGet(int nUniqueId, ref bool bIsLocked);
        enumErrorCodes ItemLockStateSet(int nUniqueId, bool bLocked);
        enumErrorCodes ItemSpeakerGet(int nUniqueId, ref enumSpeakers nSpeaker);
        enumErrorCodes ItemSpeakerSet(int nUniqueId, enumSpeakers nSpeaker);
        enumErrorCodes SpeakersNumGet(ref int nSpeakers);
        enumErrorCodes SpeakersNumSet(int nSpeakers);
        /// <summary>
        /// Curve control points are short here but int in ItemVolumeFadingGet, so callers need
        /// variables of different widths for the two.
        /// </summary>
        enumErrorCodes ItemVolumePointCurveGet(int nUniqueId, int nIndex, ref enumVolumeCurves nCurveType, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY);
        enumErrorCodes ItemVolumePointCurveSet(int nUniqueId, int nIndex, enumVolumeCurves nCurveType, int nDesignerUniqueId, bool bAutoRefresh);
        enumErrorCodes ItemVolumePointCurveSetEx(int nUniqueId, int nIndex, enumVolumeCurves nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY, bool bAutoRefresh);
        enumErrorCodes ItemWaveColorsGet(int nUniqueId, ref System.Drawing.Color colorWaveLineCenter, ref System.Drawing.Color colorWaveLinePeak, ref System.Drawing.Color colorVolumePointsLine, ref System.Drawing.Color colorVolumePoints, ref System.Drawing.Color colorVolumePointsSelected, ref System.Drawing.Color colorAmplitudeLine);
        enumErrorCodes ItemWaveColorsSet(int nUniqueId, System.Drawing.Color colorWaveLineCenter, System.Drawing.Color colorWaveLinePeak, System.Drawing.Color colorVolumePointsLine, System.Drawing.Color colorVolumePoints, System.Drawing.Color colorVolumePointsSelected, System.Drawing.Color colorAmplitudeLine);

        /// <summary>
        /// The flag returns through a ref parameter, with no status, and a caller can check it
        /// before calling ItemSoundFileFromClipboardPaste.
        /// </summary>
        void ClipboardDataAvailable(ref bool bDataAvailable);
        enumErrorCodes ItemSoundFileFromClipboardPaste(int nTrack, int nOffsetMs);

        enumErrorCodes ItemPositionLockStateGet(int nUniqueId, ref bool bIsLocked);
        enumErrorCodes ItemPositionLockStateSet(int nUniqueId, bool bLocked);

        /// <summary>
        /// Each icon has two states, each with an image and a text. The three Add forms differ only
        /// in the image source (handles, byte buffers with explicit lengths, or file paths), and
        /// the new id returns through the first parameter.
        /// </summary>
        enumErrorCodes ControlIconAdd(ref int nUniqueId, IntPtr hIconStatus1, string strTextStatus1, IntPtr hIconStatus2, string strTextStatus2, int nReserved);
        enumErrorCodes ControlIconAddFromMemory(ref int nUniqueId, Byte[] pBufferStatus1, int nBufferLenStatus1, string strTextStatus1, Byte[] pBufferStatus2, int nBufferLenStatus2, string strTextStatus2, int nReserved);
        enumErrorCodes ControlIconAddFromFile(ref int nUniqueId, string strFileStatus1, string strTextStatus1, string strFileStatus2, string strTextStatus2, int nReserved);
        enumErrorCodes ControlIconsAlignmentSet(bool bCenterHorizontally, bool bCenterVertically);

        /// <summary>
        /// The new line's id comes back through nUniqueID. VerticalLinesCountGet and
        /// VerticalLineUniqueIdGet enumerate the lines the same way items are enumerated.
        /// </summary>
        enumErrorCodes VerticalLineAdd(string strFriendlyName, string strDescription, int nPositionInMs, WANALYZER_VERTICAL_LINE settings, ref int nUniqueID);
        enumErrorCodes VerticalLineParamsSet(int nUniqueID, WANALYZER_VERTICAL_LINE settings);
        enumErrorCodes VerticalLineParamsGet(int nUniqueID, ref WANALYZER_VERTICAL_LINE settings);
        enumErrorCodes VerticalLineRemove(int nUniqueID);
        enumErrorCodes VerticalLinePositionSet(int nUniqueID, int nPosInMs);
        enumErrorCodes VerticalLinePositionGet(int nUniqueID, ref int nPosInMs);
        enumErrorCodes VerticalLinesMouseMoveEnable(bool bEnable);
        enumErrorCodes VerticalLinesCountGet(ref int nCount);
        enumErrorCodes VerticalLineUniqueIdGet(int nIndex, ref int nUniqueId);
        enumErrorCodes VerticalLinesShow(bool bShow);
        string VerticalLineDescriptionGet(int nUniqueId);
        enumErrorCodes VerticalLineDescriptionSet(int nUniqueId, string strDescription);
        string VerticalLineNameGet(int nUniqueId);
        enumErrorCodes VerticalLineNameSet(int nUniqueId, string strFriendlyName);
        enumErrorCodes ItemOffsetMove(int nUniqueId, int nOffsetMs);
        enumErrorCodes ItemSelectedGet(ref int nUniqueId);
    }
}
