/*
 * Part of the stand-in for the native audio engine (see engine.h): the players' feedback windows
 * (VU meter, spectrum, oscilloscope, waveform, fader display) and the waveform scrollers. Nothing
 * is drawn. Each feedback keeps whether it was created, its target or parent window, position,
 * size, visibility and back picture; the spectrum and the oscilloscope keep their settings. Each
 * waveform scroller gets a window handle of its own at its creation and keeps its player,
 * position, view length, settings, back picture, cursor and scrolling choices by that handle.
 * A removed player's feedbacks, settings and scrollers go with it.
 */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERR_INVALID_WINDOW       -78
#define ERR_FEEDBACK_NOT_CREATED -99
#define FBK_OFF                    0
#define FBK_SPECTRUM               2
#define FBK_FADERDISPLAY           5
#define FBK_OSCILLOSCOPE        2150
#define FEEDBACK_SLOTS             9   /* enumFeedbacks 1..7, and the oscilloscope in the last */
#define MAX_SCROLLERS             64
#define MAX_OWNERS               256   /* players, or faders for the fader display */

typedef struct
{
    int  created, shown;
    int  hwnd, parent;
    int  left, top, width, height;
    char picture[512];
} feedback_t;

/* JalteBex.SPECTR_PARAMS_DESC, JalteBex.VU_PARAMS_DESC and JalteBex.OSCILL_PARAMS_DESC: colors as 0x00BBGGRR */
typedef struct { int colorBackground, colorPeaks, colorBands; int16_t nBandsWidth, bHasPeaks, nZoomPerc; } spectrum_desc_t;
typedef struct { int colorBackground, colorPeaks, colorBands; int16_t nBandType, bHasPeaks, nZoomPerc; } vu_desc_t;
typedef struct { int colorBackground, colorLine; int16_t nLineWidth, nType, nZoomPerc; } oscill_desc_t;

/* JalteBex.WSCROLLER_SETTINGS_DLL */
typedef struct
{
    int     Size, X, Y;
    float   fNormDataStartMin, fNormDataStartMax, fNormDataEndMin, fNormDataEndMax;
    int     colors[8];
    int16_t nPlayCursorType, nHighlightAreaHeightPerc, nWaveHeightPerc, nAreaRangeHeightPerc, nAreaRangeInnerMarginHeight;
    int16_t nDataAxesHeight, nValueAxesWidth, nSplitter, nZoomFactorPerc, nOscilloscopeWaveSensitivityPerc;
} wscroller_settings_t;

typedef struct
{
    intptr_t hwnd;                 /* 0: free slot */
    intptr_t parent, cursor, picture_handle;
    int      player, left, top, width, height, back_color, view_ms, picture_mode;
    int      scroll_playback, scroll_sensitivity;
    char     picture[1024];
    wscroller_settings_t settings;
} scroller_t;

static feedback_t g_feedbacks[MAX_OWNERS][FEEDBACK_SLOTS];
static spectrum_desc_t g_spectrum[MAX_PLAYERS];
static oscill_desc_t g_oscill[MAX_PLAYERS];
static vu_desc_t g_vu[MAX_PLAYERS];
static int g_log_scale[MAX_PLAYERS], g_bands[MAX_PLAYERS], g_vu_volume[MAX_PLAYERS];
static scroller_t g_scrollers[MAX_SCROLLERS];
static intptr_t g_next_scroller = 0x7800;

static void __attribute__((constructor)) displays_init(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
        displays_remove_player(i);
}

