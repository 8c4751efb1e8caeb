/*
 * Part of the stand-in for the native audio engine (see engine.h): playlists and the fader.
 * A playlist is read from an m3u, pls or wpl file, whose entries are paths of sound (WAV) or video
 * (AVI) files, or from a pdj file, the stand-in's own plain format: a first line "#PDJ" and then
 * one path a line (PlayListSaveAutomation writes it). Relative paths are taken from the playlist's
 * folder; an entry whose file gives no duration is left out. An item's title is its file name
 * without folder and extension. The fader joins two players over one playlist: when a mix starts
 * (StartManualFading, or in chained mode the fading point, FadeStartFromEnd before the end of the
 * playing item), the other player loads the next item and both play while the first fades out
 * and the second fades in, by the clock and along the fades' curves, over the fader's lengths and
 * delays; the fade-out starts from the volume its player has. Nothing is mixed or heard: the
 * players' volumes move and the events tell of it.
 * A playlist executed on its own player gives the player each item's cue points and moves its
 * volume along the item's volume points and their curves.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <ctype.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* enumPlayerEvents */
#define EV_FADE_IN_COMPLETED      149
#define EV_FADE_IN_STARTED        150
#define EV_FADE_OUT_COMPLETED     151
#define EV_FADE_OUT_STARTED       152
#define EV_FADING_POINT_REACHED   153
#define EV_LOADED_ITEM_SYNC       157
#define EV_VOLUME_CHANGED         178
#define EV_ITEM_LOADING           197
#define EV_ITEM_LOADED            198
#define EV_PLAYLIST_LOADED        199

/* enumPlayListStrings */
#define STRING_FILENAME           0
#define STRING_DURATION           1
#define STRING_TITLE              2

#define CURVE_LINEAR           1300      /* enumVolumeCurves: Linear, Exponential, Cosine, Smooth, Custom */
#define CURVE_CUSTOM           1304


typedef struct { char name[128]; float pos_ms, volume; int scale, curve, designer; int16_t cp[4]; } point_t;
typedef struct { char *path; int duration_ms; point_t *points, *cues; int npoints, ncues; float mix[3]; } item_t;
typedef struct { item_t *items; int count; int loop; int shuffle, cur, next, executing, norder; short *order; } playlist_t;

typedef struct
{
    int    used, a, b, owner, owner_set;
    int    cur;                  /* the player that plays the current item, -1 when none */
    int    next;                 /* the playlist index that is loaded next */
    int    request;              /* StartManualFading asked for a mix */
    int    mixing, out, in, out_done, in_done, stop;
    double mix_start;
    float  out_vol, in_vol;      /* the volumes last told */
    float  out_from;             /* the volume the fade-out starts from */
    int    curve[2];             /* the fade-out's [0] and the fade-in's [1] curve; 0 is linear */
    int16_t cp[2][4];            /* their custom curves' handles, fade-in orientation */
    float  target;               /* the volume (percent) that a fade-in reaches */
    int    end_taken;            /* the current item's end was taken as its fading point */
} fader_t;

typedef struct
{
    int     colors[5];
    int16_t widths[2];
} fader_display_t;

int16_t djLoadSound(int16_t nPlayer, const wchar16 *strPathname);
int16_t djVideoLoad(int16_t nPlayer, const wchar16 *strFilename);
int16_t djPlaySound(int16_t nPlayer, int bLoop);
int16_t djStopSound(int16_t nPlayer);
int16_t djSeekSound(int16_t nPlayer, uint32_t nOffset);

static playlist_t g_pl[MAX_PLAYERS];
static fader_t g_fd[MAX_FADERS];
static fader_display_t g_fdisplay[MAX_FADERS];

static int valid_fader(int nFader) { return nFader >= 0 && nFader < MAX_FADERS; }

/* The duration of a sound or video file in ms, -1 when it is neither. */
int file_duration(const char *path)
{
    player_t info;
    memset(&info, 0, sizeof info);
    if (wav_read_header(path, &info) == 0) return (int)info.duration_ms;
    double d = video_file_duration_ms(path);
    return d < 0 ? -1 : (int)d;
}

/* Inserts the file at nIndex (clamped to the list) when it gives a duration. Under g_lock. */
static int insert_item(playlist_t *pl, const char *path, int nIndex)
{
    int d = file_duration(path);
    if (d < 0) return ERR_CANNOT_LOAD_FILE;
    if (nIndex < 0 || nIndex > pl->count) nIndex = pl->count;
    pl->items = realloc(pl->items, (pl->count + 1) * sizeof *pl->items);
    memmove(pl->items + nIndex + 1, pl->items + nIndex, (pl->count - nIndex) * sizeof *pl->items);
    pl->items[nIndex] = (item_t){ strdup(path), d };
    pl->count++;
    return ERR_NOERROR;
}

static void clear(playlist_t *pl)
{
    for (int i = 0; i < pl->count; i++) { free(pl->items[i].path); free(pl->items[i].points); free(pl->items[i].cues); }
    free(pl->items);
    pl->items = NULL;
    pl->count = 0;
}

void playlist_clear(int nPlayer)
{
    clear(&g_pl[nPlayer]);
    g_pl[nPlayer].loop = 0;
}

/* An entry of the playlist file at list_path: trimmed, with forward slashes, made absolute. */
static void add_entry(playlist_t *pl, const char *list_path, char *entry)
{
    char *end = entry + strlen(entry);
    while (*entry && isspace((unsigned char)*entry)) entry++;
    while (end > entry && isspace((unsigned char)end[-1])) *--end = 0;
    if (!*entry) return;
    for (char *c = entry; *c; c++) if (*c == '\\') *c = '/';
    char full[8192];
    const char *slash = strrchr(list_path, '/');
    if (entry[0] == '/' || !slash) snprintf(full, sizeof full, "%s", entry);
    else snprintf(full, sizeof full, "%.*s/%s", (int)(slash - list_path), list_path, entry);
    insert_item(pl, full, -1);
}

