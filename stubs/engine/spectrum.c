/*
 * Part of the stand-in for the native audio engine (see engine.h): the enhanced spectrum
 * feedback, the graphic bars and the VU level events. Nothing is drawn: the enhanced spectrum's
 * settings are kept per player and each graphic bar's range, value, settings and position are
 * kept by its handle. While a player plays, its level (the peak of the last 50 ms of the WAV
 * file's samples, 0..32767 per channel) is posted whenever it changes.
 */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EV_VUMETER               40     /* enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress */
#define ERR_INVALID_WINDOW      -78
#define MAX_BARS                 64

/* The engine forms of the settings (JalteBex/Structs.cs): flags as 0/1, colors as 0x00BBGGRR. */
typedef struct
{
    int16_t bAppearance3d;
    int     nResolution, nGraphType, nFFTWindowType;
    int16_t bFreqGridVisible, bDbGridVisible, bSubGridVisible, bBackBitmapVisible, bBackBitmapStretch;
    int     colorBackground, colorFreqGrid, colorDbGrid, colorSubGrid;
} general_settings_t;

typedef struct
{
    int16_t bLinearScale, bScaleTopVisible, bScaleBottomVisible, bScaleLeftVisible, bScaleRightVisible;
    int     colorBackground, colorTicks, colorText;
} rulers_settings_t;

typedef struct
{
    int     lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
} logfont_t;

typedef struct
{
    int16_t nAreaTransparency, bClearSpectralViewOnEnd;
    int     colorLineTopLeftChan, colorLineTopRightChan, colorLineCoveredLeftChan, colorLineCoveredRightChan;
    int     colorAreaLeftChan, colorAreaRightChan, colorAreaCoveredLeftChan, colorAreaCoveredRightChan;
    int     colorVertLineSpectralView;
} wave_settings_t;

typedef struct
{
    int     nOrientation;
    int16_t bAppearance3d, bSmoothing, bAutomaticDrop;
    int     colorStart, colorEnd, colorBackground, nShape;
} bar_settings_t;

typedef struct
{
    general_settings_t general;
    rulers_settings_t  rulers;
    wave_settings_t    wave;
    int                back_picture;
    int                left, top, width, height;
} spectrum_t;

typedef struct
{
    intptr_t       handle;              /* 0: free slot */
    intptr_t       parent;
    int            left, top, width, height, shown;
    int            min, max, value;
    int            border_width, border_color;
    bar_settings_t settings;
} bar_t;

static spectrum_t g_spectrum[MAX_PLAYERS];
static bar_t g_bars[MAX_BARS];
static intptr_t g_next_bar = 0x7000;
static int g_level[MAX_PLAYERS][2];    /* last level posted since playing began or resumed */
static double g_since[MAX_PLAYERS];     /* when that was: the player's started_at */

/* The engine can't read a font back from the handle it is given, so the rulers keep this one. */
static const logfont_t g_rulers_font = { -11, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 0 };
static const char g_rulers_face[] = "Arial";

static void vu_tick(void);

static void __attribute__((constructor)) spectrum_init(void)
{
    static const spectrum_t defaults =
    {
        { 0, 1024, 0, 0, 1, 1, 0, 0, 0, 0x000000, 0x808080, 0x808080, 0x404040 },
        { 0, 0, 1, 1, 0, 0x000000, 0xC0C0C0, 0xFFFFFF },
        { 50, 1, 0x00FF00, 0x00FF00, 0x008000, 0x008000, 0x00C000, 0x00C000, 0x006000, 0x006000, 0xFFFFFF },
        0, 0, 0, 0, 0
    };
    for (int i = 0; i < MAX_PLAYERS; i++)
        g_spectrum[i] = defaults;
    add_tick_hook(vu_tick);
}

/* ---- feedbacks ---- */

int16_t djSetFeedbackBackPictureFromHandle(int16_t nPlayer, int16_t nFeedbackType, int hBitmap)
{
    (void)nFeedbackType;
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) g_spectrum[nPlayer].back_picture = hBitmap;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- enhanced spectrum: each call copies one settings structure in or out under the lock ---- */

static int16_t copy_settings(int16_t nPlayer, void *to, const void *from, size_t size)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) memcpy(to, from, size);
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

