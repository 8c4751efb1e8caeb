/*
 * Part of the engine stand-in (see engine.h): casting a WASAPI loopback device, a player or a
 * stream mixer to a
 * Shoutcast/Icecast server or through Windows Media (a publishing point or a network port).
 * No server is contacted and nothing is encoded. A casting keeps the settings it was created
 * with; starting it raises the started event from the event thread, stopping it the stopped
 * event with 0. A started network casting is joined by two made-up clients whose addresses
 * name its own port. Stopping a casting also destroys it: its slot is then free for a next
 * casting, whose unique id is new (an id is never given again in a process).
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* enumCastingEvents */
#define CASTING_EVENT_STARTED           0
#define CASTING_EVENT_STOPPED           1
#define CASTING_EVENT_CLIENT_CONNECTED  2

#define WASAPI_LOOPBACK  202
#define MAX_CASTINGS     32
#define MAX_CLIENTS      2

enum { CAST_SHOUTCAST, CAST_WMA_PUBPOINT, CAST_WMA_NETWORK };

typedef void (*casting_cb_t)(int nEvent, int nCastingUniqueId, int nData1, int nData2, const wchar16 *pBufferUnicode, int nBufferLength);

typedef struct
{
    int     id;              /* the casting's unique id; 0: the slot is free */
    int     kind;
    int     device;
    char    target[1024];    /* the server, the publishing point's URL or the output port */
    int     bitrate;
    float   encode_value;
    int     active;
    int     clients;
    char    title[256];      /* the title sent last */
} casting_t;

static casting_t    g_castings[MAX_CASTINGS];
static int          g_last_id;      /* the unique id given last */
static casting_cb_t g_casting_cb;
static int          g_last_error;

#define CASTING(id) g_castings[((id) - 1) % MAX_CASTINGS]   /* the slot of a unique id */

int16_t djWasapiDeviceGetCount(int16_t nDeviceType, int32_t *nCount);
int     stream_mixer_exists(int nStreamMixerID);    /* analysis.c */

int16_t djGetLastError(void)
{
    return (int16_t)g_last_error;
}

void set_last_error(int nError) { g_last_error = nError; }

