/*
 * Declares the COM-facing contract for video playback. Apart from a handful of global queries,
 * every method names its target player by an Int16 index. Most calls return an enumErrorCodes
 * status and hand data back through ref parameters. The groups cover creating and closing a player
 * against a window handle, loading from a file or a memory buffer, transport and seeking, routing
 * DirectShow audio, pulling the audio track out, adjusting the picture, grabbing frames,
 * fullscreen monitors, on-screen display items and the filter graph. Secondary windows, OSD items
 * and mixers are addressed by Int32 unique IDs, which are layered on top of the player index.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;

namespace AudioDjStudioApi
{
    /// <summary>
    /// The Guid is the interface identity that COM clients bind to. Because the interface is
    /// ComVisible, its member order also fixes the vtable slots those clients call through.
    /// Changing the Guid, or inserting, removing or reordering members, breaks clients that were
    /// compiled against it.
    /// </summary>
    [ComVisible(true)]
    [Guid("67F5F6BF-DD86-45B0-B5D9-EF1384ED65DA")]
    public interface IVideoPlayer
    {
		#region player state & info
		/// <summary>
		/// Takes only a player index and returns a status. It is one of the few state calls here
		/// that changes the player rather than reading it.
		/// </summary>
		enumErrorCodes ForceWideScreen(Int16 nPlayerIndex);
		/// <summary>
		/// This method, IsDirectShowAvail and DisableVMR7 take no player index, so each one acts
		/// for all players rather than for a single one.
		/// </summary>
		void EnableDsErrorMessages(bool bEnable);
		bool IsDirectShowAvail();
		/// <summary>
		/// fDuration is passed by ref, so C# requires the caller's variable to be definitely
		/// assigned before the call. The value comes back in that same variable alongside the
		/// status code.
		/// </summary>
		enumErrorCodes DurationGet(Int16 nPlayerIndex, ref Double fDuration, bool bKeepCountOfRateChange);
		enumErrorCodes FramesNumberGet(Int16 nPlayerIndex, ref Int32 nFrames);
		enumErrorCodes FramesAverageRateGet(Int16 nPlayerIndex, ref Single fAverageRate);
		/// <summary>
		/// Position comes back as a Double, while Seek, PlayRange and PlayRangeWithLoop take Int32
		/// positions. A value read here needs an explicit cast before it can be passed to those
		/// methods.
		/// </summary>
		enumErrorCodes PositionGet(Int16 nPlayerIndex, ref Double fPosition, bool bKeepCountOfRateChange);
		bool IsSeekable(Int16 nPlayerIndex);
		/// <summary>
		/// Native size and aspect ratio come back as separate ref pairs. For example, a 1920 by
		/// 1080 frame with a 16 by 9 aspect fills four distinct variables across the two calls.
		/// </summary>
		enumErrorCodes GetNativeSize(Int16 nPlayerIndex, ref Int32 nWidth, ref Int32 nHeight);
		enumErrorCodes GetAspectRatio(Int16 nPlayerIndex, ref Int32 nAspectX, ref Int32 nAspectY);
		bool IsVideoStreamAvailable(Int16 nPlayerIndex);
		bool IsAudioStreamAvailable(Int16 nPlayerIndex);
		string CodecVideoDescGet(Int16 nPlayerIndex);
		string CodecAudioDescGet(Int16 nPlayerIndex);
		bool VideoTransformIsAvailable(Int16 nPlayerIndex);
		#endregion
		#region create & destroy
		/// <summary>
		/// Create and CreateEx differ only in nUniqueID. That same Int32 ID type is taken by
		/// MoveEx, ShowEx, ScreenshotSaveToFile and the VideoWindow methods to single out one
		/// window of a player.
		/// </summary>
		enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight);
		enumErrorCodes CreateEx(Int16 nPlayerIndex,int nUniqueID, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight);
		enumErrorCodes Close(Int16 nPlayerIndex);
		#endregion
		#region clip load
		/// <summary>
		/// The twelve loaders form a grid. The source is either a file name or a buffer pointer
		/// with a length and enumMemoryMediaFormats. The variant is plain, ForTempoChange or ForEax
		/// (spelled ForEAX for the memory ones). Each of these comes with and without Sync in its
		/// name.
		/// </summary>
		enumErrorCodes Load(Int16 nPlayerIndex, String strFilename);
		enumErrorCodes LoadForTempoChange(Int16 nPlayerIndex, String strFilename);
		enumErrorCodes LoadForEax(Int16 nPlayerIndex, String strFilename);
		enumErrorCodes LoadSync(Int16 nPlayerIndex, String strFilename);
		enumErrorCodes LoadSyncForTempoChange(Int16 nPlayerIndex, String strFilename);
		enumErrorCodes LoadSyncForEax(Int16 nPlayerIndex, String strFilename);
		/// <summary>
		/// pBuffer is a raw address. If it points into a managed array, that array must be pinned
		/// (for example with fixed or GCHandle) while it is read. nBufferLength is an int, which
		/// caps one buffer at int.MaxValue bytes.
		/// </summary>
		enumErrorCodes LoadFromMemory(Int16 nPlayerIndex,IntPtr pBuffer, int nBufferLength,enumMemoryMediaFormats nMediaFormat);
		enumErrorCodes LoadFromMemoryForTempoChange(Int16 nPlayerIndex,IntPtr pBuffer, int nBufferLength,enumMemoryMediaFormats nMediaFormat);
		enumErrorCodes LoadFromMemoryForEAX(Int16 nPlayerIndex,IntPtr pBuffer, int nBufferLength,enumMemoryMediaFormats nMediaFormat);
		enumErrorCodes LoadFromMemorySync(Int16 nPlayerIndex,IntPtr pBuffer, int nBufferLength,enumMemoryMediaFormats nMediaFormat);
		enumErrorCodes LoadFromMemorySyncForTempoChange(Int16 nPlayerIndex,IntPtr pBuffer, int nBufferLength,enumMemoryMediaFormats nMediaFormat);
		enumErrorCodes LoadFromMemorySyncForEAX(Int16 nPlayerIndex,IntPtr pBuffer, int nBufferLength,enumMemoryMediaFormats nMediaFormat);
		#endregion
		#region play control & load - double buffering
		enumErrorCodes Play(Int16 nPlayerIndex);
		/// <summary>
		/// PlayRangeWithLoop extends this signature with an Int32 loop count. PlayDisableLoop takes
		/// only the player index, so it carries no range of its own.
		/// </summary>
		enumErrorCodes PlayRange(Int16 nPlayerIndex, Int32 nFromPosition, Int32 nToPosition);
		enumErrorCodes PlayRangeWithLoop(Int16 nPlayerIndex, Int32 nFromPosition, Int32 nToPosition, Int32 nLoopCount);
		enumErrorCodes PlayDisableLoop(Int16 nPlayerIndex);
		enumErrorCodes Stop(Int16 nPlayerIndex);
		enumErrorCodes Pause(Int16 nPlayerIndex);
		enumErrorCodes Resume(Int16 nPlayerIndex);
		enumErrorCodes Rewind(Int16 nPlayerIndex);
		enumErrorCodes Forward(Int16 nPlayerIndex);
		/// <summary>
		/// Seek takes a position, SeekToFrame takes a frame number, and the previous and next steps
		/// take no argument at all. FramesNumberGet reports how many frames there are as an Int32.
		/// </summary>
		enumErrorCodes Seek(Int16 nPlayerIndex, Int32 nPosition);
		enumErrorCodes SeekToFrame(Int16 nPlayerIndex, Int32 nFrame);
		enumErrorCodes SeekToPreviousFrame(Int16 nPlayerIndex);
		enumErrorCodes SeekToNextFrame(Int16 nPlayerIndex);
		#endregion
		#region video window control
		/// <summary>
		/// MoveEx and ShowEx add an nUniqueID to Move and Show. Their parameter lists match
		/// VideoWindowMove and VideoWindowShow exactly.
		/// </summary>
		enumErrorCodes Move(Int16 nPlayerIndex, int nLeft, int nTop, int nWidth, int nHeight);
		enumErrorCodes MoveEx(Int16 nPlayerIndex,int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight);
		enumErrorCodes Show(Int16 nPlayerIndex, bool bShow);
		enumErrorCodes ShowEx(Int16 nPlayerIndex,int nUniqueID, bool bShow);
		#endregion
		#region audio control
		/// <summary>
		/// DirectShow renderer devices are counted and described by an Int16 index that belongs to
		/// no player. AudioRendererDsDeviceSet binds one of those indexes to a player, and
		/// AudioRendererDsDeviceGet reads it back.
		/// </summary>
		Int16  AudioRendererDsDeviceGetCount();
		String AudioRendererDsDeviceGetDesc(Int16 nIndex);
		Int16  AudioRendererDsDeviceGet(Int16 nPlayerIndex);
		enumErrorCodes AudioRendererDsDeviceSet(Int16 nPlayerIndex, Int16 nIndex);
		/// <summary>
		/// There are two delay pairs with different shapes. AudioRendererDelayGet returns a status
		/// and writes the delay through ref, whereas AudioDelayGet returns the int directly with no
		/// status.
		/// </summary>
		enumErrorCodes AudioRendererDelaySet(Int16 nPlayerIndex, int nDelay);
		enumErrorCodes AudioRendererDelayGet(Int16 nPlayerIndex, ref int nDelay);
		/// <summary>
		/// The custom mode is a raw Int16. AudioRendererModeGet and AudioRendererModeSet use the
		/// typed enumAudioRendererModes instead.
		/// </summary>
		Int16 AudioRendererCustomModeGet(Int16 nPlayerIndex);
		enumErrorCodes AudioRendererCustomModeSet(Int16 nPlayerIndex, Int16 nMode);
		enumAudioRendererModes AudioRendererModeGet(Int16 nPlayerIndex);
		enumErrorCodes AudioRendererModeSet(Int16 nPlayerIndex, enumAudioRendererModes nMode);
		int AudioDelayGet(Int16 nPlayerIndex);
		enumErrorCodes AudioDelaySet(Int16 nPlayerIndex, int nDelay);
		bool AudioMultiStreamCheck(Int16 nPlayerIndex);
		/// <summary>
		/// Stream count and stream index are both Int32. A player reporting 3 streams accepts
		/// indexes drawn from that count in AudioMultiStreamGetName and AudioMultiStreamSelect.
		/// </summary>
		Int32  AudioMultiStreamGetCount(Int16 nPlayerIndex);
		String AudioMultiStreamGetName(Int16 nPlayerIndex, Int32 nStreamIndex);
		enumErrorCodes AudioMultiStreamSelect(Int16 nPlayerIndex, Int32 nStreamIndex);
		#endregion
		#region memory track
		/// <summary>
		/// bStoreInMemory chooses where the extracted track lands. Memory results are read through
		/// the long size and pointer getters, and file results through the Int32 size and path
		/// getters.
		/// </summary>
		enumErrorCodes AudioTrackExtract(Int16 nPlayerIndex, bool bStoreInMemory);
		long AudioTrackGetMemorySize(Int16 nPlayerIndex);
		/// <summary>
		/// The address comes back as a long, not an IntPtr. A caller wraps it with new
		/// IntPtr(value) before using it with Marshal or unsafe code.
		/// </summary>
		long AudioTrackGetMemoryPtr(Int16 nPlayerIndex);
		/// <summary>
		/// The temp file size is Int32 while the memory size is long, so only the memory path can
		/// report sizes beyond int.MaxValue.
		/// </summary>
		Int32 AudioTrackGetTempFileSize(Int16 nPlayerIndex);
		String AudioTrackGetTempFilePathname(Int16 nPlayerIndex);
		enumErrorCodes AudioTrackExtractAbort(Int16 nPlayerIndex);
		enumErrorCodes AudioTrackFree(Int16 nPlayerIndex);
		#endregion
		#region video image adjust
		enumErrorCodes ImageAdjustEnable(Int16 nPlayerIndex, bool bEnable);
		bool ImageAdjustIsEnabled(Int16 nPlayerIndex);
		/// <summary>
		/// Property values are plain ints keyed by enumVideoImageAdjustProps.
		/// </summary>
		enumErrorCodes ImageAdjustPropertyGet(Int16 nPlayerIndex, enumVideoImageAdjustProps nProperty, ref int nValue);
		enumErrorCodes ImageAdjustPropertySet(Int16 nPlayerIndex, enumVideoImageAdjustProps nProperty, int nValue);
		/// <summary>
		/// Reports min, max, default and stepping for a property, all as ref ints. These give the
		/// range that ImageAdjustPropertySet values for the same key are meant to fall within.
		/// </summary>
		enumErrorCodes ImageAdjustPropertyRangeGet(Int16 nPlayerIndex, enumVideoImageAdjustProps nProperty,ref int nValueMin, ref int nValueMax, ref int nValueDefault, ref int nValueStepping);
		#endregion
		#region frame grabber
		enumErrorCodes FrameGrabberInit(Int16 nPlayerIndex);
		/// <summary>
		/// Start position, stop position and frame count are all supplied together, and
		/// enumVideoGrabberStopTypes picks how the run ends. The file variant adds an output
		/// folder, a filename prefix, a graphic format and a format parameter.
		/// </summary>
		enumErrorCodes FrameGrabberExecToMemory(Int16 nPlayerIndex,enumVideoGrabberStopTypes nStopType, Int32 nStartPosition, Int32 nStopPosition, Int32 nNumberOfFrames);
		enumErrorCodes FrameGrabberExecToFile(Int16 nPlayerIndex, enumVideoGrabberStopTypes nStopType, Int32 nStartPosition, Int32 nStopPosition, Int32 nNumberOfFrames, String strOutputPath, String strOutputFilenamePrefix, enumGraphicFormats nFormat, Int32 nFormatParameter);
		enumErrorCodes FrameGrabberOutputResizeSet(Int16 nPlayerIndex, Int32 nOutputWidth, Int32 nOutputHeight);
		enumErrorCodes FrameGrabberExit(Int16 nPlayerIndex);
		/// <summary>
		/// Results are read by frame index. Bitmaps come back as IntPtr handles and pixel colours
		/// as System.Drawing.Color. Separate counts exist for bitmaps and for files, and the
		/// enumFramesSet value says which kind of result is present.
		/// </summary>
		enumFramesSet FrameGrabberResultsGetAvailableType(Int16 nPlayerIndex);
		Int32 FrameGrabberResultsGetBitmapsCount(Int16 nPlayerIndex);
		Int32 FrameGrabberResultsGetFilesCount(Int16 nPlayerIndex);
		IntPtr FrameGrabberResultsGetBitmap(Int16 nPlayerIndex,Int32 nFrameIndex);
		Color FrameGrabberResultsGetPixelColor(Int16 nPlayerIndex,Int32 nFrameIndex,Int32 X,Int32 Y);
		String FrameGrabberResultsGetFilePathname(Int16 nPlayerIndex, Int32 nFrameIndex);
		#endregion
		#region fullscreen mode
		/// <summary>
		/// Monitors are addressed by an Int32 index that is separate from the player index. Count,
		/// name and position can be queried without any player.
		/// </summary>
		enumErrorCodes FullscreenMonitorCountGet(ref Int32 nCount);
		String FullscreenMonitorNameGet(Int32 nMonitorIndex);
		enumErrorCodes FullscreenMonitorPositionGet(Int32 nMonitorIndex,ref Int32 nLeft,ref Int32 nTop,ref Int32 nWidth,ref Int32 nHeight);
		bool FullscreenMonitorIsActivated(Int16 nPlayerIndex, Int32 nMonitorIndex);
		enumErrorCodes FullscreenMonitorActivate(Int16 nPlayerIndex, Int32 nMonitorIndex, bool bActivate);
		/// <summary>
		/// This is the only fullscreen method taking a window handle besides the indexes, which
		/// ties a target window to a player and monitor pair.
		/// </summary>
		enumErrorCodes FullscreenMonitorPredispose(Int16 nPlayerIndex, Int32 nMonitorIndex,IntPtr hWndTarget);
		enumErrorCodes FullscreenMonitorRemove(Int16 nPlayerIndex, Int32 nMonitorIndex);
		#endregion
		#region OSD
		enumErrorCodes OSDEnable(Int16 nPlayerIndex, bool bEnable);
		bool OSDIsEnabled(Int16 nPlayerIndex);
		Color OSDKeyColorGet(Int16 nPlayerIndex);
		enumErrorCodes OSDKeyColorSet(Int16 nPlayerIndex, Color colorKey);
		/// <summary>
		/// The OSD add methods return the new item's Int32 unique ID directly instead of a status.
		/// Every Change, Get, Set, Show, Move and Remove call then identifies the item by that ID.
		/// Text items take an ADJ_LOGFONT plus a separate face name string.
		/// </summary>
		Int32 OSDItemTextAdd(Int16 nPlayerIndex, String strText, Single fLeftPos, Single fTopPos, Int16 nAlpha, Int32 nZOrder, bool bShow, ADJ_LOGFONT LogFont, String strFacename, Color color, enumTextAlignment nAlignment);
		Int32 OSDItemOutlineTextAdd(Int16 nPlayerIndex, String strText, Single fLeftPos, Single fTopPos, Int16 nAlpha, Int32 nZOrder, bool bShow, ADJ_LOGFONT LogFont, String strFacename, Color colorText, Color colorOutline, enumTextAlignment nAlignment, Int16 nOutlineWidth);
		enumErrorCodes OSDItemOutlineTextChange(Int16 nPlayerIndex,Int32 nItemUniqueId, String strText, ADJ_LOGFONT LogFont, String strFacename, Color colorText, Color colorOutline, enumTextAlignment nAlignment, Int16 nOutlineWidth);
		enumErrorCodes OSDItemTextChange(Int16 nPlayerIndex, Int32 nItemUniqueId, String strText, ADJ_LOGFONT LogFont, String strFacename, Color color, enumTextAlignment nAlignment);
		Int32 OSDItemBitmapAdd(Int16 nPlayerIndex, Int32 hBitmap, Single fLeftPos, Single fTopPos, Int16 nAlpha, Int32 nZOrder, bool bShow);
		enumErrorCodes OSDItemBitmapChange(Int16 nPlayerIndex, Int32 nItemUniqueId, Int32 hBitmap);
		Int32 OSDItemPictureFileAdd(Int16 nPlayerIndex, String strPathname, Single fLeftPos, Single fTopPos, Int16 nAlpha, Int32 nZOrder, bool bShow);
		enumErrorCodes OSDItemPictureFileChange(Int16 nPlayerIndex,Int32 nItemUniqueId, String strPathname);
		Int32 OSDItemPictureMemoryAdd(Int16 nPlayerIndex,IntPtr pBuffer, Int32 nBufferLength, Single fLeftPos, Single fTopPos, Int16 nAlpha, Int32 nZOrder, bool bShow);
		enumErrorCodes OSDItemPictureMemoryChange(Int16 nPlayerIndex,Int32 nItemUniqueId, IntPtr pBuffer, Int32 nBufferLength);
		Int32 OSDItemRectangleAdd(Int16 nPlayerIndex, Single fLeftPos, Single fTopPos, Single fWidth, Single fHeight, Int16 nAlpha, Int32 nZOrder, bool bShow, Color color);
		enumErrorCodes OSDItemRectangleChange(Int16 nPlayerIndex, Int32 nItemUniqueId, Single fLeftPos, Single fTopPos, Single fWidth, Single fHeight, Color color);
		/// <summary>
		/// Z-order is an Int32 and alpha an Int16, both settable per item after it has been added.
		/// </summary>
		enumErrorCodes OSDItemZOrderSet(Int16 nPlayerIndex, Int32 nItemUniqueId, Int32 nZOrder);
		enumErrorCodes OSDItemZOrderGet(Int16 nPlayerIndex, Int32 nItemUniqueId, ref Int32 nZOrder);
		enumErrorCodes OSDItemAlphaSet(Int16 nPlayerIndex, Int32 nItemUniqueId, Int16 nAlpha);
		enumErrorCodes OSDItemAlphaGet(Int16 nPlayerIndex, Int32 nItemUniqueId, ref Int16 nAlpha);
		/// <summary>
		/// Writes the handle and the original width and height through ref, while nResizeWidth and
		/// nResizeHeight go in by value.
		/// </summary>
		enumErrorCodes OSDItemBitmapGet(Int16 nPlayerIndex, Int32 nItemUniqueId, ref IntPtr hBitmap, ref Int32 nOriginalWidth, ref Int32 nOriginalHeight, Int32 nResizeWidth, Int32 nResizeHeight);
		enumErrorCodes OSDItemShow(Int16 nPlayerIndex, Int32 nItemUniqueId, bool bShow);
		enumErrorCodes OSDItemMove(Int16 nPlayerIndex, Int32 nItemUniqueId, Single fLeftPos, Single fTopPos);
		enumErrorCodes OSDItemChangeAlignment(Int16 nPlayerIndex, Int32 nItemUniqueId, enumRectAlignment nAlignment);
		enumErrorCodes OSDItemRectGet(Int16 nPlayerIndex, Int32 nItemUniqueId, ref Single fLeftPos, ref Single fTopPos, ref Single fRightPos, ref Single fBottomPos);
		enumErrorCodes OSDItemGetNormRect(Int16 nPlayerIndex, Int32 nItemUniqueId, ref Single fLeft, ref Single fTop, ref Single fRight, ref Single fBottom);
		enumErrorCodes OSDItemRemove(Int16 nPlayerIndex, Int32 nItemUniqueId);
		/// <summary>
		/// The visibility answer comes back through a ref Int32 rather than a bool.
		/// </summary>
		enumErrorCodes OSDItemIsOnVisibleArea(Int16 nPlayerIndex, Int32 nItemUniqueId, ref Int32 bIsOnVisibleArea);
		enumErrorCodes OSDItemScrollByPixels(Int16 nPlayerIndex, Int32 nItemUniqueId, Int32 xOffset, Int32 yOffset);
		enumErrorCodes OSDItemMovementSet(Int16 nPlayerIndex, Int32 nItemUniqueId, enumOSDAutoMoveDirection nDirection, Int16 nSpeedInPixPerSec);
		#endregion
		#region filters in graph
		/// <summary>
		/// The count is Int16 but the filter index parameters are Int32.
		/// </summary>
		Int16 FiltersInGraphGetCount(Int16 nPlayerIndex);
		String FiltersInGraphGetName(Int16 nPlayerIndex, Int32 nFilterIndex);
		String FiltersInGraphGetClsid(Int16 nPlayerIndex, Int32 nFilterIndex);
		bool FiltersInGraphHasPropertyPage(Int16 nPlayerIndex, Int32 nFilterIndex);
		enumErrorCodes FiltersInGraphShowPropertyPage(Int16 nPlayerIndex, Int32 nFilterIndex);
		#endregion
		#region screenshots
		/// <summary>
		/// Takes nUniqueID as well as the player index, so a screenshot targets one specific window
		/// of the player.
		/// </summary>
		enumErrorCodes ScreenshotSaveToFile(Int16 nPlayerIndex, Int32 nUniqueID, String strPathname, enumGraphicFormats nFormat, Int32 nFormatParameter);
		#endregion
		#region multimonitor management
		void DisableVMR7(bool bDisable);
		/// <summary>
		/// AttachToVideoMixer and DetachFromVideoMixer take the same mixer ID pair, so detaching
		/// uses the ID that was given when attaching.
		/// </summary>
		enumErrorCodes AttachToVideoMixer(Int16 nPlayerIndex, Int32 nMixerUniqueId);
		#endregion
		#region others
		enumErrorCodes VideoStreamKeepAspectRatio(Int16 nPlayerIndex, bool bKeepAspectRatio);
		enumErrorCodes VideoStreamSendToActiveMovieWin(Int16 nPlayerIndex, bool bSend);
		#endregion
		#region detach from mixer
		enumErrorCodes DetachFromVideoMixer(Int16 nPlayerIndex, Int32 nMixerUniqueId);
		#endregion
		#region video window management
		/// <summary>
		/// Same parameter list as CreateEx, with the handle and rectangle typed as IntPtr and
		/// Int32. It registers a further window under nUniqueID for VideoWindowChangeTarget,
		/// VideoWindowGetHWND, VideoWindowMove and VideoWindowShow.
		/// </summary>
		enumErrorCodes VideoWindowAdd(Int16 nPlayerIndex, Int32 nUniqueID, IntPtr hWndTarget, Int32 nLeft, Int32 nTop, Int32 nWidth, Int32 nHeight);
		enumErrorCodes VideoWindowChangeTarget(Int16 nPlayerIndex, Int32 nUniqueID, IntPtr hWndTarget);
		enumErrorCodes VideoWindowGetHWND(Int16 nPlayerIndex, Int32 nUniqueID, ref IntPtr hWnd);
		enumErrorCodes VideoWindowMove(Int16 nPlayerIndex, Int32 nUniqueID, Int32 nLeft, Int32 nTop, Int32 nWidth, Int32 nHeight);
		enumErrorCodes VideoWindowShow(Int16 nPlayerIndex, Int32 nUniqueID, bool bShow);
        #endregion
	}

}