/* The fader display, kept by fader index, stays. */
void displays_remove_player(int nPlayer)
{
    feedback_t fader = g_feedbacks[nPlayer][FBK_FADERDISPLAY];
    memset(g_feedbacks[nPlayer], 0, sizeof g_feedbacks[nPlayer]);
    g_feedbacks[nPlayer][FBK_FADERDISPLAY] = fader;
    for (int i = 0; i < MAX_SCROLLERS; i++)
        if (g_scrollers[i].player == nPlayer) g_scrollers[i].hwnd = 0;
    g_spectrum[nPlayer] = (spectrum_desc_t){ 0x000000, 0xFFFFFF, 0x00FF00, 4, 1, 100 };
    g_oscill[nPlayer] = (oscill_desc_t){ 0x000000, 0x00FF00, 1, 0, 100 };
    g_vu[nPlayer] = (vu_desc_t){ 0x000000, 0xFFFFFF, 0x00FF00, 0, 1, 100 };
    g_log_scale[nPlayer] = 0;
    g_bands[nPlayer] = 32;
    g_vu_volume[nPlayer] = 0;
}

/* The feedback of that player (or fader) and type, or NULL when there is none. Call under g_lock. */
static feedback_t *feedback(int nPlayer, int nType)
{
    int slot = nType == FBK_OSCILLOSCOPE ? FEEDBACK_SLOTS - 1 : nType;
    if (nPlayer < 0 || nPlayer >= MAX_OWNERS || slot <= FBK_OFF || slot >= FEEDBACK_SLOTS) return NULL;
    return &g_feedbacks[nPlayer][slot];
}

