/*
 * Part of the stand-in for the native audio engine (see engine.h): triggers, cue points and LRC
 * lyrics files. Each player keeps its triggers (by id) and cue points (by name) with their
 * positions; an LRC file is read for its id tags, its line time tags and its enhanced word tags.
 * While a player plays, each enabled trigger and cue point whose position is passed raises its
 * event, and so does each LRC line when notifications are on.
 * Cue point files are the stand-in's own plain text: one "name<TAB>position ms<TAB>enabled" line
 * per cue point, UTF-8.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* enumPlayerEvents */
#define EV_TRIGGER_REACHED    230
#define EV_CUE_POINT_REACHED  231
#define EV_LRC_LINE           232

#define MAX_MARKS 256
#define LRC_ID_TAGS 9

typedef struct { int id; double pos; int enabled; char name[128]; } mark_t;
typedef struct { int pos, duration; char *text; } lrc_tag_t;

typedef struct
{
    mark_t    triggers[MAX_MARKS], cues[MAX_MARKS];
    int       ntriggers, ncues;
    char     *id_tags[LRC_ID_TAGS];
    lrc_tag_t *lines, *words;
    int       nlines, nwords;
    double    last_pos;           /* position seen at the last tick, -1 when not playing */
    int       loops;              /* the player's loops seen at the last tick */
    int       load_id;            /* the sound the triggers and cue points belong to */
} cues_t;

static cues_t g_cues[MAX_PLAYERS];
static int g_lrc_notify, g_lrc_advance, g_lrc_compensation;
static void cues_tick(void);

__attribute__((constructor)) static void cues_init(void) { add_tick_hook(cues_tick); }

/* Finds the player's marks under g_lock; NULL when the player is not valid. A newly loaded sound
   starts with no triggers and no cue points. */
static cues_t *player_cues(int16_t nPlayer)
{
    if (!valid_player(nPlayer)) return NULL;
    cues_t *c = &g_cues[nPlayer];
    if (c->load_id != g_players[nPlayer].load_id) { c->load_id = g_players[nPlayer].load_id; c->ntriggers = c->ncues = 0; }
    return c;
}

static mark_t *find_trigger(cues_t *c, int id)
{
    for (int i = 0; c && i < c->ntriggers; i++) if (c->triggers[i].id == id) return &c->triggers[i];
    return NULL;
}

static mark_t *find_cue(cues_t *c, const char *name)
{
    for (int i = 0; c && i < c->ncues; i++) if (!strcmp(c->cues[i].name, name)) return &c->cues[i];
    return NULL;
}

#define LOCKED(expr) { pthread_mutex_lock(&g_lock); int r_ = (expr); pthread_mutex_unlock(&g_lock); return r_; }

/* ---- triggers ---- */

static int add_mark(mark_t *list, int *n, int id, const char *name, double pos)
{
    if (*n >= MAX_MARKS) return ERR_VALUE_OUT_OF_RANGE;
    mark_t *m = &list[(*n)++];
    m->id = id; m->pos = pos; m->enabled = 1;
    snprintf(m->name, sizeof m->name, "%s", name ? name : "");
    return ERR_NOERROR;
}

static int remove_mark(mark_t *list, int *n, mark_t *m)
{
    if (!m) return ERR_INDEX_ARGUMENT;
    memmove(m, m + 1, (list + --*n - m) * sizeof *m);
    return ERR_NOERROR;
}

static double perc_to_ms(int16_t nPlayer, float perc) { return perc * g_players[nPlayer].duration_ms / 100; }

static int trigger_add(int16_t nPlayer, int id, double pos)
{
    cues_t *c = player_cues(nPlayer);
    if (!c) return ERR_INDEX_ARGUMENT;
    if (find_trigger(c, id) || pos < 0) return ERR_VALUE_OUT_OF_RANGE;
    return add_mark(c->triggers, &c->ntriggers, id, NULL, pos);
}

int16_t djTriggersAdd(int16_t nPlayer, int id, int pos) LOCKED(trigger_add(nPlayer, id, pos))
int16_t djTriggersAddPerc(int16_t nPlayer, int id, float perc) LOCKED(!valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : trigger_add(nPlayer, id, perc_to_ms(nPlayer, perc)))
int16_t djTriggersRemove(int16_t nPlayer, int id)
{
    pthread_mutex_lock(&g_lock);
    cues_t *c = player_cues(nPlayer);
    int r = c ? remove_mark(c->triggers, &c->ntriggers, find_trigger(c, id)) : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}