/* Reads the playlist file into pl by its extension; -1 when the format is not known. */
static int read_playlist(playlist_t *pl, const char *path)
{
    const char *ext = strrchr(path, '.');
    FILE *f = fopen(path, "r");
    if (!f || !ext) { if (f) fclose(f); return -1; }
    char line[8192];
    int pdj = !strcasecmp(ext, ".pdj"), ok = 1, first = 1;
    while (ok && fgets(line, sizeof line, f))
    {
        if (pdj && first) ok = !strncmp(line, "#PDJ", 4);
        else if (!strcasecmp(ext, ".m3u") || !strcasecmp(ext, ".m3u8") || pdj)
        {
            if (line[0] != '#') add_entry(pl, path, line);
        }
        else if (!strcasecmp(ext, ".pls"))
        {
            char *eq = strchr(line, '=');
            if (!strncasecmp(line, "File", 4) && eq) add_entry(pl, path, eq + 1);
        }
        else if (!strcasecmp(ext, ".wpl"))
        {
            for (char *m = strstr(line, "<media src=\""); m; m = strstr(m, "<media src=\""))
            {
                m += 12;
                char *q = strchr(m, '"');
                if (!q) break;
                *q = 0;
                for (char *amp; (amp = strstr(m, "&amp;")); ) memmove(amp + 1, amp + 5, strlen(amp + 5) + 1);
                add_entry(pl, path, m);
                m = q + 1;
            }
        }
        else
            ok = 0;
        first = 0;
    }
    fclose(f);
    return ok ? 0 : -1;
}

/* Makes pl (read without g_lock) the player's playlist and tells of its items. */
static int16_t install(int16_t nPlayer, playlist_t pl)
{
    pthread_mutex_lock(&g_lock);
    clear(&g_pl[nPlayer]);
    g_pl[nPlayer].items = pl.items;
    g_pl[nPlayer].count = pl.count;
    g_pl[nPlayer].cur = -1;
    g_pl[nPlayer].next = 0;
    for (int i = 0; i < MAX_FADERS; i++)
        if (g_fd[i].used && g_fd[i].owner == nPlayer) g_fd[i].next = 0;
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_ITEM_LOADING, 0, 0, 0, NULL);
    for (int i = 0; i < pl.count; i++)
        post_player_event(nPlayer, EV_ITEM_LOADED, (i + 1) * 100 / pl.count, 0, 0, NULL);
    post_player_event(nPlayer, EV_PLAYLIST_LOADED, pl.count, 0, 0, NULL);
    return ERR_NOERROR;
}

static int16_t load(int16_t nPlayer, const wchar16 *strPathname)
{
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    playlist_t pl = { NULL, 0, 0 };
    char *path = w_to_utf8(strPathname);
    int r = read_playlist(&pl, path);
    free(path);
    if (r != 0 || pl.count == 0) { clear(&pl); return ERR_CANNOT_LOAD_FILE; }
    return install(nPlayer, pl);
}

int16_t djPlayListLoadSync(int16_t nPlayer, const wchar16 *strPathname, int16_t nMode) { (void)nMode; return load(nPlayer, strPathname); }
int16_t djPlayListLoad(int16_t nPlayer, const wchar16 *strPathname, int16_t nMode) { (void)nMode; return load(nPlayer, strPathname); }

int16_t djGetCdNumTracks(int16_t nDrive);
uint32_t djGetCdTrackPathnameDotNet(int16_t nDrive, int16_t nTrack, wchar16 *pBuffer, int nLength);

/* The tracks of the disc in the CD drive (cd.c), in order. */
int16_t djPlayListLoadFromCd(int16_t nPlayer, int16_t nDrive)
{
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    playlist_t pl = { NULL, 0, 0 };
    int n = djGetCdNumTracks(nDrive);
    for (int t = 1; t <= n; t++)
    {
        wchar16 w[4096];
        if (djGetCdTrackPathnameDotNet(nDrive, (int16_t)t, w, 4096) != 0) continue;
        char *path = w_to_utf8(w);
        insert_item(&pl, path, -1);
        free(path);
    }
    if (n < 0) return (int16_t)n;
    if (pl.count == 0) return ERR_CANNOT_LOAD_FILE;
    return install(nPlayer, pl);
}
void djPlayListSetForMixing(int16_t nPlayer, int bForMixing) { (void)nPlayer; (void)bForMixing; }

/* Runs body on the player's playlist under g_lock. */
#define PLAYLIST_CALL(nPlayer, body) \
    pthread_mutex_lock(&g_lock); \
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    playlist_t *pl = &g_pl[valid_player(nPlayer) ? nPlayer : 0]; (void)pl; \
    if (r == ERR_NOERROR) { body; } \
    pthread_mutex_unlock(&g_lock); \
    return r;

int16_t djPlayListGetCount(int16_t nPlayer) { PLAYLIST_CALL(nPlayer, r = pl->count) }
int16_t djPlayListSetLoop(int16_t nPlayer, int bLoop) { PLAYLIST_CALL(nPlayer, pl->loop = bLoop) }

int16_t djPlayListAddItem(int16_t nPlayer, const wchar16 *strPathname, int16_t nIndex)
{
    char *path = w_to_utf8(strPathname);
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? insert_item(&g_pl[nPlayer], path, nIndex) : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    free(path);
    return r;
}