int16_t djCallbackForCastingEventsSet(casting_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    g_casting_cb = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* A new casting from a source (a loopback device, a player or a stream mixer); 0, with the reason
   in GetLastError, if there is no such source. */
static int create_from(int kind, int source_ok, int nDevice, const wchar16 *target, int nBitrate, float fEncodeValue)
{
    pthread_mutex_lock(&g_lock);
    int id = g_last_id + 1, n = 0;
    for (; n < MAX_CASTINGS && CASTING(id).id; n++) id++;
    if (!source_ok || n == MAX_CASTINGS)
    {
        g_last_error = !source_ok ? ERR_INDEX_ARGUMENT : ERR_VALUE_OUT_OF_RANGE;
        id = 0;
    }
    else
    {
        casting_t *c = &CASTING(id);
        char *s = w_to_utf8(target);
        memset(c, 0, sizeof *c);
        c->id = g_last_id = id;
        c->kind = kind;
        c->device = nDevice;
        snprintf(c->target, sizeof c->target, "%s", s);
        c->bitrate = nBitrate;
        c->encode_value = fEncodeValue;
        free(s);
    }
    pthread_mutex_unlock(&g_lock);
    return id;
}

static int create(int kind, int nDevice, const wchar16 *target, int nBitrate, float fEncodeValue)
{
    int32_t n = 0;
    djWasapiDeviceGetCount(WASAPI_LOOPBACK, &n);
    return create_from(kind, nDevice >= 0 && nDevice < n, nDevice, target, nBitrate, fEncodeValue);
}

int djCastingCreateFromLoopback(int16_t nPlayer, int16_t nDeviceIndex, const wchar16 *strServer, const wchar16 *strPassword,
                                const wchar16 *strIcecastMountName, int16_t nEncodeFormat, const wchar16 *strName, const wchar16 *strURL,
                                const wchar16 *strGenre, const wchar16 *strHeaders, const wchar16 *strIcecastDescription,
                                int16_t nEncodeMode, float fEncodeValue, int nResampleFrequency, int16_t nChannels)
{
    (void)nPlayer; (void)strPassword; (void)strIcecastMountName; (void)nEncodeFormat; (void)strName; (void)strURL;
    (void)strGenre; (void)strHeaders; (void)strIcecastDescription; (void)nEncodeMode; (void)nResampleFrequency; (void)nChannels;
    return create(CAST_SHOUTCAST, nDeviceIndex, strServer, 0, fEncodeValue);
}

int djCastingWmaPubOpenFromLoopback(int16_t nPlayer, int16_t nDeviceIndex, const wchar16 *strUrlPublishingPoint,
                                    const wchar16 *strUsername, const wchar16 *strPassword, int nBitrate)
{
    (void)nPlayer; (void)strUsername; (void)strPassword;
    return create(CAST_WMA_PUBPOINT, nDeviceIndex, strUrlPublishingPoint, nBitrate, 0);
}

int djCastingWmaNetOpenFromLoopback(int16_t nPlayer, int16_t nDeviceIndex, const wchar16 *strOutputPort, int nMaxClients, int nBitrate)
{
    (void)nPlayer; (void)nMaxClients;
    return create(CAST_WMA_NETWORK, nDeviceIndex, strOutputPort, nBitrate, 0);
}

int djCastingCreateFromPlayer(int16_t nPlayer, const wchar16 *strServer, const wchar16 *strPassword,
                              const wchar16 *strIcecastMountName, int16_t nEncodeFormat, const wchar16 *strName, const wchar16 *strURL,
                              const wchar16 *strGenre, const wchar16 *strHeaders, const wchar16 *strIcecastDescription,
                              int16_t nEncodeMode, float fEncodeValue, int nResampleFrequency, int16_t nChannels)
{
    (void)strPassword; (void)strIcecastMountName; (void)nEncodeFormat; (void)strName; (void)strURL;
    (void)strGenre; (void)strHeaders; (void)strIcecastDescription; (void)nEncodeMode; (void)nResampleFrequency; (void)nChannels;
    return create_from(CAST_SHOUTCAST, valid_player(nPlayer), -1, strServer, 0, fEncodeValue);
}

int djCastingCreateFromStreamMixer(int16_t nPlayer, int16_t nStreamMixerID, const wchar16 *strServer, const wchar16 *strPassword,
                                   const wchar16 *strIcecastMountName, int16_t nEncodeFormat, const wchar16 *strName, const wchar16 *strURL,
                                   const wchar16 *strGenre, const wchar16 *strHeaders, const wchar16 *strIcecastDescription,
                                   int16_t nEncodeMode, float fEncodeValue, int nResampleFrequency, int16_t nChannels)
{
    (void)nPlayer; (void)strPassword; (void)strIcecastMountName; (void)nEncodeFormat; (void)strName; (void)strURL;
    (void)strGenre; (void)strHeaders; (void)strIcecastDescription; (void)nEncodeMode; (void)nResampleFrequency; (void)nChannels;
    return create_from(CAST_SHOUTCAST, stream_mixer_exists(nStreamMixerID), -1, strServer, 0, fEncodeValue);
}

int djCastingWmaPubOpenForPlayer(int16_t nPlayer, const wchar16 *strUrl, const wchar16 *strUsername, const wchar16 *strPassword, int nBitrate)
{
    (void)strUsername; (void)strPassword;
    return create_from(CAST_WMA_PUBPOINT, valid_player(nPlayer), -1, strUrl, nBitrate, 0);
}

int djCastingWmaPubOpenForStreamMixer(int16_t nPlayer, int16_t nStreamMixerID, const wchar16 *strUrl, const wchar16 *strUsername,
                                      const wchar16 *strPassword, int nBitrate)
{
    (void)nPlayer; (void)strUsername; (void)strPassword;
    return create_from(CAST_WMA_PUBPOINT, stream_mixer_exists(nStreamMixerID), -1, strUrl, nBitrate, 0);
}

int djCastingWmaNetOpenForPlayer(int16_t nPlayer, const wchar16 *strOutputPort, int nMaxClients, int nBitrate)
{
    (void)nMaxClients;
    return create_from(CAST_WMA_NETWORK, valid_player(nPlayer), -1, strOutputPort, nBitrate, 0);
}

int djCastingWmaNetOpenForStreamMixer(int16_t nPlayer, int16_t nStreamMixerID, const wchar16 *strOutputPort, int nMaxClients, int nBitrate)
{
    (void)nPlayer; (void)nMaxClients;
    return create_from(CAST_WMA_NETWORK, stream_mixer_exists(nStreamMixerID), -1, strOutputPort, nBitrate, 0);
}

static int valid_casting(int id) { return id > 0 && CASTING(id).id == id; }

/* The address of a network casting's client nIndex. Call under g_lock. */
static void client_address(casting_t *c, int nIndex, wchar16 *buf, int len)
{
    char s[64];
    snprintf(s, sizeof s, "127.0.0.%d:%d", nIndex + 1, atoi(c->target));
    utf8_to_w(s, buf, len);
}

typedef struct { int event, id, data1; } casting_event_t;

/* Raises one event on the event thread; a client-connected event first adds the client. */
static void run_casting_event(void *arg)
{
    casting_event_t *e = arg;
    wchar16 ip[64] = { 0 };
    pthread_mutex_lock(&g_lock);
    casting_cb_t fn = g_casting_cb;
    casting_t *c = &CASTING(e->id);
    int raise = e->event != CASTING_EVENT_CLIENT_CONNECTED || (valid_casting(e->id) && c->active && c->clients < MAX_CLIENTS);
    if (e->event == CASTING_EVENT_CLIENT_CONNECTED && raise) client_address(c, c->clients++, ip, 64);
    pthread_mutex_unlock(&g_lock);
    if (fn && raise)
    {
        int n = 0;
        while (ip[n]) n++;
        fn(e->event, e->id, e->data1, 0, ip, n);
    }
    free(e);
}

static void post_casting_event(int nEvent, int id, int nData1)
{
    casting_event_t *e = malloc(sizeof *e);
    e->event = nEvent; e->id = id; e->data1 = nData1;
    post_task(run_casting_event, e);
}

int16_t djCastingStart(int nCastingUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_casting(nCastingUniqueId) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    int network = 0;
    if (r == ERR_NOERROR)
    {
        CASTING(nCastingUniqueId).active = 1;
        CASTING(nCastingUniqueId).clients = 0;
        network = CASTING(nCastingUniqueId).kind == CAST_WMA_NETWORK;
    }
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR)
    {
        post_casting_event(CASTING_EVENT_STARTED, nCastingUniqueId, 0);
        for (int i = 0; network && i < MAX_CLIENTS; i++)
            post_casting_event(CASTING_EVENT_CLIENT_CONNECTED, nCastingUniqueId, 1);
    }
    return (int16_t)r;
}