int djTriggersGetCount(int16_t nPlayer) LOCKED(player_cues(nPlayer) ? g_cues[nPlayer].ntriggers : ERR_INDEX_ARGUMENT)

static int trigger_pos(int16_t nPlayer, int id)
{
    mark_t *m = find_trigger(player_cues(nPlayer), id);
    return m ? (int)m->pos : ERR_INDEX_ARGUMENT;
}

int djTriggersGetPos(int16_t nPlayer, int id) LOCKED(trigger_pos(nPlayer, id))

float djTriggersGetPosPerc(int16_t nPlayer, int id)
{
    pthread_mutex_lock(&g_lock);
    int pos = trigger_pos(nPlayer, id);
    float perc = pos < 0 ? pos : g_players[nPlayer].duration_ms > 0 ? (float)(pos * 100 / g_players[nPlayer].duration_ms) : 0;
    pthread_mutex_unlock(&g_lock);
    return perc;
}

static int trigger_set(int16_t nPlayer, int id, double pos, int perc, int enable)
{
    mark_t *m = find_trigger(player_cues(nPlayer), id);
    if (!m) return ERR_INDEX_ARGUMENT;
    if (enable >= 0) m->enabled = enable;
    else if (pos < 0) return ERR_VALUE_OUT_OF_RANGE;
    else m->pos = perc ? perc_to_ms(nPlayer, pos) : pos;
    return ERR_NOERROR;
}

int16_t djTriggersSetPos(int16_t nPlayer, int id, int pos) LOCKED(trigger_set(nPlayer, id, pos, 0, -1))
int16_t djTriggersSetPosPerc(int16_t nPlayer, int id, float perc) LOCKED(trigger_set(nPlayer, id, perc, 1, -1))
int16_t djTriggersEnable(int16_t nPlayer, int id, int bEnable) LOCKED(trigger_set(nPlayer, id, 0, 0, bEnable != 0))

static int trigger_enabled(int16_t nPlayer, int id)
{
    mark_t *m = find_trigger(player_cues(nPlayer), id);
    return m ? m->enabled : ERR_INDEX_ARGUMENT;
}

int16_t djTriggersIsEnabled(int16_t nPlayer, int id) LOCKED(trigger_enabled(nPlayer, id))

/* ---- cue points ---- */

static int cue_call(int16_t nPlayer, const wchar16 *strName, int what, int value)
{
    char *name = w_to_utf8(strName);
    cues_t *c = player_cues(nPlayer);
    mark_t *m = find_cue(c, name);
    int r = ERR_NOERROR;
    if (!c) r = ERR_INDEX_ARGUMENT;
    else if (what == 0) r = m || value < 0 ? ERR_VALUE_OUT_OF_RANGE : add_mark(c->cues, &c->ncues, 0, name, value);
    else if (!m) r = ERR_INDEX_ARGUMENT;
    else if (what == 1) r = remove_mark(c->cues, &c->ncues, m);
    else if (what == 2) r = (int)m->pos;
    else if (what == 3) { if (value < 0) r = ERR_VALUE_OUT_OF_RANGE; else m->pos = value; }
    else if (what == 4) m->enabled = value != 0;
    else r = m->enabled;
    free(name);
    return r;
}

int16_t djCuePointsAdd(int16_t nPlayer, const wchar16 *s, int pos) LOCKED(cue_call(nPlayer, s, 0, pos))
int16_t djCuePointsRemove(int16_t nPlayer, const wchar16 *s) LOCKED(cue_call(nPlayer, s, 1, 0))
int djCuePointsGetPos(int16_t nPlayer, const wchar16 *s) LOCKED(cue_call(nPlayer, s, 2, 0))
int16_t djCuePointsSetPos(int16_t nPlayer, const wchar16 *s, int pos) LOCKED(cue_call(nPlayer, s, 3, pos))
int16_t djCuePointsEnable(int16_t nPlayer, const wchar16 *s, int bEnable) LOCKED(cue_call(nPlayer, s, 4, bEnable))
int16_t djCuePointsIsEnabled(int16_t nPlayer, const wchar16 *s) LOCKED(cue_call(nPlayer, s, 5, 0))
int djCuePointsGetCount(int16_t nPlayer) LOCKED(player_cues(nPlayer) ? g_cues[nPlayer].ncues : ERR_INDEX_ARGUMENT)

static int cue_name(int16_t nPlayer, int nIndex, wchar16 *pBuffer, int nSize)
{
    cues_t *c = player_cues(nPlayer);
    if (!c || nIndex < 0 || nIndex >= c->ncues) return ERR_INDEX_ARGUMENT;
    utf8_to_w(c->cues[nIndex].name, pBuffer, nSize / 2);
    return ERR_NOERROR;
}

