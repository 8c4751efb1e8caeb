/*
 * Part of the stand-in for the native audio engine (see engine.h): the sound generator. A player's
 * generated sound is a stream of channels, each holding elements (tones, sliding tones, noise,
 * DTMF strings and speech) placed at an offset. Its samples are really generated, mixed per
 * channel and written as a 16-bit WAV file in the temporary folder, which the player loads (as
 * memory.c does); each change of an element writes the file again. Speech is not synthesised: a
 * speech element is silence lasting as long as speech.c times its text. A stream made at once
 * (StreamCreate...) holds its element on each of its channels (one, or two when not mono).
 */
#include "engine.h"
#include <ctype.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* enumSoundGeneratorTypes */
enum { TYPE_TONE, TYPE_SLIDING_TONE, TYPE_NOISE, TYPE_DTMF, TYPE_SPEECH };
#define ANY ((1 << TYPE_TONE) | (1 << TYPE_SLIDING_TONE) | (1 << TYPE_NOISE) | (1 << TYPE_DTMF) | (1 << TYPE_SPEECH))
/* enumSoundGenWaveTypes and enumSoundGenSlidingWaveTypes */
enum { WAVE_SINE, WAVE_SQUARE, WAVE_SAWTOOTH, WAVE_TRIANGLE, WAVES };
/* enumSoundGenNoiseTypes */
enum { NOISE_WHITE, NOISE_PINK, NOISE_BROWN, NOISES };

#define MAX_CHANNELS 8

typedef struct
{
    int    id, channel, type, kind;          /* kind: the wave or noise type */
    int    offset, duration, fade_in, fade_out, log_interp, voice, is_file, tone_ms, silence_ms;
    float  amplitude, freq, freq_end, amp_end; /* a sliding tone goes from freq, amplitude to freq_end, amp_end */
    char   dtmf[64];
    char  *text;                             /* speech: its text, or its text file (UTF-8) */
} element_t;

typedef struct
{
    int        created, rate, channels, load_id;
    char       path[256];
    element_t *el;
    int        count;
} gen_t;

static gen_t g_gen[MAX_PLAYERS];
static int g_next_id = 1;
/* Held for each whole call (taken before g_lock): the streams, their elements and files. */
static pthread_mutex_t g_gen_lock = PTHREAD_MUTEX_INITIALIZER;

static const char g_dtmf_keys[] = "123A456B789C*0#D";
static const float g_dtmf_rows[] = { 697, 770, 852, 941 }, g_dtmf_cols[] = { 1209, 1336, 1477, 1633 };

int16_t djLoadSound(int16_t nPlayer, const wchar16 *strPathname);

/* ---- samples ---- */

static double wave(int kind, double phase)
{
    if (kind == WAVE_SQUARE) return phase < 0.5 ? 1 : -1;
    if (kind == WAVE_SAWTOOTH) return 2 * phase - 1;
    if (kind == WAVE_TRIANGLE) return 4 * fabs(phase - 0.5) - 1;
    return sin(2 * M_PI * phase);
}

/* The gain of frame i of n with fades of fi and fo frames. */
static double fade(long i, long n, long fi, long fo)
{
    double g = 1;
    if (i < fi) g = (double)i / fi;
    if (n - i < fo && (double)(n - i) / fo < g) g = (double)(n - i) / fo;
    return g;
}