int16_t djCastingStop(int nCastingUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_casting(nCastingUniqueId) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) memset(&CASTING(nCastingUniqueId), 0, sizeof CASTING(nCastingUniqueId));
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR) post_casting_event(CASTING_EVENT_STOPPED, nCastingUniqueId, ERR_NOERROR);
    return (int16_t)r;
}

int32_t djCastingIsActive(int nCastingUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int active = valid_casting(nCastingUniqueId) && CASTING(nCastingUniqueId).active;
    pthread_mutex_unlock(&g_lock);
    return active;
}

int16_t djCastingWmaSetTag(int nCastingUniqueId, const wchar16 *strTagName, const wchar16 *strTagText)
{
    (void)strTagName; (void)strTagText;
    return valid_casting(nCastingUniqueId) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int djCastingWmaConnectedIPGetCount(int nCastingUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int n = valid_casting(nCastingUniqueId) ? CASTING(nCastingUniqueId).clients : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return n;
}

int djCastingWmaConnectedIPGetDesc(int nCastingUniqueId, int nIndexIP, wchar16 *pBuffer, int nLength)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_casting(nCastingUniqueId) && nIndexIP >= 0 && nIndexIP < CASTING(nCastingUniqueId).clients ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) client_address(&CASTING(nCastingUniqueId), nIndexIP, pBuffer, nLength);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djCastingSetTitle(int nCastingUniqueId, const wchar16 *strTitle, const wchar16 *strURL)
{
    (void)strURL;
    char *title = w_to_utf8(strTitle);
    pthread_mutex_lock(&g_lock);
    int r = valid_casting(nCastingUniqueId) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) snprintf(CASTING(nCastingUniqueId).title, sizeof CASTING(nCastingUniqueId).title, "%s", title);
    pthread_mutex_unlock(&g_lock);
    free(title);
    return (int16_t)r;
}

int16_t djCastingShoutcast2SendMetaString(int nCastingUniqueId, int nType, const wchar16 *strMetadata)
{
    (void)nType; (void)strMetadata;
    return valid_casting(nCastingUniqueId) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djCastingShoutcast2SendMeta(int nCastingUniqueId, int nType, const void *pBuffer, uint32_t nLength)
{
    (void)nType; (void)pBuffer; (void)nLength;
    return valid_casting(nCastingUniqueId) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djCastingWmaGetInfo(int nCastingUniqueId, int *nConnectedClients, int *nOutputPort)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_casting(nCastingUniqueId) && CASTING(nCastingUniqueId).kind != CAST_SHOUTCAST ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR)
    {
        *nConnectedClients = CASTING(nCastingUniqueId).clients;
        *nOutputPort = CASTING(nCastingUniqueId).kind == CAST_WMA_NETWORK ? atoi(CASTING(nCastingUniqueId).target) : 0;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* The statistics as the stand-in's own small XML text; its length in characters with the NUL. */
static int statistics(int id, char *xml, int len)
{
    casting_t *c = &CASTING(id);
    return snprintf(xml, len, "<statistics><server>%s</server><title>%s</title><active>%d</active><clients>%d</clients></statistics>",
                    c->target, c->title, c->active, c->clients) + 1;
}

int djCastingGetXmlStatisticsLength(int nCastingUniqueId)
{
    char xml[2048];
    pthread_mutex_lock(&g_lock);
    int n = valid_casting(nCastingUniqueId) ? statistics(nCastingUniqueId, xml, sizeof xml) : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return n;
}

int16_t djCastingGetXmlStatistics(int nCastingUniqueId, wchar16 *szXmlBuffer, uint32_t nLength)
{
    char xml[2048];
    pthread_mutex_lock(&g_lock);
    int r = valid_casting(nCastingUniqueId) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) statistics(nCastingUniqueId, xml, sizeof xml);
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR) utf8_to_w(xml, szXmlBuffer, (int)nLength);
    return (int16_t)r;
}
