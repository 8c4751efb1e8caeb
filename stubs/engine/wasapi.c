/*
 * Part of the engine stand-in (see engine.h): the WASAPI devices (WASAPIMan). There is no
 * audio. It reports a fixed small set of devices (two render devices, a loopback device
 * for each of them in the same order, and one capture device) and keeps what it is told
 * about each: started or not, its format, volume and mute, and which input device feeds
 * which player. The engine's own outputs have the driver type it was started with.
 */
#include <stdlib.h>
#include "engine.h"

int djCheckOutput(int16_t nOutput);          /* engine.c */

/* enumWasapiDeviceTypes */
#define WASAPI_RENDER    200
#define WASAPI_CAPTURE   201
#define WASAPI_LOOPBACK  202

/* enumErrorCodes: a device that is already started */
#define ERR_WASAPI_ALREADY_STARTED -101

typedef struct
{
    const char *name;
    int     started;
    int     frequency;
    int     channels;
    float   volume;
    int     mute;
} device_t;

static device_t g_render[] = { { "Speakers (stand-in render device)", 0, 48000, 2, 100, 0 },
                               { "Headphones (stand-in render device)", 0, 48000, 2, 100, 0 } };
static device_t g_loopback[] = { { "Speakers (stand-in render device)", 0, 48000, 2, 100, 0 },
                                 { "Headphones (stand-in render device)", 0, 48000, 2, 100, 0 } };
static device_t g_capture[] = { { "Microphone (stand-in capture device)", 0, 48000, 2, 100, 0 } };

static struct { int attached, type, index; } g_inputs[MAX_PLAYERS];
static int g_driver_type;

static int type_count(int nType)
{
    return nType == WASAPI_RENDER ? 2 : nType == WASAPI_LOOPBACK ? 2 : nType == WASAPI_CAPTURE ? 1 : -1;
}

/* The device, or NULL for an index or type that does not exist. Call under g_lock. */
static device_t *device(int nIndex, int nType)
{
    if (nIndex < 0 || nIndex >= type_count(nType)) return NULL;
    return nType == WASAPI_RENDER ? &g_render[nIndex] : nType == WASAPI_LOOPBACK ? &g_loopback[nIndex] : &g_capture[nIndex];
}

