/*
 * Part of the stand-in for the native audio engine (see engine.h): what the engine tells of the
 * machine's sound hardware and Windows components besides the output devices of engine.c. The
 * stand-in output carries no sound through a buffer: its latency and minimum buffer length are
 * 0 ms, its unique id is "stand-in-output-<index>". Each output has a Windows mixer of its name
 * (its components: platform.c); DirectX 8, EAX and WMA are not available. The EAX settings that can be read back are kept all the same: the
 * effect and reverb of each output, the wet/dry mix of each player.
 */
#include "engine.h"
#include <stdio.h>
#include <string.h>

int djGetOutputsCount(void);

/* JalteBex.EAX_PARAMS_DESC */
typedef struct { int16_t nOutputIndex; int32_t nEffect; float fReverbVolume, fReverbDecayTime, fReverbDecayHFRatio; } eax_desc_t;

#define MAX_OUTPUTS 16

static eax_desc_t g_eax_output[MAX_OUTPUTS];
static float g_eax_wet_dry[MAX_PLAYERS];

static int valid_output(int nOutput) { return nOutput >= 0 && nOutput < djGetOutputsCount() && nOutput < MAX_OUTPUTS; }

void djEnableAutoEqualiz(int bEnable) { (void)bEnable; }   /* nothing is heard to equalize */

uint32_t djGetOutputUniqueIDDotNet(int16_t nOutput, wchar16 *pBuffer, int nLength)
{
    char id[32];
    if (!valid_output(nOutput)) return (uint32_t)ERR_INDEX_ARGUMENT;
    snprintf(id, sizeof id, "stand-in-output-%d", nOutput);
    utf8_to_w(id, pBuffer, nLength);
    return 0;
}

int16_t djGetOutputDeviceLatency(int16_t nOutput) { return valid_output(nOutput) ? 0 : ERR_INDEX_ARGUMENT; }
int16_t djGetOutputDeviceMinBufferLength(int16_t nOutput) { return valid_output(nOutput) ? 0 : ERR_INDEX_ARGUMENT; }

uint32_t djGetOutputDescDotNet(int16_t nOutput, wchar16 *pBuffer, int nLength);

int djGetMixersCount(void) { return djGetOutputsCount(); }
uint32_t djGetMixerDescDotNet(int16_t nMixer, wchar16 *pBuffer, int nLength) { return djGetOutputDescDotNet(nMixer, pBuffer, nLength); }

int djIsDX8Available(int nValue) { (void)nValue; return 0; }
int djIsWmaAvailable(void) { return 0; }
int djIsEaxAvailable(int16_t nPlayer) { (void)nPlayer; return 0; }
int djIsEaxAvailableOnOutput(int16_t nOutput) { (void)nOutput; return 0; }

int16_t djGetEAXEffectParameters(eax_desc_t *desc)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_output(desc->nOutputIndex) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) *desc = g_eax_output[desc->nOutputIndex];
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djSetEAXEffectParameters(const eax_desc_t *desc)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_output(desc->nOutputIndex) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) g_eax_output[desc->nOutputIndex] = *desc;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* A preset is an effect with no reverb settings of its own. */
int16_t djSetEAXEffectPresets(int16_t nOutput, int16_t nEffect)
{
    eax_desc_t desc = { nOutput, nEffect, 0, 0, 0 };
    return djSetEAXEffectParameters(&desc);
}

#define EAX_PLAYER_CALL(body) { pthread_mutex_lock(&g_lock); int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (r == ERR_NOERROR) { body; } pthread_mutex_unlock(&g_lock); return (int16_t)r; }

int16_t djSetEAXEffect(int16_t nPlayer, int16_t nEffect) EAX_PLAYER_CALL((void)nEffect)
int16_t djGetEAXEffectWetDryMix(int16_t nPlayer, float *fRatio) EAX_PLAYER_CALL(*fRatio = g_eax_wet_dry[nPlayer])
int16_t djSetEAXEffectWetDryMix(int16_t nPlayer, float fRatio) EAX_PLAYER_CALL(g_eax_wet_dry[nPlayer] = fRatio)
