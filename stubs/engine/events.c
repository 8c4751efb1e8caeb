/*
 * Part of the stand-in for the native audio engine (see engine.h): the callbacks of what the
 * stand-in does not have. The window events of the tracks board and the waveform scroller (mouse,
 * selection, moves, scrolling, drawing) and the system's device changes are taken and never
 * raised: the stand-in draws no window and sees no device come or go.
 */
#include "engine.h"

int16_t djCallbackDeviceChangeSet(void *fn) { (void)fn; return ERR_NOERROR; }
int16_t djCallbackWaveformScrollerMouseNotifSet(int16_t nPlayer, void *fn) { (void)nPlayer; (void)fn; return ERR_NOERROR; }
int16_t djCallbackWaveformScrollerManualScrollSet(int16_t nPlayer, void *fn) { (void)nPlayer; (void)fn; return ERR_NOERROR; }

#define TRACKSBOARD_CALLBACK(name) \
    int16_t name(int16_t nPlayer, void *fn) { (void)nPlayer; (void)fn; return ERR_NOERROR; }

TRACKSBOARD_CALLBACK(djCallbackTracksBoardPlayHeadPositionSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardRangeSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardWidthSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardMouseNotifSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemMovedSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemSelectedSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemVolumeChangedSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemClickedSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemDblClickedSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardPaintDoneSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardDropFileSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardControlSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardLineReachedSet)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardLineMovedSet)
