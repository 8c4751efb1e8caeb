/*
 * Part of the stand-in for the native audio engine (see engine.h): effects, equalizer, filters,
 * tempo, pitch and rate, custom DSPs and VST plug-ins, plainly. No sound is processed: each
 * setting is kept per player and read back. A tempo or rate change moves the position faster
 * (player_t.speed) and changes the duration reported while rate changes are counted; the enabled
 * pre-amplifier scales the levels reported by its value in percent. A custom DSP is the caller's
 * function, called from the event thread with the player's PCM (read from its WAV file) while it
 * plays. A VST plug-in or an external DSP is a Windows binary whose code can't run here: an
 * existing file is taken as loaded (a VST's name is its file name), no plug-in code runs, and the
 * programs and parameters a caller sets (VST_PROGRAMS programs of VST_PARAMS parameters, 0 at
 * first) are kept and read back. No editor opens: an editor's place and whether it is shown are
 * kept, and it reports itself as not available. An external DSP's parameters are kept as given (a
 * block whose first 32-bit field is its size in bytes); the commands sent to it are taken. A VST
 * MIDI instrument is loaded as an effect is, one a player, and takes the MIDI events sent to it.
 */
#include "engine.h"
#include <stddef.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

enum { FX_AUTOWAH, FX_BASSBOOST, FX_CHANNELSREMAP, FX_CHORUS, FX_COMPRESSOR, FX_DISTORTION, FX_ECHO,
       FX_FREEVERB, FX_PHASER, FX_FILTER, FX_VOCALREMOVER, FX_DCOFFSET, FX_MPX, FX_EQUALIZER,
       FX_PREAMP, FX_DIRECTION, FX_COUNT };

#define MAX_BANDS    64
#define MAX_DX       32
#define MAX_SPEAKERS 8
#define MAX_DSPS     64
#define MAX_VSTS     64
#define VST_PROGRAMS 4
#define VST_PARAMS   8

typedef struct { float freq, bandwidth, gain; } band_t;

typedef struct
{
    int    on[FX_COUNT];
    int    dx[MAX_DX];
    int    mpx_invert, mpx_attenuation, direction;
    float  norm_peak;
    int    nbands;
    band_t bands[MAX_BANDS];
    float  preamp, speakers[MAX_SPEAKERS];   /* percent; 0 until set is 100 */
    int    load_id;                          /* the sound that tempo and rate were set for */
    float  tempo, rate, pitch;
} fx_t;

typedef void (*dsp_fn_t)(void *samples, int length, int user_data);

/* An editor's place and whether it is shown; reported as JalteBex.VstEditorInfo_DLL. */
typedef struct { int shown, left, top; } editor_t;
typedef struct { int32_t available, visible, left, top, width, height; } editor_info_t;

#define MAX_DSP_PARAMS 65536

typedef struct
{
    int      used, player, enabled, user_data, priority, external;
    dsp_fn_t fn;
    char     function[4][256];
    long     frame;                          /* next frame handed to fn */
    int      load_id;
    double   started_at;                     /* the player's, when frame was last set */
    editor_t editor;
    unsigned char *params;                   /* the parameter block last set, its size first */
} dsp_t;

typedef struct
{
    int   used, player, enabled, priority, program;
    char  name[256];
    char  program_names[VST_PROGRAMS][256];
    float params[VST_PROGRAMS][VST_PARAMS];
    editor_t editor;
} vst_t;

static fx_t  g_fx[MAX_PLAYERS];
static dsp_t g_dsps[MAX_DSPS + 1];           /* by id; 0 is none */
static vst_t g_vsts[MAX_VSTS + 1];
static int   g_instruments[MAX_PLAYERS];     /* each player's MIDI instrument, a VST id; 0 is none */
static int   g_float_samples;

void set_last_error(int nError);             /* casting.c */
int  normalization_enabled(int nPlayer);     /* analysis.c */

#define LOCKED(cond, body) \
    pthread_mutex_lock(&g_lock); \
    int r = (cond); \
    if (r == ERR_NOERROR) { body; } \
    pthread_mutex_unlock(&g_lock); \
    return (int16_t)r;
#define PLAYER(n) (valid_player(n) ? ERR_NOERROR : ERR_INDEX_ARGUMENT)
#define FX(n) (&g_fx[n])

static int16_t fx_set(int16_t nPlayer, int kind, int on) { LOCKED(PLAYER(nPlayer), FX(nPlayer)->on[kind] = on) }
static int16_t fx_get(int16_t nPlayer, int kind, int32_t *on) { LOCKED(PLAYER(nPlayer), *on = FX(nPlayer)->on[kind]) }

#define FX_STATE(Name, kind) \
    int16_t dj##Name##IsApplied(int16_t nPlayer, int32_t *b) { return fx_get(nPlayer, kind, b); } \
    int16_t dj##Name##Reset(int16_t nPlayer) { return fx_set(nPlayer, kind, 0); }

FX_STATE(AutoWah, FX_AUTOWAH)
FX_STATE(BassBoost, FX_BASSBOOST)
FX_STATE(ChannelsRemap, FX_CHANNELSREMAP)
FX_STATE(Chorus, FX_CHORUS)
FX_STATE(Compressor, FX_COMPRESSOR)
FX_STATE(Distortion, FX_DISTORTION)
FX_STATE(Echo, FX_ECHO)
FX_STATE(Freeverb, FX_FREEVERB)
FX_STATE(Phaser, FX_PHASER)
FX_STATE(Filter, FX_FILTER)
FX_STATE(FilterVocalRemover, FX_VOCALREMOVER)

