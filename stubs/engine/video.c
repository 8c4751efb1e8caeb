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
 * size (or the output size set) with a plain pattern (a bar whose place follows the frame
 * number). To memory, each is a libgdiplus bitmap (gdip.c), whose pointer is the HBITMAP that Mono's
 * Image.FromHbitmap accepts; to files, libgdiplus writes each in the chosen format, and TIFF
 * multipage is written here, one page a frame.
 * A screenshot of a video window is the picture of the frame at the position, made the same way.
 * Every way of loading loads as Load does (a clip in memory through a file in the temporary folder);
 * frame steps move by 1000 / fps ms; a range plays its passes from the engine's thread. The audio
 * streams are those of the header (named by their strn chunks); the selected one's PCM samples
 * make the extracted audio track, a WAV file in the temporary folder or in memory. There is no
 * DirectShow: it is not available, its graph has no filters, and its settings are taken and unused.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <unistd.h>

#define AVIF_HASINDEX 0x10
#define MAX_WINDOWS   8
#define MAX_AUDIO     8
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
    int      naudio, audio_select;       /* audio streams read so far, the one selected (AudioMultiStreamSelect) */
    char     audio_names[MAX_AUDIO][64]; /* each audio stream's strn chunk */
    int      audio_tag, audio_channels, audio_rate, audio_byte_rate, audio_align, audio_bits;
    long    *audio_chunks;               /* file offset and size of each audio chunk, in pairs */
    int      naudio_chunks;
    int      level[2];
    double   level_since;
    int      range_start, loops;         /* PlayRangeWithLoop: where each pass starts, passes left (0: endless) */
    int      grab_type, ngrabbed;        /* the frame grabber's results */
    int      grab_width, grab_height;    /* FrameGrabberOutputResizeSet; 0: the frame size */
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
            *stream_type = !memcmp(h, "vids", 4) ? 1 : memcmp(h, "auds", 4) || v->naudio >= MAX_AUDIO ? 0 : v->naudio++ == v->audio_select ? 2 : 3;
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
        else if (!memcmp(c, "strn", 4) && *stream_type >= 2)
            v->audio_names[v->naudio - 1][fread(v->audio_names[v->naudio - 1], 1, size < 63 ? size : 63, f)] = 0;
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
        v.grab_width = pv->grab_width; v.grab_height = pv->grab_height;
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

/* Each way of loading loads as Load does. */
int16_t djVideoLoadForTempoChange(int16_t nPlayer, const wchar16 *s) { return djVideoLoad(nPlayer, s); }
int16_t djVideoLoadForEax(int16_t nPlayer, const wchar16 *s) { return djVideoLoad(nPlayer, s); }
int16_t djVideoLoadSync(int16_t nPlayer, const wchar16 *s) { return djVideoLoad(nPlayer, s); }
int16_t djVideoLoadSyncForTempoChange(int16_t nPlayer, const wchar16 *s) { return djVideoLoad(nPlayer, s); }
int16_t djVideoLoadSyncForEax(int16_t nPlayer, const wchar16 *s) { return djVideoLoad(nPlayer, s); }

/* A clip in memory (the bytes of an AVI file) is written to one of the player's two files in the
   temporary folder, not the one its clip loaded from memory plays from, and loaded from there; the
   media format is not needed to read it. */
int16_t djVideoLoadFromMemory(int16_t nPlayer, const unsigned char *pBuffer, int nBufferLength, int16_t nMediaFormat)
{
    (void)nMediaFormat;
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    char path[256];
    wchar16 wpath[256];
    temp_file(path, sizeof path, "video-memory", nPlayer, ".avi");
    pthread_mutex_lock(&g_lock);
    if (!strcmp(g_players[nPlayer].path, path)) temp_file(path, sizeof path, "video-memory", nPlayer, "-b.avi");
    pthread_mutex_unlock(&g_lock);
    FILE *f = pBuffer && nBufferLength > 0 ? fopen(path, "wb") : NULL;
    if (!f) return ERR_CANNOT_LOAD_FILE;
    int ok = fwrite(pBuffer, 1, nBufferLength, f) == (size_t)nBufferLength;
    if (fclose(f) != 0 || !ok) return ERR_CANNOT_LOAD_FILE;
    utf8_to_w(path, wpath, 256);
    return djVideoLoad(nPlayer, wpath);
}

