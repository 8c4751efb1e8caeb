/*
 * Part of the stand-in for the native audio engine (see engine.h): the internet settings and
 * services. No service is contacted. The internet settings and the streams' pre-buffer length
 * are kept. A stream with fallbacks loads the first of its URLs that gives a stream (radio.c);
 * retrying a URL would get the same answer. The lyrics look-up answers from the sound's own
 * lyrics: the LRC file beside it (same name, .lrc), its lines' text without their tags; a
 * look-up by artist and title alone finds none. The online store's CD info is the CDDB look-up
 * of the disc in the drive (cd.c), for a player: album info, track titles (from 0) and cover;
 * its page opens nothing.
 */
#include "engine.h"
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* enumErrorCodes */
#define ERR_LYRICS_NOT_FOUND  -250

#define MAX_INTERNET_SETTINGS 16

int16_t  djLoadInternetStream(int16_t nPlayer, const wchar16 *strURL);                                          /* radio.c */
int16_t  djGetCdNumTracks(int16_t nDrive);                                                                       /* cd.c */
uint32_t djCDDBGetCdAlbumInfoUtf8DotNet(int16_t nDrive, int16_t nInfo, wchar16 *nBuffer, uint32_t *nSizeOfBuffer);
uint32_t djCDDBGetCdTrackTitleUtf8DotNet(int16_t nDrive, int16_t nTrack, wchar16 *nBuffer, uint32_t *nSizeOfBuffer);
uint32_t djGetCdCoverPictureFileDotNet(int16_t nDrive, int16_t nCoverSize, wchar16 *pBuffer, int nSize);

static int   g_buffer_length;
static int   g_settings[MAX_INTERNET_SETTINGS];
static char *g_lyrics[MAX_PLAYERS];        /* the last look-up's answer (NULL: none found) */
static int   g_lyrics_load[MAX_PLAYERS];   /* for the sound of this load_id */

/* ---- settings ---- */

void djGetInternetBufferLength(int *nBufferlengthInMs)
{
    pthread_mutex_lock(&g_lock);
    *nBufferlengthInMs = g_buffer_length;
    pthread_mutex_unlock(&g_lock);
}