/* The element's n frames, -1..1, at the rate. */
static void element_samples(const element_t *e, int rate, float *out, long n)
{
    long fi = (long)e->fade_in * rate / 1000, fo = (long)e->fade_out * rate / 1000;
    long tone = (long)e->tone_ms * rate / 1000, period = (long)(e->tone_ms + e->silence_ms) * rate / 1000;
    double phase = 0, b[3] = { 0, 0, 0 };
    uint32_t seed = (uint32_t)e->id * 2654435761u | 1;
    for (long i = 0; i < n; i++)
    {
        double x = (double)i / n, v = 0;
        if (e->type == TYPE_TONE)
            v = e->amplitude * wave(e->kind, fmod(e->freq * i / rate, 1)) * fade(i, n, fi, fo);
        else if (e->type == TYPE_SLIDING_TONE)
        {
            double f = e->log_interp ? e->freq * pow(e->freq_end / e->freq, x) : e->freq + (e->freq_end - e->freq) * x;
            v = (e->amplitude + (e->amp_end - e->amplitude) * x) * wave(e->kind, phase) * fade(i, n, fi, fo);
            phase += f / rate;
            phase -= floor(phase);
        }
        else if (e->type == TYPE_NOISE)
        {
            seed ^= seed << 13; seed ^= seed >> 17; seed ^= seed << 5;
            double w = seed / 2147483648.0 - 1;
            if (e->kind == NOISE_PINK)
            {
                b[0] = 0.99765 * b[0] + w * 0.0990460; b[1] = 0.96300 * b[1] + w * 0.2965164; b[2] = 0.57000 * b[2] + w * 1.0526913;
                w = (b[0] + b[1] + b[2] + w * 0.1848) * 0.2;
            }
            else if (e->kind == NOISE_BROWN)
                w = (b[0] = (b[0] + 0.02 * w) / 1.02) * 3.5;
            v = e->amplitude * (w > 1 ? 1 : w < -1 ? -1 : w) * fade(i, n, fi, fo);
        }
        else if (e->type == TYPE_DTMF && period > 0 && i % period < tone && e->dtmf[i / period])
        {
            const char *k = strchr(g_dtmf_keys, toupper((unsigned char)e->dtmf[i / period]));
            long j = i % period;
            v = e->amplitude * 0.5 * (sin(2 * M_PI * g_dtmf_rows[(k - g_dtmf_keys) / 4] * j / rate)
                                    + sin(2 * M_PI * g_dtmf_cols[(k - g_dtmf_keys) % 4] * j / rate)) * fade(j, tone, fi, fo);
        }
        out[i] = (float)v;
    }
}

/* Writes the stream's channels, each the sum of its elements, as a WAV file; its duration or -1. */
static double render(const gen_t *g)
{
    long frames = 0;
    for (int i = 0; i < g->count; i++)
    {
        long end = (long)((double)(g->el[i].offset + g->el[i].duration) * g->rate / 1000);
        if (end > frames) frames = end;
    }
    int32_t *mix = calloc((size_t)frames * g->channels + 1, sizeof *mix);
    for (int i = 0; i < g->count; i++)
    {
        const element_t *e = &g->el[i];
        long start = (long)((double)e->offset * g->rate / 1000), n = (long)((double)e->duration * g->rate / 1000);
        float *s = malloc((n + 1) * sizeof *s);
        element_samples(e, g->rate, s, n);
        for (long j = 0; j < n && start + j < frames; j++) mix[(start + j) * g->channels + e->channel] += lrintf(s[j] * 32767);
        free(s);
    }
    uint32_t size = (uint32_t)(frames * g->channels * 2);
    unsigned char h[44];
    wav_header(h, 1, g->channels, g->rate, 16, size);
    FILE *f = fopen(g->path, "wb");
    if (f)
    {
        fwrite(h, 1, 44, f);
        for (long i = 0; i < frames * g->channels; i++)
        {
            int v = mix[i] > 32767 ? 32767 : mix[i] < -32768 ? -32768 : mix[i];
            fputc(v & 0xFF, f); fputc((v >> 8) & 0xFF, f);
        }
        fclose(f);
    }
    free(mix);
    return f ? frames * 1000.0 / g->rate : -1;
}

/* ---- streams and elements ---- */

/* The player's generated stream while it is the player's sound, else NULL and the error in *r. */
static gen_t *stream_of(int nPlayer, int16_t *r)
{
    pthread_mutex_lock(&g_lock);
    int ok = valid_player(nPlayer);
    gen_t *g = ok ? &g_gen[nPlayer] : NULL;
    player_t *p = ok ? &g_players[nPlayer] : NULL;
    if (g && !(g->created && p->loaded && p->load_id == g->load_id && !strcmp(p->path, g->path))) g = NULL;
    pthread_mutex_unlock(&g_lock);
    *r = !ok ? ERR_INDEX_ARGUMENT : !g ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    return g;
}

/* The element nUniqueId of the player's stream when it is of one of the types (a mask), else NULL
   and the error in *r. */
