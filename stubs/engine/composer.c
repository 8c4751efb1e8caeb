/*
 * Stand-in for the engine's sound composer: a session on a player holds items (sound files,
 * RAW sound files, from disk or from memory, and speech) placed on its channels at an offset.
 * It mixes and speaks nothing. An item's duration comes from its WAV header, from a RAW
 * item's length and format, or from a speech text's words (speech.c). While the session
 * plays, each item raises its started and completed events at its offset and its end. A sound
 * file item's load range, RAW format and volume smoothing are kept. The session is saved to and
 * loaded from an XML file.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* enumPlayerSoundComposerTypes */
#define TYPE_SOUND_FILE      0
#define TYPE_SOUND_FILE_RAW  1
#define TYPE_SPEECH_FILE     2
#define TYPE_SPEECH_STRING   3

/* enumPlayerEvents */
#define EV_ITEM_STARTED    100
#define EV_ITEM_COMPLETED  101

/* enumErrorCodes */
#define ERR_INVALID_SESSION_FILE  -150
#define ERR_INVALID_ITEM          -151

#define RAW_BYTES_PER_SAMPLE 2   /* enumRAWEncodeModes: 16-bit PCM */
#define ENDLESS_MS 1e12          /* a session without automatic stop plays until it is stopped */

typedef struct
{
    int    id, type, channel, downmix, offset, duration, voice, channels_src;
    int    state;                /* 0 waiting, 1 started, 2 completed: the events raised so far */
    int    range_start, range_end, smooth_in, smooth_out;      /* a sound file's load range and volume smoothing */
    int    raw_mode, raw_big_endian, raw_rate;                 /* a RAW item's format */
    float  amplitude;
    char  *name, *content;       /* UTF-8 */
} item_t;

typedef struct
{
    int     created, rate, channels, autostop;
    int     load_id;             /* the player's load_id when the session was made */
    item_t *items;
    int     count;
    int     append_to, append_gap; /* ItemAppendNext: the item the next added item follows */
} session_t;

static session_t g_sessions[MAX_PLAYERS];
static int g_next_id = 1;

/* The session of a player that holds one, no other sound having been loaded on it since (call
   under g_lock). */
static session_t *session_of(int nPlayer)
{
    if (!valid_player(nPlayer) || !g_players[nPlayer].loaded || !g_sessions[nPlayer].created) return NULL;
    player_t *p = &g_players[nPlayer];
    return p->load_id == g_sessions[nPlayer].load_id && !p->path[0] ? &g_sessions[nPlayer] : NULL;
}

static item_t *item_of(int nPlayer, int id)
{
    session_t *s = session_of(nPlayer);
    for (int i = 0; s && i < s->count; i++)
        if (s->items[i].id == id) return &s->items[i];
    return NULL;
}

/* The player plays the session up to its last item's end, or without end. */
static void update_duration(int nPlayer)
{
    session_t *s = &g_sessions[nPlayer];
    double end = 0;
    for (int i = 0; i < s->count; i++)
        if (s->items[i].offset + s->items[i].duration > end) end = s->items[i].offset + s->items[i].duration;
    g_players[nPlayer].duration_ms = s->autostop ? end : ENDLESS_MS;
}

static void free_items(session_t *s)
{
    for (int i = 0; i < s->count; i++) { free(s->items[i].name); free(s->items[i].content); }
    free(s->items);
    s->items = NULL;
    s->count = 0;
}

static void session_reset(int nPlayer, int nSampleRate, int nChannels, int bAutoStop)
{
    session_t *s = &g_sessions[nPlayer];
    player_t *p = &g_players[nPlayer];
    free_items(s);
    s->created = 1; s->rate = nSampleRate; s->channels = nChannels; s->autostop = bAutoStop;
    s->append_to = -1;
    s->load_id = p->load_id;
    p->loaded = 1; p->stream = 0; p->path[0] = 0;
    p->status = STATUS_STOPPED; p->pos_ms = 0;
    update_duration(nPlayer);
}