int16_t djInitDriverType(int16_t nDriverType)
{
    pthread_mutex_lock(&g_lock);
    g_driver_type = nDriverType;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The engine's own outputs use the driver type it was started with. */
int16_t djGetOutputDeviceDriverType(int16_t nOutputIndex)
{
    pthread_mutex_lock(&g_lock);
    int r = djCheckOutput(nOutputIndex) ? g_driver_type : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djWasapiDeviceGetCount(int16_t nDeviceType, int32_t *nCount)
{
    int n = type_count(nDeviceType);
    if (n < 0) return ERR_INDEX_ARGUMENT;
    *nCount = n;
    return ERR_NOERROR;
}

int16_t djWasapiDeviceCoreAudioIndexGet(int32_t nIndex, int16_t nType, int32_t *nIndexCoreAudio)
{
    if (!device(nIndex, nType)) return ERR_INDEX_ARGUMENT;
    *nIndexCoreAudio = nType == WASAPI_CAPTURE ? type_count(WASAPI_RENDER) + nIndex : nIndex;
    return ERR_NOERROR;
}

uint32_t djWasapiDeviceGetDescDotNet(int32_t nIndex, int16_t nType, wchar16 *pBuffer, int nLength)
{
    device_t *d = device(nIndex, nType);
    if (!d) return (uint32_t)ERR_INDEX_ARGUMENT;
    utf8_to_w(d->name, pBuffer, nLength);
    return ERR_NOERROR;
}

int32_t djWasapiDeviceIsFormatSupported(int32_t nIndex, int16_t nType, int32_t nFrequency, int16_t nChannels)
{
    return device(nIndex, nType) && nFrequency >= 8000 && nFrequency <= 192000 && nChannels >= 1 && nChannels <= 2;
}

/* Copies the device out under g_lock; ERR_INDEX_ARGUMENT for one that does not exist. */
static int device_read(int32_t nIndex, int16_t nType, device_t *out)
{
    pthread_mutex_lock(&g_lock);
    device_t *d = device(nIndex, nType);
    if (d) *out = *d;
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djWasapiDeviceSharedFormatGet(int32_t nIndex, int16_t nType, int32_t *nFrequency, int16_t *nChannels)
{
    device_t d;
    int r = device_read(nIndex, nType, &d);
    if (r == ERR_NOERROR) { *nFrequency = d.frequency; *nChannels = (int16_t)d.channels; }
    return (int16_t)r;
}

int16_t djWasapiDeviceLatencyGet(int32_t nIndex, int16_t nType, int32_t *nLatencyMs)
{
    if (!device(nIndex, nType)) return ERR_INDEX_ARGUMENT;
    *nLatencyMs = 10;
    return ERR_NOERROR;
}

int16_t djWasapiDeviceChannelsGet(int32_t nIndex, int16_t nType, int32_t *nChannels)
{
    device_t d;
    int r = device_read(nIndex, nType, &d);
    if (r == ERR_NOERROR) *nChannels = d.channels;
    return (int16_t)r;
}

int32_t djWasapiDeviceIsStarted(int32_t nIndex, int16_t nType)
{
    device_t d;
    return device_read(nIndex, nType, &d) == ERR_NOERROR && d.started;
}

int16_t djWasapiDeviceVolumeGet(int32_t nIndex, int16_t nType, int16_t nScaleType, float *fVolume)
{
    device_t d;
    int r = device_read(nIndex, nType, &d);
    (void)nScaleType;
    if (r == ERR_NOERROR) *fVolume = d.volume;
    return (int16_t)r;
}

int16_t djWasapiDeviceMuteGet(int32_t nIndex, int16_t nType, int32_t *bMute)
{
    device_t d;
    int r = device_read(nIndex, nType, &d);
    if (r == ERR_NOERROR) *bMute = d.mute;
    return (int16_t)r;
}

int16_t djWasapiDeviceVolumeSet(int32_t nIndex, int16_t nType, int16_t nScaleType, float fVolume)
{
    (void)nScaleType;
    pthread_mutex_lock(&g_lock);
    device_t *d = device(nIndex, nType);
    if (d) d->volume = fVolume;
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djWasapiDeviceMuteSet(int32_t nIndex, int16_t nType, int32_t bMute)
{
    pthread_mutex_lock(&g_lock);
    device_t *d = device(nIndex, nType);
    if (d) d->mute = bMute != 0;
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

/* Starts a device with the given format; 0 keeps the device's shared format. */
static int16_t start(int32_t nIndex, int16_t nType, int nFrequency, int nChannels)
{
    pthread_mutex_lock(&g_lock);
    device_t *d = device(nIndex, nType);
    int r = !d ? ERR_INDEX_ARGUMENT : d->started ? ERR_WASAPI_ALREADY_STARTED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        d->started = 1;
        if (nFrequency) d->frequency = nFrequency;
        if (nChannels) d->channels = nChannels;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djWasapiDeviceStartExclusive(int32_t nIndex, int16_t nType, int32_t nSampleRate, int16_t nChannels, int32_t nBufferLengthMs, int32_t nBufferUpdateTimeMs)
{
    (void)nBufferLengthMs; (void)nBufferUpdateTimeMs;
    if (!djWasapiDeviceIsFormatSupported(nIndex, nType, nSampleRate, nChannels)) return device(nIndex, nType) ? ERR_VALUE_OUT_OF_RANGE : ERR_INDEX_ARGUMENT;
    return start(nIndex, nType, nSampleRate, nChannels);
}

int16_t djWasapiDeviceStartShared(int32_t nIndex, int16_t nType, int16_t nChannelMode, int32_t nBufferLengthMs, int32_t nBufferUpdateTimeMs)
{
    (void)nChannelMode; (void)nBufferLengthMs; (void)nBufferUpdateTimeMs;
    return start(nIndex, nType, 0, 0);
}

int16_t djWasapiDeviceStop(int32_t nIndex, int16_t nType, int32_t bReset)
{
    (void)bReset;
    pthread_mutex_lock(&g_lock);
    device_t *d = device(nIndex, nType);
    if (d) d->started = 0;
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djWasapiInputDeviceAttachToPlayer(int16_t nPlayer, int32_t nIndex, int16_t nType)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) && nType != WASAPI_RENDER && device(nIndex, nType) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR)
    {
        g_inputs[nPlayer].attached = 1;
        g_inputs[nPlayer].type = nType;
        g_inputs[nPlayer].index = nIndex;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djWasapiInputDeviceIsAttachedToPlayer(int16_t nPlayer, int32_t *bAttached)
{
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    *bAttached = g_inputs[nPlayer].attached;
    return ERR_NOERROR;
}

int16_t djWasapiInputDeviceAttachedToPlayerTypeGet(int16_t nPlayer, int16_t *nType)
{
    if (!valid_player(nPlayer) || !g_inputs[nPlayer].attached) return ERR_INDEX_ARGUMENT;
    *nType = (int16_t)g_inputs[nPlayer].type;
    return ERR_NOERROR;
}

int16_t djWasapiInputDeviceAttachedToPlayerIndexGet(int16_t nPlayer, int32_t *nIndex)
{
    if (!valid_player(nPlayer) || !g_inputs[nPlayer].attached) return ERR_INDEX_ARGUMENT;
    *nIndex = g_inputs[nPlayer].index;
    return ERR_NOERROR;
}