static element_t *element_of(int nPlayer, int nUniqueId, int types, int16_t *r)
{
    gen_t *g = stream_of(nPlayer, r);
    for (int i = 0; g && i < g->count; i++)
        if (g->el[i].id == nUniqueId && (types & 1 << g->el[i].type)) return &g->el[i];
    if (g) *r = ERR_INDEX_ARGUMENT;
    return NULL;
}

/* Writes the changed stream again; the player keeps playing it from where it is. */
static int16_t rewrite(int nPlayer)
{
    double ms = render(&g_gen[nPlayer]);
    if (ms < 0) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    player_t *p = &g_players[nPlayer];
    p->pos_ms = player_pos(p);
    p->started_at = now_ms();
    p->duration_ms = ms;
    if (p->pos_ms > ms) p->pos_ms = ms;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* Whether the element's values are ones the generator makes, at the rate. */
static int16_t check(const element_t *e, int rate)
{
    int ok = e->offset >= 0 && e->duration >= 0 && e->fade_in >= 0 && e->fade_out >= 0 && e->amplitude >= 0 && e->amplitude <= 1;
    if (e->type == TYPE_TONE || e->type == TYPE_SLIDING_TONE)
        ok = ok && e->kind >= 0 && e->kind < WAVES && e->freq > 0 && e->freq <= rate / 2 && e->duration > 0;
    if (e->type == TYPE_SLIDING_TONE)
        ok = ok && e->freq_end > 0 && e->freq_end <= rate / 2 && e->amp_end >= 0 && e->amp_end <= 1;
    if (e->type == TYPE_NOISE) ok = ok && e->kind >= 0 && e->kind < NOISES && e->duration > 0;
    if (e->type == TYPE_DTMF)
    {
        ok = ok && e->dtmf[0] && e->tone_ms > 0 && e->silence_ms >= 0;
        for (const char *c = e->dtmf; *c; c++) ok = ok && strchr(g_dtmf_keys, toupper((unsigned char)*c));
    }
    if (e->type == TYPE_SPEECH) ok = ok && e->voice >= 0 && e->voice < speech_voices();
    return ok ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
}

/* Appends a copy of the element on the channel (its text copied). */
static int append(gen_t *g, const element_t *e, int channel)
{
    g->el = realloc(g->el, (g->count + 1) * sizeof *g->el);
    element_t *n = &g->el[g->count++];
    *n = *e;
    n->id = g_next_id++;
    n->channel = channel;
    n->text = e->text ? strdup(e->text) : NULL;
    return n->id;
}

static void clear(gen_t *g)
{
    for (int i = 0; i < g->count; i++) free(g->el[i].text);
    free(g->el);
    g->el = NULL;
    g->count = 0;
}

/* Makes the player's sound a new stream of the channels, holding the element (if given) on each.
   The element's text is the caller's. */
static int16_t create(int16_t nPlayer, int nSampleRate, int nChannels, const element_t *e)
{
    if (nSampleRate <= 0 || nChannels < 1 || nChannels > MAX_CHANNELS) return ERR_VALUE_OUT_OF_RANGE;
    int16_t r = e ? check(e, nSampleRate) : ERR_NOERROR;
    if (r != ERR_NOERROR) return r;
    pthread_mutex_lock(&g_lock);
    r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    if (r != ERR_NOERROR) return r;
    pthread_mutex_lock(&g_gen_lock);
    gen_t *g = &g_gen[nPlayer];
    clear(g);
    g->created = 0; g->rate = nSampleRate; g->channels = nChannels;
    temp_file(g->path, sizeof g->path, "soundgen", nPlayer, ".wav");
    for (int c = 0; e && c < nChannels; c++) append(g, e, c);
    wchar16 wpath[256];
    utf8_to_w(g->path, wpath, 256);
    r = render(g) < 0 ? ERR_CANNOT_LOAD_FILE : djLoadSound(nPlayer, wpath);
    pthread_mutex_lock(&g_lock);
    g->created = r == ERR_NOERROR;
    g->load_id = g_players[nPlayer].load_id;
    pthread_mutex_unlock(&g_lock);
    pthread_mutex_unlock(&g_gen_lock);
    return r;
}

/* Adds the element to the channel of the player's stream. The element's text is the caller's. */
static int16_t add(int16_t nPlayer, int nChannel, const element_t *e, int *nUniqueId)
{
    pthread_mutex_lock(&g_gen_lock);
    int16_t r;
    gen_t *g = stream_of(nPlayer, &r);
    if (g && (nChannel < 0 || nChannel >= g->channels)) r = ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) r = check(e, g->rate);
    if (r == ERR_NOERROR)
    {
        *nUniqueId = append(g, e, nChannel);
        r = rewrite(nPlayer);
    }
    pthread_mutex_unlock(&g_gen_lock);
    return r;
}

