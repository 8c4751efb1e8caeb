/*
 * Part of the engine stand-in (see engine.h): internet streams, and the sound information of a
 * loaded player. A radio station can't be had here, so LoadInternetStream contacts nothing: it
 * answers as the station would, raising the stream events in the order a station's answer brings
 * them, and takes the stream's tags from the URL it was given:
 *   - title field and station name: the last part of the path, without its extension
 *     (http://radio.example/bins/80s.pls -> "80s"; no path: the host);
 *   - artist field: the host; ICY title: "<artist> - <title>";
 *   - ICY lines: "icy-name:<station>" and "icy-url:<scheme>://<host>";
 *   - country and language tags: the query's country= and language= values, when given.
 * Only http://, https:// and ftp:// URLs give a stream; any other answers as a stream that could
 * not be loaded. A loaded stream plays, pauses and stops as a file does (engine.c), never ends,
 * and ends its download when stopped.
 */
#include "engine.h"
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* enumPlayerEvents */
#define EV_STREAM_CONNECTING          20
#define EV_INTERNET_RADIOURL_LOADED   21
#define EV_STREAM_LOADED              22
#define EV_STREAM_BUFFERING_PROGRESS  23
#define EV_STREAM_BUFFERING           24
#define EV_STREAM_TAG_CONTENT         25

/* enumTagTypes */
#define HTTPTAG_ICY         0
#define HTTPTAG_ICYTITLE    1
#define HTTPTAG_X_COUNTRY   2
#define HTTPTAG_X_LANGUAGE  3

/* enumTagFields */
#define FILETAG_FIELD_TITLE   0
#define FILETAG_FIELD_ARTIST  1
#define FILETAG_FIELD_ALBUM   2200
#define FILETAG_FIELD_YEAR    2201
#define FILETAG_FIELD_COMMENT 2202
#define FILETAG_FIELD_GENRE   2203
#define FILETAG_FIELD_TRACK   2204

/* enumGetFileInfoCommand */
#define FILEINFO_FREQUENCY          0
#define FILEINFO_NBCHANNELS         7
#define FILEINFO_WAV_BITSPERSAMPLE  8
#define FILEINFO_WAV_BLOCKALIGN     9
#define FILEINFO_WAV_BYTESPERSEC   10
#define FILEINFO_WAV_TAG           11

typedef struct
{
    char scheme[16], host[256], station[256], country[128], language[128];
} stream_tags_t;

static stream_tags_t g_tags[MAX_PLAYERS];   /* under g_lock */

/* Copies the value of "name=" from the query q (up to '&' or '#') into out. */
static void query_value(const char *q, const char *name, char *out, size_t size)
{
    size_t n = strlen(name);
    for (const char *s = q; s && *s; s = strchr(s, '&') ? strchr(s, '&') + 1 : NULL)
        if (!strncmp(s, name, n) && s[n] == '=')
        {
            size_t len = strcspn(s + n + 1, "&#");
            if (len >= size) len = size - 1;
            memcpy(out, s + n + 1, len);
            out[len] = 0;
            return;
        }
}

/* Fills t from the URL; returns 0 when the URL is no http://, https:// or ftp:// one. */
static int parse_url(const char *url, stream_tags_t *t)
{
    memset(t, 0, sizeof *t);
    const char *schemes[] = { "http", "https", "ftp" };
    const char *rest = NULL;
    for (int i = 0; i < 3 && !rest; i++)
    {
        size_t n = strlen(schemes[i]);
        if (!strncasecmp(url, schemes[i], n) && !strncmp(url + n, "://", 3))
        {
            memcpy(t->scheme, url, n);
            rest = url + n + 3;
        }
    }
    if (!rest) return 0;
    size_t hlen = strcspn(rest, "/?#");
    snprintf(t->host, sizeof t->host, "%.*s", (int)hlen, rest);
    const char *path = rest + hlen;
    size_t plen = strcspn(path, "?#");
    const char *last = path;
    for (size_t i = 0; i < plen; i++)
        if (path[i] == '/') last = path + i + 1;
    size_t slen = path + plen - last;
    const char *dot = memchr(last, '.', slen);
    if (dot) slen = dot - last;
    if (slen) snprintf(t->station, sizeof t->station, "%.*s", (int)slen, last);
    else snprintf(t->station, sizeof t->station, "%s", t->host);
    if (path[plen] == '?')
    {
        query_value(path + plen + 1, "country", t->country, sizeof t->country);
        query_value(path + plen + 1, "language", t->language, sizeof t->language);
    }
    return 1;
}

