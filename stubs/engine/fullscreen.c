/*
 * Part of the stand-in for the native audio engine (see engine.h): what the video player shows
 * around its clip. Nothing is rendered. Two monitors are reported, each with a name and a place;
 * a player's full screen output on a monitor takes the window predisposed for it, and is kept as
 * activated or not (a monitor without a window can't be activated). The image adjustment keeps its
 * enabled state and its four properties (brightness, contrast, hue, saturation), each within its
 * range. The player's on-screen display and its items are kept as a mixer's are (mixer.c), in a
 * display of the player's own. Forcing 16:9 (until the aspect ratio is kept again) and the audio
 * renderer mode are kept; the video transform filter is available while a clip with a video stream is loaded.
 */
#include "engine.h"
#include <string.h>

#define MONITORS 2
#define PROPS    4

static const struct { const char *name; int left, top, width, height; } g_monitors[MONITORS] =
{
    { "Stand-in monitor 1 (primary)", 0, 0, 1280, 900 },
    { "Stand-in monitor 2", 1280, 0, 1024, 768 },
};

/* enumVideoImageAdjustProps: minimum, maximum, default, stepping */
static const int g_ranges[PROPS][4] = { { -100, 100, 0, 1 }, { 0, 200, 100, 1 }, { -180, 180, 0, 1 }, { 0, 200, 100, 1 } };

static struct
{
    intptr_t fullscreen_hwnd[MONITORS];
    int      fullscreen_on[MONITORS];
    int      adjust_enabled, adjust_set, adjust[PROPS];
    int      wide, renderer_mode;
} g_display[MAX_PLAYERS];

int djVideoIsVideoStreamAvailable(int16_t nPlayer);   /* video.c */

static int valid_monitor(int16_t nPlayer, int nMonitor) { return valid_player(nPlayer) && nMonitor >= 0 && nMonitor < MONITORS; }

/* The monitors never change here: the display-change callback is kept and never called. */
static void (*g_display_changed)(void);
int16_t djCallbackDisplayConfigChangedSet(void (*callback)(void)) { g_display_changed = callback; return ERR_NOERROR; }

int16_t djVideoFullscreenMonitorCountGet(int32_t *nCount) { *nCount = MONITORS; return ERR_NOERROR; }

int16_t djVideoFullscreenMonitorNameGetDotNet(int nMonitor, wchar16 *pBuffer, int nSize)
{
    if (nMonitor < 0 || nMonitor >= MONITORS) return ERR_INDEX_ARGUMENT;
    utf8_to_w(g_monitors[nMonitor].name, pBuffer, nSize);
    return ERR_NOERROR;
}

int16_t djVideoFullscreenMonitorPositionGet(int nMonitor, int32_t *nLeft, int32_t *nTop, int32_t *nWidth, int32_t *nHeight)
{
    if (nMonitor < 0 || nMonitor >= MONITORS) return ERR_INDEX_ARGUMENT;
    *nLeft = g_monitors[nMonitor].left; *nTop = g_monitors[nMonitor].top;
    *nWidth = g_monitors[nMonitor].width; *nHeight = g_monitors[nMonitor].height;
    return ERR_NOERROR;
}

/* Runs change on the player's display under g_lock when the player (and the monitor) is valid. */
#define DISPLAY_CALL(ok, change) \
    pthread_mutex_lock(&g_lock); \
    int16_t r = (ok) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (r == ERR_NOERROR) { change; } \
    pthread_mutex_unlock(&g_lock); \
    return r;

int djVideoFullscreenMonitorIsActivated(int16_t nPlayer, int nMonitor)
{
    int b = 0;
    pthread_mutex_lock(&g_lock);
    if (valid_monitor(nPlayer, nMonitor)) b = g_display[nPlayer].fullscreen_on[nMonitor];
    pthread_mutex_unlock(&g_lock);
    return b;
}

int16_t djVideoFullscreenMonitorActivate(int16_t nPlayer, int nMonitor, int bActivate)
{
    DISPLAY_CALL(valid_monitor(nPlayer, nMonitor),
                 if (bActivate && !g_display[nPlayer].fullscreen_hwnd[nMonitor]) r = ERR_INDEX_ARGUMENT;
                 else g_display[nPlayer].fullscreen_on[nMonitor] = bActivate)
}

int16_t djVideoFullscreenMonitorPredispose(int16_t nPlayer, int nMonitor, intptr_t hWnd)
{
    DISPLAY_CALL(valid_monitor(nPlayer, nMonitor), g_display[nPlayer].fullscreen_hwnd[nMonitor] = hWnd)
}

int16_t djVideoFullscreenMonitorRemove(int16_t nPlayer, int nMonitor)
{
    DISPLAY_CALL(valid_monitor(nPlayer, nMonitor), g_display[nPlayer].fullscreen_hwnd[nMonitor] = 0; g_display[nPlayer].fullscreen_on[nMonitor] = 0)
}

