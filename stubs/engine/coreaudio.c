/*
 * Part of the stand-in for the native audio engine (see engine.h): the Windows Core Audio
 * endpoints. A fixed small set of render and capture devices with their state, master volume
 * (0..100, read back as set), mute, jacks and sub-parts is kept here; nothing reaches real
 * hardware. The index-based calls use the list built by the last djvEnum. A device's peak meter
 * reads what goes through it: render device 0, the engine's output, hears the engine's playing
 * players; the capture devices hear the WAV file named by ADJ_CAPTURE_WAV, looped (silence when
 * unset). The sound control panel is not shown. Each device has a form factor (its type), a GUID
 * made from its place in the set, and channels whose levels are kept; the sub-parts' ids are their
 * indexes. This application's audio session has a volume and a mute, heard on the engine's output.
 */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { RENDER, CAPTURE, FLOWS };
enum { ROLES = 3, MAX_PARTS = 2, MAX_JACKS = 4 };
enum { STATE_ACTIVE = 1, STATE_DISABLED = 2, STATE_NOTPRESENT = 4, STATE_UNPLUGGED = 8 };
enum { SCALE_DECIBELS = 500 };                  /* enumVolumeScales.DECIBELS; others are linear */
enum { EV_DEFAULT_CHANGED = 501, EV_VUMETER = 505 };   /* enumCoreAudioEvents */

#define MIN_DB   -65.25f
#define STEP_DB    0.03125f

typedef void (*coreaudio_cb_t)(int nEvent, int nData1, int nData2, int nData3);

/* KSJACK_DESCRIPTION_DLL; colors as 0x00BBGGRR */
typedef struct { int32_t ChannelMapping, Color, ConnectionType, GeoLocation, GenLocation, PortConnection, IsConnected; } jack_t;

typedef struct { const char *name; int channels, has_mute, mute; float level[2]; } part_t;

typedef struct
{
    const char *name;
    int         flow, state, mute, njacks, nparts;
    float       volume;
    jack_t      jacks[MAX_JACKS];
    part_t      parts[MAX_PARTS];
    float       peak[2];                        /* last peaks posted */
} device_t;

/* ConnectionType 1 = 3.5 mm, 6 = other digital; GeoLocation 1 = rear, 2 = front, 0xB = HDMI;
   PortConnection 0 = jack, 1 = integrated device. */
static device_t g_devices[] =
{
    { "Speakers (Stand-in Audio)", RENDER, STATE_ACTIVE, 0, 4, 2, 75,
      { { 3, 0x00FF00, 1, 1, 0, 0, 1 }, { 12, 0x000000, 1, 1, 0, 0, 1 }, { 48, 0x0080FF, 1, 1, 0, 0, 1 }, { 192, 0x808080, 1, 1, 0, 0, 0 } },
      { { "Master Volume", 2, 1, 0, { 75, 75 } }, { "Front Speakers", 2, 0, 0, { 100, 100 } } } },
    { "Headphones (Stand-in Audio)", RENDER, STATE_UNPLUGGED, 0, 1, 0, 50,
      { { 3, 0x00FF00, 1, 2, 0, 0, 0 } } },
    { "Digital Output (Stand-in HDMI)", RENDER, STATE_DISABLED, 0, 1, 0, 100,
      { { 3, 0x000000, 6, 0xB, 0, 0, 0 } } },
    { "USB Speakers (Stand-in USB)", RENDER, STATE_NOTPRESENT, 0, 0, 0, 100 },
    { "Microphone (Stand-in Audio)", CAPTURE, STATE_ACTIVE, 0, 1, 2, 60,
      { { 1, 0xC080FF, 1, 2, 0, 0, 1 } },
      { { "Microphone", 1, 1, 0, { 60 } }, { "Microphone Boost", 2, 0, 0, { 50, 50 } } } },
    { "Line In (Stand-in Audio)", CAPTURE, STATE_ACTIVE, 0, 1, 1, 80,
      { { 3, 0xFF0000, 1, 1, 0, 0, 1 } },
      { { "Line Volume", 2, 1, 0, { 80, 80 } } } },
};
#define NDEVICES ((int)(sizeof g_devices / sizeof g_devices[0]))