/* An item's type and tag are not read back by any call: the item is added as djPlayListAddItem adds it. */
int16_t djPlayListAddItemEx(int16_t nPlayer, const wchar16 *strPathname, int16_t nIndex, int16_t nItemType) { (void)nItemType; return djPlayListAddItem(nPlayer, strPathname, nIndex); }
int16_t djPlayListAddItemWithTag(int16_t nPlayer, const wchar16 *strPathname, int16_t nIndex, const wchar16 *strTag) { (void)strTag; return djPlayListAddItem(nPlayer, strPathname, nIndex); }

int16_t djPlayListRemoveItem(int16_t nPlayer, int16_t nIndex)
{
    PLAYLIST_CALL(nPlayer,
        if (nIndex < 0 || nIndex >= pl->count) r = ERR_INDEX_ARGUMENT;
        else
        {
            free(pl->items[nIndex].path); free(pl->items[nIndex].points); free(pl->items[nIndex].cues);
            memmove(pl->items + nIndex, pl->items + nIndex + 1, (pl->count - nIndex - 1) * sizeof *pl->items);
            pl->count--;
        })
}

int16_t djPlayListMoveItem(int16_t nPlayer, int16_t nOldIndex, int16_t nNewIndex)
{
    PLAYLIST_CALL(nPlayer,
        if (nOldIndex < 0 || nOldIndex >= pl->count || nNewIndex < 0 || nNewIndex >= pl->count) r = ERR_INDEX_ARGUMENT;
        else
        {
            item_t it = pl->items[nOldIndex];
            int step = nNewIndex > nOldIndex ? 1 : -1;
            for (int i = nOldIndex; i != nNewIndex; i += step) pl->items[i] = pl->items[i + step];
            pl->items[nNewIndex] = it;
        })
}

int16_t djPlayListGetItemStringDotNetW(int16_t nPlayer, int16_t nIndex, int16_t nString, wchar16 *pBuffer, uint32_t nLength)
{
    char s[8192] = "";
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) || nIndex < 0 || nIndex >= g_pl[nPlayer].count ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        item_t *it = &g_pl[nPlayer].items[nIndex];
        const char *name = strrchr(it->path, '/') ? strrchr(it->path, '/') + 1 : it->path;
        const char *dot = strrchr(name, '.');
        if (nString == STRING_FILENAME) snprintf(s, sizeof s, "%s", it->path);
        else if (nString == STRING_DURATION) snprintf(s, sizeof s, "%d", it->duration_ms / 1000);
        else if (nString == STRING_TITLE) snprintf(s, sizeof s, "%.*s", dot ? (int)(dot - name) : (int)strlen(name), name);
        else r = ERR_VALUE_OUT_OF_RANGE;
    }
    pthread_mutex_unlock(&g_lock);
    if (r == ERR_NOERROR) utf8_to_w(s, pBuffer, nLength);
    return r;
}

uint32_t djPlayListGetItemStringDotNet(int16_t nPlayer, int16_t nIndex, int16_t nString, wchar16 *pBuffer, uint32_t nLength)
{
    return (uint32_t)(int)djPlayListGetItemStringDotNetW(nPlayer, nIndex, nString, pBuffer, nLength);
}

int16_t djPlayListSaveAutomation(int16_t nPlayer, const wchar16 *strPathname, int16_t nPosUnit, int16_t nScaleType)
{
    (void)nPosUnit; (void)nScaleType;
    char *path = w_to_utf8(strPathname);
    FILE *f = valid_player(nPlayer) ? fopen(path, "w") : NULL;
    free(path);
    if (!f) return valid_player(nPlayer) ? ERR_CANNOT_LOAD_FILE : ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    fprintf(f, "#PDJ\n");
    for (int i = 0; i < g_pl[nPlayer].count; i++) fprintf(f, "%s\n", g_pl[nPlayer].items[i].path);
    pthread_mutex_unlock(&g_lock);
    fclose(f);
    return ERR_NOERROR;
}

/* ---- the fader ---- */

/* Ends the fader's mix and stops its players when asked. Under g_lock; the players are stopped after. */
static void halt(fader_t *f)
{
    f->mixing = f->request = 0;
    f->cur = f->stop = -1;
}

int16_t djPlayListStop(int16_t nPlayer, int16_t bStopCurrSound)
{
    int stop[2 * MAX_FADERS], n = 0;
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) g_pl[nPlayer].executing = 0;
    for (int i = 0; r == ERR_NOERROR && i < MAX_FADERS; i++)
        if (g_fd[i].used && g_fd[i].owner == nPlayer)
        {
            halt(&g_fd[i]);
            stop[n++] = g_fd[i].a;
            stop[n++] = g_fd[i].b;
        }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; bStopCurrSound && i < n; i++) djStopSound(stop[i]);
    return r;
}

/* Runs body on the fader under g_lock. */
#define FADER_CALL(nFader, body) \
    pthread_mutex_lock(&g_lock); \
    int r = valid_fader(nFader) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    fader_t *f = &g_fd[valid_fader(nFader) ? nFader : 0]; (void)f; \
    if (r == ERR_NOERROR) { body; } \
    pthread_mutex_unlock(&g_lock); \
    return r;

int16_t djFaderInit(int16_t nFader, int16_t nFadeType, int16_t nPlayerA, int16_t nPlayerB)
{
    (void)nFadeType;
    FADER_CALL(nFader,
        if (!valid_player(nPlayerA) || !valid_player(nPlayerB)) r = ERR_INDEX_ARGUMENT;
        else
        {
            f->used = 1; f->a = nPlayerA; f->b = nPlayerB; f->next = 0;
            if (!f->owner_set) f->owner = nPlayerA;
            halt(f);
        })
}