int16_t djAutoWahApply(int16_t nPlayer, int16_t nCh, float fDry, float fWet, float fFeedback, float fRate, float fRange, float fFreq, int nPriority)
{ return fx_set(nPlayer, FX_AUTOWAH, 1); }
int16_t djPhaserApply(int16_t nPlayer, int16_t nCh, float fDry, float fWet, float fFeedback, float fRate, float fRange, float fFreq, int nPriority)
{ return fx_set(nPlayer, FX_PHASER, 1); }
int16_t djBassBoostApply(int16_t nPlayer, int nFrequency, float fBoost, int nPriority) { return fx_set(nPlayer, FX_BASSBOOST, 1); }
int16_t djChannelsRemapApply(int16_t nPlayer, void *mapChans, int16_t nChannels) { return fx_set(nPlayer, FX_CHANNELSREMAP, 1); }
int16_t djChorusApply(int16_t nPlayer, int16_t nCh, float fDry, float fWet, float fFeedback, float fMinSweep, float fMaxSweep, float fRate, int nPriority)
{ return fx_set(nPlayer, FX_CHORUS, 1); }
int16_t djCompressorApply(int16_t nPlayer, int16_t nCh, float fGain, float fThreshold, float fRatio, float fAttack, float fRelease, int nPriority)
{ return fx_set(nPlayer, FX_COMPRESSOR, 1); }
int16_t djDistortionApply(int16_t nPlayer, int16_t nCh, float fDrive, float fDry, float fWet, float fFeedback, float fVolume, int nPriority)
{ return fx_set(nPlayer, FX_DISTORTION, 1); }
int16_t djEchoApply(int16_t nPlayer, int16_t nCh, float fDry, float fWet, float fFeedback, float fDelay, int bStereo, int nPriority)
{ return fx_set(nPlayer, FX_ECHO, 1); }
int16_t djFreeverbApply(int16_t nPlayer, int16_t nCh, float fDry, float fWet, float fRoom, float fDamp, float fWidth, int nReserved, int nPriority)
{ return fx_set(nPlayer, FX_FREEVERB, 1); }
int16_t djFilterApply(int16_t nPlayer, int16_t nName, int16_t nType, float f1, float f2, float fGain, float fTransition)
{ return fx_set(nPlayer, FX_FILTER, 1); }
int16_t djFilterVocalRemoverApply(int16_t nPlayer, int16_t nAttenuation, int16_t nGain, int nCutoff)
{ return fx_set(nPlayer, FX_VOCALREMOVER, 1); }

int16_t djEnableDcOffsetRemovalOnPlayer(int16_t nPlayer, int bEnable) { return fx_set(nPlayer, FX_DCOFFSET, bEnable); }
int16_t djDcOffsetRemovalIsEnabled(int16_t nPlayer, int32_t *b) { return fx_get(nPlayer, FX_DCOFFSET, b); }
int16_t djMPXEnable(int16_t nPlayer, int bEnable) { return fx_set(nPlayer, FX_MPX, bEnable); }
int16_t djMPXIsEnabled(int16_t nPlayer, int32_t *b) { return fx_get(nPlayer, FX_MPX, b); }
int16_t djMPXInvertChannels(int16_t nPlayer, int bInvert) { LOCKED(PLAYER(nPlayer), FX(nPlayer)->mpx_invert = bInvert) }
int16_t djMPXSetVocalAttenuation(int16_t nPlayer, int16_t n) { LOCKED(PLAYER(nPlayer), FX(nPlayer)->mpx_attenuation = n) }
int16_t djPreAmplifierEnable(int16_t nPlayer, int bEnable) { return fx_set(nPlayer, FX_PREAMP, bEnable); }
int16_t djPreAmplifierIsEnabled(int16_t nPlayer, int32_t *b) { return fx_get(nPlayer, FX_PREAMP, b); }
int16_t djSoundDirectionEnable(int16_t nPlayer, int bEnable) { return fx_set(nPlayer, FX_DIRECTION, bEnable); }
int16_t djSoundDirectionIsEnabled(int16_t nPlayer, int32_t *b) { return fx_get(nPlayer, FX_DIRECTION, b); }
int16_t djSoundDirectionSet(int16_t nPlayer, int16_t n) { LOCKED(PLAYER(nPlayer), FX(nPlayer)->direction = n) }
int16_t djSoundDirectionGet(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? FX(nPlayer)->direction : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}
int16_t djNormalizationIsEnabled(int16_t nPlayer, int32_t *b)
{
    LOCKED(PLAYER(nPlayer), *b = normalization_enabled(nPlayer))
}
int16_t djNormalizationPeakSet(int16_t nPlayer, float fPeak) { LOCKED(PLAYER(nPlayer), FX(nPlayer)->norm_peak = fPeak) }

/* ---- DirectX effects: applied or not, by the effect's number; their parameters are kept by the caller ---- */