/* Adds an item that takes over name and content (call under g_lock). */
static int16_t add_item(int nPlayer, int type, char *name, char *content, int nChannel, int bDownMix,
                        int nOffsetMs, int duration, int channels_src, int nVoice, int *nUniqueId)
{
    session_t *s = session_of(nPlayer);
    if (!s) { free(name); free(content); return ERR_NO_SOUND_LOADED; }
    item_t *target = s->append_to >= 0 ? item_of(nPlayer, s->append_to) : NULL;
    if (target) nOffsetMs = target->offset + target->duration + s->append_gap;
    s->append_to = -1;
    s->items = realloc(s->items, (s->count + 1) * sizeof *s->items);
    item_t *it = &s->items[s->count++];
    memset(it, 0, sizeof *it);
    it->id = g_next_id++; it->type = type; it->name = name; it->content = content;
    it->channel = nChannel; it->downmix = bDownMix; it->offset = nOffsetMs; it->duration = duration;
    it->channels_src = channels_src; it->voice = nVoice; it->amplitude = 1.0f;
    *nUniqueId = it->id;
    update_duration(nPlayer);
    return ERR_NOERROR;
}

static int range_duration(double full, int nStart, int nEnd)
{
    double end = nEnd > 0 && nEnd < full ? nEnd : full;
    return end > nStart ? (int)(end - nStart) : 0;
}

static int16_t add_wav(int16_t nPlayer, const wchar16 *strName, int nChannel, const char *path, const char *content,
                       int bDownMix, int nOffsetMs, int nStart, int nEnd, int *nUniqueId)
{
    player_t info;
    memset(&info, 0, sizeof info);
    if (wav_read_header(path, &info) != 0) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    int16_t r = add_item(nPlayer, TYPE_SOUND_FILE, w_to_utf8(strName), strdup(content), nChannel, bDownMix, nOffsetMs,
                         range_duration(info.duration_ms, nStart, nEnd), info.channels, 0, nUniqueId);
    if (r == ERR_NOERROR) { item_t *it = item_of(nPlayer, *nUniqueId); it->range_start = nStart; it->range_end = nEnd; }
    pthread_mutex_unlock(&g_lock);
    return r;
}

static int16_t add_raw(int16_t nPlayer, const wchar16 *strName, int nChannel, long length, const char *content, int nEncodeMode,
                       int bIsBigEndian, int nFrequency, int nChannels, int bDownMix, int nOffsetMs, int nStart, int nEnd, int *nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = session_of(nPlayer);
    /* A frequency or channel count of 0 reads the samples in the session's format. */
    int rate = nFrequency > 0 ? nFrequency : s ? s->rate : 0;
    int channels = nChannels > 0 ? nChannels : s ? s->channels : 0;
    double full = rate > 0 && channels > 0 ? length * 1000.0 / ((double)rate * channels * RAW_BYTES_PER_SAMPLE) : 0;
    int16_t r = add_item(nPlayer, TYPE_SOUND_FILE_RAW, w_to_utf8(strName), strdup(content), nChannel, bDownMix, nOffsetMs,
                         range_duration(full, nStart, nEnd), channels, 0, nUniqueId);
    if (r == ERR_NOERROR)
    {
        item_t *it = item_of(nPlayer, *nUniqueId);
        it->range_start = nStart; it->range_end = nEnd;
        it->raw_mode = nEncodeMode; it->raw_big_endian = bIsBigEndian; it->raw_rate = rate;
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djSoundComposerSessionCreate(int16_t nPlayer, int nSampleRate, int nChannels)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR) session_reset(nPlayer, nSampleRate, nChannels, 0);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djSoundComposerSessionAutomaticStopWhenDoneSet(int16_t nPlayer, int bAutomaticStop)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = session_of(nPlayer);
    if (s) { s->autostop = bAutomaticStop; update_duration(nPlayer); }
    pthread_mutex_unlock(&g_lock);
    return s ? ERR_NOERROR : ERR_NO_SOUND_LOADED;
}