/* A speech element saying the text (UTF-16), or the text file; its duration as speech.c times it. */
static int16_t speech(element_t *e, const wchar16 *strText, int bIsFile, int nVoice, float fAmplitude)
{
    e->type = TYPE_SPEECH; e->voice = nVoice; e->amplitude = fAmplitude; e->is_file = bIsFile;
    e->text = w_to_utf8(strText);
    e->duration = bIsFile ? speech_file_duration_ms(e->text) : speech_duration_ms(strText);
    return e->duration < 0 ? ERR_CANNOT_LOAD_FILE : ERR_NOERROR;
}

static int16_t dtmf(element_t *e, const wchar16 *strDtmf, int nToneDurationMs, int nSilenceMs, int nFadeInMs, int nFadeOutMs, float fAmplitude)
{
    char *s = w_to_utf8(strDtmf);
    int n = (int)strlen(s);
    snprintf(e->dtmf, sizeof e->dtmf, "%s", s);
    free(s);
    e->type = TYPE_DTMF; e->tone_ms = nToneDurationMs; e->silence_ms = nSilenceMs;
    e->fade_in = nFadeInMs; e->fade_out = nFadeOutMs; e->amplitude = fAmplitude;
    e->duration = n * nToneDurationMs + (n - 1) * nSilenceMs;
    return n < (int)sizeof e->dtmf ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
}

int16_t djSoundGenStreamCreateTone(int16_t nPlayer, int nSampleRate, int bMono, int nWaveType, float fFrequency, float fAmplitude,
                                   int nDurationMs, int nFadeInMs, int nFadeOutMs)
{
    element_t e = { .type = TYPE_TONE, .kind = nWaveType, .freq = fFrequency, .amplitude = fAmplitude,
                    .duration = nDurationMs, .fade_in = nFadeInMs, .fade_out = nFadeOutMs };
    return create(nPlayer, nSampleRate, bMono ? 1 : 2, &e);
}

int16_t djSoundGenStreamCreateSlidingTone(int16_t nPlayer, int nSampleRate, int bMono, int nWaveType, float fFrequencyStart, float fFrequencyEnd,
                                          float fAmplitudeStart, float fAmplitudeEnd, int bLogInterpolation, int nDurationMs, int nFadeInMs, int nFadeOutMs)
{
    element_t e = { .type = TYPE_SLIDING_TONE, .kind = nWaveType, .freq = fFrequencyStart, .freq_end = fFrequencyEnd, .amplitude = fAmplitudeStart,
                    .amp_end = fAmplitudeEnd, .log_interp = bLogInterpolation, .duration = nDurationMs, .fade_in = nFadeInMs, .fade_out = nFadeOutMs };
    return create(nPlayer, nSampleRate, bMono ? 1 : 2, &e);
}

int16_t djSoundGenStreamCreateNoise(int16_t nPlayer, int nSampleRate, int bMono, int nNoiseType, float fReserved, float fAmplitude,
                                    int nDurationMs, int nFadeInMs, int nFadeOutMs)
{
    (void)fReserved;
    element_t e = { .type = TYPE_NOISE, .kind = nNoiseType, .amplitude = fAmplitude, .duration = nDurationMs, .fade_in = nFadeInMs, .fade_out = nFadeOutMs };
    return create(nPlayer, nSampleRate, bMono ? 1 : 2, &e);
}

