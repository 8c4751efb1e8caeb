/*
 * Part of the stand-in for the native audio engine (see engine.h): the video player. No video is
 * decoded, played or drawn. A video file's header (an AVI file's avih, strh and strf chunks) gives
 * its duration, frame rate, frame size, codec and streams; a file whose header this cannot read is
 * refused. A URL (http, https or ftp) loads as an internet stream does (radio.c), with nothing
 * downloaded: it has no duration and can't be sought, its video codec is the path's extension and
 * its frame size the query's width and height values. The loaded clip sits in the engine's player (engine.c): its position advances with the
 * clock, and play, pause, resume, stop and seek are the player's. The load is told by the loaded
 * event. Video windows are kept by their unique id. While a clip with a PCM audio stream plays, its
 * level (the peak of the last 50 ms of that stream's samples, 0..32767 per channel) is posted as
 * the VU event whenever it changes.
 * The frame grabber decodes no frame either: each grabbed frame is a picture of the clip's frame
 * size with a plain pattern (a bar whose place follows the frame number). To memory, each is a
 * libgdiplus bitmap, whose pointer is the HBITMAP that Mono's Image.FromHbitmap accepts; to files,
 * libgdiplus writes each in the chosen format, and TIFF multipage is written here, one page a frame.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <dlfcn.h>
#include <ctype.h>

#define AVIF_HASINDEX 0x10
#define MAX_WINDOWS   8
#define EV_VUMETER    40     /* enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress */
#define ERR_CANNOT_WRITE_FRAMES -170
enum { FRAMES_SET_NONE, FRAMES_SET_BITMAPS, FRAMES_SET_FILES };
enum { STOP_POSITION, STOP_FRAMES };
enum { FORMAT_BMP, FORMAT_JPEG, FORMAT_PNG, FORMAT_GIF, FORMAT_TIFF, FORMAT_TIFF_MULTIPAGE };

typedef struct
{
    int      id, shown;
    intptr_t hwnd;
    int      left, top, width, height;
} video_window_t;

typedef struct
{
    int      has_video, has_audio, seekable;
    int      width, height, frames;
    float    fps;
    char     codec[5];
    int      in_range, range_end;        /* PlayRange stops at range_end */
    int      streams, audio_stream;      /* streams read so far, index of the audio stream */
    int      audio_tag, audio_channels, audio_rate, audio_byte_rate, audio_align, audio_bits;
    long    *audio_chunks;               /* file offset and size of each audio chunk, in pairs */
    int      naudio_chunks;
    int      level[2];
    double   level_since;
    int      grab_type, ngrabbed;        /* the frame grabber's results */
    void   **bitmaps;
    char   **files;
    video_window_t windows[MAX_WINDOWS];
    int      nwindows;
} video_t;

static video_t g_video[MAX_PLAYERS];

int16_t djPlaySound(int16_t nPlayer, int bLoop);
int16_t djPauseSound(int16_t nPlayer);
int16_t djResumeSound(int16_t nPlayer);
int16_t djStopSound(int16_t nPlayer);
int16_t djSeekSound(int16_t nPlayer, uint32_t nOffset);
int16_t djCloseSound(int16_t nPlayer);

static uint32_t le32(const unsigned char *b) { return b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24; }

/* Notes the file offset and size of each chunk of the audio stream ("NNwb") in the movie data. */
static void movi_chunks(FILE *f, long end, video_t *v)
{
    unsigned char c[12];
    char id[5];
    snprintf(id, sizeof id, "%02dwb", v->audio_stream);
    while (ftell(f) + 8 <= end && fread(c, 1, 8, f) == 8)
    {
        uint32_t size = le32(c + 4);
        long next = ftell(f) + size + (size & 1);
        if (!memcmp(c, "LIST", 4) && fread(c + 8, 1, 4, f) == 4)
            movi_chunks(f, next, v);
        else if (!memcmp(c, id, 4))
        {
            v->audio_chunks = realloc(v->audio_chunks, (v->naudio_chunks + 1) * 2 * sizeof(long));
            v->audio_chunks[2 * v->naudio_chunks] = ftell(f);
            v->audio_chunks[2 * v->naudio_chunks++ + 1] = size;
        }
        fseek(f, next, SEEK_SET);
    }
}

/* Reads the chunks of an AVI header list (RIFF 'AVI ', LIST 'hdrl', LIST 'strl') from the file's
   position up to end, and the audio chunks of the movie data. */