int16_t djFaderPlayListUseSingle(int16_t nFader, int16_t nPlayer)
{
    FADER_CALL(nFader, if (!valid_player(nPlayer)) r = ERR_INDEX_ARGUMENT; else { f->owner = nPlayer; f->owner_set = 1; })
}

int16_t djFaderExit(int16_t nFader) { FADER_CALL(nFader, halt(f); f->used = 0) }
int16_t djFaderStop(int16_t nFader) { FADER_CALL(nFader, halt(f)) }

/* The mix starts from the event thread; an empty playlist has nothing to mix. */
int16_t djFaderStartManualFading(int16_t nFader)
{
    FADER_CALL(nFader,
        if (!f->used) r = ERR_INDEX_ARGUMENT;
        else if (g_pl[f->owner].count == 0) r = ERR_NO_SOUND_LOADED;
        else f->request = 1)
}

/* The fade's curve; a custom one's two handles are each 0..100 both ways, a fade-out's upside down. */
int16_t djFaderVolumeCurveSetEx(int16_t nFader, int bFadeIn, int16_t nCurveType, int16_t nLeftX, int16_t nLeftY, int16_t nRightX, int16_t nRightY)
{
    int16_t pts[4] = { nLeftX, bFadeIn ? nLeftY : 100 - nLeftY, nRightX, bFadeIn ? nRightY : 100 - nRightY };
    int in_range = nCurveType >= CURVE_LINEAR && nCurveType <= CURVE_CUSTOM;
    for (int i = 0; i < 4; i++) in_range = in_range && pts[i] >= 0 && pts[i] <= 100;
    FADER_CALL(nFader, if (!in_range) r = ERR_VALUE_OUT_OF_RANGE; else { f->curve[bFadeIn != 0] = nCurveType; memcpy(f->cp[bFadeIn != 0], pts, sizeof pts); })
}

/* A custom curve takes the handles a designer shows. */
int16_t djFaderVolumeCurveSet(int16_t nFader, int bFadeIn, int16_t nCurveType, int nDesignerUniqueId)
{
    int16_t p[4] = { 0 };
    if (nCurveType == CURVE_CUSTOM && curve_designer_points(nDesignerUniqueId, p) != ERR_NOERROR) p[0] = -1;   /* out of range */
    return djFaderVolumeCurveSetEx(nFader, bFadeIn, nCurveType, p[0], p[1], p[2], p[3]);
}

int16_t djFaderFadeInTargetVolumeSet(int16_t nFader, float fTargetVolume, int16_t nScaleType)
{
    float v = volume_from_scale(fTargetVolume, nScaleType);
    FADER_CALL(nFader, if (v < 0 || v > 100.001f) r = ERR_VALUE_OUT_OF_RANGE; else f->target = fminf(v, 100))
}

int16_t djFaderFadeInTargetVolumeGet(int16_t nFader, float *fTargetVolume, int16_t nScaleType)
{
    FADER_CALL(nFader, *fTargetVolume = volume_to_scale(f->target, nScaleType))
}

void djGetConfigFaderDisplay(int16_t nFader, fader_display_t *config)
{
    pthread_mutex_lock(&g_lock);
    if (valid_fader(nFader)) *config = g_fdisplay[nFader];
    pthread_mutex_unlock(&g_lock);
}

int16_t djSetConfigFaderDisplay(int16_t nFader, const fader_display_t *config)
{
    FADER_CALL(nFader, g_fdisplay[nFader] = *config)
}

/* Loads the fader's next item into nPlayer and tells which one; -1 when the playlist has no next item. */
static int load_next(int nFader, int nPlayer)
{
    fader_t *f = &g_fd[nFader];
    pthread_mutex_lock(&g_lock);
    playlist_t *pl = &g_pl[f->owner];
    int idx = f->next >= pl->count && pl->loop ? 0 : f->next;
    char *path = idx < pl->count ? strdup(pl->items[idx].path) : NULL;
    pthread_mutex_unlock(&g_lock);
    if (!path) return -1;
    wchar16 w[8192];
    utf8_to_w(path, w, 8192);
    free(path);
    if (djLoadSound(nPlayer, w) != ERR_NOERROR && djVideoLoad(nPlayer, w) != ERR_NOERROR) return -1;
    pthread_mutex_lock(&g_lock);
    f->next = idx + 1;
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_LOADED_ITEM_SYNC, idx, 0, 0, NULL);
    return 0;
}

static void set_volume(int nPlayer, float fVolume)
{
    pthread_mutex_lock(&g_lock);
    g_players[nPlayer].volume = fVolume;
    pthread_mutex_unlock(&g_lock);
}

/* Starts a mix: when nothing plays (an item that has just ended counts as playing) the first player
   starts the next item at full volume; then the other player loads the item after it and fades in
   while the playing one fades out from the volume it has. */
