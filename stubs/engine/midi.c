/*
 * Stand-in for the native engine's MIDI player (see engine.h). It synthesises no sound: it reads a
 * Standard MIDI File (format 0 or 1) for its tracks, tempo map, track tags, lyric, text and sysex
 * events and channel events; the player's position advances with the clock scaled by the tempo
 * percentage; the marker events are raised when the position passes them and the VU levels follow
 * the velocity of the notes being played. Events applied to a song (or sent to a MIDI stream, a
 * player that plays no file) join its events at the position. Soundfonts are RIFF "sfbk" files
 * read whole: their name comes from the INFO chunk's INAM, their presets from the phdr chunk; the
 * default soundfont is the file that ADJ_SOUNDFONT names until another is set. The keyboards draw
 * nothing, and the one MIDI input device carries nothing.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <stddef.h>
#include <string.h>

/* enumErrorCodes */
#define ERR_INVALID_WINDOW -78

/* enumMidiPositionUnits */
#define UNIT_MS      0
#define UNIT_TICKS   1
#define UNIT_PERCENT 2

/* enumPlayerEvents */
#define EV_VUMETER            40
#define EV_STREAM_CONNECTED   80
#define EV_REMAINING_TIME     81

#define MARKER_SYSEX 2
#define MAX_FONTS    32
#define MAX_LIST     256

/* enumMidiEvents and enumMidiStreamEvents: the kinds of channel event (a negative kind enumerates
   them all) */
enum { KIND_NOTE_ON, KIND_NOTE_OFF, KIND_KEY_PRESSURE, KIND_CONTROL, KIND_PROGRAM, KIND_CHANNEL_PRESSURE, KIND_PITCH_BEND, NKINDS };
/* enumMidiSoundFontNumInfo */
#define FONT_PRESETS      0
#define FONT_SAMPLE_BYTES 1

typedef void (*marker_cb_t)(int16_t nMarkerType, int16_t nPlayerIndex, int nTrack, double fPositionInMs,
                            double fPositionInTicks, double fPositionInPercentage, wchar16 *pText, int nLength);

typedef struct { double tick, usec; } tempo_t;
typedef struct { int type, track; double tick, ms; wchar16 *text; int length; } marker_t;
typedef struct { int track; wchar16 *text; } tag_t;
typedef struct { double tick, ms; int track, kind, channel, p1, p2; } midi_event_t;
typedef void (*stream_cb_t)(int nMidiEvent, int16_t nPlayerIndex, int nMidiParam1, int nMidiParam2, int16_t nMidiChannel,
                            double fPositionInMs, double fPositionInTicks, double fPositionInPercentage);
typedef void (*keyboard_cb_t)(intptr_t hWndKeyboard, int16_t nNote, int bPressed, int bSimulated);

typedef struct
{
    int       division;
    double    ticks;              /* the song's length */
    tempo_t  *tempos;  int ntempos;
    marker_t *markers; int nmarkers;
    tag_t    *tags;    int ntags;
    midi_event_t *events; int nevents;   /* in the order of their ticks */
    midi_event_t *found;  int nfound;    /* the last enumeration */
    int       ntracks;
    float    *track_volume;
    int       tag_track;          /* the track of the last TrackTagsEnum */
    double    last_ms;            /* markers up to here have been raised */
    int       was_playing;        /* at the last tick */
    int       loops;              /* the player's loops seen at the last tick */
    int       level;
    double    stream_at;          /* a MIDI stream: the clock when it started; 0 for a song */
    int16_t   channels, voices;
} song_t;

typedef struct { int id; unsigned char *data; long size; float volume; } font_t;
typedef struct { int id, preset, bank; } font_item_t;
typedef struct { int uid, kind, p1, p2, channel; } list_item_t;
typedef struct
{
    list_item_t items[MAX_LIST]; int nitems;     /* the event list */
    font_item_t fonts[MAX_FONTS]; int nfonts;    /* the soundfont list */
    int         notify[NKINDS];
} lists_t;

static song_t g_songs[MAX_PLAYERS];
static float g_tempo[MAX_PLAYERS];
static int g_enabled[MAX_PLAYERS][3];
static font_t g_fonts[MAX_FONTS];
static int g_next_font = 1;
static char g_default_font[4096];
static int g_default_set;
static struct { int first, total; marker_cb_t fn; } g_markers_reg;
static struct { int first, total; stream_cb_t fn; } g_stream_reg;
static lists_t g_lists[MAX_PLAYERS];
static int g_next_uid = 1, g_midi_loads;
static int16_t g_default_voices = 128;
static font_item_t g_default_fonts[MAX_FONTS];
static int g_ndefault_fonts;

static void tick_hook(void);
static void __attribute__((constructor)) midi_init(void) { add_tick_hook(tick_hook); }

/* ---- reading a Standard MIDI File ---- */

static uint32_t be32(const unsigned char *b) { return (uint32_t)b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]; }

static uint32_t read_var(const unsigned char **p, const unsigned char *end)
{
    uint32_t v = 0;
    while (*p < end)
    {
        unsigned char c = *(*p)++;
        v = v << 7 | (c & 0x7F);
        if (!(c & 0x80)) break;
    }
    return v;
}

#define PUSH(arr, n, item) do { (arr) = realloc((arr), ((n) + 1) * sizeof *(arr)); (arr)[(n)++] = item; } while (0)

static wchar16 *latin1_to_w(const unsigned char *s, int n)
{
    wchar16 *w = calloc(n + 1, sizeof(wchar16));
    for (int i = 0; i < n; i++) w[i] = s[i];
    return w;
}

static wchar16 *sysex_to_w(const unsigned char *s, int n, int *length)
{
    char *hex = malloc(n * 3 + 4), *o = hex;
    o += sprintf(o, "F0");
    for (int i = 0; i < n; i++) o += sprintf(o, " %02X", s[i]);
    *length = (int)(o - hex);
    wchar16 *w = latin1_to_w((unsigned char *)hex, *length);
    free(hex);
    return w;
}

/* The kind of a channel message's status byte, -1 for another, and its number of data bytes. */
static int kind_of(unsigned char status)
{
    int k = status >> 4;
    return k == 8 ? KIND_NOTE_OFF : k == 9 ? KIND_NOTE_ON : k >= 10 && k <= 14 ? k - 8 : -1;
}

static int data_bytes(int kind) { return kind == KIND_PROGRAM || kind == KIND_CHANNEL_PRESSURE ? 1 : 2; }

static double tick_to_ms(const song_t *s, double tick)
{
    double ms = 0, at = 0, usec = 500000;
    for (int i = 0; i < s->ntempos && s->tempos[i].tick < tick; i++)
    {
        ms += (s->tempos[i].tick - at) * usec / s->division / 1000;
        at = s->tempos[i].tick;
        usec = s->tempos[i].usec;
    }
    return ms + (tick - at) * usec / s->division / 1000;
}

static double ms_to_tick(const song_t *s, double ms)
{
    double t = 0, at = 0, usec = 500000;
    for (int i = 0; i < s->ntempos; i++)
    {
        double next = t + (s->tempos[i].tick - at) * usec / s->division / 1000;
        if (next >= ms) break;
        t = next;
        at = s->tempos[i].tick;
        usec = s->tempos[i].usec;
    }
    return at + (ms - t) * 1000 * s->division / usec;
}

static double bpm_at(const song_t *s, double tick)
{
    double usec = 500000;
    for (int i = 0; i < s->ntempos && s->tempos[i].tick <= tick; i++) usec = s->tempos[i].usec;
    return 60000000.0 / usec;
}

static int by_tick(const void *a, const void *b)
{
    double d = ((const tempo_t *)a)->tick - ((const tempo_t *)b)->tick;
    return d < 0 ? -1 : d > 0;
}

static int by_ms(const void *a, const void *b)
{
    double d = ((const marker_t *)a)->ms - ((const marker_t *)b)->ms;
    return d < 0 ? -1 : d > 0;
}

/* Until they are sorted, the events' ms is the order they were read in. */
static int by_tick_then_read(const void *a, const void *b)
{
    const midi_event_t *x = a, *y = b;
    return x->tick != y->tick ? (x->tick < y->tick ? -1 : 1) : (x->ms > y->ms) - (x->ms < y->ms);
}