int djCuePointsGetNameByPos(int16_t nPlayer, int nIndex, wchar16 *pBuffer, int nSize) LOCKED(cue_name(nPlayer, nIndex, pBuffer, nSize))

/* The cue points as the stand-in's text; the length without the ending NUL in *len. */
static char *cues_text(cues_t *c, int *len)
{
    char *t = malloc((size_t)c->ncues * 160 + 1);
    int n = 0;
    t[0] = 0;
    for (int i = 0; i < c->ncues; i++)
        n += sprintf(t + n, "%s\t%d\t%d\n", c->cues[i].name, (int)c->cues[i].pos, c->cues[i].enabled);
    *len = n;
    return t;
}

static int cues_parse(cues_t *c, const char *text, int len)
{
    int n = 0;
    mark_t read[MAX_MARKS];
    const char *p = text, *end = text + len;
    while (p < end && n < MAX_MARKS)
    {
        const char *eol = memchr(p, '\n', end - p);
        if (!eol) eol = end;
        char line[256];
        snprintf(line, sizeof line, "%.*s", (int)(eol - p), p);
        char *tab1 = strchr(line, '\t'), *tab2 = tab1 ? strchr(tab1 + 1, '\t') : NULL;
        if (line[0])
        {
            if (!tab2) return ERR_VALUE_OUT_OF_RANGE;
            *tab1 = 0;
            memset(&read[n], 0, sizeof read[n]);
            snprintf(read[n].name, sizeof read[n].name, "%.127s", line);
            read[n].pos = atoi(tab1 + 1);
            read[n++].enabled = atoi(tab2 + 1) != 0;
        }
        p = eol + 1;
    }
    memcpy(c->cues, read, n * sizeof *read);
    c->ncues = n;
    return ERR_NOERROR;
}

