/*
 * Part of the stand-in for the native audio engine (see engine.h): where a player's sound goes.
 * Each player keeps the speaker it is sent to and its clones (copies of its sound sent to an
 * output device and a speaker of their own, by unique id); each output device keeps its speaker
 * configuration. The stand-in's output devices are stereo: 2 speakers each. Hardware mixing is
 * never supported. Nothing is played.
 */
#include "engine.h"
#include <string.h>

#define MAX_CLONES       8
#define MAX_OUTPUTS      16
#define SPEAKERS_STEREO  2

typedef struct { int id, output, speaker; } clone_t;

static int     g_speaker[MAX_PLAYERS];
static clone_t g_clones[MAX_PLAYERS][MAX_CLONES];
static int     g_speakers_config[MAX_OUTPUTS];
static int     g_next_clone = 1;

int djCheckOutput(int16_t nOutput);   /* engine.c */

#define PLAYER_CALL(body) { pthread_mutex_lock(&g_lock); int r_ = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (r_ == ERR_NOERROR) { body; } pthread_mutex_unlock(&g_lock); return r_; }

int16_t djGetOutputSpeaker(int16_t nPlayer) PLAYER_CALL(r_ = g_speaker[nPlayer])
int16_t djChangeOutputSpeaker(int16_t nPlayer, int16_t nSpeaker) PLAYER_CALL(g_speaker[nPlayer] = nSpeaker)
int16_t djSwapSpeakersRearAndCenter(int16_t nPlayer) PLAYER_CALL((void)0)
int16_t djGetPlayerSpeakersCount(int16_t nPlayer) PLAYER_CALL(r_ = SPEAKERS_STEREO)
int16_t djEnableHwMixing(int16_t nPlayer, int bEnable) PLAYER_CALL((void)bEnable)
int djIsHwMixingSupported(int16_t nPlayer) { (void)nPlayer; return 0; }

int16_t djSwapOutputSpeakers(int16_t nPlayer, int16_t nPlayer2)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) && valid_player(nPlayer2) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) { int s = g_speaker[nPlayer]; g_speaker[nPlayer] = g_speaker[nPlayer2]; g_speaker[nPlayer2] = s; }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djGetOutputSpeakersCount(int16_t nOutput) { return djCheckOutput(nOutput) ? SPEAKERS_STEREO : ERR_INDEX_ARGUMENT; }
int16_t djGetOutputSpeakersConfig(int16_t nOutput) { return djCheckOutput(nOutput) ? (int16_t)g_speakers_config[nOutput] : ERR_INDEX_ARGUMENT; }
int16_t djForceSpeakersAssignment(int16_t nOutput) { return djCheckOutput(nOutput) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; }

int16_t djSetOutputSpeakersConfig(int16_t nOutput, int16_t nConfig)
{
    if (!djCheckOutput(nOutput)) return ERR_INDEX_ARGUMENT;
    g_speakers_config[nOutput] = nConfig;
    return ERR_NOERROR;
}

/* ---- clones ---- */

static clone_t *find_clone(int16_t nPlayer, int nUniqueId)
{
    for (int i = 0; i < MAX_CLONES; i++) if (nUniqueId > 0 && g_clones[nPlayer][i].id == nUniqueId) return &g_clones[nPlayer][i];
    return NULL;
}

int djStreamCloneAdd(int16_t nPlayer, int16_t nOutput)
{
    if (!djCheckOutput(nOutput)) return ERR_INDEX_ARGUMENT;
    PLAYER_CALL(clone_t *c = NULL; for (int i = 0; !c && i < MAX_CLONES; i++) if (!g_clones[nPlayer][i].id) c = &g_clones[nPlayer][i];
                if (!c) r_ = ERR_VALUE_OUT_OF_RANGE; else { c->id = r_ = g_next_clone++; c->output = nOutput; c->speaker = 0; })
}

int16_t djStreamCloneOutputDeviceSet(int16_t nPlayer, int nUniqueId, int16_t nOutput)
{
    if (!djCheckOutput(nOutput)) return ERR_INDEX_ARGUMENT;
    PLAYER_CALL(clone_t *c = find_clone(nPlayer, nUniqueId); if (!c) r_ = ERR_INDEX_ARGUMENT; else c->output = nOutput)
}

int16_t djStreamCloneOutputSpeakerSet(int16_t nPlayer, int nUniqueId, int16_t nSpeaker)
    PLAYER_CALL(clone_t *c = find_clone(nPlayer, nUniqueId); if (!c) r_ = ERR_INDEX_ARGUMENT; else c->speaker = nSpeaker)

int16_t djStreamCloneRemove(int16_t nPlayer, int nUniqueId)
    PLAYER_CALL(clone_t *c = find_clone(nPlayer, nUniqueId); if (!c) r_ = ERR_INDEX_ARGUMENT; else memset(c, 0, sizeof *c))
