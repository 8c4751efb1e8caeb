/*
 * Stand-in for the native audio engine (see engine.h): engine set-up, output devices,
 * players loading WAV files, playback position kept with the clock, and the event thread.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <time.h>
#include <unistd.h>

typedef void (*players_cb_t)(int nEvent, int16_t nPlayerIndex, int nData1, int nData2, float fData3, wchar16 *pText, int nLength);

typedef struct event_s
{
    struct event_s *next;
    int      player, event, data1, data2;
    int      removals;           /* the player's removals when it was posted */
    float    data3;
    wchar16 *text;
    int      length;
    void   (*run)(void *);
    void    *arg;
} event_t;

typedef struct { int first, total; players_cb_t fn; } players_reg_t;

pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
player_t g_players[MAX_PLAYERS];
static int g_removals[MAX_PLAYERS];        /* how often each player was removed */

static pthread_cond_t g_wake = PTHREAD_COND_INITIALIZER;
static pthread_cond_t g_idle = PTHREAD_COND_INITIALIZER;
static int g_busy;                          /* the event thread is delivering an event or ticking */
static __thread int t_event_thread;         /* this thread is the event thread or delivers for it */
static event_t *g_head, *g_tail;
static players_reg_t g_regs[16];
static int g_nregs;
#define MAX_HOOKS 64
static tick_hook_t g_hooks[MAX_HOOKS];
static int g_nhooks;
static pthread_t g_thread;
static int g_running, g_stop;
static int g_outputs = 1;
static intptr_t g_next_id = 1000;
static int g_loads;

double now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}

int valid_player(int nPlayer)
{
    return nPlayer >= 0 && nPlayer < MAX_PLAYERS && g_players[nPlayer].allocated;
}

double player_pos(player_t *p)
{
    double pos = p->pos_ms;
    if (p->status == STATUS_PLAYING)
        pos += (now_ms() - p->started_at) * (p->speed > 0 ? p->speed : 1);
    return pos > p->duration_ms ? p->duration_ms : pos;
}

char *w_to_utf8(const wchar16 *s)
{
    size_t n = 0, o = 0;
    while (s && s[n]) n++;
    char *out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++)
    {
        unsigned c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
            out = realloc(out, n * 3 + 2 + o);
        }
        if (c < 0x80) out[o++] = c;
        else if (c < 0x800) { out[o++] = 0xC0 | c >> 6; out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[o++] = 0xE0 | c >> 12; out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xF0 | c >> 18; out[o++] = 0x80 | ((c >> 12) & 0x3F); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
    return out;
}

FILE *w_fopen(const wchar16 *path, const char *mode)
{
    char *u = w_to_utf8(path);
    FILE *f = fopen(u, mode);
    free(u);
    return f;
}

char *w_read_file(const wchar16 *path, long *len)
{
    FILE *f = w_fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *s = malloc(*len + 1);
    *len = (long)fread(s, 1, *len, f);
    s[*len] = 0;
    fclose(f);
    return s;
}

int utf8_to_w(const char *s, wchar16 *buf, int len)
{
    int o = 0;
    const unsigned char *u = (const unsigned char *)s;
    while (*u && o < len - 1)
    {
        unsigned c = *u++;
        if (c >= 0xF0) { c = (c & 7) << 18 | (u[0] & 0x3F) << 12 | (u[1] & 0x3F) << 6 | (u[2] & 0x3F); u += 3; }
        else if (c >= 0xE0) { c = (c & 15) << 12 | (u[0] & 0x3F) << 6 | (u[1] & 0x3F); u += 2; }
        else if (c >= 0xC0) { c = (c & 31) << 6 | (u[0] & 0x3F); u += 1; }
        if (c >= 0x10000)
        {
            if (o + 2 >= len) break;
            c -= 0x10000;
            buf[o++] = 0xD800 + (c >> 10);
            buf[o++] = 0xDC00 + (c & 0x3FF);
        }
        else
            buf[o++] = c;
    }
    if (len > 0) buf[o] = 0;
    return o;
}