int16_t djVideoLoadFromMemoryForTempoChange(int16_t n, const unsigned char *p, int len, int16_t fmt) { return djVideoLoadFromMemory(n, p, len, fmt); }
int16_t djVideoLoadFromMemoryForEAX(int16_t n, const unsigned char *p, int len, int16_t fmt) { return djVideoLoadFromMemory(n, p, len, fmt); }
int16_t djVideoLoadFromMemorySync(int16_t n, const unsigned char *p, int len, int16_t fmt) { return djVideoLoadFromMemory(n, p, len, fmt); }
int16_t djVideoLoadFromMemorySyncForTempoChange(int16_t n, const unsigned char *p, int len, int16_t fmt) { return djVideoLoadFromMemory(n, p, len, fmt); }
int16_t djVideoLoadFromMemorySyncForEAX(int16_t n, const unsigned char *p, int len, int16_t fmt) { return djVideoLoadFromMemory(n, p, len, fmt); }

int16_t djVideoClose(int16_t nPlayer)
{
    int16_t r = djCloseSound(nPlayer);
    pthread_mutex_lock(&g_lock);
    if (r == ERR_NOERROR) g_video[nPlayer].has_video = g_video[nPlayer].has_audio = 0;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djRewindSound(int16_t nPlayer);
int16_t djForwardSound(int16_t nPlayer);
int16_t djVideoRewind(int16_t nPlayer) { return djRewindSound(nPlayer); }
int16_t djVideoForward(int16_t nPlayer) { return djForwardSound(nPlayer); }
int16_t djVideoPause(int16_t nPlayer) { return djPauseSound(nPlayer); }
int16_t djVideoResume(int16_t nPlayer) { return djResumeSound(nPlayer); }
int16_t djVideoStop(int16_t nPlayer) { return djStopSound(nPlayer); }
int16_t djVideoSeek(int16_t nPlayer, int nPosition) { return djSeekSound(nPlayer, nPosition < 0 ? 0 : (uint32_t)nPosition); }

/* Plays from nFromPosition (-1: the position) to nToPosition (-1: the end of the clip), in ms,
   nLoopCount times (0 or less: until PlayDisableLoop). */
int16_t djVideoPlayRangeWithLoop(int16_t nPlayer, int nFromPosition, int nToPosition, int nLoopCount)
{
    int16_t r = nFromPosition < 0 ? (valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT) : djVideoSeek(nPlayer, nFromPosition);
    if (r != ERR_NOERROR) return r;
    pthread_mutex_lock(&g_lock);
    video_t *v = &g_video[nPlayer];
    v->loops = nLoopCount > 0 ? nLoopCount : 0;
    v->in_range = nToPosition >= 0 || v->loops != 1;
    v->range_start = (int)player_pos(&g_players[nPlayer]);
    v->range_end = nToPosition >= 0 ? nToPosition : (int)g_players[nPlayer].duration_ms;
    pthread_mutex_unlock(&g_lock);
    return djPlaySound(nPlayer, 0);
}

int16_t djVideoPlayRange(int16_t nPlayer, int nFromPosition, int nToPosition) { return djVideoPlayRangeWithLoop(nPlayer, nFromPosition, nToPosition, 1); }
int16_t djVideoPlay(int16_t nPlayer) { return djVideoPlayRange(nPlayer, -1, -1); }

/* The pass under way is the last one. */
int16_t djVideoPlayDisableLoop(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) g_video[nPlayer].loops = 1;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* A player playing a range stops at its end (or at the clip's end), or starts its next pass. */
static void range_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        pthread_mutex_lock(&g_lock);
        player_t *p = &g_players[i];
        video_t *v = &g_video[i];
        int reached = p->allocated && v->in_range &&
                      ((p->status == STATUS_PLAYING && player_pos(p) >= v->range_end) || (p->status == STATUS_STOPPED && p->ended));
        int again = reached && v->loops != 1, stop = reached && !again && p->status == STATUS_PLAYING;
        if (again)
        {
            if (v->loops > 1) v->loops--;
            p->pos_ms = v->range_start;
            p->started_at = now_ms();
            p->status = STATUS_PLAYING;
            p->ended = 0;
        }
        else if (reached) v->in_range = 0;
        pthread_mutex_unlock(&g_lock);
        if (stop) djStopSound(i);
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

/* ---- the clip's audio streams, from its header ---- */

int djVideoAudioMultiStreamGetCount(int16_t nPlayer) { int n = 0; CLIP_CALL(nPlayer, n = v->naudio) return r != ERR_NOERROR ? r : n; }
int djVideoAudioMultiStreamCheck(int16_t nPlayer) { return djVideoAudioMultiStreamGetCount(nPlayer) > 1; }

/* A stream's name is its strn chunk, else its number. */
int16_t djVideoAudioMultiStreamGetNameDotNet(int16_t nPlayer, int nStreamIndex, wchar16 *pBuffer, int nSize)
{
    char name[64];
    CLIP_CALL(nPlayer,
              if (nStreamIndex < 0 || nStreamIndex >= v->naudio) r = ERR_INDEX_ARGUMENT;
              else if (v->audio_names[nStreamIndex][0]) strcpy(name, v->audio_names[nStreamIndex]);
              else snprintf(name, sizeof name, "Audio stream %d", nStreamIndex + 1))
    if (r == ERR_NOERROR) utf8_to_w(name, pBuffer, nSize);
    return r;
}

/* The clip's audio is the stream's from now on: its format and chunks are read again. */
int16_t djVideoAudioMultiStreamSelect(int16_t nPlayer, int nStreamIndex)
{
    char path[sizeof g_players[0].path];
    video_t got;
    double duration_ms;
    memset(&got, 0, sizeof got);
    CLIP_CALL(nPlayer, if (nStreamIndex < 0 || nStreamIndex >= v->naudio) r = ERR_INDEX_ARGUMENT; else memcpy(path, p->path, sizeof path))
    if (r != ERR_NOERROR) return r;
    got.audio_select = nStreamIndex;
    avi_read_header(path, &got, &duration_ms);
    pthread_mutex_lock(&g_lock);
    video_t *v = &g_video[nPlayer];
    free(v->audio_chunks);
    v->audio_select = nStreamIndex; v->has_audio = got.has_audio; v->audio_stream = got.audio_stream;
    v->audio_tag = got.audio_tag; v->audio_channels = got.audio_channels; v->audio_rate = got.audio_rate;
    v->audio_byte_rate = got.audio_byte_rate; v->audio_align = got.audio_align; v->audio_bits = got.audio_bits;
    v->audio_chunks = got.audio_chunks; v->naudio_chunks = got.naudio_chunks;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* ---- the audio track: the clip's PCM audio stream as a WAV file, in the temporary folder or in
   memory; it is extracted before the call returns, so there is nothing to abort ---- */

static struct { unsigned char *memory; long size; char path[256]; } g_track[MAX_PLAYERS];

int16_t djVideoAudioTrackFree(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR)
    {
        free(g_track[nPlayer].memory);
        if (g_track[nPlayer].path[0]) unlink(g_track[nPlayer].path);
        memset(&g_track[nPlayer], 0, sizeof g_track[nPlayer]);
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djVideoAudioTrackExtract(int16_t nPlayer, int bStoreInMemory)
{
    char path[sizeof g_players[0].path];
    video_t got;
    long size = 0;
    CLIP_CALL(nPlayer,
              if (!v->naudio_chunks || v->audio_tag != 1) r = ERR_CANNOT_LOAD_FILE;
              else
              {
                  got = *v;
                  got.audio_chunks = malloc(v->naudio_chunks * 2 * sizeof(long));
                  memcpy(got.audio_chunks, v->audio_chunks, v->naudio_chunks * 2 * sizeof(long));
                  memcpy(path, p->path, sizeof path);
              })
    if (r != ERR_NOERROR) return r;
    djVideoAudioTrackFree(nPlayer);
    for (int i = 0; i < got.naudio_chunks; i++) size += got.audio_chunks[2 * i + 1];
    unsigned char *wav = malloc(44 + size);
    wav_header(wav, 1, got.audio_channels, got.audio_rate, got.audio_bits, size);
    FILE *f = fopen(path, "rb");
    int ok = f && audio_read(&got, f, 0, wav + 44, (int)size) == size;
    if (f) fclose(f);
    free(got.audio_chunks);
    char name[256] = "";
    if (ok && !bStoreInMemory)
    {
        temp_file(name, sizeof name, "audio-track", nPlayer, ".wav");
        f = fopen(name, "wb");
        ok = f && fwrite(wav, 1, 44 + size, f) == (size_t)(44 + size);
        if (f && fclose(f) != 0) ok = 0;
        if (!ok) unlink(name);
        free(wav);
        wav = NULL;
    }
    if (!ok) { free(wav); return ERR_CANNOT_LOAD_FILE; }
    pthread_mutex_lock(&g_lock);
    g_track[nPlayer].memory = wav;
    g_track[nPlayer].size = 44 + size;
    strcpy(g_track[nPlayer].path, name);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* Runs get on the player's extracted track under g_lock. */
#define TRACK_CALL(nPlayer, init, get) \
    init; \
    pthread_mutex_lock(&g_lock); \
    if (valid_player(nPlayer)) { get; } \
    pthread_mutex_unlock(&g_lock);

int64_t djVideoAudioTrackGetMemorySize(int16_t nPlayer) { TRACK_CALL(nPlayer, int64_t n = 0, if (g_track[nPlayer].memory) n = g_track[nPlayer].size) return n; }
int64_t djVideoAudioTrackGetMemoryPtr(int16_t nPlayer) { TRACK_CALL(nPlayer, int64_t n = 0, n = (intptr_t)g_track[nPlayer].memory) return n; }
int djVideoAudioTrackGetTempFileSize(int16_t nPlayer) { TRACK_CALL(nPlayer, int n = 0, if (g_track[nPlayer].path[0]) n = (int)g_track[nPlayer].size) return n; }

int16_t djVideoAudioTrackGetTempFilePathnameDotNet(int16_t nPlayer, wchar16 *pBuffer, int nSize)
{
    TRACK_CALL(nPlayer, int r = ERR_INDEX_ARGUMENT, if (g_track[nPlayer].path[0]) { utf8_to_w(g_track[nPlayer].path, pBuffer, nSize); r = ERR_NOERROR; })
    return r;
}

int16_t djVideoAudioTrackExtractAbort(int16_t nPlayer) { return valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; }

/* ---- the graph's filters: no DirectShow graph here, so none ---- */

int16_t djVideoFiltersInGraphGetCount(int16_t nPlayer) { return valid_player(nPlayer) ? 0 : ERR_INDEX_ARGUMENT; }
int16_t djVideoFiltersInGraphGetNameDotNet(int16_t nPlayer, int nFilter, wchar16 *pBuffer, int nSize) { (void)nPlayer; (void)nFilter; (void)pBuffer; (void)nSize; return ERR_INDEX_ARGUMENT; }
int16_t djVideoFiltersInGraphGetClsidDotNet(int16_t nPlayer, int nFilter, wchar16 *pBuffer, int nSize) { (void)nPlayer; (void)nFilter; (void)pBuffer; (void)nSize; return ERR_INDEX_ARGUMENT; }
int djVideoFiltersInGraphHasPropertyPage(int16_t nPlayer, int nFilter) { (void)nPlayer; (void)nFilter; return 0; }
int16_t djVideoFiltersInGraphShowPropertyPage(int16_t nPlayer, int nFilter) { (void)nPlayer; (void)nFilter; return ERR_INDEX_ARGUMENT; }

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

/* The player's video window made by Create is its window 0; the Ex forms name the window. */
int16_t djVideoCreateEx(int16_t nPlayer, int nUniqueID, intptr_t hWnd, int l, int t, int w, int h) { return djVideoWindowAdd(nPlayer, nUniqueID, hWnd, l, t, w, h); }
int16_t djVideoCreate(int16_t nPlayer, intptr_t hWnd, int l, int t, int w, int h) { return djVideoWindowAdd(nPlayer, 0, hWnd, l, t, w, h); }
int16_t djVideoMoveEx(int16_t nPlayer, int nUniqueID, int l, int t, int w, int h) { return djVideoWindowMove(nPlayer, nUniqueID, l, t, w, h); }
int16_t djVideoMove(int16_t nPlayer, int l, int t, int w, int h) { return djVideoWindowMove(nPlayer, 0, l, t, w, h); }
int16_t djVideoShowEx(int16_t nPlayer, int nUniqueID, int bShow) { return djVideoWindowShow(nPlayer, nUniqueID, bShow); }
int16_t djVideoShow(int16_t nPlayer, int bShow) { return djVideoWindowShow(nPlayer, 0, bShow); }

/* No DirectShow here: nothing to report errors or to render through VMR7 or its own window. */
void djVideoEnableDsErrorMessages(int bEnable) { (void)bEnable; }
void djVideoDisableVMR7(int bDisable) { (void)bDisable; }
int djVideoIsDirectShowAvail(void) { return 0; }
int16_t djVideoStreamSendToActiveMovieWin(int16_t nPlayer, int bSend) { (void)bSend; return valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; }

/* ---- frames: a frame lasts 1000 / fps ms ---- */

/* Moves to the start of frame nFrame, or to the frame nFrame after the one shown (relative). */
static int16_t seek_frame(int16_t nPlayer, int nFrame, int relative)
{
    CLIP_CALL(nPlayer,
              if (relative && v->fps > 0) nFrame += (int)(player_pos(p) * v->fps / 1000 + 1e-3);
              if (v->fps <= 0 || nFrame < 0 || nFrame >= v->frames) r = ERR_VALUE_OUT_OF_RANGE;
              else { p->pos_ms = nFrame * 1000.0 / v->fps; p->started_at = now_ms(); })
    return r;
}

int16_t djVideoSeekToFrame(int16_t nPlayer, int nFrame) { return seek_frame(nPlayer, nFrame, 0); }
int16_t djVideoSeekToNextFrame(int16_t nPlayer) { return seek_frame(nPlayer, 1, 1); }
int16_t djVideoSeekToPreviousFrame(int16_t nPlayer) { return seek_frame(nPlayer, -1, 1); }

/* ---- the players' video on a mixer ---- */

double video_file_duration_ms(const char *path)
{
    video_t v;
    double duration_ms;
    memset(&v, 0, sizeof v);
    return avi_read_header(path, &v, &duration_ms) == 0 ? duration_ms : -1;
}

/* ---- frame grabber ---- */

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
    unsigned char *px = malloc((long)width * 3 * height);
    frame_pattern(px, width, height, width * 3, frame);
    void *bitmap = gdip_bitmap_from_rgb(px, width, height);
    free(px);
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
        if (taken->bitmaps && taken->bitmaps[i]) gdip_api()->DisposeImage(taken->bitmaps[i]);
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
    video_t got;
    memset(&got, 0, sizeof got);
    int width = 0, height = 0, first = 0, count = 0;

    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || !g_video[nPlayer].has_video ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        video_t *v = &g_video[nPlayer];
        width = v->grab_width > 0 ? v->grab_width : v->width; height = v->grab_height > 0 ? v->grab_height : v->height;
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
    if (!gdip_api() && !(strOutputPath && nFormat == FORMAT_TIFF_MULTIPAGE)) return ERR_CANNOT_WRITE_FRAMES;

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
        for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
        got.grab_type = FRAMES_SET_FILES;
        got.files = calloc(count, sizeof(char *));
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
                if (!bitmap || gdip_save(bitmap, name, nFormat, nFormatParameter) != 0) r = ERR_CANNOT_WRITE_FRAMES;
                if (bitmap) gdip_api()->DisposeImage(bitmap);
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

/* The grabbed frames' size from now on (0, 0: the clip's frame size). */
int16_t djVideoFrameGrabberOutputResizeSet(int16_t nPlayer, int nOutputWidth, int nOutputHeight)
{
    if (nOutputWidth < 0 || nOutputHeight < 0) return ERR_VALUE_OUT_OF_RANGE;
    GRAB_CALL(nPlayer, int r = ERR_INDEX_ARGUMENT, v->grab_width = nOutputWidth; v->grab_height = nOutputHeight; r = ERR_NOERROR)
    return r;
}

/* The colour (0x00BBGGRR) of a pixel of a grabbed frame, read from its bitmap or its file; -1 when
   there is no such pixel. */
int djVideoFrameGrabberResultsGetPixelColor(int16_t nPlayer, int nFrameIndex, int X, int Y)
{
    const gdip_t *g = gdip_api();
    uint32_t argb = 0;
    wchar16 name[4096];
    name[0] = 0;
    GRAB_CALL(nPlayer, int ok = 0,
              if (nFrameIndex >= 0 && nFrameIndex < v->ngrabbed && v->grab_type == FRAMES_SET_BITMAPS) ok = g->BitmapGetPixel(v->bitmaps[nFrameIndex], X, Y, &argb) == 0;
              else if (nFrameIndex >= 0 && nFrameIndex < v->ngrabbed && v->grab_type == FRAMES_SET_FILES) utf8_to_w(v->files[nFrameIndex], name, 4096))
    void *image = NULL;
    if (name[0] && g && g->LoadImageFromFile(name, &image) == 0)
    {
        ok = g->BitmapGetPixel(image, X, Y, &argb) == 0;
        g->DisposeImage(image);
    }
    return ok ? (int)((argb >> 16 & 0xFF) | (argb & 0xFF00) | (argb & 0xFF) << 16) : -1;
}

/* A screenshot of the player's window: a picture of the frame at the position, of the frame size,
   made as the grabbed frames are. */
int16_t djVideoScreenshotSaveToFile(int16_t nPlayer, int nUniqueID, const wchar16 *strPathname, int16_t nFormat, int nFormatParameter)
{
    int width = 0, height = 0, frame = 0;
    CLIP_CALL(nPlayer,
              if (!find_window(nPlayer, nUniqueID)) r = ERR_INDEX_ARGUMENT;
              else if (!v->has_video || v->width <= 0 || v->height <= 0) r = ERR_NO_SOUND_LOADED;
              else { width = v->width; height = v->height; frame = (int)(player_pos(p) * v->fps / 1000 + 1e-3); })
    if (r != ERR_NOERROR) return r;
    if (nFormat < 0 || nFormat > FORMAT_TIFF_MULTIPAGE) return ERR_VALUE_OUT_OF_RANGE;
    char *path = w_to_utf8(strPathname);
    void *bitmap = frame_bitmap(width, height, frame);
    r = bitmap && gdip_save(bitmap, path, nFormat, nFormatParameter) == 0 ? ERR_NOERROR : ERR_CANNOT_WRITE_FRAMES;
    if (bitmap) gdip_api()->DisposeImage(bitmap);
    free(path);
    return r;
}
