/*
 * Part of the stand-in for the native audio engine (see engine.h): what the video player shows
 * around its clip. Nothing is rendered. Two monitors are reported, each with a name and a place;
 * a player's full screen output on a monitor takes the window predisposed for it, and is kept as
 * activated or not (a monitor without a window can't be activated). The image adjustment keeps its
 * enabled state and its four properties (brightness, contrast, hue, saturation), each within its
 * range. The player's on-screen display and its items are kept as a mixer's are (mixer.c), in a
 * display of the player's own, as large as the clip's frames. The aspect ratio is the frame size's,
 * or 16:9 while forced (until the aspect ratio is kept again). The audio renderer's settings are
 * kept, and its DirectSound devices are the engine's output devices; the video transform filter is
 * available while a clip with a video stream is loaded.
 */
#include "engine.h"
#include <string.h>

#define MONITORS 2
#define PROPS    4
/* the audio renderer's settings, kept per player */
enum { RENDERER_MODE, RENDERER_CUSTOM_MODE, RENDERER_DELAY, RENDERER_DS_DEVICE, AUDIO_DELAY, SETTINGS };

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
    int      wide, settings[SETTINGS];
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
/* Kept or stretched, the picture is no longer forced to 16:9. */
int16_t djVideoStreamKeepAspectRatio(int16_t nPlayer, int bKeep) { (void)bKeep; DISPLAY_CALL(valid_player(nPlayer), g_display[nPlayer].wide = 0) }

int16_t djVideoGetNativeSize(int16_t nPlayer, int32_t *nWidth, int32_t *nHeight);   /* video.c */

/* 16:9 while forced, else the frame size's ratio in lowest terms. */
int16_t djVideoGetAspectRatio(int16_t nPlayer, int32_t *nAspectX, int32_t *nAspectY)
{
    int32_t w = 0, h = 0;
    int16_t e = djVideoGetNativeSize(nPlayer, &w, &h);
    if (e == ERR_NOERROR && (w <= 0 || h <= 0)) e = ERR_NO_SOUND_LOADED;
    if (e != ERR_NOERROR) return e;
    int a = w, b = h;
    while (b) { int t = a % b; a = b; b = t; }
    DISPLAY_CALL(1, *nAspectX = g_display[nPlayer].wide ? 16 : w / a; *nAspectY = g_display[nPlayer].wide ? 9 : h / a)
}

static int16_t setting_set(int16_t nPlayer, int nSetting, int nValue) { DISPLAY_CALL(valid_player(nPlayer), g_display[nPlayer].settings[nSetting] = nValue) }

static int setting_get(int16_t nPlayer, int nSetting)
{
    pthread_mutex_lock(&g_lock);
    int v = valid_player(nPlayer) ? g_display[nPlayer].settings[nSetting] : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return v;
}

int16_t djVideoAudioRendererModeSet(int16_t nPlayer, int16_t nMode) { return setting_set(nPlayer, RENDERER_MODE, nMode); }
int16_t djVideoAudioRendererModeGet(int16_t nPlayer) { return (int16_t)setting_get(nPlayer, RENDERER_MODE); }
int16_t djVideoAudioRendererCustomModeSet(int16_t nPlayer, int16_t nMode) { return setting_set(nPlayer, RENDERER_CUSTOM_MODE, nMode); }
int16_t djVideoAudioRendererCustomModeGet(int16_t nPlayer) { return (int16_t)setting_get(nPlayer, RENDERER_CUSTOM_MODE); }
int16_t djVideoAudioRendererDelaySet(int16_t nPlayer, int nDelay) { return setting_set(nPlayer, RENDERER_DELAY, nDelay); }
int16_t djVideoAudioDelaySet(int16_t nPlayer, int nDelay) { return setting_set(nPlayer, AUDIO_DELAY, nDelay); }
int djVideoAudioDelayGet(int16_t nPlayer) { return setting_get(nPlayer, AUDIO_DELAY); }

int16_t djVideoAudioRendererDelayGet(int16_t nPlayer, int32_t *nDelay) { DISPLAY_CALL(valid_player(nPlayer), *nDelay = g_display[nPlayer].settings[RENDERER_DELAY]) }

