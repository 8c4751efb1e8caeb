/*
 * Part of the stand-in for the native audio engine (see engine.h): the callbacks of what the
 * stand-in does not have. The window events of the tracks board and the waveform scroller (mouse,
 * selection, moves, scrolling, drawing), the MIDI keyboard's and the system's device changes are
 * kept as they are set and never raised: the stand-in draws no window, has no MIDI keyboard and
 * sees no device come or go.
 */
#include "engine.h"

static void *g_midi_keyboard, *g_device_change, *g_tracksboard[14], *g_scroller[2];

int16_t djCallbackForMidiKeyboardEventsSet(void *fn) { g_midi_keyboard = fn; return ERR_NOERROR; }
int16_t djCallbackDeviceChangeSet(void *fn) { g_device_change = fn; return ERR_NOERROR; }
int16_t djCallbackWaveformScrollerMouseNotifSet(int16_t nPlayer, void *fn) { (void)nPlayer; g_scroller[0] = fn; return ERR_NOERROR; }
int16_t djCallbackWaveformScrollerManualScrollSet(int16_t nPlayer, void *fn) { (void)nPlayer; g_scroller[1] = fn; return ERR_NOERROR; }

#define TRACKSBOARD_CALLBACK(name, i) \
    int16_t name(int16_t nPlayer, void *fn) { (void)nPlayer; g_tracksboard[i] = fn; return ERR_NOERROR; }

TRACKSBOARD_CALLBACK(djCallbackTracksBoardPlayHeadPositionSet, 0)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardRangeSet, 1)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardWidthSet, 2)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardMouseNotifSet, 3)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemMovedSet, 4)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemSelectedSet, 5)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemVolumeChangedSet, 6)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemClickedSet, 7)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardItemDblClickedSet, 8)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardPaintDoneSet, 9)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardDropFileSet, 10)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardControlSet, 11)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardLineReachedSet, 12)
TRACKSBOARD_CALLBACK(djCallbackTracksBoardLineMovedSet, 13)