static void start_mix(int nFader, const fader_desc_t *c)
{
    fader_t *f = &g_fd[nFader];
    pthread_mutex_lock(&g_lock);
    int out = f->cur >= 0 && (g_players[f->cur].status == STATUS_PLAYING || g_players[f->cur].ended) ? f->cur : -1;
    pthread_mutex_unlock(&g_lock);
    if (out < 0)
    {
        if (load_next(nFader, f->a) != 0) return;
        set_volume(f->a, 100);
        djPlaySound(f->a, 0);
        out = f->a;
    }
    int in = out == f->a ? f->b : f->a;
    if (load_next(nFader, in) != 0) return;
    djSeekSound(in, c->nFadeInSeekPos > 0 ? c->nFadeInSeekPos : 0);
    set_volume(in, c->bFadeInEnabled ? 0 : f->target);
    djPlaySound(in, 0);
    post_player_event(out, EV_FADE_OUT_STARTED, 0, 0, 0, NULL);
    post_player_event(in, EV_FADE_IN_STARTED, 0, 0, 0, NULL);
    pthread_mutex_lock(&g_lock);
    f->mixing = 1; f->out = out; f->in = in; f->cur = in;
    f->out_done = f->in_done = 0;
    f->out_vol = f->out_from = g_players[out].volume; f->in_vol = c->bFadeInEnabled ? 0 : f->target;
    f->mix_start = now_ms();
    pthread_mutex_unlock(&g_lock);
}

/* Where a fade of nLength ms that starts nDelay ms into the mix is, from 0 to 1. */
static double progress(double t, int nDelay, int nLength)
{
    double x = nLength > 0 ? (t - nDelay) / nLength : t >= nDelay;
    return x < 0 ? 0 : x > 1 ? 1 : x;
}

/* Moves one side of the mix by the clock, in whole percents, and tells of each step and of its end. */
static void fade_step(int nPlayer, float *told, float fVolume, int *done, int bDone, int nDoneEvent)
{
    if (*done) return;
    fVolume = (float)(int)(fVolume + 0.5f);
    set_volume(nPlayer, fVolume);
    if (bDone || *told != fVolume)
    {
        post_player_event(nPlayer, EV_VOLUME_CHANGED, 0, 0, fVolume, NULL);
        *told = fVolume;
    }
    if (bDone)
    {
        *done = 1;
        post_player_event(nPlayer, nDoneEvent, 0, 0, 0, NULL);
    }
}

static void fader_tick(void)
{
    for (int i = 0; i < MAX_FADERS; i++)
    {
        fader_t *f = &g_fd[i];
        fader_desc_t c;
        pthread_mutex_lock(&g_lock);
        int stop = f->stop, used = f->used && fader_config(i, &c) == 0, reached = 0;
        f->stop = -1;
        player_t *p = f->cur >= 0 ? &g_players[f->cur] : NULL;
        if (p && p->status == STATUS_PLAYING) f->end_taken = 0;
        if (used && !f->mixing && !f->request && p && p->status == STATUS_PLAYING && p->duration_ms > 0)
            reached = player_pos(p) >= p->duration_ms - c.nFadeStartFromEnd;
        /* An item that ended before its fading point could come (shorter than its own mix) reaches it at its end. */
        else if (used && !f->mixing && !f->request && p && p->ended && !f->end_taken)
            reached = f->end_taken = 1;
        int start = used && !f->mixing && (f->request || reached), cur = f->cur;
        if (start) f->request = 0;
        pthread_mutex_unlock(&g_lock);
        /* The faded-out player stops once the events of its fade have been told. */
        if (stop >= 0) djStopSound(stop);
        if (reached) post_player_event(cur, EV_FADING_POINT_REACHED, 0, 0, 0, NULL);
        if (start) start_mix(i, &c);
        if (!used || !f->mixing) continue;
        double t = now_ms() - f->mix_start;
        double x = c.bFadeOutEnabled ? progress(t, c.nFadeOutDelayFromMixStart, c.nFadeOutLength) : t >= c.nFadeOutDelayFromMixStart;
        int was_done = f->out_done;
        fade_step(f->out, &f->out_vol, (float)(f->out_from * (1 - curve_at(f->curve[0], f->cp[0], x))), &f->out_done, x >= 1, EV_FADE_OUT_COMPLETED);
        if (f->out_done && !was_done) f->stop = f->out;
        x = c.bFadeInEnabled ? progress(t, c.nFadeInDelayFromMixStart, c.nFadeInLength) : 1;
        fade_step(f->in, &f->in_vol, (float)(f->target * curve_at(f->curve[1], f->cp[1], x)), &f->in_done, x >= 1, EV_FADE_IN_COMPLETED);
        if (f->out_done && f->in_done) f->mixing = 0;
    }
}

__attribute__((constructor)) static void playlist_init(void)
{
    for (int i = 0; i < MAX_FADERS; i++) { g_fd[i].cur = g_fd[i].stop = -1; g_fd[i].target = 100; }
    add_tick_hook(fader_tick);
}

/* ---- a playlist played on its own player: items one after the other, in order or shuffled ---- */

/* enumPlayListFormats */
#define FORMAT_M3U 0
#define FORMAT_PLS 1
#define FORMAT_WPL 2
/* enumVolumeAutomationPosUnits */
#define POS_UNIT_PERCENTAGE 1

/* The playlist index of the k-th item played. Under g_lock. */
static int exec_index(playlist_t *pl, int k)
{
    if (!pl->shuffle || k < 0 || k >= pl->count) return k;
    if (pl->norder != pl->count)
    {
        pl->order = realloc(pl->order, pl->count * sizeof *pl->order);
        for (int i = 0; i < pl->count; i++) pl->order[i] = (short)i;
        for (int i = pl->count - 1; i > 0; i--) { int j = rand() % (i + 1); short t = pl->order[i]; pl->order[i] = pl->order[j]; pl->order[j] = t; }
        pl->norder = pl->count;
    }
    return pl->order[k];
}

static void apply_points(int16_t nPlayer, int k);