/* The renderer's DirectSound devices are the engine's output devices (engine.c). */
int djGetOutputsCount(void);
uint32_t djGetOutputDescDotNet(int16_t nOutput, wchar16 *pBuffer, int nLength);
int16_t djVideoAudioRendererDsDeviceGetCount(void) { return (int16_t)djGetOutputsCount(); }
int16_t djVideoAudioRendererDsDeviceGetDescDotNet(int16_t nIndex, wchar16 *pBuffer, int nSize) { return (int16_t)djGetOutputDescDotNet(nIndex, pBuffer, nSize); }
int16_t djVideoAudioRendererDsDeviceGet(int16_t nPlayer) { return (int16_t)setting_get(nPlayer, RENDERER_DS_DEVICE); }

int16_t djVideoAudioRendererDsDeviceSet(int16_t nPlayer, int16_t nIndex)
{
    return nIndex < 0 || nIndex >= djGetOutputsCount() ? ERR_INDEX_ARGUMENT : setting_set(nPlayer, RENDERER_DS_DEVICE, nIndex);
}

int djVideoTransformIsAvailable(int16_t nPlayer) { return djVideoIsVideoStreamAvailable(nPlayer); }

/* ---- the player's on-screen display: a mixer display of its own (mixer.c), as large as the clip's frames ---- */

int player_osd_mixer(int nPlayer);
int16_t djVideoMixerMove(int id, int nLeft, int nTop, int nWidth, int nHeight);
int16_t djVideoMixerOSDEnable(int id, int bEnable, int bZoom);
int16_t djVideoMixerOSDIsEnabled(int id, int *bEnabled);
int16_t djVideoMixerOSDKeyColorSet(int id, int color);
int djVideoMixerOSDKeyColorGet(int id);
int djVideoMixerOSDItemOutlineTextAdd(int id, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                                      const void *font, const wchar16 *face, int color, int outline, int16_t align, int16_t width);
int16_t djVideoMixerOSDItemOutlineTextChange(int id, int nItem, const wchar16 *text, const void *font, const wchar16 *face,
                                             int color, int outline, int16_t align, int16_t width);
int djVideoMixerOSDItemTextAdd(int id, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                               const void *font, const wchar16 *face, int color, int16_t align);
int16_t djVideoMixerOSDItemTextChange(int id, int nItem, const wchar16 *text, const void *font, const wchar16 *face, int color, int16_t align);
int djVideoMixerOSDItemPictureFileAdd(int id, const wchar16 *path, float l, float t, int16_t nAlpha, int nZOrder, int bShow);
int djVideoMixerOSDItemPictureMemoryAdd(int id, const void *buf, int len, float l, float t, int16_t nAlpha, int nZOrder, int bShow);
int16_t djVideoMixerOSDItemPictureFileChange(int id, int nItem, const wchar16 *path);
int16_t djVideoMixerOSDItemPictureMemoryChange(int id, int nItem, const void *buf, int len);
int djVideoMixerOSDItemRectangleAdd(int id, float l, float t, float w, float h, int16_t nAlpha, int nZOrder, int bShow, int color);
int16_t djVideoMixerOSDItemRectangleChange(int id, int nItem, float l, float t, float w, float h, int color);
int16_t djVideoMixerOSDItemZOrderSet(int id, int nItem, int nZOrder);
int16_t djVideoMixerOSDItemZOrderGet(int id, int nItem, int *nZOrder);
int16_t djVideoMixerOSDItemAlphaSet(int id, int nItem, int16_t nAlpha);
int16_t djVideoMixerOSDItemAlphaGet(int id, int nItem, int16_t *nAlpha);
int16_t djVideoMixerOSDItemBitmapGet(int id, int nItem, intptr_t *hBitmap, int *nWidth, int *nHeight, int nResizeWidth, int nResizeHeight);
int16_t djVideoMixerOSDItemShow(int id, int nItem, int bShow);
int16_t djVideoMixerOSDItemMove(int id, int nItem, float l, float t);
int16_t djVideoMixerOSDItemChangeAlignment(int id, int nItem, int16_t nAlignment);
int16_t djVideoMixerOSDItemNormalizedRectGet(int id, int nItem, float *l, float *t, float *r, float *b);
int16_t djVideoMixerOSDItemRemove(int id, int nItem);
int16_t djVideoMixerOSDItemIsOnVisibleArea(int id, int nItem, int *bVisible);
int16_t djVideoMixerOSDItemScrollByPixels(int id, int nItem, int x, int y);
int16_t djVideoMixerOSDItemMovementSet(int id, int nItem, int16_t nDirection, int16_t nSpeed);