/* Each device's type (Windows EndpointFormFactor: 1 speakers, 2 line level, 3 headphones,
   4 microphone, 9 digital display) and channels, in g_devices' order; channel levels start at 100. */
static const int g_form[NDEVICES][2] = { { 1, 2 }, { 3, 2 }, { 9, 2 }, { 1, 2 }, { 4, 1 }, { 2, 2 } };
static float g_chan[NDEVICES][2];
static float g_session_volume = 100;
static int g_session_mute;

static int g_list[FLOWS][NDEVICES], g_count[FLOWS];    /* listed device -> g_devices index */
static int g_default[FLOWS][ROLES];                    /* g_devices index per flow and role */
static coreaudio_cb_t g_cb;
static int g_vu_on;

static void vu_tick(void);

static void enum_devices(int mask)
{
    g_count[RENDER] = g_count[CAPTURE] = 0;
    for (int i = 0; i < NDEVICES; i++)
        if (g_devices[i].state & mask)
            g_list[g_devices[i].flow][g_count[g_devices[i].flow]++] = i;
}

static void __attribute__((constructor)) coreaudio_init(void)
{
    enum_devices(STATE_ACTIVE);
    for (int f = 0; f < FLOWS; f++)
        for (int r = 0; r < ROLES; r++)
            g_default[f][r] = g_list[f][0];
    for (int i = 0; i < NDEVICES; i++) g_chan[i][0] = g_chan[i][1] = 100;
    add_tick_hook(vu_tick);
}

/* The listed device, or NULL for a bad flow or index. Call under g_lock. */
static device_t *device(int nDataFlow, int nDeviceIndex)
{
    if (nDataFlow < 0 || nDataFlow >= FLOWS || nDeviceIndex < 0 || nDeviceIndex >= g_count[nDataFlow]) return NULL;
    return &g_devices[g_list[nDataFlow][nDeviceIndex]];
}

static part_t *part(int nDataFlow, int nDeviceIndex, int nPartIndex)
{
    device_t *d = device(nDataFlow, nDeviceIndex);
    return d && nPartIndex >= 0 && nPartIndex < d->nparts ? &d->parts[nPartIndex] : NULL;
}

/* A level 0..100 in the scale asked for, and back: decibels or linear. */
static float to_scale(float level, int scale)
{
    if (scale != SCALE_DECIBELS) return level;
    return level <= 0 ? MIN_DB : fmaxf(MIN_DB, 20 * log10f(level / 100));
}

static int from_scale(float value, int scale, float *level)
{
    if (scale == SCALE_DECIBELS) value = value <= MIN_DB ? 0 : 100 * powf(10, value / 20);
    if (value < 0 || value > 100.001f) return ERR_VALUE_OUT_OF_RANGE;
    *level = fminf(value, 100);
    return ERR_NOERROR;
}

/* Runs body with d set to the listed device, under the lock; a bad index answers an error. */
#define DEVICE_CALL(flow, index, body) \
    pthread_mutex_lock(&g_lock); \
    device_t *d = device(flow, index); \
    int r = d ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (d) { body; } \
    pthread_mutex_unlock(&g_lock); \
    return (int16_t)r;

#define PART_CALL(flow, index, npart, body) \
    pthread_mutex_lock(&g_lock); \
    part_t *p = part(flow, index, npart); \
    int r = p ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (p) { body; } \
    pthread_mutex_unlock(&g_lock); \
    return (int16_t)r;

/* ---- devices ---- */

