/*
 * Part of the stand-in for the native audio engine (see engine.h): delayed and scheduled playback
 * (DelayedPlaybackMan; the library turns a date and time into a delay). It keeps a list of items,
 * each a player with a sound file (or the sound already loaded in it), a delay, a range, a loop
 * count and fade times. When an item's time has come by the clock, the event thread loads its
 * file into the player and plays it from the range's start (the player's own events tell of it)
 * and stops it at the range's end; while overlapping is not allowed, an item waits until its
 * player no longer plays. The loop count and the fade times are kept, and change nothing heard.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERR_DELAYED_PLAYBACK_INVALID_ITEM -226
#define MAX_ITEMS 256

typedef struct
{
    int      id, player;
    char    *path;                 /* NULL: the sound loaded in the player */
    double   due;                  /* clock (now_ms) when it plays */
    int      start, end, loops, fade_in, fade_out;
} item_t;

static item_t g_items[MAX_ITEMS];
static int g_nitems, g_next_id, g_allow_overlapping;
static int g_range_end[MAX_PLAYERS];      /* where a started item stops its player, 0: at the end */
static int g_range_load[MAX_PLAYERS];     /* the sound that end belongs to (player_t.load_id) */

int16_t djLoadSound(int16_t nPlayer, const wchar16 *s);   /* engine.c */
int16_t djPlaySound(int16_t nPlayer, int bLoop);
int16_t djSeekSound(int16_t nPlayer, uint32_t nOffset);
int16_t djStopSound(int16_t nPlayer);

static void delayed_tick(void);

static void __attribute__((constructor)) delayed_init(void) { add_tick_hook(delayed_tick); }

/* Loads and plays the item; it owns nothing afterwards. Call without g_lock. */
static void start_item(item_t *it)
{
    if (it->path)
    {
        wchar16 w[4096];
        utf8_to_w(it->path, w, 4096);
        if (djLoadSound((int16_t)it->player, w) != ERR_NOERROR) return;
    }
    if (it->start > 0) djSeekSound((int16_t)it->player, (uint32_t)it->start);
    if (djPlaySound((int16_t)it->player, 0) != ERR_NOERROR) return;
    pthread_mutex_lock(&g_lock);
    g_range_end[it->player] = it->end;
    g_range_load[it->player] = g_players[it->player].load_id;
    pthread_mutex_unlock(&g_lock);
}

/* Runs on the event thread: starts the items that are due and stops the players at their range's end. */
static void delayed_tick(void)
{
    item_t due[MAX_ITEMS];
    int ndue = 0, stop[MAX_PLAYERS], nstop = 0;
    double now = now_ms();
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < g_nitems; )
    {
        item_t *it = &g_items[i];
        if (it->due <= now && (g_allow_overlapping || g_players[it->player].status != STATUS_PLAYING))
        {
            due[ndue++] = *it;
            memmove(it, it + 1, (size_t)(--g_nitems - i) * sizeof *it);
        }
        else i++;
    }
    for (int p = 0; p < MAX_PLAYERS; p++)
    {
        player_t *pl = &g_players[p];
        if (!g_range_end[p]) continue;
        if (pl->load_id != g_range_load[p] || pl->status != STATUS_PLAYING) g_range_end[p] = 0;
        else if (player_pos(pl) >= g_range_end[p]) { g_range_end[p] = 0; stop[nstop++] = p; }
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < nstop; i++)
        djStopSound((int16_t)stop[i]);
    for (int i = 0; i < ndue; i++)
    {
        start_item(&due[i]);
        free(due[i].path);
    }
}

static int check_values(int nStartPos, int nEndPos, int nLoopCount, int nFadeIn, int nFadeOut)
{
    if (nStartPos < 0 || (nEndPos != 0 && nEndPos <= nStartPos) || nLoopCount < 0 || nFadeIn < 0 || nFadeOut < 0)
        return ERR_VALUE_OUT_OF_RANGE;
    return ERR_NOERROR;
}

/* Adds an item: its unique ID, or an error code. */
int djDelayedPlaybackListAddItem(int16_t nPlayer, const wchar16 *strPathname, int nDelay, int nStartPos, int nEndPos,
                                 int nLoopCount, int nFadeIn, int nFadeOut)
{
    int r = nDelay < 0 ? ERR_VALUE_OUT_OF_RANGE : check_values(nStartPos, nEndPos, nLoopCount, nFadeIn, nFadeOut);
    char *path = strPathname && strPathname[0] ? w_to_utf8(strPathname) : NULL;
    FILE *file = r == ERR_NOERROR && path ? fopen(path, "rb") : NULL;
    if (file) fclose(file);
    else if (r == ERR_NOERROR && path) r = ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    if (r == ERR_NOERROR && !valid_player(nPlayer)) r = ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR && !path && !g_players[nPlayer].loaded) r = ERR_NO_SOUND_LOADED;
    if (r == ERR_NOERROR && g_nitems == MAX_ITEMS) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR)
    {
        g_items[g_nitems++] = (item_t){ ++g_next_id, nPlayer, path, now_ms() + nDelay, nStartPos, nEndPos, nLoopCount, nFadeIn, nFadeOut };
        r = g_next_id;
        path = NULL;
    }
    pthread_mutex_unlock(&g_lock);
    free(path);
    return r;
}

