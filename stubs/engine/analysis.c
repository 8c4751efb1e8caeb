/*
 * Part of the stand-in for the native audio engine (see engine.h): what is worked out from a WAV
 * file's samples, plainly, with no analysis engine: silence at the start and the end (the first
 * and last sample above a threshold given in percent of full scale), the peak, the BPM and beats
 * (an energy method: a beat is a 20 ms window much louder than the second before it; the BPM is
 * 60000 over the mean beat interval), the export of a range to a new WAV file, the RIFF INFO
 * strings, the balance and the volume slides (linear, by the clock), the sample rate (a changed
 * rate moves the position faster or slower) and the stream mixers (ids and their players).
 * The requests that the real engine answers later post their event from the event thread; so do
 * the automatic BPM and silence of each sound loaded, and the beats and silences that real-time
 * detection finds in the file as the play passes them.
 */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

/* enumPlayerEvents */
#define EV_BPM_AVAILABLE      233
#define EV_SILENCE_DETECTED   234
#define EV_PEAK_DETECTED      235
#define EV_BEATS_DETECTED     236
#define EV_EXPORT_WAV_DONE    237

#define MAX_BEATS 4096
#define MAX_MIXERS 8

typedef struct
{
    float  balance, volume_ds;
    int    normalization;
    float  beat_bandwidth, beat_center, beat_release;
    int    beats_from, beats_to, nbeats;
    int    beats[MAX_BEATS];
    int    beats_rt, silence_rt, silence_threshold, silence_min;
    int    seen_load;                 /* the sound seen loaded at the last tick */
    int    rt_load, nrt_beats, nrt_silences;   /* the real-time marks worked out for that sound */
    int   *rt_beats, *rt_silences;    /* beat positions; silences as start, end pairs (ms) */
    double rt_last;                   /* the position at the last tick, -1 when not playing */
    int    sliding;
    float  slide_from, slide_to;
    double slide_start, slide_ms;
} analysis_t;

static analysis_t g_an[MAX_PLAYERS];
static int g_bpm_type, g_auto_bpm, g_auto_silence, g_auto_silence_initial, g_auto_silence_final;
static struct { int id, output, frequency, channels; int players[MAX_PLAYERS]; } g_mixers[MAX_MIXERS];
static int g_nmixers;

int djCheckOutput(int16_t nOutput);
static void slides_tick(void);
static void detection_tick(void);
__attribute__((constructor)) static void analysis_init(void) { add_tick_hook(slides_tick); add_tick_hook(detection_tick); }

/* The level of each frame of a WAV file (0..1, the loudest channel), *frames of them; NULL when
   the file is not a WAV file the stand-in reads. */
static float *read_levels(const char *path, player_t *info, long *frames)
{
    player_t p;
    memset(&p, 0, sizeof p);
    if (wav_read_header(path, &p) != 0 || p.block_align <= 0) return NULL;
    if (info) *info = p;
    long n = (long)(p.duration_ms * p.byte_rate / 1000) / p.block_align;
    unsigned char *buf = malloc((size_t)n * p.block_align + 1);
    FILE *f = fopen(path, "rb");
    if (!f || fseek(f, p.data_offset, SEEK_SET) != 0) { if (f) fclose(f); free(buf); return NULL; }
    n = (long)fread(buf, p.block_align, n, f);
    fclose(f);
    float *lv = calloc(n + 1, sizeof *lv);
    int bytes = p.bits / 8;
    for (long i = 0; i < n; i++)
        for (int c = 0; c < p.channels; c++)
        {
            const unsigned char *s = buf + i * p.block_align + c * bytes;
            float v;
            if (p.format_tag == 3 && bytes == 4) { memcpy(&v, s, 4); v = fabsf(v); }
            else if (bytes == 1) v = abs(s[0] - 128) / 128.0f;
            else v = abs((int16_t)(s[bytes - 2] | s[bytes - 1] << 8)) / 32768.0f;
            if (v > lv[i]) lv[i] = v;
        }
    free(buf);
    *frames = n;
    return lv;
}