int16_t djvEnum(int16_t nStateMask)
{
    pthread_mutex_lock(&g_lock);
    enum_devices(nStateMask);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djvCountGet(int16_t nDataFlow, int16_t *nCount)
{
    if (nDataFlow < 0 || nDataFlow >= FLOWS) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    *nCount = (int16_t)g_count[nDataFlow];
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djvDescGetDotNet(int16_t nDataFlow, int nDeviceIndex, int16_t nTypeOfName, wchar16 *pBuffer, uint32_t lenBuffer)
{
    (void)nTypeOfName;
    DEVICE_CALL(nDataFlow, nDeviceIndex, utf8_to_w(d->name, pBuffer, (int)lenBuffer))
}

int16_t djvStatusGet(int16_t nDataFlow, int nDeviceIndex, int32_t *nStatus) { DEVICE_CALL(nDataFlow, nDeviceIndex, *nStatus = d->state) }
int16_t djvMuteGet(int16_t nDataFlow, int nDeviceIndex, int32_t *bMute) { DEVICE_CALL(nDataFlow, nDeviceIndex, *bMute = d->mute) }
int16_t djvMuteSet(int16_t nDataFlow, int nDeviceIndex, int32_t bMute) { DEVICE_CALL(nDataFlow, nDeviceIndex, d->mute = bMute != 0) }

int16_t djvMasterVolumeGet(int16_t nDataFlow, int nDeviceIndex, int16_t nScaleType, float *fLevel, float *fMinDB, float *fMaxDB, float *fStepDB)
{
    DEVICE_CALL(nDataFlow, nDeviceIndex, *fLevel = to_scale(d->volume, nScaleType); *fMinDB = MIN_DB; *fMaxDB = 0; *fStepDB = STEP_DB)
}

int16_t djvMasterVolumeSet(int16_t nDataFlow, int nDeviceIndex, int16_t nScaleType, float fLevel)
{
    DEVICE_CALL(nDataFlow, nDeviceIndex, r = from_scale(fLevel, nScaleType, &d->volume))
}

int16_t djvJackCountGet(int16_t nDataFlow, int nDeviceIndex, int16_t *nCount) { DEVICE_CALL(nDataFlow, nDeviceIndex, *nCount = (int16_t)d->njacks) }

int16_t djvJackDescriptorGet(int16_t nDataFlow, int nDeviceIndex, int16_t nJackIndex, jack_t *desc)
{
    DEVICE_CALL(nDataFlow, nDeviceIndex, if (nJackIndex < 0 || nJackIndex >= d->njacks) r = ERR_INDEX_ARGUMENT; else *desc = d->jacks[nJackIndex])
}

int16_t djvTypeGet(int16_t nDataFlow, int16_t nDeviceIndex, int32_t *nType) { DEVICE_CALL(nDataFlow, nDeviceIndex, *nType = g_form[d - g_devices][0]) }

int16_t djvGuidGetDotNet(int16_t nDataFlow, int nDeviceIndex, wchar16 *pBuffer, uint32_t lenBuffer)
{
    char guid[64];
    DEVICE_CALL(nDataFlow, nDeviceIndex,
        snprintf(guid, sizeof guid, "{5D1A0000-0000-4000-8000-%012X}", (unsigned)(d - g_devices + 1));
        utf8_to_w(guid, pBuffer, (int)lenBuffer))
}

int16_t djvChannelCountGet(int16_t nDataFlow, int nDeviceIndex, int16_t *nCount) { DEVICE_CALL(nDataFlow, nDeviceIndex, *nCount = (int16_t)g_form[d - g_devices][1]) }

int16_t djvChannelVolumeGet(int16_t nDataFlow, int nDeviceIndex, int16_t nChannel, int16_t nScaleType, float *fLevel)
{
    DEVICE_CALL(nDataFlow, nDeviceIndex,
        if (nChannel < 0 || nChannel >= g_form[d - g_devices][1]) r = ERR_INDEX_ARGUMENT;
        else *fLevel = to_scale(g_chan[d - g_devices][nChannel], nScaleType))
}

int16_t djvChannelVolumeSet(int16_t nDataFlow, int nDeviceIndex, int16_t nChannel, int16_t nScaleType, float fLevel)
{
    DEVICE_CALL(nDataFlow, nDeviceIndex,
        if (nChannel < 0 || nChannel >= g_form[d - g_devices][1]) r = ERR_INDEX_ARGUMENT;
        else r = from_scale(fLevel, nScaleType, &g_chan[d - g_devices][nChannel]))
}

/* The device list is let go: the index-based calls find no device until the next djvEnum. */
void djvFree(void)
{
    pthread_mutex_lock(&g_lock);
    g_count[RENDER] = g_count[CAPTURE] = 0;
    pthread_mutex_unlock(&g_lock);
}

int16_t djvDisplaySoundApplet(const wchar16 *strOptionalParams)
{
    (void)strOptionalParams;
    return ERR_NOERROR;
}

/* ---- defaults ---- */

int16_t djvDefaultGet(int16_t nDataFlow, int16_t nRole, int32_t *nDeviceIndex)
{
    if (nDataFlow < 0 || nDataFlow >= FLOWS || nRole < 0 || nRole >= ROLES) return ERR_INDEX_ARGUMENT;
    int r = ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < g_count[nDataFlow]; i++)
        if (g_list[nDataFlow][i] == g_default[nDataFlow][nRole]) { *nDeviceIndex = i; r = ERR_NOERROR; }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

typedef struct { int event, data1, data2, data3; } ca_event_t;

static void run_event(void *arg)
{
    ca_event_t *e = arg;
    pthread_mutex_lock(&g_lock);
    coreaudio_cb_t fn = g_cb;
    pthread_mutex_unlock(&g_lock);
    if (fn) fn(e->event, e->data1, e->data2, e->data3);
    free(e);
}

static void post_event(int nEvent, int nData1, int nData2, int nData3)
{
    ca_event_t *e = malloc(sizeof *e);
    e->event = nEvent; e->data1 = nData1; e->data2 = nData2; e->data3 = nData3;
    post_task(run_event, e);
}

/* A role whose default changes raises the event: device index, flow, role. */
int16_t djvDefaultSet(int16_t nDataFlow, int16_t nRole, int nDeviceIndex)
{
    if (nRole < 0 || nRole >= ROLES) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    device_t *d = device(nDataFlow, nDeviceIndex);
    int changed = d && g_default[nDataFlow][nRole] != d - g_devices;
    if (d) g_default[nDataFlow][nRole] = (int)(d - g_devices);
    pthread_mutex_unlock(&g_lock);
    if (changed) post_event(EV_DEFAULT_CHANGED, nDeviceIndex, nDataFlow, nRole);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

/* ---- sub-parts: channel -1 is the part's level (its loudest channel); setting it sets every
   channel, and -2 scales the channels so that the loudest one gets the level ---- */

int16_t djvPartsCountGet(int16_t nDataFlow, int nDeviceIndex, int32_t *nCount) { DEVICE_CALL(nDataFlow, nDeviceIndex, *nCount = d->nparts) }

int16_t djvPartsNameGetDotNet(int16_t nDataFlow, int nDeviceIndex, int nPartIndex, wchar16 *pBuffer, uint32_t lenBuffer)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartIndex, utf8_to_w(p->name, pBuffer, (int)lenBuffer))
}

int16_t djvPartsChannelsCountGet(int16_t nDataFlow, int nDeviceIndex, int nPartIndex, int32_t *nCount) { PART_CALL(nDataFlow, nDeviceIndex, nPartIndex, *nCount = p->channels) }

int16_t djvPartsMuteGet(int16_t nDataFlow, int nDeviceIndex, int nPartIndex, int32_t *bHasMute, int32_t *bMute)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartIndex, *bHasMute = p->has_mute; *bMute = p->mute)
}