static uint32_t le32(const unsigned char *b) { return b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24; }
static uint16_t le16(const unsigned char *b) { return b[0] | b[1] << 8; }

void wav_header(unsigned char h[44], int format_tag, int channels, int frequency, int bits, uint32_t size)
{
    uint32_t v[] = { 36 + size, 16, format_tag | channels << 16, frequency, frequency * channels * bits / 8, channels * bits / 8 | bits << 16, size };
    int at[] = { 4, 16, 20, 24, 28, 32, 40 };
    memcpy(h, "RIFF....WAVEfmt ", 16);
    memcpy(h + 36, "data", 4);
    for (int i = 0; i < 7; i++) for (int b = 0; b < 4; b++) h[at[i] + b] = v[i] >> (8 * b);
}

/* Reads the RIFF/WAVE header: format chunk and data chunk size. Returns 0 on success. */
int wav_read_header(const char *path, player_t *p)
{
    unsigned char h[12], c[8], fmt[16];
    int have_fmt = 0;
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    if (fread(h, 1, 12, f) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4)) { fclose(f); return -1; }
    while (fread(c, 1, 8, f) == 8)
    {
        uint32_t size = le32(c + 4);
        if (!memcmp(c, "fmt ", 4) && size >= 16)
        {
            if (fread(fmt, 1, 16, f) != 16) break;
            p->format_tag = le16(fmt); p->channels = le16(fmt + 2); p->frequency = le32(fmt + 4);
            p->byte_rate = le32(fmt + 8); p->block_align = le16(fmt + 12); p->bits = le16(fmt + 14);
            have_fmt = 1;
            fseek(f, size - 16 + (size & 1), SEEK_CUR);
        }
        else if (!memcmp(c, "data", 4) && have_fmt && p->byte_rate > 0)
        {
            p->duration_ms = size * 1000.0 / p->byte_rate;
            p->data_offset = ftell(f);
            fclose(f);
            return 0;
        }
        else
            fseek(f, size + (size & 1), SEEK_CUR);
    }
    fclose(f);
    return -1;
}

void format_time(double ms, int bShowHour, int bShowMs, wchar16 *buf, int len)
{
    char s[64];
    long t = (long)ms;
    long h = t / 3600000, m = (t / 60000) % 60, sec = (t / 1000) % 60, milli = t % 1000;
    if (!bShowHour) m += h * 60;
    if (bShowHour && bShowMs) snprintf(s, sizeof s, "%02ld:%02ld:%02ld.%03ld", h, m, sec, milli);
    else if (bShowHour) snprintf(s, sizeof s, "%02ld:%02ld:%02ld", h, m, sec);
    else if (bShowMs) snprintf(s, sizeof s, "%02ld:%02ld.%03ld", m, sec, milli);
    else snprintf(s, sizeof s, "%02ld:%02ld", m, sec);
    utf8_to_w(s, buf, len);
}

/* ---- events ---- */

static void enqueue(event_t *e)
{
    pthread_mutex_lock(&g_lock);
    if (g_tail) g_tail->next = e; else g_head = e;
    g_tail = e;
    pthread_cond_signal(&g_wake);
    pthread_mutex_unlock(&g_lock);
}

void post_task(void (*run)(void *), void *arg)
{
    event_t *e = calloc(1, sizeof *e);
    e->run = run;
    e->arg = arg;
    enqueue(e);
}

void post_player_event(int nPlayer, int nEvent, int nData1, int nData2, float fData3, const wchar16 *text)
{
    event_t *e = calloc(1, sizeof *e);
    e->player = nPlayer; e->event = nEvent; e->data1 = nData1; e->data2 = nData2; e->data3 = fData3;
    e->removals = nPlayer >= 0 && nPlayer < MAX_PLAYERS ? g_removals[nPlayer] : 0;
    if (text)
    {
        while (text[e->length]) e->length++;
        e->text = calloc(e->length + 1, sizeof(wchar16));
        memcpy(e->text, text, e->length * sizeof(wchar16));
    }
    enqueue(e);
}