int16_t djSoundComposerSessionAutomaticStopWhenDoneGet(int16_t nPlayer, int *bAutomaticStop)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = session_of(nPlayer);
    if (s) *bAutomaticStop = s->autostop;
    pthread_mutex_unlock(&g_lock);
    return s ? ERR_NOERROR : ERR_NO_SOUND_LOADED;
}

int16_t djSoundComposerSessionItemsCountGet(int16_t nPlayer, int *nCount)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = session_of(nPlayer);
    *nCount = s ? s->count : 0;
    pthread_mutex_unlock(&g_lock);
    return s ? ERR_NOERROR : ERR_NO_SOUND_LOADED;
}

int16_t djSoundComposerItemUniqueIdGet(int16_t nPlayer, int nIndex, int *nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    session_t *s = session_of(nPlayer);
    int16_t r = !s ? ERR_NO_SOUND_LOADED : nIndex < 0 || nIndex >= s->count ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR) *nUniqueId = s->items[nIndex].id;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djSoundComposerItemRemove(int16_t nPlayer, int nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    item_t *it = item_of(nPlayer, nUniqueId);
    if (it)
    {
        session_t *s = &g_sessions[nPlayer];
        free(it->name); free(it->content);
        int i = it - s->items;
        memmove(it, it + 1, (s->count - i - 1) * sizeof *it);
        s->count--;
        update_duration(nPlayer);
    }
    pthread_mutex_unlock(&g_lock);
    return it ? ERR_NOERROR : ERR_INVALID_ITEM;
}

int16_t djSoundComposerItemAppendNext(int16_t nPlayer, int nUniqueIdAppendTo, int nOffsetFromAppendPosInMs)
{
    pthread_mutex_lock(&g_lock);
    item_t *it = item_of(nPlayer, nUniqueIdAppendTo);
    if (it) { g_sessions[nPlayer].append_to = nUniqueIdAppendTo; g_sessions[nPlayer].append_gap = nOffsetFromAppendPosInMs; }
    pthread_mutex_unlock(&g_lock);
    return it ? ERR_NOERROR : ERR_INVALID_ITEM;
}

int16_t djSoundComposerItemSoundFileAdd(int16_t nPlayer, const wchar16 *strFriendlyName, int nChannel, const wchar16 *strPathname,
                                        int bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, int *nUniqueId)
{
    char *path = w_to_utf8(strPathname);
    int16_t r = add_wav(nPlayer, strFriendlyName, nChannel, path, path, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, nUniqueId);
    free(path);
    return r;
}

int16_t djSoundComposerItemSoundFileMemoryAdd(int16_t nPlayer, const wchar16 *strFriendlyName, int nChannel, const unsigned char *pBuffer,
                                              int nBufferLength, int bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, int *nUniqueId)
{
    /* The header is read through a temporary file, as the one that wav_read_header reads. */
    char path[4096];
    if (temp_write(path, sizeof path, "composer", pBuffer, nBufferLength)) return ERR_CANNOT_LOAD_FILE;
    int16_t r = add_wav(nPlayer, strFriendlyName, nChannel, path, "", bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, nUniqueId);
    unlink(path);
    return r;
}

int16_t djSoundComposerItemSoundFileRawAdd(int16_t nPlayer, const wchar16 *strFriendlyName, int nChannel, const wchar16 *strPathname,
                                           int nEncodeMode, int bIsBigEndian, int nFrequency, int nChannels, int bDownMixToMono,
                                           int nOffsetMs, int nStartPositionMs, int nEndPositionMs, int *nUniqueId)
{
    char *path = w_to_utf8(strPathname);
    FILE *f = fopen(path, "rb");
    int16_t r = ERR_CANNOT_LOAD_FILE;
    if (f)
    {
        fseek(f, 0, SEEK_END);
        long length = ftell(f);
        fclose(f);
        r = add_raw(nPlayer, strFriendlyName, nChannel, length, path, nEncodeMode, bIsBigEndian, nFrequency, nChannels, bDownMixToMono, nOffsetMs,
                    nStartPositionMs, nEndPositionMs, nUniqueId);
    }
    free(path);
    return r;
}