int djDelayedPlaybackListGetCount(void)
{
    pthread_mutex_lock(&g_lock);
    int n = g_nitems;
    pthread_mutex_unlock(&g_lock);
    return n;
}

void djDelayedPlaybackListRemoveAll(void)
{
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < g_nitems; i++) free(g_items[i].path);
    g_nitems = 0;
    pthread_mutex_unlock(&g_lock);
}

int32_t djDelayedPlaybackAllowOverlappingGet(void) { return g_allow_overlapping; }
void djDelayedPlaybackAllowOverlappingSet(int32_t bAllow) { g_allow_overlapping = bAllow != 0; }

/* The item with that ID, or NULL. Call under g_lock. */
static item_t *item(int nID)
{
    for (int i = 0; i < g_nitems; i++)
        if (g_items[i].id == nID) return &g_items[i];
    return NULL;
}

/* Takes the item out of the list (its path now the caller's). Call under g_lock. */
static item_t take(item_t *it)
{
    item_t copy = *it;
    memmove(it, it + 1, (size_t)(g_items + --g_nitems - it) * sizeof *it);
    return copy;
}

int16_t djDelayedPlaybackListRemoveItem(int nID)
{
    pthread_mutex_lock(&g_lock);
    item_t *it = item(nID);
    if (it) free(take(it).path);
    pthread_mutex_unlock(&g_lock);
    return it ? ERR_NOERROR : ERR_DELAYED_PLAYBACK_INVALID_ITEM;
}

int16_t djDelayedPlaybackItemPlayNow(int nID, int32_t bRemoveFromList)
{
    pthread_mutex_lock(&g_lock);
    item_t *it = item(nID), copy;
    if (it)
    {
        copy = bRemoveFromList ? take(it) : *it;
        if (!bRemoveFromList && copy.path) copy.path = strdup(copy.path);
    }
    pthread_mutex_unlock(&g_lock);
    if (!it) return ERR_DELAYED_PLAYBACK_INVALID_ITEM;
    start_item(&copy);
    free(copy.path);
    return ERR_NOERROR;
}

/* The length of the item's range: of its file, or of the sound loaded in its player. */
int djDelayedPlaybackItemGetDuration(int nID)
{
    pthread_mutex_lock(&g_lock);
    item_t *it = item(nID), copy;
    if (it) copy = *it;
    double duration = it && !it->path ? g_players[it->player].duration_ms : 0;
    char *path = it && it->path ? strdup(it->path) : NULL;
    pthread_mutex_unlock(&g_lock);
    if (!it) return ERR_DELAYED_PLAYBACK_INVALID_ITEM;
    player_t info;
    if (path && wav_read_header(path, &info) == 0) duration = info.duration_ms;
    free(path);
    double end = copy.end > 0 && copy.end < duration ? copy.end : duration;
    return end > copy.start ? (int)(end - copy.start) : 0;
}

/* Reads (get) or writes the item's values: which picks the pair, from range, loops or fades. */
enum { RANGE, LOOPS, FADES };

static int16_t item_values(int nID, int which, int get, int32_t *a, int32_t *b)
{
    pthread_mutex_lock(&g_lock);
    item_t *it = item(nID);
    int r = it ? ERR_NOERROR : ERR_DELAYED_PLAYBACK_INVALID_ITEM;
    int *x = !it ? NULL : which == RANGE ? &it->start : which == LOOPS ? &it->loops : &it->fade_in;
    int *y = !it ? NULL : which == RANGE ? &it->end : which == LOOPS ? &it->loops : &it->fade_out;
    if (it && get) { *a = *x; if (b) *b = *y; }
    else if (it)
    {
        r = which == RANGE ? check_values(*a, *b, 0, 0, 0) : which == LOOPS ? check_values(0, 0, *a, 0, 0) : check_values(0, 0, 0, *a, *b);
        if (r == ERR_NOERROR) { *x = *a; if (b) *y = *b; }
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djDelayedPlaybackItemGetRange(int nID, int32_t *nStart, int32_t *nEnd) { return item_values(nID, RANGE, 1, nStart, nEnd); }
int16_t djDelayedPlaybackItemSetRange(int nID, int nStart, int nEnd) { return item_values(nID, RANGE, 0, &nStart, &nEnd); }
int16_t djDelayedPlaybackItemGetLoopCount(int nID, int32_t *nLoops) { return item_values(nID, LOOPS, 1, nLoops, NULL); }
int16_t djDelayedPlaybackItemSetLoopCount(int nID, int nLoops) { return item_values(nID, LOOPS, 0, &nLoops, NULL); }
int16_t djDelayedPlaybackItemGetFadeTime(int nID, int32_t *nIn, int32_t *nOut) { return item_values(nID, FADES, 1, nIn, nOut); }
int16_t djDelayedPlaybackItemSetFadeTime(int nID, int nIn, int nOut) { return item_values(nID, FADES, 0, &nIn, &nOut); }

int16_t djDelayedPlaybackItemResetDelay(int nID, int nDelay)
{
    if (nDelay < 0) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    item_t *it = item(nID);
    if (it) it->due = now_ms() + nDelay;
    pthread_mutex_unlock(&g_lock);
    return it ? ERR_NOERROR : ERR_DELAYED_PLAYBACK_INVALID_ITEM;
}