int16_t djSetInternetBufferLength(int nBufferlengthInMs)
{
    if (nBufferlengthInMs < 0) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    g_buffer_length = nBufferlengthInMs;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

static int16_t setting(int16_t nSetting, int *value, int set)
{
    if (nSetting < 0 || nSetting >= MAX_INTERNET_SETTINGS) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    if (set) g_settings[nSetting] = *value; else *value = g_settings[nSetting];
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djInternetSettingsGet(int16_t nSetting, int *nSettingValue) { return setting(nSetting, nSettingValue, 0); }
int16_t djInternetSettingsSet(int16_t nSetting, int nSettingValue) { return setting(nSetting, &nSettingValue, 1); }

/* ---- a stream with fallbacks ---- */

int16_t djLoadInternetStreamWithFallback(int16_t nPlayer, const wchar16 *szURLMain, const wchar16 *szURLFallback1, const wchar16 *szURLFallback2,
                                         int16_t nRetries, int16_t nRetryDelay)
{
    (void)nRetries; (void)nRetryDelay;
    const wchar16 *urls[] = { szURLMain, szURLFallback1, szURLFallback2 };
    int16_t r = ERR_NOERROR;
    int loaded = 0;
    for (int i = 0; i < 3 && r == ERR_NOERROR && !loaded; i++)
    {
        if (i > 0 && (!urls[i] || !urls[i][0])) continue;
        r = djLoadInternetStream(nPlayer, urls[i]);
        pthread_mutex_lock(&g_lock);
        loaded = valid_player(nPlayer) && g_players[nPlayer].loaded;
        pthread_mutex_unlock(&g_lock);
    }
    return r;
}

/* ---- lyrics ---- */

/* The lines of the LRC file beside the sound, without their [..] and <mm:ss> tags, each ended
   by CR LF; lines left empty are left out. NULL when there is no such file or text. */
static char *lrc_lyrics(const char *path)
{
    char lrc[4200], line[4096], *text = NULL;
    const char *dot = strrchr(path, '.'), *slash = strrchr(path, '/');
    snprintf(lrc, sizeof lrc, "%.*s.lrc", dot && (!slash || dot > slash) ? (int)(dot - path) : 4000, path);
    FILE *f = fopen(lrc, "r");
    size_t len = 0;
    while (f && fgets(line, sizeof line, f))
    {
        char *s = line;
        size_t o = 0;
        while (*s == '[' && strchr(s, ']')) s = strchr(s, ']') + 1;
        s[strcspn(s, "\r\n")] = 0;
        text = realloc(text, len + strlen(s) + 3);
        for (; *s; s++)
            if (*s == '<' && isdigit((unsigned char)s[1]) && strchr(s, '>')) s = strchr(s, '>');
            else text[len + o++] = *s;
        if (o) { len += o; text[len++] = '\r'; text[len++] = '\n'; }
        text[len] = 0;
    }
    if (f) fclose(f);
    if (!len) { free(text); text = NULL; }
    return text;
}

/* Looks the lyrics up at once: SoundLyricsGet has the answer when this returns. */
int16_t djRequestSoundLyrics(int16_t nPlayer, const wchar16 *strArtist, const wchar16 *strTitle)
{
    (void)strArtist; (void)strTitle;
    player_t p;
    int r = player_sound(nPlayer, &p);
    if (r) return (int16_t)r;
    char *text = p.stream ? NULL : lrc_lyrics(p.path);
    pthread_mutex_lock(&g_lock);
    free(g_lyrics[nPlayer]);
    g_lyrics[nPlayer] = text;
    g_lyrics_load[nPlayer] = p.load_id;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int djGetSoundLyrics(int16_t nPlayer, wchar16 *pBuffer, int nLength)
{
    player_t p;
    int r = player_sound(nPlayer, &p);
    if (r) return r;
    pthread_mutex_lock(&g_lock);
    if (g_lyrics_load[nPlayer] != p.load_id || !g_lyrics[nPlayer]) r = ERR_LYRICS_NOT_FOUND;
    else utf8_to_w(g_lyrics[nPlayer], pBuffer, nLength);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int djRequestSoundLyricsSync(const wchar16 *strArtist, const wchar16 *strTitle, wchar16 *pBuffer, int nLength)
{
    (void)strArtist; (void)strTitle; (void)pBuffer; (void)nLength;
    return ERR_LYRICS_NOT_FOUND;
}

/* ---- the online store: the disc in drive 0 ---- */

/* ERR_NOERROR for a player while the drive has a disc, else the error. */
static int16_t store_disc(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int ok = valid_player(nPlayer);
    pthread_mutex_unlock(&g_lock);
    int n = ok ? djGetCdNumTracks(0) : ERR_INDEX_ARGUMENT;
    return (int16_t)(n < 0 ? n : ERR_NOERROR);
}

int16_t djAmazonStoreCdInfoCreate(int16_t nPlayer, const wchar16 *strAmazonDeveloperCode) { (void)strAmazonDeveloperCode; return store_disc(nPlayer); }
int16_t djAmazonStoreCdNavigateToUrl(int16_t nPlayer) { return store_disc(nPlayer); }
int16_t djCdNavigateToPurchasePage(void) { int n = djGetCdNumTracks(0); return (int16_t)(n < 0 ? n : ERR_NOERROR); }

/* In the order of the CDDB album info. */
int16_t djAmazonStoreCdInfoGet(int16_t nPlayer, int16_t nInfo, wchar16 *pBuffer, int nValue)
{
    uint32_t size = (uint32_t)nValue;
    int16_t r = store_disc(nPlayer);
    return r ? r : (int16_t)djCDDBGetCdAlbumInfoUtf8DotNet(0, nInfo, pBuffer, &size);
}

int16_t djAmazonStoreCdTrackTitleGet(int16_t nPlayer, int16_t nTrackIndex, wchar16 *pBuffer, int nValue)
{
    uint32_t size = (uint32_t)nValue;
    int16_t r = store_disc(nPlayer);
    return r ? r : (int16_t)djCDDBGetCdTrackTitleUtf8DotNet(0, (int16_t)(nTrackIndex + 1), pBuffer, &size);
}

int16_t djAmazonStoreCdCoverGet(int16_t nPlayer, int16_t nCoverSize, wchar16 *pBuffer, int nValue)
{
    int16_t r = store_disc(nPlayer);
    return r ? r : (int16_t)djGetCdCoverPictureFileDotNet(0, nCoverSize, pBuffer, nValue);
}