#define DX(n) (PLAYER(n) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : nEffect < 0 || nEffect >= MAX_DX ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR)
int16_t djDirectXEffectApply(int16_t nPlayer, int16_t nEffect, int nPriority) { LOCKED(DX(nPlayer), FX(nPlayer)->dx[nEffect] = 1) }
int16_t djDirectXEffectReset(int16_t nPlayer, int16_t nEffect) { LOCKED(DX(nPlayer), FX(nPlayer)->dx[nEffect] = 0) }
int16_t djDirectXEffectIsApplied(int16_t nPlayer, int16_t nEffect, int32_t *b) { LOCKED(DX(nPlayer), *b = FX(nPlayer)->dx[nEffect]) }

#define DX_PARAMS(Name) \
    int16_t djDirectXEffectParamsGet##Name(int16_t nPlayer, void *fx) { LOCKED(PLAYER(nPlayer), (void)fx) } \
    int16_t djDirectXEffectParamsSet##Name(int16_t nPlayer, void *fx) { LOCKED(PLAYER(nPlayer), (void)fx) }
DX_PARAMS(Chorus)
DX_PARAMS(Compressor)
DX_PARAMS(Distortion)
DX_PARAMS(Echo)
DX_PARAMS(Flanger)
DX_PARAMS(Gargle)
DX_PARAMS(L2Reverb)
DX_PARAMS(WavesReverb)

/* ---- equalizer: bands by frequency; a file or buffer holds one "frequency bandwidth gain" line a band ---- */

static band_t *band_find(int nPlayer, float fFrequency)
{
    for (int i = 0; i < g_fx[nPlayer].nbands; i++)
        if (g_fx[nPlayer].bands[i].freq == fFrequency) return &g_fx[nPlayer].bands[i];
    return NULL;
}

static int band_add(int nPlayer, float fFrequency, float fBandwidth, float fGain)
{
    fx_t *f = FX(nPlayer);
    if (fFrequency <= 0 || band_find(nPlayer, fFrequency) || f->nbands == MAX_BANDS) return ERR_VALUE_OUT_OF_RANGE;
    f->bands[f->nbands++] = (band_t){ fFrequency, fBandwidth, fGain };
    return ERR_NOERROR;
}

#define BAND(n, freq) (PLAYER(n) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : !band_find(n, freq) ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR)
int16_t djEqualizerBandAdd(int16_t nPlayer, float fFrequency, float fBandwidth, float fGain)
{
    LOCKED(PLAYER(nPlayer), r = band_add(nPlayer, fFrequency, fBandwidth, fGain))
}
int16_t djEqualizerBandCountGet(int16_t nPlayer, int32_t *nCount) { LOCKED(PLAYER(nPlayer), *nCount = FX(nPlayer)->nbands) }
int16_t djEqualizerBandFrequencyGet(int16_t nPlayer, int nIndex, float *fFrequency)
{
    LOCKED(PLAYER(nPlayer) != ERR_NOERROR || nIndex < 0 || nIndex >= FX(nPlayer)->nbands ? ERR_INDEX_ARGUMENT : ERR_NOERROR,
           *fFrequency = FX(nPlayer)->bands[nIndex].freq)
}
int16_t djEqualizerBandGainSet(int16_t nPlayer, float fFrequency, float fGain)
{
    LOCKED(BAND(nPlayer, fFrequency), band_find(nPlayer, fFrequency)->gain = fGain)
}
int16_t djEqualizerBandParamsGet(int16_t nPlayer, float fFrequency, float *fBandwidth, float *fGain)
{
    LOCKED(BAND(nPlayer, fFrequency), band_t *b = band_find(nPlayer, fFrequency); *fBandwidth = b->bandwidth; *fGain = b->gain)
}
int16_t djEqualizerBandParamsSet(int16_t nPlayer, float fFrequency, float fBandwidth, float fGain)
{
    LOCKED(BAND(nPlayer, fFrequency), band_t *b = band_find(nPlayer, fFrequency); b->bandwidth = fBandwidth; b->gain = fGain)
}
int16_t djEqualizerBandRemove(int16_t nPlayer, float fFrequency)
{
    LOCKED(BAND(nPlayer, fFrequency), band_t *b = band_find(nPlayer, fFrequency);
           memmove(b, b + 1, (FX(nPlayer)->bands + --FX(nPlayer)->nbands - b) * sizeof *b))
}
int16_t djEqualizerEnable(int16_t nPlayer, int bEnable) { return fx_set(nPlayer, FX_EQUALIZER, bEnable); }
int16_t djEqualizerIsEnabled(int16_t nPlayer, int32_t *b) { return fx_get(nPlayer, FX_EQUALIZER, b); }
int16_t djEqualizerReset(int16_t nPlayer) { LOCKED(PLAYER(nPlayer), FX(nPlayer)->nbands = 0) }

/* Each preset is the ten octave bands from 31 Hz to 16 kHz, one octave wide, at 0 dB. */
int16_t djEqualizerLoadPresets(int16_t nPlayer, int16_t nPreset)
{
    LOCKED(PLAYER(nPlayer) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : nPreset < 0 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR,
           FX(nPlayer)->nbands = 0;
           for (float f = 31.25f; f < 20000; f *= 2) band_add(nPlayer, f, 12, 0))
}