static int osd(int16_t nPlayer)
{
    int32_t w = 0, h = 0;
    int id = player_osd_mixer(nPlayer);
    if (id && djVideoGetNativeSize(nPlayer, &w, &h) == ERR_NOERROR) djVideoMixerMove(id, 0, 0, w, h);
    return id;
}

int16_t djVideoOSDEnable(int16_t nPlayer, int bEnable) { return djVideoMixerOSDEnable(osd(nPlayer), bEnable, 0); }

int djVideoOSDIsEnabled(int16_t nPlayer)
{
    int b = 0;
    djVideoMixerOSDIsEnabled(osd(nPlayer), &b);
    return b;
}

int16_t djVideoOSDKeyColorSet(int16_t nPlayer, int color) { return djVideoMixerOSDKeyColorSet(osd(nPlayer), color); }
int djVideoOSDKeyColorGet(int16_t nPlayer) { return djVideoMixerOSDKeyColorGet(osd(nPlayer)); }

int djVideoOSDItemOutlineTextAdd(int16_t nPlayer, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                                 const void *font, const wchar16 *face, int color, int outline, int16_t align, int16_t width)
{
    return djVideoMixerOSDItemOutlineTextAdd(osd(nPlayer), text, l, t, nAlpha, nZOrder, bShow, font, face, color, outline, align, width);
}

int16_t djVideoOSDItemOutlineTextChange(int16_t nPlayer, int nItem, const wchar16 *text, const void *font, const wchar16 *face,
                                        int color, int outline, int16_t align, int16_t width)
{
    return djVideoMixerOSDItemOutlineTextChange(osd(nPlayer), nItem, text, font, face, color, outline, align, width);
}

int djVideoOSDItemTextAdd(int16_t nPlayer, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                          const void *font, const wchar16 *face, int color, int16_t align)
{
    return djVideoMixerOSDItemTextAdd(osd(nPlayer), text, l, t, nAlpha, nZOrder, bShow, font, face, color, align);
}

int16_t djVideoOSDItemTextChange(int16_t nPlayer, int nItem, const wchar16 *text, const void *font, const wchar16 *face, int color, int16_t align)
{
    return djVideoMixerOSDItemTextChange(osd(nPlayer), nItem, text, font, face, color, align);
}

/* A bitmap handle of 32 bits can't carry a GDI+ bitmap (a pointer) in this 64-bit process. */
int djVideoOSDItemBitmapAdd(int16_t nPlayer, int32_t hBitmap, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    (void)hBitmap; (void)l; (void)t; (void)nAlpha; (void)nZOrder; (void)bShow;
    return valid_player(nPlayer) ? ERR_CANNOT_LOAD_FILE : ERR_INDEX_ARGUMENT;
}

int16_t djVideoOSDItemBitmapChange(int16_t nPlayer, int nItem, int32_t hBitmap) { (void)nItem; return djVideoOSDItemBitmapAdd(nPlayer, hBitmap, 0, 0, 0, 0, 0); }

int djVideoOSDItemPictureFileAdd(int16_t nPlayer, const wchar16 *path, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    return djVideoMixerOSDItemPictureFileAdd(osd(nPlayer), path, l, t, nAlpha, nZOrder, bShow);
}

int djVideoOSDItemPictureMemoryAdd(int16_t nPlayer, const void *buf, int len, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    return djVideoMixerOSDItemPictureMemoryAdd(osd(nPlayer), buf, len, l, t, nAlpha, nZOrder, bShow);
}

int djVideoOSDItemRectangleAdd(int16_t nPlayer, float l, float t, float w, float h, int16_t nAlpha, int nZOrder, int bShow, int color)
{
    return djVideoMixerOSDItemRectangleAdd(osd(nPlayer), l, t, w, h, nAlpha, nZOrder, bShow, color);
}