void add_tick_hook(tick_hook_t hook)
{
    pthread_mutex_lock(&g_lock);
    if (g_nhooks < MAX_HOOKS) g_hooks[g_nhooks++] = hook;
    pthread_mutex_unlock(&g_lock);
}

/* A playing player that reaches the end of its sound stops there, or starts over when looping
   (counted in its loops, so that the tick hooks pass its end first). */
static void check_ends(void)
{
    int ended[MAX_PLAYERS], n = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        player_t *p = &g_players[i];
        if (p->allocated && !p->stream && p->status == STATUS_PLAYING && player_pos(p) >= p->duration_ms)
        {
            p->started_at = now_ms();
            p->pos_ms = 0;
            if (!p->loop) { p->status = STATUS_STOPPED; p->ended = 1; }
            else p->loops++;
            ended[n++] = i;
        }
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < n; i++)
        post_player_event(ended[i], EV_TRACK_ENDED, 0, 0, 0, NULL);
}

typedef struct { event_t *e; players_reg_t *regs; int nregs; } delivery_t;

static void *deliver(void *arg)
{
    delivery_t *d = arg;
    event_t *e = d->e;
    t_event_thread = 1;
    if (e->run)
    {
        e->run(e->arg);
        return NULL;
    }
    /* The registrations as they are now: a program that has just gone gets no more events, and the
       program given its players after it gets none of its events. */
    pthread_mutex_lock(&g_lock);
    memcpy(d->regs, g_regs, sizeof g_regs);
    d->nregs = e->player >= 0 && e->player < MAX_PLAYERS && e->removals != g_removals[e->player] ? 0 : g_nregs;
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < d->nregs; i++)
        if (d->regs[i].fn && e->player >= d->regs[i].first && e->player < d->regs[i].first + d->regs[i].total)
            d->regs[i].fn(e->event, (int16_t)(e->player - d->regs[i].first), e->data1, e->data2, e->data3, e->text, e->length);
    return NULL;
}

static void *event_thread(void *arg)
{
    (void)arg;
    t_event_thread = 1;
    for (;;)
    {
        struct timespec ts;
        pthread_mutex_lock(&g_lock);
        if (!g_head && !g_stop)
        {
            clock_gettime(CLOCK_REALTIME, &ts);
            ts.tv_nsec += 50 * 1000000;
            if (ts.tv_nsec >= 1000000000) { ts.tv_sec++; ts.tv_nsec -= 1000000000; }
            pthread_cond_timedwait(&g_wake, &g_lock, &ts);
        }
        if (g_stop) { pthread_mutex_unlock(&g_lock); break; }
        event_t *e = g_head;
        if (e) { g_head = e->next; if (!g_head) g_tail = NULL; }
        players_reg_t regs[16];
        int nregs = g_nregs, nhooks = g_nhooks;
        tick_hook_t hooks[MAX_HOOKS];
        memcpy(regs, g_regs, sizeof regs);
        memcpy(hooks, g_hooks, sizeof hooks);
        g_busy = 1;
        pthread_mutex_unlock(&g_lock);

        if (e)
        {
            delivery_t d = { e, regs, nregs };
            pthread_t t;
            /* A short-lived thread calls into the program, so that the runtime that attaches
               it lets it go when it ends and never waits for this thread at exit. */
            pthread_create(&t, NULL, deliver, &d);
            pthread_join(t, NULL);
            free(e->text);
            free(e);
        }
        else
        {
            check_ends();
            for (int i = 0; i < nhooks; i++)
                hooks[i]();
        }
        pthread_mutex_lock(&g_lock);
        g_busy = 0;
        pthread_cond_broadcast(&g_idle);
        pthread_mutex_unlock(&g_lock);
    }
    return NULL;
}

