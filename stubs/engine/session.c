/*
 * Part of the stand-in for the native audio engine (see engine.h): players loading the sound of
 * a recording or editing session, playing a range of a sound, loops inside the sound, the
 * position left at the end or rewound when a sound ends, and positions and durations read and set
 * as numbers and strings. The recorder and editor stand-ins (stubs/recorder-editor) keep a
 * session's sound in <temp>/adj-session-<pid>-<handle>.wav, where <temp> is $TMPDIR or /tmp; the
 * handle a program passes names that file. A player playing from a recorder plays its input
 * device (the recorder stand-in has one, 0) live: a sound with no end and no samples the engine
 * can read, until it is stopped.
 */
#include "engine.h"
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

#define ERR_INVALID_WINDOW  -78


static double g_range_end[MAX_PLAYERS];   /* ms where a range being played stops; 0: none */
static struct { int recorder, load_id; } g_live[MAX_PLAYERS];   /* the recorder played from, while its sound is loaded */
static int g_live_loads;
/* A loop: at its end the position goes back to its start, count more times (-1: until removed) */
static struct { double from, to; int count, load_id; } g_loop[MAX_PLAYERS];
static int g_stay_at_eof[MAX_PLAYERS];    /* SetRewindOnEOF(false): an ended sound stays at its end */
static int g_eof_seen[MAX_PLAYERS];       /* the end of the sound that was seen */

static void range_tick(void);

static void __attribute__((constructor)) session_init(void)
{
    add_tick_hook(range_tick);
}

int16_t djLoadSound(int16_t nPlayer, const wchar16 *strPathname);

static int16_t load_session(int16_t nPlayer, int hSession)
{
    char path[4200];
    wchar16 wpath[4200];
    const char *tmp = getenv("TMPDIR");
    snprintf(path, sizeof path, "%s/adj-session-%d-%d.wav", tmp && *tmp ? tmp : "/tmp", (int)getpid(), hSession);
    utf8_to_w(path, wpath, 4200);
    pthread_mutex_lock(&g_lock);
    if (nPlayer >= 0 && nPlayer < MAX_PLAYERS) g_range_end[nPlayer] = 0;
    pthread_mutex_unlock(&g_lock);
    return djLoadSound(nPlayer, wpath);
}

int16_t djLoadSoundFromRecordingSession(int16_t nPlayer, int hWndRecorderCtrl) { return load_session(nPlayer, hWndRecorderCtrl); }
int16_t djLoadSoundFromEditingSession(int16_t nPlayer, int hWndEditorCtrl) { return load_session(nPlayer, hWndEditorCtrl); }

