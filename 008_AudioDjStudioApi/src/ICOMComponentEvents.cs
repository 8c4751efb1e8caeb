/*
 * Declares the callback contract through which the audio component reports player, CD drive, Core
 * Audio, MIDI, download, casting, waveform scroller, curve designer, zip and tracks board
 * notifications. Every member returns void, so a handler cannot hand a result back through the
 * call. Most callbacks carry an enum that picks the event kind, plus generic integer or float
 * payload slots whose meaning depends on that kind.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispatch interface, so COM clients bind to these
    /// members by name or DISPID rather than by vtable slot.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICOMComponentEvents
    {
        /// <summary>
        /// pBufferUnicode is a raw unmanaged address paired with nBufferLength, not a managed
        /// string. A handler that needs the contents must copy them out during the callback, using
        /// both values together.
        /// </summary>
        void OnPlayersEvents(enumPlayerEvents nEvent, Int16 nPlayerIndex, int nData1, int nData2, Single fData3, IntPtr pBufferUnicode, int nBufferLength);
        void OnCdDrivesEvents(enumCdDrivesEvents nEvent, int nCdDriveIndex, int nData1, int nData2, int nData3);
        void OnCoreAudioEvents(enumCoreAudioEvents nEvent, int nData1, int nData2, int nData3);
        void OnMidiMarkerEvents(enumMidiMarkerNotifications nMarkerType, Int16 nPlayerIndex, int nTrack, double fPositionInMs, double fPositionInTicks, double fPositionInPercentage, System.IntPtr pBufferUnicode, int nBufferLength);
        void OnMidiStreamEvents(enumMidiStreamEvents nMidiEvent, Int16 nPlayerIndex, int nMidiParam1, int nMidiParam2, Int16 nMidiChannel, double fPositionInMs, double fPositionInTicks, double fPositionInPercentage);
        void OnMidiKeyboardEvents(System.IntPtr hWndKeyboard, Int16 nNote, bool bPressed, bool bSimulated);
        void OnDownloaderEvents(enumDownloaderEvents nEvent, int nDllSessionUniqueId, int nParam1, int nParam2, int nParam3);
        void OnWaveformScrollerMouseNotif(System.IntPtr hWndWaveformScroller, enumMouseActions nAction, int nFlags, int xPos, int yPos, int nPressPosInPix, int nPressPosInMs);
        void OnWaveformScrollerManualScroll(System.IntPtr hWndWaveformScroller, int nNewPosInMs);
        void OnCurveDesignerPointsChange(int nDesignerUniqueId, Int16 nLeftX, Int16 nLeftY, Int16 nRightX, Int16 nRightY);
        void OnCastingEvents(enumCastingEvents nEvent, int nCastingUniqueId, int nData1, int nData2, System.IntPtr pBufferUnicode, int nBufferLength);
        /// <summary>
        /// These two notifications carry no arguments, so a handler must query current state itself
        /// after receiving them.
        /// </summary>
        void OnDeviceChange();
        void OnDisplayConfigChanged();
        void OnZipOperationPerc(Int16 nPercentage);
        void OnTracksBoardPlayHeadPositionChange(bool bPlayHeadAvailable, int nPosInMs);
        void OnTracksBoardDisplayRangeChange(int nBeginPosInMs, int nEndPosInMs);
        void OnTracksBoardDisplayWidthChange(int nWidthInMs, int nWidthInPixels);
        void OnTracksBoardMouseNotification(enumMouseActions nAction, int nFlags, int xPos, int yPos, int nPressPosInPix, int nPressPosInMs);
        /// <summary>
        /// The item identifiers are Int16 in these tracks board callbacks but int in
        /// OnTracksBoardControl, LineReached and LineMoved below. Handlers must keep each
        /// signature's width exactly as declared.
        /// </summary>
        void OnTracksBoardItemMoving(Int16 nUniqueID, bool bMovedByCode);
        void OnTracksboardItemSelected(Int16 nUniqueID, Int16 nVolumePoint);
        void OnTracksBoardItemVolumeChanged(Int16 nUniqueID, Int16 nVolumePoint);
        void OnTracksBoardItemClick(enumMouseButtons nButton, Int16 nUniqueID, int nPressPosInMs);
        void OnTracksBoardItemDblClick(enumMouseButtons nButton, Int16 nUniqueID, int nPressPosInMs);
        void OnTracksBoardPaintDone(System.IntPtr hWnd);
        void OnTracksBoardDropFile(Int16 nUniqueID);
        void OnTracksBoardControl(int nUniqueID, Int16 nTrack);
        void OnTracksBoardLineReached(int nUniqueID, int nPositionMs);
        void OnTracksBoardLineMoved(int nUniqueID, int nPositionMs);
    }
}