int16_t djCuePointsLoadFromBuffer(int16_t nPlayer, const char *pBuffer, int nLength)
{
    pthread_mutex_lock(&g_lock);
    cues_t *c = player_cues(nPlayer);
    int r = c ? cues_parse(c, pBuffer, nLength) : ERR_INDEX_ARGUMENT;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djCuePointsLoadFromFile(int16_t nPlayer, const wchar16 *strPathname)
{
    long len;
    char *data = w_read_file(strPathname, &len);
    if (!data) return ERR_CANNOT_LOAD_FILE;
    int16_t r = djCuePointsLoadFromBuffer(nPlayer, data, (int)len);
    free(data);
    return r;
}

int16_t djCuePointsSaveToBufferGetLength(int16_t nPlayer, int *nLength)
{
    pthread_mutex_lock(&g_lock);
    cues_t *c = player_cues(nPlayer);
    if (c) free(cues_text(c, nLength));
    pthread_mutex_unlock(&g_lock);
    return c ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djCuePointsSaveToBuffer(int16_t nPlayer, char *pBuffer, int nLength)
{
    int len, r = ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    cues_t *c = player_cues(nPlayer);
    if (c)
    {
        char *t = cues_text(c, &len);
        r = len > nLength ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
        if (r == ERR_NOERROR) memcpy(pBuffer, t, len);
        free(t);
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djCuePointsSaveToFile(int16_t nPlayer, const wchar16 *strPathname)
{
    int len;
    pthread_mutex_lock(&g_lock);
    cues_t *c = player_cues(nPlayer);
    char *t = c ? cues_text(c, &len) : NULL;
    pthread_mutex_unlock(&g_lock);
    if (!t) return ERR_INDEX_ARGUMENT;
    FILE *f = w_fopen(strPathname, "wb");
    if (f) { fwrite(t, 1, len, f); fclose(f); }
    free(t);
    return f ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
}

/* ---- LRC files ---- */

/* The id tags in the order of enumLrcFileIdTags. */
static const char *g_id_tag_names[LRC_ID_TAGS] = { "ti", "ar", "al", "au", "by", "length", "offset", "re", "ve" };

/* Reads "mm:ss.xx" (or "mm:ss") into ms; returns the characters read, 0 when it isn't a time. */
static int parse_time(const char *s, int *ms)
{
    int m, sec, n = 0, frac = 0, digits = 0;
    if (sscanf(s, "%d:%d%n", &m, &sec, &n) != 2) return 0;
    if (s[n] == '.' || s[n] == ':')
        for (n++; s[n] >= '0' && s[n] <= '9'; n++, digits++) if (digits < 3) frac = frac * 10 + s[n] - '0';
    while (digits > 0 && digits < 3) { frac *= 10; digits++; }
    *ms = (m * 60 + sec) * 1000 + frac;
    return n;
}

static void add_tag(lrc_tag_t **list, int *n, int pos, const char *text, int len)
{
    *list = realloc(*list, (*n + 1) * sizeof **list);
    (*list)[*n].pos = pos;
    (*list)[*n].duration = 0;
    (*list)[*n].text = strndup(text, len);
    (*n)++;
}

static int by_pos(const void *a, const void *b) { return ((const lrc_tag_t *)a)->pos - ((const lrc_tag_t *)b)->pos; }

static void lrc_clear(cues_t *c)
{
    for (int i = 0; i < LRC_ID_TAGS; i++) { free(c->id_tags[i]); c->id_tags[i] = NULL; }
    for (int i = 0; i < c->nlines; i++) free(c->lines[i].text);
    for (int i = 0; i < c->nwords; i++) free(c->words[i].text);
    free(c->lines); free(c->words);
    c->lines = c->words = NULL;
    c->nlines = c->nwords = 0;
}

static void lrc_parse_line(cues_t *c, char *line, int offset)
{
    int times[64], ntimes = 0, ms, n;
    char *p = line;
    while (*p == '[')
    {
        char *close = strchr(p, ']');
        if (!close) return;
        if ((n = parse_time(p + 1, &ms)) && p + 1 + n == close) { if (ntimes < 64) times[ntimes++] = ms - offset; }
        else
        {
            char *colon = memchr(p, ':', close - p);
            for (int i = 0; colon && i < LRC_ID_TAGS; i++)
                if ((int)strlen(g_id_tag_names[i]) == colon - p - 1 && !strncmp(p + 1, g_id_tag_names[i], colon - p - 1))
                    { free(c->id_tags[i]); c->id_tags[i] = strndup(colon + 1, close - colon - 1); }
        }
        p = close + 1;
    }
    if (!ntimes) return;
    /* The line's text without its word tags; each word tag starts a word that lasts until the next. */
    char text[4096];
    int len = 0, first_word = c->nwords;
    while (*p && len < (int)sizeof text - 1)
    {
        if (*p == '<' && (n = parse_time(p + 1, &ms)) && p[1 + n] == '>')
        {
            char *next = strchr(p + 2 + n, '<');
            int wlen = next ? (int)(next - p - 2 - n) : (int)strlen(p + 2 + n);
            if (wlen > 0) add_tag(&c->words, &c->nwords, ms - offset, p + 2 + n, wlen);
            p += 2 + n;
            continue;
        }
        text[len++] = *p++;
    }
    for (int i = first_word; i < c->nwords; i++)
        c->words[i].duration = i + 1 < c->nwords ? c->words[i + 1].pos - c->words[i].pos : 0;
    for (int i = 0; i < ntimes; i++) add_tag(&c->lines, &c->nlines, times[i], text, len);
}

int16_t djLrcLoadFile(int16_t nPlayer, const wchar16 *strPathname)
{
    long len;
    char *data = w_read_file(strPathname, &len);
    if (!data) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    cues_t *c = player_cues(nPlayer);
    if (c)
    {
        lrc_clear(c);
        /* An [offset:] tag moves every time: positive values make the lines come sooner. */
        char *off = strstr(data, "[offset:");
        int offset = off ? atoi(off + 8) : 0;
        for (char *line = strtok(data, "\r\n"); line; line = strtok(NULL, "\r\n"))
            lrc_parse_line(c, line, offset);
        qsort(c->lines, c->nlines, sizeof *c->lines, by_pos);
        for (int i = 0; i < c->nlines; i++)
            c->lines[i].duration = i + 1 < c->nlines ? c->lines[i + 1].pos - c->lines[i].pos : 0;
    }
    pthread_mutex_unlock(&g_lock);
    free(data);
    return c ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

static int lrc_get(int16_t nPlayer, int kind, int nIndex, wchar16 *pBuffer, int nSize, int *nPosition, int *nDuration)
{
    cues_t *c = player_cues(nPlayer);
    if (!c) return ERR_INDEX_ARGUMENT;
    const char *text;
    if (kind == 0)
    {
        if (nIndex < 0 || nIndex >= LRC_ID_TAGS || !c->id_tags[nIndex]) return ERR_INDEX_ARGUMENT;
        text = c->id_tags[nIndex];
    }
    else
    {
        lrc_tag_t *list = kind == 1 ? c->lines : c->words;
        if (nIndex < 0 || nIndex >= (kind == 1 ? c->nlines : c->nwords)) return ERR_INDEX_ARGUMENT;
        text = list[nIndex].text;
        *nPosition = list[nIndex].pos;
        if (nDuration) *nDuration = list[nIndex].duration;
    }
    utf8_to_w(text, pBuffer, nSize / 2);
    return ERR_NOERROR;
}

int djLrcFileIdTagGet(int16_t nPlayer, int16_t nTagType, wchar16 *pBuffer, int nSize) LOCKED(lrc_get(nPlayer, 0, nTagType, pBuffer, nSize, NULL, NULL))
int djLrcFileTimeTagsGetCount(int16_t nPlayer) LOCKED(player_cues(nPlayer) ? g_cues[nPlayer].nlines : ERR_INDEX_ARGUMENT)
int djLrcFileTimeTagsGetAt(int16_t nPlayer, int nIndex, wchar16 *pBuffer, int nSize, int *nPosition) LOCKED(lrc_get(nPlayer, 1, nIndex, pBuffer, nSize, nPosition, NULL))
int djLrcFileTimeEnhancedTagsGetCount(int16_t nPlayer) LOCKED(player_cues(nPlayer) ? g_cues[nPlayer].nwords : ERR_INDEX_ARGUMENT)
int djLrcFileTimeEnhancedTagsGetAt(int16_t nPlayer, int nIndex, wchar16 *pBuffer, int nSize, int *nPosition, int *nDuration) LOCKED(lrc_get(nPlayer, 2, nIndex, pBuffer, nSize, nPosition, nDuration))
int djLrcNotificationsEnableGet(void) { return g_lrc_notify; }
int16_t djLrcNotificationsEnableSet(int bEnable) LOCKED((g_lrc_notify = bEnable != 0, ERR_NOERROR))
void djLrcNotificationsTimingsGet(int *nAdvance, int *nCompensation) { *nAdvance = g_lrc_advance; *nCompensation = g_lrc_compensation; }
void djLrcNotificationsTimingsSet(int nAdvance, int nCompensation) { g_lrc_advance = nAdvance; g_lrc_compensation = nCompensation; }

/* ---- events: what a playing player passed since the last tick ---- */

typedef struct { int player, event, data; wchar16 text[256]; } passed_t;

static void cues_tick(void)
{
    passed_t *ev = NULL;
    int n = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        cues_t *c = player_cues(i);
        /* A player that reached its end since the last tick passed what was left before it; one that
           started over there (looping) passes the rest from its start at the next tick. */
        int looped = c && g_players[i].status == STATUS_PLAYING && c->last_pos >= 0 && c->loops != g_players[i].loops;
        int ended = (c && g_players[i].status != STATUS_PLAYING && g_players[i].ended && c->last_pos >= 0) || looped;
        if (!c || (g_players[i].status != STATUS_PLAYING && !ended)) { g_cues[i].last_pos = -1; continue; }
        double pos = ended ? g_players[i].duration_ms : player_pos(&g_players[i]), from = c->last_pos;
        c->last_pos = looped ? -0.001 : ended ? -1 : pos;
        c->loops = g_players[i].loops;
        if (from == -1 || pos < from) from = pos - 60;    /* just started or moved back: only what is here now */
        int ahead = g_lrc_advance + g_lrc_compensation;
        for (int k = 0; k < c->ntriggers + c->ncues + (g_lrc_notify ? c->nlines : 0); k++)
        {
            int is_trigger = k < c->ntriggers, is_cue = !is_trigger && k < c->ntriggers + c->ncues;
            mark_t *m = is_trigger ? &c->triggers[k] : is_cue ? &c->cues[k - c->ntriggers] : NULL;
            lrc_tag_t *l = m ? NULL : &c->lines[k - c->ntriggers - c->ncues];
            double at = m ? m->pos : l->pos - ahead;
            if ((m && !m->enabled) || at <= from || at > pos) continue;
            ev = realloc(ev, (n + 1) * sizeof *ev);
            ev[n].player = i;
            ev[n].event = is_trigger ? EV_TRIGGER_REACHED : is_cue ? EV_CUE_POINT_REACHED : EV_LRC_LINE;
            ev[n].data = is_trigger ? m->id : m ? (int)m->pos : l->pos;
            utf8_to_w(is_trigger ? "" : m ? m->name : l->text, ev[n].text, 256);
            n++;
        }
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < n; i++)
        post_player_event(ev[i].player, ev[i].event, ev[i].data, 0, 0, ev[i].text[0] ? ev[i].text : NULL);
    free(ev);
}