/* Each takes the lock and closes the file. */
static int bands_read(int nPlayer, FILE *in)
{
    if (!in) return ERR_CANNOT_LOAD_FILE;
    band_t b[MAX_BANDS];
    int n = 0;
    while (n < MAX_BANDS && fscanf(in, "%f %f %f", &b[n].freq, &b[n].bandwidth, &b[n].gain) == 3) n++;
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !feof(in) ? ERR_CANNOT_LOAD_FILE : ERR_NOERROR;
    if (r == ERR_NOERROR) FX(nPlayer)->nbands = 0;
    for (int i = 0; r == ERR_NOERROR && i < n; i++) band_add(nPlayer, b[i].freq, b[i].bandwidth, b[i].gain);
    pthread_mutex_unlock(&g_lock);
    fclose(in);
    return r;
}

static int bands_write(int nPlayer, FILE *out)
{
    if (!out) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    int r = PLAYER(nPlayer);
    for (int i = 0; r == ERR_NOERROR && i < FX(nPlayer)->nbands; i++)
        fprintf(out, "%g %g %g\n", FX(nPlayer)->bands[i].freq, FX(nPlayer)->bands[i].bandwidth, FX(nPlayer)->bands[i].gain);
    pthread_mutex_unlock(&g_lock);
    fclose(out);
    return r;
}

static FILE *open_path(const wchar16 *strPathname, const char *mode)
{
    char *path = w_to_utf8(strPathname);
    FILE *f = fopen(path, mode);
    free(path);
    return f;
}

int16_t djEqualizerLoadFromFile(int16_t nPlayer, const wchar16 *strPathname) { return (int16_t)bands_read(nPlayer, open_path(strPathname, "r")); }
int16_t djEqualizerSaveToFile(int16_t nPlayer, const wchar16 *strPathname) { return (int16_t)bands_write(nPlayer, open_path(strPathname, "w")); }
int16_t djEqualizerLoadFromMemory(int16_t nPlayer, const char *pBuffer, int nLength)
{
    return (int16_t)bands_read(nPlayer, nLength > 0 ? fmemopen((void *)pBuffer, nLength, "r") : NULL);
}

/* With no buffer, nLength gets the length needed; else up to nLength bytes are written. */
int16_t djEqualizerSaveToMemory(int16_t nPlayer, char *pBuffer, int32_t *nLength)
{
    char *text = NULL;
    size_t size = 0;
    int r = bands_write(nPlayer, open_memstream(&text, &size));
    if (r == ERR_NOERROR && pBuffer) memcpy(pBuffer, text, size < (size_t)*nLength ? size : (size_t)*nLength);
    if (r == ERR_NOERROR && (!pBuffer || size < (size_t)*nLength)) *nLength = (int32_t)size;
    free(text);
    return (int16_t)r;
}

/* ---- tempo, rate and pitch: tempo and rate in percent change how fast the position moves ---- */

static double fx_speed(const fx_t *f) { return (1 + f->tempo / 100.0) * (1 + f->rate / 100.0); }