/* Loads and plays the k-th item of the playing order (past the end: the first when looping). */
static int16_t exec_at(int16_t nPlayer, int k)
{
    pthread_mutex_lock(&g_lock);
    playlist_t *pl = &g_pl[valid_player(nPlayer) ? nPlayer : 0];
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : pl->count == 0 ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR && k >= pl->count && pl->loop) k = 0;
    if (r == ERR_NOERROR && (k < 0 || k >= pl->count)) r = ERR_INDEX_ARGUMENT;
    char *path = r == ERR_NOERROR ? strdup(pl->items[exec_index(pl, k)].path) : NULL;
    pthread_mutex_unlock(&g_lock);
    if (!path) return (int16_t)r;
    wchar16 w[8192];
    utf8_to_w(path, w, 8192);
    free(path);
    if (djLoadSound(nPlayer, w) != ERR_NOERROR && djVideoLoad(nPlayer, w) != ERR_NOERROR) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    pl->cur = k;
    pl->next = k + 1;
    pl->executing = 1;
    pthread_mutex_unlock(&g_lock);
    apply_points(nPlayer, k);
    return djPlaySound(nPlayer, 0);
}

int16_t djPlayListExecute(int16_t nPlayer, int16_t bFromBegin)
{
    int k = 0;
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer) && !bFromBegin && g_pl[nPlayer].cur >= 0) k = g_pl[nPlayer].cur;
    pthread_mutex_unlock(&g_lock);
    return exec_at(nPlayer, k);
}

int16_t djPlayListExecNext(int16_t nPlayer) { return exec_at(nPlayer, valid_player(nPlayer) ? g_pl[nPlayer].next : 0); }
int16_t djPlayListExecPrev(int16_t nPlayer) { return exec_at(nPlayer, valid_player(nPlayer) ? g_pl[nPlayer].cur - 1 : 0); }
int16_t djPlayListExecAt(int16_t nPlayer, int16_t nIndex) { return exec_at(nPlayer, nIndex); }

int16_t djPlayListCurrIndexGet(int16_t nPlayer, int16_t *nIndex) { PLAYLIST_CALL(nPlayer, *nIndex = (int16_t)exec_index(pl, pl->cur)) }
int16_t djPlayListGetNextIndex(int16_t nPlayer, int16_t *nIndex) { PLAYLIST_CALL(nPlayer, *nIndex = (int16_t)(pl->next < pl->count ? exec_index(pl, pl->next) : -1)) }
int16_t djPlayListSetNextIndex(int16_t nPlayer, int16_t nIndex)
{
    PLAYLIST_CALL(nPlayer, if (nIndex < 0 || nIndex >= pl->count) r = ERR_INDEX_ARGUMENT; else { for (int k = 0; k < pl->count; k++) if (exec_index(pl, k) == nIndex) pl->next = k; })
}
int16_t djPlayListSetShuffle(int16_t nPlayer, int bShuffle) { PLAYLIST_CALL(nPlayer, pl->shuffle = bShuffle; pl->norder = 0) }
void djPlayListSetMode(int16_t nPlayer, int nValue) { (void)nPlayer; (void)nValue; }

int16_t djPlayListExecOrderTableGet(int16_t nPlayer, int16_t *table, int16_t nLength)
{
    PLAYLIST_CALL(nPlayer, if (nLength < pl->count) r = ERR_VALUE_OUT_OF_RANGE; else for (int k = 0; k < pl->count; k++) table[k] = (int16_t)exec_index(pl, k))
}

/* An executing playlist goes on with its next item when the playing one has ended. */
static void exec_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        pthread_mutex_lock(&g_lock);
        player_t *p = &g_players[i];
        int go = g_pl[i].executing && p->allocated && p->ended, next = g_pl[i].next;
        if (go) { p->ended = 0; g_pl[i].executing = next < g_pl[i].count || g_pl[i].loop; }
        go = go && g_pl[i].executing;
        pthread_mutex_unlock(&g_lock);
        if (go) exec_at(i, next);
    }
}

__attribute__((constructor)) static void exec_init(void) { add_tick_hook(exec_tick); }

int16_t djPlayListSave(int16_t nPlayer, const wchar16 *strPathname, int16_t nFormat)
{
    if (nFormat < FORMAT_M3U || nFormat > FORMAT_WPL) return ERR_VALUE_OUT_OF_RANGE;
    char *path = w_to_utf8(strPathname);
    FILE *f = valid_player(nPlayer) ? fopen(path, "w") : NULL;
    free(path);
    if (!f) return valid_player(nPlayer) ? ERR_CANNOT_LOAD_FILE : ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    playlist_t *pl = &g_pl[nPlayer];
    fprintf(f, nFormat == FORMAT_M3U ? "#EXTM3U\n" : nFormat == FORMAT_PLS ? "[playlist]\n" : "<?wpl version=\"1.0\"?>\n<smil><body><seq>\n");
    for (int i = 0; i < pl->count; i++)
    {
        if (nFormat == FORMAT_M3U) fprintf(f, "%s\n", pl->items[i].path);
        else if (nFormat == FORMAT_PLS) fprintf(f, "File%d=%s\n", i + 1, pl->items[i].path);
        else fprintf(f, "<media src=\"%s\"/>\n", pl->items[i].path);
    }
    if (nFormat == FORMAT_PLS) fprintf(f, "NumberOfEntries=%d\nVersion=2\n", pl->count);
    if (nFormat == FORMAT_WPL) fprintf(f, "</seq></body></smil>\n");
    pthread_mutex_unlock(&g_lock);
    fclose(f);
    return ERR_NOERROR;
}

/* ---- an item's cue points, volume points and mixing positions, in ms or in percent of the item ---- */

