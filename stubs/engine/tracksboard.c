/*
 * Part of the stand-in for the native audio engine (see engine.h): the tracks board and the
 * export of what a player plays. Nothing is drawn and no speech is synthesised. A board keeps
 * its tracks, items (speech from a text or a text file, lasting as long as speech.c says the
 * voice takes), their volume points and curves, its scrollbars' settings and its speakers
 * count (ADJ_SPEAKERS, else 2). The board's player is loaded with what the board composes, as
 * long as the board or its last item's end. An export writes a WAV file of silence of the
 * player's length; for the other formats, a text file naming the format and its encoder
 * settings (no encoder is rebuilt).
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERR_OFFSET_INVALID  -180   /* enumErrorCodes.cErrorDisplayTracksBoardOffsetInvalid */
#define CURVE_LINEAR        1300   /* enumVolumeCurves_Linear */
#define CURVE_CUSTOM        1304   /* enumVolumeCurves_Custom */
#define FORMAT_WAV             0   /* enumEncodingFormatsTracksBoard.ENCODING_FORMAT_DJ_WAV */
#define FORMAT_FIRST        1300   /* EF_TRACKSBOARD_SAMENATIVE, then MP3, WMA, OGG, OPUS, FLAC, AAC, AACPLUS */
#define MAX_ITEMS             64
#define MAX_POINTS            32
#define TEXT_LEN            4096

typedef struct
{
    int     pos;
    float   amp;
    char    name[256];
    int     curve;
    int16_t cp[4];
} point_t;

typedef struct
{
    int     id;
    char    name[256];
    int     track, offset, is_file, voice, muted, speaker, duration;
    char    text[TEXT_LEN];     /* the text, or the text file's path */
    float   amp;
    int     npoints;
    point_t points[MAX_POINTS];
} item_t;

/* The engine form of the scrollbars' settings (JalteBex/Structs.cs). */
typedef struct
{
    int     colorBackground, colorThumb;
    int16_t bVisibleTop, bVisibleBottom, nSizeInPixels;
} scrollbars_t;

typedef struct
{
    int          created, tracks, duration, speakers, nitems, next_id;
    scrollbars_t scrollbars;
    item_t       items[MAX_ITEMS];
} board_t;

/* The engine forms of the encoder settings (JalteBex/Structs.cs), handed by pointer. */
typedef struct
{
    int16_t  nEncodeFormat, nEncodeWmaMode, nEncodeWmaVBRQuality, nEncodeWmaCBR, nEncodeWmaProfile, nEncodeOggMode;
    float    fEncodeOggQuality;
    int16_t  nEncodeOggBitrate, nEncodeOggResampleFreq;
    int      bEncodeOggDownmix;
    int16_t  nEncodeMp3Mode, nEncodeMp3Presets, nEncodeMp3ABR, nEncodeMp3CBR;
    int      bEncodeMp3Downmix;
    wchar16 *strEncodeOggCustomString, *strEncodeMp3CustomString;
    int16_t  nEncodeAacMode;
    float    fEncodeAacQuality;
    int      bEncodeAacWrapMp4;
    wchar16 *strEncodeAacCustomString;
} encoding_desc_t;
typedef struct { int16_t nEncodeOpusMode, nEncodeOpusBitrate, nEncodeOpusDownmixMode; wchar16 *strEncodeOpusCustomString; } encoding_opus_t;
typedef struct { int16_t nEncodeMode, nEncodeBitrate; wchar16 *strEncodeCustomString; } encoding_aacp_t;
typedef struct { int16_t nWavMode, nW64Mode, nFLACMode; } encoding_modes_t;

typedef struct { int format, mode; } encoding_t;

static board_t g_boards[MAX_PLAYERS];
static encoding_t g_encoding[MAX_PLAYERS];
static int16_t g_opus_mode[MAX_PLAYERS], g_aacp_mode[MAX_PLAYERS], g_wav_mode[MAX_PLAYERS], g_flac_mode[MAX_PLAYERS];

static board_t *board(int nPlayer)   /* call under g_lock */
{
    return nPlayer >= 0 && nPlayer < MAX_PLAYERS && g_boards[nPlayer].created ? &g_boards[nPlayer] : NULL;
}