static int playback_set(int16_t nPlayer, float *field, float value, int changes_speed)
{
    pthread_mutex_lock(&g_lock);
    player_t *p = &g_players[nPlayer < 0 || nPlayer >= MAX_PLAYERS ? 0 : nPlayer];
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !p->loaded ? ERR_NO_SOUND_LOADED
          : changes_speed && value <= -100 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        fx_t *f = FX(nPlayer);
        if (f->load_id != p->load_id) { f->load_id = p->load_id; f->tempo = f->rate = f->pitch = 0; }
        double before = fx_speed(f);
        *field = value;
        p->pos_ms = player_pos(p);
        p->started_at = now_ms();
        p->speed = (p->speed > 0 ? p->speed : 1) / before * fx_speed(f);
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

static int playback_get(int16_t nPlayer, size_t offset, float *value)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
        *value = g_fx[nPlayer].load_id == g_players[nPlayer].load_id ? *(float *)((char *)&g_fx[nPlayer] + offset) : 0;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djPlaybackTempoSet(int16_t nPlayer, float f) { return (int16_t)playback_set(nPlayer, &g_fx[nPlayer & (MAX_PLAYERS - 1)].tempo, f, 1); }
int16_t djPlaybackRateSet(int16_t nPlayer, float f) { return (int16_t)playback_set(nPlayer, &g_fx[nPlayer & (MAX_PLAYERS - 1)].rate, f, 1); }
int16_t djPlaybackPitchSet(int16_t nPlayer, float f) { return (int16_t)playback_set(nPlayer, &g_fx[nPlayer & (MAX_PLAYERS - 1)].pitch, f, 0); }
int16_t djPlaybackTempoGet(int16_t nPlayer, float *f) { return (int16_t)playback_get(nPlayer, offsetof(fx_t, tempo), f); }
int16_t djPlaybackRateGet(int16_t nPlayer, float *f) { return (int16_t)playback_get(nPlayer, offsetof(fx_t, rate), f); }
int16_t djPlaybackPitchGet(int16_t nPlayer, float *f) { return (int16_t)playback_get(nPlayer, offsetof(fx_t, pitch), f); }
int16_t djPlaybackRateRatioGet(int16_t nPlayer, float *f)
{
    int16_t r = djPlaybackRateGet(nPlayer, f);
    if (r == ERR_NOERROR) *f = 1 + *f / 100;
    return r;
}

/* The duration in ms; counting rate changes, the time it takes at the player's speed. */
int16_t djSoundDurationGet(int16_t nPlayer, double *fDuration, int bKeepCountOfRateChange)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        player_t *p = &g_players[nPlayer];
        *fDuration = p->duration_ms / (bKeepCountOfRateChange && p->speed > 0 ? p->speed : 1);
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- pre-amplifier: a value in percent for the player and for each speaker ---- */

#define SPEAKER(n) (PLAYER(n) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : nSpeaker < 0 || nSpeaker >= MAX_SPEAKERS ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR)
static float percent(float stored) { return stored == 0 ? 100 : stored < 0 ? 0 : stored; }
int16_t djPreAmplifierValueSet(int16_t nPlayer, float fValue, int16_t nScale) { LOCKED(PLAYER(nPlayer), FX(nPlayer)->preamp = fValue > 0 ? fValue : -1) }
int16_t djPreAmplifierValueGet(int16_t nPlayer, float *fValue, int16_t nScale) { LOCKED(PLAYER(nPlayer), *fValue = percent(FX(nPlayer)->preamp)) }
int16_t djPreAmplifierSpeakerValueSet(int16_t nPlayer, int16_t nSpeaker, float fValue, int16_t nScale)
{
    LOCKED(SPEAKER(nPlayer), FX(nPlayer)->speakers[nSpeaker] = fValue > 0 ? fValue : -1)
}
int16_t djPreAmplifierSpeakerValueGet(int16_t nPlayer, int16_t nSpeaker, float *fValue, int16_t nScale)
{
    LOCKED(SPEAKER(nPlayer), *fValue = percent(FX(nPlayer)->speakers[nSpeaker]))
}

/* The level change (1 is none) that the enabled pre-amplifier makes on the player's levels. */
float effects_gain(int nPlayer)
{
    return nPlayer >= 0 && nPlayer < MAX_PLAYERS && g_fx[nPlayer].on[FX_PREAMP] ? percent(g_fx[nPlayer].preamp) / 100 : 1;
}

void effects_remove_player(int nPlayer) { memset(&g_fx[nPlayer], 0, sizeof g_fx[nPlayer]); }

/* ---- custom DSPs ---- */

static int new_id(int *used, size_t stride, int count)
{
    for (int id = 1; id <= count; id++)
        if (!*(int *)((char *)used + id * stride)) return id;
    return 0;
}

static int file_exists(const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    int ok = access(path, R_OK) == 0;
    free(path);
    return ok;
}

static int dsp_load(int16_t nPlayer, int external)
{
    pthread_mutex_lock(&g_lock);
    int id = valid_player(nPlayer) ? new_id(&g_dsps[0].used, sizeof(dsp_t), MAX_DSPS) : 0;
    if (id) g_dsps[id] = (dsp_t){ .used = 1, .player = nPlayer, .external = external };
    pthread_mutex_unlock(&g_lock);
    if (!id) set_last_error(valid_player(nPlayer) ? ERR_VALUE_OUT_OF_RANGE : ERR_INDEX_ARGUMENT);
    return id;
}

int djCustomDspInternalLoad(int16_t nPlayer) { return dsp_load(nPlayer, 0); }
int djCustomDspExternalLoad(int16_t nPlayer, const wchar16 *strPathname)
{
    if (file_exists(strPathname)) return dsp_load(nPlayer, 1);
    set_last_error(ERR_CANNOT_LOAD_FILE);
    return 0;
}

#define DSP(id, n) (id < 1 || id > MAX_DSPS || !g_dsps[id].used || g_dsps[id].player != n ? ERR_INDEX_ARGUMENT : ERR_NOERROR)
int16_t djCustomDspFree(int nIdDsp) { LOCKED(DSP(nIdDsp, g_dsps[nIdDsp].player), g_dsps[nIdDsp].used = 0; free(g_dsps[nIdDsp].params)) }
int16_t djCustomDspUseFloatSamples(int bFloat) { LOCKED(ERR_NOERROR, g_float_samples = bFloat) }
int16_t djCustomDspInternalSetFunction(int16_t nPlayer, int nIdDsp, dsp_fn_t fn)
{
    LOCKED(DSP(nIdDsp, nPlayer) != ERR_NOERROR || g_dsps[nIdDsp].external ? ERR_INDEX_ARGUMENT : ERR_NOERROR, g_dsps[nIdDsp].fn = fn)
}
int16_t djCustomDspExternalSetFunction(int16_t nPlayer, int nIdDsp, int16_t nType, const wchar16 *strName)
{
    char *name = w_to_utf8(strName);
    pthread_mutex_lock(&g_lock);
    int r = DSP(nIdDsp, nPlayer) != ERR_NOERROR || !g_dsps[nIdDsp].external ? ERR_INDEX_ARGUMENT
          : nType < 0 || nType >= 4 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR) snprintf(g_dsps[nIdDsp].function[nType], 256, "%s", name);
    pthread_mutex_unlock(&g_lock);
    free(name);
    return (int16_t)r;
}
int16_t djCustomDspEnable(int16_t nPlayer, int nIdDsp, int bEnable, int nUserData, int nPriority)
{
    LOCKED(DSP(nIdDsp, nPlayer), dsp_t *d = &g_dsps[nIdDsp]; player_t *p = &g_players[nPlayer];
           d->enabled = bEnable; d->user_data = nUserData; d->priority = nPriority; d->load_id = p->load_id;
           d->frame = (long)(player_pos(p) * p->frequency / 1000); d->started_at = p->started_at)
}