static void avi_chunks(FILE *f, long end, video_t *v, double *duration_ms, int *stream_type)
{
    unsigned char c[12], h[56];
    while (ftell(f) + 8 <= end && fread(c, 1, 8, f) == 8)
    {
        uint32_t size = le32(c + 4);
        long next = ftell(f) + size + (size & 1);
        if (!memcmp(c, "LIST", 4) && fread(c + 8, 1, 4, f) == 4)
        {
            if (memcmp(c + 8, "movi", 4)) avi_chunks(f, next, v, duration_ms, stream_type);
            else if (v->has_audio) movi_chunks(f, next, v);
        }
        else if (!memcmp(c, "avih", 4) && size >= 40 && fread(h, 1, 40, f) == 40)
        {
            uint32_t us = le32(h);
            v->frames = le32(h + 16);
            v->width = le32(h + 32);
            v->height = le32(h + 36);
            v->seekable = (le32(h + 12) & AVIF_HASINDEX) != 0;
            if (us) v->fps = 1e6f / us;
            *duration_ms = v->frames * (us / 1000.0);
        }
        else if (!memcmp(c, "strh", 4) && size >= 36 && fread(h, 1, 36, f) == 36)
        {
            *stream_type = !memcmp(h, "vids", 4) ? 1 : !memcmp(h, "auds", 4) && !v->has_audio ? 2 : 0;
            uint32_t scale = le32(h + 20), rate = le32(h + 24), length = le32(h + 32);
            if (*stream_type == 1)
            {
                v->has_video = 1;
                memcpy(v->codec, h + 4, 4);
                if (scale && rate)
                {
                    v->fps = (float)rate / scale;
                    v->frames = length;
                    *duration_ms = length * 1000.0 * scale / rate;
                }
            }
            else if (*stream_type == 2)
            {
                v->has_audio = 1;
                v->audio_stream = v->streams;
            }
            v->streams++;
        }
        else if (!memcmp(c, "strf", 4) && *stream_type == 1 && size >= 20 && fread(h, 1, 20, f) == 20)
        {
            v->width = le32(h + 4);
            v->height = abs((int32_t)le32(h + 8));
            if (le32(h + 16)) memcpy(v->codec, h + 16, 4);
        }
        else if (!memcmp(c, "strf", 4) && *stream_type == 2 && size >= 16 && fread(h, 1, 16, f) == 16)
        {
            v->audio_tag = h[0] | h[1] << 8;
            v->audio_channels = h[2] | h[3] << 8;
            v->audio_rate = le32(h + 4);
            v->audio_byte_rate = le32(h + 8);
            v->audio_align = h[12] | h[13] << 8;
            v->audio_bits = h[14] | h[15] << 8;
        }
        fseek(f, next, SEEK_SET);
    }
}

/* Reads an AVI file's header. Returns 0 when the file is an AVI file with a duration. */
static int avi_read_header(const char *path, video_t *v, double *duration_ms)
{
    unsigned char h[12];
    int stream_type = 0;
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    *duration_ms = 0;
    if (fread(h, 1, 12, f) == 12 && !memcmp(h, "RIFF", 4) && !memcmp(h + 8, "AVI ", 4))
        avi_chunks(f, 8 + (long)le32(h + 4), v, duration_ms, &stream_type);
    fclose(f);
    if (!v->codec[0] || !memcmp(v->codec, "\0\0\0\0", 4)) strcpy(v->codec, "RGB");
    return *duration_ms > 0 ? 0 : -1;
}

/* A URL's stream: its video's codec is the path's extension, its frame size the query's width and
   height values (no video without them). Nothing is downloaded; the stream can't be sought. */
static void url_read_info(const char *url, video_t *v)
{
    const char *query = strchr(url, '?'), *end = query ? query : url + strlen(url), *dot = NULL;
    for (const char *c = strstr(url, "://") + 3; c < end; c++)
        dot = *c == '.' ? c : *c == '/' ? NULL : dot;
    for (int i = 0; dot && i < 4 && dot + 1 + i < end; i++) v->codec[i] = toupper((unsigned char)dot[1 + i]);
    const char *w = query ? strstr(query, "width=") : NULL, *h = query ? strstr(query, "height=") : NULL;
    v->width = w ? atoi(w + 6) : 0;
    v->height = h ? atoi(h + 7) : 0;
    v->has_video = v->width > 0 && v->height > 0;
}

int16_t djLoadInternetStream(int16_t nPlayer, const wchar16 *strURL);   /* radio.c */