/* ---- engine set-up ---- */

void djGetInitInfo(int nValue, const wchar16 *strValue) { (void)nValue; (void)strValue; }

void djDotNetInit(const wchar16 *szTrustedMarket)
{
    (void)szTrustedMarket;
    pthread_mutex_lock(&g_lock);
    if (!g_running)
    {
        g_stop = 0;
        g_running = 1;
        pthread_create(&g_thread, NULL, event_thread, NULL);
    }
    pthread_mutex_unlock(&g_lock);
}

/* The event thread keeps serving other engine objects of the process: it ends with the process.
   The Core Audio and CD drives callbacks, set by the object, are no longer called. */
void djDotNetExit(void) { coreaudio_exit(); cd_exit(); }

/* When the process exits the library is unloaded: the event thread stops first, so that it never
   runs in code that is gone. */
__attribute__((destructor)) static void stop_event_thread(void)
{
    struct timespec ts;
    pthread_mutex_lock(&g_lock);
    int running = g_running;
    g_stop = 1;
    pthread_cond_signal(&g_wake);
    pthread_mutex_unlock(&g_lock);
    clock_gettime(CLOCK_REALTIME, &ts);
    ts.tv_sec += 1;
    if (running) pthread_timedjoin_np(g_thread, NULL, &ts);
}

void djEnableInternalEncoders(int bEnable) { (void)bEnable; }
void djSetCheckOutputDevicesLatency(int bCheck) { (void)bCheck; }
void djInitOutputsEx(int nValue, int nValue2, int16_t nBufferLength) { (void)nValue; (void)nValue2; (void)nBufferLength; }
int16_t djDotNetGetMaxPlayers(void) { return MAX_PLAYERS; }

wchar16 *djGetVersion(void)
{
    wchar16 *v = calloc(16, sizeof(wchar16));
    utf8_to_w("1, 0, 0, 0", v, 16);
    return v;
}

uint32_t djGetLoadedSoundFileDotNet(int16_t nPlayer, wchar16 *pBuffer, int nSize)
{
    pthread_mutex_lock(&g_lock);
    uint32_t r = !valid_player(nPlayer) ? (uint32_t)ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? (uint32_t)ERR_NO_SOUND_LOADED : 0;
    if (r == 0) utf8_to_w(g_players[nPlayer].path, pBuffer, nSize);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int djGetOutputsCount(void) { return g_outputs; }
int djCheckOutput(int16_t nOutput) { return nOutput >= 0 && nOutput < g_outputs; }

uint32_t djGetOutputDescDotNet(int16_t nOutput, wchar16 *pBuffer, int nLength)
{
    if (nOutput < 0 || nOutput >= g_outputs) return (uint32_t)ERR_INDEX_ARGUMENT;
    utf8_to_w("Stand-in output device", pBuffer, nLength);
    return 0;
}

int16_t djGetFirstFreePlayerPos(int16_t nTotalPlayers)
{
    int first = -1;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i + nTotalPlayers <= MAX_PLAYERS && first < 0; i++)
    {
        int ok = 1;
        for (int j = i; j < i + nTotalPlayers; j++) if (g_players[j].allocated) ok = 0;
        if (ok) first = i;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)first;
}

int16_t djAddPlayerEx(intptr_t hWnd, int16_t nOutput, int16_t nFirstPlayer)
{
    (void)hWnd;
    int id = ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    for (int i = nFirstPlayer < 0 ? 0 : nFirstPlayer; i < MAX_PLAYERS; i++)
        if (!g_players[i].allocated)
        {
            memset(&g_players[i], 0, sizeof g_players[i]);
            g_players[i].allocated = 1;
            g_players[i].output = nOutput;
            g_players[i].volume = 100;
            playlist_clear(i);
            id = i;
            break;
        }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)id;
}