static void editor_set(editor_t *e, int bShow, int left, int top)
{
    e->shown = bShow != 0;
    e->left = left;
    e->top = top;
}

static void editor_info(const editor_t *e, editor_info_t *info)
{
    *info = (editor_info_t){ 0, e->shown, e->left, e->top, 0, 0 };
}

#define EXTERNAL(id, n) (DSP(id, n) != ERR_NOERROR || !g_dsps[id].external ? ERR_INDEX_ARGUMENT : ERR_NOERROR)
int16_t djCustomDspExternalEditorShow(int16_t nPlayer, int nIdDsp, int bShow, intptr_t hWndParent, int leftPos, int topPos)
{
    (void)hWndParent;
    LOCKED(EXTERNAL(nIdDsp, nPlayer), editor_set(&g_dsps[nIdDsp].editor, bShow, leftPos, topPos))
}
int16_t djCustomDspExternalEditorGetInfo(int16_t nPlayer, int nIdDsp, editor_info_t *pInfo)
{
    LOCKED(!pInfo ? ERR_VALUE_OUT_OF_RANGE : EXTERNAL(nIdDsp, nPlayer), editor_info(&g_dsps[nIdDsp].editor, pInfo))
}
int djCustomDspExternalSendCommand(int16_t nPlayer, int nIdDsp, intptr_t hWndParent, const wchar16 *strCommand)
{
    (void)hWndParent; (void)strCommand;
    LOCKED(EXTERNAL(nIdDsp, nPlayer), (void)0)
}

/* A parameter block is as long as its first 32-bit field says. */
static int32_t params_size(const void *p)
{
    int32_t n;
    memcpy(&n, p, sizeof n);
    return n;
}

int16_t djCustomDspExternalSetParameters(int16_t nPlayer, int nIdDsp, const void *pParameters)
{
    int32_t n = pParameters ? params_size(pParameters) : 0;
    LOCKED(n < 4 || n > MAX_DSP_PARAMS ? ERR_VALUE_OUT_OF_RANGE : EXTERNAL(nIdDsp, nPlayer),
           dsp_t *d = &g_dsps[nIdDsp]; d->params = realloc(d->params, n); memcpy(d->params, pParameters, n))
}

/* The block last set, within the size the caller's block gives; none set yet answers ERR_VALUE_OUT_OF_RANGE. */
int16_t djCustomDspExternalGetParameters(int16_t nPlayer, int nIdDsp, void *pParameters)
{
    int32_t n = pParameters ? params_size(pParameters) : 0;
    LOCKED(n < 4 ? ERR_VALUE_OUT_OF_RANGE : EXTERNAL(nIdDsp, nPlayer) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : !g_dsps[nIdDsp].params ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR,
           int32_t kept = params_size(g_dsps[nIdDsp].params); memcpy(pParameters, g_dsps[nIdDsp].params, kept < n ? kept : n))
}

typedef struct { dsp_fn_t fn; int length, user_data; unsigned char data[]; } dsp_block_t;

static void dsp_run(void *arg)
{
    dsp_block_t *b = arg;
    b->fn(b->data, b->length, b->user_data);
    free(b);
}

/* Hands each enabled internal DSP the 16-bit PCM that its playing player went through since the
   last tick (as 32-bit floats after UseFloatSamples), in order of priority, highest first. */
static void dsp_tick(void)
{
    dsp_block_t *blocks[MAX_DSPS];
    int priorities[MAX_DSPS], n = 0;
    pthread_mutex_lock(&g_lock);
    for (int id = 1; id <= MAX_DSPS; id++)
    {
        dsp_t *d = &g_dsps[id];
        player_t *p = &g_players[d->player];
        if (!d->used || !d->enabled || !d->fn || !p->loaded || p->bits != 16 || p->format_tag != 1) continue;
        long now = (long)(player_pos(p) * p->frequency / 1000);
        if (d->load_id != p->load_id) { d->load_id = p->load_id; d->frame = now; }
        /* A seek, a play or a change of speed since the last block: it goes on from where the player went. */
        if (d->started_at != p->started_at) { d->started_at = p->started_at; d->frame = (long)(p->pos_ms * p->frequency / 1000); }
        if (p->status != STATUS_PLAYING || now <= d->frame) { d->frame = now; continue; }
        long frames = now - d->frame;
        if (frames > p->frequency) frames = p->frequency;
        int samples = (int)frames * p->channels, size = g_float_samples ? 4 : 2;
        dsp_block_t *b = calloc(1, sizeof *b + (size_t)samples * 4);
        FILE *f = fopen(p->path, "rb");
        if (f && fseek(f, p->data_offset + (now - frames) * p->block_align, SEEK_SET) == 0)
            samples = (int)fread(b->data, 2, samples, f);
        if (f) fclose(f);
        if (g_float_samples)
            for (int i = samples - 1; i >= 0; i--)
                ((float *)b->data)[i] = ((int16_t *)b->data)[i] / 32768.0f;
        b->fn = d->fn; b->length = samples * size; b->user_data = d->user_data;
        d->frame = now;
        int k = n++;
        for (; k > 0 && priorities[k - 1] < d->priority; k--) { blocks[k] = blocks[k - 1]; priorities[k] = priorities[k - 1]; }
        blocks[k] = b; priorities[k] = d->priority;
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < n; i++)
        post_task(dsp_run, blocks[i]);
}