int16_t djLoadInternetStream(int16_t nPlayer, const wchar16 *strURL)
{
    stream_tags_t t;
    char *url = w_to_utf8(strURL);
    int ok = parse_url(url, &t);
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); free(url); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    snprintf(p->path, sizeof p->path, "%s", ok ? url : "");
    p->format_tag = p->channels = p->frequency = p->bits = p->block_align = p->byte_rate = 0;
    p->duration_ms = INT_MAX;
    p->stream = ok;
    p->loaded = ok;
    p->status = ok ? STATUS_STOPPED : STATUS_NOT_LOADED;
    p->pos_ms = 0;
    g_tags[nPlayer] = t;
    pthread_mutex_unlock(&g_lock);
    free(url);

    post_player_event(nPlayer, EV_STREAM_CONNECTING, 0, 0, 0, NULL);
    post_player_event(nPlayer, EV_INTERNET_RADIOURL_LOADED, ok, 0, 0, strURL);
    post_player_event(nPlayer, EV_STREAM_LOADED, ok, 0, 0, NULL);
    if (ok)
    {
        for (int perc = 0; perc <= 100; perc += 50)
            post_player_event(nPlayer, EV_STREAM_BUFFERING_PROGRESS, perc, 0, 0, NULL);
        post_player_event(nPlayer, EV_STREAM_BUFFERING, 1, 0, 0, NULL);
        post_player_event(nPlayer, EV_STREAM_TAG_CONTENT, 0, 0, 0, NULL);
    }
    return ERR_NOERROR;
}

/* The n-th string of the tag type for a loaded stream; NULL when there is none. The result is
   written to out. Call under g_lock. */
static const char *tag_string(int nPlayer, int nType, int n, char *out, size_t size)
{
    stream_tags_t *t = &g_tags[nPlayer];
    if (!g_players[nPlayer].stream) return NULL;
    switch (nType)
    {
    case HTTPTAG_ICYTITLE:
        if (n == 0) snprintf(out, size, "%s - %s", t->host, t->station);
        return n == 0 ? out : NULL;
    case HTTPTAG_ICY:
        if (n == 0) snprintf(out, size, "icy-name:%s", t->station);
        if (n == 1) snprintf(out, size, "icy-url:%s://%s", t->scheme, t->host);
        return n == 0 || n == 1 ? out : NULL;
    case HTTPTAG_X_COUNTRY:
        return n == 0 && t->country[0] ? t->country : NULL;
    case HTTPTAG_X_LANGUAGE:
        return n == 0 && t->language[0] ? t->language : NULL;
    }
    return NULL;
}

int16_t djIsTagAvailable(int16_t nPlayer, int16_t nTagType)
{
    char buf[512];
    int n = 0;
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) n = ERR_INDEX_ARGUMENT;
    else
        while (tag_string(nPlayer, nTagType, n, buf, sizeof buf)) n++;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)n;
}

uint32_t djGetTagStringDotNet(int16_t nPlayer, int16_t nTagType, int16_t nStringIndex, wchar16 *pBuffer, int nLength)
{
    char buf[512];
    int r = ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    const char *s = valid_player(nPlayer) ? tag_string(nPlayer, nTagType, nStringIndex, buf, sizeof buf) : NULL;
    if (s)
    {
        utf8_to_w(s, pBuffer, nLength);
        r = ERR_NOERROR;
    }
    pthread_mutex_unlock(&g_lock);
    return (uint32_t)r;
}

/* The URL ways of loading: the format and the offset in percent of the size name nothing to read
   here, so they load as LoadInternetStream does. */
int16_t djLoadInternetStreamWithFormat(int16_t nPlayer, const wchar16 *strURL, int16_t nFormat) { (void)nFormat; return djLoadInternetStream(nPlayer, strURL); }
int16_t djLoadSoundFromUrl(int16_t nPlayer, const wchar16 *strURL, int16_t nFormat, int nOffsetInSizePerc)
{
    (void)nFormat; (void)nOffsetInSizePerc;
    return djLoadInternetStream(nPlayer, strURL);
}

/* 1 for a stream loaded from a URL (all of them answer with ICY lines, as a SHOUTcast station
   does), 0 for a file. */
static uint32_t stream_state(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : g_players[nPlayer].stream;
    pthread_mutex_unlock(&g_lock);
    return (uint32_t)r;
}

uint32_t djIsFromInternet(int16_t nPlayer) { return stream_state(nPlayer); }
uint32_t djIsShoutcast(int16_t nPlayer) { return stream_state(nPlayer); }