static void free_song(song_t *s)
{
    for (int i = 0; i < s->nmarkers; i++) free(s->markers[i].text);
    for (int i = 0; i < s->ntags; i++) free(s->tags[i].text);
    free(s->tempos); free(s->markers); free(s->tags); free(s->events); free(s->found); free(s->track_volume);
    memset(s, 0, sizeof *s);
}

/* Reads the file into s. Returns 0 on success. */
static int read_smf(const char *path, song_t *s)
{
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *data = malloc(size > 0 ? size : 1);
    long got = fread(data, 1, size, f);
    fclose(f);
    const unsigned char *p = data, *end = data + got;
    if (got < 14 || memcmp(p, "MThd", 4) || be32(p + 4) < 6 || (p[8] << 8 | p[9]) > 1 || (p[12] & 0x80))
    {
        free(data);
        return -1;
    }
    int ntracks = p[10] << 8 | p[11];
    s->division = p[12] << 8 | p[13];
    if (s->division == 0) s->division = 480;
    p += 8 + be32(p + 4);
    for (int track = 0; track < ntracks && p + 8 <= end; track++)
    {
        uint32_t len = be32(p + 4);
        int is_track = !memcmp(p, "MTrk", 4);
        const unsigned char *q = p + 8, *tend = q + len > end ? end : q + len;
        p = tend;
        if (!is_track) { track--; continue; }
        s->ntracks++;
        double tick = 0;
        unsigned char status = 0;
        while (q < tend)
        {
            tick += read_var(&q, tend);
            if (q >= tend) break;
            if (*q & 0x80) status = *q++;
            if (status == 0xFF && q < tend)
            {
                unsigned char type = *q++;
                uint32_t n = read_var(&q, tend);
                if (q + n > tend) break;
                if (type == 0x51 && n == 3)
                    PUSH(s->tempos, s->ntempos, ((tempo_t){ tick, q[0] << 16 | q[1] << 8 | q[2] }));
                else if ((type == 0x02 || type == 0x03) && n > 0)
                    PUSH(s->tags, s->ntags, ((tag_t){ track, latin1_to_w(q, n) }));
                else if ((type == 0x01 || type == 0x05) && n > 0)
                    PUSH(s->markers, s->nmarkers, ((marker_t){ type == 0x05 ? 0 : 1, track, tick, 0, latin1_to_w(q, n), n }));
                else if (type == 0x2F)
                    q = tend;
                q += n;
            }
            else if (status == 0xF0 || status == 0xF7)
            {
                uint32_t n = read_var(&q, tend);
                if (q + n > tend) break;
                marker_t m = { MARKER_SYSEX, track, tick, 0, NULL, 0 };
                m.text = sysex_to_w(q, n, &m.length);
                PUSH(s->markers, s->nmarkers, m);
                q += n;
            }
            else
            {
                int kind = kind_of(status), nbytes = data_bytes(kind);
                if (q + nbytes > tend || kind < 0) break;
                PUSH(s->events, s->nevents, ((midi_event_t){ tick, s->nevents, track, kind, status & 0x0F, q[0], nbytes == 2 ? q[1] : 0 }));
                q += nbytes;
            }
        }
        if (tick > s->ticks) s->ticks = tick;
    }
    free(data);
    qsort(s->tempos, s->ntempos, sizeof *s->tempos, by_tick);
    for (int i = 0; i < s->nmarkers; i++) s->markers[i].ms = tick_to_ms(s, s->markers[i].tick);
    qsort(s->markers, s->nmarkers, sizeof *s->markers, by_ms);
    qsort(s->events, s->nevents, sizeof *s->events, by_tick_then_read);
    for (int i = 0; i < s->nevents; i++) s->events[i].ms = tick_to_ms(s, s->events[i].tick);
    return 0;
}

/* The player's song (or stream) becomes s, with the default settings. Under g_lock. */
static void set_song(int nPlayer, song_t *s)
{
    free_song(&g_songs[nPlayer]);
    g_songs[nPlayer] = *s;
    s = &g_songs[nPlayer];
    s->last_ms = -0.001;
    s->channels = 16;
    s->voices = g_default_voices;
    s->track_volume = malloc((s->ntracks + 1) * sizeof *s->track_volume);
    for (int i = 0; i < s->ntracks; i++) s->track_volume[i] = 100;
}

/* Called by the player's LoadSound for a file that is not a WAV file. */
int16_t midi_load_sound(int16_t nPlayer, const char *path)
{
    song_t song;
    memset(&song, 0, sizeof song);
    if (read_smf(path, &song) != 0) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); free_song(&song); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    set_song(nPlayer, &song);
    snprintf(p->path, sizeof p->path, "%s", path);
    p->format_tag = p->channels = p->frequency = p->bits = p->block_align = p->byte_rate = 0;
    p->duration_ms = tick_to_ms(&song, song.ticks);
    p->stream = 0;
    p->midi = 1;
    p->load_id = --g_midi_loads;    /* new triggers (engine.c counts up from 1) */
    p->loaded = 1;
    p->status = STATUS_STOPPED;
    p->pos_ms = 0;
    p->speed = 1 + g_tempo[nPlayer] / 100;
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_STREAM_CONNECTED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

void midi_remove_player(int nPlayer)
{
    free_song(&g_songs[nPlayer]);
    memset(&g_lists[nPlayer], 0, sizeof g_lists[nPlayer]);
}

/* Locks g_lock and returns the player's song, or NULL (and unlocks) with *err set. */
static song_t *lock_song(int16_t nPlayer, int16_t *err)
{
    pthread_mutex_lock(&g_lock);
    *err = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || !g_players[nPlayer].midi ? ERR_NO_SOUND_LOADED : 0;
    if (*err) { pthread_mutex_unlock(&g_lock); return NULL; }
    return &g_songs[nPlayer];
}

/* ---- position, duration, tempo ---- */

/* A position in ms as the unit gives it, and back; a stream has no length: its percentage is 0. Under g_lock. */
static double length_of(int nPlayer) { return g_songs[nPlayer].stream_at > 0 ? 0 : g_players[nPlayer].duration_ms; }

static double from_ms(int nPlayer, double ms, double tick, int16_t nUnit)
{
    double length = length_of(nPlayer);
    return nUnit == UNIT_TICKS ? tick : nUnit == UNIT_PERCENT ? (length > 0 ? ms * 100 / length : 0) : ms;
}

static double to_ms(int nPlayer, double v, int16_t nUnit)
{
    return nUnit == UNIT_TICKS ? tick_to_ms(&g_songs[nPlayer], v) : nUnit == UNIT_PERCENT ? v * length_of(nPlayer) / 100 : v;
}

int16_t djMidiSoundDurationGet(int16_t nPlayer, double *fDuration, int16_t nUnit)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    *fDuration = from_ms(nPlayer, g_players[nPlayer].duration_ms, s->ticks, nUnit);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiSoundPositionGet(int16_t nPlayer, double *fPosition, int16_t nUnit)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    double ms = player_pos(&g_players[nPlayer]);
    *fPosition = from_ms(nPlayer, ms, ms_to_tick(s, ms), nUnit);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiSeekToPosition(int16_t nPlayer, double fPosition, int16_t nUnit, int bPerformDecay)
{
    (void)bPerformDecay;
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    player_t *p = &g_players[nPlayer];
    double ms = to_ms(nPlayer, fPosition, nUnit);
    p->pos_ms = ms < 0 ? 0 : ms > p->duration_ms ? p->duration_ms : ms;
    p->started_at = now_ms();
    s->last_ms = p->pos_ms - 0.001;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiBpmGet(int16_t nPlayer, float *fBpm)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    *fBpm = (float)bpm_at(s, ms_to_tick(s, player_pos(&g_players[nPlayer])));
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The tempo is kept by the player across loads; a loaded song then plays faster or slower and
   its current duration is told through the remaining-time event (fData3, in seconds). */
int16_t djMidiTempoPercSet(int16_t nPlayer, float fPercentage)
{
    if (fPercentage <= -100) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    g_tempo[nPlayer] = fPercentage;
    p->pos_ms = player_pos(p);
    p->started_at = now_ms();
    p->speed = 1 + fPercentage / 100;
    int song = p->loaded && p->midi;
    float seconds = (float)(p->duration_ms / p->speed / 1000);
    pthread_mutex_unlock(&g_lock);
    if (song) post_player_event(nPlayer, EV_REMAINING_TIME, 0, 0, seconds, NULL);
    return ERR_NOERROR;
}

int16_t djMidiTempoPercGet(int16_t nPlayer, float *fPercentage)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) *fPercentage = g_tempo[nPlayer];
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* ---- tags ---- */