/* The item under g_lock, or NULL. */
static item_t *pl_item(int16_t nPlayer, int16_t nItem)
{
    return valid_player(nPlayer) && nItem >= 0 && nItem < g_pl[nPlayer].count ? &g_pl[nPlayer].items[nItem] : NULL;
}

static float to_ms(item_t *it, int16_t nUnit, float v) { return nUnit == POS_UNIT_PERCENTAGE ? v * it->duration_ms / 100 : v; }
static float from_ms(item_t *it, int16_t nUnit, float v) { return nUnit == POS_UNIT_PERCENTAGE ? (it->duration_ms > 0 ? v * 100 / it->duration_ms : 0) : v; }

static point_t *find_point(point_t *list, int n, const char *name)
{
    for (int i = 0; i < n; i++) if (!strcmp(list[i].name, name)) return &list[i];
    return NULL;
}

/* Adds (add), changes (!add) or removes (remove) the named point of the item's list. */
static int16_t point_call(int16_t nPlayer, int16_t nItem, int cues, const wchar16 *strName, int add, int remove,
                          int16_t nUnit, float fPos, int16_t nScale, float fVolume, int16_t nCurve, int nDesigner)
{
    int16_t cp[4] = { 0 };
    int bad_curve = !cues && !remove && (nCurve < CURVE_LINEAR || nCurve > CURVE_CUSTOM ||
                                         (nCurve == CURVE_CUSTOM && curve_designer_curve(nDesigner, cp, NULL) != ERR_NOERROR));
    char *name = w_to_utf8(strName);
    pthread_mutex_lock(&g_lock);
    item_t *it = pl_item(nPlayer, nItem);
    int r = it ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    point_t **list = it ? (cues ? &it->cues : &it->points) : NULL;
    int *n = it ? (cues ? &it->ncues : &it->npoints) : NULL;
    point_t *pt = it ? find_point(*list, *n, name) : NULL;
    if (r == ERR_NOERROR && (add ? pt != NULL : pt == NULL)) r = add ? ERR_VALUE_OUT_OF_RANGE : ERR_INDEX_ARGUMENT;
    else if (r == ERR_NOERROR && remove) { memmove(pt, pt + 1, (*list + --*n - pt) * sizeof *pt); }
    else if (r == ERR_NOERROR && (bad_curve || to_ms(it, nUnit, fPos) < 0 || to_ms(it, nUnit, fPos) > it->duration_ms)) r = ERR_VALUE_OUT_OF_RANGE;
    else if (r == ERR_NOERROR)
    {
        if (add) { *list = realloc(*list, (*n + 1) * sizeof **list); pt = &(*list)[(*n)++]; memset(pt, 0, sizeof *pt); }
        snprintf(pt->name, sizeof pt->name, "%s", name);
        pt->pos_ms = to_ms(it, nUnit, fPos); pt->scale = nScale; pt->volume = fVolume; pt->curve = nCurve; pt->designer = nDesigner;
        memcpy(pt->cp, cp, sizeof cp);
    }
    pthread_mutex_unlock(&g_lock);
    free(name);
    return (int16_t)r;
}

int16_t djPlayListItemVolAutomPointAdd(int16_t nPlayer, int16_t nItem, const wchar16 *s, int16_t nUnit, float fPos, int16_t nScale, float fVolume, int16_t nCurve, int nDesigner)
{
    return point_call(nPlayer, nItem, 0, s, 1, 0, nUnit, fPos, nScale, fVolume, nCurve, nDesigner);
}
int16_t djPlayListItemVolAutomPointModify(int16_t nPlayer, int16_t nItem, const wchar16 *s, int16_t nUnit, float fPos, int16_t nScale, float fVolume, int16_t nCurve, int nDesigner)
{
    return point_call(nPlayer, nItem, 0, s, 0, 0, nUnit, fPos, nScale, fVolume, nCurve, nDesigner);
}
int16_t djPlayListItemVolAutomPointRemove(int16_t nPlayer, int16_t nItem, const wchar16 *s) { return point_call(nPlayer, nItem, 0, s, 0, 1, 0, 0, 0, 0, 0, 0); }
int16_t djPlayListItemCuePointAdd(int16_t nPlayer, int16_t nItem, const wchar16 *s, int16_t nUnit, float fPos) { return point_call(nPlayer, nItem, 1, s, 1, 0, nUnit, fPos, 0, 0, 0, 0); }
int16_t djPlayListItemCuePointRemove(int16_t nPlayer, int16_t nItem, const wchar16 *s) { return point_call(nPlayer, nItem, 1, s, 0, 1, 0, 0, 0, 0, 0, 0); }

#define ITEM_CALL(body) { pthread_mutex_lock(&g_lock); item_t *it = pl_item(nPlayer, nItem); int r = it ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (it) { body; } pthread_mutex_unlock(&g_lock); return r; }

int16_t djPlayListItemVolAutomPointCountGet(int16_t nPlayer, int16_t nItem, int16_t *nCount) ITEM_CALL(*nCount = (int16_t)it->npoints)
int16_t djPlayListItemCuePointCountGet(int16_t nPlayer, int16_t nItem, int16_t *nCount) ITEM_CALL(*nCount = (int16_t)it->ncues)

int djPlayListItemVolAutomPointNameGet(int16_t nPlayer, int16_t nItem, int16_t nPoint, wchar16 *pBuffer, int *nLength)
    ITEM_CALL(if (nPoint < 0 || nPoint >= it->npoints) r = ERR_INDEX_ARGUMENT; else utf8_to_w(it->points[nPoint].name, pBuffer, *nLength / 2))

