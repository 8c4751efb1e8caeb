/*
 * Part of the stand-in for the native audio engine (see engine.h): the tracks board and the
 * export of what a player plays. Nothing is drawn and no speech is synthesised. A board keeps
 * its tracks, items (speech from a text or a text file, lasting as long as speech.c says the
 * voice takes; a range of a WAV or RAW file), their volume points, curves and fades, its view,
 * settings, vertical lines and speakers count (ADJ_SPEAKERS, else 2). The board's player is
 * loaded with what the board composes, as long as the board or its last item's end. An export
 * writes the samples the player plays (a board's sound items mixed, or its loaded WAV file): a WAV
 * file, or through libsndfile an MP3, OGG Vorbis, Opus, FLAC or W64 one.
 */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sndfile.h>

#define ERR_OFFSET_INVALID  -180   /* enumErrorCodes.cErrorDisplayTracksBoardOffsetInvalid */
#define CURVE_LINEAR        1300   /* enumVolumeCurves_Linear */
#define CURVE_CUSTOM        1304   /* enumVolumeCurves_Custom */
#define FORMAT_WAV             0   /* enumEncodingFormatsTracksBoard.ENCODING_FORMAT_DJ_WAV */
#define FORMAT_FIRST        1300   /* EF_TRACKSBOARD_SAMENATIVE, then MP3, WMA, OGG, OPUS, FLAC, AAC, AACPLUS */
#define ERR_NO_DATA         -181   /* enumErrorCodes.ERR_CLIPBOARD_NO_DATA */
#define ERR_NOT_AVAILABLE   -251   /* enumErrorCodes.ERR_NOT_AVAILABLE */
#define MAX_ITEMS             64
#define MAX_POINTS            32
#define MAX_TRACKS            32
#define MAX_LINES             64
#define TEXT_LEN            4096
#define ITEM_SOUND             0   /* an item's type: a sound file */
#define ITEM_SPEECH            1
#define RAW_PCM_S16         1200   /* enumRAWEncodeModes.RAW_ENCODE_PCM_S16 */
#define RULER_H               24   /* the ruler's height over the tracks, in pixels */

typedef struct
{
    int     pos;
    float   amp;
    char    name[256];
    int     curve;
    int16_t cp[4];          /* a custom curve's handles, fade-in orientation */
    int     out;            /* they came from a designer that shows a fade out (read back turned) */
} point_t;

typedef struct { int len, curve; int16_t cp[4]; int out; } fade_t;

typedef struct
{
    int     id;
    char    name[256];
    int     track, offset, is_file, voice, muted, speaker, duration;
    char    text[TEXT_LEN];     /* the text, or the text file's path */
    float   amp;
    int     npoints;
    point_t points[MAX_POINTS];
    int     type, original, start, end;       /* start and end: the range of the file loaded */
    int     raw_freq, raw_channels, raw_big;  /* a RAW file's format (raw_freq 0: a WAV file) */
    int     locked, pos_locked;
    fade_t  fade[2];                          /* fade out, fade in */
    int     colors[6];
} item_t;

/* The engine form of the scrollbars' settings (JalteBex/Structs.cs). */
typedef struct
{
    int     colorBackground, colorThumb;
    int16_t bVisibleTop, bVisibleBottom, nSizeInPixels;
} scrollbars_t;

/* GDI LOGFONT without its face name (JalteBex.ADJ_LOGFONT_DLL), and a font as kept. */
typedef struct
{
    int     lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
} logfont_t;
typedef struct { logfont_t lf; char face[64]; } font_t;

typedef struct { int id, pos; char name[256], desc[1024]; } vline_t;