int16_t djVideoLoad(int16_t nPlayer, const wchar16 *strFilename)
{
    video_t v;
    double duration_ms;
    memset(&v, 0, sizeof v);
    char *path = w_to_utf8(strFilename);
    /* A URL loads as an internet stream does. */
    int url = strstr(path, "://") != NULL;
    if (url) url_read_info(path, &v);
    int r = url ? djLoadInternetStream(nPlayer, strFilename) : avi_read_header(path, &v, &duration_ms);
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); free(path); return ERR_INDEX_ARGUMENT; }
    if (url && !g_players[nPlayer].loaded) r = -1;
    if (r == 0)
    {
        video_t *pv = &g_video[nPlayer];
        memcpy(v.windows, pv->windows, sizeof v.windows);
        v.nwindows = pv->nwindows;
        v.grab_type = pv->grab_type; v.ngrabbed = pv->ngrabbed; v.bitmaps = pv->bitmaps; v.files = pv->files;
        free(pv->audio_chunks);
        *pv = v;
    }
    if (r == 0 && !url)
    {
        player_t *p = &g_players[nPlayer];
        snprintf(p->path, sizeof p->path, "%s", path);
        /* No sound format: the player's samples are not a WAV file's. */
        p->format_tag = p->channels = p->frequency = p->bits = p->block_align = p->byte_rate = 0;
        p->duration_ms = duration_ms;
        p->data_offset = 0;
        p->stream = 0;
        p->loaded = 1;
        p->status = STATUS_STOPPED;
        p->pos_ms = 0;
    }
    pthread_mutex_unlock(&g_lock);
    free(path);
    if (r != 0) free(v.audio_chunks);
    if (r != 0) return ERR_CANNOT_LOAD_FILE;
    post_player_event(nPlayer, EV_PLAYER_LOADED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

int16_t djVideoClose(int16_t nPlayer)
{
    int16_t r = djCloseSound(nPlayer);
    pthread_mutex_lock(&g_lock);
    if (r == ERR_NOERROR) g_video[nPlayer].has_video = g_video[nPlayer].has_audio = 0;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djVideoPause(int16_t nPlayer) { return djPauseSound(nPlayer); }
int16_t djVideoResume(int16_t nPlayer) { return djResumeSound(nPlayer); }
int16_t djVideoStop(int16_t nPlayer) { return djStopSound(nPlayer); }
int16_t djVideoSeek(int16_t nPlayer, int nPosition) { return djSeekSound(nPlayer, nPosition < 0 ? 0 : (uint32_t)nPosition); }

/* Plays from nFromPosition (-1: the position) to nToPosition (-1: the end of the clip), in ms. */
int16_t djVideoPlayRange(int16_t nPlayer, int nFromPosition, int nToPosition)
{
    int16_t r = nFromPosition < 0 ? (valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT) : djVideoSeek(nPlayer, nFromPosition);
    if (r != ERR_NOERROR) return r;
    pthread_mutex_lock(&g_lock);
    g_video[nPlayer].in_range = nToPosition >= 0;
    g_video[nPlayer].range_end = nToPosition;
    pthread_mutex_unlock(&g_lock);
    return djPlaySound(nPlayer, 0);
}

int16_t djVideoPlay(int16_t nPlayer) { return djVideoPlayRange(nPlayer, -1, -1); }

/* A player playing a range stops at its end. */
static void range_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        pthread_mutex_lock(&g_lock);
        player_t *p = &g_players[i];
        int reached = p->allocated && p->status == STATUS_PLAYING && g_video[i].in_range && player_pos(p) >= g_video[i].range_end;
        if (reached) g_video[i].in_range = 0;
        pthread_mutex_unlock(&g_lock);
        if (reached) djStopSound(i);
    }
}

/* Reads len bytes of the audio stream from byte from on; returns how many it read. */
static int audio_read(const video_t *v, FILE *f, long from, unsigned char *buf, int len)
{
    long base = 0;
    int got = 0;
    for (int i = 0; i < v->naudio_chunks && got < len; i++)
    {
        long offset = v->audio_chunks[2 * i], size = v->audio_chunks[2 * i + 1];
        long at = from + got - base;
        if (at >= 0 && at < size && fseek(f, offset + at, SEEK_SET) == 0)
        {
            int n = (int)(size - at < len - got ? size - at : len - got), r = (int)fread(buf + got, 1, n, f);
            got += r;
            if (r < n) break;
        }
        base += size;
    }
    return got;
}