int16_t djSoundComposerItemSoundFileMemoryRawAdd(int16_t nPlayer, const wchar16 *strFriendlyName, int nChannel, const unsigned char *pBuffer,
                                                 int nBufferLength, int nEncodeMode, int bIsBigEndian, int nFrequency, int nChannels,
                                                 int bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, int *nUniqueId)
{
    (void)pBuffer;
    if (nBufferLength <= 0) return ERR_CANNOT_LOAD_FILE;
    return add_raw(nPlayer, strFriendlyName, nChannel, nBufferLength, "", nEncodeMode, bIsBigEndian, nFrequency, nChannels, bDownMixToMono, nOffsetMs,
                   nStartPositionMs, nEndPositionMs, nUniqueId);
}

static int16_t add_speech(int16_t nPlayer, const wchar16 *strFriendlyName, int nChannel, int type, char *content, int duration,
                          int nVoice, int bDownMixToMono, int nOffsetMs, int *nUniqueId)
{
    if (duration < 0) { free(content); return ERR_CANNOT_LOAD_FILE; }
    if (nVoice < 0 || nVoice >= speech_voices()) { free(content); return ERR_VALUE_OUT_OF_RANGE; }
    pthread_mutex_lock(&g_lock);
    int16_t r = add_item(nPlayer, type, w_to_utf8(strFriendlyName), content, nChannel, bDownMixToMono, nOffsetMs, duration, 1, nVoice, nUniqueId);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djSoundComposerItemSpeechFromStringAdd(int16_t nPlayer, const wchar16 *strFriendlyName, int nChannel, const wchar16 *strTextToSpeech,
                                               int nVoice, int bRemoveFinalSilence, int bDownMixToMono, int nOffsetMs, int *nUniqueId)
{
    (void)bRemoveFinalSilence;
    return add_speech(nPlayer, strFriendlyName, nChannel, TYPE_SPEECH_STRING, w_to_utf8(strTextToSpeech),
                      speech_duration_ms(strTextToSpeech), nVoice, bDownMixToMono, nOffsetMs, nUniqueId);
}

int16_t djSoundComposerItemSpeechFromFileAdd(int16_t nPlayer, const wchar16 *strFriendlyName, int nChannel, const wchar16 *strPathname,
                                             int nVoice, int bRemoveFinalSilence, int bDownMixToMono, int nOffsetMs, int *nUniqueId)
{
    (void)bRemoveFinalSilence;
    char *path = w_to_utf8(strPathname);
    return add_speech(nPlayer, strFriendlyName, nChannel, TYPE_SPEECH_FILE, path, speech_file_duration_ms(path),
                      nVoice, bDownMixToMono, nOffsetMs, nUniqueId);
}

/* Sets a speech item's text or text file and the duration that follows from it. */
static int16_t set_speech(int16_t nPlayer, int nUniqueId, int type, char *content, int duration)
{
    if (duration < 0) { free(content); return ERR_CANNOT_LOAD_FILE; }
    pthread_mutex_lock(&g_lock);
    item_t *it = item_of(nPlayer, nUniqueId);
    if (it && it->type == type)
    {
        free(it->content);
        it->content = content;
        it->duration = duration;
        update_duration(nPlayer);
    }
    else
        free(content);
    int16_t r = it && it->type == type ? ERR_NOERROR : ERR_INVALID_ITEM;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djSoundComposerItemSpeechStringSet(int16_t nPlayer, int nUniqueId, const wchar16 *strTextToSpeech)
{
    return set_speech(nPlayer, nUniqueId, TYPE_SPEECH_STRING, w_to_utf8(strTextToSpeech), speech_duration_ms(strTextToSpeech));
}

int16_t djSoundComposerItemSpeechFileSet(int16_t nPlayer, int nUniqueId, const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    return set_speech(nPlayer, nUniqueId, TYPE_SPEECH_FILE, path, speech_file_duration_ms(path));
}

/* Getters and setters of one item field: the body runs under g_lock with `it` the item. */
#define ITEM_CALL(...) \
    pthread_mutex_lock(&g_lock); \
    item_t *it = item_of(nPlayer, nUniqueId); \
    if (it) { __VA_ARGS__; update_duration(nPlayer); } \
    pthread_mutex_unlock(&g_lock); \
    return it ? ERR_NOERROR : ERR_INVALID_ITEM;

int16_t djSoundComposerItemAmplitudeGet(int16_t nPlayer, int nUniqueId, float *f) { ITEM_CALL(*f = it->amplitude) }
int16_t djSoundComposerItemAmplitudeSet(int16_t nPlayer, int nUniqueId, float f) { ITEM_CALL(it->amplitude = f) }
int16_t djSoundComposerItemOffsetGet(int16_t nPlayer, int nUniqueId, int *n) { ITEM_CALL(*n = it->offset) }
int16_t djSoundComposerItemOffsetSet(int16_t nPlayer, int nUniqueId, int n) { ITEM_CALL(it->offset = n) }
int16_t djSoundComposerItemSpeechVoiceGet(int16_t nPlayer, int nUniqueId, int *n) { ITEM_CALL(*n = it->voice) }
int16_t djSoundComposerItemSpeechVoiceSet(int16_t nPlayer, int nUniqueId, int n) { ITEM_CALL(it->voice = n) }
int16_t djSoundComposerItemTypeGet(int16_t nPlayer, int nUniqueId, int *n) { ITEM_CALL(*n = it->type) }
int16_t djSoundComposerItemInfoGet(int16_t nPlayer, int nUniqueId, int *nDurationMs, int *nChannelsSource)
{
    ITEM_CALL(*nDurationMs = it->duration; *nChannelsSource = it->channels_src)
}
int16_t djSoundComposerItemChannelGet(int16_t nPlayer, int nUniqueId, int *nChannel, int *bDownMix)
{
    ITEM_CALL(*nChannel = it->channel; *bDownMix = it->downmix)
}
int16_t djSoundComposerItemChannelSet(int16_t nPlayer, int nUniqueId, int nChannel, int bDownMix)
{
    ITEM_CALL(it->channel = nChannel; it->downmix = bDownMix)
}
int16_t djSoundComposerItemFriendlyNameSet(int16_t nPlayer, int nUniqueId, const wchar16 *strName)
{
    ITEM_CALL(free(it->name); it->name = w_to_utf8(strName))
}
int16_t djSoundComposerItemFriendlyNameGetDotNet(int16_t nPlayer, int nUniqueId, wchar16 *pBuffer, int nSize)
{
    ITEM_CALL(utf8_to_w(it->name, pBuffer, nSize))
}
int16_t djSoundComposerItemContentGetDotNet(int16_t nPlayer, int nUniqueId, wchar16 *pBuffer, int nSize)
{
    ITEM_CALL(utf8_to_w(it->content, pBuffer, nSize))
}

/* The same for a sound file item (RAW or not), or a RAW one only. */
#define FILE_ITEM_CALL(raw_only, ...) \
    pthread_mutex_lock(&g_lock); \
    item_t *it = item_of(nPlayer, nUniqueId); \
    if (it && (it->type == TYPE_SOUND_FILE_RAW || (!(raw_only) && it->type == TYPE_SOUND_FILE))) { __VA_ARGS__; } else it = NULL; \
    pthread_mutex_unlock(&g_lock); \
    return it ? ERR_NOERROR : ERR_INVALID_ITEM;

int16_t djSoundComposerItemSoundFileLoadRangeGet(int16_t nPlayer, int nUniqueId, int *nStartPositionMs, int *nEndPositionMs)
{
    FILE_ITEM_CALL(0, *nStartPositionMs = it->range_start; *nEndPositionMs = it->range_end)
}
int16_t djSoundComposerItemSoundFileVolumeSmoothingGet(int16_t nPlayer, int nUniqueId, int *nSlideDurationStartMs, int *nSlideDurationEndMs)
{
    FILE_ITEM_CALL(0, *nSlideDurationStartMs = it->smooth_in; *nSlideDurationEndMs = it->smooth_out)
}
int16_t djSoundComposerItemSoundFileVolumeSmoothingSet(int16_t nPlayer, int nUniqueId, int nSlideDurationStartMs, int nSlideDurationEndMs)
{
    FILE_ITEM_CALL(0, it->smooth_in = nSlideDurationStartMs; it->smooth_out = nSlideDurationEndMs)
}
int16_t djSoundComposerItemSoundFileRawInfoGet(int16_t nPlayer, int nUniqueId, int *nEncodeMode, int *bIsBigEndian, int *nFrequency, int *nChannels)
{
    FILE_ITEM_CALL(1, *nEncodeMode = it->raw_mode; *bIsBigEndian = it->raw_big_endian; *nFrequency = it->raw_rate; *nChannels = it->channels_src)
}

/* The session's position inside an item, or -1 while the item is not playing (call under g_lock). */
static double item_pos(int nPlayer, item_t *it)
{
    player_t *p = &g_players[nPlayer];
    if (p->status != STATUS_PLAYING && p->status != STATUS_PAUSED) return -1;
    double pos = player_pos(p) - it->offset;
    return pos >= 0 && pos < it->duration ? pos : -1;
}

int16_t djSoundComposerItemIsPlaying(int16_t nPlayer, int nUniqueId, int *bIsPlaying) { ITEM_CALL(*bIsPlaying = item_pos(nPlayer, it) >= 0) }
int16_t djSoundComposerItemPlaybackPositionGet(int16_t nPlayer, int nUniqueId, int *nPositionInMs)
{
    ITEM_CALL(double pos = item_pos(nPlayer, it); *nPositionInMs = pos < 0 ? 0 : (int)pos)
}

/* Raises each item's started and completed events as the playing session reaches them. */
static void composer_tick(void)
{
    int (*events)[3] = NULL, n = 0;
    pthread_mutex_lock(&g_lock);
    for (int pl = 0; pl < MAX_PLAYERS; pl++)
    {
        session_t *s = session_of(pl);
        if (!s) continue;
        player_t *p = &g_players[pl];
        int running = p->status == STATUS_PLAYING || p->status == STATUS_PAUSED;
        double pos = player_pos(p);
        for (int i = 0; i < s->count; i++)
        {
            item_t *it = &s->items[i];
            int want = !running || pos < it->offset ? 0 : pos < it->offset + it->duration ? 1 : 2;
            if (want == it->state) continue;
            events = realloc(events, (n + 2) * sizeof *events);
            if (want > it->state && it->state == 0) { events[n][0] = pl; events[n][1] = EV_ITEM_STARTED; events[n++][2] = it->id; }
            if (want == 2 || (want == 0 && it->state == 1)) { events[n][0] = pl; events[n][1] = EV_ITEM_COMPLETED; events[n++][2] = it->id; }
            it->state = want;
        }
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < n; i++)
        post_player_event(events[i][0], events[i][1], events[i][2], 0, 0, NULL);
    free(events);
}

static void __attribute__((constructor)) composer_init(void)
{
    add_tick_hook(composer_tick);
}

/* ---- session files ---- */

static void xml_attr(FILE *f, const char *name, const char *value)
{
    fprintf(f, " %s=\"", name);
    for (; *value; value++)
    {
        if (*value == '&') fputs("&amp;", f);
        else if (*value == '<') fputs("&lt;", f);
        else if (*value == '>') fputs("&gt;", f);
        else if (*value == '"') fputs("&quot;", f);
        else if (*value == '\n') fputs("&#10;", f);
        else fputc(*value, f);
    }
    fputc('"', f);
}

/* The value of attribute name in the tag that starts at tag (malloc'd; empty when absent). */
static char *xml_get(const char *tag, const char *name)
{
    char key[32];
    snprintf(key, sizeof key, " %s=\"", name);
    const char *end = strchr(tag, '>');
    const char *v = strstr(tag, key);
    if (!v || !end || v > end) return strdup("");
    v += strlen(key);
    char *out = malloc(strlen(v) + 1), *o = out;
    while (*v && *v != '"')
    {
        static const char *ent[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&#10;", "\n" } };
        int k = 0;
        for (; k < 5 && strncmp(v, ent[k][0], strlen(ent[k][0])); k++) {}
        if (k < 5) { *o++ = ent[k][1][0]; v += strlen(ent[k][0]); }
        else *o++ = *v++;
    }
    *o = 0;
    return out;
}

static int xml_int(const char *tag, const char *name)
{
    char *v = xml_get(tag, name);
    int n = atoi(v);
    free(v);
    return n;
}

int16_t djSoundComposerSessionSave(int16_t nPlayer, const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    pthread_mutex_lock(&g_lock);
    session_t *s = session_of(nPlayer);
    FILE *f = s ? fopen(path, "w") : NULL;
    if (f)
    {
        fprintf(f, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<SoundComposerSession samplerate=\"%d\" channels=\"%d\" autostop=\"%d\">\n",
                s->rate, s->channels, s->autostop);
        for (int i = 0; i < s->count; i++)
        {
            item_t *it = &s->items[i];
            fprintf(f, "  <Item type=\"%d\" channel=\"%d\" downmix=\"%d\" offset=\"%d\" duration=\"%d\" channels=\"%d\" voice=\"%d\" amplitude=\"%d\"",
                    it->type, it->channel, it->downmix, it->offset, it->duration, it->channels_src, it->voice, (int)(it->amplitude * 1000 + 0.5f));
            fprintf(f, " start=\"%d\" end=\"%d\" smoothin=\"%d\" smoothout=\"%d\" rawmode=\"%d\" bigendian=\"%d\" rate=\"%d\"",
                    it->range_start, it->range_end, it->smooth_in, it->smooth_out, it->raw_mode, it->raw_big_endian, it->raw_rate);
            xml_attr(f, "name", it->name);
            xml_attr(f, "content", it->content);
            fputs(" />\n", f);
        }
        fputs("</SoundComposerSession>\n", f);
        fclose(f);
    }
    pthread_mutex_unlock(&g_lock);
    free(path);
    return !s ? ERR_NO_SOUND_LOADED : f ? ERR_NOERROR : ERR_INVALID_SESSION_FILE;
}

int16_t djSoundComposerSessionLoad(int16_t nPlayer, const wchar16 *strPathname)
{
    long n;
    char *text = w_read_file(strPathname, &n);
    if (!text) return ERR_INVALID_SESSION_FILE;
    const char *root = strstr(text, "<SoundComposerSession ");
    if (strncmp(text, "<?xml", 5) || !root || !strstr(root, "</SoundComposerSession>")) { free(text); return ERR_INVALID_SESSION_FILE; }
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR)
    {
        session_reset(nPlayer, xml_int(root, "samplerate"), xml_int(root, "channels"), xml_int(root, "autostop"));
        for (const char *t = strstr(root, "<Item "); t; t = strstr(t + 1, "<Item "))
        {
            int id;
            add_item(nPlayer, xml_int(t, "type"), xml_get(t, "name"), xml_get(t, "content"), xml_int(t, "channel"), xml_int(t, "downmix"),
                     xml_int(t, "offset"), xml_int(t, "duration"), xml_int(t, "channels"), xml_int(t, "voice"), &id);
            item_t *it = item_of(nPlayer, id);
            it->amplitude = xml_int(t, "amplitude") / 1000.0f;
            it->range_start = xml_int(t, "start"); it->range_end = xml_int(t, "end");
            it->smooth_in = xml_int(t, "smoothin"); it->smooth_out = xml_int(t, "smoothout");
            it->raw_mode = xml_int(t, "rawmode"); it->raw_big_endian = xml_int(t, "bigendian"); it->raw_rate = xml_int(t, "rate");
        }
    }
    pthread_mutex_unlock(&g_lock);
    free(text);
    return r;
}
