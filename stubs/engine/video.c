/*
 * Part of the stand-in for the native audio engine (see engine.h): the video player. No video is
 * decoded, played or drawn. A video file's header (an AVI file's avih, strh and strf chunks) gives
 * its duration, frame rate, frame size, codec and streams; a file whose header this cannot read is
 * refused. The loaded clip sits in the engine's player (engine.c): its position advances with the
 * clock, and play, pause, resume, stop and seek are the player's. The load is told by the loaded
 * event. Video windows are kept by their unique id.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define AVIF_HASINDEX 0x10
#define MAX_WINDOWS   8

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

/* Reads the chunks of an AVI header list (RIFF 'AVI ', LIST 'hdrl', LIST 'strl') from the file's
   position up to end; stops at the movie data. */
static void avi_chunks(FILE *f, long end, video_t *v, double *duration_ms, int *stream_type)
{
    unsigned char c[12], h[56];
    while (ftell(f) + 8 <= end && fread(c, 1, 8, f) == 8)
    {
        uint32_t size = le32(c + 4);
        long next = ftell(f) + size + (size & 1);
        if (!memcmp(c, "LIST", 4) && fread(c + 8, 1, 4, f) == 4)
        {
            if (!memcmp(c + 8, "movi", 4)) return;
            avi_chunks(f, next, v, duration_ms, stream_type);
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
            *stream_type = !memcmp(h, "vids", 4) ? 1 : !memcmp(h, "auds", 4) ? 2 : 0;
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
                v->has_audio = 1;
        }
        else if (!memcmp(c, "strf", 4) && *stream_type == 1 && size >= 20 && fread(h, 1, 20, f) == 20)
        {
            v->width = le32(h + 4);
            v->height = abs((int32_t)le32(h + 8));
            if (le32(h + 16)) memcpy(v->codec, h + 16, 4);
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

int16_t djVideoLoad(int16_t nPlayer, const wchar16 *strFilename)
{
    video_t v;
    double duration_ms;
    memset(&v, 0, sizeof v);
    char *path = w_to_utf8(strFilename);
    int r = avi_read_header(path, &v, &duration_ms);
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); free(path); return ERR_INDEX_ARGUMENT; }
    if (r == 0)
    {
        player_t *p = &g_players[nPlayer];
        video_t *pv = &g_video[nPlayer];
        memcpy(v.windows, pv->windows, sizeof v.windows);
        v.nwindows = pv->nwindows;
        *pv = v;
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

static void __attribute__((constructor)) video_init(void) { add_tick_hook(range_tick); }

/* Runs get on the player's clip under g_lock when a clip is loaded. */
#define CLIP_CALL(nPlayer, get) \
    pthread_mutex_lock(&g_lock); \
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR; \
    if (r == ERR_NOERROR) { player_t *p = &g_players[nPlayer]; video_t *v = &g_video[nPlayer]; (void)p; (void)v; get; } \
    pthread_mutex_unlock(&g_lock);

int16_t djVideoDurationGet(int16_t nPlayer, double *fDuration, int bKeepCountOfRateChange) { CLIP_CALL(nPlayer, *fDuration = p->duration_ms) return r; }
int16_t djVideoPositionGet(int16_t nPlayer, double *fPosition, int bKeepCountOfRateChange) { CLIP_CALL(nPlayer, *fPosition = player_pos(p)) return r; }
int16_t djVideoFramesNumberGet(int16_t nPlayer, int32_t *nFrames) { CLIP_CALL(nPlayer, *nFrames = v->frames) return r; }
int16_t djVideoFramesAverageRateGet(int16_t nPlayer, float *fAverageRate) { CLIP_CALL(nPlayer, *fAverageRate = v->fps) return r; }
int16_t djVideoGetNativeSize(int16_t nPlayer, int32_t *nWidth, int32_t *nHeight) { CLIP_CALL(nPlayer, *nWidth = v->width; *nHeight = v->height) return r; }
int djVideoIsSeekable(int16_t nPlayer) { int b = 0; CLIP_CALL(nPlayer, b = v->seekable) return b; }
int djVideoIsVideoStreamAvailable(int16_t nPlayer) { int b = 0; CLIP_CALL(nPlayer, b = v->has_video) return b; }
int djVideoIsAudioStreamAvailable(int16_t nPlayer) { int b = 0; CLIP_CALL(nPlayer, b = v->has_audio) return b; }

int16_t djVideoCodecVideoDescGetDotNet(int16_t nPlayer, wchar16 *pBuffer, int nSize)
{
    char codec[5] = "";
    CLIP_CALL(nPlayer, memcpy(codec, v->codec, sizeof codec))
    if (r == ERR_NOERROR) utf8_to_w(codec, pBuffer, nSize);
    return r;
}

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

int16_t djVideoAttachToVideoMixer(int16_t nPlayer, int nMixerUniqueId) { return mixer_attach_player(nMixerUniqueId, nPlayer, 1); }

/* Runs set on the player's video settings under g_lock. */
#define SETTING_CALL(nPlayer, set) \
    pthread_mutex_lock(&g_lock); \
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (r == ERR_NOERROR) { set; } \
    pthread_mutex_unlock(&g_lock); \
    return r;

int16_t djVideoAudioRendererModeSet(int16_t nPlayer, int16_t nMode) { SETTING_CALL(nPlayer, g_renderer_mode[nPlayer] = nMode) }
int16_t djVideoStreamKeepAspectRatio(int16_t nPlayer, int bKeepAspectRatio) { SETTING_CALL(nPlayer, g_keep_aspect[nPlayer] = bKeepAspectRatio) }