/* The player's file, copied under g_lock; 0 when nothing is loaded. */
static int player_file(int16_t nPlayer, char *path, size_t len)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || g_players[nPlayer].stream ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR) snprintf(path, len, "%s", g_players[nPlayer].path);
    pthread_mutex_unlock(&g_lock);
    return r;
}

#define PLAYER_CALL(body) { pthread_mutex_lock(&g_lock); int r_ = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    analysis_t *a = &g_an[nPlayer < 0 || nPlayer >= MAX_PLAYERS ? 0 : nPlayer]; if (r_ == ERR_NOERROR) { body; } \
    pthread_mutex_unlock(&g_lock); (void)a; return r_; }

/* ---- silence and peak ---- */

static int silence(const char *path, int nThresholdInitial, int nThresholdFinal, int *nInitial, int *nFinal, int *nDuration)
{
    player_t p;
    long n, first = 0, last;
    float *lv = read_levels(path, &p, &n);
    if (!lv) return ERR_CANNOT_LOAD_FILE;
    while (first < n && lv[first] * 100 <= nThresholdInitial) first++;
    for (last = n; last > first && lv[last - 1] * 100 <= nThresholdFinal; last--) ;
    free(lv);
    *nInitial = (int)(first * 1000.0 / p.frequency);
    *nFinal = (int)(last * 1000.0 / p.frequency);
    if (nDuration) *nDuration = (int)p.duration_ms;
    return ERR_NOERROR;
}

int16_t djAnalyseFileSoundSilenceSync(const wchar16 *strPathname, int nThresholdInitial, int nThresholdFinal, int *nInitial, int *nFinal, int *nDuration)
{
    char *path = w_to_utf8(strPathname);
    int r = silence(path, nThresholdInitial, nThresholdFinal, nInitial, nFinal, nDuration);
    free(path);
    return (int16_t)r;
}

int16_t djAnalyseSoundSilenceSync(int16_t nPlayer, int nThresholdInitial, int nThresholdFinal, int *nInitial, int *nFinal)
{
    char path[4096];
    int r = player_file(nPlayer, path, sizeof path);
    return (int16_t)(r ? r : silence(path, nThresholdInitial, nThresholdFinal, nInitial, nFinal, NULL));
}

int16_t djAnalyseSoundSilence(int16_t nPlayer, int nThresholdInitial, int nThresholdFinal)
{
    int first, last, r = djAnalyseSoundSilenceSync(nPlayer, nThresholdInitial, nThresholdFinal, &first, &last);
    if (r == ERR_NOERROR) post_player_event(nPlayer, EV_SILENCE_DETECTED, first, last, 0, NULL);
    return (int16_t)r;
}

/* Automatic: each sound loaded gets its silence analysed as SilenceDetectionOnPlayerRequest does. */
void djSetAutomaticSilenceDetection(int16_t nAutomatic, int nThresholdInitial, int nThresholdFinal)
{
    pthread_mutex_lock(&g_lock);
    g_auto_silence = nAutomatic; g_auto_silence_initial = nThresholdInitial; g_auto_silence_final = nThresholdFinal;
    pthread_mutex_unlock(&g_lock);
}

/* Real time: a stretch of 20 ms windows whose peak is at most nThreshold percent of full scale,
   nMinLength ms long or more, raises the silence event (start and end in ms) as the play reaches
   its minimum length. */
int16_t djSilenceDetectionEnable(int16_t nPlayer, int bEnable) PLAYER_CALL(a->silence_rt = bEnable)
int16_t djSilenceDetectionParamsSet(int16_t nPlayer, int nThreshold, int nMinLength)
    PLAYER_CALL(a->silence_threshold = nThreshold; a->silence_min = nMinLength; a->rt_load = 0)

/* The peak in percent of full scale. */
static int peak(const char *path, float *fPeak)
{
    long n;
    float *lv = read_levels(path, NULL, &n), max = 0;
    if (!lv) return ERR_CANNOT_LOAD_FILE;
    for (long i = 0; i < n; i++) if (lv[i] > max) max = lv[i];
    free(lv);
    *fPeak = max * 100;
    return ERR_NOERROR;
}