int16_t djPlayListItemCuePointGet(int16_t nPlayer, int16_t nItem, int16_t nCue, wchar16 *pBuffer, int *nLength, int16_t nUnit, float *fPos)
    ITEM_CALL(if (nCue < 0 || nCue >= it->ncues) r = ERR_INDEX_ARGUMENT; else { utf8_to_w(it->cues[nCue].name, pBuffer, *nLength / 2); *fPos = from_ms(it, nUnit, it->cues[nCue].pos_ms); })

int16_t djPlayListItemVolAutomPointParamsGet(int16_t nPlayer, int16_t nItem, const wchar16 *strName, int16_t nUnit, float *fPos, int16_t nScale,
                                              float *fVolume, int16_t *nCurve, int16_t *nLeftX, int16_t *nLeftY, int16_t *nRightX, int16_t *nRightY)
{
    char *name = w_to_utf8(strName);
    pthread_mutex_lock(&g_lock);
    item_t *it = pl_item(nPlayer, nItem);
    point_t *pt = it ? find_point(it->points, it->npoints, name) : NULL;
    if (pt)
    {
        *fPos = from_ms(it, nUnit, pt->pos_ms); *fVolume = volume_to_scale(volume_from_scale(pt->volume, pt->scale), nScale);
        *nCurve = (int16_t)pt->curve;
        *nLeftX = *nLeftY = *nRightX = *nRightY = 0;
    }
    pthread_mutex_unlock(&g_lock);
    free(name);
    return pt ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djPlayListItemVolAutomSetMixPos(int16_t nPlayer, int16_t nItem, int16_t nUnit, float fStart, float fMix, float fEnd)
    ITEM_CALL(if (fStart < 0 || fMix < fStart || fEnd < fMix || to_ms(it, nUnit, fEnd) > it->duration_ms) r = ERR_VALUE_OUT_OF_RANGE;
              else { it->mix[0] = to_ms(it, nUnit, fStart); it->mix[1] = to_ms(it, nUnit, fMix); it->mix[2] = to_ms(it, nUnit, fEnd); })
int16_t djPlayListItemVolAutomGetMixPos(int16_t nPlayer, int16_t nItem, int16_t nUnit, float *fStart, float *fMix, float *fEnd)
    ITEM_CALL(*fStart = from_ms(it, nUnit, it->mix[0]); *fMix = from_ms(it, nUnit, it->mix[1]); *fEnd = from_ms(it, nUnit, it->mix[2] > 0 ? it->mix[2] : it->duration_ms))

/* ---- an executing playlist's item applies its cue points and volume points as it plays ---- */

int16_t djCuePointsAdd(int16_t nPlayer, const wchar16 *strName, int nPos);

static struct { int item, load_id; float told; } g_playing[MAX_PLAYERS];   /* the item whose volume points apply */

/* The item just loaded for the k-th place of the order: its cue points become the player's
   (cues.c raises them) and its volume points apply from now on. */
static void apply_points(int16_t nPlayer, int k)
{
    point_t *cues = NULL;
    int ncues = 0;
    pthread_mutex_lock(&g_lock);
    item_t *it = pl_item(nPlayer, (int16_t)exec_index(&g_pl[nPlayer], k));
    if (it && it->ncues)
    {
        cues = malloc(it->ncues * sizeof *cues);
        memcpy(cues, it->cues, it->ncues * sizeof *cues);
        ncues = it->ncues;
    }
    g_playing[nPlayer].item = it ? exec_index(&g_pl[nPlayer], k) : -1;
    g_playing[nPlayer].load_id = g_players[nPlayer].load_id;
    g_playing[nPlayer].told = -1;
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < ncues; i++)
    {
        wchar16 w[128];
        utf8_to_w(cues[i].name, w, 128);
        djCuePointsAdd(nPlayer, w, (int)cues[i].pos_ms);
    }
    free(cues);
}

/* The volume of the item's envelope at pos: flat before its first point and after its last, from
   each point to the next along its own curve; -1 without points. */
static float envelope(const item_t *it, double pos)
{
    const point_t *before = NULL, *after = NULL;
    for (int i = 0; i < it->npoints; i++)
    {
        const point_t *pt = &it->points[i];
        if (pt->pos_ms <= pos && (!before || pt->pos_ms > before->pos_ms)) before = pt;
        if (pt->pos_ms > pos && (!after || pt->pos_ms < after->pos_ms)) after = pt;
    }
    if (!before && !after) return -1;
    float v0 = before ? volume_from_scale(before->volume, before->scale) : -1, v1 = after ? volume_from_scale(after->volume, after->scale) : -1;
    if (!before) return v1;
    if (!after) return v0;
    return (float)(v0 + (v1 - v0) * curve_at(before->curve, before->cp, (pos - before->pos_ms) / (after->pos_ms - before->pos_ms)));
}

/* Moves each executing player's volume along its item's envelope, in whole percents, and tells of each step. */
static void points_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        pthread_mutex_lock(&g_lock);
        player_t *p = &g_players[i];
        item_t *it = g_pl[i].executing && p->allocated && p->status == STATUS_PLAYING && g_playing[i].load_id == p->load_id
                   ? pl_item((int16_t)i, (int16_t)g_playing[i].item) : NULL;
        float v = it ? envelope(it, player_pos(p)) : -1;
        int changed = v >= 0 && (int)(v + 0.5f) != g_playing[i].told;
        if (changed) p->volume = g_playing[i].told = (float)(int)(v + 0.5f);
        pthread_mutex_unlock(&g_lock);
        if (changed) post_player_event(i, EV_VOLUME_CHANGED, 0, 0, (float)(int)(v + 0.5f), NULL);
    }
}

__attribute__((constructor)) static void points_init(void) { add_tick_hook(points_tick); }
