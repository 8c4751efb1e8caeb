/*
 * Stand-in for the native engine's MIDI player (see engine.h). It synthesises no sound: it reads a
 * Standard MIDI File (format 0 or 1) for its tempo map, track tags, lyric, text and sysex events
 * and notes; the player's position advances with the clock scaled by the tempo percentage; the
 * marker events are raised when the position passes them and the VU levels follow the velocity of
 * the notes being played. Soundfonts are RIFF "sfbk" files whose name comes from the INFO chunk's
 * INAM; the default soundfont is the file that ADJ_SOUNDFONT names until another is set.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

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

typedef void (*marker_cb_t)(int16_t nMarkerType, int16_t nPlayerIndex, int nTrack, double fPositionInMs,
                            double fPositionInTicks, double fPositionInPercentage, wchar16 *pText, int nLength);

typedef struct { double tick, usec; } tempo_t;
typedef struct { int type, track; double tick, ms; wchar16 *text; int length; } marker_t;
typedef struct { int track; wchar16 *text; } tag_t;
typedef struct { double ms; int velocity; } note_t;

typedef struct
{
    int       division;
    double    ticks;              /* the song's length */
    tempo_t  *tempos;  int ntempos;
    marker_t *markers; int nmarkers;
    tag_t    *tags;    int ntags;
    note_t   *notes;   int nnotes;
    int       tag_track;          /* the track of the last TrackTagsEnum */
    double    last_ms;            /* markers up to here have been raised */
    int       level;
} song_t;

typedef struct { int id; char path[4096]; } font_t;

static song_t g_songs[MAX_PLAYERS];
static float g_tempo[MAX_PLAYERS];
static int g_enabled[MAX_PLAYERS][3];
static font_t g_fonts[MAX_FONTS];
static int g_next_font = 1;
static char g_default_font[4096];
static int g_default_set;
static struct { int first, total; marker_cb_t fn; } g_markers_reg;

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

#define PUSH(arr, n, item) do { arr = realloc(arr, (n + 1) * sizeof *arr); arr[n++] = item; } while (0)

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

static void free_song(song_t *s)
{
    for (int i = 0; i < s->nmarkers; i++) free(s->markers[i].text);
    for (int i = 0; i < s->ntags; i++) free(s->tags[i].text);
    free(s->tempos); free(s->markers); free(s->tags); free(s->notes);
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
    struct { double tick; int velocity; } *ons = NULL;
    int nons = 0;
    for (int track = 0; track < ntracks && p + 8 <= end; track++)
    {
        uint32_t len = be32(p + 4);
        int is_track = !memcmp(p, "MTrk", 4);
        const unsigned char *q = p + 8, *tend = q + len > end ? end : q + len;
        p = tend;
        if (!is_track) { track--; continue; }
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
                int kind = status & 0xF0, nbytes = kind == 0xC0 || kind == 0xD0 ? 1 : 2;
                if (kind == 0x90 && q + 1 < tend && q[1] > 0)
                    PUSH(ons, nons, ((typeof(*ons)){ tick, q[1] }));
                q += nbytes;
            }
        }
        if (tick > s->ticks) s->ticks = tick;
    }
    free(data);
    qsort(s->tempos, s->ntempos, sizeof *s->tempos, by_tick);
    for (int i = 0; i < s->nmarkers; i++) s->markers[i].ms = tick_to_ms(s, s->markers[i].tick);
    qsort(s->markers, s->nmarkers, sizeof *s->markers, by_ms);
    for (int i = 0; i < nons; i++) PUSH(s->notes, s->nnotes, ((note_t){ tick_to_ms(s, ons[i].tick), ons[i].velocity }));
    free(ons);
    return 0;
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
    free_song(&g_songs[nPlayer]);
    g_songs[nPlayer] = song;
    g_songs[nPlayer].last_ms = -0.001;
    snprintf(p->path, sizeof p->path, "%s", path);
    p->format_tag = p->channels = p->frequency = p->bits = p->block_align = p->byte_rate = 0;
    p->duration_ms = tick_to_ms(&song, song.ticks);
    p->stream = 0;
    p->midi = 1;
    p->loaded = 1;
    p->status = STATUS_STOPPED;
    p->pos_ms = 0;
    p->speed = 1 + g_tempo[nPlayer] / 100;
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_STREAM_CONNECTED, 0, 0, 0, NULL);
    return ERR_NOERROR;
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