int16_t djAnalyseSoundFilePeakForNormalizationSyncW(const wchar16 *strPathname, float *fPeak)
{
    char *path = w_to_utf8(strPathname);
    int r = peak(path, fPeak);
    free(path);
    return (int16_t)r;
}

int16_t djAnalyseSoundPeakForNormalizationSync(int16_t nPlayer, float *fPeak)
{
    char path[4096];
    int r = player_file(nPlayer, path, sizeof path);
    return (int16_t)(r ? r : peak(path, fPeak));
}

int16_t djAnalyseSoundPeakForNormalization(int16_t nPlayer)
{
    float fPeak;
    int r = djAnalyseSoundPeakForNormalizationSync(nPlayer, &fPeak);
    if (r == ERR_NOERROR) post_player_event(nPlayer, EV_PEAK_DETECTED, (int)fPeak, 0, fPeak, NULL);
    return (int16_t)r;
}

int16_t djEnableNormalizationOnPlayer(int16_t nPlayer, int bEnable, float fTarget, float fBelow, float fAbove)
    PLAYER_CALL((void)fTarget; (void)fBelow; (void)fAbove; a->normalization = bEnable)

int normalization_enabled(int nPlayer) { return g_an[nPlayer].normalization; }  /* under g_lock */

/* ---- BPM and beats ---- */

/* The beats between from and to ms (to <= 0: the end), in ms; their count. */
static int detect_beats(const char *path, int from, int to, int *beats, int max)
{
    player_t p;
    long n;
    float *lv = read_levels(path, &p, &n);
    if (!lv) return ERR_CANNOT_LOAD_FILE;
    int win = p.frequency / 50, nwin = (int)(n / win), count = 0;
    double *energy = calloc(nwin + 1, sizeof *energy), last_beat = -1e9;
    for (int w = 0; w < nwin; w++)
        for (int i = 0; i < win; i++) energy[w] += lv[(long)w * win + i] * lv[(long)w * win + i];
    for (int w = 0; w < nwin && count < max; w++)
    {
        double avg = 0, ms = w * 20.0;
        int k0 = w - 50 < 0 ? 0 : w - 50;
        for (int k = k0; k < w; k++) avg += energy[k];
        avg = w > k0 ? avg / (w - k0) : 0;
        if (ms < from || (to > 0 && ms > to)) continue;
        if (energy[w] > 0.001 * win && energy[w] > 4 * avg && ms - last_beat >= 100)
        {
            beats[count++] = (int)ms;
            last_beat = ms;
        }
    }
    free(energy);
    free(lv);
    return count;
}

/* Automatic: each sound loaded gets its BPM as RequestSoundBPM gives it. */
void djSetAutomaticBPM(int bAutoBPM) { pthread_mutex_lock(&g_lock); g_auto_bpm = bAutoBPM; pthread_mutex_unlock(&g_lock); }
int16_t djBPMGetDetectionType(void) { return (int16_t)g_bpm_type; }
int16_t djBPMSetDetectionType(int16_t nType) { g_bpm_type = nType; return ERR_NOERROR; }

int16_t djAnalyseSoundBPM(int16_t nPlayer)
{
    char path[4096];
    int r = player_file(nPlayer, path, sizeof path);
    if (r) return (int16_t)r;
    int *beats = malloc(MAX_BEATS * sizeof *beats), n = detect_beats(path, 0, 0, beats, MAX_BEATS);
    float bpm = 0;
    if (n > 1) bpm = 60000.0f * (n - 1) / (beats[n - 1] - beats[0]);
    free(beats);
    post_player_event(nPlayer, EV_BPM_AVAILABLE, (int)(bpm + 0.5f), 0, bpm, NULL);
    return ERR_NOERROR;
}

int16_t djBeatsDetectionGetParams(int16_t nPlayer, float *fBandwidth, float *fCenter, float *fRelease)
    PLAYER_CALL(*fBandwidth = a->beat_bandwidth; *fCenter = a->beat_center; *fRelease = a->beat_release)