int16_t djMidiTrackTagsEnum(int16_t nPlayer, int16_t nTrack, int16_t *nCount)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    s->tag_track = nTrack;
    *nCount = 0;
    for (int i = 0; i < s->ntags; i++) if (s->tags[i].track == nTrack) (*nCount)++;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int djMidiTrackTagsItemGetDotNet(int16_t nPlayer, int16_t nItemIndex, wchar16 *pBuffer, int nBufferLength)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    int r = ERR_INDEX_ARGUMENT;
    for (int i = 0, n = 0; i < s->ntags && r; i++)
        if (s->tags[i].track == s->tag_track && n++ == nItemIndex)
        {
            int len = 0;
            while (s->tags[i].text[len] && len < nBufferLength - 1) { pBuffer[len] = s->tags[i].text[len]; len++; }
            pBuffer[len] = 0;
            r = ERR_NOERROR;
        }
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* ---- markers and events ---- */

int16_t djCallbackForMidiMarkerEventsSet(int16_t nFirst, int16_t nTotal, marker_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    g_markers_reg.first = nFirst; g_markers_reg.total = nTotal; g_markers_reg.fn = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The stream events: the notifications of the events applied to a song or sent to a stream. */
int16_t djCallbackForMidiStreamEventsSet(int16_t nFirst, int16_t nTotal, stream_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    g_stream_reg.first = nFirst; g_stream_reg.total = nTotal; g_stream_reg.fn = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiMarkersEnableNotifications(int16_t nPlayer, int16_t nType, int bEnable)
{
    if (nType < 0 || nType > MARKER_SYSEX) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) g_enabled[nPlayer][nType] = bEnable;
    pthread_mutex_unlock(&g_lock);
    return r;
}

typedef struct { int player, type, track; double ms, ticks, percent; wchar16 *text; int length; } marker_event_t;

static void raise_marker(void *arg)
{
    marker_event_t *e = arg;
    pthread_mutex_lock(&g_lock);
    marker_cb_t fn = g_markers_reg.fn;
    int first = g_markers_reg.first, total = g_markers_reg.total;
    pthread_mutex_unlock(&g_lock);
    if (fn && e->player >= first && e->player < first + total)
        fn((int16_t)e->type, (int16_t)(e->player - first), e->track, e->ms, e->ticks, e->percent, e->text, e->length);
    free(e->text);
    free(e);
}

/* Raises the enabled markers that a playing song has passed since the last tick, and its VU level:
   the highest velocity of the notes struck in the last 200 ms. */
static void tick_hook(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        marker_event_t *due[64];
        int ndue = 0, level = -1;
        pthread_mutex_lock(&g_lock);
        player_t *p = &g_players[i];
        song_t *s = &g_songs[i];
        if (!p->allocated || !p->loaded || !p->midi) { pthread_mutex_unlock(&g_lock); continue; }
        /* A song that reached its end since the last tick passed what was left before it; one that
           started over there (looping) passes the rest from its start at the next tick. */
        int playing = p->status == STATUS_PLAYING, looped = playing && s->was_playing && s->loops != p->loops;
        int ended = (!playing && p->ended && s->was_playing) || looped;
        double pos = ended ? p->duration_ms : player_pos(p);
        if (playing || ended)
        {
            for (int m = 0; m < s->nmarkers && ndue < 64; m++)
                if (s->markers[m].ms > s->last_ms && s->markers[m].ms <= pos && g_enabled[i][s->markers[m].type])
                {
                    marker_event_t *e = malloc(sizeof *e);
                    *e = (marker_event_t){ i, s->markers[m].type, s->markers[m].track, s->markers[m].ms, s->markers[m].tick,
                                           s->markers[m].ms * 100 / p->duration_ms, NULL, s->markers[m].length };
                    e->text = malloc((e->length + 1) * sizeof(wchar16));
                    memcpy(e->text, s->markers[m].text, (e->length + 1) * sizeof(wchar16));
                    due[ndue++] = e;
                }
            int v = 0;
            for (int n = 0; n < s->nevents && s->events[n].ms <= pos; n++)
                if (s->events[n].kind == KIND_NOTE_ON && s->events[n].ms > pos - 200 && s->events[n].p2 > v) v = s->events[n].p2;
            v = v * 32767 / 127;
            if (playing && v != s->level) level = s->level = v;
        }
        s->was_playing = playing || (ended && ndue == 64);
        s->last_ms = ndue == 64 ? due[63]->ms : looped ? -0.001 : playing ? pos : player_pos(p) - 0.001;
        if (ndue < 64) s->loops = p->loops;
        pthread_mutex_unlock(&g_lock);
        for (int m = 0; m < ndue; m++) post_task(raise_marker, due[m]);
        if (level >= 0) post_player_event(i, EV_VUMETER, level, level, 0, NULL);
    }
}

/* ---- a song's events, a MIDI stream's events and the event list ---- */

/* The player's song (stream 0) or MIDI stream (stream 1), as lock_song. */
static song_t *lock_midi(int16_t nPlayer, int stream, int16_t *err)
{
    if (!stream) return lock_song(nPlayer, err);
    pthread_mutex_lock(&g_lock);
    *err = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : g_songs[nPlayer].stream_at <= 0 ? ERR_NO_SOUND_LOADED : 0;
    if (*err) { pthread_mutex_unlock(&g_lock); return NULL; }
    return &g_songs[nPlayer];
}

