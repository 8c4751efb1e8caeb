/*
 * Part of the stand-in for the native audio engine (see engine.h): the ASIO devices (ASIOMan).
 * There is no audio and no driver. It reports a fixed small set of ASIO devices, each with its
 * output and input channels and supported sample rates, numbered as outputs after the engine's
 * own outputs, and keeps what it is told: started or not with its rate, channel mode and first
 * output channel, master and channel volumes, mono to stereo, the input channels attached to a
 * player, each player's output channel and the listening to a device's input.
 */
#include "engine.h"
#include <stdio.h>

#define ERR_ASIO_DEVICE_NOT_STARTED -225
#define MAX_CHANNELS                  8
#define DIRECT_PLAYERS             3000   /* the first direct output player */

typedef struct
{
    const char *name, *driver;
    int  outputs, inputs;
    int  started, rate, channel_mode, output_first, mono_to_stereo;
    float master[2], volume[2][MAX_CHANNELS];           /* [0] outputs, [1] inputs */
    int  listening, listen_paused;
} asio_device_t;

static asio_device_t g_devices[] =
{
    { "Stand-in ASIO device (4 outputs, 2 inputs)", "/usr/lib/asio/stand-in-4x2.so", 4, 2 },
    { "Stand-in ASIO device (2 outputs, 2 inputs)", "/usr/lib/asio/stand-in-2x2.so", 2, 2 },
};
#define DEVICES ((int)(sizeof g_devices / sizeof g_devices[0]))
static const int g_rates[] = { 44100, 48000, 96000 };
#define RATES ((int)(sizeof g_rates / sizeof g_rates[0]))

int djGetOutputsCount(void);                 /* engine.c */

static int g_output_channel[MAX_PLAYERS];
static struct { int attached, device, first, total; } g_inputs[MAX_PLAYERS];

static void __attribute__((constructor)) asio_init(void)
{
    for (int d = 0; d < DEVICES; d++)
    {
        g_devices[d].rate = 48000;
        g_devices[d].master[0] = g_devices[d].master[1] = 100;
        for (int c = 0; c < MAX_CHANNELS; c++) g_devices[d].volume[0][c] = g_devices[d].volume[1][c] = 100;
    }
}

/* The device, or NULL for an index that does not exist. */
static asio_device_t *device(int nIndex) { return nIndex >= 0 && nIndex < DEVICES ? &g_devices[nIndex] : NULL; }
static int channels(const asio_device_t *d, int bInput) { return bInput ? d->inputs : d->outputs; }

int16_t djAsioDeviceGetCount(void) { return DEVICES; }
int16_t djAsioControlPanelDisplay(int nDevice) { return device(nDevice) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; }

int16_t djAsioDeviceGetChannelsCount(int nDevice, int32_t bInput)
{
    asio_device_t *d = device(nDevice);
    return d ? (int16_t)channels(d, bInput) : ERR_INDEX_ARGUMENT;
}

/* The device's name (0) or driver (1) to the buffer. */
static uint32_t device_text(int nDevice, int which, wchar16 *pBuffer, int nLength)
{
    if (!device(nDevice)) return (uint32_t)ERR_INDEX_ARGUMENT;
    utf8_to_w(which ? g_devices[nDevice].driver : g_devices[nDevice].name, pBuffer, nLength);
    return ERR_NOERROR;
}

uint32_t djAsioDeviceGetDescDotNet(int nDevice, wchar16 *pBuffer, int nLength) { return device_text(nDevice, 0, pBuffer, nLength); }
uint32_t djAsioDeviceGetDriverPathnameDotNet(int nDevice, wchar16 *pBuffer, int nLength) { return device_text(nDevice, 1, pBuffer, nLength); }

uint32_t djAsioDeviceGetChannelDescDotNet(int nDevice, int16_t nChannel, int32_t bInput, wchar16 *pBuffer, int nLength)
{
    asio_device_t *d = device(nDevice);
    if (!d) return (uint32_t)ERR_INDEX_ARGUMENT;
    if (nChannel < 0 || nChannel >= channels(d, bInput)) return (uint32_t)ERR_VALUE_OUT_OF_RANGE;
    char s[32];
    snprintf(s, sizeof s, "%s %d", bInput ? "Input" : "Output", nChannel + 1);
    utf8_to_w(s, pBuffer, nLength);
    return ERR_NOERROR;
}

int16_t djAsioDeviceGetOutputIndex(int nDevice) { return device(nDevice) ? (int16_t)(djGetOutputsCount() + nDevice) : ERR_INDEX_ARGUMENT; }

int16_t djAsioDeviceGetIndexFromOutput(int16_t nOutput)
{
    int d = nOutput - djGetOutputsCount();
    return device(d) ? (int16_t)d : ERR_INDEX_ARGUMENT;
}