int16_t djBeatsDetectionSetParams(int16_t nPlayer, float fBandwidth, float fCenter, float fRelease)
    PLAYER_CALL(a->beat_bandwidth = fBandwidth; a->beat_center = fCenter; a->beat_release = fRelease)
/* Real time: each beat of the sound raises the beats event (its position in ms) as the play passes it. */
int16_t djBeatsDetectionRealTimeEnable(int16_t nPlayer, int bEnable) PLAYER_CALL(a->beats_rt = bEnable)
int16_t djBeatsDetectionOfflineSetRange(int16_t nPlayer, int nStart, int nEnd) PLAYER_CALL(a->beats_from = nStart; a->beats_to = nEnd)
int djBeatsDetectionOfflineGetBeatsCount(int16_t nPlayer) PLAYER_CALL(r_ = a->nbeats)
int djBeatsDetectionOfflineGetBeatPosition(int16_t nPlayer, int nIndex)
    PLAYER_CALL(r_ = nIndex >= 0 && nIndex < a->nbeats ? a->beats[nIndex] : ERR_INDEX_ARGUMENT)

int16_t djBeatsDetectionOfflineRequest(int16_t nPlayer)
{
    char path[4096];
    int r = player_file(nPlayer, path, sizeof path);
    if (r) return (int16_t)r;
    int *beats = malloc(MAX_BEATS * sizeof *beats);
    pthread_mutex_lock(&g_lock);
    int from = g_an[nPlayer].beats_from, to = g_an[nPlayer].beats_to;
    pthread_mutex_unlock(&g_lock);
    int n = detect_beats(path, from, to, beats, MAX_BEATS);
    pthread_mutex_lock(&g_lock);
    g_an[nPlayer].nbeats = n;
    memcpy(g_an[nPlayer].beats, beats, n * sizeof *beats);
    pthread_mutex_unlock(&g_lock);
    free(beats);
    post_player_event(nPlayer, EV_BEATS_DETECTED, n, 0, 0, NULL);
    return ERR_NOERROR;
}

/* ---- detection on load and while playing ---- */

/* The silent stretches of the file as start, end pairs in *out; their count. */
static int silences(const char *path, int threshold, int min_ms, int **out)
{
    player_t p;
    long n;
    float *lv = read_levels(path, &p, &n);
    *out = NULL;
    if (!lv) return 0;
    int win = p.frequency / 50, count = 0, start = -1;
    for (long w = 0; w * win <= n; w++)
    {
        float peak = 0;
        for (long i = w * win; i < (w + 1) * win && i < n; i++) if (lv[i] > peak) peak = lv[i];
        int quiet = (w + 1) * win <= n && peak * 100 <= threshold;
        if (quiet && start < 0) start = (int)w * 20;
        if (!quiet && start >= 0)
        {
            if ((int)w * 20 - start >= (min_ms > 20 ? min_ms : 20))
            {
                *out = realloc(*out, (count + 1) * 2 * sizeof **out);
                (*out)[2 * count] = start; (*out)[2 * count + 1] = (int)w * 20;
                count++;
            }
            start = -1;
        }
    }
    free(lv);
    return count;
}

typedef struct { int player, event, data1, data2; } detected_t;

/* For each player: a sound newly loaded gets its automatic BPM and silence; a playing one raises
   the real-time beats and silences passed since the last tick. */
