/*
 * Part of the stand-in for the native audio engine (see engine.h): what a loaded sound tells of
 * itself. The playback time is the position counted in the time it took at the player's speed;
 * positions and durations are given as text. The peak levels are those of the WAV samples
 * before the position (the peak or the RMS, per channel or both together), scaled as the
 * pre-amplifier scales the VU levels. The RIFF chunks of the file give numbers and bytes. The
 * volume slide of seeks is checked and not heard.
 */
#include "engine.h"
#include <math.h>
#include <stdlib.h>
#include <string.h>

/* enumVolumeScales (and VOLUME_SCALE_DECIBELS) */
#define VOLUME_SCALE_LINEAR      0
#define VOLUME_SCALE_PERCENTAGE  1

int djGetFormattedTimeFloat(double fTimeInMs, wchar16 *pBuffer, int nLength, int bShowHour, int bShowMs,
                            const wchar16 *strHourSeparator, const wchar16 *strMsSeparator, int16_t nNumberOfMsDigits);  /* engine.c */

int player_sound(int nPlayer, player_t *copy)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        *copy = g_players[nPlayer];
        copy->pos_ms = player_pos(&g_players[nPlayer]);
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* ---- times ---- */

/* The position (or the duration) in ms, counted at the player's speed when asked. */
static int sound_time(int16_t nPlayer, int duration, int bKeepCountOfRateChange, double *ms)
{
    player_t p;
    int r = player_sound(nPlayer, &p);
    if (r == ERR_NOERROR) *ms = (duration ? p.duration_ms : p.pos_ms) / (bKeepCountOfRateChange && p.speed > 0 ? p.speed : 1);
    return r;
}

int djGetCurrentPosRatio(int16_t nPlayer)
{
    double ms;
    int r = sound_time(nPlayer, 0, 1, &ms);
    return r ? r : (int)ms;
}

uint32_t djGetCurrentPosRatioString(int16_t nPlayer, int bShowHour, int bShowMs, wchar16 *pBuffer, int nLength)
{
    double ms;
    int r = sound_time(nPlayer, 0, 1, &ms);
    if (r == ERR_NOERROR) format_time(ms, bShowHour, bShowMs, pBuffer, nLength);
    return (uint32_t)r;
}

static int16_t time_string(int16_t nPlayer, int duration, int bShowHour, int bShowMs, const wchar16 *strHourSeparator,
                           const wchar16 *strMsSeparator, int16_t nNumberOfMsDigits, int bKeepCountOfRateChange, wchar16 *pBuffer, int nLength)
{
    double ms;
    int r = sound_time(nPlayer, duration, bKeepCountOfRateChange, &ms);
    if (r == ERR_NOERROR)
        r = djGetFormattedTimeFloat(ms, pBuffer, nLength, bShowHour, bShowMs, strHourSeparator, strMsSeparator, nNumberOfMsDigits);
    return (int16_t)r;
}

int16_t djSoundPositionStringGet(int16_t nPlayer, int bShowHour, int bShowMs, const wchar16 *strHourSeparator, const wchar16 *strMsSeparator,
                                 int16_t nNumberOfMsDigits, int bKeepCountOfRateChange, wchar16 *pBuffer, int nLength)
{
    return time_string(nPlayer, 0, bShowHour, bShowMs, strHourSeparator, strMsSeparator, nNumberOfMsDigits, bKeepCountOfRateChange, pBuffer, nLength);
}

int16_t djSoundDurationStringGet(int16_t nPlayer, int bShowHour, int bShowMs, const wchar16 *strHourSeparator, const wchar16 *strMsSeparator,
                                 int16_t nNumberOfMsDigits, int bKeepCountOfRateChange, wchar16 *pBuffer, int nLength)
{
    return time_string(nPlayer, 1, bShowHour, bShowMs, strHourSeparator, strMsSeparator, nNumberOfMsDigits, bKeepCountOfRateChange, pBuffer, nLength);
}

/* From 0 to 10000 ms (the longest, for internet streams). */
int16_t djSetSlideVolumeTimeOnSeekOps(int16_t nPlayer, int nSlideTime)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : nSlideTime < 0 || nSlideTime > 10000 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- peak levels ---- */

/* One level (both channels) or two (left, right) into pLevels: linear 0..1, percent or dB (silence
   is -100 dB). */