/* Posts the level of each playing clip's PCM audio stream when it changes. */
static void vu_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        pthread_mutex_lock(&g_lock);
        video_t v = g_video[i];
        player_t *p = &g_players[i];
        int playing = p->allocated && p->loaded && p->status == STATUS_PLAYING && v.naudio_chunks && v.audio_tag == 1 && v.audio_align > 0;
        double pos = playing ? player_pos(p) : 0, since = p->started_at;
        char path[sizeof p->path];
        memcpy(path, p->path, sizeof path);
        long *chunks = playing ? malloc(v.naudio_chunks * 2 * sizeof(long)) : NULL;
        if (chunks) memcpy(chunks, v.audio_chunks, v.naudio_chunks * 2 * sizeof(long));
        v.audio_chunks = chunks;
        pthread_mutex_unlock(&g_lock);
        if (!playing) continue;

        int len = v.audio_byte_rate / 20 / v.audio_align * v.audio_align, bytes = v.audio_bits / 8, peak[2] = { 0, 0 };
        long from = (long)(pos * v.audio_byte_rate / 1000) / v.audio_align * v.audio_align - len;
        if (from < 0) { len += from; from = 0; }
        unsigned char *buf = malloc(len > 0 ? len : 1);
        FILE *f = fopen(path, "rb");
        int n = f && len > 0 && bytes > 0 ? audio_read(&v, f, from, buf, len) : 0;
        if (f) fclose(f);
        for (int at = 0; at + v.audio_align <= n; at += v.audio_align)
            for (int c = 0; c < 2 && c < v.audio_channels; c++)
            {
                const unsigned char *b = buf + at + c * bytes;
                int s = bytes == 1 ? abs(b[0] - 128) * 256 : abs((int16_t)(b[bytes - 2] | b[bytes - 1] << 8));
                if (s > 32767) s = 32767;
                if (s > peak[c]) peak[c] = s;
            }
        if (v.audio_channels == 1) peak[1] = peak[0];
        free(buf);
        free(chunks);

        pthread_mutex_lock(&g_lock);
        int changed = since != g_video[i].level_since || peak[0] != g_video[i].level[0] || peak[1] != g_video[i].level[1];
        g_video[i].level_since = since;
        g_video[i].level[0] = peak[0];
        g_video[i].level[1] = peak[1];
        pthread_mutex_unlock(&g_lock);
        if (changed) post_player_event(i, EV_VUMETER, peak[0], peak[1], 0, NULL);
    }
}

static void __attribute__((constructor)) video_init(void)
{
    add_tick_hook(range_tick);
    add_tick_hook(vu_tick);
}

/* Runs get on the player's clip under g_lock when a clip is loaded. */
#define CLIP_CALL(nPlayer, get) \
    pthread_mutex_lock(&g_lock); \
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR; \
    if (r == ERR_NOERROR) { player_t *p = &g_players[nPlayer]; video_t *v = &g_video[nPlayer]; (void)p; (void)v; get; } \
    pthread_mutex_unlock(&g_lock);

/* A stream has no duration. */
int16_t djVideoDurationGet(int16_t nPlayer, double *fDuration, int bKeepCountOfRateChange) { CLIP_CALL(nPlayer, *fDuration = p->stream ? 0 : p->duration_ms) return r; }
int16_t djVideoPositionGet(int16_t nPlayer, double *fPosition, int bKeepCountOfRateChange) { CLIP_CALL(nPlayer, *fPosition = player_pos(p)) return r; }
int16_t djVideoFramesNumberGet(int16_t nPlayer, int32_t *nFrames) { CLIP_CALL(nPlayer, *nFrames = v->frames) return r; }
int16_t djVideoFramesAverageRateGet(int16_t nPlayer, float *fAverageRate) { CLIP_CALL(nPlayer, *fAverageRate = v->fps) return r; }
int16_t djVideoGetNativeSize(int16_t nPlayer, int32_t *nWidth, int32_t *nHeight) { CLIP_CALL(nPlayer, *nWidth = v->width; *nHeight = v->height) return r; }
int djVideoIsSeekable(int16_t nPlayer) { int b = 0; CLIP_CALL(nPlayer, b = v->seekable) return b; }
int djVideoIsVideoStreamAvailable(int16_t nPlayer) { int b = 0; CLIP_CALL(nPlayer, b = v->has_video) return b; }
int djVideoIsAudioStreamAvailable(int16_t nPlayer) { int b = 0; CLIP_CALL(nPlayer, b = v->has_audio) return b; }

/* The clip's video codec (its FourCC) or audio codec (PCM, else its format tag), when it has that stream. */
static int16_t codec_desc(int16_t nPlayer, int audio, wchar16 *pBuffer, int nSize)
{
    char codec[16] = "";
    CLIP_CALL(nPlayer,
              if (!audio) memcpy(codec, v->codec, sizeof v->codec);
              else if (v->has_audio && v->audio_tag == 1) strcpy(codec, "PCM");
              else if (v->has_audio) snprintf(codec, sizeof codec, "format 0x%04X", v->audio_tag))
    if (r == ERR_NOERROR) utf8_to_w(codec, pBuffer, nSize);
    return r;
}

