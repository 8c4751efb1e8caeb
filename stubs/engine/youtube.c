/*
 * Part of the stand-in for the native audio engine (see engine.h): the video site. The site is
 * not contacted. A video is looked up by its id or its URL (watch?v=ID, youtu.be/ID, or the last
 * part of the path): its id, title (the id) and URL are taken from that, and it has one audio
 * stream, a generated 2-second tone of 440 Hz (16-bit mono WAV at 22050 Hz), and no video stream.
 * Searches for videos and channels find nothing. Each call's answer also comes as an event, from
 * the event thread, to the callback registered for the library object's window.
 */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* enumErrorCodes */
#define ERR_DOWNLOAD_INVALID_URL  -237
/* enumYoutubeEvents */
enum { EV_VIDEO_SEARCH_BY_ID_DONE = 1, EV_DOWNLOAD_PROGRESS = 4, EV_DOWNLOAD_DONE };
/* enumYoutubeVideoSearchByIdInfo, enumYoutubeStreamType, enumYoutubeStreamInfo */
enum { INFO_ID, INFO_TITLE, INFO_URL, INFO_DURATION };
#define STREAM_AUDIO 0
enum { STREAM_INFO_MIME_TYPE, STREAM_INFO_FREQUENCY, STREAM_INFO_CHANNELS, STREAM_INFO_SIZE };

#define TONE_MS    2000
#define TONE_RATE  22050
#define TONE_BYTES (TONE_RATE * TONE_MS / 1000 * 2)

typedef void (*youtube_cb_t)(int nEvent, int nResult, int nData1, int nData2, wchar16 *pText, int nLength);

#define MAX_SITES 16
static struct { void *h; youtube_cb_t fn; char id[256], url[2048]; } g_sites[MAX_SITES];
static int g_next_download = 1;

int16_t djLoadSound(int16_t nPlayer, const wchar16 *strPathname);

/* Under g_lock: the state of the window h, made on first use. */
static int site(void *h)
{
    int free_slot = -1;
    for (int i = 0; i < MAX_SITES; i++)
    {
        if (g_sites[i].h == h) return i;
        if (!g_sites[i].h && free_slot < 0) free_slot = i;
    }
    if (free_slot >= 0) { memset(&g_sites[free_slot], 0, sizeof g_sites[0]); g_sites[free_slot].h = h; }
    return free_slot < 0 ? 0 : free_slot;
}

int16_t djCallbackForYoutubeEventsSet(void *h, youtube_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    g_sites[site(h)].fn = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The object of window h is gone: its callback is no longer called, and its place is free. */
void youtube_exit(void *h)
{
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_SITES; i++) if (g_sites[i].h == h) memset(&g_sites[i], 0, sizeof g_sites[i]);
    pthread_mutex_unlock(&g_lock);
}

/* The stand-in's answers are ready when each call returns, in either mode. */
void djYoutubeWorksSync(int bSync) { (void)bSync; }

typedef struct { void *h; int event, result, data1, data2; } yt_event_t;

static void run_event(void *arg)
{
    yt_event_t *e = arg;
    youtube_cb_t fn = NULL;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_SITES; i++) if (g_sites[i].h == e->h) fn = g_sites[i].fn;   /* none once its object is gone */
    pthread_mutex_unlock(&g_lock);
    if (fn) fn(e->event, e->result, e->data1, e->data2, NULL, 0);
    free(e);
}

static int16_t post_event(void *h, int event, int result, int data1, int data2)
{
    yt_event_t *e = malloc(sizeof *e);
    e->h = h; e->event = event; e->result = result; e->data1 = data1; e->data2 = data2;
    post_task(run_event, e);
    return (int16_t)result;
}

/* ---- searches: nothing is found ---- */

/* nList is the event that a search of its list (videos, channels, a channel's videos) raises. */
int16_t djYoutubeListSearch(void *h, int16_t nList, const wchar16 *s, int n) { (void)s; (void)n; return post_event(h, nList, 0, 0, 0); }
int16_t djYoutubeListSearchItemsCountGet(void *h, int16_t nList, int32_t *nCount) { (void)h; (void)nList; *nCount = 0; return ERR_NOERROR; }
int16_t djYoutubeListSearchItemInfoGetDotNet(void *h, int16_t nList, int i, int16_t n, wchar16 *b, int l) { (void)h; (void)nList; (void)i; (void)n; (void)b; (void)l; return ERR_INDEX_ARGUMENT; }
int16_t djYoutubeListSearchItemThumbnailGetDotNet(void *h, int16_t nList, int i, wchar16 *b, int l) { (void)h; (void)nList; (void)i; (void)b; (void)l; return ERR_INDEX_ARGUMENT; }

/* ---- a video by its id or URL ---- */