static int16_t create(int16_t nPlayer, int nType, int hWnd, int hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
{
    if (nType == FBK_OFF) return ERR_NOERROR;
    pthread_mutex_lock(&g_lock);
    feedback_t *f = feedback(nPlayer, nType);
    if (f)
    {
        f->created = 1;
        f->shown = 0;
        f->hwnd = hWnd; f->parent = hWndParent;
        f->left = nLeft; f->top = nTop; f->width = nWidth; f->height = nHeight;
    }
    pthread_mutex_unlock(&g_lock);
    return f ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djCreateFeedback(int16_t nPlayer, int nType, int hWnd) { return create(nPlayer, nType, hWnd, 0, 0, 0, 0, 0); }

int16_t djCreateFeedbackEx(int16_t nPlayer, int16_t nType, int hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
{
    return create(nPlayer, nType, 0, hWndParent, nLeft, nTop, nWidth, nHeight);
}

/* A change to a feedback that exists: one of the fields below, by what. */
enum { SHOW, RESIZE, HWND };

static int16_t change(int16_t nPlayer, int nType, int what, int a, int b)
{
    pthread_mutex_lock(&g_lock);
    feedback_t *f = feedback(nPlayer, nType);
    int r = !f ? ERR_INDEX_ARGUMENT : !f->created ? ERR_FEEDBACK_NOT_CREATED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        if (what == SHOW) f->shown = a;
        else if (what == RESIZE) { f->width = a; f->height = b; }
        else f->hwnd = a;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djShowFeedback(int16_t nPlayer, int16_t nType, int bShow) { return change(nPlayer, nType, SHOW, bShow != 0, 0); }
int16_t djResizeFeedback(int16_t nPlayer, int16_t nType, uint32_t nWidth, uint32_t nHeight) { return change(nPlayer, nType, RESIZE, (int)nWidth, (int)nHeight); }
int16_t djSetFeedbackHwnd(int16_t nPlayer, int16_t nType, int hWnd) { return hWnd ? change(nPlayer, nType, HWND, hWnd, 0) : ERR_INVALID_WINDOW; }

/* The picture must be a file that can be opened. */
int16_t djSetFeedbackBackPictureFromFile(int16_t nPlayer, int16_t nType, const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    FILE *file = fopen(path, "rb");
    if (file) fclose(file);
    pthread_mutex_lock(&g_lock);
    feedback_t *f = feedback(nPlayer, nType);
    int r = !f ? ERR_INDEX_ARGUMENT : !file ? ERR_CANNOT_LOAD_FILE : ERR_NOERROR;
    if (r == ERR_NOERROR) snprintf(f->picture, sizeof f->picture, "%s", path);
    pthread_mutex_unlock(&g_lock);
    free(path);
    return (int16_t)r;
}

/* ---- settings: each call copies one settings structure in or out under the lock ---- */

static int16_t copy_config(int16_t nPlayer, void *to, const void *from, size_t size)
{
    pthread_mutex_lock(&g_lock);
    int r = nPlayer >= 0 && nPlayer < MAX_PLAYERS ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) memcpy(to, from, size);
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

#define AT(table, p) table[(p) >= 0 && (p) < MAX_PLAYERS ? (p) : 0]

void djGetConfigSpectrum(int16_t nPlayer, spectrum_desc_t *c) { copy_config(nPlayer, c, &AT(g_spectrum, nPlayer), sizeof *c); }
int16_t djSetConfigSpectrum(int16_t nPlayer, const spectrum_desc_t *c) { return copy_config(nPlayer, &AT(g_spectrum, nPlayer), c, sizeof *c); }
void djGetConfigOscilloscope(int16_t nPlayer, oscill_desc_t *c) { copy_config(nPlayer, c, &AT(g_oscill, nPlayer), sizeof *c); }
int16_t djSetConfigOscilloscope(int16_t nPlayer, const oscill_desc_t *c) { return copy_config(nPlayer, &AT(g_oscill, nPlayer), c, sizeof *c); }
void djGetConfigVuMeter(int16_t nPlayer, vu_desc_t *c) { copy_config(nPlayer, c, &AT(g_vu, nPlayer), sizeof *c); }
int16_t djSetConfigVuMeter(int16_t nPlayer, const vu_desc_t *c) { return copy_config(nPlayer, &AT(g_vu, nPlayer), c, sizeof *c); }
void djSpectrumUseLogarithmicGet(int16_t nPlayer, int32_t *bLog) { copy_config(nPlayer, bLog, &AT(g_log_scale, nPlayer), sizeof *bLog); }
void djSpectrumUseLogarithmicSet(int16_t nPlayer, int32_t bLog) { bLog = bLog != 0; copy_config(nPlayer, &AT(g_log_scale, nPlayer), &bLog, sizeof bLog); }

int16_t djSetSpectrumNumberOfBands(int16_t nPlayer, int16_t nBands)
{
    if (nBands < 1) return ERR_VALUE_OUT_OF_RANGE;
    int n = nBands;
    return copy_config(nPlayer, &AT(g_bands, nPlayer), &n, sizeof n);
}

/* The VU levels (spectrum.c) are scaled by the player's volume while this is set. */
int16_t djVuMeterKeepCountOfVolume(int16_t nPlayer, int bKeep) { bKeep = bKeep != 0; return copy_config(nPlayer, &AT(g_vu_volume, nPlayer), &bKeep, sizeof bKeep); }
int vumeter_keeps_volume(int nPlayer) { return g_vu_volume[nPlayer]; }
/* ---- the spectrum's band levels ---- */

#define SPECTRUM_FRAMES 1024

/* In-place radix-2 FFT of n (a power of two) complex values. */
static void fft(float *re, float *im, int n)
{
    for (int i = 1, j = 0; i < n; i++)
    {
        int bit = n >> 1;
        for (; j & bit; bit >>= 1) j ^= bit;
        j |= bit;
        if (i < j) { float t = re[i]; re[i] = re[j]; re[j] = t; t = im[i]; im[i] = im[j]; im[j] = t; }
    }
    for (int len = 2; len <= n; len <<= 1)
        for (int i = 0; i < n; i += len)
            for (int k = 0; k < len / 2; k++)
            {
                float a = -2 * (float)M_PI * k / len, wr = cosf(a), wi = sinf(a);
                float *r = re + i, *m = im + i, xr = r[k + len / 2] * wr - m[k + len / 2] * wi, xi = r[k + len / 2] * wi + m[k + len / 2] * wr;
                r[k + len / 2] = r[k] - xr; m[k + len / 2] = m[k] - xi;
                r[k] += xr; m[k] += xi;
            }
}

/* The level of each of nTableLength bands, 0..32767 (a full-scale sine in the band gives 32767),
   from the 1024 frames (both channels mixed, Hann window) before the position of the playing
   player; the bands split 0..half the sample rate evenly, or by octaves on a logarithmic scale.
   Nothing playing: all 0. */
int16_t djGetSpectrumTable(int16_t nPlayer, int16_t *tableValues, uint32_t nTableLength)
{
    player_t p;
    pthread_mutex_lock(&g_lock);
    feedback_t *fb = valid_player(nPlayer) ? feedback(nPlayer, FBK_SPECTRUM) : NULL;
    int r = !fb ? ERR_INDEX_ARGUMENT : !fb->created ? ERR_FEEDBACK_NOT_CREATED : ERR_NOERROR;
    int playing = r == ERR_NOERROR && g_players[nPlayer].status == STATUS_PLAYING && !g_players[nPlayer].stream && !g_players[nPlayer].midi;
    double pos = playing ? player_pos(&g_players[nPlayer]) : 0;
    int log_scale = g_log_scale[valid_player(nPlayer) ? nPlayer : 0];
    if (playing) p = g_players[nPlayer];
    pthread_mutex_unlock(&g_lock);
    if (r != ERR_NOERROR) return (int16_t)r;
    for (uint32_t i = 0; i < nTableLength; i++) tableValues[i] = 0;
    float s[2 * SPECTRUM_FRAMES], re[SPECTRUM_FRAMES], im[SPECTRUM_FRAMES];
    int n = playing ? wav_frames(&p, pos, SPECTRUM_FRAMES, s) : 0;
    if (n <= 0 || nTableLength == 0) return ERR_NOERROR;
    for (int i = 0; i < SPECTRUM_FRAMES; i++)
    {
        float hann = 0.5f - 0.5f * cosf(2 * (float)M_PI * i / SPECTRUM_FRAMES);
        re[i] = i < n ? (s[2 * i] + s[2 * i + 1]) / 2 * hann : 0;
        im[i] = 0;
    }
    fft(re, im, SPECTRUM_FRAMES);
    int bins = SPECTRUM_FRAMES / 2;
    for (uint32_t b = 0; b < nTableLength; b++)
    {
        /* Bins [from, to) of the band; on the log scale each band is the same ratio of bin 1..bins. */
        int from = log_scale ? (int)powf(bins, (float)b / nTableLength) : (int)((long)b * bins / nTableLength);
        int to = log_scale ? (int)powf(bins, (float)(b + 1) / nTableLength) : (int)((long)(b + 1) * bins / nTableLength);
        if (to <= from) to = from + 1;
        if (b == nTableLength - 1) to = bins + 1;
        float peak = 0;
        for (int k = from; k < to && k <= bins; k++)
            peak = fmaxf(peak, sqrtf(re[k] * re[k] + im[k] * im[k]) * 4 / SPECTRUM_FRAMES);
        tableValues[b] = (int16_t)(peak >= 1 ? 32767 : peak * 32767);
    }
    return ERR_NOERROR;
}

/* ---- waveform scrollers ---- */

intptr_t djWaveformScrollerCreate(int16_t nPlayer, intptr_t hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor)
{
    intptr_t h = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; hWndParent && valid_player(nPlayer) && i < MAX_SCROLLERS; i++)
        if (!g_scrollers[i].hwnd)
        {
            scroller_t *s = &g_scrollers[i];
            memset(s, 0, sizeof *s);
            s->hwnd = h = ++g_next_scroller;
            s->parent = hWndParent;
            s->player = nPlayer;
            s->left = nLeft; s->top = nTop; s->width = nWidth; s->height = nHeight;
            s->back_color = colorParentBackColor;
            s->view_ms = 10000;
            s->scroll_sensitivity = 100;
            s->settings = (wscroller_settings_t){ sizeof(wscroller_settings_t), 0, 0, -1, 1, -1, 1,
                                                  { 0x000000, 0x00FF00, 0x202020, 0x008000, 0x808080, 0x404040, 0xFFFFFF, 0x0000FF },
                                                  0, 100, 80, 20, 2, 20, 40, 50, 100, 100 };
            break;
        }
    pthread_mutex_unlock(&g_lock);
    return h;
}

/* The scroller with that window handle, or NULL. Call under g_lock. */
static scroller_t *scroller(intptr_t hWnd)
{
    for (int i = 0; hWnd && i < MAX_SCROLLERS; i++)
        if (g_scrollers[i].hwnd == hWnd) return &g_scrollers[i];
    return NULL;
}

/* Each call below takes the lock, finds the scroller (ERR_INVALID_WINDOW without one) and runs its body on s. */
#define WITH_SCROLLER(hWnd, body) \
    pthread_mutex_lock(&g_lock); \
    scroller_t *s = scroller(hWnd); \
    if (s) { body; } \
    pthread_mutex_unlock(&g_lock); \
    return s ? ERR_NOERROR : ERR_INVALID_WINDOW;

int16_t djWaveformScrollerMove(intptr_t h, int nLeft, int nTop, int nWidth, int nHeight)
{
    WITH_SCROLLER(h, s->left = nLeft; s->top = nTop; s->width = nWidth; s->height = nHeight)
}
int16_t djWaveformScrollerDestroy(intptr_t h) { WITH_SCROLLER(h, s->hwnd = 0) }
int16_t djWaveformScrollerRefresh(intptr_t h) { WITH_SCROLLER(h, (void)s) }
int16_t djWaveformScrollerGetViewLength(intptr_t h, int32_t *nLengthInMs) { WITH_SCROLLER(h, *nLengthInMs = s->view_ms) }
int16_t djWaveformScrollerSetCursor(intptr_t h, intptr_t hCursor) { WITH_SCROLLER(h, s->cursor = hCursor) }
int16_t djWaveformScrollerSettingsGet(intptr_t h, wscroller_settings_t *settings) { WITH_SCROLLER(h, *settings = s->settings) }
int16_t djWaveformScrollerSettingsSet(intptr_t h, const wscroller_settings_t *settings) { WITH_SCROLLER(h, s->settings = *settings) }
int16_t djWaveformScrollerPlayerGet(intptr_t h, int16_t *nPlayer) { WITH_SCROLLER(h, *nPlayer = (int16_t)s->player) }
int16_t djWaveformScrollerSetBackPictureFromHandle(intptr_t h, intptr_t hBitmap, int16_t nMode)
{
    WITH_SCROLLER(h, s->picture_handle = hBitmap; s->picture_mode = nMode)
}
int16_t djWaveformScrollerPlaybackOnScrollEnable(intptr_t h, int32_t bEnable, int nSensitivity)
{
    WITH_SCROLLER(h, s->scroll_playback = bEnable != 0; s->scroll_sensitivity = nSensitivity)
}
int16_t djWaveformScrollerPlaybackOnScrollInfoGet(intptr_t h, int32_t *bEnable, int32_t *nSensitivity)
{
    WITH_SCROLLER(h, *bEnable = s->scroll_playback; *nSensitivity = s->scroll_sensitivity)
}

int16_t djWaveformScrollerSetViewLength(intptr_t h, int nLengthInMs)
{
    if (nLengthInMs <= 0) return ERR_VALUE_OUT_OF_RANGE;
    WITH_SCROLLER(h, s->view_ms = nLengthInMs)
}

int16_t djWaveformScrollerSetBackPictureFromFile(intptr_t h, const wchar16 *strPathname, int16_t nMode)
{
    char *path = w_to_utf8(strPathname);
    FILE *file = fopen(path, "rb");
    if (file) fclose(file);
    int16_t r = ERR_CANNOT_LOAD_FILE;
    if (file)
    {
        pthread_mutex_lock(&g_lock);
        scroller_t *s = scroller(h);
        if (s) { snprintf(s->picture, sizeof s->picture, "%s", path); s->picture_mode = nMode; }
        pthread_mutex_unlock(&g_lock);
        r = s ? ERR_NOERROR : ERR_INVALID_WINDOW;
    }
    free(path);
    return r;
}