typedef struct
{
    int          created, tracks, duration, speakers, nitems, next_id;
    scrollbars_t scrollbars;
    item_t       items[MAX_ITEMS];
    int          track_muted[MAX_TRACKS], track_locked[MAX_TRACKS], selected;
    /* the view: its size, the range of time shown, the first track shown and the tracks' zoom */
    int          width, height, view_begin, view_end, view_mode, first_track, vzoom;
    int          head_shown, head_pos, icons;
    int          nlines, next_line;
    vline_t      lines[MAX_LINES];
    font_t       fonts[2];                    /* rulers, items */
    int          time_hour, time_digits, time_zeroes;
    char         time_seps[2][8];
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

static board_t g_boards[MAX_PLAYERS];
/* the encoder settings each player exports with (their strings are not kept) */
static encoding_desc_t g_desc[MAX_PLAYERS];
static encoding_opus_t g_opus[MAX_PLAYERS];
static int g_flac[MAX_PLAYERS];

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
static int board_length(board_t *b)
{
    int len = b->duration;
    for (int i = 0; i < b->nitems; i++)
        if (b->items[i].offset + b->items[i].duration > len) len = b->items[i].offset + b->items[i].duration;
    return len;
}

static void compose(int nPlayer, board_t *b)
{
    int len = board_length(b);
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

static const font_t g_font = { { -11, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 0 }, "Arial" };

static void board_defaults(board_t *b, int width, int height)
{
    b->width = width; b->height = height;
    b->view_end = board_length(b); b->selected = -1;
    b->fonts[0] = b->fonts[1] = g_font; b->time_digits = 3; strcpy(b->time_seps[0], ":"); strcpy(b->time_seps[1], ".");
}

static void no_fade(fade_t *f)
{
    memset(f, 0, sizeof *f);
    f->curve = CURVE_LINEAR;
}

static void item_defaults(item_t *it)
{
    static const int colors[6] = { 0x00FF00, 0x00C000, 0x00FFFF, 0x0000FF, 0xFF0000, 0xFFFFFF };
    memcpy(it->colors, colors, sizeof colors);
    no_fade(&it->fade[0]); no_fade(&it->fade[1]);
}

int16_t djTrackBoardCreate(int16_t nPlayer, intptr_t hWndParent, int nLeft, int nTop, int nWidth, int nHeight,
                           int nInitialDurationMs, int nTracks, int colorParentBackColor)
{
    (void)hWndParent; (void)nLeft; (void)nTop; (void)colorParentBackColor;
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return ERR_INDEX_ARGUMENT;
    if (nTracks < 0 || nTracks > MAX_TRACKS) return ERR_VALUE_OUT_OF_RANGE;
    const char *speakers = getenv("ADJ_SPEAKERS");
    pthread_mutex_lock(&g_lock);
    board_t *b = &g_boards[nPlayer];
    memset(b, 0, sizeof *b);
    b->created = 1; b->tracks = nTracks; b->duration = nInitialDurationMs; b->next_id = 1;
    b->speakers = speakers && atoi(speakers) > 0 ? atoi(speakers) : 2;
    scrollbars_t s = { 0xC0C0C0, 0x808080, 0, 1, 16 };
    b->scrollbars = s;
    board_defaults(b, nWidth, nHeight);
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

/* A new item of the board at the end of its list, or NULL when the board is full or the track is not one of its tracks. */
static item_t *new_item(board_t *b, const wchar16 *name, int nTrack, int nOffsetMs, const wchar16 *src, int duration, int *id)
{
    if (b->nitems == MAX_ITEMS || nTrack < 0 || nTrack >= b->tracks || nOffsetMs < 0) return NULL;
    item_t *it = &b->items[b->nitems++];
    memset(it, 0, sizeof *it);
    it->id = *id = b->next_id++;
    set_text(it->name, name, sizeof it->name);
    set_text(it->text, src, sizeof it->text);
    it->track = nTrack; it->offset = nOffsetMs; it->duration = it->original = it->end = duration; it->amp = 1.0f;
    item_defaults(it);
    return it;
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
        item_t *it = new_item(b, name, nTrack, nOffsetMs, src, duration, id);
        if (!it) err = ERR_VALUE_OUT_OF_RANGE;
        else
        {
            it->is_file = is_file; it->voice = nVoice; it->type = ITEM_SPEECH;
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
    WITH_ITEM(nPlayer, id, set_text(it->text, text, TEXT_LEN); it->is_file = 0; it->duration = it->original = it->end = duration)
}

int16_t djTrackBoardItemSpeechFileSet(int16_t nPlayer, int id, const wchar16 *path)
{
    char *u = w_to_utf8(path);
    int duration = speech_file_duration_ms(u);
    free(u);
    if (duration < 0) return ERR_CANNOT_LOAD_FILE;
    WITH_ITEM(nPlayer, id, set_text(it->text, path, TEXT_LEN); it->is_file = 1; it->duration = it->original = it->end = duration)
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
    WITH_ITEM(nPlayer, id, *loaded = it->duration; *original = it->original)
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
    WITH_POINT(nPlayer, id, idx,
        *nCurve = (int16_t)pt->curve; *lx = pt->cp[0]; *ly = pt->out ? 100 - pt->cp[1] : pt->cp[1]; *rx = pt->cp[2]; *ry = pt->out ? 100 - pt->cp[3] : pt->cp[3])
}

/* A custom curve takes its handles from the given curve designer, whichever instance made it. */
int16_t djTrackBoardItemVolumePointCurveSet(int16_t nPlayer, int id, int idx, int16_t nCurve, int nDesignerId, int bAutoRefresh)
{
    int16_t cp[4] = { 0, 0, 0, 0 };
    int out = 0;
    (void)bAutoRefresh;
    if (nCurve == CURVE_CUSTOM && curve_designer_curve(nDesignerId, cp, &out) != ERR_NOERROR) return ERR_VALUE_OUT_OF_RANGE;
    WITH_POINT(nPlayer, id, idx, pt->curve = nCurve; memcpy(pt->cp, cp, sizeof cp); pt->out = out)
}

/* ---- sound items ---- */

/* The format of a sound file: a WAV file's from its header, a RAW file's (raw_freq > 0) as given. -1: none. */
static int sound_format(const char *path, int raw_freq, int raw_channels, player_t *p)
{
    memset(p, 0, sizeof *p);
    if (!raw_freq) return wav_read_header(path, p);
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fclose(f);
    p->channels = raw_channels; p->frequency = raw_freq; p->bits = 16; p->block_align = raw_channels * 2;
    p->byte_rate = raw_freq * p->block_align; p->duration_ms = size * 1000.0 / p->byte_rate;
    return 0;
}

/* A sound item: the range nStart..nEnd (nEnd 0 or less: the file's end) of a WAV or RAW file. */
static int16_t sound_add(int16_t nPlayer, const wchar16 *name, int nTrack, const wchar16 *path, int raw_freq, int raw_channels,
                         int raw_big, int nOffsetMs, int nStart, int nEnd, int *id)
{
    player_t p;
    char *u = w_to_utf8(path);
    int r = sound_format(u, raw_freq, raw_channels, &p);
    free(u);
    if (r < 0) return ERR_CANNOT_LOAD_FILE;
    int len = (int)p.duration_ms;
    if (nEnd <= 0) nEnd = len;
    if (nStart < 0 || nStart >= nEnd || nEnd > len) return ERR_VALUE_OUT_OF_RANGE;
    WITH_BOARD(nPlayer,
        item_t *it = new_item(b, name, nTrack, nOffsetMs, path, nEnd - nStart, id);
        if (!it) err = ERR_VALUE_OUT_OF_RANGE;
        else
        {
            it->type = ITEM_SOUND; it->original = len; it->start = nStart; it->end = nEnd;
            it->raw_freq = raw_freq; it->raw_channels = raw_channels; it->raw_big = raw_big;
            compose(nPlayer, b);
        })
}

int16_t djTrackBoardItemSoundFileAdd(int16_t nPlayer, const wchar16 *name, int nTrack, const wchar16 *path, int nOffsetMs,
                                     int nStartPositionMs, int nEndPositionMs, int *id)
{
    return sound_add(nPlayer, name, nTrack, path, 0, 0, 0, nOffsetMs, nStartPositionMs, nEndPositionMs, id);
}

int16_t djTrackBoardItemSoundFileRawAdd(int16_t nPlayer, const wchar16 *name, int nTrack, const wchar16 *path, int16_t nEncodeMode,
                                        int bIsBigEndian, int nFrequency, int nChannels, int nOffsetMs, int nStartPositionMs,
                                        int nEndPositionMs, int *id)
{
    if (nEncodeMode != RAW_PCM_S16 || nFrequency <= 0 || nChannels <= 0) return ERR_VALUE_OUT_OF_RANGE;
    return sound_add(nPlayer, name, nTrack, path, nFrequency, nChannels, bIsBigEndian != 0, nOffsetMs, nStartPositionMs, nEndPositionMs, id);
}

/* The stand-in's clipboard never holds a sound. */
int16_t djTrackBoardClipboardDataAvailable(int16_t nPlayer, int *bAvailable) { WITH_BOARD(nPlayer, *bAvailable = 0) }
int16_t djTrackBoardItemSoundFileFromClipboardPaste(int16_t nPlayer, int nTrack, int nOffsetMs)
{
    (void)nOffsetMs;
    WITH_BOARD(nPlayer, err = nTrack < 0 || nTrack >= b->tracks ? ERR_VALUE_OUT_OF_RANGE : ERR_NO_DATA)
}

int16_t djTrackBoardItemSoundFileLoadRangeGet(int16_t nPlayer, int id, int *nStart, int *nEnd) { WITH_ITEM(nPlayer, id, *nStart = it->start; *nEnd = it->end) }
int16_t djTrackBoardItemSoundFileLoadRangeSet(int16_t nPlayer, int id, int nStart, int nEnd, int bAutoRefresh)
{
    (void)bAutoRefresh;
    WITH_ITEM(nPlayer, id,
        if (nEnd <= 0) nEnd = it->original;
        if (it->type != ITEM_SOUND || nStart < 0 || nStart >= nEnd || nEnd > it->original) err = ERR_VALUE_OUT_OF_RANGE;
        else { it->start = nStart; it->end = nEnd; it->duration = nEnd - nStart; })
}

/* A copy of the board's sound item (ERR_NOERROR), or the error for a bad board or item, or one that is no sound. */
static int16_t item_copy(int nPlayer, int id, item_t *copy)
{
    pthread_mutex_lock(&g_lock);
    item_t *it = item(board(nPlayer), id);
    int16_t err = !it ? ERR_INDEX_ARGUMENT : it->type != ITEM_SOUND ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (!err) *copy = *it;
    pthread_mutex_unlock(&g_lock);
    return err;
}

/* Writes the item's range of its file as a WAV file in the temporary folder, at path. */
static int16_t item_wav(int nPlayer, const item_t *it, char *path, int path_size)
{
    player_t p;
    FILE *in = sound_format(it->text, it->raw_freq, it->raw_channels, &p) < 0 ? NULL : fopen(it->text, "rb");
    if (!in) return ERR_CANNOT_LOAD_FILE;
    char ext[24];
    snprintf(ext, sizeof ext, "-%d.wav", it->id);
    temp_file(path, path_size, "tracksboard", nPlayer, ext);
    FILE *f = fopen(path, "wb");
    if (!f) { fclose(in); return ERR_CANNOT_LOAD_FILE; }
    uint32_t size = (uint32_t)((double)(it->end - it->start) * p.byte_rate / 1000) / p.block_align * p.block_align;
    unsigned char *data = calloc(1, size + 1);
    fseek(in, p.data_offset + (long)((double)it->start * p.byte_rate / 1000) / p.block_align * p.block_align, SEEK_SET);
    size = (uint32_t)fread(data, 1, size, in) / p.block_align * p.block_align;
    for (uint32_t i = 0; it->raw_big && i + 1 < size; i += 2) { unsigned char c = data[i]; data[i] = data[i + 1]; data[i + 1] = c; }
    unsigned char h[44];
    wav_header(h, 1, p.channels, p.frequency, p.bits, size);
    fwrite(h, 1, 44, f);
    fwrite(data, 1, size, f);
    free(data);
    fclose(in); fclose(f);
    return ERR_NOERROR;
}

int16_t djTrackBoardItemSoundFileTempPathGet(int16_t nPlayer, int id, wchar16 *buf, int *len)
{
    item_t it;
    char path[300];
    int16_t err = item_copy(nPlayer, id, &it);
    if (!err) err = item_wav(nPlayer, &it, path, sizeof path);
    if (!err) utf8_to_w(path, buf, *len);
    return err;
}

/* All the frames of the WAV file p tells of, left and right (-1..1; malloc'd), and their count. */
static float *all_frames(const player_t *p, long *n)
{
    *n = (long)(p->duration_ms * p->frequency / 1000 + 0.5);
    float *s = malloc(2 * sizeof *s * (*n + 1));
    *n = wav_frames(p, (*n + 0.5) * 1000 / p->frequency, (int)*n, s);
    return s;
}

/* The frames of the item's temporary WAV file (p: its format), or NULL when it can't be written. */
static float *item_frames(int nPlayer, const item_t *it, player_t *p, long *n)
{
    return item_wav(nPlayer, it, p->path, sizeof p->path) || wav_read_header(p->path, p) ? NULL : all_frames(p, n);
}

/* The level of an item's sound ms into the item as its volume points make it (1 without points): a point's
   level slides to the next one's along its own curve; before the first and after the last, their level. */
static double points_gain(const item_t *it, double ms)
{
    int i = 0;
    while (i < it->npoints && it->points[i].pos <= ms) i++;
    if (!it->npoints || i == 0 || i == it->npoints) return it->npoints ? it->points[i ? i - 1 : 0].amp : 1;
    const point_t *a = &it->points[i - 1], *b = &it->points[i];
    return a->amp + (b->amp - a->amp) * curve_at(a->curve, a->cp, (ms - a->pos) / (b->pos - a->pos));
}

/* That level times the item's amplitude and its fades in and out along their curves. */
static double item_gain(const item_t *it, double ms)
{
    const fade_t *out = &it->fade[0], *in = &it->fade[1];
    double g = it->amp * points_gain(it, ms);
    if (ms < in->len) g *= curve_at(in->curve, in->cp, ms / in->len);
    if (it->duration - ms < out->len)   /* a fade-out designer's curve falls as the fader's fade-out does */
        g *= out->out ? 1 - curve_at(out->curve, out->cp, 1 - (it->duration - ms) / out->len) : curve_at(out->curve, out->cp, (it->duration - ms) / out->len);
    return g;
}

/* A sample of -1..1 as a 16-bit one. */
static int16_t sample(double v)
{
    v *= 32768;
    return (int16_t)(v > 32767 ? 32767 : v < -32768 ? -32768 : v + (v < 0 ? -0.5 : 0.5));
}

/* ---- editing items ---- */

int16_t djTrackBoardItemTypeGet(int16_t nPlayer, int id, int16_t *n) { WITH_ITEM(nPlayer, id, *n = (int16_t)it->type) }
int16_t djTrackBoardItemIndexGet(int16_t nPlayer, int id, int *n) { WITH_ITEM(nPlayer, id, *n = (int)(it - b->items)) }
int16_t djTrackBoardItemSelect(int16_t nPlayer, int id) { WITH_ITEM(nPlayer, id, b->selected = id) }
int16_t djTrackBoardItemSelectedGet(int16_t nPlayer, int *id) { WITH_BOARD(nPlayer, *id = b->selected) }
int16_t djTrackBoardItemLockStateGet(int16_t nPlayer, int id, int *b_) { WITH_ITEM(nPlayer, id, *b_ = it->locked) }
int16_t djTrackBoardItemLockStateSet(int16_t nPlayer, int id, int b_) { WITH_ITEM(nPlayer, id, it->locked = b_ != 0) }
int16_t djTrackBoardItemPositionLockStateGet(int16_t nPlayer, int id, int *b_) { WITH_ITEM(nPlayer, id, *b_ = it->pos_locked) }
int16_t djTrackBoardItemPositionLockStateSet(int16_t nPlayer, int id, int b_) { WITH_ITEM(nPlayer, id, it->pos_locked = b_ != 0) }
int16_t djTrackBoardItemOffsetMove(int16_t nPlayer, int id, int nMs)
{
    WITH_ITEM(nPlayer, id, if (it->offset + nMs < 0) err = ERR_VALUE_OUT_OF_RANGE; else it->offset += nMs)
}
int16_t djTrackBoardItemCompose(int16_t nPlayer, int id) { WITH_ITEM(nPlayer, id, (void)it) }
int16_t djTrackBoardItemRemove(int16_t nPlayer, int id)
{
    WITH_ITEM(nPlayer, id,
        memmove(it, it + 1, (b->items + --b->nitems - it) * sizeof(item_t));
        if (b->selected == id) b->selected = -1)
}

/* nTotal copies of the item, one after the other behind it in its track. */
static int16_t clone(board_t *b, item_t *it, int nTotal, int bPoints, int bAmplitude, int bFading)
{
    if (nTotal < 1 || b->nitems + nTotal > MAX_ITEMS) return ERR_VALUE_OUT_OF_RANGE;
    for (int i = 1; i <= nTotal; i++)
    {
        item_t *c = &b->items[b->nitems++];
        *c = *it;
        c->id = b->next_id++; c->offset = it->offset + i * it->duration; c->locked = c->pos_locked = 0;
        if (!bPoints) c->npoints = 0;
        if (!bAmplitude) c->amp = 1.0f;
        if (!bFading) { no_fade(&c->fade[0]); no_fade(&c->fade[1]); }
    }
    return ERR_NOERROR;
}

int16_t djTrackBoardItemClone(int16_t nPlayer, int id, int nTotalClones, int bSameVolumePoints, int bSameAmplitude, int bSameFading)
{
    WITH_ITEM(nPlayer, id, err = clone(b, it, nTotalClones, bSameVolumePoints, bSameAmplitude, bSameFading))
}

/* Splits a sound item at pos ms from its start: the second part is a new item; each volume point goes
   with its part, the fade in stays with the first, the fade out goes with the second. */
static int16_t split(board_t *b, item_t *it, int pos)
{
    if (it->type != ITEM_SOUND || pos <= 0 || pos >= it->duration || b->nitems == MAX_ITEMS) return ERR_VALUE_OUT_OF_RANGE;
    item_t *c = &b->items[b->nitems++];
    *c = *it;
    c->id = b->next_id++;
    it->end = c->start = it->start + (int)((long long)pos * (it->end - it->start) / it->duration);
    c->offset = it->offset + pos; c->duration = it->duration - pos; it->duration = pos;
    int k = 0;
    c->npoints = 0;
    for (int i = 0; i < it->npoints; i++)
        if (it->points[i].pos <= pos) it->points[k++] = it->points[i];
        else { c->points[c->npoints] = it->points[i]; c->points[c->npoints++].pos -= pos; }
    it->npoints = k;
    no_fade(&it->fade[0]); no_fade(&c->fade[1]);
    return ERR_NOERROR;
}

int16_t djTrackBoardItemSplit(int16_t nPlayer, int id, int nPositionMs) { WITH_ITEM(nPlayer, id, err = split(b, it, nPositionMs)) }

/* A new duration: the volume points keep their place in proportion, a fade is no longer than the item. */
static int16_t stretch(item_t *it, int ms)
{
    if (ms <= 0) return ERR_VALUE_OUT_OF_RANGE;
    for (int i = 0; i < it->npoints; i++) it->points[i].pos = (int)((long long)it->points[i].pos * ms / it->duration);
    for (int i = 0; i < 2; i++) if (it->fade[i].len > ms) it->fade[i].len = ms;
    it->duration = ms;
    return ERR_NOERROR;
}

int16_t djTrackBoardItemDurationStretch(int16_t nPlayer, int id, int nNewDurationMs) { WITH_ITEM(nPlayer, id, err = stretch(it, nNewDurationMs)) }

/* The item of the same track that starts last before it (next 0) or first after it (next 1). */
static item_t *neighbour(board_t *b, item_t *it, int next)
{
    item_t *best = NULL;
    for (item_t *o = b->items; o < b->items + b->nitems; o++)
        if (o != it && o->track == it->track && (next ? o->offset >= it->offset : o->offset <= it->offset)
            && (!best || (next ? o->offset < best->offset : o->offset > best->offset))) best = o;
    return best;
}

/* Attached to the previous item, an item starts where it ends (at 0 when there is none); attached to the
   next one, it ends where that one starts. */
static int16_t attach(board_t *b, item_t *it, int next)
{
    item_t *o = neighbour(b, it, next);
    int offset = !o ? 0 : next ? o->offset - it->duration : o->offset + o->duration;
    if ((next && !o) || offset < 0) return ERR_VALUE_OUT_OF_RANGE;
    it->offset = offset;
    return ERR_NOERROR;
}

int16_t djTrackBoardItemAttachToPrevious(int16_t nPlayer, int id) { WITH_ITEM(nPlayer, id, err = attach(b, it, 0)) }
int16_t djTrackBoardItemAttachToNext(int16_t nPlayer, int id) { WITH_ITEM(nPlayer, id, err = attach(b, it, 1)) }

/* Each item of the track, in their order, is attached to the one before it; the first stays. */
static void attach_all(board_t *b, int track)
{
    item_t *list[MAX_ITEMS];
    int n = 0;
    for (item_t *it = b->items; it < b->items + b->nitems; it++)
    {
        if (it->track != track) continue;
        int k = n++;
        for (; k > 0 && list[k - 1]->offset > it->offset; k--) list[k] = list[k - 1];
        list[k] = it;
    }
    for (int i = 1; i < n; i++) list[i]->offset = list[i - 1]->offset + list[i - 1]->duration;
}

int16_t djTrackBoardItemAttachAllInTrack(int16_t nPlayer, int nTrack)
{
    WITH_BOARD(nPlayer, if (nTrack < 0 || nTrack >= b->tracks) err = ERR_VALUE_OUT_OF_RANGE; else { attach_all(b, nTrack); compose(nPlayer, b); })
}

/* ---- an item's fading, volume points and colours ---- */

static int16_t set_fade(item_t *it, int bFadeIn, int len, int16_t nCurve, const int16_t cp[4], int out)
{
    if (len <= 0 || len > it->duration) return ERR_VALUE_OUT_OF_RANGE;
    fade_t *f = &it->fade[bFadeIn != 0];
    f->len = len; f->curve = nCurve; memcpy(f->cp, cp, sizeof f->cp); f->out = out;
    return ERR_NOERROR;
}

int16_t djTrackBoardItemVolumeFadingSet(int16_t nPlayer, int id, int bFadeIn, int nLen, int16_t nCurve, int nDesignerId, int bAutoRefresh)
{
    int16_t cp[4] = { 0, 0, 0, 0 };
    int out = 0;
    (void)bAutoRefresh;
    if (nCurve == CURVE_CUSTOM && curve_designer_curve(nDesignerId, cp, &out) != ERR_NOERROR) return ERR_VALUE_OUT_OF_RANGE;
    WITH_ITEM(nPlayer, id, err = set_fade(it, bFadeIn, nLen, nCurve, cp, out))
}

int16_t djTrackBoardItemVolumeFadingSetEx(int16_t nPlayer, int id, int bFadeIn, int nLen, int16_t nCurve,
                                          int lx, int ly, int rx, int ry, int bAutoRefresh)
{
    int16_t cp[4] = { (int16_t)lx, (int16_t)ly, (int16_t)rx, (int16_t)ry };
    (void)bAutoRefresh;
    WITH_ITEM(nPlayer, id, err = set_fade(it, bFadeIn, nLen, nCurve, cp, 0))
}

int16_t djTrackBoardItemVolumeFadingGet(int16_t nPlayer, int id, int bFadeIn, int *nLen, int16_t *nCurve, int *lx, int *ly, int *rx, int *ry)
{
    WITH_ITEM(nPlayer, id,
        fade_t *f = &it->fade[bFadeIn != 0];
        *nLen = f->len; *nCurve = (int16_t)f->curve; *lx = f->cp[0]; *ly = f->out ? 100 - f->cp[1] : f->cp[1]; *rx = f->cp[2]; *ry = f->out ? 100 - f->cp[3] : f->cp[3])
}

int16_t djTrackBoardItemVolumeFadingRemove(int16_t nPlayer, int id, int bFadeIn, int bAutoRefresh)
{
    (void)bAutoRefresh;
    WITH_ITEM(nPlayer, id, no_fade(&it->fade[bFadeIn != 0]))
}

/* Applied, the volume points scale the item's sound, which becomes a new WAV file (16 bits, its channels up to 2)
   in the temporary folder, and are gone. No point is selected without a mouse. */
int16_t djTrackBoardItemVolumePointsApply(int16_t nPlayer, int id)
{
    item_t c;
    player_t p;
    char path[300] = "";
    long n = 0;
    float *s = NULL;
    if (item_copy(nPlayer, id, &c) == ERR_NOERROR && c.npoints && !(s = item_frames(nPlayer, &c, &p, &n))) return ERR_CANNOT_LOAD_FILE;
    if (s)
    {
        int ch = p.channels < 2 ? 1 : 2;
        uint32_t size = (uint32_t)n * ch * 2;
        unsigned char *wav = malloc(44 + size);
        int16_t *out = (int16_t *)(wav + 44);
        wav_header(wav, 1, ch, p.frequency, 16, size);
        for (long i = 0; i < n * ch; i++) out[i] = sample(s[2 * (i / ch) + i % ch] * points_gain(&c, (double)(i / ch) * 1000 / p.frequency * c.duration / (c.end - c.start)));
        int r = temp_write(path, sizeof path, "tracksboard", wav, 44 + size);
        free(s); free(wav);
        if (r < 0) return ERR_CANNOT_LOAD_FILE;
    }
    WITH_ITEM(nPlayer, id,
        if (path[0]) { strcpy(it->text, path); it->start = it->raw_freq = it->raw_big = 0; it->end = it->original = c.end - c.start; }
        it->npoints = 0)
}
int16_t djTrackBoardItemVolumePointSelectedGet(int16_t nPlayer, int id, int *idx) { WITH_ITEM(nPlayer, id, *idx = -1) }

int16_t djTrackBoardItemVolumePointCurveSetEx(int16_t nPlayer, int id, int idx, int16_t nCurve, int16_t lx, int16_t ly, int16_t rx, int16_t ry, int bAutoRefresh)
{
    (void)bAutoRefresh;
    WITH_POINT(nPlayer, id, idx, pt->curve = nCurve; pt->cp[0] = lx; pt->cp[1] = ly; pt->cp[2] = rx; pt->cp[3] = ry; pt->out = 0)
}

int16_t djTrackBoardItemWaveColorsGet(int16_t nPlayer, int id, int *c0, int *c1, int *c2, int *c3, int *c4, int *c5)
{
    WITH_ITEM(nPlayer, id, *c0 = it->colors[0]; *c1 = it->colors[1]; *c2 = it->colors[2]; *c3 = it->colors[3]; *c4 = it->colors[4]; *c5 = it->colors[5])
}
int16_t djTrackBoardItemWaveColorsSet(int16_t nPlayer, int id, int c0, int c1, int c2, int c3, int c4, int c5)
{
    WITH_ITEM(nPlayer, id, it->colors[0] = c0; it->colors[1] = c1; it->colors[2] = c2; it->colors[3] = c3; it->colors[4] = c4; it->colors[5] = c5)
}

/* ---- tracks ---- */

static int track_ok(board_t *b, int n) { return n >= 0 && n < b->tracks; }

/* Inserts (add 1) or removes (add -1, with its items) the track n; the tracks after it move. */
static int16_t track_change(board_t *b, int n, int add)
{
    if (add > 0 ? n < 0 || n > b->tracks || b->tracks >= MAX_TRACKS : !track_ok(b, n)) return ERR_VALUE_OUT_OF_RANGE;
    int k = 0;
    for (int i = 0; i < b->nitems; i++)
    {
        item_t *it = &b->items[i];
        if (add < 0 && it->track == n) { if (b->selected == it->id) b->selected = -1; continue; }
        if (it->track >= n + (add < 0)) it->track += add;
        if (k != i) b->items[k] = *it;
        k++;
    }
    b->nitems = k;
    int from = add > 0 ? n : n + 1, to = add > 0 ? n + 1 : n, count = b->tracks - from;
    memmove(&b->track_muted[to], &b->track_muted[from], count * sizeof(int));
    memmove(&b->track_locked[to], &b->track_locked[from], count * sizeof(int));
    if (add > 0) b->track_muted[n] = b->track_locked[n] = 0;
    b->tracks += add;
    return ERR_NOERROR;
}

int16_t djTrackBoardTrackAdd(int16_t nPlayer, int n) { WITH_BOARD(nPlayer, err = track_change(b, n, 1); compose(nPlayer, b)) }
int16_t djTrackBoardTrackRemove(int16_t nPlayer, int n) { WITH_BOARD(nPlayer, err = track_change(b, n, -1); compose(nPlayer, b)) }
int16_t djTrackBoardTrackDurationGet(int16_t nPlayer, int n, int *ms)
{
    WITH_BOARD(nPlayer,
        if (!track_ok(b, n)) err = ERR_VALUE_OUT_OF_RANGE;
        else
        {
            *ms = 0;
            for (item_t *it = b->items; it < b->items + b->nitems; it++)
                if (it->track == n && it->offset + it->duration > *ms) *ms = it->offset + it->duration;
        })
}
#define TRACK_FLAG(nPlayer, n, op) WITH_BOARD(nPlayer, if (!track_ok(b, n)) err = ERR_VALUE_OUT_OF_RANGE; else { op; })
int16_t djTrackBoardTrackMuteStateGet(int16_t nPlayer, int n, int *b_) { TRACK_FLAG(nPlayer, n, *b_ = b->track_muted[n]) }
int16_t djTrackBoardTrackMuteStateSet(int16_t nPlayer, int n, int b_) { TRACK_FLAG(nPlayer, n, b->track_muted[n] = b_ != 0) }
int16_t djTrackBoardTrackLockStateGet(int16_t nPlayer, int n, int *b_) { TRACK_FLAG(nPlayer, n, *b_ = b->track_locked[n]) }
int16_t djTrackBoardTrackLockStateSet(int16_t nPlayer, int n, int b_) { TRACK_FLAG(nPlayer, n, b->track_locked[n] = b_ != 0) }

/* ---- the view: nothing is drawn; the size, the range of time shown and the zoom are kept ---- */

int16_t djTrackBoardShow(int16_t nPlayer, int bShow) { (void)bShow; WITH_BOARD(nPlayer, (void)b) }
int16_t djTrackBoardRefresh(int16_t nPlayer) { WITH_BOARD(nPlayer, (void)b) }
int16_t djTrackBoardMove(int16_t nPlayer, int nLeft, int nTop, int nWidth, int nHeight)
{
    (void)nLeft; (void)nTop;
    WITH_BOARD(nPlayer, b->width = nWidth; b->height = nHeight)
}
int16_t djTrackBoardViewModeGet(int16_t nPlayer, int16_t *n) { WITH_BOARD(nPlayer, *n = (int16_t)b->view_mode) }
int16_t djTrackBoardViewModeSet(int16_t nPlayer, int16_t n) { WITH_BOARD(nPlayer, b->view_mode = n) }
int16_t djTrackBoardDisplayRangeGet(int16_t nPlayer, int *nBegin, int *nEnd) { WITH_BOARD(nPlayer, *nBegin = b->view_begin; *nEnd = b->view_end) }
int16_t djTrackBoardDisplayRangeSet(int16_t nPlayer, int nBegin, int nEnd)
{
    WITH_BOARD(nPlayer, if (nBegin < 0 || nEnd <= nBegin) err = ERR_VALUE_OUT_OF_RANGE; else { b->view_begin = nBegin; b->view_end = nEnd; })
}
int16_t djTrackBoardDisplayWidthGet(int16_t nPlayer, int *nMs, int *nPixels) { WITH_BOARD(nPlayer, *nMs = b->view_end - b->view_begin; *nPixels = b->width) }

/* Shows the range of span ms around the middle of the shown range, within the board's length when it fits. */
static void show_span(board_t *b, int span)
{
    int len = board_length(b), begin = (b->view_begin + b->view_end) / 2 - span / 2;
    if (begin + span > len) begin = len - span;
    if (begin < 0) begin = 0;
    b->view_begin = begin; b->view_end = begin + span;
}

/* Horizontally the shown time halves or doubles; vertically the tracks' height does (up to 8 times). */
static void zoom(board_t *b, int bHorizontal, int in)
{
    int span = b->view_end - b->view_begin;
    if (bHorizontal) show_span(b, in ? (span / 2 > 10 ? span / 2 : 10) : span * 2);
    else if (in ? b->vzoom < 3 : b->vzoom > 0) b->vzoom += in ? 1 : -1;
}

int16_t djTrackBoardZoomIn(int16_t nPlayer, int bHorizontal) { WITH_BOARD(nPlayer, zoom(b, bHorizontal, 1)) }
int16_t djTrackBoardZoomOut(int16_t nPlayer, int bHorizontal) { WITH_BOARD(nPlayer, zoom(b, bHorizontal, 0)) }
int16_t djTrackBoardZoomToFullSound(int16_t nPlayer) { WITH_BOARD(nPlayer, b->view_begin = 0; b->view_end = board_length(b); b->vzoom = 0; b->first_track = 0) }

/* Horizontally by nAmount ms (not before 0), vertically by nAmount tracks. */
int16_t djTrackBoardScroll(int16_t nPlayer, int bHorizontal, int nAmount)
{
    WITH_BOARD(nPlayer,
        int move = bHorizontal && b->view_begin + nAmount < 0 ? -b->view_begin : nAmount;
        if (bHorizontal) { b->view_begin += move; b->view_end += move; }
        else b->first_track = b->first_track + nAmount < 0 ? 0 : b->first_track + nAmount >= b->tracks ? b->tracks - 1 : b->first_track + nAmount)
}

int16_t djTrackBoardPlayHeadLineWidthSet(int16_t nPlayer, int n) { WITH_BOARD(nPlayer, if (n < 1) err = ERR_VALUE_OUT_OF_RANGE) }
int16_t djTrackBoardPlayHeadPositionGet(int16_t nPlayer, int *bShown, int *nPos) { WITH_BOARD(nPlayer, *bShown = b->head_shown; *nPos = b->head_pos) }
int16_t djTrackBoardPlayHeadPositionSet(int16_t nPlayer, int bShown, int nPos)
{
    WITH_BOARD(nPlayer, if (nPos < 0) err = ERR_VALUE_OUT_OF_RANGE; else { b->head_shown = bShown != 0; b->head_pos = nPos; })
}
int16_t djTrackBoardSetTrackerCursors(int16_t nPlayer, int16_t nMode, intptr_t hResize, intptr_t hPan)
{
    (void)nMode; (void)hResize; (void)hPan;
    WITH_BOARD(nPlayer, (void)b)
}

static int file_opens(const wchar16 *path)
{
    FILE *f = w_fopen(path, "rb");
    if (f) fclose(f);
    return f != NULL;
}

/* The back picture: a file that opens, or a handle; it is not drawn. */
int16_t djTrackBoardSetBackPictureFromFile(int16_t nPlayer, const wchar16 *path, int16_t nMode)
{
    (void)nMode;
    if (!file_opens(path)) return ERR_CANNOT_LOAD_FILE;
    WITH_BOARD(nPlayer, (void)b)
}
int16_t djTrackBoardSetBackPictureFromHandle(int16_t nPlayer, intptr_t hBitmap, int16_t nMode)
{
    (void)hBitmap; (void)nMode;
    WITH_BOARD(nPlayer, (void)b)
}

/* The items move back by the empty time before the first one. */
int16_t djTrackBoardRemoveInitialEmptySpace(int16_t nPlayer)
{
    WITH_BOARD(nPlayer,
        int first = b->nitems ? b->items[0].offset : 0;
        for (int i = 1; i < b->nitems; i++) if (b->items[i].offset < first) first = b->items[i].offset;
        for (int i = 0; i < b->nitems; i++) b->items[i].offset -= first;
        compose(nPlayer, b))
}
/* The board ends where its last item does. */
int16_t djTrackBoardRemoveFinalUnusedSpace(int16_t nPlayer) { WITH_BOARD(nPlayer, b->duration = 0; compose(nPlayer, b)) }

/* The control icons are counted, not drawn: an icon added from memory needs its bytes, from files its files. */
static int16_t icon_add(int16_t nPlayer, int ok, int *id) { WITH_BOARD(nPlayer, if (!ok) err = ERR_CANNOT_LOAD_FILE; else *id = ++b->icons) }
int16_t djTrackBoardControlIconAdd(int16_t nPlayer, int *id, intptr_t h1, const wchar16 *t1, intptr_t h2, const wchar16 *t2, int nReserved)
{
    (void)t1; (void)h2; (void)t2; (void)nReserved;
    return icon_add(nPlayer, h1 != 0, id);
}
int16_t djTrackBoardControlIconAddFromMemory(int16_t nPlayer, int *id, const uint8_t *p1, int n1, const wchar16 *t1,
                                             const uint8_t *p2, int n2, const wchar16 *t2, int nReserved)
{
    (void)t1; (void)t2; (void)nReserved;
    return icon_add(nPlayer, p1 && n1 > 0 && (!p2 || n2 > 0), id);
}
int16_t djTrackBoardControlIconAddFromFile(int16_t nPlayer, int *id, const wchar16 *f1, const wchar16 *t1, const wchar16 *f2,
                                           const wchar16 *t2, int nReserved)
{
    (void)t1; (void)t2; (void)nReserved;
    return icon_add(nPlayer, file_opens(f1) && (!f2 || !f2[0] || file_opens(f2)), id);
}
int16_t djTrackBoardControlIconsAlignmentSet(int16_t nPlayer, int bH, int bV) { (void)bH; (void)bV; WITH_BOARD(nPlayer, (void)b) }

/* ---- rectangles: the ruler (RULER_H pixels) over the shown tracks, each an equal band (times the
   vertical zoom); x is the shown time across the board's width ---- */

enum { RECT_BOARD, RECT_RULER, RECT_TRACK, RECT_ITEM, RECT_POINT };

static int track_height(board_t *b) { return ((b->height - RULER_H) / (b->tracks > 0 ? b->tracks : 1)) << b->vzoom; }
static int x_of(board_t *b, int ms)
{
    int span = b->view_end - b->view_begin;
    return span > 0 ? (int)((long long)(ms - b->view_begin) * b->width / span) : 0;
}

/* The rectangle r (left, top, width, height) of kind for the given track, item or item and point index. */
static int16_t rect(board_t *b, int kind, int first, int second, int r[4])
{
    item_t *it = kind >= RECT_ITEM ? item(b, first) : NULL;
    int track = kind == RECT_TRACK ? first : it ? it->track : 0, h = track_height(b), y = RULER_H + (track - b->first_track) * h;
    if ((kind == RECT_TRACK && !track_ok(b, first)) || (kind >= RECT_ITEM && !it) || kind < RECT_BOARD || kind > RECT_POINT
        || (kind == RECT_POINT && (second < 0 || second >= it->npoints))) return ERR_INDEX_ARGUMENT;
    r[0] = 0; r[1] = kind == RECT_BOARD || kind == RECT_RULER ? 0 : y; r[2] = b->width;
    r[3] = kind == RECT_BOARD ? b->height : kind == RECT_RULER ? RULER_H : h;
    if (kind >= RECT_ITEM) { r[0] = x_of(b, it->offset); r[2] = x_of(b, it->offset + it->duration) - r[0]; }
    if (kind == RECT_POINT)
    {
        point_t *pt = &it->points[second];
        float amp = pt->amp < 0 ? 0 : pt->amp > 1 ? 1 : pt->amp;
        r[0] = x_of(b, it->offset + pt->pos) - 4; r[1] = y + (int)((1 - amp) * (h - 1)) - 4; r[2] = r[3] = 9;
    }
    return ERR_NOERROR;
}

static int inside(const int r[4], int x, int y) { return x >= r[0] && x < r[0] + r[2] && y >= r[1] && y < r[1] + r[3]; }

int16_t djTrackBoardRectangleGet(int16_t nPlayer, int16_t nId, int nFirst, int nSecond, int *l, int *t, int *w, int *h)
{
    int r[4];
    WITH_BOARD(nPlayer, err = rect(b, nId, nFirst, nSecond, r); if (!err) { *l = r[0]; *t = r[1]; *w = r[2]; *h = r[3]; })
}

/* What lies under the point: a volume point, an item, a track, the ruler or the board (-1 for what is not there). */
static int16_t hit(board_t *b, int x, int y, int16_t *kind, int *track, int *id, int *idx)
{
    int r[4];
    *kind = -1; *track = *id = *idx = -1;
    if (x < 0 || y < 0 || x >= b->width || y >= b->height) return ERR_VALUE_OUT_OF_RANGE;
    *kind = y < RULER_H ? RECT_RULER : RECT_BOARD;
    for (int n = 0; n < b->tracks && *kind == RECT_BOARD; n++)
        if (rect(b, RECT_TRACK, n, 0, r) == ERR_NOERROR && inside(r, x, y)) { *kind = RECT_TRACK; *track = n; }
    for (item_t *it = b->items; it < b->items + b->nitems; it++)
    {
        for (int i = 0; i < it->npoints; i++)
            if (rect(b, RECT_POINT, it->id, i, r) == ERR_NOERROR && inside(r, x, y)) { *kind = RECT_POINT; *track = it->track; *id = it->id; *idx = i; }
        if (*kind != RECT_POINT && rect(b, RECT_ITEM, it->id, 0, r) == ERR_NOERROR && inside(r, x, y)) { *kind = RECT_ITEM; *track = it->track; *id = it->id; }
    }
    return ERR_NOERROR;
}

int16_t djTrackBoardMouseActionRectangleGet(int16_t nPlayer, int x, int y, int16_t *nRect, int *nTrack, int *nId, int *nIdx)
{
    WITH_BOARD(nPlayer, err = hit(b, x, y, nRect, nTrack, nId, nIdx))
}

/* ---- settings: the general and wave settings carry no fields; the rulers' and items' fonts and the
   rulers' time format are kept, saved as text and loaded back ---- */

int16_t djTrackBoardSettingsGeneralGet(int16_t nPlayer, void *s) { (void)s; WITH_BOARD(nPlayer, (void)b) }
int16_t djTrackBoardSettingsGeneralSet(int16_t nPlayer, const void *s) { (void)s; WITH_BOARD(nPlayer, (void)b) }
int16_t djTrackBoardSettingsWaveGet(int16_t nPlayer, void *s) { (void)s; WITH_BOARD(nPlayer, (void)b) }
int16_t djTrackBoardSettingsWaveSet(int16_t nPlayer, const void *s) { (void)s; WITH_BOARD(nPlayer, (void)b) }

static int16_t font_get(int16_t nPlayer, int k, logfont_t *lf, wchar16 *face, int *len)
{
    WITH_BOARD(nPlayer, *lf = b->fonts[k].lf; *len = utf8_to_w(b->fonts[k].face, face, *len))
}
static int16_t font_set(int16_t nPlayer, int k, const logfont_t *lf, const wchar16 *face)
{
    WITH_BOARD(nPlayer, b->fonts[k].lf = *lf; set_text(b->fonts[k].face, face, sizeof b->fonts[k].face))
}
int16_t djTrackBoardSettingsRulersGet(int16_t nPlayer, void *s, logfont_t *lf, wchar16 *face, int *len) { (void)s; return font_get(nPlayer, 0, lf, face, len); }
int16_t djTrackBoardSettingsRulersSet(int16_t nPlayer, const void *s, const logfont_t *lf, const wchar16 *face) { (void)s; return font_set(nPlayer, 0, lf, face); }
int16_t djTrackBoardSettingsItemGet(int16_t nPlayer, void *s, logfont_t *lf, wchar16 *face, int *len) { (void)s; return font_get(nPlayer, 1, lf, face, len); }
int16_t djTrackBoardSettingsItemSet(int16_t nPlayer, const void *s, const logfont_t *lf, const wchar16 *face) { (void)s; return font_set(nPlayer, 1, lf, face); }

int16_t djTrackBoardSettingsRulersTimeFormatSet(int16_t nPlayer, int bShowHour, int nMsDigits, const wchar16 *strHourSep, const wchar16 *strMsSep, int bRemoveZeroes)
{
    if (nMsDigits < 0 || nMsDigits > 3) return ERR_VALUE_OUT_OF_RANGE;
    WITH_BOARD(nPlayer,
        b->time_hour = bShowHour != 0; b->time_digits = nMsDigits; b->time_zeroes = bRemoveZeroes != 0;
        set_text(b->time_seps[0], strHourSep, sizeof b->time_seps[0]); set_text(b->time_seps[1], strMsSep, sizeof b->time_seps[1]))
}

static void font_write(FILE *f, const char *key, const font_t *ft)
{
    const logfont_t *l = &ft->lf;
    fprintf(f, "%s %d %d %d %d %d %d %d %d %d %d %d %d %d %s\n", key, l->lfHeight, l->lfWidth, l->lfEscapement, l->lfOrientation, l->lfWeight,
            l->lfItalic, l->lfUnderline, l->lfStrikeOut, l->lfCharSet, l->lfOutPrecision, l->lfClipPrecision, l->lfQuality, l->lfPitchAndFamily, ft->face);
}

static int font_read(const char *line, font_t *ft)
{
    int v[13], n = 0;
    if (sscanf(line, "%d %d %d %d %d %d %d %d %d %d %d %d %d %n", &v[0], &v[1], &v[2], &v[3], &v[4], &v[5], &v[6], &v[7], &v[8], &v[9], &v[10], &v[11], &v[12], &n) < 13 || !n) return -1;
    logfont_t l = { v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8], v[9], v[10], v[11], v[12] };
    ft->lf = l;
    snprintf(ft->face, sizeof ft->face, "%s", line + n);
    return 0;
}

/* Writes the player's board, or its settings, to a file made at the path. */
static int16_t board_save(int16_t nPlayer, const wchar16 *path, void (*write)(FILE *f, board_t *b))
{
    FILE *f = w_fopen(path, "w");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    board_t *b = board(nPlayer);
    if (b) write(f, b);
    pthread_mutex_unlock(&g_lock);
    fclose(f);
    return b ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

static void settings_write(FILE *f, board_t *b)
{
    fprintf(f, "#TBS\n");
    font_write(f, "rulers_font", &b->fonts[0]);
    font_write(f, "items_font", &b->fonts[1]);
    fprintf(f, "time_format %d %d %d\nhour_separator %s\nms_separator %s\n", b->time_hour, b->time_digits, b->time_zeroes, b->time_seps[0], b->time_seps[1]);
}

int16_t djTrackBoardSettingsSave(int16_t nPlayer, const wchar16 *path) { return board_save(nPlayer, path, settings_write); }

/* Reads settings written by djTrackBoardSettingsSave; they are kept only when all are read. */
static int16_t settings_load(int16_t nPlayer, const char *text, int len)
{
    char *s = malloc(len + 1), *line, *save = NULL;
    memcpy(s, text, len); s[len] = 0;
    int16_t err = ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    board_t *b = board(nPlayer);
    if (!b) err = ERR_INDEX_ARGUMENT;
    else if (!strncmp(s, "#TBS\n", 5))
    {
        font_t fonts[2];
        int tf[3] = { b->time_hour, b->time_digits, b->time_zeroes };
        char seps[2][8];
        memcpy(fonts, b->fonts, sizeof fonts); memcpy(seps, b->time_seps, sizeof seps);
        err = ERR_NOERROR;
        for (line = strtok_r(s + 5, "\n", &save); line && !err; line = strtok_r(NULL, "\n", &save))
        {
            char *v = strchr(line, ' ');
            if (!v) continue;
            *v++ = 0;
            if (!strcmp(line, "rulers_font") || !strcmp(line, "items_font")) err = font_read(v, &fonts[line[0] == 'i']) ? ERR_CANNOT_LOAD_FILE : ERR_NOERROR;
            else if (!strcmp(line, "time_format")) err = sscanf(v, "%d %d %d", &tf[0], &tf[1], &tf[2]) == 3 ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
            else if (!strcmp(line, "hour_separator") || !strcmp(line, "ms_separator")) snprintf(seps[line[0] == 'm'], sizeof seps[0], "%s", v);
        }
        if (!err)
        {
            memcpy(b->fonts, fonts, sizeof fonts); memcpy(b->time_seps, seps, sizeof seps);
            b->time_hour = tf[0]; b->time_digits = tf[1]; b->time_zeroes = tf[2];
        }
    }
    pthread_mutex_unlock(&g_lock);
    free(s);
    return err;
}

int16_t djTrackBoardSettingsLoad(int16_t nPlayer, const wchar16 *path)
{
    long len = 0;
    char *s = w_read_file(path, &len);
    if (!s) return ERR_CANNOT_LOAD_FILE;
    int16_t err = settings_load(nPlayer, s, (int)len);
    free(s);
    return err;
}
int16_t djTrackBoardSettingsLoadFromBuffer(int16_t nPlayer, const uint8_t *p, int len)
{
    return p && len > 0 ? settings_load(nPlayer, (const char *)p, len) : ERR_CANNOT_LOAD_FILE;
}

/* ---- vertical lines: kept with their names, descriptions and positions; their settings carry no fields ---- */

static vline_t *line_find(board_t *b, int id)
{
    for (int i = 0; b && i < b->nlines; i++)
        if (b->lines[i].id == id) return &b->lines[i];
    return NULL;
}
#define WITH_LINE(nPlayer, id, op) WITH_BOARD(nPlayer, vline_t *ln = line_find(b, id); if (!ln) err = ERR_INDEX_ARGUMENT; else { op; })

int16_t djTrackBoardVerticalLineAdd(int16_t nPlayer, const wchar16 *name, const wchar16 *desc, int nPos, const void *s, int *id)
{
    (void)s;
    WITH_BOARD(nPlayer,
        if (b->nlines == MAX_LINES || nPos < 0) err = ERR_VALUE_OUT_OF_RANGE;
        else
        {
            vline_t *ln = &b->lines[b->nlines++];
            ln->id = *id = ++b->next_line; ln->pos = nPos;
            set_text(ln->name, name, sizeof ln->name); set_text(ln->desc, desc, sizeof ln->desc);
        })
}
int16_t djTrackBoardVerticalLineRemove(int16_t nPlayer, int id) { WITH_LINE(nPlayer, id, memmove(ln, ln + 1, (b->lines + --b->nlines - ln) * sizeof(vline_t))) }
int16_t djTrackBoardVerticalLinePositionGet(int16_t nPlayer, int id, int *n) { WITH_LINE(nPlayer, id, *n = ln->pos) }
int16_t djTrackBoardVerticalLinePositionSet(int16_t nPlayer, int id, int n) { WITH_LINE(nPlayer, id, if (n < 0) err = ERR_VALUE_OUT_OF_RANGE; else ln->pos = n) }
int16_t djTrackBoardVerticalLineGetName(int16_t nPlayer, int id, wchar16 *buf, int *len) { WITH_LINE(nPlayer, id, utf8_to_w(ln->name, buf, *len)) }
int16_t djTrackBoardVerticalLineSetName(int16_t nPlayer, int id, const wchar16 *s) { WITH_LINE(nPlayer, id, set_text(ln->name, s, sizeof ln->name)) }
int16_t djTrackBoardVerticalLineGetDescription(int16_t nPlayer, int id, wchar16 *buf, int *len) { WITH_LINE(nPlayer, id, utf8_to_w(ln->desc, buf, *len)) }
int16_t djTrackBoardVerticalLineSetDescription(int16_t nPlayer, int id, const wchar16 *s) { WITH_LINE(nPlayer, id, set_text(ln->desc, s, sizeof ln->desc)) }
int16_t djTrackBoardVerticalLineGetParams(int16_t nPlayer, int id, void *s) { (void)s; WITH_LINE(nPlayer, id, (void)ln) }
int16_t djTrackBoardVerticalLineSetParams(int16_t nPlayer, int id, const void *s) { (void)s; WITH_LINE(nPlayer, id, (void)ln) }
int16_t djTrackBoardVerticalLineEnableMouseMove(int16_t nPlayer, int bEnable) { (void)bEnable; WITH_BOARD(nPlayer, (void)b) }
int16_t djTrackBoardVerticalLinesShow(int16_t nPlayer, int bShow) { (void)bShow; WITH_BOARD(nPlayer, (void)b) }
int16_t djTrackBoardVerticalLineCountGet(int16_t nPlayer, int16_t *n) { WITH_BOARD(nPlayer, *n = (int16_t)b->nlines) }
int16_t djTrackBoardVerticalLineUniqueIdGet(int16_t nPlayer, int16_t idx, int *id)
{
    WITH_BOARD(nPlayer, if (idx < 0 || idx >= b->nlines) err = ERR_INDEX_ARGUMENT; else *id = b->lines[idx].id)
}

/* ---- the board in a file: the stand-in's own text (a first line #TBD, then numbers and strings, each
   string as its length in bytes, a space and its bytes); loading replaces the tracks, items and lines ---- */

static void put_str(FILE *f, const char *s) { fprintf(f, "%d %s\n", (int)strlen(s), s); }
static int get_str(FILE *f, char *s, int size)
{
    int n;
    if (fscanf(f, "%d", &n) != 1 || n < 0 || n >= size || fgetc(f) != ' ' || (int)fread(s, 1, n, f) != n) return -1;
    s[n] = 0;
    return 0;
}

static void board_write(FILE *f, board_t *b)
{
    fprintf(f, "#TBD\n%d %d %d\n", b->tracks, b->duration, b->speakers);
    for (int i = 0; i < b->tracks; i++) fprintf(f, "%d %d\n", b->track_muted[i], b->track_locked[i]);
    fprintf(f, "%d %d\n", b->nitems, b->next_id);
    for (item_t *it = b->items; it < b->items + b->nitems; it++)
    {
        fprintf(f, "%d %d %d %d %d %d %d %d %d %d %d %d %d %d %d %d %d %g %d\n", it->id, it->type, it->track, it->offset, it->is_file, it->voice,
                it->muted, it->speaker, it->duration, it->original, it->start, it->end, it->raw_freq, it->raw_channels, it->raw_big,
                it->locked, it->pos_locked, it->amp, it->npoints);
        for (int i = 0; i < 2; i++)
            fprintf(f, "%d %d %d %d %d %d %d\n", it->fade[i].len, it->fade[i].curve, it->fade[i].cp[0], it->fade[i].cp[1], it->fade[i].cp[2], it->fade[i].cp[3], it->fade[i].out);
        for (int i = 0; i < 6; i++) fprintf(f, "%d%c", it->colors[i], i < 5 ? ' ' : '\n');
        put_str(f, it->name); put_str(f, it->text);
        for (point_t *pt = it->points; pt < it->points + it->npoints; pt++)
        {
            fprintf(f, "%d %g %d %d %d %d %d %d\n", pt->pos, pt->amp, pt->curve, pt->cp[0], pt->cp[1], pt->cp[2], pt->cp[3], pt->out);
            put_str(f, pt->name);
        }
    }
    fprintf(f, "%d %d\n", b->nlines, b->next_line);
    for (vline_t *ln = b->lines; ln < b->lines + b->nlines; ln++) { fprintf(f, "%d %d\n", ln->id, ln->pos); put_str(f, ln->name); put_str(f, ln->desc); }
}

int16_t djTrackBoardSave(int16_t nPlayer, const wchar16 *path) { return board_save(nPlayer, path, board_write); }

/* Reads a board saved by djTrackBoardSave into n; -1 when the file is not one. */
static int board_read(FILE *f, board_t *n)
{
    char head[8];
    int c[6];
    if (!fgets(head, sizeof head, f) || strcmp(head, "#TBD\n") || fscanf(f, "%d %d %d", &n->tracks, &n->duration, &n->speakers) != 3
        || n->tracks < 0 || n->tracks > MAX_TRACKS) return -1;
    for (int i = 0; i < n->tracks; i++) if (fscanf(f, "%d %d", &n->track_muted[i], &n->track_locked[i]) != 2) return -1;
    if (fscanf(f, "%d %d", &n->nitems, &n->next_id) != 2 || n->nitems < 0 || n->nitems > MAX_ITEMS) return -1;
    for (item_t *it = n->items; it < n->items + n->nitems; it++)
    {
        if (fscanf(f, "%d %d %d %d %d %d %d %d %d %d %d %d %d %d %d %d %d %g %d", &it->id, &it->type, &it->track, &it->offset, &it->is_file, &it->voice,
                   &it->muted, &it->speaker, &it->duration, &it->original, &it->start, &it->end, &it->raw_freq, &it->raw_channels, &it->raw_big,
                   &it->locked, &it->pos_locked, &it->amp, &it->npoints) != 19 || it->npoints < 0 || it->npoints > MAX_POINTS) return -1;
        for (int i = 0; i < 2; i++)
        {
            if (fscanf(f, "%d %d %d %d %d %d %d", &it->fade[i].len, &it->fade[i].curve, &c[0], &c[1], &c[2], &c[3], &it->fade[i].out) != 7) return -1;
            for (int k = 0; k < 4; k++) it->fade[i].cp[k] = (int16_t)c[k];
        }
        for (int i = 0; i < 6; i++) if (fscanf(f, "%d", &it->colors[i]) != 1) return -1;
        if (get_str(f, it->name, sizeof it->name) || get_str(f, it->text, sizeof it->text)) return -1;
        for (point_t *pt = it->points; pt < it->points + it->npoints; pt++)
        {
            if (fscanf(f, "%d %g %d %d %d %d %d %d", &pt->pos, &pt->amp, &pt->curve, &c[0], &c[1], &c[2], &c[3], &pt->out) != 8 || get_str(f, pt->name, sizeof pt->name)) return -1;
            for (int k = 0; k < 4; k++) pt->cp[k] = (int16_t)c[k];
        }
    }
    if (fscanf(f, "%d %d", &n->nlines, &n->next_line) != 2 || n->nlines < 0 || n->nlines > MAX_LINES) return -1;
    for (vline_t *ln = n->lines; ln < n->lines + n->nlines; ln++)
        if (fscanf(f, "%d %d", &ln->id, &ln->pos) != 2 || get_str(f, ln->name, sizeof ln->name) || get_str(f, ln->desc, sizeof ln->desc)) return -1;
    return 0;
}

int16_t djTrackBoardLoad(int16_t nPlayer, const wchar16 *path)
{
    FILE *f = w_fopen(path, "r");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    board_t *n = calloc(1, sizeof *n);
    int r = board_read(f, n);
    fclose(f);
    int16_t err = ERR_NOERROR;
    pthread_mutex_lock(&g_lock);
    board_t *b = board(nPlayer);
    if (!b) err = ERR_INDEX_ARGUMENT;
    else if (r < 0) err = ERR_CANNOT_LOAD_FILE;
    else
    {
        b->tracks = n->tracks; b->duration = n->duration; b->speakers = n->speakers; b->nitems = n->nitems; b->next_id = n->next_id;
        memcpy(b->track_muted, n->track_muted, sizeof b->track_muted); memcpy(b->track_locked, n->track_locked, sizeof b->track_locked);
        memcpy(b->items, n->items, sizeof b->items); memcpy(b->lines, n->lines, sizeof b->lines);
        b->nlines = n->nlines; b->next_line = n->next_line; b->selected = -1; b->first_track = 0;
        b->view_begin = 0; b->view_end = board_length(b);
        compose(nPlayer, b);
    }
    pthread_mutex_unlock(&g_lock);
    free(n);
    return err;
}

/* The board lets go of its items and vertical lines; its tracks stay. */
int16_t djTrackBoardFreeMemory(int16_t nPlayer) { WITH_BOARD(nPlayer, b->nitems = b->nlines = 0; b->selected = -1; compose(nPlayer, b)) }

/* ---- encoder settings and export ---- */

int16_t djSetPlayerEncodingParameters(int16_t nPlayer, const encoding_desc_t *d)
{
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    g_desc[nPlayer] = *d;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djSetPlayerEncodingParametersOpus(int16_t nPlayer, const encoding_opus_t *d)
{
    if (nPlayer < 0 || nPlayer >= MAX_PLAYERS) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    g_opus[nPlayer] = *d;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djSetPlayerEncodingParametersAacPlus(int16_t nPlayer, const encoding_aacp_t *d)
{
    (void)d;
    return nPlayer < 0 || nPlayer >= MAX_PLAYERS ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
}

void djSetMiscEncodingModes(int16_t nPlayer, const encoding_modes_t *d)
{
    pthread_mutex_lock(&g_lock);
    if (nPlayer >= 0 && nPlayer < MAX_PLAYERS) g_flac[nPlayer] = d->nFLACMode;
    pthread_mutex_unlock(&g_lock);
}

/* Hands libsndfile, before the samples, the settings it takes for the format k (modes as encoders.c lists
   them): OGG Vorbis the quality (0 to 10), or one from the bitrate (kbps) in the bitrate mode; MP3 the CBR or
   ABR bitrate (kbps) in those modes, else a variable bitrate from the preset (standard: LAME's V2, the
   others its best); Opus the bitrate (bps, 6 to 256 kbps a channel); FLAC the compression level of its mode. */
static void encode_settings(SNDFILE *f, int k, const encoding_desc_t *d, const encoding_opus_t *o, int flac, int frequency, int channels)
{
    int max = frequency >= 32000 ? 320 : frequency >= 16000 ? 160 : 64, min = frequency >= 32000 ? 32 : 8;
    int mode = d->nEncodeMp3Mode == 1 ? SF_BITRATE_MODE_CONSTANT : d->nEncodeMp3Mode == 2 ? SF_BITRATE_MODE_AVERAGE : SF_BITRATE_MODE_VARIABLE;
    int rate = mode == SF_BITRATE_MODE_CONSTANT ? d->nEncodeMp3CBR : d->nEncodeMp3ABR;
    double q = d->nEncodeOggMode == 0 && d->nEncodeOggBitrate > 0 ? 0.4 * log2(d->nEncodeOggBitrate / 64.0) : d->fEncodeOggQuality / 10;
    double level = k == 1 ? (mode == SF_BITRATE_MODE_VARIABLE ? (d->nEncodeMp3Presets ? 0 : 0.2) : rate > 0 ? (double)(max - rate) / (max - min) : -1)
                 : k == 4 && o->nEncodeOpusBitrate ? (256000 - (uint16_t)o->nEncodeOpusBitrate / channels) / 250000.0 : k == 5 && flac >= 2 ? fmin(flac - 2, 8) / 8 : -1;
    if (k == 1) sf_command(f, SFC_SET_BITRATE_MODE, &mode, sizeof mode);
    if (k == 3) sf_command(f, SFC_SET_VBR_ENCODING_QUALITY, &q, sizeof q);
    else if (level >= 0) sf_command(f, SFC_SET_COMPRESSION_LEVEL, &level, sizeof level);   /* -1: unset, libsndfile's own */
}

/* Adds the n frames of s, lasting ms from offset ms of the export on, to its frames at the frequency and channels
   (a frame's left and right, mixed for one channel), each times the item's gain there (no item: 1). */
static void mix_in(float *mix, long frames, int frequency, int channels, int offset, const float *s, long n, double ms, const item_t *it)
{
    long o = (long)((double)offset * frequency / 1000), len = (long)(ms * frequency / 1000);
    for (long i = o < 0 ? 0 : o; i < frames && i - o < len; i++)
    {
        long k = (long)((long long)(i - o) * n / len);
        double g = it ? item_gain(it, (i - o) * 1000.0 / frequency) : 1;
        for (int c = 0; c < channels; c++) mix[i * channels + c] += g * (channels == 1 ? (s[2 * k] + s[2 * k + 1]) / 2 : s[2 * k + c % 2]);
    }
}

/* Writes what the player plays from nStartPosition to nEndPosition (-1: its end): a board's sound items
   mixed at their offsets (speech is silent), or the loaded WAV file's samples, at the frequency and channels
   asked (0: the board's, its speakers, or the loaded sound's), 16 bits. The WAV format (and the same as
   native) writes a WAV file, or a W64 file for a path ending in .w64; MP3, OGG Vorbis, Opus (at 48000 Hz
   unless a rate of Opus is asked) and FLAC are written through libsndfile with the player's encoder settings
   (OGG and MP3 downmixed to one channel, OGG at its resample frequency, when set); the others, and what
   libsndfile refuses, are not available and leave the path as it was. */
int djPlayerRequestExportToFile(int16_t nPlayer, int nFrequency, int nChannels, int nBitsPerSample,
                                int nStartPosition, int nEndPosition, const wchar16 *strPathname)
{
    static const int formats[] = { 0, SF_FORMAT_MPEG | SF_FORMAT_MPEG_LAYER_III, 0, SF_FORMAT_OGG | SF_FORMAT_VORBIS,
                                   SF_FORMAT_OGG | SF_FORMAT_OPUS, SF_FORMAT_FLAC | SF_FORMAT_PCM_16, 0, 0 };
    (void)nBitsPerSample;
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer) || !g_players[nPlayer].loaded) { pthread_mutex_unlock(&g_lock); return ERR_NO_SOUND_LOADED; }
    player_t src = g_players[nPlayer];
    board_t *b = board(nPlayer);
    int nitems = b ? b->nitems : 0;
    item_t *items = malloc(sizeof *items * (nitems + 1));
    for (int i = 0; i < nitems; i++) { items[i] = b->items[i]; items[i].muted |= b->track_muted[items[i].track]; }
    int channels = nChannels > 0 ? nChannels : b ? b->speakers : src.channels;
    int frequency = nFrequency > 0 ? nFrequency : src.frequency;
    int end = nEndPosition < 0 || nEndPosition > src.duration_ms ? (int)src.duration_ms : nEndPosition;
    encoding_desc_t d = g_desc[nPlayer];
    encoding_opus_t o = g_opus[nPlayer];
    int ms = end > nStartPosition ? end - nStartPosition : 0, fmt = d.nEncodeFormat, k = fmt - FORMAT_FIRST, flac = g_flac[nPlayer];
    pthread_mutex_unlock(&g_lock);
    if ((k == 3 && d.bEncodeOggDownmix) || (k == 1 && d.bEncodeMp3Downmix)) channels = 1;
    if (k == 3 && d.nEncodeOggResampleFreq && d.nEncodeOggResampleFreq != -1) frequency = (uint16_t)d.nEncodeOggResampleFreq;

    char *path = w_to_utf8(strPathname);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';   /* a Windows path names the same place here */
    size_t plen = strlen(path);
    int wav = fmt == FORMAT_WAV || k == 0;
    int format = wav ? (plen > 4 && !strcasecmp(path + plen - 4, ".w64") ? SF_FORMAT_W64 | SF_FORMAT_PCM_16 : 0) : k > 0 && k < 8 ? formats[k] : 0;
    if (!wav && !format) { free(path); free(items); return ERR_NOT_AVAILABLE; }
    if (k == 4 && (frequency < 1 || 48000 % frequency)) frequency = 48000;

    long frames = (long)((double)ms * frequency / 1000), n;
    float *mix = calloc(frames * channels + 1, sizeof *mix), *s;
    if (!b && !wav_read_header(src.path, &src) && (s = all_frames(&src, &n))) { mix_in(mix, frames, frequency, channels, -nStartPosition, s, n, src.duration_ms, NULL); free(s); }
    for (item_t *it = items; it < items + nitems; it++)
    {
        player_t p;
        if (it->type == ITEM_SOUND && !it->muted && (s = item_frames(nPlayer, it, &p, &n)))
        {
            mix_in(mix, frames, frequency, channels, it->offset - nStartPosition, s, n, it->duration, it);
            free(s);
        }
    }
    int16_t *pcm = malloc(sizeof *pcm * (frames * channels + 1));
    int err = ERR_NOERROR;
    for (long i = 0; i < frames * channels; i++) { pcm[i] = sample(mix[i]); mix[i] = pcm[i] / 32768.0f; }
    free(items);
    if (format)
    {
        /* libsndfile takes the samples as floats: its MP3 encoder (1.2.0) garbles stereo 16-bit ones */
        SF_INFO info = { .samplerate = frequency, .channels = channels, .format = format };
        /* written beside the path and moved over it once open: libsndfile makes the file before it refuses a format */
        char tmp[4096];
        snprintf(tmp, sizeof tmp, "%s.part", path);
        SNDFILE *f = sf_open(tmp, SFM_WRITE, &info);
        if (f) { encode_settings(f, k, &d, &o, flac, frequency, channels); sf_writef_float(f, mix, frames); sf_close(f); rename(tmp, path); }
        else { remove(tmp); err = sf_error(NULL) == SF_ERR_SYSTEM ? ERR_CANNOT_LOAD_FILE : ERR_NOT_AVAILABLE; }
    }
    else
    {
        FILE *f = fopen(path, "wb");
        unsigned char h[44];
        wav_header(h, 1, channels, frequency, 16, (uint32_t)(frames * channels * 2));
        if (f) { fwrite(h, 1, 44, f); fwrite(pcm, 2, frames * channels, f); fclose(f); }
        else err = ERR_CANNOT_LOAD_FILE;
    }
    free(mix); free(pcm); free(path);
    return err;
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