int16_t djVideoOSDItemPictureFileChange(int16_t nPlayer, int nItem, const wchar16 *path) { return djVideoMixerOSDItemPictureFileChange(osd(nPlayer), nItem, path); }
int16_t djVideoOSDItemPictureMemoryChange(int16_t nPlayer, int nItem, const void *buf, int len) { return djVideoMixerOSDItemPictureMemoryChange(osd(nPlayer), nItem, buf, len); }
int16_t djVideoOSDItemRectangleChange(int16_t nPlayer, int nItem, float l, float t, float w, float h, int color) { return djVideoMixerOSDItemRectangleChange(osd(nPlayer), nItem, l, t, w, h, color); }
int16_t djVideoOSDItemZOrderSet(int16_t nPlayer, int nItem, int nZOrder) { return djVideoMixerOSDItemZOrderSet(osd(nPlayer), nItem, nZOrder); }
int16_t djVideoOSDItemZOrderGet(int16_t nPlayer, int nItem, int *nZOrder) { return djVideoMixerOSDItemZOrderGet(osd(nPlayer), nItem, nZOrder); }
int16_t djVideoOSDItemAlphaSet(int16_t nPlayer, int nItem, int16_t nAlpha) { return djVideoMixerOSDItemAlphaSet(osd(nPlayer), nItem, nAlpha); }
int16_t djVideoOSDItemAlphaGet(int16_t nPlayer, int nItem, int16_t *nAlpha) { return djVideoMixerOSDItemAlphaGet(osd(nPlayer), nItem, nAlpha); }
int16_t djVideoOSDItemShow(int16_t nPlayer, int nItem, int bShow) { return djVideoMixerOSDItemShow(osd(nPlayer), nItem, bShow); }
int16_t djVideoOSDItemMove(int16_t nPlayer, int nItem, float l, float t) { return djVideoMixerOSDItemMove(osd(nPlayer), nItem, l, t); }
int16_t djVideoOSDItemChangeAlignment(int16_t nPlayer, int nItem, int16_t nAlignment) { return djVideoMixerOSDItemChangeAlignment(osd(nPlayer), nItem, nAlignment); }
int16_t djVideoOSDItemGetNormRect(int16_t nPlayer, int nItem, float *l, float *t, float *r, float *b) { return djVideoMixerOSDItemNormalizedRectGet(osd(nPlayer), nItem, l, t, r, b); }
int16_t djVideoOSDItemRemove(int16_t nPlayer, int nItem) { return djVideoMixerOSDItemRemove(osd(nPlayer), nItem); }
int16_t djVideoOSDItemIsOnVisibleArea(int16_t nPlayer, int nItem, int *bVisible) { return djVideoMixerOSDItemIsOnVisibleArea(osd(nPlayer), nItem, bVisible); }
int16_t djVideoOSDItemScrollByPixels(int16_t nPlayer, int nItem, int x, int y) { return djVideoMixerOSDItemScrollByPixels(osd(nPlayer), nItem, x, y); }
int16_t djVideoOSDItemMovementSet(int16_t nPlayer, int nItem, int16_t nDirection, int16_t nSpeed) { return djVideoMixerOSDItemMovementSet(osd(nPlayer), nItem, nDirection, nSpeed); }

int16_t djVideoOSDItemBitmapGet(int16_t nPlayer, int nItem, intptr_t *hBitmap, int *nWidth, int *nHeight, int nResizeWidth, int nResizeHeight)
{
    return djVideoMixerOSDItemBitmapGet(osd(nPlayer), nItem, hBitmap, nWidth, nHeight, nResizeWidth, nResizeHeight);
}

/* The item's rectangle in pixels of the clip's frames. */
int16_t djVideoOSDItemRectGet(int16_t nPlayer, int nItem, float *l, float *t, float *r, float *b)
{
    int32_t w = 0, h = 0;
    djVideoGetNativeSize(nPlayer, &w, &h);
    int16_t e = djVideoOSDItemGetNormRect(nPlayer, nItem, l, t, r, b);
    if (e == ERR_NOERROR) { *l *= w / 100.0f; *r *= w / 100.0f; *t *= h / 100.0f; *b *= h / 100.0f; }
    return e;
}