static void detection_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        char path[4096];
        pthread_mutex_lock(&g_lock);
        player_t *p = &g_players[i];
        analysis_t *a = &g_an[i];
        int file = p->allocated && p->loaded && !p->stream && !p->midi;
        int new_load = file && a->seen_load != p->load_id;
        if (p->allocated) a->seen_load = p->load_id;
        int bpm = new_load && g_auto_bpm, silence = new_load && g_auto_silence;
        int initial = g_auto_silence_initial, final = g_auto_silence_final;
        int rt = file && (a->beats_rt || a->silence_rt) && p->status == STATUS_PLAYING;
        int work = rt && a->rt_load != p->load_id, threshold = a->silence_threshold, min_ms = a->silence_min;
        if (file) snprintf(path, sizeof path, "%s", p->path);
        if (!rt) a->rt_last = -1;
        pthread_mutex_unlock(&g_lock);
        if (bpm) djAnalyseSoundBPM((int16_t)i);
        if (silence) djAnalyseSoundSilence((int16_t)i, initial, final);
        if (!rt) continue;

        int *beats = NULL, *quiet = NULL, nbeats = 0, nquiet = 0;
        if (work)
        {
            beats = malloc(MAX_BEATS * sizeof *beats);
            nbeats = detect_beats(path, 0, 0, beats, MAX_BEATS);
            nquiet = silences(path, threshold, min_ms, &quiet);
        }
        detected_t *ev = NULL;
        int n = 0;
        pthread_mutex_lock(&g_lock);
        if (work)
        {
            free(a->rt_beats); free(a->rt_silences);
            a->rt_beats = beats; a->rt_silences = quiet;
            a->nrt_beats = nbeats > 0 ? nbeats : 0; a->nrt_silences = nquiet;
            a->rt_load = p->load_id;
        }
        double pos = player_pos(p), from = a->rt_last;
        a->rt_last = pos;
        if (from < 0 || pos < from) from = pos - 60;    /* just started or moved back: only what is here now */
        int len = min_ms > 20 ? min_ms : 20;
        ev = malloc((a->nrt_beats + a->nrt_silences) * sizeof *ev + 1);
        for (int k = 0; a->beats_rt && k < a->nrt_beats; k++)
            if (a->rt_beats[k] > from && a->rt_beats[k] <= pos) ev[n++] = (detected_t){ i, EV_BEATS_DETECTED, a->rt_beats[k], 0 };
        for (int k = 0; a->silence_rt && k < a->nrt_silences; k++)
        {
            double at = a->rt_silences[2 * k] + len;
            if (at > from && at <= pos) ev[n++] = (detected_t){ i, EV_SILENCE_DETECTED, a->rt_silences[2 * k], a->rt_silences[2 * k + 1] };
        }
        pthread_mutex_unlock(&g_lock);
        for (int k = 0; k < n; k++) post_player_event(ev[k].player, ev[k].event, ev[k].data1, ev[k].data2, 0, NULL);
        free(ev);
    }
}

/* ---- export of a range to a WAV file ---- */

/* The last export of each player, kept until freed: its event gives its size in bytes. An empty
   pathname writes no file. */
static struct { unsigned char *wav; size_t size; } g_exported[MAX_PLAYERS];

int16_t djExportSoundToWav(int16_t nPlayer, const wchar16 *strPathname, int nStart, int nFinal)
{
    char src[4096];
    player_t p;
    int r = player_file(nPlayer, src, sizeof src);
    if (r) return (int16_t)r;
    memset(&p, 0, sizeof p);
    if (wav_read_header(src, &p) != 0) return ERR_CANNOT_LOAD_FILE;
    if (nStart < 0 || nStart > p.duration_ms || (nFinal > 0 && nFinal < nStart)) return ERR_VALUE_OUT_OF_RANGE;
    if (nFinal <= 0 || nFinal > p.duration_ms) nFinal = (int)p.duration_ms;
    long first = (long)((double)nStart * p.frequency / 1000), frames = (long)((double)nFinal * p.frequency / 1000) - first;
    uint32_t size = (uint32_t)(frames * p.block_align);
    unsigned char h[44], *data = malloc(size + 1);
    wav_header(h, p.format_tag, p.channels, p.frequency, p.bits, size);
    FILE *in = fopen(src, "rb");
    size_t got = 0;
    if (in && fseek(in, p.data_offset + first * p.block_align, SEEK_SET) == 0) got = fread(data, 1, size, in);
    if (in) fclose(in);
    memset(data + got, 0, size - got);
    char *path = w_to_utf8(strPathname);
    FILE *out = path[0] ? fopen(path, "wb") : NULL;
    int failed = path[0] && !out;
    free(path);
    if (out) { fwrite(h, 1, 44, out); fwrite(data, 1, size, out); fclose(out); }
    if (failed) { free(data); return ERR_CANNOT_LOAD_FILE; }
    /* The player keeps the last export's bytes for CopyMemoryExportedWav. */
    unsigned char *wav = malloc(44 + size);
    memcpy(wav, h, 44);
    memcpy(wav + 44, data, size);
    free(data);
    pthread_mutex_lock(&g_lock);
    free(g_exported[nPlayer].wav);
    g_exported[nPlayer].wav = wav;
    g_exported[nPlayer].size = 44 + size;
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_EXPORT_WAV_DONE, (int)(44 + size), 0, 0, NULL);
    return ERR_NOERROR;
}

