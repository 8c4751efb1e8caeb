/*
 * Part of the stand-in for the native audio engine (see engine.h): the players' waveform displays.
 * Nothing is drawn in their windows; each player's settings (JalteBex.WAVEFORM_DISPLAY_DESC) are
 * kept as given. The analyzer reads the player's PCM WAV samples into peaks (the lowest and highest
 * sample of each channel over the resolution asked for, in ms), saved and loaded as its own plain
 * format; a bitmap view draws them through libgdiplus (gdip.c), a pixel column a peak unless a width
 * is given, with the vertical lines added to the player's view.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    int     colorBackground, colorLine;
    int16_t nResolution, nUpdateResolution, bUseHalfColorForPeaks, nZoomPerc;
} waveform_desc_t;

static waveform_desc_t g_waveforms[MAX_PLAYERS];

void djGetConfigWaveform(int16_t nPlayer, waveform_desc_t *config)
{
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer)) *config = g_waveforms[nPlayer];
    pthread_mutex_unlock(&g_lock);
}

int16_t djSetConfigWaveform(int16_t nPlayer, const waveform_desc_t *config)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) g_waveforms[nPlayer] = *config;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* ---- the analyzer: a sound's peaks, and pictures of them ---- */

#define MAX_LINES    32
#define MAX_CHANNELS 8

typedef struct { int id, pos_ms, color, width; } vline_t;

typedef struct
{
    int      channels, res_ms, count;    /* count peaks a channel, each res_ms of the sound */
    int16_t *peaks;                      /* (min, max) of each channel, peak after peak */
    int      aborting, nlines;
    vline_t  lines[MAX_LINES];
} peaks_t;

static peaks_t g_peaks[MAX_PLAYERS];

/* Drops the player's peaks. Under g_lock. */
static void peaks_drop(peaks_t *k)
{
    free(k->peaks);
    k->peaks = NULL;
    k->count = 0;
}

static int16_t sample_at(const unsigned char *b, int bits)
{
    return bits == 8 ? (int16_t)((b[0] - 128) << 8) : (int16_t)(b[0] | b[1] << 8);
}

/* Reads the player's 8- or 16-bit PCM WAV file: each peak is the lowest and highest sample of each
   channel over nResolution ms. AnalyzeAbort, from another thread, stops it and leaves no peaks. */
int16_t djWaveformAnalyzeFullSound(int16_t nPlayer, int16_t nResolution)
{
    player_t p;
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || g_players[nPlayer].midi ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR) { p = g_players[nPlayer]; g_peaks[nPlayer].aborting = 0; }
    pthread_mutex_unlock(&g_lock);
    if (r != ERR_NOERROR) return (int16_t)r;
    if (nResolution <= 0 || p.format_tag != 1 || (p.bits != 8 && p.bits != 16) || p.channels < 1 || p.channels > MAX_CHANNELS)
        return ERR_VALUE_OUT_OF_RANGE;

    FILE *f = fopen(p.path, "rb");
    if (!f || fseek(f, p.data_offset, SEEK_SET) != 0) { if (f) fclose(f); return ERR_CANNOT_LOAD_FILE; }
    long frames = (long)(p.duration_ms * p.frequency / 1000), span = (long)p.frequency * nResolution;   /* 1000 x the frames a peak */
    if (span < 1) span = 1;
    int count = (int)((frames * 1000 + span - 1) / span), aborted = 0, width = p.bits / 8;
    int16_t *peaks = calloc((size_t)count * p.channels * 2 + 1, sizeof *peaks);
    unsigned char *block = malloc((size_t)(span / 1000 + 1) * p.block_align);
    for (int i = 0; i < count && !aborted; i++)
    {
        long start = (i * span + 999) / 1000, end = ((i + 1) * span + 999) / 1000;   /* peak i: the frames from i x res ms on */
        long got = (long)fread(block, p.block_align, (end < frames ? end : frames) - start, f);
        for (int c = 0; c < p.channels; c++)
        {
            int16_t lo = 0, hi = 0;
            for (long j = 0; j < got; j++)
            {
                int16_t s = sample_at(block + j * p.block_align + c * width, p.bits);
                if (j == 0 || s < lo) lo = s;
                if (j == 0 || s > hi) hi = s;
            }
            peaks[((long)i * p.channels + c) * 2] = lo;
            peaks[((long)i * p.channels + c) * 2 + 1] = hi;
        }
        pthread_mutex_lock(&g_lock);
        aborted = g_peaks[nPlayer].aborting;
        pthread_mutex_unlock(&g_lock);
    }
    fclose(f);
    free(block);
    pthread_mutex_lock(&g_lock);
    peaks_t *k = &g_peaks[nPlayer];
    peaks_drop(k);
    if (!aborted) { k->peaks = peaks; k->count = count; k->channels = p.channels; k->res_ms = nResolution; }
    pthread_mutex_unlock(&g_lock);
    if (aborted) free(peaks);
    return aborted ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
}