int16_t djMidiSoundDurationGet(int16_t nPlayer, double *fDuration, int16_t nUnit)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    *fDuration = nUnit == UNIT_TICKS ? s->ticks : nUnit == UNIT_PERCENT ? 100 : g_players[nPlayer].duration_ms;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djMidiSoundPositionGet(int16_t nPlayer, double *fPosition, int16_t nUnit)
{
    int16_t err;
    song_t *s = lock_song(nPlayer, &err);
    if (!s) return err;
    player_t *p = &g_players[nPlayer];
    double ms = player_pos(p);
    *fPosition = nUnit == UNIT_TICKS ? ms_to_tick(s, ms) : nUnit == UNIT_PERCENT ? (p->duration_ms > 0 ? ms * 100 / p->duration_ms : 0) : ms;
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
    double ms = nUnit == UNIT_TICKS ? tick_to_ms(s, fPosition) : nUnit == UNIT_PERCENT ? fPosition * p->duration_ms / 100 : fPosition;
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

/* The stand-in raises no MIDI stream events. */
int16_t djCallbackForMidiStreamEventsSet(int16_t nFirst, int16_t nTotal, void *fn) { (void)nFirst; (void)nTotal; (void)fn; return ERR_NOERROR; }
int16_t djMidiStreamEventsEnableNotifications(int16_t nPlayer, int16_t nEvent, int bEnable) { (void)nEvent; (void)bEnable; return valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; }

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
        double pos = player_pos(p);
        if (p->status == STATUS_PLAYING)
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
            for (int n = 0; n < s->nnotes; n++)
                if (s->notes[n].ms <= pos && s->notes[n].ms > pos - 200 && s->notes[n].velocity > v) v = s->notes[n].velocity;
            v = v * 32767 / 127;
            if (v != s->level) level = s->level = v;
        }
        s->last_ms = ndue == 64 ? due[63]->ms : p->status == STATUS_PLAYING ? pos : pos - 0.001;
        pthread_mutex_unlock(&g_lock);
        for (int m = 0; m < ndue; m++) post_task(raise_marker, due[m]);
        if (level >= 0) post_player_event(i, EV_VUMETER, level, level, 0, NULL);
    }
}

/* ---- soundfonts ---- */

/* Reads the name of a RIFF "sfbk" file from its INFO list (INAM). Returns 0 on success. */
static int read_sf2_name(const char *path, char *name, size_t size)
{
    unsigned char h[12], c[8];
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    int r = -1;
    name[0] = 0;
    if (fread(h, 1, 12, f) == 12 && !memcmp(h, "RIFF", 4) && !memcmp(h + 8, "sfbk", 4))
    {
        r = 0;
        while (fread(c, 1, 8, f) == 8)
        {
            uint32_t len = c[4] | c[5] << 8 | c[6] << 16 | (uint32_t)c[7] << 24;
            if (!memcmp(c, "LIST", 4) && fread(h, 1, 4, f) == 4)
            {
                if (!memcmp(h, "INFO", 4)) continue;          /* its sub-chunks follow */
                len -= 4;
            }
            else if (!memcmp(c, "INAM", 4))
            {
                size_t n = len < size - 1 ? len : size - 1;
                n = fread(name, 1, n, f);
                name[n] = 0;
                break;
            }
            fseek(f, len + (len & 1), SEEK_CUR);
        }
    }
    fclose(f);
    return r;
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

int16_t djMidiSoundFontDefaultSet(const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname), name[256];
    int16_t r = read_sf2_name(path, name, sizeof name) == 0 ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    if (r == 0) { snprintf(g_default_font, sizeof g_default_font, "%s", path); g_default_set = 1; }
    pthread_mutex_unlock(&g_lock);
    free(path);
    return r;
}

int djMidiSoundFontInit(const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname), name[256];
    int id = ERR_CANNOT_LOAD_FILE;
    if (read_sf2_name(path, name, sizeof name) == 0)
    {
        pthread_mutex_lock(&g_lock);
        for (int i = 0; i < MAX_FONTS && id < 0; i++)
            if (!g_fonts[i].id)
            {
                g_fonts[i].id = id = g_next_font++;
                snprintf(g_fonts[i].path, sizeof g_fonts[i].path, "%s", path);
            }
        pthread_mutex_unlock(&g_lock);
    }
    free(path);
    return id;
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
    if (f) f->id = 0;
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

/* Id 0 is the default soundfont. */
int djMidiSoundFontInfoStringGetDotNet(int nUniqueId, int16_t nInfo, wchar16 *pBuffer, int nBufferLength)
{
    char path[4096], name[256];
    (void)nInfo;
    pthread_mutex_lock(&g_lock);
    font_t *f = find_font(nUniqueId);
    snprintf(path, sizeof path, "%s", nUniqueId == 0 ? default_font() : f ? f->path : "");
    pthread_mutex_unlock(&g_lock);
    if (nUniqueId != 0 && !f) return ERR_INDEX_ARGUMENT;
    if (read_sf2_name(path, name, sizeof name) != 0) return ERR_CANNOT_LOAD_FILE;
    utf8_to_w(name, pBuffer, nBufferLength);
    return ERR_NOERROR;
}