int16_t djVideoCodecVideoDescGetDotNet(int16_t nPlayer, wchar16 *pBuffer, int nSize) { return codec_desc(nPlayer, 0, pBuffer, nSize); }
int16_t djVideoCodecAudioDescGetDotNet(int16_t nPlayer, wchar16 *pBuffer, int nSize) { return codec_desc(nPlayer, 1, pBuffer, nSize); }

/* ---- video windows, by unique id ---- */

static video_window_t *find_window(int nPlayer, int nUniqueID)
{
    for (int i = 0; i < g_video[nPlayer].nwindows; i++)
        if (g_video[nPlayer].windows[i].id == nUniqueID) return &g_video[nPlayer].windows[i];
    return NULL;
}

int16_t djVideoWindowAdd(int16_t nPlayer, int nUniqueID, intptr_t hWndTarget, int nLeft, int nTop, int nWidth, int nHeight)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    video_window_t *w = r ? NULL : find_window(nPlayer, nUniqueID);
    if (!r && !w && g_video[nPlayer].nwindows < MAX_WINDOWS) w = &g_video[nPlayer].windows[g_video[nPlayer].nwindows++];
    if (!r && !w) r = ERR_VALUE_OUT_OF_RANGE;
    if (w) *w = (video_window_t){ nUniqueID, 1, hWndTarget, nLeft, nTop, nWidth, nHeight };
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* Runs change on the player's window nUniqueID under g_lock. */
#define WINDOW_CALL(nPlayer, nUniqueID, change) \
    pthread_mutex_lock(&g_lock); \
    video_window_t *w = valid_player(nPlayer) ? find_window(nPlayer, nUniqueID) : NULL; \
    if (w) { change; } \
    pthread_mutex_unlock(&g_lock); \
    return w ? ERR_NOERROR : ERR_INDEX_ARGUMENT;

int16_t djVideoWindowMove(int16_t nPlayer, int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight)
{
    WINDOW_CALL(nPlayer, nUniqueID, w->left = nLeft; w->top = nTop; w->width = nWidth; w->height = nHeight)
}

int16_t djVideoWindowShow(int16_t nPlayer, int nUniqueID, int bShow) { WINDOW_CALL(nPlayer, nUniqueID, w->shown = bShow) }
int16_t djVideoWindowGetHWND(int16_t nPlayer, int nUniqueID, intptr_t *hWnd) { WINDOW_CALL(nPlayer, nUniqueID, *hWnd = w->hwnd) }
int16_t djVideoWindowChangeTarget(int16_t nPlayer, int nUniqueID, intptr_t hWndTarget) { WINDOW_CALL(nPlayer, nUniqueID, w->hwnd = hWndTarget) }

/* ---- the players' video on a mixer ---- */

static int g_renderer_mode[MAX_PLAYERS], g_keep_aspect[MAX_PLAYERS];

double video_file_duration_ms(const char *path)
{
    video_t v;
    double duration_ms;
    memset(&v, 0, sizeof v);
    return avi_read_header(path, &v, &duration_ms) == 0 ? duration_ms : -1;
}

/* Runs set on the player's video settings under g_lock. */
#define SETTING_CALL(nPlayer, set) \
    pthread_mutex_lock(&g_lock); \
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (r == ERR_NOERROR) { set; } \
    pthread_mutex_unlock(&g_lock); \
    return r;

int16_t djVideoAudioRendererModeSet(int16_t nPlayer, int16_t nMode) { SETTING_CALL(nPlayer, g_renderer_mode[nPlayer] = nMode) }
int16_t djVideoStreamKeepAspectRatio(int16_t nPlayer, int bKeepAspectRatio) { SETTING_CALL(nPlayer, g_keep_aspect[nPlayer] = bKeepAspectRatio) }

/* ---- frame grabber ---- */

/* BitmapData; libgdiplus writes its own fields after the public ones. */
typedef struct { uint32_t width, height; int32_t stride, pixel_format; unsigned char *scan0; uintptr_t reserved; char libgdiplus[256]; } bitmap_data_t;
typedef struct { uint8_t guid[16]; uint32_t count, type; void *value; } encoder_param_t;
typedef struct { uint32_t count; encoder_param_t param; } encoder_params_t;

#define PIXEL_FORMAT_24BPP_RGB 0x21808
#define IMAGE_LOCK_MODE_WRITE  2