static void __attribute__((constructor)) effects_init(void)
{
    add_tick_hook(dsp_tick);
}

/* ---- VST plug-ins ---- */

static int vst_load(int16_t nPlayer, const wchar16 *strPathname, int bEnable)
{
    if (!file_exists(strPathname)) { set_last_error(ERR_CANNOT_LOAD_FILE); return 0; }
    char *path = w_to_utf8(strPathname), *name = strrchr(path, '/');
    name = name ? name + 1 : path;
    char *dot = strrchr(name, '.');
    if (dot && dot != name) *dot = 0;
    pthread_mutex_lock(&g_lock);
    int id = valid_player(nPlayer) ? new_id(&g_vsts[0].used, sizeof(vst_t), MAX_VSTS) : 0;
    if (id)
    {
        memset(&g_vsts[id], 0, sizeof g_vsts[id]);
        g_vsts[id].used = 1; g_vsts[id].player = nPlayer; g_vsts[id].enabled = bEnable;
        snprintf(g_vsts[id].name, sizeof g_vsts[id].name, "%s", name);
    }
    pthread_mutex_unlock(&g_lock);
    free(path);
    if (!id) set_last_error(valid_player(nPlayer) ? ERR_VALUE_OUT_OF_RANGE : ERR_INDEX_ARGUMENT);
    return id;
}

int djVSTLoad(int16_t nPlayer, const wchar16 *strPathname) { return vst_load(nPlayer, strPathname, 0); }
int djVSTEffectLoad(int16_t nPlayer, const wchar16 *strPathname, int bEnable) { return vst_load(nPlayer, strPathname, bEnable); }

/* The player's instrument takes the place of the one it had. */
int djVSTCreateMidiInstrument(int16_t nPlayer, const wchar16 *strPathname, int nFrequency, int16_t nChannels)
{
    (void)nFrequency; (void)nChannels;
    int id = vst_load(nPlayer, strPathname, 1);
    pthread_mutex_lock(&g_lock);
    if (id && g_instruments[nPlayer]) g_vsts[g_instruments[nPlayer]].used = 0;
    if (id) g_instruments[nPlayer] = id;
    pthread_mutex_unlock(&g_lock);
    return id;
}

#define VST(id, n) (id < 1 || id > MAX_VSTS || !g_vsts[id].used || g_vsts[id].player != n ? ERR_INDEX_ARGUMENT : ERR_NOERROR)
#define PROGRAM(id, n, prog) (VST(id, n) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : prog < 0 || prog >= VST_PROGRAMS ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR)
#define PARAM(id, n, prog, par) (PROGRAM(id, n, prog) != ERR_NOERROR ? PROGRAM(id, n, prog) : par < 0 || par >= VST_PARAMS ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR)

int16_t djVSTFree(int nIdVST)
{
    LOCKED(VST(nIdVST, g_vsts[nIdVST].player), g_vsts[nIdVST].used = 0;
           if (g_instruments[g_vsts[nIdVST].player] == nIdVST) g_instruments[g_vsts[nIdVST].player] = 0)
}
int16_t djVSTEnable(int16_t nPlayer, int nIdVST, int bEnable, int nPriority)
{
    LOCKED(VST(nIdVST, nPlayer), g_vsts[nIdVST].enabled = bEnable; g_vsts[nIdVST].priority = nPriority)
}
int16_t djVSTFlush(int16_t nPlayer, int nIdVST) { LOCKED(VST(nIdVST, nPlayer), (void)0) }
int16_t djVSTEditorShow(int16_t nPlayer, int nIdVST, int bShow, int hWndParent, int leftPos, int topPos)
{
    (void)hWndParent;
    LOCKED(VST(nIdVST, nPlayer), editor_set(&g_vsts[nIdVST].editor, bShow, leftPos, topPos))
}
int16_t djVSTEditorMove(int16_t nPlayer, int nIdVST, int leftPos, int topPos)
{
    LOCKED(VST(nIdVST, nPlayer), editor_set(&g_vsts[nIdVST].editor, g_vsts[nIdVST].editor.shown, leftPos, topPos))
}
int16_t djVSTEditorGetInfo(int16_t nPlayer, int nIdVST, editor_info_t *info) { LOCKED(VST(nIdVST, nPlayer), editor_info(&g_vsts[nIdVST].editor, info)) }

/* ---- a player's VST MIDI instrument: its events are taken (no plug-in code runs to play them) ---- */