int16_t djStreamPeakLevelsGet(int16_t nPlayer, float *pLevels, int nLengthInMs, int bRms, int bStereo, int16_t nScaleType)
{
    player_t p;
    int r = player_sound(nPlayer, &p);
    if (r) return (int16_t)r;
    if (!pLevels || nLengthInMs <= 0 || (nScaleType != VOLUME_SCALE_LINEAR && nScaleType != VOLUME_SCALE_PERCENTAGE && nScaleType != VOLUME_SCALE_DECIBELS))
        return ERR_VALUE_OUT_OF_RANGE;
    int frames = (int)((double)p.frequency * nLengthInMs / 1000);
    float *s = malloc(2 * sizeof *s * (frames > 0 ? frames : 1));
    int n = frames > 0 ? wav_frames(&p, p.pos_ms, frames, s) : 0;
    double level[2] = { 0, 0 };
    for (int i = 0; i < 2 * n; i++) level[i % 2] = bRms ? level[i % 2] + s[i] * s[i] : fmax(level[i % 2], fabs(s[i]));
    free(s);
    for (int c = 0; c < 2 && bRms; c++) level[c] = n ? sqrt(level[c] / n) : 0;
    if (!bStereo) level[0] = bRms ? sqrt((level[0] * level[0] + level[1] * level[1]) / 2) : fmax(level[0], level[1]);
    for (int c = 0; c < (bStereo ? 2 : 1); c++)
    {
        double v = fmin(level[c] * effects_gain(nPlayer), 1);
        pLevels[c] = (float)(nScaleType == VOLUME_SCALE_LINEAR ? v : volume_to_scale((float)v * 100, nScaleType));
    }
    return ERR_NOERROR;
}

/* ---- RIFF chunks ---- */

/* enumWavChunkNumericInfo: little-endian numbers in the chunks (the format's tag, channels, rate,
   bytes per second, block align and bits; the fact chunk's sample frames; the cue points). */
static const struct { const char *id; int offset, bytes; } g_numeric[] = {
    { "fmt ", 0, 2 }, { "fmt ", 2, 2 }, { "fmt ", 4, 4 }, { "fmt ", 8, 4 }, { "fmt ", 12, 2 }, { "fmt ", 14, 2 },
    { "fact", 0, 4 }, { "cue ", 0, 4 } };
/* enumWavChunkBinaryInfo: the chunks given whole */
static const char *g_binary[] = { "fmt ", "fact", "cue ", "smpl", "bext", "cart" };

/* The chunk id of the player's file (malloc'd), or NULL with the error in r. */
static unsigned char *sound_chunk(int16_t nPlayer, const char *id, uint32_t *size, int *r)
{
    player_t p;
    unsigned char *c = NULL;
    if ((*r = player_sound(nPlayer, &p)) == ERR_NOERROR && !(c = p.stream ? NULL : riff_find_chunk(p.path, id, size)))
        *r = ERR_VALUE_OUT_OF_RANGE;
    return c;
}

int djGetWavChunkNumericInfo(int16_t nPlayer, int16_t nInfoField)
{
    if (nInfoField < 0 || nInfoField >= (int)(sizeof g_numeric / sizeof *g_numeric)) return ERR_VALUE_OUT_OF_RANGE;
    uint32_t size = 0, value = 0;
    int r;
    unsigned char *c = sound_chunk(nPlayer, g_numeric[nInfoField].id, &size, &r);
    if (c && size < (uint32_t)(g_numeric[nInfoField].offset + g_numeric[nInfoField].bytes)) r = ERR_VALUE_OUT_OF_RANGE;
    for (int i = g_numeric[nInfoField].bytes - 1; r == ERR_NOERROR && i >= 0; i--)
        value = value << 8 | c[g_numeric[nInfoField].offset + i];
    free(c);
    return r ? r : (int)value;
}

/* The chunk's bytes, when the buffer holds them all. */
int16_t djGetWavChunkBinaryInfoDotNet(int16_t nPlayer, int16_t nInfoField, unsigned char *pBuffer, uint32_t nBufferLength)
{
    if (nInfoField < 0 || nInfoField >= (int)(sizeof g_binary / sizeof *g_binary)) return ERR_VALUE_OUT_OF_RANGE;
    uint32_t size = 0;
    int r;
    unsigned char *c = sound_chunk(nPlayer, g_binary[nInfoField], &size, &r);
    if (c && (!pBuffer || size > nBufferLength)) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR) memcpy(pBuffer, c, size);
    free(c);
    return (int16_t)r;
}