int16_t djvPartsMuteSet(int16_t nDataFlow, int nDeviceIndex, int nPartIndex, int32_t bMute)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartIndex, if (!p->has_mute) r = ERR_INDEX_ARGUMENT; else p->mute = bMute != 0)
}

static float part_level(const part_t *p)
{
    return p->channels > 1 ? fmaxf(p->level[0], p->level[1]) : p->level[0];
}

int16_t djvPartsVolumeGet(int16_t nDataFlow, int nDeviceIndex, int nPartIndex, int16_t nScaleUnit, int nChannel, float *fVolume)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartIndex,
        if (nChannel < -1 || nChannel >= p->channels) r = ERR_INDEX_ARGUMENT;
        else *fVolume = to_scale(nChannel == -1 ? part_level(p) : p->level[nChannel], nScaleUnit))
}

int16_t djvPartsVolumeSet(int16_t nDataFlow, int nDeviceIndex, int nPartIndex, int16_t nScaleUnit, int nChannel, float fVolume)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartIndex,
        float level = 0;
        if (nChannel < -2 || nChannel >= p->channels) r = ERR_INDEX_ARGUMENT;
        else r = from_scale(fVolume, nScaleUnit, &level);
        if (r == ERR_NOERROR)
        {
            float loudest = part_level(p);
            for (int c = 0; c < p->channels; c++)
                if (nChannel == c || nChannel == -1) p->level[c] = level;
                else if (nChannel == -2) p->level[c] = loudest > 0 ? p->level[c] * level / loudest : level;
        })
}