/* The events of the track (a negative track: all) and kind between two positions (a negative end: the end). */
static int16_t events_enum(int16_t nPlayer, int stream, int16_t nTrack, int16_t nKind, double fFrom, double fTo, int16_t nUnit, int *nCount)
{
    int16_t err;
    song_t *s = lock_midi(nPlayer, stream, &err);
    if (!s) return err;
    double from = to_ms(nPlayer, fFrom, nUnit), to = fTo < 0 ? 1e300 : to_ms(nPlayer, fTo, nUnit);
    s->nfound = 0;
    for (int i = 0; i < s->nevents; i++)
    {
        midi_event_t *e = &s->events[i];
        if ((nTrack < 0 || e->track == nTrack) && (nKind < 0 || e->kind == nKind) && e->ms >= from && e->ms <= to)
            PUSH(s->found, s->nfound, *e);
    }
    *nCount = s->nfound;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

static int16_t events_item(int16_t nPlayer, int stream, int nIndex, int *nChannel, int16_t *nKind, int *nParam1, int *nParam2, double *fPosition, int16_t nUnit)
{
    int16_t err;
    song_t *s = lock_midi(nPlayer, stream, &err);
    if (!s) return err;
    err = nIndex >= 0 && nIndex < s->nfound ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (err == 0)
    {
        midi_event_t *e = &s->found[nIndex];
        *nChannel = e->channel; *nKind = (int16_t)e->kind; *nParam1 = e->p1; *nParam2 = e->p2;
        *fPosition = from_ms(nPlayer, e->ms, e->tick, nUnit);
    }
    pthread_mutex_unlock(&g_lock);
    return err;
}

/* The value that the events up to the position leave: a note's velocity while it sounds (note on
   and note off), a key's pressure, a controller's value, the program, the channel's pressure, the
   pitch bend (14 bits, 8192 when none). */
static int16_t event_value(int16_t nPlayer, int stream, int16_t nKind, int16_t nKey, int16_t nChannel, int *nValue)
{
    if (nKind < 0 || nKind >= NKINDS) return ERR_VALUE_OUT_OF_RANGE;
    int16_t err;
    song_t *s = lock_midi(nPlayer, stream, &err);
    if (!s) return err;
    double pos = stream ? now_ms() - s->stream_at : player_pos(&g_players[nPlayer]);
    int v = nKind == KIND_PITCH_BEND ? 8192 : 0, notes = nKind == KIND_NOTE_ON || nKind == KIND_NOTE_OFF;
    for (int i = 0; i < s->nevents && s->events[i].ms <= pos; i++)
    {
        midi_event_t *e = &s->events[i];
        int kind = e->kind == KIND_NOTE_OFF && notes ? KIND_NOTE_ON : e->kind;
        if (e->channel != nChannel || kind != (notes ? KIND_NOTE_ON : nKind)) continue;
        if (nKind == KIND_PROGRAM || nKind == KIND_CHANNEL_PRESSURE) v = e->p1;
        else if (nKind == KIND_PITCH_BEND) v = e->p1 | e->p2 << 7;
        else if (e->p1 == nKey) v = e->kind == KIND_NOTE_OFF ? 0 : e->p2;
    }
    *nValue = v;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

typedef struct { int kind, player, p1, p2, channel; double ms, ticks, fraction; } stream_event_t;

static void raise_stream_event(void *arg)
{
    stream_event_t *e = arg;
    pthread_mutex_lock(&g_lock);
    stream_cb_t fn = g_stream_reg.fn;
    int first = g_stream_reg.first, total = g_stream_reg.total;
    pthread_mutex_unlock(&g_lock);
    if (fn && e->player >= first && e->player < first + total)
        fn(e->kind, (int16_t)(e->player - first), e->p1, e->p2, (int16_t)e->channel, e->ms, e->ticks, e->fraction);
    free(e);
}

static int valid_event(int kind, int p1, int p2, int channel)
{
    return kind >= 0 && kind < NKINDS && p1 >= 0 && p1 < 128 && p2 >= 0 && p2 < 128 && channel >= 0 && channel < 16;
}

/* Puts the event into the song or stream at the position, after those already there; a
   notification to raise (once g_lock is let go) is added to *out. Under g_lock. */
static void apply_event(int16_t nPlayer, song_t *s, int kind, int p1, int p2, int channel, int notify, stream_event_t ***out, int *nout)
{
    double ms = s->stream_at > 0 ? now_ms() - s->stream_at : player_pos(&g_players[nPlayer]);
    midi_event_t e = { ms_to_tick(s, ms), ms, 0, kind, channel, p1, p2 };
    int at = s->nevents;
    while (at > 0 && s->events[at - 1].tick > e.tick) at--;
    PUSH(s->events, s->nevents, e);
    memmove(s->events + at + 1, s->events + at, (s->nevents - 1 - at) * sizeof e);
    s->events[at] = e;
    if (!notify || !g_lists[nPlayer].notify[kind]) return;
    stream_event_t *n = malloc(sizeof *n);
    *n = (stream_event_t){ kind, nPlayer, p1, p2, channel, ms, e.tick, from_ms(nPlayer, ms, e.tick, UNIT_PERCENT) / 100 };
    PUSH(*out, *nout, n);
}

static void post_stream_events(stream_event_t **out, int nout)
{
    for (int i = 0; i < nout; i++) post_task(raise_stream_event, out[i]);
    free(out);
}

static int16_t event_apply(int16_t nPlayer, int stream, int16_t nKind, int nParam1, int nParam2, int16_t nChannel, int bNotify)
{
    if (!valid_event(nKind, nParam1, nParam2, nChannel)) return ERR_VALUE_OUT_OF_RANGE;
    stream_event_t **out = NULL;
    int nout = 0;
    int16_t err;
    song_t *s = lock_midi(nPlayer, stream, &err);
    if (!s) return err;
    apply_event(nPlayer, s, nKind, nParam1, nParam2, nChannel, bNotify, &out, &nout);
    pthread_mutex_unlock(&g_lock);
    post_stream_events(out, nout);
    return ERR_NOERROR;
}

/* Raw bytes: channel messages, running status allowed; system messages are passed over. */
static int16_t events_raw_apply(int16_t nPlayer, int stream, const unsigned char *pBuffer, int nLength, int bNotify)
{
    if (!pBuffer || nLength <= 0) return ERR_VALUE_OUT_OF_RANGE;
    stream_event_t **out = NULL;
    int nout = 0, applied = 0;
    int16_t err;
    song_t *s = lock_midi(nPlayer, stream, &err);
    if (!s) return err;
    unsigned char status = 0;
    for (int i = 0; i < nLength; )
    {
        if (pBuffer[i] >= 0xF0) { status = 0; i++; while (i < nLength && pBuffer[i] < 0x80) i++; continue; }
        if (pBuffer[i] & 0x80) status = pBuffer[i++];
        int kind = kind_of(status), n = data_bytes(kind);
        if (kind < 0 || i + n > nLength || (pBuffer[i] | pBuffer[i + n - 1]) & 0x80) break;
        apply_event(nPlayer, s, kind, pBuffer[i], n == 2 ? pBuffer[i + 1] : 0, status & 0x0F, bNotify, &out, &nout);
        applied++;
        i += n;
    }
    pthread_mutex_unlock(&g_lock);
    post_stream_events(out, nout);
    return applied ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
}

static int16_t events_list_apply(int16_t nPlayer, int stream, int bNotify)
{
    stream_event_t **out = NULL;
    int nout = 0;
    int16_t err;
    song_t *s = lock_midi(nPlayer, stream, &err);
    if (!s) return err;
    lists_t *l = &g_lists[nPlayer];
    for (int i = 0; i < l->nitems; i++)
        apply_event(nPlayer, s, l->items[i].kind, l->items[i].p1, l->items[i].p2, l->items[i].channel, bNotify, &out, &nout);
    pthread_mutex_unlock(&g_lock);
    post_stream_events(out, nout);
    return ERR_NOERROR;
}

static int16_t enable_notifications(int16_t nPlayer, int16_t nKind, int bEnable)
{
    if (nKind < 0 || nKind >= NKINDS) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) g_lists[nPlayer].notify[nKind] = bEnable;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* The event list of a player (its song's or its stream's): items by unique id. */
static list_item_t *find_item(int16_t nPlayer, int nUniqueId)
{
    if (!valid_player(nPlayer)) return NULL;
    for (int i = 0; i < g_lists[nPlayer].nitems; i++) if (g_lists[nPlayer].items[i].uid == nUniqueId) return &g_lists[nPlayer].items[i];
    return NULL;
}

static int list_add(int16_t nPlayer, int16_t nKind, int nParam1, int nParam2, int16_t nChannel)
{
    if (!valid_event(nKind, nParam1, nParam2, nChannel)) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : g_lists[nPlayer].nitems == MAX_LIST ? ERR_VALUE_OUT_OF_RANGE : g_next_uid++;
    if (r > 0) g_lists[nPlayer].items[g_lists[nPlayer].nitems++] = (list_item_t){ r, nKind, nParam1, nParam2, nChannel };
    pthread_mutex_unlock(&g_lock);
    return r;
}

static int16_t list_count(int16_t nPlayer, int *nCount)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) *nCount = g_lists[nPlayer].nitems;
    pthread_mutex_unlock(&g_lock);
    return r;
}