/* Copies the first nBufferLength bytes of the last export (all of it when it is shorter). */
int16_t djCopyMemoryExportedWav(int16_t nPlayer, unsigned char *pBuffer, int nBufferLength)
{
    PLAYER_CALL(if (!g_exported[nPlayer].wav) r_ = ERR_NO_SOUND_LOADED;
                else if (!pBuffer || nBufferLength <= 0) r_ = ERR_VALUE_OUT_OF_RANGE;
                else memcpy(pBuffer, g_exported[nPlayer].wav, nBufferLength < (int)g_exported[nPlayer].size ? (size_t)nBufferLength : g_exported[nPlayer].size))
}

void djFreeMemoryExportedWav(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    if (nPlayer >= 0 && nPlayer < MAX_PLAYERS) { free(g_exported[nPlayer].wav); g_exported[nPlayer].wav = NULL; }
    pthread_mutex_unlock(&g_lock);
}

/* ---- RIFF INFO strings, in the order of enumWavChunkStringInfo ---- */

static const char *g_info_ids[] = { "INAM", "IART", "IPRD", "ICMT", "ICRD", "IGNR", "ICOP", "IENG", "ISFT", "ISBJ", "ITRK" };

unsigned char *riff_find_chunk(const char *path, const char *id, uint32_t *size)
{
    unsigned char c[8], *found = NULL;
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    long end = 0x7fffffff;
    fseek(f, 12, SEEK_SET);
    while (!found && ftell(f) < end && fread(c, 1, 8, f) == 8)
    {
        uint32_t len = c[4] | c[5] << 8 | c[6] << 16 | (uint32_t)c[7] << 24;
        char list_type[4];
        if (!memcmp(c, id, 4)) { found = malloc(len + 1); *size = (uint32_t)fread(found, 1, len, f); found[*size] = 0; }
        else if (!memcmp(c, "LIST", 4) && fread(list_type, 1, 4, f) == 4 && !memcmp(list_type, "INFO", 4)) ;  /* its items follow */
        else fseek(f, len + (len & 1) - (!memcmp(c, "LIST", 4) ? 4 : 0), SEEK_CUR);
    }
    fclose(f);
    return found;
}

/* The chunk id in the player's file (riff_find_chunk). */
static unsigned char *find_chunk(int16_t nPlayer, const char *id, uint32_t *size)
{
    char path[4096];
    if (player_file(nPlayer, path, sizeof path)) return NULL;
    return riff_find_chunk(path, id, size);
}

int16_t djIsWavChunkAvailable(int16_t nPlayer, const wchar16 *strChunkId)
{
    char *id = w_to_utf8(strChunkId);
    uint32_t size;
    unsigned char *c = strlen(id) == 4 ? find_chunk(nPlayer, id, &size) : NULL;
    free(id);
    free(c);
    return c != NULL;
}