int16_t djSoundGenStreamCreateDtmfString(int16_t nPlayer, int nSampleRate, int bMono, const wchar16 *strDtmf, int nToneDurationMs, int nSilenceMs,
                                         int nFadeInMs, int nFadeOutMs, float fAmplitude)
{
    element_t e = { 0 };
    int16_t r = dtmf(&e, strDtmf, nToneDurationMs, nSilenceMs, nFadeInMs, nFadeOutMs, fAmplitude);
    return r ? r : create(nPlayer, nSampleRate, bMono ? 1 : 2, &e);
}

static int16_t create_speech(int16_t nPlayer, int nSampleRate, int bMono, const wchar16 *strText, int bIsFile, int nVoice, float fAmplitude)
{
    element_t e = { 0 };
    int16_t r = speech(&e, strText, bIsFile, nVoice, fAmplitude);
    if (r == ERR_NOERROR) r = create(nPlayer, nSampleRate, bMono ? 1 : 2, &e);
    free(e.text);
    return r;
}

/* The stand-in's speech has no final silence to remove. */
int16_t djSoundGenStreamCreateSpeechFromString(int16_t nPlayer, int nSampleRate, int bMono, const wchar16 *strTextToSpeech, int nVoice,
                                               float fAmplitude, int bRemoveFinalSilence)
{
    (void)bRemoveFinalSilence;
    return create_speech(nPlayer, nSampleRate, bMono, strTextToSpeech, 0, nVoice, fAmplitude);
}

int16_t djSoundGenStreamCreateSpeechFromFile(int16_t nPlayer, int nSampleRate, int bMono, const wchar16 *strPathname, int nVoice,
                                             float fAmplitude, int bRemoveFinalSilence)
{
    (void)bRemoveFinalSilence;
    return create_speech(nPlayer, nSampleRate, bMono, strPathname, 1, nVoice, fAmplitude);
}

int16_t djSoundGenStreamCreateMultiChannelEmpty(int16_t nPlayer, int nSampleRate, int nChannels)
{
    return create(nPlayer, nSampleRate, nChannels, NULL);
}

int16_t djSoundGenStreamChannelAddTone(int16_t nPlayer, int nChannel, int nWaveType, float fFrequency, float fAmplitude, int nDurationMs,
                                       int nOffsetMs, int *nUniqueId)
{
    element_t e = { .type = TYPE_TONE, .kind = nWaveType, .freq = fFrequency, .amplitude = fAmplitude, .duration = nDurationMs, .offset = nOffsetMs };
    return add(nPlayer, nChannel, &e, nUniqueId);
}

int16_t djSoundGenStreamChannelAddSlidingTone(int16_t nPlayer, int nChannel, int nWaveType, float fFrequencyStart, float fFrequencyEnd,
                                              float fAmplitudeStart, float fAmplitudeEnd, int bLogInterpolation, int nDurationMs, int nOffsetMs,
                                              int nFadeInMs, int nFadeOutMs, int *nUniqueId)
{
    element_t e = { .type = TYPE_SLIDING_TONE, .kind = nWaveType, .freq = fFrequencyStart, .freq_end = fFrequencyEnd, .amplitude = fAmplitudeStart,
                    .amp_end = fAmplitudeEnd, .log_interp = bLogInterpolation, .duration = nDurationMs, .offset = nOffsetMs,
                    .fade_in = nFadeInMs, .fade_out = nFadeOutMs };
    return add(nPlayer, nChannel, &e, nUniqueId);
}

int16_t djSoundGenStreamChannelAddNoise(int16_t nPlayer, int nChannel, int nNoiseType, float fReserved, float fAmplitude, int nDurationMs,
                                        int nOffsetMs, int *nUniqueId)
{
    (void)fReserved;
    element_t e = { .type = TYPE_NOISE, .kind = nNoiseType, .amplitude = fAmplitude, .duration = nDurationMs, .offset = nOffsetMs };
    return add(nPlayer, nChannel, &e, nUniqueId);
}

int16_t djSoundGenStreamChannelAddDtmfString(int16_t nPlayer, int nChannel, const wchar16 *strDtmf, int nToneDurationMs, int nSilenceMs,
                                             int nOffsetMs, int nFadeInMs, int nFadeOutMs, float fAmplitude, int *nUniqueId)
{
    element_t e = { .offset = nOffsetMs };
    int16_t r = dtmf(&e, strDtmf, nToneDurationMs, nSilenceMs, nFadeInMs, nFadeOutMs, fAmplitude);
    return r ? r : add(nPlayer, nChannel, &e, nUniqueId);
}