static item_t *item(board_t *b, int id)
{
    for (int i = 0; b && i < b->nitems; i++)
        if (b->items[i].id == id) return &b->items[i];
    return NULL;
}

/* The board's player plays what the board composes. */
static void compose(int nPlayer, board_t *b)
{
    int len = b->duration;
    for (int i = 0; i < b->nitems; i++)
        if (b->items[i].offset + b->items[i].duration > len) len = b->items[i].offset + b->items[i].duration;
    if (!valid_player(nPlayer)) return;
    player_t *p = &g_players[nPlayer];
    p->loaded = 1; p->path[0] = 0; p->duration_ms = len;
    p->format_tag = 1; p->channels = 2; p->frequency = 44100; p->bits = 16; p->block_align = 4; p->byte_rate = 176400;
    if (p->status == STATUS_NOT_LOADED) p->status = STATUS_STOPPED;
}

/* Finds the board and item under g_lock, runs op, recomposes, and answers ERR_NOERROR, or the
   error op sets in err, or ERR_INDEX_ARGUMENT for an unknown board or item. */
#define WITH_ITEM(nPlayer, id, op) \
    int16_t err = ERR_NOERROR; \
    pthread_mutex_lock(&g_lock); \
    board_t *b = board(nPlayer); \
    item_t *it = item(b, id); \
    if (!it) err = ERR_INDEX_ARGUMENT; \
    else { op; compose(nPlayer, b); } \
    pthread_mutex_unlock(&g_lock); \
    return err;
#define WITH_POINT(nPlayer, id, idx, op) \
    WITH_ITEM(nPlayer, id, if (idx < 0 || idx >= it->npoints) err = ERR_INDEX_ARGUMENT; else { point_t *pt = &it->points[idx]; op; })
#define WITH_BOARD(nPlayer, op) \
    int16_t err = ERR_NOERROR; \
    pthread_mutex_lock(&g_lock); \
    board_t *b = board(nPlayer); \
    if (!b) err = ERR_INDEX_ARGUMENT; \
    else { op; } \
    pthread_mutex_unlock(&g_lock); \
    return err;

static void set_text(char *dst, const wchar16 *s, int len)
{
    char *u = w_to_utf8(s);
    snprintf(dst, len, "%s", u);
    free(u);
}