/* libgdiplus, the one Mono's System.Drawing uses, found at run time. */
static struct
{
    int (*Startup)(uintptr_t *token, const void *input, void *output);
    int (*CreateBitmapFromScan0)(int width, int height, int stride, int format, void *scan0, void **bitmap);
    int (*BitmapLockBits)(void *bitmap, const int *rect, unsigned flags, int format, bitmap_data_t *data);
    int (*BitmapUnlockBits)(void *bitmap, bitmap_data_t *data);
    int (*SaveImageToFile)(void *image, const wchar16 *filename, const uint8_t *encoder, const encoder_params_t *params);
    int (*DisposeImage)(void *image);
} gdip;

static int gdip_load(void)
{
    static int loaded;
    if (loaded) return loaded > 0;
    void *lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    loaded = -1;
    if (!lib) return 0;
    *(void **)&gdip.Startup = dlsym(lib, "GdiplusStartup");
    *(void **)&gdip.CreateBitmapFromScan0 = dlsym(lib, "GdipCreateBitmapFromScan0");
    *(void **)&gdip.BitmapLockBits = dlsym(lib, "GdipBitmapLockBits");
    *(void **)&gdip.BitmapUnlockBits = dlsym(lib, "GdipBitmapUnlockBits");
    *(void **)&gdip.SaveImageToFile = dlsym(lib, "GdipSaveImageToFile");
    *(void **)&gdip.DisposeImage = dlsym(lib, "GdipDisposeImage");
    struct { uint32_t version; void *callback; int suppress_thread, suppress_codecs; } input = { 1, NULL, 0, 0 };
    void *output[2];
    uintptr_t token;
    if (gdip.Startup && gdip.CreateBitmapFromScan0 && gdip.BitmapLockBits && gdip.BitmapUnlockBits && gdip.SaveImageToFile &&
        gdip.DisposeImage && gdip.Startup(&token, &input, output) == 0)
        loaded = 1;
    return loaded > 0;
}

/* The grabbed picture of frame: a light bar, whose place follows the frame number, on a dark ground. */
static void frame_pattern(unsigned char *px, int width, int height, int stride, int frame)
{
    int bar = width > 8 ? frame * 8 % (width - 8) : 0;
    for (int y = 0; y < height; y++)
        for (int x = 0; x < width; x++)
            memset(px + (long)y * stride + x * 3, x >= bar && x < bar + 8 ? 255 : 32, 3);
}

static void *frame_bitmap(int width, int height, int frame)
{
    void *bitmap = NULL;
    int rect[4] = { 0, 0, width, height };
    bitmap_data_t data;
    if (gdip.CreateBitmapFromScan0(width, height, 0, PIXEL_FORMAT_24BPP_RGB, NULL, &bitmap) != 0) return NULL;
    if (gdip.BitmapLockBits(bitmap, rect, IMAGE_LOCK_MODE_WRITE, PIXEL_FORMAT_24BPP_RGB, &data) == 0)
    {
        frame_pattern(data.scan0, width, height, data.stride, frame);
        gdip.BitmapUnlockBits(bitmap, &data);
    }
    return bitmap;
}

static void put32(FILE *f, uint32_t v) { unsigned char b[4] = { v, v >> 8, v >> 16, v >> 24 }; fwrite(b, 1, 4, f); }

static void tiff_entry(FILE *f, int tag, int type, int count, uint32_t value)
{
    unsigned char b[4] = { tag, tag >> 8, type, 0 };
    fwrite(b, 1, 4, f);
    put32(f, count);
    put32(f, value);
}

/* One uncompressed RGB TIFF file, a page a frame. */
static int tiff_write_pages(const char *path, int width, int height, int first, int count)
{
    FILE *f = fopen(path, "wb");
    if (!f) return -1;
    long image = (long)width * 3 * height, ifd = 8;
    unsigned char *px = malloc(image + 1);
    fwrite("II*\0", 1, 4, f);
    put32(f, ifd);
    for (int i = 0; i < count; i++)
    {
        long bits = ifd + 2 + 9 * 12 + 4, data = bits + 6, next = data + image + (image & 1);
        unsigned char n[8] = { 9, 0, 8, 0, 8, 0, 8, 0 };
        fwrite(n, 1, 2, f);
        tiff_entry(f, 256, 4, 1, width);
        tiff_entry(f, 257, 4, 1, height);
        tiff_entry(f, 258, 3, 3, bits);
        tiff_entry(f, 259, 3, 1, 1);           /* no compression */
        tiff_entry(f, 262, 3, 1, 2);           /* RGB */
        tiff_entry(f, 273, 4, 1, data);
        tiff_entry(f, 277, 3, 1, 3);
        tiff_entry(f, 278, 4, 1, height);
        tiff_entry(f, 279, 4, 1, image);
        put32(f, i + 1 < count ? next : 0);
        fwrite(n + 2, 1, 6, f);
        frame_pattern(px, width, height, width * 3, first + i);
        px[image] = 0;
        fwrite(px, 1, image + (image & 1), f);
        ifd = next;
    }
    free(px);
    int failed = ferror(f);
    return fclose(f) == 0 && !failed ? 0 : -1;
}