void djRemoveAllocatedPlayers(int16_t nFirst, int16_t nCount)
{
    pthread_mutex_lock(&g_lock);
    for (int i = nFirst; i >= 0 && i < nFirst + nCount && i < MAX_PLAYERS; i++)
    {
        g_players[i].allocated = 0;
        g_removals[i]++;
        displays_remove_player(i);
        automation_remove_player(i);
        effects_remove_player(i);
        midi_remove_player(i);
    }
    for (int i = 0; i < g_nregs; i++)
        if (g_regs[i].first == nFirst) g_regs[i].fn = NULL;
    /* What the event thread has under way (an event, the ticks) ends before the program goes, so
       that it calls nothing of a program that is gone; a second at most, as a handler may be
       waiting for the thread that removes it. */
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    ts.tv_sec += 1;
    while (g_busy && !t_event_thread && pthread_cond_timedwait(&g_idle, &g_lock, &ts) == 0) { }
    pthread_mutex_unlock(&g_lock);
    zip_players_removed(nFirst);
}

/* The engine starts over: every player of the process is removed, and the objects that owned
   them get no more events. */
void djResetEngineDotNet(const wchar16 *strActivationFilename)
{
    (void)strActivationFilename;
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        pthread_mutex_lock(&g_lock);
        int allocated = g_players[i].allocated;
        pthread_mutex_unlock(&g_lock);
        if (allocated) djRemoveAllocatedPlayers((int16_t)i, 1);
    }
}

void djRequestUniqueIdInPlaceOfHwndCtrl(int16_t nPlayer, intptr_t *hCtrl)
{
    (void)nPlayer;
    pthread_mutex_lock(&g_lock);
    if (!*hCtrl) *hCtrl = ++g_next_id;
    pthread_mutex_unlock(&g_lock);
}

int16_t djCallbackSetLastErrorSet(int16_t nPlayer, void *fn) { (void)nPlayer; (void)fn; return 0; }
void djCallbackManagerCreate(intptr_t h) { (void)h; }
void djCallbackManagerDestroy(intptr_t h) { youtube_exit((void *)h); }
void djSetBufferLength(int16_t n) { (void)n; }
void djSetDirectSoundBufferUpdateTiming(int16_t n) { (void)n; }
void djUseDspVolumePlayer(int16_t nPlayer, int bEnable) { (void)nPlayer; (void)bEnable; }
void djStopRealTimeClock(void) {}
void djSetSoundsDir(int16_t nPlayer, const wchar16 *dir) { (void)nPlayer; (void)dir; }
void djSetRwForwGranularityType(int16_t nPlayer, int16_t n) { (void)nPlayer; (void)n; }
/* The step in percent of the sound (the only granularity type). */
void djSetRwForwGranularity(int16_t nPlayer, int16_t n)
{
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer)) g_players[nPlayer].fwrew_perc = n;
    pthread_mutex_unlock(&g_lock);
}
void djSetSmoothingTimeLength(int16_t nPlayer, int n) { (void)nPlayer; (void)n; }

void djSetScaleUnits(int16_t nPlayer, int16_t n)
{
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer)) g_players[nPlayer].scale_units = n;
    pthread_mutex_unlock(&g_lock);
}

int16_t djSetForwRewGranularity(int16_t nPlayer, float fGranularity)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == 0) g_players[nPlayer].fwrew_ms = fGranularity;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

void djSetRewindOnStop(int16_t nPlayer, int bRewind)
{
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer)) g_players[nPlayer].rewind_on_stop = bRewind;
    pthread_mutex_unlock(&g_lock);
}