#define SPECTRUM(p, field) g_spectrum[(p) >= 0 && (p) < MAX_PLAYERS ? (p) : 0].field

int16_t djSpectrumEnhGetGeneralSettings(int16_t nPlayer, general_settings_t *s) { return copy_settings(nPlayer, s, &SPECTRUM(nPlayer, general), sizeof *s); }
int16_t djSpectrumEnhSetGeneralSettings(int16_t nPlayer, const general_settings_t *s) { return copy_settings(nPlayer, &SPECTRUM(nPlayer, general), s, sizeof *s); }
int16_t djSpectrumEnhGetWaveSettings(int16_t nPlayer, wave_settings_t *s) { return copy_settings(nPlayer, s, &SPECTRUM(nPlayer, wave), sizeof *s); }
int16_t djSpectrumEnhSetWaveSettings(int16_t nPlayer, const wave_settings_t *s) { return copy_settings(nPlayer, &SPECTRUM(nPlayer, wave), s, sizeof *s); }

int16_t djSpectrumEnhSetRulersSettings(int16_t nPlayer, const rulers_settings_t *s, int hFont)
{
    (void)hFont;
    return copy_settings(nPlayer, &SPECTRUM(nPlayer, rulers), s, sizeof *s);
}

int16_t djSpectrumEnhGetRulersSettings(int16_t nPlayer, rulers_settings_t *s, logfont_t *logFont,
                                       wchar16 *strLogFontName, int32_t *nLogFontNameLength)
{
    int16_t r = copy_settings(nPlayer, s, &SPECTRUM(nPlayer, rulers), sizeof *s);
    if (r != ERR_NOERROR) return r;
    *logFont = g_rulers_font;
    *nLogFontNameLength = utf8_to_w(g_rulers_face, strLogFontName, *nLogFontNameLength);
    return ERR_NOERROR;
}