/* Drops the grabber's results (under g_lock); what they hold is freed by grab_free. */
static void grab_take(video_t *v, video_t *taken)
{
    taken->grab_type = v->grab_type; taken->ngrabbed = v->ngrabbed; taken->bitmaps = v->bitmaps; taken->files = v->files;
    v->grab_type = FRAMES_SET_NONE; v->ngrabbed = 0; v->bitmaps = NULL; v->files = NULL;
}

static void grab_free(video_t *taken)
{
    for (int i = 0; i < taken->ngrabbed; i++)
    {
        if (taken->bitmaps && taken->bitmaps[i]) gdip.DisposeImage(taken->bitmaps[i]);
        if (taken->files) free(taken->files[i]);
    }
    free(taken->bitmaps);
    free(taken->files);
}

static int16_t grab_reset(int16_t nPlayer)
{
    video_t taken;
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) grab_take(&g_video[nPlayer], &taken);
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR) grab_free(&taken);
    return r;
}

int16_t djVideoFrameGrabberInit(int16_t nPlayer) { return grab_reset(nPlayer); }
int16_t djVideoFrameGrabberExit(int16_t nPlayer) { return grab_reset(nPlayer); }

/* Grabs the frames from nStartPosition (ms) on: nNumberOfFrames of them, or those before
   nStopPosition, within the clip. To memory when strOutputPath is NULL, else to files named from
   the path (backslashes taken as slashes), the prefix and the frame number. */
static int16_t grab(int16_t nPlayer, int16_t nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames,
                    const wchar16 *strOutputPath, const wchar16 *strOutputFilenamePrefix, int16_t nFormat, int nFormatParameter)
{
    static const char *ext[] = { "bmp", "jpg", "png", "gif", "tif", "tif" };
    static const uint8_t encoder_last[] = { 0x00, 0x01, 0x06, 0x02, 0x05 };
    uint8_t encoder[16] = { 0x00, 0xF4, 0x7C, 0x55, 0x04, 0x1A, 0xD3, 0x11, 0x9A, 0x73, 0x00, 0x00, 0xF8, 0x1E, 0xF3, 0x2E };
    encoder_params_t quality = { 1, { { 0xB5, 0xE4, 0x5B, 0x1D, 0x4A, 0xFA, 0x2D, 0x45, 0x9C, 0xDD, 0x5D, 0xB3, 0x51, 0x05, 0xE7, 0xEB }, 1, 4, &nFormatParameter } };
    video_t got;
    memset(&got, 0, sizeof got);
    int width = 0, height = 0, first = 0, count = 0;

    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || !g_video[nPlayer].has_video ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        video_t *v = &g_video[nPlayer];
        width = v->width; height = v->height;
        first = (int)(nStartPosition * v->fps / 1000);
        if (first >= v->frames) first = v->frames - 1;
        if (first < 0) first = 0;
        count = nStopType == STOP_FRAMES ? nNumberOfFrames : (int)((nStopPosition * v->fps + 999) / 1000) - first;
        if (count > v->frames - first) count = v->frames - first;
    }
    pthread_mutex_unlock(&g_lock);
    if (r != ERR_NOERROR) return r;
    if (count <= 0 || width <= 0 || height <= 0 || nFormat < 0 || nFormat > FORMAT_TIFF_MULTIPAGE) return ERR_VALUE_OUT_OF_RANGE;
    grab_reset(nPlayer);
    if (!gdip_load() && !(strOutputPath && nFormat == FORMAT_TIFF_MULTIPAGE)) return ERR_CANNOT_WRITE_FRAMES;

    if (!strOutputPath)
    {
        got.grab_type = FRAMES_SET_BITMAPS;
        got.bitmaps = calloc(count, sizeof(void *));
        for (got.ngrabbed = 0; got.ngrabbed < count && r == ERR_NOERROR; got.ngrabbed++)
            if (!(got.bitmaps[got.ngrabbed] = frame_bitmap(width, height, first + got.ngrabbed))) r = ERR_CANNOT_WRITE_FRAMES;
    }
    else
    {
        char *path = w_to_utf8(strOutputPath), *prefix = w_to_utf8(strOutputFilenamePrefix), name[4096];
        wchar16 wname[4096];
        for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
        got.grab_type = FRAMES_SET_FILES;
        got.files = calloc(count, sizeof(char *));
        encoder[0] = encoder_last[nFormat < FORMAT_TIFF_MULTIPAGE ? nFormat : FORMAT_TIFF];
        for (got.ngrabbed = 0; got.ngrabbed < count && r == ERR_NOERROR; got.ngrabbed++)
        {
            if (nFormat == FORMAT_TIFF_MULTIPAGE)
            {
                snprintf(name, sizeof name, "%s%s.%s", path, prefix, ext[nFormat]);
                if (tiff_write_pages(name, width, height, first, count) != 0) r = ERR_CANNOT_WRITE_FRAMES;
                count = 1;
            }
            else
            {
                void *bitmap = frame_bitmap(width, height, first + got.ngrabbed);
                snprintf(name, sizeof name, "%s%s%05d.%s", path, prefix, first + got.ngrabbed, ext[nFormat]);
                utf8_to_w(name, wname, 4096);
                if (!bitmap || gdip.SaveImageToFile(bitmap, wname, encoder, nFormat == FORMAT_JPEG ? &quality : NULL) != 0) r = ERR_CANNOT_WRITE_FRAMES;
                if (bitmap) gdip.DisposeImage(bitmap);
            }
            got.files[got.ngrabbed] = strdup(name);
        }
        free(path);
        free(prefix);
    }
    if (r != ERR_NOERROR)
    {
        grab_free(&got);
        return r;
    }
    pthread_mutex_lock(&g_lock);
    video_t *v = &g_video[nPlayer];
    v->grab_type = got.grab_type; v->ngrabbed = got.ngrabbed; v->bitmaps = got.bitmaps; v->files = got.files;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djVideoFrameGrabberExecToMemory(int16_t nPlayer, int16_t nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames)
{
    return grab(nPlayer, nStopType, nStartPosition, nStopPosition, nNumberOfFrames, NULL, NULL, 0, 0);
}