#define INSTRUMENT(n) (PLAYER(n) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : VST(g_instruments[n], n) != ERR_NOERROR ? ERR_NO_SOUND_LOADED : ERR_NOERROR)
int16_t djVSTFreeMidiInstrument(int16_t nPlayer) { LOCKED(INSTRUMENT(nPlayer), g_vsts[g_instruments[nPlayer]].used = 0; g_instruments[nPlayer] = 0) }
int16_t djVSTInstrumentEventApply(int16_t nPlayer, int16_t nMidiEvent, int nParam1, int nParam2, int16_t nChannel)
{
    (void)nMidiEvent; (void)nParam1; (void)nParam2; (void)nChannel;
    LOCKED(INSTRUMENT(nPlayer), (void)0)
}
int16_t djVSTInstrumentStreamEventApply(int16_t nPlayer, int16_t nMidiEvent, int nParam1, int nParam2, int16_t nChannel)
{
    return djVSTInstrumentEventApply(nPlayer, nMidiEvent, nParam1, nParam2, nChannel);
}
int16_t djVSTInstrumentEventRawApply(int16_t nPlayer, uint8_t nByte0, uint8_t nByte1, uint8_t nByte2)
{
    (void)nByte0; (void)nByte1; (void)nByte2;
    LOCKED(INSTRUMENT(nPlayer), (void)0)
}
int16_t djVSTInstrumentEventSysExRawApply(int16_t nPlayer, const void *pBuffer, int nBufferLength)
{
    LOCKED(!pBuffer || nBufferLength <= 0 ? (PLAYER(nPlayer) != ERR_NOERROR ? ERR_INDEX_ARGUMENT : ERR_VALUE_OUT_OF_RANGE) : INSTRUMENT(nPlayer), (void)0)
}
int16_t djVSTGetType(int nIdVST, int32_t *nType) { LOCKED(VST(nIdVST, g_vsts[nIdVST].player), *nType = 0) }

typedef struct { int32_t unique_id, version, vst_version, vst_max_version, inputs, outputs, delay; void *effect; } vst_info_t;
int16_t djVSTGetInfo(int16_t nPlayer, int nIdVST, vst_info_t *info)
{
    LOCKED(VST(nIdVST, nPlayer), memset(info, 0, sizeof *info); info->inputs = info->outputs = 2)
}

static int copy_text(const char *text, wchar16 *buf, int len)
{
    utf8_to_w(text, buf, len);
    return ERR_NOERROR;
}

/* The name (nInfo 0) is the file's name; the vendor's strings are empty. */
int djVSTGetInfoStringDotNet(int16_t nPlayer, int nIdVST, int16_t nInfo, wchar16 *buf, int len)
{
    LOCKED(VST(nIdVST, nPlayer), copy_text(nInfo == 0 ? g_vsts[nIdVST].name : "", buf, len))
}
int16_t djVSTProgramsGetCount(int16_t nPlayer, int nIdVST) { LOCKED(VST(nIdVST, nPlayer), r = VST_PROGRAMS) }
int16_t djVSTProgramGetCurrent(int16_t nPlayer, int nIdVST) { LOCKED(VST(nIdVST, nPlayer), r = g_vsts[nIdVST].program) }
int16_t djVSTProgramSetCurrent(int16_t nPlayer, int nIdVST, int16_t nProgram)
{
    LOCKED(PROGRAM(nIdVST, nPlayer, nProgram), g_vsts[nIdVST].program = nProgram)
}
int16_t djVSTProgramParamsGetCount(int16_t nPlayer, int nIdVST, int16_t nProgram) { LOCKED(PROGRAM(nIdVST, nPlayer, nProgram), r = VST_PARAMS) }
int djVSTProgramNameGetDotNet(int16_t nPlayer, int nIdVST, int16_t nProgram, wchar16 *buf, int len)
{
    LOCKED(PROGRAM(nIdVST, nPlayer, nProgram), copy_text(g_vsts[nIdVST].program_names[nProgram], buf, len))
}
int16_t djVSTProgramNameSet(int16_t nPlayer, int nIdVST, int16_t nProgram, const wchar16 *strName)
{
    char *name = w_to_utf8(strName);
    pthread_mutex_lock(&g_lock);
    int r = PROGRAM(nIdVST, nPlayer, nProgram);
    if (r == ERR_NOERROR) snprintf(g_vsts[nIdVST].program_names[nProgram], 256, "%s", name);
    pthread_mutex_unlock(&g_lock);
    free(name);
    return (int16_t)r;
}
int16_t djVSTProgramParamGetDefaultValue(int16_t nPlayer, int nIdVST, int16_t nProgram, int16_t nParam, float *fValue)
{
    LOCKED(PARAM(nIdVST, nPlayer, nProgram, nParam), *fValue = 0)
}
int16_t djVSTProgramParamGetValue(int16_t nPlayer, int nIdVST, int16_t nProgram, int16_t nParam, float *fValue)
{
    LOCKED(PARAM(nIdVST, nPlayer, nProgram, nParam), *fValue = g_vsts[nIdVST].params[nProgram][nParam])
}
int16_t djVSTProgramParamSetValue(int16_t nPlayer, int nIdVST, int16_t nProgram, int16_t nParam, float fValue)
{
    LOCKED(PARAM(nIdVST, nPlayer, nProgram, nParam), g_vsts[nIdVST].params[nProgram][nParam] = fValue)
}
/* A parameter's name, label and display text are empty: only the plug-in's code knows them. */
int djVSTProgramParamGetInfoDotNet(int16_t nPlayer, int nIdVST, int16_t nProgram, int16_t nParam, int16_t nInfo, wchar16 *buf, int len)
{
    LOCKED(PARAM(nIdVST, nPlayer, nProgram, nParam), copy_text("", buf, len))
}
