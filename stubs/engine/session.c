/*
 * Part of the stand-in for the native audio engine (see engine.h): players loading the sound of
 * a recording or editing session, and playing a range of a sound. The recorder and editor
 * stand-ins (stubs/recorder-editor) keep a session's sound in <temp>/adj-session-<pid>-<handle>.wav,
 * where <temp> is $TMPDIR or /tmp; the handle a program passes names that file. A player playing
 * from a recorder plays its input device (the recorder stand-in has one, 0) live: a sound with no
 * end and no samples the engine can read, until it is stopped.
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
    p->load_id = g_live[nPlayer].load_id = -++g_live_loads;   /* apart from the engine's own loads */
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

/* Plays from nFromPosition to nToPosition (ms; -1: the end of the sound), then stops there. */
int16_t djPlaySoundFromTo(int16_t nPlayer, int nFromPosition, int nToPosition, int nValue)
{
    (void)nValue;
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
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_TRACK_STARTED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

/* A player playing a range stops at its end; one no longer playing or paused has left its range. */
static void range_tick(void)
{
    int ended[MAX_PLAYERS], n = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        player_t *p = &g_players[i];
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