int16_t djvPartsVolumeRangeGet(int16_t nDataFlow, int nDeviceIndex, int nPartIndex, float *fMinDB, float *fMaxDB, float *fStepDB)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartIndex, *fMinDB = MIN_DB; *fMaxDB = 0; *fStepDB = STEP_DB)
}

/* A part by its id (its index), levels in decibels. */
int16_t djvPartIdChannelCountGet(int16_t nDataFlow, int nDeviceIndex, int16_t nPartId, int16_t *nCount)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartId, *nCount = (int16_t)p->channels)
}

int16_t djvPartIdChannelVolumeGet(int16_t nDataFlow, int nDeviceIndex, int16_t nPartId, int16_t nChannel, float *fLevelDB, float *fMinDB, float *fMaxDB, float *fStepDB)
{
    int16_t r = djvPartsVolumeGet(nDataFlow, nDeviceIndex, nPartId, SCALE_DECIBELS, nChannel, fLevelDB);
    return r != ERR_NOERROR ? r : djvPartsVolumeRangeGet(nDataFlow, nDeviceIndex, nPartId, fMinDB, fMaxDB, fStepDB);
}

int16_t djvPartIdChannelVolumeSet(int16_t nDataFlow, int nDeviceIndex, int16_t nPartId, int16_t nChannel, float fLevelDB)
{
    return djvPartsVolumeSet(nDataFlow, nDeviceIndex, nPartId, SCALE_DECIBELS, nChannel, fLevelDB);
}

int16_t djvPartIdMuteGet(int16_t nDataFlow, int nDeviceIndex, int16_t nPartId, int32_t *bMute)
{
    PART_CALL(nDataFlow, nDeviceIndex, nPartId, if (!p->has_mute) r = ERR_INDEX_ARGUMENT; else *bMute = p->mute)
}

int16_t djvPartIdMuteSet(int16_t nDataFlow, int nDeviceIndex, int16_t nPartId, int32_t bMute)
{
    return djvPartsMuteSet(nDataFlow, nDeviceIndex, nPartId, bMute);
}

/* ---- this application's audio session: a volume 0..100 and a mute ---- */