int16_t djTrackBoardCreate(int16_t nPlayer, intptr_t hWndParent, int nLeft, int nTop, int nWidth, int nHeight,
                           int nInitialDurationMs, int nTracks, int colorParentBackColor)
{
    (void)hWndParent; (void)nLeft; (void)nTop; (void)nWidth; (void)nHeight; (void)colorParentBackColor;
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return ERR_INDEX_ARGUMENT;
    const char *speakers = getenv("ADJ_SPEAKERS");
    pthread_mutex_lock(&g_lock);
    board_t *b = &g_boards[nPlayer];
    memset(b, 0, sizeof *b);
    b->created = 1; b->tracks = nTracks; b->duration = nInitialDurationMs; b->next_id = 1;
    b->speakers = speakers && atoi(speakers) > 0 ? atoi(speakers) : 2;
    scrollbars_t s = { 0xC0C0C0, 0x808080, 0, 1, 16 };
    b->scrollbars = s;
    compose(nPlayer, b);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djTrackBoardDestroy(int16_t nPlayer) { WITH_BOARD(nPlayer, b->created = 0) }
int16_t djTrackBoardTracksCountGet(int16_t nPlayer, int *n) { WITH_BOARD(nPlayer, *n = b->tracks) }
int16_t djTrackBoardItemsCountGet(int16_t nPlayer, int *n) { WITH_BOARD(nPlayer, *n = b->nitems) }
int16_t djTrackBoardSpeakersNumGet(int16_t nPlayer, int *n) { WITH_BOARD(nPlayer, *n = b->speakers) }
int16_t djTrackBoardSpeakersNumSet(int16_t nPlayer, int n) { WITH_BOARD(nPlayer, b->speakers = n) }
int16_t djTrackBoardSettingsScrollbarsGet(int16_t nPlayer, scrollbars_t *s) { WITH_BOARD(nPlayer, *s = b->scrollbars) }
int16_t djTrackBoardSettingsScrollbarsSet(int16_t nPlayer, const scrollbars_t *s) { WITH_BOARD(nPlayer, b->scrollbars = *s) }
int16_t djTrackBoardCurrentDurationGet(int16_t nPlayer, int *n)
{
    WITH_BOARD(nPlayer, compose(nPlayer, b); *n = valid_player(nPlayer) ? (int)g_players[nPlayer].duration_ms : b->duration)
}
int16_t djTrackBoardItemUniqueIdGet(int16_t nPlayer, int nItem, int *id)
{
    WITH_BOARD(nPlayer, if (nItem < 0 || nItem >= b->nitems) err = ERR_INDEX_ARGUMENT; else *id = b->items[nItem].id)
}

/* A speech item, from a text or from a text file. */
static int16_t speech_add(int16_t nPlayer, const wchar16 *name, int nTrack, const wchar16 *src, int is_file, int nVoice, int nOffsetMs, int *id)
{
    char *path = is_file ? w_to_utf8(src) : NULL;
    int duration = is_file ? speech_file_duration_ms(path) : speech_duration_ms(src);
    free(path);
    if (duration < 0) return ERR_CANNOT_LOAD_FILE;
    if (nVoice < 0 || nVoice >= speech_voices()) return ERR_VALUE_OUT_OF_RANGE;
    WITH_BOARD(nPlayer,
        if (b->nitems == MAX_ITEMS || nTrack < 0 || nTrack >= b->tracks) err = ERR_VALUE_OUT_OF_RANGE;
        else
        {
            item_t *it = &b->items[b->nitems++];
            memset(it, 0, sizeof *it);
            it->id = *id = b->next_id++;
            set_text(it->name, name, sizeof it->name);
            set_text(it->text, src, sizeof it->text);
            it->is_file = is_file; it->track = nTrack; it->voice = nVoice; it->offset = nOffsetMs;
            it->duration = duration; it->amp = 1.0f;
            compose(nPlayer, b);
        })
}

int16_t djTrackBoardItemSpeechFromStringAdd(int16_t nPlayer, const wchar16 *name, int nTrack, const wchar16 *text, int nVoice,
                                            int bRemoveFinalSilence, int nOffsetMs, int *id)
{
    (void)bRemoveFinalSilence;
    return speech_add(nPlayer, name, nTrack, text, 0, nVoice, nOffsetMs, id);
}

int16_t djTrackBoardItemSpeechFromFileAdd(int16_t nPlayer, const wchar16 *name, int nTrack, const wchar16 *path, int nVoice,
                                          int bRemoveFinalSilence, int nOffsetMs, int *id)
{
    (void)bRemoveFinalSilence;
    return speech_add(nPlayer, name, nTrack, path, 1, nVoice, nOffsetMs, id);
}

int16_t djTrackBoardItemSpeechStringSet(int16_t nPlayer, int id, const wchar16 *text)
{
    int duration = speech_duration_ms(text);
    WITH_ITEM(nPlayer, id, set_text(it->text, text, TEXT_LEN); it->is_file = 0; it->duration = duration)
}

int16_t djTrackBoardItemSpeechFileSet(int16_t nPlayer, int id, const wchar16 *path)
{
    char *u = w_to_utf8(path);
    int duration = speech_file_duration_ms(u);
    free(u);
    if (duration < 0) return ERR_CANNOT_LOAD_FILE;
    WITH_ITEM(nPlayer, id, set_text(it->text, path, TEXT_LEN); it->is_file = 1; it->duration = duration)
}

int16_t djTrackBoardItemSpeechTextGet(int16_t nPlayer, int id, int *bIsFile, wchar16 *buf, int *len)
{
    WITH_ITEM(nPlayer, id, *bIsFile = it->is_file; utf8_to_w(it->text, buf, *len))
}
int16_t djTrackBoardItemFriendlyNameGet(int16_t nPlayer, int id, wchar16 *buf, int *len) { WITH_ITEM(nPlayer, id, utf8_to_w(it->name, buf, *len)) }
int16_t djTrackBoardItemFriendlyNameSet(int16_t nPlayer, int id, const wchar16 *s) { WITH_ITEM(nPlayer, id, set_text(it->name, s, sizeof it->name)) }
int16_t djTrackBoardItemSpeechVoiceGet(int16_t nPlayer, int id, int *v) { WITH_ITEM(nPlayer, id, *v = it->voice) }
int16_t djTrackBoardItemSpeechVoiceSet(int16_t nPlayer, int id, int v)
{
    WITH_ITEM(nPlayer, id, if (v < 0 || v >= speech_voices()) err = ERR_VALUE_OUT_OF_RANGE; else it->voice = v)
}
int16_t djTrackBoardItemAmplitudeGet(int16_t nPlayer, int id, float *f) { WITH_ITEM(nPlayer, id, *f = it->amp) }
int16_t djTrackBoardItemAmplitudeSet(int16_t nPlayer, int id, float f, int bAutoRefresh) { (void)bAutoRefresh; WITH_ITEM(nPlayer, id, it->amp = f) }
int16_t djTrackBoardItemTrackGet(int16_t nPlayer, int id, int *n) { WITH_ITEM(nPlayer, id, *n = it->track) }
int16_t djTrackBoardItemTrackSet(int16_t nPlayer, int id, int n)
{
    WITH_ITEM(nPlayer, id, if (n < 0 || n >= b->tracks) err = ERR_VALUE_OUT_OF_RANGE; else it->track = n)
}
int16_t djTrackBoardItemOffsetGet(int16_t nPlayer, int id, int *n) { WITH_ITEM(nPlayer, id, *n = it->offset) }
int16_t djTrackBoardItemOffsetSet(int16_t nPlayer, int id, int n)
{
    WITH_ITEM(nPlayer, id, if (n < 0) err = ERR_VALUE_OUT_OF_RANGE; else it->offset = n)
}
int16_t djTrackBoardItemMuteStateGet(int16_t nPlayer, int id, int *b_) { WITH_ITEM(nPlayer, id, *b_ = it->muted) }
int16_t djTrackBoardItemMuteStateSet(int16_t nPlayer, int id, int b_) { WITH_ITEM(nPlayer, id, it->muted = b_ != 0) }
int16_t djTrackBoardItemSpeakerGet(int16_t nPlayer, int id, int16_t *n) { WITH_ITEM(nPlayer, id, *n = (int16_t)it->speaker) }
int16_t djTrackBoardItemSpeakerSet(int16_t nPlayer, int id, int16_t n) { WITH_ITEM(nPlayer, id, it->speaker = n) }
int16_t djTrackBoardItemDurationGet(int16_t nPlayer, int id, int *loaded, int *original)
{
    WITH_ITEM(nPlayer, id, *loaded = *original = it->duration)
}

/* A volume point lies inside its item, and between the points beside it. */
static int point_fits(item_t *it, int idx, int pos)
{
    return pos >= 0 && pos <= it->duration
        && (idx == 0 || pos >= it->points[idx - 1].pos) && (idx >= it->npoints - 1 || pos <= it->points[idx + 1].pos);
}

int16_t djTrackBoardItemVolumePointAdd(int16_t nPlayer, int id, int pos, float amp, const wchar16 *name)
{
    WITH_ITEM(nPlayer, id,
        int idx = 0;
        while (idx < it->npoints && it->points[idx].pos <= pos) idx++;
        if (it->npoints == MAX_POINTS) err = ERR_VALUE_OUT_OF_RANGE;
        else if (pos < 0 || pos > it->duration) err = ERR_OFFSET_INVALID;
        else
        {
            memmove(&it->points[idx + 1], &it->points[idx], (it->npoints++ - idx) * sizeof(point_t));
            point_t *pt = &it->points[idx];
            memset(pt, 0, sizeof *pt);
            pt->pos = pos; pt->amp = amp; pt->curve = CURVE_LINEAR;
            set_text(pt->name, name, sizeof pt->name);
        })
}

int16_t djTrackBoardItemVolumePointCountGet(int16_t nPlayer, int id, int *n) { WITH_ITEM(nPlayer, id, *n = it->npoints) }
int16_t djTrackBoardItemVolumePointRemove(int16_t nPlayer, int id, int idx)
{
    WITH_POINT(nPlayer, id, idx, memmove(pt, pt + 1, (--it->npoints - idx) * sizeof(point_t)))
}
int16_t djTrackBoardItemVolumePointPositionGet(int16_t nPlayer, int id, int idx, int *n) { WITH_POINT(nPlayer, id, idx, *n = pt->pos) }
int16_t djTrackBoardItemVolumePointPositionSet(int16_t nPlayer, int id, int idx, int n, int bAutoRefresh)
{
    (void)bAutoRefresh;
    WITH_POINT(nPlayer, id, idx, if (point_fits(it, idx, n)) pt->pos = n; else err = ERR_OFFSET_INVALID)
}
int16_t djTrackBoardItemVolumePointAmplitudeGet(int16_t nPlayer, int id, int idx, float *f) { WITH_POINT(nPlayer, id, idx, *f = pt->amp) }
int16_t djTrackBoardItemVolumePointAmplitudeSet(int16_t nPlayer, int id, int idx, float f, int bAutoRefresh)
{
    (void)bAutoRefresh;
    WITH_POINT(nPlayer, id, idx, pt->amp = f)
}
int16_t djTrackBoardItemVolumePointFriendlyNameGet(int16_t nPlayer, int id, int idx, wchar16 *buf, int *len)
{
    WITH_POINT(nPlayer, id, idx, utf8_to_w(pt->name, buf, *len))
}
int16_t djTrackBoardItemVolumePointFriendlyNameSet(int16_t nPlayer, int id, int idx, const wchar16 *s)
{
    WITH_POINT(nPlayer, id, idx, set_text(pt->name, s, sizeof pt->name))
}
int16_t djTrackBoardItemVolumePointCurveGet(int16_t nPlayer, int id, int idx, int16_t *nCurve, int16_t *lx, int16_t *ly, int16_t *rx, int16_t *ry)
{
    WITH_POINT(nPlayer, id, idx, *nCurve = (int16_t)pt->curve; *lx = pt->cp[0]; *ly = pt->cp[1]; *rx = pt->cp[2]; *ry = pt->cp[3])
}

/* A custom curve takes its handles from the given curve designer, whichever instance made it. */
int16_t djTrackBoardItemVolumePointCurveSet(int16_t nPlayer, int id, int idx, int16_t nCurve, int nDesignerId, int bAutoRefresh)
{
    int16_t cp[4] = { 0, 0, 0, 0 };
    (void)bAutoRefresh;
    if (nCurve == CURVE_CUSTOM && curve_designer_points(nDesignerId, cp) != ERR_NOERROR) return ERR_VALUE_OUT_OF_RANGE;
    WITH_POINT(nPlayer, id, idx, pt->curve = nCurve; memcpy(pt->cp, cp, sizeof cp))
}

/* ---- encoder settings and export ---- */

int16_t djSetPlayerEncodingParameters(int16_t nPlayer, const encoding_desc_t *d)
{
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    g_encoding[nPlayer].format = d->nEncodeFormat;
    g_encoding[nPlayer].mode = d->nEncodeFormat == FORMAT_FIRST + 1 ? d->nEncodeMp3Mode
                             : d->nEncodeFormat == FORMAT_FIRST + 2 ? d->nEncodeWmaMode
                             : d->nEncodeFormat == FORMAT_FIRST + 3 ? d->nEncodeOggMode
                             : d->nEncodeFormat == FORMAT_FIRST + 6 ? d->nEncodeAacMode : 0;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djSetPlayerEncodingParametersOpus(int16_t nPlayer, const encoding_opus_t *d)
{
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return ERR_INDEX_ARGUMENT;
    g_opus_mode[nPlayer] = d->nEncodeOpusMode;
    return ERR_NOERROR;
}

int16_t djSetPlayerEncodingParametersAacPlus(int16_t nPlayer, const encoding_aacp_t *d)
{
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return ERR_INDEX_ARGUMENT;
    g_aacp_mode[nPlayer] = d->nEncodeMode;
    return ERR_NOERROR;
}

void djSetMiscEncodingModes(int16_t nPlayer, const encoding_modes_t *d)
{
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return;
    g_wav_mode[nPlayer] = d->nWavMode;
    g_flac_mode[nPlayer] = d->nFLACMode;
}

static void put16(FILE *f, int v) { fputc(v & 0xFF, f); fputc((v >> 8) & 0xFF, f); }
static void put32(FILE *f, uint32_t v) { put16(f, v & 0xFFFF); put16(f, v >> 16); }

/* Writes what the player plays from nStartPosition to nEndPosition (-1: its end). Frequency
   and channels 0 keep the board's (its speakers) or the loaded sound's. */
int djPlayerRequestExportToFile(int16_t nPlayer, int nFrequency, int nChannels, int nBitsPerSample,
                                int nStartPosition, int nEndPosition, const wchar16 *strPathname)
{
    static const char *names[] = { "same as native", "MP3", "WMA", "OGG Vorbis", "Opus", "FLAC", "AAC", "AAC+" };
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer) || !g_players[nPlayer].loaded) { pthread_mutex_unlock(&g_lock); return ERR_NO_SOUND_LOADED; }
    player_t *p = &g_players[nPlayer];
    int channels = nChannels > 0 ? nChannels : g_boards[nPlayer].created ? g_boards[nPlayer].speakers : p->channels;
    int frequency = nFrequency > 0 ? nFrequency : p->frequency;
    int bits = nBitsPerSample > 0 ? nBitsPerSample : 16;
    int end = nEndPosition < 0 || nEndPosition > p->duration_ms ? (int)p->duration_ms : nEndPosition;
    int ms = end > nStartPosition ? end - nStartPosition : 0;
    encoding_t enc = g_encoding[nPlayer];
    int modes[] = { 0, enc.mode, enc.mode, enc.mode, g_opus_mode[nPlayer], g_flac_mode[nPlayer], enc.mode, g_aacp_mode[nPlayer] };
    pthread_mutex_unlock(&g_lock);

    char *path = w_to_utf8(strPathname);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';   /* a Windows path names the same place here */
    FILE *f = fopen(path, "wb");
    free(path);
    if (!f) return ERR_CANNOT_LOAD_FILE;
    if (enc.format == FORMAT_WAV)
    {
        uint32_t block = channels * bits / 8, frames = (uint32_t)((double)ms * frequency / 1000), size = frames * block;
        fwrite("RIFF", 1, 4, f); put32(f, 36 + size); fwrite("WAVEfmt ", 1, 8, f);
        put32(f, 16); put16(f, 1); put16(f, channels); put32(f, frequency); put32(f, frequency * block); put16(f, block); put16(f, bits);
        fwrite("data", 1, 4, f); put32(f, size);
        char *zeros = calloc(1, 65536);
        for (uint32_t left = size; left > 0; left -= left < 65536 ? left : 65536) fwrite(zeros, 1, left < 65536 ? left : 65536, f);
        free(zeros);
    }
    else
    {
        int k = enc.format - FORMAT_FIRST;
        fprintf(f, "%s audio written by the engine stand-in, not encoded\nencode mode: %d\nwav mode: %d\nchannels: %d\nfrequency: %d\nduration: %d ms\n",
                k >= 0 && k < 8 ? names[k] : "unknown format", k >= 0 && k < 8 ? modes[k] : 0, g_wav_mode[nPlayer], channels, frequency, ms);
    }
    fclose(f);
    return ERR_NOERROR;
}

/* ---- the output device of a stream ---- */

int djGetOutputsCount(void);   /* engine.c */

int16_t djGetOutputDevice(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int16_t n = valid_player(nPlayer) ? (int16_t)g_players[nPlayer].output : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return n;
}

int16_t djChangeOutputDevice(int16_t nPlayer, int16_t nOutput)
{
    if (nOutput < 0 || nOutput >= djGetOutputsCount()) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    int ok = valid_player(nPlayer);
    if (ok) g_players[nPlayer].output = nOutput;
    pthread_mutex_unlock(&g_lock);
    return ok ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}