int16_t djSpectrumEnhMove(int16_t nPlayer, int nLeft, int nTop, int nWidth, int nHeight)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR)
    {
        spectrum_t *sp = &g_spectrum[nPlayer];
        sp->left = nLeft; sp->top = nTop; sp->width = nWidth; sp->height = nHeight;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- graphic bars: a handle names a kept bar; every call on it runs under the lock ---- */

static bar_t *find_bar(intptr_t h)
{
    for (int i = 0; h && i < MAX_BARS; i++)
        if (g_bars[i].handle == h) return &g_bars[i];
    return NULL;
}

intptr_t djGraphicBarCreate(intptr_t hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor)
{
    intptr_t h = 0;
    pthread_mutex_lock(&g_lock);
    bar_t *b = NULL;
    for (int i = 0; i < MAX_BARS && !b; i++)
        if (!g_bars[i].handle) b = &g_bars[i];
    if (b && hWndParent)
    {
        memset(b, 0, sizeof *b);
        b->handle = h = ++g_next_bar;
        b->parent = hWndParent;
        b->left = nLeft; b->top = nTop; b->width = nWidth; b->height = nHeight;
        b->shown = 1;
        b->max = 100;
        b->settings.colorStart = 0x00FF00;
        b->settings.colorEnd = 0x0000FF;
        b->settings.colorBackground = colorParentBackColor;
    }
    pthread_mutex_unlock(&g_lock);
    return h;
}

#define BAR_CALL(h, body) \
    pthread_mutex_lock(&g_lock); \
    bar_t *b = find_bar(h); \
    if (b) { body; } \
    pthread_mutex_unlock(&g_lock); \
    return b ? ERR_NOERROR : ERR_INVALID_WINDOW;

int16_t djGraphicBarDestroy(intptr_t h) { BAR_CALL(h, b->handle = 0) }
int16_t djGraphicBarGetRange(intptr_t h, int32_t *nMin, int32_t *nMax) { BAR_CALL(h, *nMin = b->min; *nMax = b->max) }
int16_t djGraphicBarSetRange(intptr_t h, int nMin, int nMax) { BAR_CALL(h, b->min = nMin; b->max = nMax) }
int16_t djGraphicBarGetValue(intptr_t h, int32_t *nValue) { BAR_CALL(h, *nValue = b->value) }
int16_t djGraphicBarSetValue(intptr_t h, int nValue) { BAR_CALL(h, b->value = nValue) }
int16_t djGraphicBarGetSettings(intptr_t h, bar_settings_t *s) { BAR_CALL(h, *s = b->settings) }
int16_t djGraphicBarSetSettings(intptr_t h, const bar_settings_t *s) { BAR_CALL(h, b->settings = *s) }
int16_t djGraphicBarMove(intptr_t h, int nLeft, int nTop, int nWidth, int nHeight) { BAR_CALL(h, b->left = nLeft; b->top = nTop; b->width = nWidth; b->height = nHeight) }
int16_t djGraphicBarRefresh(intptr_t h) { BAR_CALL(h, (void)b) }
int16_t djGraphicBarSetFlatBorder(intptr_t h, int nWidth, int color) { BAR_CALL(h, b->border_width = nWidth; b->border_color = color) }
int16_t djGraphicBarShow(intptr_t h, int bShow) { BAR_CALL(h, b->shown = bShow) }

/* ---- VU levels ---- */

int wav_frames(const player_t *p, double pos_ms, int nFrames, float *out)
{
    int bytes = p->bits / 8;
    long first = (long)(pos_ms * p->frequency / 1000) - nFrames;
    if (first < 0) { nFrames += first; first = 0; }
    if (nFrames <= 0 || bytes <= 0 || p->block_align <= 0) return 0;
    unsigned char *buf = malloc((size_t)nFrames * p->block_align);
    FILE *f = fopen(p->path, "rb");
    size_t n = 0;
    if (f && fseek(f, p->data_offset + first * p->block_align, SEEK_SET) == 0)
        n = fread(buf, p->block_align, nFrames, f);
    if (f) fclose(f);
    for (size_t i = 0; i < n; i++)
        for (int c = 0; c < 2; c++)
        {
            const unsigned char *s = buf + i * p->block_align + (c < p->channels ? c : 0) * bytes;
            float v;
            if (p->format_tag == 3 && bytes == 4) memcpy(&v, s, 4);
            else if (bytes == 1) v = (s[0] - 128) / 128.0f;
            else v = (int16_t)(s[bytes - 2] | s[bytes - 1] << 8) / 32768.0f;  /* the top 16 bits */
            out[2 * i + c] = v;
        }
    free(buf);
    return (int)n;
}

/* Peak of each channel over the 50 ms of samples before pos_ms, scaled to 0..32767. */
void wav_peaks(const player_t *p, double pos_ms, int peak[2])
{
    int frames = p->frequency / 20;
    float *s = malloc(2 * sizeof *s * (frames > 0 ? frames : 1));
    int n = frames > 0 ? wav_frames(p, pos_ms, frames, s) : 0;
    peak[0] = peak[1] = 0;
    for (int i = 0; i < 2 * n; i++)
    {
        int v = (int)(fabsf(s[i]) * 32768);
        if (v > 32767) v = 32767;
        if (v > peak[i % 2]) peak[i % 2] = v;
    }
    free(s);
}

static void vu_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        player_t p;
        pthread_mutex_lock(&g_lock);
        int playing = g_players[i].allocated && g_players[i].status == STATUS_PLAYING;
        int keep_volume = playing && vumeter_keeps_volume(i);
        double pos = playing ? player_pos(&g_players[i]) : 0;
        if (playing) p = g_players[i];
        pthread_mutex_unlock(&g_lock);
        if (!playing) continue;
        if (p.started_at != g_since[i])
        {
            /* Playing began or resumed: the meters start from silence. */
            g_since[i] = p.started_at;
            g_level[i][0] = g_level[i][1] = 0;
        }

        int peak[2];
        wav_peaks(&p, pos, peak);
        float gain = effects_gain(i) * (keep_volume ? p.volume / 100 : 1);
        for (int c = 0; c < 2; c++)
            if ((peak[c] = (int)(peak[c] * gain)) > 32767) peak[c] = 32767;
        if (peak[0] == g_level[i][0] && peak[1] == g_level[i][1]) continue;
        g_level[i][0] = peak[0];
        g_level[i][1] = peak[1];
        post_player_event(i, EV_VUMETER, peak[0], peak[1], 0, NULL);
    }
}
