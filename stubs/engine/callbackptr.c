/*
 * Part of the stand-in for the native audio engine (see engine.h): the callbacks registered by
 * pointer. Each ...SetPtr call hands the function's address as a 64-bit number; it is registered
 * through the delegate form of the same call (...Set), so that its events come to it as they
 * come to a delegate.
 */
#include "engine.h"

#define PTR_FORM(name) \
    int16_t name(void *fn); \
    int16_t name##Ptr(int64_t fn) { return name((void *)(intptr_t)fn); }
#define PTR_FORM_PLAYER(name) \
    int16_t name(int16_t nPlayer, void *fn); \
    int16_t name##Ptr(int16_t nPlayer, int64_t fn) { return name(nPlayer, (void *)(intptr_t)fn); }
#define PTR_FORM_PLAYERS(name) \
    int16_t name(int16_t nFirst, int16_t nTotal, void *fn); \
    int16_t name##Ptr(int16_t nFirst, int16_t nTotal, int64_t fn) { return name(nFirst, nTotal, (void *)(intptr_t)fn); }
#define PTR_FORM_WINDOW(name) \
    int16_t name(void *h, void *fn); \
    int16_t name##Ptr(void *h, int64_t fn) { return name(h, (void *)(intptr_t)fn); }

PTR_FORM_PLAYERS(djCallbackForPlayersEventsSet)
PTR_FORM_PLAYERS(djCallbackForMidiMarkerEventsSet)
PTR_FORM_PLAYERS(djCallbackForMidiStreamEventsSet)

PTR_FORM(djCallbackForCdDrivesEventsSet)
PTR_FORM(djCallbackForCoreAudioEventsSet)
PTR_FORM(djCallbackForMidiKeyboardEventsSet)
PTR_FORM(djCallbackForCastingEventsSet)
PTR_FORM(djCallbackDeviceChangeSet)
PTR_FORM(djCallbackDisplayConfigChangedSet)

PTR_FORM_WINDOW(djCallbackForDownloaderEventsParamSet)
PTR_FORM_WINDOW(djCallbackForYoutubeEventsSet)
PTR_FORM_WINDOW(djCallbackForSoundRecognizerEventsSet)

PTR_FORM_PLAYER(djCallbackWaveformScrollerMouseNotifSet)
PTR_FORM_PLAYER(djCallbackWaveformScrollerManualScrollSet)
PTR_FORM_PLAYER(djCallbackCurveDesignerPointsChangeSet)
PTR_FORM_PLAYER(djCallbackForZipOperationPercSet)
PTR_FORM_PLAYER(djCallbackTracksBoardPlayHeadPositionSet)
PTR_FORM_PLAYER(djCallbackTracksBoardRangeSet)
PTR_FORM_PLAYER(djCallbackTracksBoardWidthSet)
PTR_FORM_PLAYER(djCallbackTracksBoardMouseNotifSet)
PTR_FORM_PLAYER(djCallbackTracksBoardItemMovedSet)
PTR_FORM_PLAYER(djCallbackTracksBoardItemSelectedSet)
PTR_FORM_PLAYER(djCallbackTracksBoardItemVolumeChangedSet)
PTR_FORM_PLAYER(djCallbackTracksBoardItemClickedSet)
PTR_FORM_PLAYER(djCallbackTracksBoardItemDblClickedSet)
PTR_FORM_PLAYER(djCallbackTracksBoardPaintDoneSet)
PTR_FORM_PLAYER(djCallbackTracksBoardDropFileSet)
PTR_FORM_PLAYER(djCallbackTracksBoardControlSet)
PTR_FORM_PLAYER(djCallbackTracksBoardLineMovedSet)
PTR_FORM_PLAYER(djCallbackTracksBoardLineReachedSet)