static int16_t add_speech(int16_t nPlayer, int nChannel, const wchar16 *strText, int bIsFile, int nVoice, float fAmplitude, int nOffsetMs, int *nUniqueId)
{
    element_t e = { .offset = nOffsetMs };
    int16_t r = speech(&e, strText, bIsFile, nVoice, fAmplitude);
    if (r == ERR_NOERROR) r = add(nPlayer, nChannel, &e, nUniqueId);
    free(e.text);
    return r;
}

int16_t djSoundGenStreamChannelAddSpeechFromString(int16_t nPlayer, int nChannel, const wchar16 *strTextToSpeech, int nVoice, float fAmplitude,
                                                   int nOffsetMs, int bRemoveFinalSilence, int *nUniqueId)
{
    (void)bRemoveFinalSilence;
    return add_speech(nPlayer, nChannel, strTextToSpeech, 0, nVoice, fAmplitude, nOffsetMs, nUniqueId);
}

int16_t djSoundGenStreamChannelAddSpeechFromFile(int16_t nPlayer, int nChannel, const wchar16 *strPathname, int nVoice, float fAmplitude,
                                                 int nOffsetMs, int bRemoveFinalSilence, int *nUniqueId)
{
    (void)bRemoveFinalSilence;
    return add_speech(nPlayer, nChannel, strPathname, 1, nVoice, fAmplitude, nOffsetMs, nUniqueId);
}

/* Runs body with g, the player's stream, and nChannel one of its channels, under g_gen_lock; r is the answer. */
#define CHANNEL_CALL(...) \
    { \
        pthread_mutex_lock(&g_gen_lock); \
        int16_t r; \
        gen_t *g = stream_of(nPlayer, &r); \
        if (g && (nChannel < 0 || nChannel >= g->channels)) r = ERR_INDEX_ARGUMENT; \
        if (r == ERR_NOERROR) { __VA_ARGS__; } \
        pthread_mutex_unlock(&g_gen_lock); \
        return r; \
    }

static int channel_count(const gen_t *g, int nChannel)
{
    int n = 0;
    for (int i = 0; i < g->count; i++) n += g->el[i].channel == nChannel;
    return n;
}

int16_t djSoundGenStreamChannelElementsCountGet(int16_t nPlayer, int nChannel, int *nElements) CHANNEL_CALL(*nElements = channel_count(g, nChannel))

/* 1 while the channel holds no element (a channel that is not there holds none). */
int16_t djSoundGenStreamChannelIsEmpty(int16_t nPlayer, int nChannel)
{
    int n = 0;
    int16_t r = djSoundGenStreamChannelElementsCountGet(nPlayer, nChannel, &n);
    return r != ERR_NOERROR || n == 0;
}

int16_t djSoundGenStreamChannelEmpty(int16_t nPlayer, int nChannel)
    CHANNEL_CALL(int o = 0;
                 for (int i = 0; i < g->count; i++) if (g->el[i].channel == nChannel) free(g->el[i].text); else g->el[o++] = g->el[i];
                 g->count = o; r = rewrite(nPlayer))

int16_t djSoundGenStreamChannelElementUniqueIdGet(int16_t nPlayer, int nChannel, int nElement, int *nUniqueId)
    CHANNEL_CALL(r = ERR_INDEX_ARGUMENT;
                 for (int i = 0, k = 0; i < g->count && r; i++) if (g->el[i].channel == nChannel && k++ == nElement) { *nUniqueId = g->el[i].id; r = ERR_NOERROR; })

/* Runs body with e, the element nUniqueId of one of the types, under g_gen_lock; r is the answer. */
#define ELEMENT_CALL(types, ...) \
    { \
        pthread_mutex_lock(&g_gen_lock); \
        int16_t r; \
        element_t *e = element_of(nPlayer, nUniqueId, types, &r); \
        if (e) { __VA_ARGS__; } \
        pthread_mutex_unlock(&g_gen_lock); \
        return r; \
    }