int16_t djWaveformAnalyzeAbort(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) { g_peaks[nPlayer].aborting = 1; peaks_drop(&g_peaks[nPlayer]); }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- peaks files: "ADJW", then channels, resolution (ms) and count as 32-bit numbers, then the peaks ---- */

int16_t djWaveformPeaksSave(int16_t nPlayer, const wchar16 *strPathname)
{
    pthread_mutex_lock(&g_lock);
    peaks_t *k = &g_peaks[valid_player(nPlayer) ? nPlayer : 0];
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !k->peaks ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    FILE *f = r == ERR_NOERROR ? w_fopen(strPathname, "wb") : NULL;
    if (r == ERR_NOERROR && !f) r = ERR_VALUE_OUT_OF_RANGE;
    if (f)
    {
        int32_t head[3] = { k->channels, k->res_ms, k->count };
        size_t n = (size_t)k->count * k->channels * 2;
        if (fwrite("ADJW", 1, 4, f) != 4 || fwrite(head, sizeof head, 1, f) != 1 || fwrite(k->peaks, sizeof *k->peaks, n, f) != n) r = ERR_VALUE_OUT_OF_RANGE;
        if (fclose(f) != 0) r = ERR_VALUE_OUT_OF_RANGE;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* Reads the peaks from f (closed here) into the player's. */
static int16_t peaks_read(int16_t nPlayer, FILE *f)
{
    char magic[4];
    int32_t head[3];
    int16_t *peaks = NULL;
    int ok = f && fread(magic, 4, 1, f) == 1 && !memcmp(magic, "ADJW", 4) && fread(head, sizeof head, 1, f) == 1 &&
             head[0] >= 1 && head[0] <= MAX_CHANNELS && head[1] > 0 && head[2] > 0 && head[2] < (1 << 24);
    if (ok)
    {
        size_t n = (size_t)head[2] * head[0] * 2;
        peaks = malloc(n * sizeof *peaks);
        ok = fread(peaks, sizeof *peaks, n, f) == n;
    }
    if (f) fclose(f);
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !ok ? ERR_CANNOT_LOAD_FILE : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        peaks_t *k = &g_peaks[nPlayer];
        peaks_drop(k);
        k->peaks = peaks; k->channels = head[0]; k->res_ms = head[1]; k->count = head[2];
    }
    pthread_mutex_unlock(&g_lock);
    if (r != ERR_NOERROR) free(peaks);
    return (int16_t)r;
}

int16_t djWaveformPeaksLoad(int16_t nPlayer, const wchar16 *strPathname) { return peaks_read(nPlayer, w_fopen(strPathname, "rb")); }

int16_t djWaveformPeaksLoadFromMemory(int16_t nPlayer, void *pBuffer, int nBufferLength)
{
    return peaks_read(nPlayer, pBuffer && nBufferLength > 0 ? fmemopen(pBuffer, nBufferLength, "rb") : NULL);
}

/* The peaks from nStartPos to nEndPos (ms; -1: the end): the first and how many. Under g_lock. */
static int peaks_range(int16_t nPlayer, int nStartPos, int nEndPos, int *first, int *n)
{
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    peaks_t *k = &g_peaks[nPlayer];
    if (!k->peaks) return ERR_NO_SOUND_LOADED;
    int last = nEndPos == -1 ? k->count : (int)(((long)nEndPos + k->res_ms - 1) / k->res_ms);
    if (last > k->count) last = k->count;
    *first = nStartPos / k->res_ms;
    *n = last - *first;
    return nStartPos < 0 || *n <= 0 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
}

int16_t djWaveformPeaksBufferLengthGet(int16_t nPlayer, int nStartPos, int nEndPos, int *nBufferLength)
{
    int first, n;
    pthread_mutex_lock(&g_lock);
    int r = peaks_range(nPlayer, nStartPos, nEndPos, &first, &n);
    if (r == ERR_NOERROR) *nBufferLength = n;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* Each peak's lowest and highest sample of the channel, as sample values or in percent of full scale. */
int16_t djWaveformPeaksBufferGet(int16_t nPlayer, int16_t nChannel, int nStartPos, int nEndPos, int bValueInPerc,
                                 float *pBufferMin, float *pBufferMax, int nBufferLength)
{
    int first, n;
    pthread_mutex_lock(&g_lock);
    int r = peaks_range(nPlayer, nStartPos, nEndPos, &first, &n);
    peaks_t *k = &g_peaks[nPlayer & (MAX_PLAYERS - 1)];
    if (r == ERR_NOERROR && (nChannel < 0 || nChannel >= k->channels)) r = ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR && (nBufferLength < n || !pBufferMin || !pBufferMax)) r = ERR_VALUE_OUT_OF_RANGE;
    for (int i = 0; r == ERR_NOERROR && i < n; i++)
    {
        const int16_t *pk = k->peaks + ((long)(first + i) * k->channels + nChannel) * 2;
        float scale = bValueInPerc ? 100.0f / 32768 : 1;
        pBufferMin[i] = pk[0] * scale;
        pBufferMax[i] = pk[1] * scale;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- the bitmap view: the channels one under the other, green on black, and the vertical lines ---- */

int16_t djWaveformBitmapViewVerticalLineAdd(int16_t nPlayer, int nUniqueId, int nPosition, int color, int16_t nMode, int nWidth)
{
    (void)nMode;
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT, i = 0;
    peaks_t *k = &g_peaks[nPlayer & (MAX_PLAYERS - 1)];
    while (r == ERR_NOERROR && i < k->nlines && k->lines[i].id != nUniqueId) i++;
    if (r == ERR_NOERROR && i == MAX_LINES) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR)
    {
        k->lines[i] = (vline_t){ nUniqueId, nPosition, color, nWidth > 0 ? nWidth : 1 };
        if (i == k->nlines) k->nlines++;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djWaveformBitmapViewVerticalLineRemove(int16_t nPlayer, int16_t nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int r = ERR_INDEX_ARGUMENT;
    peaks_t *k = &g_peaks[nPlayer & (MAX_PLAYERS - 1)];
    for (int i = 0; valid_player(nPlayer) && i < k->nlines; i++)
        if (k->lines[i].id == nUniqueId)
        {
            k->lines[i] = k->lines[--k->nlines];
            r = ERR_NOERROR;
            break;
        }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* The width of the whole view: a pixel a peak. */
int djWaveformBitmapViewGetWidth(int16_t nPlayer, int nStartPos, int nEndPos)
{
    int first, n;
    pthread_mutex_lock(&g_lock);
    int r = peaks_range(nPlayer, nStartPos, nEndPos, &first, &n);
    pthread_mutex_unlock(&g_lock);
    return r == ERR_NOERROR ? n : r;
}

/* Draws the view of the peaks in range as an RGB picture (malloc'd in *rgb); a width of 0 or less
   is the range's own width. */
static int render(int16_t nPlayer, int nStartPos, int nEndPos, int *width, int height, int bLines, unsigned char **rgb)
{
    int first, n;
    pthread_mutex_lock(&g_lock);
    int r = peaks_range(nPlayer, nStartPos, nEndPos, &first, &n);
    if (r == ERR_NOERROR && *width <= 0) *width = n;
    if (r == ERR_NOERROR && (height <= 0 || (long)*width * height > (1L << 26))) r = ERR_VALUE_OUT_OF_RANGE;
    if (r != ERR_NOERROR) { pthread_mutex_unlock(&g_lock); return r; }
    peaks_t *k = &g_peaks[nPlayer];
    int w = *width, band = height / k->channels;
    unsigned char *px = *rgb = calloc((size_t)w * height, 3);
    for (int x = 0; x < w; x++)
        for (int c = 0; c < k->channels; c++)
        {
            int lo = 32767, hi = -32768, mid = band * c + band / 2;
            for (long i = first + (long)x * n / w; i < first + ((long)(x + 1) * n + w - 1) / w; i++)
            {
                const int16_t *pk = k->peaks + (i * k->channels + c) * 2;
                if (pk[0] < lo) lo = pk[0];
                if (pk[1] > hi) hi = pk[1];
            }
            for (int y = mid - hi * (band / 2) / 32768; y <= mid - lo * (band / 2) / 32768 && hi >= lo; y++)
                if (y >= 0 && y < height) px[((long)y * w + x) * 3 + 1] = 0xC0;
        }
    double start_ms = (double)first * k->res_ms, span = (double)n * k->res_ms;
    for (int i = 0; bLines && i < k->nlines; i++)
    {
        const vline_t *l = &k->lines[i];
        int x0 = (int)((l->pos_ms - start_ms) * w / span);
        for (int x = x0; x < x0 + l->width && l->pos_ms >= start_ms && l->pos_ms < start_ms + span; x++)
            for (int y = 0; x < w && y < height; y++)
            {
                unsigned char *d = px + ((long)y * w + x) * 3;
                d[0] = l->color & 0xFF; d[1] = l->color >> 8 & 0xFF; d[2] = l->color >> 16 & 0xFF;   /* 0x00BBGGRR */
            }
    }
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The view as a libgdiplus bitmap (gdip.c), or an error code. */
static int view_bitmap(int16_t nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, int bLines, void **bitmap)
{
    unsigned char *rgb = NULL;
    int r = render(nPlayer, nStartPos, nEndPos, &nWidth, nHeight, bLines, &rgb);
    *bitmap = r == ERR_NOERROR ? gdip_bitmap_from_rgb(rgb, nWidth, nHeight) : NULL;
    free(rgb);
    return r != ERR_NOERROR ? r : *bitmap ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
}

int16_t djWaveformBitmapViewSaveToFile(int16_t nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, int16_t nWaveformType,
                                       const wchar16 *strPathname, int16_t nFormat, int nFormatParameter)
{
    (void)nWaveformType;
    void *bitmap;
    if (nFormat < 0 || nFormat > 4) return ERR_VALUE_OUT_OF_RANGE;
    int r = view_bitmap(nPlayer, nStartPos, nEndPos, nWidth, nHeight, 1, &bitmap);
    if (r != ERR_NOERROR) return (int16_t)r;
    char *path = w_to_utf8(strPathname);
    if (gdip_save(bitmap, path, nFormat, nFormatParameter) != 0) r = ERR_VALUE_OUT_OF_RANGE;
    free(path);
    gdip_api()->DisposeImage(bitmap);
    return (int16_t)r;
}

int16_t djWaveformBitmapViewCreateFile(int16_t nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, int16_t nWaveformType, const wchar16 *strPathname)
{
    return djWaveformBitmapViewSaveToFile(nPlayer, nStartPos, nEndPos, nWidth, nHeight, nWaveformType, strPathname, 0, 0);
}

/* The caller owns the bitmap; 0 when it can't be made. */
intptr_t djWaveformBitmapViewSaveToMemory(int16_t nPlayer, int nStartPos, int nEndPos, int nWidth, int nHeight, int16_t nWaveformType)
{
    (void)nWaveformType;
    void *bitmap;
    view_bitmap(nPlayer, nStartPos, nEndPos, nWidth, nHeight, 1, &bitmap);
    return (intptr_t)bitmap;
}

/* hDC is a device context as Mono's Graphics.GetHdc gives it. */
int16_t djWaveformBitmapViewDrawToHdc(int16_t nPlayer, intptr_t hDC, int nLeft, int nTop, int nWidth, int nHeight, int16_t nStereoMode,
                                      int bUseHalfColorsForPeaks, int bShowGraphicItems, int nStartPos, int nEndPos)
{
    (void)nStereoMode; (void)bUseHalfColorsForPeaks;
    void *bitmap;
    if (!hDC || nWidth <= 0) return ERR_VALUE_OUT_OF_RANGE;
    int r = view_bitmap(nPlayer, nStartPos, nEndPos, nWidth, nHeight, bShowGraphicItems, &bitmap);
    if (r != ERR_NOERROR) return (int16_t)r;
    const gdip_t *g = gdip_api();
    void *graphics = NULL;
    if (g->CreateFromHDC(hDC, &graphics) != 0 || g->DrawImageRectI(graphics, bitmap, nLeft, nTop, nWidth, nHeight) != 0) r = ERR_VALUE_OUT_OF_RANGE;
    if (graphics) g->DeleteGraphics(graphics);
    g->DisposeImage(bitmap);
    return (int16_t)r;
}