int djGetWavChunkStringInfoDotNet(int16_t nPlayer, int16_t nInfoField, wchar16 *pBuffer, int nLength)
{
    uint32_t size;
    if (nInfoField < 0 || nInfoField >= (int)(sizeof g_info_ids / sizeof *g_info_ids)) return ERR_VALUE_OUT_OF_RANGE;
    char path[4096];
    int r = player_file(nPlayer, path, sizeof path);
    if (r) return r;
    unsigned char *c = find_chunk(nPlayer, g_info_ids[nInfoField], &size);
    if (!c) return ERR_VALUE_OUT_OF_RANGE;
    utf8_to_w((const char *)c, pBuffer, nLength / 2);
    free(c);
    return ERR_NOERROR;
}

/* ---- balance, the second volume and the volume slides ---- */

int djGetPlayerBalanceFloat(int16_t nPlayer, float *fValue) PLAYER_CALL(*fValue = a->balance)
int djSetPlayerBalanceFloat(int16_t nPlayer, float fValue)
    PLAYER_CALL(if (fValue < -100 || fValue > 100) r_ = ERR_VALUE_OUT_OF_RANGE; else a->balance = fValue)
float djGetPlayerVolumeDS(int16_t nPlayer, int16_t nScaleType)
{
    pthread_mutex_lock(&g_lock);
    float v = valid_player(nPlayer) ? volume_to_scale(g_an[nPlayer].volume_ds, nScaleType) : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return v;
}
int djSetPlayerVolumeDS(int16_t nPlayer, float fValue, int16_t nScaleType) PLAYER_CALL(a->volume_ds = volume_from_scale(fValue, nScaleType))

static int slide(int16_t nPlayer, int nDuration, float fTarget)
{
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    if (nDuration < 0) return ERR_VALUE_OUT_OF_RANGE;
    analysis_t *a = &g_an[nPlayer];
    a->slide_from = g_players[nPlayer].volume;
    a->slide_to = fTarget;
    a->slide_start = now_ms();
    a->slide_ms = nDuration;
    a->sliding = 1;
    return ERR_NOERROR;
}

int16_t djSlidePlayerVolume(int16_t nPlayer, int nDuration, float fTarget, int16_t nScale, int16_t nCurve, int16_t lx, int16_t ly, int16_t rx, int16_t ry)
{
    (void)nCurve; (void)lx; (void)ly; (void)rx; (void)ry;
    pthread_mutex_lock(&g_lock);
    int r = slide(nPlayer, nDuration, volume_from_scale(fTarget, nScale));
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djSlidePlayerVolumeDes(int16_t nPlayer, int nDuration, float fTarget, int16_t nScale, int16_t nCurve, int nDesigner)
{
    (void)nDesigner;
    return djSlidePlayerVolume(nPlayer, nDuration, fTarget, nScale, nCurve, 0, 0, 0, 0);
}

int16_t djPlayerVolumeIsSliding(int16_t nPlayer) PLAYER_CALL(r_ = a->sliding)

int16_t djSetSmoothingVolumeCurve(int16_t nPlayer, int16_t nFadeIn, int nDuration, int16_t nCurve, int16_t lx, int16_t ly, int16_t rx, int16_t ry)
    PLAYER_CALL((void)nFadeIn; (void)nDuration; (void)nCurve; (void)lx; (void)ly; (void)rx; (void)ry)
int16_t djSetSmoothingVolumeCurveDes(int16_t nPlayer, int16_t nFadeIn, int nDuration, int16_t nCurve, int nDesigner)
    PLAYER_CALL((void)nFadeIn; (void)nDuration; (void)nCurve; (void)nDesigner)

/* Moves each sliding volume along its line, by the clock. */
static void slides_tick(void)
{
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        analysis_t *a = &g_an[i];
        if (!a->sliding || !g_players[i].allocated) continue;
        double t = a->slide_ms > 0 ? (now_ms() - a->slide_start) / a->slide_ms : 1;
        if (t >= 1) { t = 1; a->sliding = 0; }
        g_players[i].volume = (float)(a->slide_from + (a->slide_to - a->slide_from) * t);
    }
    pthread_mutex_unlock(&g_lock);
}

/* ---- sample rate ---- */