int16_t djCallbackForPlayersEventsSet(int16_t nFirst, int16_t nTotal, players_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    int i;
    for (i = 0; i < g_nregs; i++)
        if (g_regs[i].first == nFirst || !g_regs[i].fn) break;
    if (i < 16)
    {
        g_regs[i].first = nFirst; g_regs[i].total = nTotal; g_regs[i].fn = fn;
        if (i == g_nregs) g_nregs++;
    }
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* ---- players ---- */

static int16_t load_sound(int16_t nPlayer, const wchar16 *strPathname)
{
    player_t info;
    memset(&info, 0, sizeof info);
    char *path = w_to_utf8(strPathname);
    int r = wav_read_header(path, &info);
    if (r != 0) { int16_t m = midi_load_sound(nPlayer, path); free(path); return m; }
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); free(path); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (r == 0)
    {
        snprintf(p->path, sizeof p->path, "%s", path);
        p->format_tag = info.format_tag; p->channels = info.channels; p->frequency = info.frequency;
        p->bits = info.bits; p->block_align = info.block_align; p->byte_rate = info.byte_rate;
        p->duration_ms = info.duration_ms;
        p->data_offset = info.data_offset;
        p->stream = 0;
        p->midi = 0;
        p->speed = 0;
        p->load_id = ++g_loads;
        p->loaded = 1;
        p->status = STATUS_STOPPED;
        p->pos_ms = 0;
    }
    pthread_mutex_unlock(&g_lock);
    free(path);
    if (r != 0) return ERR_CANNOT_LOAD_FILE;
    post_player_event(nPlayer, EV_PLAYER_LOADED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

int16_t djLoadSound(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundForMixing(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
/* The other ways of loading: the stand-in always reads the header at once and mixes nothing, so
   they load as djLoadSound does; a sound loaded in mono keeps the format of its file. */
int16_t djLoadSoundFast(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundFastForMixing(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundSync(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundSyncForMixing(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundInMono(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundInMonoFast(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundInMonoForMixing(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }
int16_t djLoadSoundInMonoFastForMixing(int16_t nPlayer, const wchar16 *s) { return load_sound(nPlayer, s); }

int16_t djPlaySound(int16_t nPlayer, int bLoop)
{
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (!p->loaded) { pthread_mutex_unlock(&g_lock); return ERR_NO_SOUND_LOADED; }
    if (p->pos_ms >= p->duration_ms) p->pos_ms = 0;
    p->loop = bLoop;
    p->ended = 0;
    p->status = STATUS_PLAYING;
    p->started_at = now_ms();
    pthread_mutex_unlock(&g_lock);
    post_player_event(nPlayer, EV_TRACK_STARTED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

/* Moves a player from one status to another and posts the event that tells of it. */
static int16_t change_status(int16_t nPlayer, int from, int to, int nEvent)
{
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (!p->loaded) { pthread_mutex_unlock(&g_lock); return ERR_NO_SOUND_LOADED; }
    int changed = from < 0 ? p->status != to : p->status == from;
    if (changed)
    {
        p->pos_ms = player_pos(p);
        p->started_at = now_ms();
        p->status = to;
        if (to == STATUS_STOPPED && p->rewind_on_stop) p->pos_ms = 0;
    }
    int download_ended = changed && to == STATUS_STOPPED && p->stream;
    pthread_mutex_unlock(&g_lock);
    if (changed) post_player_event(nPlayer, nEvent, 0, 0, 0, NULL);
    if (download_ended) post_player_event(nPlayer, EV_STREAM_DOWNLOAD_COMPLETED, 0, 0, 0, NULL);
    return ERR_NOERROR;
}

int16_t djPauseSound(int16_t nPlayer) { return change_status(nPlayer, STATUS_PLAYING, STATUS_PAUSED, EV_TRACK_PAUSED); }
int16_t djResumeSound(int16_t nPlayer) { return change_status(nPlayer, STATUS_PAUSED, STATUS_PLAYING, EV_TRACK_RESUMED); }
int16_t djStopSound(int16_t nPlayer) { return change_status(nPlayer, -1, STATUS_STOPPED, EV_SOUND_STOPPED); }

/* Unloads the player's sound. */
int16_t djCloseSound(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    g_players[nPlayer].loaded = 0;
    g_players[nPlayer].status = STATUS_NOT_LOADED;
    g_players[nPlayer].pos_ms = 0;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* Moves the position by the rewind/forward step, within the sound. */
static int16_t step_pos(int16_t nPlayer, int sign)
{
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (!p->loaded) { pthread_mutex_unlock(&g_lock); return ERR_NO_SOUND_LOADED; }
    double pos = player_pos(p) + sign * (p->fwrew_ms > 0 ? p->fwrew_ms : p->duration_ms * p->fwrew_perc / 100);
    p->pos_ms = pos < 0 ? 0 : pos > p->duration_ms ? p->duration_ms : pos;
    p->started_at = now_ms();
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djRewindSound(int16_t nPlayer) { return step_pos(nPlayer, -1); }
int16_t djForwardSound(int16_t nPlayer) { return step_pos(nPlayer, 1); }

int16_t djSeekSound(int16_t nPlayer, uint32_t nOffset)
{
    pthread_mutex_lock(&g_lock);
    if (!valid_player(nPlayer)) { pthread_mutex_unlock(&g_lock); return ERR_INDEX_ARGUMENT; }
    player_t *p = &g_players[nPlayer];
    if (!p->loaded) { pthread_mutex_unlock(&g_lock); return ERR_NO_SOUND_LOADED; }
    p->pos_ms = nOffset > p->duration_ms ? p->duration_ms : nOffset;
    p->started_at = now_ms();
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int djGetStatus(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int s = valid_player(nPlayer) ? g_players[nPlayer].status : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return s;
}

int djGetSoundDurationForMix(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int d = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : (int)g_players[nPlayer].duration_ms;
    pthread_mutex_unlock(&g_lock);
    return d;
}

int djGetCurrentPos(int16_t nPlayer)
{
    pthread_mutex_lock(&g_lock);
    int d = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : (int)player_pos(&g_players[nPlayer]);
    if (d >= 0 && g_players[nPlayer].scale_units == SCALEUNIT_PERCENTTIME)
        d = g_players[nPlayer].duration_ms > 0 ? (int)(d * 100.0 / g_players[nPlayer].duration_ms) : 0;
    pthread_mutex_unlock(&g_lock);
    return d;
}

uint32_t djGetCurrentPosString(int16_t nPlayer, int bShowHour, int bShowMs, wchar16 *pBuffer, uint32_t nLength)
{
    int pos = djGetCurrentPos(nPlayer);
    if (pos < 0) return (uint32_t)pos;
    format_time(pos, bShowHour, bShowMs, pBuffer, nLength);
    return 0;
}

uint32_t djGetFormattedSoundDurationForMix(int16_t nPlayer, wchar16 *pBuffer, uint32_t nLength)
{
    int d = djGetSoundDurationForMix(nPlayer);
    if (d < 0) return (uint32_t)d;
    format_time(d, 0, 1, pBuffer, nLength);
    return 0;
}

/* The duration of a WAV or AVI file from its header, in ms. */
int djGetSoundFileDuration(const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    int d = file_duration(path);
    free(path);
    return d < 0 ? ERR_CANNOT_LOAD_FILE : d;
}

uint32_t djGetFormattedSoundFileDuration(const wchar16 *strPathname, wchar16 *pBuffer, int nLength)
{
    int d = djGetSoundFileDuration(strPathname);
    if (d < 0) return (uint32_t)d;
    format_time(d, 0, 1, pBuffer, nLength);
    return 0;
}

/* A time in ms as [hh<sep>]mm<sep>ss[<ms sep>fraction of nNumberOfMsDigits digits]; hours go into the
   minutes when not shown. A negative time is an error code, not a time: it is refused. */
int djGetFormattedTimeFloat(double fTimeInMs, wchar16 *pBuffer, int nLength, int bShowHour, int bShowMs,
                            const wchar16 *strHourSeparator, const wchar16 *strMsSeparator, int16_t nNumberOfMsDigits)
{
    if (fTimeInMs < 0) return ERR_VALUE_OUT_OF_RANGE;
    char s[256], *hs = w_to_utf8(strHourSeparator), *ms = w_to_utf8(strMsSeparator);
    long t = (long)fTimeInMs, h = t / 3600000, m = (t / 60000) % 60, sec = (t / 1000) % 60, frac = t % 1000;
    int n = bShowHour ? snprintf(s, sizeof s, "%02ld%s%02ld%s%02ld", h, hs, m, hs, sec)
                      : snprintf(s, sizeof s, "%02ld%s%02ld", m + h * 60, hs, sec);
    for (int i = nNumberOfMsDigits; i < 3; i++) frac /= 10;
    if (bShowMs) snprintf(s + n, sizeof s - n, "%s%0*ld", ms, (int)nNumberOfMsDigits, frac);
    free(hs);
    free(ms);
    utf8_to_w(s, pBuffer, nLength);
    return ERR_NOERROR;
}

/* A volume is kept linear, 0..100; in decibels (enumVolumeScales.DECIBELS) 100 is 0 dB and 0 is
   VOLUME_MIN_DB or below. The linear and percentage scales are the kept value itself. */
float volume_to_scale(float fLinear, int nScaleType)
{
    if (nScaleType != VOLUME_SCALE_DECIBELS) return fLinear;
    return fLinear <= 0 ? VOLUME_MIN_DB : fmaxf(VOLUME_MIN_DB, 20 * log10f(fLinear / 100));
}

float volume_from_scale(float fValue, int nScaleType)
{
    if (nScaleType != VOLUME_SCALE_DECIBELS) return fValue;
    return fValue <= VOLUME_MIN_DB ? 0 : 100 * powf(10, fValue / 20);
}

int djSetPlayerVolume(int16_t nPlayer, float fValue, int16_t nScaleType)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? 0 : ERR_INDEX_ARGUMENT;
    if (r == 0) g_players[nPlayer].volume = volume_from_scale(fValue, nScaleType);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djGetPlayerVolumeEx(int16_t nPlayer, float *fValue, int16_t nScaleType)
{
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? 0 : ERR_INDEX_ARGUMENT;
    if (r == 0) *fValue = volume_to_scale(g_players[nPlayer].volume, nScaleType);
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- faders: a fader joins two players; its settings (JalteBex.FADER_DESC) are kept as given ---- */

static fader_desc_t g_faders[MAX_FADERS];
static int g_nfaders;

int16_t djGetFadersCount(void) { return (int16_t)g_nfaders; }

void djAddFader(int16_t nFader, int16_t nFirstPlayer)
{
    (void)nFirstPlayer;
    pthread_mutex_lock(&g_lock);
    if (nFader >= 0 && nFader < MAX_FADERS && nFader >= g_nfaders)
    {
        g_nfaders = nFader + 1;
        g_faders[nFader] = (fader_desc_t){ 1, 1, 4000, 4000, 4000, 0, 0, 0, 0, 1 };
    }
    pthread_mutex_unlock(&g_lock);
}

int fader_config(int nFader, fader_desc_t *config)
{
    if (nFader < 0 || nFader >= g_nfaders) return ERR_INDEX_ARGUMENT;
    *config = g_faders[nFader];
    return 0;
}

void djGetFaderConfigDotNet(int16_t nFader, fader_desc_t *config)
{
    pthread_mutex_lock(&g_lock);
    if (config && nFader >= 0 && nFader < g_nfaders) *config = g_faders[nFader];
    pthread_mutex_unlock(&g_lock);
}

void djSetFaderConfig(int16_t nFader, const fader_desc_t *config)
{
    pthread_mutex_lock(&g_lock);
    if (config && nFader >= 0 && nFader < g_nfaders) g_faders[nFader] = *config;
    pthread_mutex_unlock(&g_lock);
}