int16_t djSoundGenStreamElementTypeGet(int16_t nPlayer, int nUniqueId, int *nType) ELEMENT_CALL(ANY, *nType = e->type)
int16_t djSoundGenStreamElementToneTypeGet(int16_t nPlayer, int nUniqueId, int *nType) ELEMENT_CALL(1 << TYPE_TONE, *nType = e->kind)
int16_t djSoundGenStreamElementSlidingToneTypeGet(int16_t nPlayer, int nUniqueId, int *nType) ELEMENT_CALL(1 << TYPE_SLIDING_TONE, *nType = e->kind)
int16_t djSoundGenStreamElementNoiseTypeGet(int16_t nPlayer, int nUniqueId, int *nType) ELEMENT_CALL(1 << TYPE_NOISE, *nType = e->kind)
int16_t djSoundGenStreamElementToneFrequencyGet(int16_t nPlayer, int nUniqueId, float *f) ELEMENT_CALL(1 << TYPE_TONE, *f = e->freq)
int16_t djSoundGenStreamElementSpeechVoiceGet(int16_t nPlayer, int nUniqueId, int *nVoice) ELEMENT_CALL(1 << TYPE_SPEECH, *nVoice = e->voice)
int16_t djSoundGenStreamElementDurationGet(int16_t nPlayer, int nUniqueId, int *n) ELEMENT_CALL(ANY, *n = e->duration)
int16_t djSoundGenStreamElementOffsetGet(int16_t nPlayer, int nUniqueId, int *n) ELEMENT_CALL(ANY, *n = e->offset)

/* A sliding tone has its amplitude limits instead. */
int16_t djSoundGenStreamElementAmplitudeGet(int16_t nPlayer, int nUniqueId, float *f) ELEMENT_CALL(ANY & ~(1 << TYPE_SLIDING_TONE), *f = e->amplitude)

int16_t djSoundGenStreamElementAmplitudeSet(int16_t nPlayer, int nUniqueId, float f)
    ELEMENT_CALL(ANY & ~(1 << TYPE_SLIDING_TONE), if (f < 0 || f > 1) r = ERR_VALUE_OUT_OF_RANGE; else { e->amplitude = f; r = rewrite(nPlayer); })

int16_t djSoundGenStreamElementToneFrequencySet(int16_t nPlayer, int nUniqueId, float f)
    ELEMENT_CALL(1 << TYPE_TONE, if (f <= 0 || f > g_gen[nPlayer].rate / 2) r = ERR_VALUE_OUT_OF_RANGE; else { e->freq = f; r = rewrite(nPlayer); })

int16_t djSoundGenStreamElementSlidingToneLimitsGet(int16_t nPlayer, int nUniqueId, float *fFrequencyStart, float *fFrequencyEnd,
                                                    float *fAmplitudeStart, float *fAmplitudeEnd)
    ELEMENT_CALL(1 << TYPE_SLIDING_TONE, *fFrequencyStart = e->freq; *fFrequencyEnd = e->freq_end; *fAmplitudeStart = e->amplitude; *fAmplitudeEnd = e->amp_end)

int16_t djSoundGenStreamElementDtmfStringGetDotNet(int16_t nPlayer, int nUniqueId, int *nToneDurationMs, int *nSilenceMs, int *nFadeInMs,
                                                   int *nFadeOutMs, wchar16 *pBuffer, int nSize)
    ELEMENT_CALL(1 << TYPE_DTMF, *nToneDurationMs = e->tone_ms; *nSilenceMs = e->silence_ms; *nFadeInMs = e->fade_in; *nFadeOutMs = e->fade_out;
                 utf8_to_w(e->dtmf, pBuffer, nSize))

int16_t djSoundGenStreamElementSpeechTextGetDotNet(int16_t nPlayer, int nUniqueId, int *bIsFile, wchar16 *pBuffer, int nSize)
    ELEMENT_CALL(1 << TYPE_SPEECH, *bIsFile = e->is_file; utf8_to_w(e->text, pBuffer, nSize))

int16_t djSoundGenStreamElementRemove(int16_t nPlayer, int nUniqueId)
    ELEMENT_CALL(ANY, gen_t *g = &g_gen[nPlayer]; free(e->text);
                 memmove(e, e + 1, (g->count - (e - g->el) - 1) * sizeof *e); g->count--; r = rewrite(nPlayer))
