/*
 * Part of the engine stand-in (see engine.h): the sound recognizer. The recognition service is
 * not contacted. With an empty host, access key or secret key a session is answered with the
 * invalid-cloud-account error; with all three given it is answered as the service would, from
 * the event thread after the call returned (connecting event, then the callback event with 0),
 * with one match made from the input: for a WAV file, its LIST/INFO title (INAM), artist (IART),
 * album (IPRD), date (ICRD) and genre (IGNR) and its duration in ms, the title being the file's
 * name where it has none (a file that is not a WAV sound gives no match); a player's sound is
 * answered as its file, a file in memory as a file without a name; for a WASAPI device, the
 * device's name as the title. Fields the input does not have are empty.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* enumErrorCodes */
#define ERR_SOUND_RECOG_INVALID_CLOUD_ACCOUNT  -140

/* enumSoundRecognizerEvents */
#define SOUND_RECOGNIZE_CONNECTING_EVENT  0
#define SOUND_RECOGNIZE_CALLBACK_EVENT    1

/* enumRecognizeSoundInfo: title, album, date, duration, label, ISRC, UPC, video id */
#define INFO_COUNT  8
enum { INFO_TITLE, INFO_ALBUM, INFO_DATE, INFO_DURATION };

#define MAX_SESSIONS 64

typedef void (*recog_cb_t)(int nEvent, int nUniqueId, int nParam1, int nParam2);

typedef struct
{
    int  id;                     /* 0: the slot is free */
    int  matched;                /* 1 match, or none */
    char info[INFO_COUNT][1024];
    char artist[1024];           /* one artist, without roles, or none */
    char genre[1024];            /* one genre or none */
} session_t;

static recog_cb_t g_recog_cb;
static session_t g_sessions[MAX_SESSIONS];
static int g_next_id = 1;
static int g_account_ok;

uint32_t djWasapiDeviceGetDescDotNet(int32_t nIndex, int16_t nType, wchar16 *pBuffer, int nLength);