/* Reads or (set) writes the session's volume, when fLevel is given, else its mute. */
static int16_t session_value(float *fLevel, int32_t *bMute, int set)
{
    int r = ERR_NOERROR;
    pthread_mutex_lock(&g_lock);
    if (fLevel && set) r = from_scale(*fLevel, 0, &g_session_volume);
    else if (fLevel) *fLevel = g_session_volume;
    else if (set) g_session_mute = *bMute != 0;
    else *bMute = g_session_mute;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djvGetSessionVolume(int16_t nDeviceIndex, float *fLevel) { (void)nDeviceIndex; return session_value(fLevel, NULL, 0); }
int16_t djvSetSessionVolume(int16_t nDeviceIndex, float fLevel) { (void)nDeviceIndex; return session_value(&fLevel, NULL, 1); }
int16_t djvGetSessionMute(int16_t nDeviceIndex, int32_t *bMute) { (void)nDeviceIndex; return session_value(NULL, bMute, 0); }
int16_t djvSetSessionMute(int16_t nDeviceIndex, int32_t bMute) { (void)nDeviceIndex; return session_value(NULL, &bMute, 1); }

/* ---- events and peak meters ---- */

int16_t djCallbackForCoreAudioEventsSet(coreaudio_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    g_cb = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djvVuMeterEnableNotifications(int32_t bEnable)
{
    pthread_mutex_lock(&g_lock);
    g_vu_on = bEnable != 0;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The engine object is gone: its callback is no longer called. */
void coreaudio_exit(void)
{
    pthread_mutex_lock(&g_lock);
    g_cb = NULL;
    g_vu_on = 0;
    pthread_mutex_unlock(&g_lock);
}

/* Peaks 0..100 of what the device hears now, after its volume and mute (and, on the engine's
   output, the session's). Call under g_lock. */
static void heard(const device_t *d, float level[2])
{
    int peak[2] = { 0, 0 };
    level[0] = level[1] = 0;
    if (d->state != STATE_ACTIVE || d->mute) return;
    if (d == &g_devices[0])
    {
        for (int i = 0; i < MAX_PLAYERS; i++)
        {
            player_t *p = &g_players[i];
            int pk[2];
            if (!p->allocated || p->output != 0 || p->status != STATUS_PLAYING) continue;
            wav_peaks(p, player_pos(p), pk);
            for (int c = 0; c < 2; c++) if (pk[c] > peak[c]) peak[c] = pk[c];
        }
        for (int c = 0; c < 2; c++) peak[c] = g_session_mute ? 0 : (int)(peak[c] * g_session_volume / 100);
    }
    else if (d->flow == CAPTURE && getenv("ADJ_CAPTURE_WAV"))
    {
        static player_t input;
        if (strcmp(input.path, getenv("ADJ_CAPTURE_WAV")))
        {
            memset(&input, 0, sizeof input);
            strncpy(input.path, getenv("ADJ_CAPTURE_WAV"), sizeof input.path - 1);
            if (wav_read_header(input.path, &input)) input.duration_ms = 0;
        }
        if (input.duration_ms > 0) wav_peaks(&input, fmod(now_ms(), input.duration_ms), peak);
    }
    for (int c = 0; c < 2; c++)
        level[c] = peak[c] * 100.0f / 32767 * d->volume / 100;
}

int16_t djvVuMeterChannelPeakValueGet(int16_t nDataFlow, int nDeviceIndex, int16_t nChannel, float *fPeak)
{
    DEVICE_CALL(nDataFlow, nDeviceIndex,
        if (nChannel < 0 || nChannel > 1) r = ERR_INDEX_ARGUMENT;
        else
        {
            float level[2];
            heard(d, level);
            *fPeak = level[nChannel];
        })
}

int16_t djvVuMeterMasterPeakValueGet(int16_t nDataFlow, int nDeviceIndex, float *fPeak)
{
    DEVICE_CALL(nDataFlow, nDeviceIndex,
        float level[2];
        heard(d, level);
        *fPeak = fmaxf(level[0], level[1]))
}

/* While notifications are on, each listed device whose peaks changed raises the event. */
static void vu_tick(void)
{
    int changed[FLOWS][NDEVICES], n[FLOWS] = { 0, 0 };
    pthread_mutex_lock(&g_lock);
    for (int f = 0; f < FLOWS && g_vu_on && g_cb; f++)
        for (int i = 0; i < g_count[f]; i++)
        {
            device_t *d = &g_devices[g_list[f][i]];
            float level[2];
            heard(d, level);
            if (level[0] == d->peak[0] && level[1] == d->peak[1]) continue;
            d->peak[0] = level[0];
            d->peak[1] = level[1];
            changed[f][n[f]++] = i;
        }
    pthread_mutex_unlock(&g_lock);
    for (int f = 0; f < FLOWS; f++)
        for (int i = 0; i < n[f]; i++)
            post_event(EV_VUMETER, changed[f][i], f, 0);
}