/* The latency of a buffer of 256 input frames or 512 output frames at the device's rate. */
int djAsioDeviceLatencyGet(int nDevice, int32_t bInput)
{
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = device(nDevice);
    int r = d ? (bInput ? 256 : 512) * 1000 / d->rate : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int32_t djAsioDeviceIsStarted(int nDevice)
{
    pthread_mutex_lock(&g_lock);
    int r = device(nDevice) && g_devices[nDevice].started;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djAsioDeviceSampleRateSupportedCountGet(int nDevice, int32_t *nCount)
{
    if (!device(nDevice)) return ERR_INDEX_ARGUMENT;
    *nCount = RATES;
    return ERR_NOERROR;
}

int16_t djAsioDeviceSampleRateSupportedGet(int nDevice, int nRateIndex, int32_t *nRate)
{
    if (!device(nDevice)) return ERR_INDEX_ARGUMENT;
    if (nRateIndex < 0 || nRateIndex >= RATES) return ERR_VALUE_OUT_OF_RANGE;
    *nRate = g_rates[nRateIndex];
    return ERR_NOERROR;
}

int16_t djAsioDeviceSampleRateCurrentGet(int nDevice, int32_t *nRate)
{
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = device(nDevice);
    if (d) *nRate = d->rate;
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

/* Volumes: the whole device's (nChannel -1) or one channel's, on its outputs or inputs. */
static int16_t volume(int nDevice, int nChannel, int32_t bInput, float *fGet, const float *fSet)
{
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = device(nDevice);
    int r = !d ? ERR_INDEX_ARGUMENT : nChannel < -1 || nChannel >= channels(d, bInput) ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        float *v = nChannel < 0 ? &d->master[bInput != 0] : &d->volume[bInput != 0][nChannel];
        if (fSet) *v = *fSet; else *fGet = *v;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djAsioDeviceVolumeGet(int nDevice, int16_t nChannel, int32_t bInput, int16_t nScale, float *fVolume) { (void)nScale; return volume(nDevice, nChannel, bInput, fVolume, NULL); }
int16_t djAsioDeviceVolumeSet(int nDevice, int16_t nChannel, int32_t bInput, float fVolume, int16_t nScale) { (void)nScale; return volume(nDevice, nChannel, bInput, NULL, &fVolume); }

int16_t djAsioDeviceMonoToStereoSet(int nDevice, int32_t bMonoToStereo)
{
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = device(nDevice);
    if (d) d->mono_to_stereo = bMonoToStereo != 0;
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

/* A rate of 0 keeps the device's current rate. */
int16_t djAsioDeviceStart(int nDevice, int nRate, int16_t nChannelMode, int16_t nOutputFirst)
{
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = device(nDevice);
    int r = d ? ERR_VALUE_OUT_OF_RANGE : ERR_INDEX_ARGUMENT;
    for (int i = 0; d && i < RATES; i++)
        if (nRate == 0 || nRate == g_rates[i]) r = ERR_NOERROR;
    if (r == ERR_NOERROR && (nOutputFirst < 0 || nOutputFirst >= d->outputs)) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR)
    {
        if (nRate) d->rate = nRate;
        d->channel_mode = nChannelMode;
        d->output_first = nOutputFirst;
        d->started = 1;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* Stopping a device ends its listening and detaches its input channels from the players. */
int16_t djAsioDeviceStop(int nDevice)
{
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = device(nDevice);
    int r = !d ? ERR_INDEX_ARGUMENT : !d->started ? ERR_ASIO_DEVICE_NOT_STARTED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        d->started = d->listening = 0;
        for (int i = 0; i < MAX_PLAYERS; i++)
            if (g_inputs[i].device == nDevice) g_inputs[i].attached = 0;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* The device if it is started, else NULL with the error in *r. Call under g_lock. */
static asio_device_t *started(int nDevice, int *r)
{
    asio_device_t *d = device(nDevice);
    *r = !d ? ERR_INDEX_ARGUMENT : !d->started ? ERR_ASIO_DEVICE_NOT_STARTED : ERR_NOERROR;
    return *r == ERR_NOERROR ? d : NULL;
}

int16_t djAsioAttachInputChannelToPlayer(int16_t nPlayer, int nDevice, int16_t nFirst, int16_t nTotal)
{
    int r;
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = started(nDevice, &r);
    if (r == ERR_NOERROR && !valid_player(nPlayer)) r = ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR && (nFirst < 0 || nTotal < 1 || nFirst + nTotal > d->inputs)) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR)
    {
        g_inputs[nPlayer].attached = 1;
        g_inputs[nPlayer].device = nDevice;
        g_inputs[nPlayer].first = nFirst;
        g_inputs[nPlayer].total = nTotal;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djAsioPlayerOutputChannelGet(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? g_output_channel[nPlayer] : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djAsioPlayerOutputChannelSet(int16_t nPlayer, int16_t nChannel)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : nChannel < 0 || nChannel >= MAX_CHANNELS ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR) g_output_channel[nPlayer] = nChannel;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* The input is heard through a direct output player of the device's own, 3000 + its index. */
int16_t djAsioDeviceListenInputStart(int nDevice, int nInputFirst, int nOutputFirst, int nTotal)
{
    int r;
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = started(nDevice, &r);
    if (r == ERR_NOERROR && (nTotal < 1 || nInputFirst < 0 || nInputFirst + nTotal > d->inputs ||
                             nOutputFirst < 0 || nOutputFirst + nTotal > d->outputs)) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR)
    {
        d->listening = 1;
        d->listen_paused = 0;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* Pauses (1) or resumes (0) a device's listening, or reads its player (-1). */
static int16_t listen(int nDevice, int paused, int16_t *nPlayer)
{
    int r;
    pthread_mutex_lock(&g_lock);
    asio_device_t *d = started(nDevice, &r);
    if (r == ERR_NOERROR && !d->listening) r = ERR_ASIO_DEVICE_NOT_STARTED;
    if (r == ERR_NOERROR && paused >= 0) d->listen_paused = paused;
    if (r == ERR_NOERROR && nPlayer) *nPlayer = (int16_t)(DIRECT_PLAYERS + nDevice);
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djAsioDeviceListenInputPause(int nDevice) { return listen(nDevice, 1, NULL); }
int16_t djAsioDeviceListenInputResume(int nDevice) { return listen(nDevice, 0, NULL); }
int16_t djAsioDeviceListenInputPlayerGet(int nDevice, int16_t *nPlayer) { return listen(nDevice, -1, nPlayer); }