static int16_t list_get(int16_t nPlayer, int nUniqueId, int16_t *nKind, int *nParam1, int *nParam2, int16_t *nChannel)
{
    pthread_mutex_lock(&g_lock);
    list_item_t *it = find_item(nPlayer, nUniqueId);
    if (it) { *nKind = (int16_t)it->kind; *nParam1 = it->p1; *nParam2 = it->p2; *nChannel = (int16_t)it->channel; }
    pthread_mutex_unlock(&g_lock);
    return it ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

static int16_t list_modify(int16_t nPlayer, int nUniqueId, int16_t nKind, int nParam1, int nParam2, int16_t nChannel)
{
    if (!valid_event(nKind, nParam1, nParam2, nChannel)) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    list_item_t *it = find_item(nPlayer, nUniqueId);
    if (it) *it = (list_item_t){ nUniqueId, nKind, nParam1, nParam2, nChannel };
    pthread_mutex_unlock(&g_lock);
    return it ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

static int16_t list_remove(int16_t nPlayer, int nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    list_item_t *it = find_item(nPlayer, nUniqueId);
    if (it)
    {
        lists_t *l = &g_lists[nPlayer];
        memmove(it, it + 1, (l->items + --l->nitems - it) * sizeof *it);
    }
    pthread_mutex_unlock(&g_lock);
    return it ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

static int16_t list_uid(int16_t nPlayer, int16_t nIndex, int *nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) && nIndex >= 0 && nIndex < g_lists[nPlayer].nitems ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) *nUniqueId = g_lists[nPlayer].items[nIndex].uid;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* The same jobs for a song (Midi...) and for a MIDI stream (MidiStream...). */
#define EVENT_CALLS(Prefix, stream) \
    int16_t Prefix##EventApply(int16_t nPlayer, int16_t nKind, int nParam1, int nParam2, int16_t nChannel, int bNotify) \
        { return event_apply(nPlayer, stream, nKind, nParam1, nParam2, nChannel, bNotify); } \
    int16_t Prefix##EventsEnableNotifications(int16_t nPlayer, int16_t nKind, int bEnable) { return enable_notifications(nPlayer, nKind, bEnable); } \
    int16_t Prefix##EventsEnum(int16_t nPlayer, int16_t nTrack, int16_t nKind, int *nCount) \
        { return events_enum(nPlayer, stream, nTrack, nKind, 0, -1, UNIT_MS, nCount); } \
    int16_t Prefix##EventsEnumRange(int16_t nPlayer, int16_t nTrack, int16_t nKind, double fStart, double fEnd, int16_t nUnit, int *nCount) \
        { return fStart < 0 || fEnd < fStart ? ERR_VALUE_OUT_OF_RANGE : events_enum(nPlayer, stream, nTrack, nKind, fStart, fEnd, nUnit, nCount); } \
    int16_t Prefix##EventsEnumItemGet(int16_t nPlayer, int nIndex, int *nChannel, int16_t *nKind, int *nParam1, int *nParam2, double *fPosition, int16_t nUnit) \
        { return events_item(nPlayer, stream, nIndex, nChannel, nKind, nParam1, nParam2, fPosition, nUnit); } \
    int16_t Prefix##EventsListApply(int16_t nPlayer, int bNotify) { return events_list_apply(nPlayer, stream, bNotify); } \
    int16_t Prefix##EventsListItemCountGet(int16_t nPlayer, int *nCount) { return list_count(nPlayer, nCount); } \
    int16_t Prefix##EventsListItemGet(int16_t nPlayer, int nUniqueId, int16_t *nKind, int *nParam1, int *nParam2, int16_t *nChannel) \
        { return list_get(nPlayer, nUniqueId, nKind, nParam1, nParam2, nChannel); } \
    int16_t Prefix##EventsListItemModify(int16_t nPlayer, int nUniqueId, int16_t nKind, int nParam1, int nParam2, int16_t nChannel) \
        { return list_modify(nPlayer, nUniqueId, nKind, nParam1, nParam2, nChannel); } \
    int16_t Prefix##EventsListItemRemove(int16_t nPlayer, int nUniqueId) { return list_remove(nPlayer, nUniqueId); } \
    int16_t Prefix##EventsListItemUniqueIdGet(int16_t nPlayer, int16_t nIndex, int *nUniqueId) { return list_uid(nPlayer, nIndex, nUniqueId); } \
    int16_t Prefix##EventsRawApply(int16_t nPlayer, const unsigned char *pBuffer, int nLength, int bNotify) \
        { return events_raw_apply(nPlayer, stream, pBuffer, nLength, bNotify); } \
    int16_t Prefix##EventValueGet(int16_t nPlayer, int16_t nKind, int16_t nKey, int16_t nChannel, int *nValue) \
        { return event_value(nPlayer, stream, nKind, nKey, nChannel, nValue); }

EVENT_CALLS(djMidi, 0)
EVENT_CALLS(djMidiStream, 1)

int djMidiMidiEventsListItemAdd(int16_t nPlayer, int16_t nKind, int nParam1, int nParam2, int16_t nChannel) { return list_add(nPlayer, nKind, nParam1, nParam2, nChannel); }
int djMidiStreamEventsListItemAdd(int16_t nPlayer, int16_t nKind, int nParam1, int nParam2, int16_t nChannel) { return list_add(nPlayer, nKind, nParam1, nParam2, nChannel); }

/* A MIDI stream: a player that plays the events it is sent, from when it starts. */
int16_t djMidiStreamStart(int16_t nPlayer, int nFrequency, int16_t nMidiChannels, int bMono, int16_t nBitsPerSample)
{
    (void)bMono;
    if (nFrequency <= 0 || nMidiChannels < 1 || nMidiChannels > 16 || (nBitsPerSample != 8 && nBitsPerSample != 16 && nBitsPerSample != 32)) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (p->midi && p->loaded) { p->loaded = 0; p->status = STATUS_NOT_LOADED; }    /* its song makes way */
    song_t stream;
    memset(&stream, 0, sizeof stream);
    stream.division = 480;
    set_song(nPlayer, &stream);
    g_songs[nPlayer].stream_at = now_ms();
    g_songs[nPlayer].channels = nMidiChannels;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiStreamStop(int16_t nPlayer)
{
    int16_t err;
    song_t *s = lock_midi(nPlayer, 1, &err);
    if (!s) return err;
    free_song(s);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* Its soundfonts' samples are loaded already: nothing is synthesised. */
int16_t djMidiStreamPreloadSamples(int16_t nPlayer)
{
    int16_t err;
    if (lock_midi(nPlayer, 1, &err)) pthread_mutex_unlock(&g_lock);
    return err;
}

/* ---- markers, tracks and settings of a song ---- */

/* The nIndex-th marker of the type, or NULL. Under g_lock. */
static marker_t *find_marker(song_t *s, int16_t nType, int nIndex)
{
    for (int i = 0, n = 0; i < s->nmarkers; i++) if (s->markers[i].type == nType && n++ == nIndex) return &s->markers[i];
    return NULL;
}

int16_t djMidiMarkersEnum(int16_t nPlayer, int16_t nType, int *nCount)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    for (*nCount = 0; find_marker(s, nType, *nCount); (*nCount)++) {}
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int djMidiMarkersEnumItemGetDotNet(int16_t nPlayer, int16_t nType, int nIndex, double *fPosition, int16_t nUnit, int *nTrack, wchar16 *pBuffer, int nBufferLength)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    marker_t *m = find_marker(s, nType, nIndex);
    if (m)
    {
        *fPosition = from_ms(nPlayer, m->ms, m->tick, nUnit);
        *nTrack = m->track;
        int n = m->length < nBufferLength - 1 ? m->length : nBufferLength - 1;
        memcpy(pBuffer, m->text, n * sizeof(wchar16));
        pBuffer[n] = 0;
    }
    pthread_mutex_unlock(&g_lock);
    return m ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djMidiTrackCountGet(int16_t nPlayer, int16_t *nTracks)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    *nTracks = (int16_t)s->ntracks;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* A track's volume, 0 and up (100 at first). */
static int16_t track_volume(int16_t nPlayer, int16_t nTrack, float *fGet, float fSet)
{
    if (!fGet && fSet < 0) return ERR_VALUE_OUT_OF_RANGE;
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    err = nTrack >= 0 && nTrack < s->ntracks ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (err == 0 && fGet) *fGet = s->track_volume[nTrack];
    else if (err == 0) s->track_volume[nTrack] = fSet;
    pthread_mutex_unlock(&g_lock);
    return err;
}

int16_t djMidiTrackVolumeGet(int16_t nPlayer, int16_t nTrack, float *fVolume) { return track_volume(nPlayer, nTrack, fVolume, 0); }
int16_t djMidiTrackVolumeSet(int16_t nPlayer, int16_t nTrack, float fVolume) { return track_volume(nPlayer, nTrack, NULL, fVolume); }

int16_t djMidiPulsesPerQuarterNoteGet(int16_t nPlayer, float *fPPQN)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    *fPPQN = (float)s->division;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The song plays at the one tempo from then on: its tempo map is replaced, its position stays on
   the same tick, and its new duration is told as TempoPercSet tells it. */
int16_t djMidiBpmSet(int16_t nPlayer, float fBpm)
{
    if (fBpm <= 0) return ERR_VALUE_OUT_OF_RANGE;
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    player_t *p = &g_players[nPlayer];
    double tick = ms_to_tick(s, player_pos(p));
    s->ntempos = 0;
    PUSH(s->tempos, s->ntempos, ((tempo_t){ 0, 60000000.0 / fBpm }));
    for (int i = 0; i < s->nmarkers; i++) s->markers[i].ms = tick_to_ms(s, s->markers[i].tick);
    for (int i = 0; i < s->nevents; i++) s->events[i].ms = tick_to_ms(s, s->events[i].tick);
    p->duration_ms = tick_to_ms(s, s->ticks);
    p->pos_ms = tick_to_ms(s, tick);
    p->started_at = now_ms();
    s->last_ms = p->pos_ms - 0.001;
    float seconds = (float)(p->duration_ms / (p->speed > 0 ? p->speed : 1) / 1000);
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_REMAINING_TIME, 0, 0, seconds, NULL);
    return ERR_NOERROR;
}

/* A setting of the player's song or stream (channels, voices) kept as it is given, within min..max. */
static int16_t song_setting(int16_t nPlayer, size_t offset, int16_t *nGet, int16_t nSet, int min, int max)
{
    if (!nGet && (nSet < min || nSet > max)) return ERR_VALUE_OUT_OF_RANGE;
    int16_t err;
    song_t *s = lock_midi(nPlayer, valid_player(nPlayer) && g_songs[nPlayer].stream_at > 0, &err);
    if (!s) return err;
    int16_t *v = (int16_t *)((char *)s + offset);
    if (nGet) *nGet = *v; else *v = nSet;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiChannelsGet(int16_t nPlayer, int16_t *nChannels) { return song_setting(nPlayer, offsetof(song_t, channels), nChannels, 0, 1, 16); }
int16_t djMidiChannelsSet(int16_t nPlayer, int16_t nChannels) { return song_setting(nPlayer, offsetof(song_t, channels), NULL, nChannels, 1, 16); }
int16_t djMidiVoicesGet(int16_t nPlayer, int16_t *nVoices) { return song_setting(nPlayer, offsetof(song_t, voices), nVoices, 0, 1, 1000); }
int16_t djMidiVoicesSet(int16_t nPlayer, int16_t nVoices) { return song_setting(nPlayer, offsetof(song_t, voices), NULL, nVoices, 1, 1000); }

/* The voices of the songs and streams started from now on. */
int16_t djMidiVoicesDefaultGet(int16_t *nVoices) { *nVoices = g_default_voices; return ERR_NOERROR; }

int16_t djMidiVoicesDefaultSet(int16_t nVoices)
{
    if (nVoices < 1 || nVoices > 1000) return ERR_VALUE_OUT_OF_RANGE;
    g_default_voices = nVoices;
    return ERR_NOERROR;
}

/* Nothing sounds, so nothing decays: the song must be there. */
int16_t djMidiDecayModeSet(int16_t nPlayer, int bLetDecayOnEnd, int bLetDecayOnSeek)
{
    (void)bLetDecayOnEnd; (void)bLetDecayOnSeek;
    int16_t err;
    if (lock_song(nPlayer, &err)) pthread_mutex_unlock(&g_lock);
    return err;
}

/* A plain MIDI file holds no soundfont. */
int16_t djMidiSoundFontsInStreamEnum(int16_t nPlayer, int *nCount)
{
    int16_t err;
    if (lock_song(nPlayer, &err)) { *nCount = 0; pthread_mutex_unlock(&g_lock); }
    return err;
}

int16_t djMidiSoundFontsInStreamItemGet(int16_t nPlayer, int nIndex, int *nUniqueId, int16_t *nPreset, int16_t *nBank)
{
    (void)nIndex; (void)nUniqueId; (void)nPreset; (void)nBank;
    int16_t err;
    if (lock_song(nPlayer, &err)) { err = ERR_INDEX_ARGUMENT; pthread_mutex_unlock(&g_lock); }
    return err;
}

/* MIDI triggers are the player's triggers (cues.c), at the position in ms. */
static int16_t midi_trigger(int16_t nPlayer, int16_t nId, double fPosition, int16_t nUnit, int16_t (*set)(int16_t, int, int))
{
    int16_t err;
    if (!lock_song(nPlayer, &err)) return err;
    double ms = to_ms(nPlayer, fPosition, nUnit);
    pthread_mutex_unlock(&g_lock);
    return ms < 0 ? ERR_VALUE_OUT_OF_RANGE : set(nPlayer, nId, (int)(ms + 0.5));
}

int16_t djMidiTriggerAdd(int16_t nPlayer, int16_t nId, double fPosition, int16_t nUnit) { return midi_trigger(nPlayer, nId, fPosition, nUnit, djTriggersAdd); }
int16_t djMidiTriggerSetPos(int16_t nPlayer, int16_t nId, double fPosition, int16_t nUnit) { return midi_trigger(nPlayer, nId, fPosition, nUnit, djTriggersSetPos); }

/* ---- soundfonts ---- */

static int is_sf2(const unsigned char *d, long size) { return d && size >= 12 && !memcmp(d, "RIFF", 4) && !memcmp(d + 8, "sfbk", 4); }

/* The content of the chunk id in a soundfont's bytes, looking into its LIST chunks; NULL when it has none. */
static const unsigned char *sf2_chunk(const unsigned char *d, long size, const char *id, uint32_t *len)
{
    for (long at = 12; at + 8 <= size; )
    {
        uint32_t n = d[at + 4] | d[at + 5] << 8 | d[at + 6] << 16 | (uint32_t)d[at + 7] << 24;
        if (!memcmp(d + at, "LIST", 4)) { at += 12; continue; }     /* its sub-chunks follow */
        if (at + 8 + (long)n > size) break;
        if (!memcmp(d + at, id, 4)) { *len = n; return d + at + 8; }
        at += 8 + n + (n & 1);
    }
    return NULL;
}

/* The presets (phdr records of 38 bytes, the name first, then the preset and bank numbers; the last
   record ends the list): their count, and the first whose numbers match (-1 matches any) or NULL. */
static const unsigned char *sf2_preset(const unsigned char *d, long size, int preset, int bank, int *count)
{
    uint32_t len = 0;
    const unsigned char *r = sf2_chunk(d, size, "phdr", &len);
    *count = len / 38 > 0 ? (int)(len / 38) - 1 : 0;
    for (int i = 0; r && i < *count; i++, r += 38)
        if ((preset < 0 || (r[20] | r[21] << 8) == preset) && (bank < 0 || (r[22] | r[23] << 8) == bank)) return r;
    return NULL;
}

static const char *default_font(void)
{
    if (!g_default_set && getenv("ADJ_SOUNDFONT"))
        snprintf(g_default_font, sizeof g_default_font, "%s", getenv("ADJ_SOUNDFONT"));
    g_default_set = 1;
    return g_default_font;
}

int djMidiSoundFontDefaultGetDotNet(wchar16 *pBuffer, int nBufferLength)
{
    pthread_mutex_lock(&g_lock);
    utf8_to_w(default_font(), pBuffer, nBufferLength);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The default soundfont file; it takes the place of a default soundfont list. */
int16_t djMidiSoundFontDefaultSet(const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    long size = 0;
    unsigned char *d = (unsigned char *)w_read_file(strPathname, &size);
    int16_t r = is_sf2(d, size) ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    if (r == 0) { snprintf(g_default_font, sizeof g_default_font, "%s", path); g_default_set = 1; g_ndefault_fonts = 0; }
    pthread_mutex_unlock(&g_lock);
    free(d);
    free(path);
    return r;
}

/* A soundfont from its bytes (kept, freed with it): its id, or an error code. */
static int add_font(unsigned char *data, long size)
{
    int id = ERR_CANNOT_LOAD_FILE;
    if (is_sf2(data, size))
    {
        pthread_mutex_lock(&g_lock);
        for (int i = 0; i < MAX_FONTS && id < 0; i++)
            if (!g_fonts[i].id) g_fonts[i] = (font_t){ id = g_next_font++, data, size, 100 };
        pthread_mutex_unlock(&g_lock);
    }
    if (id < 0) free(data);
    return id;
}

int djMidiSoundFontInit(const wchar16 *strPathname)
{
    long size = 0;
    unsigned char *d = (unsigned char *)w_read_file(strPathname, &size);
    return add_font(d, size);
}

int djMidiSoundFontInitFromMemory(const unsigned char *pBuffer, int nBufferLength)
{
    if (!pBuffer || nBufferLength <= 0) return ERR_VALUE_OUT_OF_RANGE;
    unsigned char *d = malloc(nBufferLength);
    memcpy(d, pBuffer, nBufferLength);
    return add_font(d, nBufferLength);
}

int djMidiSoundFontInitFromZip(const wchar16 *strZipPathname, const wchar16 *strPassword, const wchar16 *strEntryName, int bReserved)
{
    (void)bReserved;
    unsigned char *d;
    uint32_t size;
    int16_t r = zip_entry_read(strZipPathname, strPassword, strEntryName, &d, &size);
    return r != ERR_NOERROR ? r : add_font(d, size);
}

/* Called under g_lock. */
static font_t *find_font(int id)
{
    for (int i = 0; i < MAX_FONTS; i++) if (id && g_fonts[i].id == id) return &g_fonts[i];
    return NULL;
}

int16_t djMidiSoundFontFree(int nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    font_t *f = find_font(nUniqueId);
    if (f) { free(f->data); memset(f, 0, sizeof *f); }
    pthread_mutex_unlock(&g_lock);
    return f ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djMidiSoundFontApply(int16_t nPlayer, int nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = !valid_player(nPlayer) || !find_font(nUniqueId) ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* A copy of a soundfont's bytes (id 0: the default soundfont's file), or NULL with *err set. */
static unsigned char *font_bytes(int id, long *size, int16_t *err)
{
    wchar16 path[4096];
    unsigned char *d = NULL;
    pthread_mutex_lock(&g_lock);
    font_t *f = find_font(id);
    if (f) { d = malloc(f->size); memcpy(d, f->data, f->size); *size = f->size; }
    utf8_to_w(id == 0 ? default_font() : "", path, 4096);
    pthread_mutex_unlock(&g_lock);
    if (id == 0) d = (unsigned char *)w_read_file(path, size);
    *err = id != 0 && !f ? ERR_INDEX_ARGUMENT : !is_sf2(d, *size) ? ERR_CANNOT_LOAD_FILE : ERR_NOERROR;
    if (*err) { free(d); d = NULL; }
    return d;
}

/* Its name, from the INFO list's INAM. */
int djMidiSoundFontInfoStringGetDotNet(int nUniqueId, int16_t nInfo, wchar16 *pBuffer, int nBufferLength)
{
    (void)nInfo;
    char name[256] = "";
    long size = 0;
    int16_t err;
    uint32_t len = 0;
    unsigned char *d = font_bytes(nUniqueId, &size, &err);
    if (!d) return err;
    const unsigned char *inam = sf2_chunk(d, size, "INAM", &len);
    if (inam) snprintf(name, sizeof name, "%.*s", (int)len, (const char *)inam);
    utf8_to_w(name, pBuffer, nBufferLength);
    free(d);
    return ERR_NOERROR;
}

/* Its number of presets, or the size of its samples in bytes. */
int16_t djMidiSoundFontInfoNumGet(int nUniqueId, int16_t nInfo, int *nValue)
{
    if (nInfo != FONT_PRESETS && nInfo != FONT_SAMPLE_BYTES) return ERR_VALUE_OUT_OF_RANGE;
    long size = 0;
    int16_t err;
    uint32_t len = 0;
    unsigned char *d = font_bytes(nUniqueId, &size, &err);
    if (!d) return err;
    if (nInfo == FONT_PRESETS) sf2_preset(d, size, -1, -1, nValue);
    else *nValue = sf2_chunk(d, size, "smpl", &len) ? (int)len : 0;
    free(d);
    return ERR_NOERROR;
}

/* The preset's record: its name into pBuffer (when given); ERR_VALUE_OUT_OF_RANGE when the soundfont has no such preset. */
static int font_preset(int nUniqueId, int nPreset, int nBank, wchar16 *pBuffer, int nBufferLength)
{
    long size = 0;
    int16_t err;
    int count;
    unsigned char *d = font_bytes(nUniqueId, &size, &err);
    if (!d) return err;
    const unsigned char *r = sf2_preset(d, size, nPreset, nBank, &count);
    char name[21];
    if (r && pBuffer) { snprintf(name, sizeof name, "%.20s", (const char *)r); utf8_to_w(name, pBuffer, nBufferLength); }
    free(d);
    return r ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
}

int djMidiSoundFontPresetDescGetDotNet(int nUniqueId, int nPreset, int nBank, wchar16 *pBuffer, int nBufferLength) { return font_preset(nUniqueId, nPreset, nBank, pBuffer, nBufferLength); }
/* No samples are loaded to be played: the preset (-1: all) must be in the soundfont. */
int16_t djMidiSoundFontLoad(int nUniqueId, int nPreset, int nBank) { return (int16_t)font_preset(nUniqueId, nPreset, nBank, NULL, 0); }
int16_t djMidiSoundFontUnload(int nUniqueId, int nPreset, int nBank) { return (int16_t)font_preset(nUniqueId, nPreset, nBank, NULL, 0); }

static int16_t font_volume(int nUniqueId, float *fGet, float fSet)
{
    if (!fGet && fSet < 0) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    font_t *f = find_font(nUniqueId);
    if (f && fGet) *fGet = f->volume; else if (f) f->volume = fSet;
    pthread_mutex_unlock(&g_lock);
    return f ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djMidiSoundFontVolumeGet(int nUniqueId, float *fValue) { return font_volume(nUniqueId, fValue, 0); }
int16_t djMidiSoundFontVolumeSet(int nUniqueId, float fValue) { return font_volume(nUniqueId, NULL, fValue); }

/* ---- soundfont lists: per player, applied to its song or as the default ---- */

int16_t djMidiSoundFontListItemAdd(int16_t nPlayer, int nUniqueId, int16_t nPreset, int16_t nBank)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = !valid_player(nPlayer) || !find_font(nUniqueId) ? ERR_INDEX_ARGUMENT : g_lists[nPlayer].nfonts == MAX_FONTS ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == 0) g_lists[nPlayer].fonts[g_lists[nPlayer].nfonts++] = (font_item_t){ nUniqueId, nPreset, nBank };
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMidiSoundFontListItemRemove(int16_t nPlayer, int nUniqueId)
{
    int16_t r = ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    lists_t *l = valid_player(nPlayer) ? &g_lists[nPlayer] : NULL;
    for (int i = 0; l && i < l->nfonts && r; i++)
        if (l->fonts[i].id == nUniqueId)
        {
            memmove(&l->fonts[i], &l->fonts[i + 1], (--l->nfonts - i) * sizeof l->fonts[i]);
            r = ERR_NOERROR;
        }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMidiSoundFontListItemCountGet(int16_t nPlayer, int16_t *nCount)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) *nCount = (int16_t)g_lists[nPlayer].nfonts;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMidiSoundFontListItemUniqueIdGet(int16_t nPlayer, int16_t nIndex, int *nUniqueId)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) && nIndex >= 0 && nIndex < g_lists[nPlayer].nfonts ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) *nUniqueId = g_lists[nPlayer].fonts[nIndex].id;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* The player's list is applied when each of its soundfonts is still loaded. Under g_lock. */
static int16_t list_fonts_loaded(int16_t nPlayer)
{
    for (int i = 0; i < g_lists[nPlayer].nfonts; i++) if (!find_font(g_lists[nPlayer].fonts[i].id)) return ERR_INDEX_ARGUMENT;
    return ERR_NOERROR;
}

int16_t djMidiSoundFontListApply(int16_t nPlayer)
{
    int16_t err;
    if (!lock_song(nPlayer, &err)) return err;
    err = list_fonts_loaded(nPlayer);
    pthread_mutex_unlock(&g_lock);
    return err;
}

/* The list becomes the default soundfonts, in the place of the default soundfont file. */
int16_t djMidiSoundFontListApplyAsDefault(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int16_t r = valid_player(nPlayer) ? list_fonts_loaded(nPlayer) : ERR_INDEX_ARGUMENT;
    if (r == 0)
    {
        g_ndefault_fonts = g_lists[nPlayer].nfonts;
        memcpy(g_default_fonts, g_lists[nPlayer].fonts, sizeof g_default_fonts);
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* The first default soundfont: of the default list, or the default file (id 0, all its presets). */
int16_t djMidiSoundFontDefaultConfigGet(int *nUniqueId, int *nPreset, int *nBank)
{
    pthread_mutex_lock(&g_lock);
    font_item_t first = g_ndefault_fonts ? g_default_fonts[0] : (font_item_t){ 0, -1, -1 };
    pthread_mutex_unlock(&g_lock);
    long size = 0;
    int16_t err = ERR_NOERROR;
    if (first.id == 0) free(font_bytes(0, &size, &err));
    if (err == 0) { *nUniqueId = first.id; *nPreset = first.preset; *nBank = first.bank; }
    return err;
}

/* ---- keyboards: nothing is drawn; a note played raises the keyboard event ---- */

#define MAX_KEYBOARDS 16
#define KEYBOARD_BASE 0x4B420000    /* the handles given: not windows */

typedef struct { int used, low, high, notify; int settings[9]; } keyboard_t;    /* settings: JalteBex.MIDI_KEYBOARD_SETTINGS_DLL */

static keyboard_t g_keyboards[MAX_KEYBOARDS];
static keyboard_cb_t g_keyboard_fn;
/* background, white and black keys, their borders, pressed, pressed borders (0x00BBGGRR) */
static const int k_keyboard_colours[9] = { 0xC0C0C0, 0xFFFFFF, 0x000000, 0x000000, 0x000000, 0xFFC080, 0xC08040, 0x000000, 0x000000 };

int16_t djCallbackForMidiKeyboardEventsSet(keyboard_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    g_keyboard_fn = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

static int valid_range(int low, int high) { return low >= 0 && low <= high && high < 128; }

intptr_t djMidiKeyboardCreate(int16_t nPlayer, intptr_t hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int16_t nLowNote, int16_t nHighNote, int bSendEventNotif, int16_t nOrientation)
{
    (void)hWndParent; (void)nLeft; (void)nTop; (void)nWidth; (void)nHeight; (void)nOrientation;
    intptr_t h = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_KEYBOARDS && !h && valid_player(nPlayer) && valid_range(nLowNote, nHighNote); i++)
        if (!g_keyboards[i].used)
        {
            g_keyboards[i] = (keyboard_t){ 1, nLowNote, nHighNote, bSendEventNotif, { 0 } };
            memcpy(g_keyboards[i].settings, k_keyboard_colours, sizeof k_keyboard_colours);
            h = KEYBOARD_BASE + i;
        }
    pthread_mutex_unlock(&g_lock);
    return h;
}

/* Locks g_lock and returns the keyboard, or NULL (and unlocks). */
static keyboard_t *lock_keyboard(intptr_t hWnd)
{
    pthread_mutex_lock(&g_lock);
    if (hWnd >= KEYBOARD_BASE && hWnd < KEYBOARD_BASE + MAX_KEYBOARDS && g_keyboards[hWnd - KEYBOARD_BASE].used) return &g_keyboards[hWnd - KEYBOARD_BASE];
    pthread_mutex_unlock(&g_lock);
    return NULL;
}

static int16_t keyboard_settings(intptr_t hWnd, int *settings, int set)
{
    keyboard_t *k = lock_keyboard(hWnd);
    if (!k) return ERR_INVALID_WINDOW;
    if (set) memcpy(k->settings, settings, sizeof k->settings); else memcpy(settings, k->settings, sizeof k->settings);
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiKeyboardGraphicalSettingsGet(intptr_t hWnd, int *settings) { return keyboard_settings(hWnd, settings, 0); }
int16_t djMidiKeyboardGraphicalSettingsSet(intptr_t hWnd, int *settings) { return keyboard_settings(hWnd, settings, 1); }

int16_t djMidiKeyboardRangeSet(intptr_t hWnd, int16_t nLowNote, int16_t nHighNote)
{
    if (!valid_range(nLowNote, nHighNote)) return ERR_VALUE_OUT_OF_RANGE;
    keyboard_t *k = lock_keyboard(hWnd);
    if (!k) return ERR_INVALID_WINDOW;
    k->low = nLowNote; k->high = nHighNote;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* Nothing is drawn: moving, showing and refreshing a keyboard only need it to be there. */
static int16_t keyboard_exists(intptr_t hWnd)
{
    if (!lock_keyboard(hWnd)) return ERR_INVALID_WINDOW;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiKeyboardMove(intptr_t hWnd, int nLeft, int nTop, int nWidth, int nHeight) { (void)nLeft; (void)nTop; (void)nWidth; (void)nHeight; return keyboard_exists(hWnd); }
int16_t djMidiKeyboardRefresh(intptr_t hWnd) { return keyboard_exists(hWnd); }
int16_t djMidiKeyboardShow(intptr_t hWnd, int bShow) { (void)bShow; return keyboard_exists(hWnd); }

typedef struct { intptr_t hwnd; int note, pressed, simulated; } key_event_t;

static void raise_key(void *arg)
{
    key_event_t *e = arg;
    pthread_mutex_lock(&g_lock);
    keyboard_cb_t fn = g_keyboard_fn;
    pthread_mutex_unlock(&g_lock);
    if (fn) fn(e->hwnd, (int16_t)e->note, e->pressed, e->simulated);
    free(e);
}

/* A note pressed (velocity above 0) or released on the keyboard, within its range. */
int16_t djMidiKeyboardNote(intptr_t hWnd, int nNote, int nVelocity, int bSimulated)
{
    keyboard_t *k = lock_keyboard(hWnd);
    if (!k) return ERR_INVALID_WINDOW;
    int16_t r = nNote >= k->low && nNote <= k->high && nVelocity >= 0 && nVelocity < 128 ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
    int notify = r == 0 && k->notify;
    pthread_mutex_unlock(&g_lock);
    if (notify)
    {
        key_event_t *e = malloc(sizeof *e);
        *e = (key_event_t){ hWnd, nNote, nVelocity > 0, bSimulated };
        post_task(raise_key, e);
    }
    return r;
}

/* ---- MIDI input: one stand-in device that carries nothing ---- */

static int g_input_started;

int16_t djMidiInputDevicesCountGet(int *nCount) { *nCount = 1; return ERR_NOERROR; }
int16_t djMidiInputDevicesEnum(int *nCount) { *nCount = 1; return ERR_NOERROR; }

int djMidiInputDevicesInfoGetDotNet(int nIndex, int *nManufacturerId, int *nProductId, int *bIsEnabled, int *bIsStarted, wchar16 *pBuffer, int nBufferLength)
{
    if (nIndex != 0) return ERR_INDEX_ARGUMENT;
    *nManufacturerId = 0; *nProductId = 0; *bIsEnabled = 1;
    pthread_mutex_lock(&g_lock);
    *bIsStarted = g_input_started;
    pthread_mutex_unlock(&g_lock);
    utf8_to_w("Stand-in MIDI input", pBuffer, nBufferLength);
    return ERR_NOERROR;
}

static int16_t input_start(int nIndex, int start)
{
    if (nIndex != 0) return ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    g_input_started = start;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* Its callback is never called and the player gets no events from it. */
int16_t djMidiInputDevicesStart(int nIndex, void *fn, int nUserData) { (void)fn; (void)nUserData; return input_start(nIndex, 1); }
int16_t djMidiInputDevicesStartOnPlayer(int nIndex, int16_t nPlayer) { return valid_player(nPlayer) ? input_start(nIndex, 1) : ERR_INDEX_ARGUMENT; }
int16_t djMidiInputDevicesStop(int nIndex) { return input_start(nIndex, 0); }