/* The artist and title fields of a loaded stream; for a WAV file the fields of its LIST/INFO
   chunk, read as the tags reader reads them (empty text when it has none). */
uint32_t djGetFileTagField(int16_t nPlayer, int16_t nField, wchar16 *pBuffer, int nLength)
{
    static const struct { int field; const char *id; } info[] = {
        { FILETAG_FIELD_TITLE, "INAM" }, { FILETAG_FIELD_ARTIST, "IART" }, { FILETAG_FIELD_ALBUM, "IPRD" }, { FILETAG_FIELD_YEAR, "ICRD" },
        { FILETAG_FIELD_COMMENT, "ICMT" }, { FILETAG_FIELD_GENRE, "IGNR" }, { FILETAG_FIELD_TRACK, "ITRK" } };
    char path[4096] = "";
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        const char *s = !g_players[nPlayer].stream ? ""
                      : nField == FILETAG_FIELD_ARTIST ? g_tags[nPlayer].host
                      : nField == FILETAG_FIELD_TITLE ? g_tags[nPlayer].station : "";
        utf8_to_w(s, pBuffer, nLength);
        if (!g_players[nPlayer].stream) snprintf(path, sizeof path, "%s", g_players[nPlayer].path);
    }
    pthread_mutex_unlock(&g_lock);
    for (size_t i = 0; path[0] && i < sizeof info / sizeof *info; i++)
        if (info[i].field == nField)
        {
            uint32_t size;
            unsigned char *text = riff_find_chunk(path, info[i].id, &size);
            if (text) utf8_to_w((const char *)text, pBuffer, nLength);
            free(text);
        }
    return (uint32_t)r;
}

/* The ID3v2 tag of the loaded file: a WAV file's "id3 " (or "ID3 ") chunk, as stored; size 0
   when it has none. */
static unsigned char *id3v2_tag(int16_t nPlayer, uint32_t *size, int *r)
{
    char path[4096];
    unsigned char *tag = NULL;
    pthread_mutex_lock(&g_lock);
    *r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || g_players[nPlayer].stream ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (*r == ERR_NOERROR) snprintf(path, sizeof path, "%s", g_players[nPlayer].path);
    pthread_mutex_unlock(&g_lock);
    if (*r == ERR_NOERROR && !(tag = riff_find_chunk(path, "id3 ", size))) tag = riff_find_chunk(path, "ID3 ", size);
    if (tag && (*size < 10 || memcmp(tag, "ID3", 3))) { free(tag); tag = NULL; }
    if (!tag) *size = 0;
    return tag;
}

int djGetMp3Tag2Size(int16_t nPlayer)
{
    uint32_t size;
    int r;
    free(id3v2_tag(nPlayer, &size, &r));
    return r ? r : (int)size;
}

int16_t djGetMp3Tag2DataDotNet(int16_t nPlayer, unsigned char *pBuffer, int nBufferLength)
{
    uint32_t size;
    int r;
    unsigned char *tag = id3v2_tag(nPlayer, &size, &r);
    if (r == ERR_NOERROR && (!pBuffer || nBufferLength < (int)size)) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR) memcpy(pBuffer, tag, size);
    free(tag);
    return (int16_t)r;
}

/* ---- sound information of a loaded player: the format read from a WAV header (none for a
   stream, whose data never arrives here); no file type and no text information ---- */

static int loaded_state(int16_t nPlayer)
{
    return !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
}

uint32_t djAnalyzeFile(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = loaded_state(nPlayer);
    pthread_mutex_unlock(&g_lock);
    return (uint32_t)r;
}

int djGetFileType(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = loaded_state(nPlayer);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int djGetFileNumericInfo(int16_t nPlayer, int nCommand)
{
    pthread_mutex_lock(&g_lock);
    int r = loaded_state(nPlayer);
    if (r == ERR_NOERROR)
    {
        player_t *p = &g_players[nPlayer];
        switch (nCommand)
        {
        case FILEINFO_FREQUENCY: r = p->frequency; break;
        case FILEINFO_NBCHANNELS: r = p->channels; break;
        case FILEINFO_WAV_BITSPERSAMPLE: r = p->bits; break;
        case FILEINFO_WAV_BLOCKALIGN: r = p->block_align; break;
        case FILEINFO_WAV_BYTESPERSEC: r = p->byte_rate; break;
        case FILEINFO_WAV_TAG: r = p->format_tag; break;
        }
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

void djGetFileStringInfoDotNet(int16_t nPlayer, int nCommand, wchar16 *pBuffer, int nValue)
{
    (void)nPlayer; (void)nCommand;
    utf8_to_w("", pBuffer, nValue);
}