int16_t djPlaySoundFromRecorderEx(int16_t nPlayer, int hWndRecorderCtrl, int bMono, int16_t nInputDevice, int16_t nInputChannel)
{
    (void)nInputChannel;
    if (!hWndRecorderCtrl) return ERR_INVALID_WINDOW;
    if (nInputDevice != 0) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    p->path[0] = 0;
    p->format_tag = 1; p->channels = bMono ? 1 : 2; p->frequency = 44100; p->bits = 16;
    p->block_align = p->channels * 2; p->byte_rate = p->frequency * p->block_align;
    p->duration_ms = INT_MAX; p->data_offset = 0;
    p->stream = 0; p->midi = 0; p->speed = 0; p->loop = 0; p->ended = 0;
    p->load_id = g_live[nPlayer].load_id = INT_MIN + ++g_live_loads;   /* apart from engine.c's (1 up) and midi.c's (-1 down) */
    g_live[nPlayer].recorder = hWndRecorderCtrl;
    g_range_end[nPlayer] = 0;
    p->loaded = 1;
    p->status = STATUS_PLAYING;
    p->pos_ms = 0;
    p->started_at = now_ms();
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_TRACK_STARTED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

/* Stops the player playing from that recorder; its sound is unloaded. */
int16_t djStopSoundFromRecorder(int16_t nPlayer, int hWndRecorderCtrl)
{
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (!p->loaded || p->load_id != g_live[nPlayer].load_id || g_live[nPlayer].recorder != hWndRecorderCtrl)
    {
        pthread_mutex_unlock(&g_lock);
        return ERR_NO_SOUND_LOADED;
    }
    p->loaded = 0;
    p->status = STATUS_NOT_LOADED;
    p->pos_ms = 0;
    g_live[nPlayer].recorder = 0;
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_SOUND_STOPPED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

/* Sets the player's loop from..to (ms; to -1: the end of the sound), count times (0 or less: until
   removed). Under g_lock. */
static int set_loop(int16_t nPlayer, int nFrom, int nTo, int nCount)
{
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    player_t *p = &g_players[nPlayer];
    if (!p->loaded) return ERR_NO_SOUND_LOADED;
    double to = nTo == -1 ? p->duration_ms : nTo;
    if (nFrom < 0 || nFrom >= to || to > p->duration_ms) return ERR_VALUE_OUT_OF_RANGE;
    g_loop[nPlayer].from = nFrom; g_loop[nPlayer].to = to;
    g_loop[nPlayer].count = nCount > 0 ? nCount : -1;
    g_loop[nPlayer].load_id = p->load_id;
    return ERR_NOERROR;
}

int16_t djEnableLoop(int16_t nPlayer, int nFromPosition, int nToPosition, int nLoopCount)
{
    pthread_mutex_lock(&g_lock);
    int r = set_loop(nPlayer, nFromPosition, nToPosition, nLoopCount);
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djRemoveLoop(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) g_loop[nPlayer].count = 0;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* Plays from nFromPosition to nToPosition (ms; -1: the end of the sound), then stops there;
   nValue more than 0 plays the range that many more times first. */
int16_t djPlaySoundFromTo(int16_t nPlayer, int nFromPosition, int nToPosition, int nValue)
{
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (!p->loaded) { pthread_mutex_unlock(&g_lock); return ERR_NO_SOUND_LOADED; }
    double end = nToPosition == -1 ? p->duration_ms : nToPosition;
    if (nFromPosition < 0 || nFromPosition >= end || end > p->duration_ms) { pthread_mutex_unlock(&g_lock); return ERR_VALUE_OUT_OF_RANGE; }
    p->pos_ms = nFromPosition;
    p->loop = 0;
    p->status = STATUS_PLAYING;
    p->started_at = now_ms();
    g_range_end[nPlayer] = end;
    g_loop[nPlayer].count = 0;
    if (nValue > 0) set_loop(nPlayer, nFromPosition, nToPosition, nValue);
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_TRACK_STARTED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

/* Moves where the playing sound stops (ms; -1: the end of the sound). */
int16_t djPlaySoundFromToMoveEnd(int16_t nPlayer, int nToPosition)
{
    pthread_mutex_lock(&g_lock);
    player_t *p = &g_players[nPlayer < 0 || nPlayer >= MAX_PLAYERS ? 0 : nPlayer];
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !p->loaded ? ERR_NO_SOUND_LOADED
          : nToPosition < -1 || nToPosition > p->duration_ms ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR) g_range_end[nPlayer] = nToPosition == -1 ? 0 : nToPosition;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

void djSetRewindOnEOF(int16_t nPlayer, int bRewind)
{
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer)) g_stay_at_eof[nPlayer] = !bRewind;
    pthread_mutex_unlock(&g_lock);
}

/* Each loop sends the position back to its start as it passes its end (a loop to the end of the
   sound: just before the end, where the engine would stop it); an ended sound stays at its end
   when it is not to be rewound. Under g_lock. */
static void loop_and_eof(int i, player_t *p)
{
    if (g_loop[i].count && g_loop[i].load_id == p->load_id && p->status == STATUS_PLAYING)
    {
        double to = g_loop[i].to < p->duration_ms - 60 ? g_loop[i].to : p->duration_ms - 60;
        if (player_pos(p) >= to)
        {
            p->pos_ms = g_loop[i].from;
            p->started_at = now_ms();
            if (g_loop[i].count > 0) g_loop[i].count--;
        }
    }
    if (p->ended && g_stay_at_eof[i] && !g_eof_seen[i] && p->status == STATUS_STOPPED) p->pos_ms = p->duration_ms;
    g_eof_seen[i] = p->ended;
}

/* A player playing a range stops at its end; one no longer playing or paused has left its range. */
static void range_tick(void)
{
    int ended[MAX_PLAYERS], n = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        player_t *p = &g_players[i];
        if (p->allocated && p->loaded) loop_and_eof(i, p);
        if (!g_range_end[i]) continue;
        if (!p->allocated || (p->status != STATUS_PLAYING && p->status != STATUS_PAUSED)) { g_range_end[i] = 0; continue; }
        if (p->status == STATUS_PLAYING && player_pos(p) >= g_range_end[i])
        {
            p->pos_ms = g_range_end[i];
            p->status = STATUS_STOPPED;
            g_range_end[i] = 0;
            ended[n++] = i;
        }
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < n; i++)
        post_player_event(ended[i], EV_TRACK_ENDED, 0, 0, 0, NULL);
}

/* The position in the player's scale units (ms by default). */
int16_t djSoundPositionGet(int16_t nPlayer, double *fPosition, int bKeepCountOfRateChange)
{
    (void)bKeepCountOfRateChange;
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        player_t *p = &g_players[nPlayer];
        *fPosition = player_pos(p);
        if (p->scale_units == SCALEUNIT_PERCENTTIME)
            *fPosition = p->duration_ms > 0 ? *fPosition * 100.0 / p->duration_ms : 0;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- positions and durations ---- */

int djGetSoundDurationForMix(int16_t nPlayer);
uint32_t djGetFormattedSoundDurationForMix(int16_t nPlayer, wchar16 *pBuffer, uint32_t nLength);
int16_t djSeekSound(int16_t nPlayer, uint32_t nOffset);

/* The duration kept is the sound's as loaded: a change of rate or tempo leaves it as it is. */
int djGetSoundOriginalDuration(int16_t nPlayer) { return djGetSoundDurationForMix(nPlayer); }
uint32_t djGetFormattedSoundOriginalDuration(int16_t nPlayer, wchar16 *pBuffer, uint32_t nLength)
{
    return djGetFormattedSoundDurationForMix(nPlayer, pBuffer, nLength);
}

/* Seeks to a fraction (0..1) of the sound. */
int16_t djSeekSoundDouble(int16_t nPlayer, double fAmount)
{
    int d = djGetSoundDurationForMix(nPlayer);
    return (int16_t)(d < 0 ? d : fAmount < 0 || fAmount > 1 ? ERR_VALUE_OUT_OF_RANGE : djSeekSound(nPlayer, (uint32_t)(fAmount * d)));
}

/* The position in percent of the sound; an error code (negative) when there is none. */
float djGetCurrentPercentage(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    player_t *p = &g_players[valid_player(nPlayer) ? nPlayer : 0];
    float perc = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !p->loaded ? ERR_NO_SOUND_LOADED
               : p->duration_ms > 0 ? (float)(player_pos(p) * 100 / p->duration_ms) : 0;
    pthread_mutex_unlock(&g_lock);
    return perc;
}

/* The rewind/forward step in ms, as set by SetForwRewGranularity. */
int16_t djGetForwRewGranularity(int16_t nPlayer, float *fGranularity)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) *fGranularity = g_players[nPlayer].fwrew_ms;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}