int djGetSampleRate(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    player_t *p = &g_players[nPlayer < 0 || nPlayer >= MAX_PLAYERS ? 0 : nPlayer];
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !p->loaded ? ERR_NO_SOUND_LOADED
          : (int)(p->frequency * (p->speed > 0 ? p->speed : 1) + 0.5);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djSetSampleRate(int16_t nPlayer, int nSampleRate)
{
    pthread_mutex_lock(&g_lock);
    player_t *p = &g_players[nPlayer < 0 || nPlayer >= MAX_PLAYERS ? 0 : nPlayer];
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !p->loaded ? ERR_NO_SOUND_LOADED : nSampleRate <= 0 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        p->pos_ms = player_pos(p);
        p->started_at = now_ms();
        p->speed = (double)nSampleRate / p->frequency;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- stream mixers: one per output; players join and leave them ---- */

static int mixer_create(int16_t nOutput, int nFrequency, int16_t nChannels)
{
    if (!djCheckOutput(nOutput) || nFrequency <= 0 || nChannels <= 0) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    int i;
    for (i = 0; i < g_nmixers && g_mixers[i].output != nOutput; i++) ;
    int r = i < MAX_MIXERS ? i + 1 : ERR_VALUE_OUT_OF_RANGE;
    if (i < MAX_MIXERS)
    {
        /* Other settings than before: the mixer is made anew and its players are removed. */
        if (i == g_nmixers || g_mixers[i].frequency != nFrequency || g_mixers[i].channels != nChannels)
            memset(g_mixers[i].players, 0, sizeof g_mixers[i].players);
        g_mixers[i].id = i + 1; g_mixers[i].output = nOutput; g_mixers[i].frequency = nFrequency; g_mixers[i].channels = nChannels;
        if (i == g_nmixers) g_nmixers++;
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djStreamMixerCreate(int hWnd, int16_t nOutput, int nFrequency, int16_t nChannels) { (void)hWnd; return (int16_t)mixer_create(nOutput, nFrequency, nChannels); }
int16_t djStreamMixerCreateWithSurround(int hWnd, int16_t nOutput, int nFrequency, int16_t nChannels) { (void)hWnd; return (int16_t)mixer_create(nOutput, nFrequency, nChannels); }

int16_t djStreamMixerGetIdFromOutput(int16_t nOutput)
{
    if (!djCheckOutput(nOutput)) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    int id = 0;
    for (int i = 0; i < g_nmixers; i++) if (g_mixers[i].output == nOutput) id = g_mixers[i].id;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)id;
}

int stream_mixer_exists(int nStreamMixerID)
{
    pthread_mutex_lock(&g_lock);
    int r = nStreamMixerID >= 1 && nStreamMixerID <= g_nmixers;
    pthread_mutex_unlock(&g_lock);
    return r;
}

static int16_t mixer_player(int16_t nMixer, int16_t nPlayer, int value)
{
    pthread_mutex_lock(&g_lock);
    int r = nMixer < 1 || nMixer > g_nmixers ? ERR_INDEX_ARGUMENT : !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        if (value < 0 && !g_mixers[nMixer - 1].players[nPlayer]) r = ERR_INDEX_ARGUMENT;
        else g_mixers[nMixer - 1].players[nPlayer] = value < 0 ? 0 : value;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djStreamMixerPlayerAdd(int16_t nMixer, int16_t nPlayer) { return mixer_player(nMixer, nPlayer, 1); }
int16_t djStreamMixerPlayerAddToChannel(int16_t nMixer, int16_t nPlayer, int16_t nSpeaker) { return mixer_player(nMixer, nPlayer, nSpeaker + 2); }
int16_t djStreamMixerPlayerRemove(int16_t nMixer, int16_t nPlayer) { return mixer_player(nMixer, nPlayer, -1); }

/* ---- utilities ---- */

void djConsoleWait(int nWaitTimeMs)
{
    struct timespec ts = { nWaitTimeMs / 1000, (long)(nWaitTimeMs % 1000) * 1000000 };
    while (nWaitTimeMs > 0 && nanosleep(&ts, &ts) != 0) ;   /* the runtime's signals wake it early */
}
void djContainerIsWinService(void) {}