int16_t djYoutubeVideoSearchByID(void *h, const wchar16 *strVideoId)
{
    char *url = w_to_utf8(strVideoId), id[256] = "";
    const char *v = strstr(url, "v="), *be = strstr(url, "youtu.be/"), *slash = strrchr(url, '/');
    const char *start = v ? v + 2 : be ? be + 9 : slash ? slash + 1 : url;
    size_t n = strspn(start, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_-");
    if (n > 0 && n < sizeof id && (start[n] == 0 || start[n] == '&' || start[n] == '?' || start[n] == '#')) snprintf(id, sizeof id, "%.*s", (int)n, start);
    pthread_mutex_lock(&g_lock);
    int i = site(h);
    snprintf(g_sites[i].id, sizeof g_sites[i].id, "%s", id);
    snprintf(g_sites[i].url, sizeof g_sites[i].url, "%s", id[0] ? url : "");
    pthread_mutex_unlock(&g_lock);
    free(url);
    return post_event(h, EV_VIDEO_SEARCH_BY_ID_DONE, id[0] ? ERR_NOERROR : ERR_DOWNLOAD_INVALID_URL, 0, 0);
}

/* Under g_lock: the found video's id, or NULL and the error in *r. */
static const char *video(void *h, int16_t *r)
{
    const char *id = g_sites[site(h)].id;
    *r = id[0] ? ERR_NOERROR : ERR_NO_SOUND_LOADED;
    return id[0] ? id : NULL;
}

int16_t djYoutubeVideoSearchByIDInfoGetDotNet(void *h, int16_t nInfo, wchar16 *pBuffer, int nSize)
{
    int16_t r;
    char text[2048] = "";
    pthread_mutex_lock(&g_lock);
    const char *id = video(h, &r);
    if (id && (nInfo == INFO_ID || nInfo == INFO_TITLE)) snprintf(text, sizeof text, "%s", id);
    else if (id && nInfo == INFO_URL) snprintf(text, sizeof text, "%s", g_sites[site(h)].url);
    else if (id && nInfo == INFO_DURATION) snprintf(text, sizeof text, "%d", TONE_MS);
    else if (id) r = ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR) utf8_to_w(text, pBuffer, nSize);
    return r;
}

/* The stand-in has no pictures: a found video's thumbnail is empty. */
int16_t djYoutubeVideoSearchByIDThumbnailGetDotNet(void *h, int16_t nThumbSize, wchar16 *pBuffer, int nSize)
{
    (void)nThumbSize;
    int16_t r;
    pthread_mutex_lock(&g_lock);
    video(h, &r);
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR && nSize > 0) pBuffer[0] = 0;
    return r;
}

int16_t djYoutubeVideoSearchByIDStreamCountGet(void *h, int16_t nType, int32_t *nCount)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    if (video(h, &r)) *nCount = nType == STREAM_AUDIO ? 1 : 0;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* Under g_lock: the found video's stream, or NULL and the error in *r. */
static const char *stream(void *h, int16_t nType, int nIndex, int16_t *r)
{
    const char *id = video(h, r);
    if (id && (nType != STREAM_AUDIO || nIndex != 0)) { *r = ERR_INDEX_ARGUMENT; id = NULL; }
    return id;
}

int16_t djYoutubeVideoSearchByIDStreamInfoGetDotNet(void *h, int16_t nType, int nIndex, int16_t nInfo, wchar16 *pBuffer, int nSize)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    const char *id = stream(h, nType, nIndex, &r);
    pthread_mutex_unlock(&g_lock);
    char text[64] = "";
    if (id && nInfo == STREAM_INFO_MIME_TYPE) snprintf(text, sizeof text, "audio/wav");
    else if (id && nInfo == STREAM_INFO_FREQUENCY) snprintf(text, sizeof text, "%d", TONE_RATE);
    else if (id && nInfo == STREAM_INFO_CHANNELS) snprintf(text, sizeof text, "1");
    else if (id && nInfo == STREAM_INFO_SIZE) snprintf(text, sizeof text, "%d", 44 + TONE_BYTES);
    else if (id) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR) utf8_to_w(text, pBuffer, nSize);
    return r;
}

/* Writes the audio stream, the tone, as a WAV file at path. */
static int16_t write_tone(const char *path)
{
    FILE *f = fopen(path, "wb");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    unsigned char h[44];
    wav_header(h, 1, 1, TONE_RATE, 16, TONE_BYTES);
    fwrite(h, 1, 44, f);
    for (int i = 0; i < TONE_BYTES / 2; i++)
    {
        int16_t s = (int16_t)(12000 * sin(2 * M_PI * 440 * i / TONE_RATE));
        fputc(s & 0xFF, f); fputc((s >> 8) & 0xFF, f);
    }
    fclose(f);
    return ERR_NOERROR;
}

/* Downloads the stream to path and, for a player, loads it; the events tell of the download. */
static int16_t download(void *h, int16_t nType, int nIndex, const char *path, int nPlayer, int32_t *nId)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    stream(h, nType, nIndex, &r);
    int id = g_next_download++;
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR) r = write_tone(path);
    if (r == ERR_NOERROR && nPlayer >= 0)
    {
        wchar16 wpath[4096];
        utf8_to_w(path, wpath, 4096);
        r = djLoadSound((int16_t)nPlayer, wpath);
    }
    if (r != ERR_NOERROR) return r;
    *nId = id;
    post_event(h, EV_DOWNLOAD_PROGRESS, 0, id, 100);
    return post_event(h, EV_DOWNLOAD_DONE, 0, id, 44 + TONE_BYTES);
}

int16_t djYoutubeVideoSearchByIDDownloadStreamToFile(void *h, int16_t nType, int nIndex, const wchar16 *strPath, const wchar16 *strFilename, int32_t *nId)
{
    char *dir = w_to_utf8(strPath), *name = w_to_utf8(strFilename), path[8192];
    snprintf(path, sizeof path, "%s/%s", dir, name);
    int16_t r = name[0] ? download(h, nType, nIndex, path, -1, nId) : ERR_VALUE_OUT_OF_RANGE;
    free(dir); free(name);
    return r;
}

int16_t djYoutubeVideoSearchByIDDownloadStreamToPlayer(void *h, int16_t nPlayer, int16_t nMediaType, int16_t nType, int nIndex, int32_t *nId)
{
    (void)nMediaType;
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    char path[512];
    temp_file(path, sizeof path, "youtube", nPlayer, ".wav");
    return download(h, nType, nIndex, path, nPlayer, nId);
}

/* A stream is downloaded before the call returns: there is nothing left to stop. */
int16_t djYoutubeVideoSearchByIDDownloadStop(void *h, int nId)
{
    (void)h;
    return nId > 0 && nId < g_next_download ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}