/* ---- image adjust ---- */

/* The player's properties, at their defaults until one is set. Call under g_lock. */
static int *adjust_values(int nPlayer)
{
    if (!g_display[nPlayer].adjust_set)
        for (int i = 0; i < PROPS; i++) g_display[nPlayer].adjust[i] = g_ranges[i][2];
    g_display[nPlayer].adjust_set = 1;
    return g_display[nPlayer].adjust;
}

int16_t djVideoImageAdjustEnable(int16_t nPlayer, int bEnable) { DISPLAY_CALL(valid_player(nPlayer), g_display[nPlayer].adjust_enabled = bEnable) }

int djVideoImageAdjustIsEnabled(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int b = valid_player(nPlayer) && g_display[nPlayer].adjust_enabled;
    pthread_mutex_unlock(&g_lock);
    return b;
}

#define PROP_OK(nPlayer, nProp) (valid_player(nPlayer) && nProp >= 0 && nProp < PROPS)

int16_t djVideoImageAdjustPropertyGet(int16_t nPlayer, int16_t nProp, int32_t *nValue) { DISPLAY_CALL(PROP_OK(nPlayer, nProp), *nValue = adjust_values(nPlayer)[nProp]) }

int16_t djVideoImageAdjustPropertySet(int16_t nPlayer, int16_t nProp, int nValue)
{
    DISPLAY_CALL(PROP_OK(nPlayer, nProp),
                 if (nValue < g_ranges[nProp][0] || nValue > g_ranges[nProp][1]) r = ERR_VALUE_OUT_OF_RANGE;
                 else adjust_values(nPlayer)[nProp] = nValue)
}

int16_t djVideoImageAdjustPropertyRangeGet(int16_t nPlayer, int16_t nProp, int32_t *nMin, int32_t *nMax, int32_t *nDefault, int32_t *nStepping)
{
    DISPLAY_CALL(PROP_OK(nPlayer, nProp),
                 *nMin = g_ranges[nProp][0]; *nMax = g_ranges[nProp][1]; *nDefault = g_ranges[nProp][2]; *nStepping = g_ranges[nProp][3])
}

/* ---- aspect, renderer, transform filter ---- */

int16_t djVideoForceWideScreen(int16_t nPlayer) { DISPLAY_CALL(valid_player(nPlayer), g_display[nPlayer].wide = 1) }
/* The mixer's players (016) may keep these two as well: the build takes the other's when it has both. */
__attribute__((weak)) int16_t djVideoStreamKeepAspectRatio(int16_t nPlayer, int bKeep) { DISPLAY_CALL(valid_player(nPlayer), g_display[nPlayer].wide = 0) }
__attribute__((weak)) int16_t djVideoAudioRendererModeSet(int16_t nPlayer, int16_t nMode) { DISPLAY_CALL(valid_player(nPlayer), g_display[nPlayer].renderer_mode = nMode) }
int djVideoTransformIsAvailable(int16_t nPlayer) { return djVideoIsVideoStreamAvailable(nPlayer); }

/* ---- the player's on-screen display: a mixer display of its own (mixer.c) ---- */

int player_osd_mixer(int nPlayer);
int16_t djVideoMixerOSDEnable(int id, int bEnable, int bZoom);
int16_t djVideoMixerOSDIsEnabled(int id, int *bEnabled);
int djVideoMixerOSDItemOutlineTextAdd(int id, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                                      const void *font, const wchar16 *face, int color, int outline, int16_t align, int16_t width);
int16_t djVideoMixerOSDItemOutlineTextChange(int id, int nItem, const wchar16 *text, const void *font, const wchar16 *face,
                                             int color, int outline, int16_t align, int16_t width);

int16_t djVideoOSDEnable(int16_t nPlayer, int bEnable) { return djVideoMixerOSDEnable(player_osd_mixer(nPlayer), bEnable, 0); }

int djVideoOSDIsEnabled(int16_t nPlayer)
{
    int b = 0;
    djVideoMixerOSDIsEnabled(player_osd_mixer(nPlayer), &b);
    return b;
}

int djVideoOSDItemOutlineTextAdd(int16_t nPlayer, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                                 const void *font, const wchar16 *face, int color, int outline, int16_t align, int16_t width)
{
    return djVideoMixerOSDItemOutlineTextAdd(player_osd_mixer(nPlayer), text, l, t, nAlpha, nZOrder, bShow, font, face, color, outline, align, width);
}

int16_t djVideoOSDItemOutlineTextChange(int16_t nPlayer, int nItem, const wchar16 *text, const void *font, const wchar16 *face,
                                        int color, int outline, int16_t align, int16_t width)
{
    return djVideoMixerOSDItemOutlineTextChange(player_osd_mixer(nPlayer), nItem, text, font, face, color, outline, align, width);
}