int16_t djCallbackForSoundRecognizerEventsSet(void *hCtrlHandle, recog_cb_t fn)
{
    (void)hCtrlHandle;
    pthread_mutex_lock(&g_lock);
    g_recog_cb = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

void djRecognizeInitInfoWithHost(const wchar16 *strHost, const wchar16 *strAccessKey, const wchar16 *strSecretKey, int16_t nSecondsStart, int16_t nSecondsStop)
{
    (void)nSecondsStart; (void)nSecondsStop;
    pthread_mutex_lock(&g_lock);
    g_account_ok = strHost && *strHost && strAccessKey && *strAccessKey && strSecretKey && *strSecretKey;
    pthread_mutex_unlock(&g_lock);
}

/* On the service's own host: the account needs both keys. */
void djRecognizeInitInfo(const wchar16 *strAccessKey, const wchar16 *strSecretKey, int16_t nSecondsStart, int16_t nSecondsStop)
{
    (void)nSecondsStart; (void)nSecondsStop;
    pthread_mutex_lock(&g_lock);
    g_account_ok = strAccessKey && *strAccessKey && strSecretKey && *strSecretKey;
    pthread_mutex_unlock(&g_lock);
}

typedef struct { int event, id, param1; } recog_event_t;

static void run_recog_event(void *arg)
{
    recog_event_t *e = arg;
    pthread_mutex_lock(&g_lock);
    recog_cb_t fn = g_recog_cb;
    pthread_mutex_unlock(&g_lock);
    if (fn) fn(e->event, e->id, e->param1, 0);
    free(e);
}

static void post_recog_event(int nEvent, int nId, int nParam1)
{
    recog_event_t *e = malloc(sizeof *e);
    e->event = nEvent; e->id = nId; e->param1 = nParam1;
    post_task(run_recog_event, e);
}

/* Keeps the match in a new session, gives its id and posts the service's answer. */
static int16_t start_session(const session_t *match, int32_t *nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = NULL;
    for (int i = 0; i < MAX_SESSIONS && !s; i++)
        if (!g_sessions[i].id) s = &g_sessions[i];
    if (!s) { pthread_mutex_unlock(&g_lock); return ERR_VALUE_OUT_OF_RANGE; }
    *s = *match;
    s->id = *nUniqueId = g_next_id++;
    int ok = g_account_ok;
    pthread_mutex_unlock(&g_lock);
    if (ok) post_recog_event(SOUND_RECOGNIZE_CONNECTING_EVENT, *nUniqueId, 0);
    post_recog_event(SOUND_RECOGNIZE_CALLBACK_EVENT, *nUniqueId, ok ? 0 : ERR_SOUND_RECOG_INVALID_CLOUD_ACCOUNT);
    return ERR_NOERROR;
}

static void copy_chunk(const char *path, const char *id, char *out)
{
    uint32_t size;
    unsigned char *c = riff_find_chunk(path, id, &size);
    if (c) snprintf(out, 1024, "%s", (const char *)c);
    free(c);
}

/* Answers for the file at path; where its tags have no title, a named file's name is the title. */
static int16_t recognize_file(const char *path, int named, int32_t *nUniqueId)
{
    session_t m;
    memset(&m, 0, sizeof m);
    FILE *f = fopen(path, "rb");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    fclose(f);
    player_t p;
    if ((m.matched = wav_read_header(path, &p) == 0))
    {
        copy_chunk(path, "INAM", m.info[INFO_TITLE]);
        copy_chunk(path, "IPRD", m.info[INFO_ALBUM]);
        copy_chunk(path, "ICRD", m.info[INFO_DATE]);
        copy_chunk(path, "IART", m.artist);
        copy_chunk(path, "IGNR", m.genre);
        snprintf(m.info[INFO_DURATION], 1024, "%.0f", p.duration_ms);
    }
    if (m.matched && !m.info[INFO_TITLE][0] && named)
    {
        const char *name = strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
        snprintf(m.info[INFO_TITLE], 1024, "%.*s", strrchr(name, '.') ? (int)(strrchr(name, '.') - name) : 1000, name);
    }
    return start_session(&m, nUniqueId);
}

int16_t djRecognizeByFileW(void *hWndTarget, const wchar16 *strPathname, int32_t bWaitCompletion, int32_t *nUniqueId)
{
    (void)hWndTarget; (void)bWaitCompletion;
    char *path = w_to_utf8(strPathname);
    int16_t r = recognize_file(path, 1, nUniqueId);
    free(path);
    return r;
}

/* The player's sound is answered as its file. */
int16_t djRecognizeByPlayer(void *hWndTarget, int16_t nPlayer, int32_t bWaitCompletion, int32_t *nUniqueId)
{
    (void)hWndTarget; (void)bWaitCompletion;
    player_t p;
    int16_t r = (int16_t)player_sound(nPlayer, &p);
    if (r == ERR_NOERROR && !p.path[0]) r = ERR_NO_SOUND_LOADED;
    return r ? r : recognize_file(p.path, 1, nUniqueId);
}

/* The buffer holds the file's bytes, nBufferLength of them; it has no name to be the title. */
int16_t djRecognizeByFileInMemory(void *hWndTarget, const unsigned char *pBuffer, int32_t nBufferLength, int32_t bWaitCompletion, int32_t *nUniqueId)
{
    (void)hWndTarget; (void)bWaitCompletion;
    char path[4096];
    if (temp_write(path, sizeof path, "recognize", pBuffer, nBufferLength)) return ERR_CANNOT_LOAD_FILE;
    int16_t r = recognize_file(path, 0, nUniqueId);
    unlink(path);
    return r;
}

int16_t djRecognizeByWasapiDevice(void *hWndTarget, int16_t nDevice, int16_t nDeviceType, int32_t *nUniqueId)
{
    (void)hWndTarget;
    session_t m;
    wchar16 name[512];
    memset(&m, 0, sizeof m);
    m.matched = 1;
    int r = (int)djWasapiDeviceGetDescDotNet(nDevice, nDeviceType, name, 512);
    if (r) return (int16_t)r;
    char *s = w_to_utf8(name);
    snprintf(m.info[INFO_TITLE], 1024, "%s", s);
    free(s);
    return start_session(&m, nUniqueId);
}

/* The session of the id, or NULL; call under g_lock. */
static session_t *session(int nUniqueId)
{
    for (int i = 0; i < MAX_SESSIONS; i++)
        if (nUniqueId && g_sessions[i].id == nUniqueId) return &g_sessions[i];
    return NULL;
}

int16_t djRecognizeResultsDelete(int32_t nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = session(nUniqueId);
    if (s) s->id = 0;
    pthread_mutex_unlock(&g_lock);
    return s ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

/* Runs body with s, the session of nUniqueId whose match nResultIndex is asked for (there is
   one match a session, or none), under g_lock; r is the answer. */
#define RESULT_CALL(body) \
    { \
        pthread_mutex_lock(&g_lock); \
        session_t *s = session(nUniqueId); \
        int16_t r = !s || nResultIndex != 0 || !s->matched ? ERR_INDEX_ARGUMENT : ERR_NOERROR; \
        if (r == ERR_NOERROR) { body; } \
        pthread_mutex_unlock(&g_lock); \
        return r; \
    }

static int16_t put_text(const char *text, wchar16 *pBuffer, int32_t *lenBuffer)
{
    *lenBuffer = utf8_to_w(text, pBuffer, *lenBuffer);
    return ERR_NOERROR;
}

int16_t djRecognizeResultsCountGet(int32_t nUniqueId, int16_t *nCount)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = session(nUniqueId);
    if (s) *nCount = (int16_t)s->matched;
    pthread_mutex_unlock(&g_lock);
    return s ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djRecognizeResultInfoGet(int32_t nUniqueId, int16_t nResultIndex, int16_t nInfo, wchar16 *pBuffer, int32_t *lenBuffer)
    RESULT_CALL(if (nInfo < 0 || nInfo >= INFO_COUNT) r = ERR_VALUE_OUT_OF_RANGE; else r = put_text(s->info[nInfo], pBuffer, lenBuffer))

int16_t djRecognizeResultArtistsCountGet(int32_t nUniqueId, int16_t nResultIndex, int16_t *nCount)
    RESULT_CALL(*nCount = s->artist[0] != 0)

int16_t djRecognizeResultArtistInfoGet(int32_t nUniqueId, int16_t nResultIndex, int16_t nArtistIndex, int16_t nInfo, wchar16 *pBuffer, int32_t *lenBuffer)
    RESULT_CALL(if (nArtistIndex != 0 || !s->artist[0] || nInfo != 0) r = ERR_INDEX_ARGUMENT; else r = put_text(s->artist, pBuffer, lenBuffer))

int16_t djRecognizeResultArtistRolesCountGet(int32_t nUniqueId, int16_t nResultIndex, int16_t nArtistIndex, int16_t *nCount)
    RESULT_CALL(if (nArtistIndex != 0 || !s->artist[0]) r = ERR_INDEX_ARGUMENT; else *nCount = 0)

int16_t djRecognizeResultArtistRoleInfoGet(int32_t nUniqueId, int16_t nResultIndex, int16_t nArtistIndex, int16_t nRoleIndex, wchar16 *pBuffer, int32_t *lenBuffer)
    RESULT_CALL((void)nArtistIndex; (void)nRoleIndex; (void)pBuffer; (void)lenBuffer; r = ERR_INDEX_ARGUMENT)

int16_t djRecognizeResultGenresCountGet(int32_t nUniqueId, int16_t nResultIndex, int16_t *nCount)
    RESULT_CALL(*nCount = s->genre[0] != 0)

int16_t djRecognizeResultGenreGet(int32_t nUniqueId, int16_t nResultIndex, int16_t nGenreIndex, wchar16 *pBuffer, int32_t *lenBuffer)
    RESULT_CALL(if (nGenreIndex != 0 || !s->genre[0]) r = ERR_INDEX_ARGUMENT; else r = put_text(s->genre, pBuffer, lenBuffer))