int16_t djVideoFrameGrabberExecToFile(int16_t nPlayer, int16_t nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames,
                                      const wchar16 *strOutputPath, const wchar16 *strOutputFilenamePrefix, int16_t nFormat, int nFormatParameter)
{
    return grab(nPlayer, nStopType, nStartPosition, nStopPosition, nNumberOfFrames, strOutputPath, strOutputFilenamePrefix, nFormat, nFormatParameter);
}

/* Runs get on the player's grabbed frames under g_lock. */
#define GRAB_CALL(nPlayer, init, get) \
    init; \
    pthread_mutex_lock(&g_lock); \
    if (valid_player(nPlayer)) { video_t *v = &g_video[nPlayer]; get; } \
    pthread_mutex_unlock(&g_lock);

int16_t djVideoFrameGrabberResultsGetAvailableType(int16_t nPlayer) { GRAB_CALL(nPlayer, int t = FRAMES_SET_NONE, t = v->grab_type) return t; }
int djVideoFrameGrabberResultsGetBitmapsCount(int16_t nPlayer) { GRAB_CALL(nPlayer, int n = 0, if (v->grab_type == FRAMES_SET_BITMAPS) n = v->ngrabbed) return n; }
int djVideoFrameGrabberResultsGetFilesCount(int16_t nPlayer) { GRAB_CALL(nPlayer, int n = 0, if (v->grab_type == FRAMES_SET_FILES) n = v->ngrabbed) return n; }

intptr_t djVideoFrameGrabberResultsGetBitmap(int16_t nPlayer, int nFrameIndex)
{
    GRAB_CALL(nPlayer, intptr_t h = 0, if (v->grab_type == FRAMES_SET_BITMAPS && nFrameIndex >= 0 && nFrameIndex < v->ngrabbed) h = (intptr_t)v->bitmaps[nFrameIndex])
    return h;
}

int16_t djVideoFrameGrabberResultsGetFilePathnameDotNet(int16_t nPlayer, int nFrameIndex, wchar16 *pBuffer, int nSize)
{
    GRAB_CALL(nPlayer, int r = ERR_INDEX_ARGUMENT,
              if (v->grab_type == FRAMES_SET_FILES && nFrameIndex >= 0 && nFrameIndex < v->ngrabbed) { utf8_to_w(v->files[nFrameIndex], pBuffer, nSize); r = ERR_NOERROR; })
    return r;
}
