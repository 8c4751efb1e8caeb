/*
 * Part of the stand-in for the native audio engine (see engine.h): the players' waveform displays.
 * Nothing is drawn; each player's settings (JalteBex.WAVEFORM_DISPLAY_DESC) are kept as given.
 */
#include "engine.h"

typedef struct
{
    int     colorBackground, colorLine;
    int16_t nResolution, nUpdateResolution, bUseHalfColorForPeaks, nZoomPerc;
} waveform_desc_t;

static waveform_desc_t g_waveforms[MAX_PLAYERS];

void djGetConfigWaveform(int16_t nPlayer, waveform_desc_t *config)
{
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer)) *config = g_waveforms[nPlayer];
    pthread_mutex_unlock(&g_lock);
}

int16_t djSetConfigWaveform(int16_t nPlayer, const waveform_desc_t *config)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) g_waveforms[nPlayer] = *config;
    pthread_mutex_unlock(&g_lock);
    return r;
}
