/*
 * Part of the stand-in for the native audio engine (see engine.h): volume automation on a player.
 * A player keeps named volume points (a position, a volume level, the curve that leads on from it
 * and whether it is enabled), in the order of their positions, until they are reset or the player is
 * removed. While the player plays, its volume follows the enabled points: between two of them it
 * slides from the first one's level to the second's along the first one's curve (IsSliding says so);
 * after the last one it keeps that level; before the first one it is left as it is.
 * Positions are given in ms or in percent of the loaded sound, levels linearly (0..100) or in
 * decibels. The points are saved as the stand-in's own text: a first line
 * "#VOLUME AUTOMATION<TAB>unit<TAB>scale", then one point a line:
 * "name<TAB>position<TAB>level<TAB>curve<TAB>enabled<TAB>left x<TAB>left y<TAB>right x<TAB>right y".
 */
#define _GNU_SOURCE
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define POS_UNIT_MS        0      /* enumVolumeAutomationPosUnits */
#define POS_UNIT_PERC      1
#define CURVE_LINEAR    1300      /* enumVolumeCurves: Linear, Exponential, Cosine, Smooth, Custom */
#define CURVE_CUSTOM    1304
#define HEADER          "#VOLUME AUTOMATION"

typedef struct
{
    char    name[256];
    double  pos_ms;
    float   level;          /* 0..100, linear */
    int     curve, enabled;
    int16_t cp[4];          /* a custom curve's handles (curves.c), fade-in orientation */
} vpoint_t;

typedef struct
{
    vpoint_t *pts;
    int       count;
    int       save_unit, save_scale;   /* of the last SaveToBufferGetLength */
    float     applied;                 /* the level last given to the player; -1: none */
} automation_t;

static automation_t g_auto[MAX_PLAYERS];

int  djSetPlayerVolume(int16_t nPlayer, float fValue, int16_t nScaleType);
static void automation_tick(void);
static void __attribute__((constructor)) automation_init(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++) g_auto[i].applied = -1;
    add_tick_hook(automation_tick);
}

void automation_remove_player(int nPlayer)
{
    free(g_auto[nPlayer].pts);
    memset(&g_auto[nPlayer], 0, sizeof g_auto[nPlayer]);
    g_auto[nPlayer].applied = -1;
}

/* ---- units, scales and curves ---- */

/* A position in the unit into ms (from_unit) or back; 0, or an error code. Under g_lock. */
static int convert_pos(int nPlayer, int nUnit, double value, double *out, int from_unit)
{
    player_t *p = &g_players[nPlayer];
    if (nUnit == POS_UNIT_MS) { *out = value; return ERR_NOERROR; }
    if (nUnit != POS_UNIT_PERC) return ERR_VALUE_OUT_OF_RANGE;
    if (!p->loaded || p->duration_ms <= 0) return ERR_NO_SOUND_LOADED;
    *out = from_unit ? value * p->duration_ms / 100 : value * 100 / p->duration_ms;
    return ERR_NOERROR;
}

/* How far (0..1) a slide along the curve is at t (0..1). A custom curve is the Bezier curve of
   its handles cp, x left to right and y top to bottom in 0..100, rising from (0,100) to (100,0). */
double curve_at(int curve, const int16_t cp[4], double t)
{
    switch (curve - CURVE_LINEAR)
    {
    case 1: return t * t;                          /* exponential: slow, then fast */
    case 2: return (1 - cos(M_PI * t)) / 2;        /* cosine: an S */
    case 3: return 1 - (1 - t) * (1 - t);          /* smooth: fast, then slow */
    case 4: break;
    default: return t;
    }
    double x1 = cp[0] / 100.0, y1 = 1 - cp[1] / 100.0, x2 = cp[2] / 100.0, y2 = 1 - cp[3] / 100.0;
    double lo = 0, hi = 1, s = t;
    for (int i = 0; i < 30; i++)
    {
        s = (lo + hi) / 2;
        double x = 3 * (1 - s) * (1 - s) * s * x1 + 3 * (1 - s) * s * s * x2 + s * s * s;
        if (x < t) lo = s; else hi = s;
    }
    return 3 * (1 - s) * (1 - s) * s * y1 + 3 * (1 - s) * s * s * y2 + s * s * s;
}

/* ---- the points ---- */

static int find_point(int nPlayer, const char *name)   /* under g_lock */
{
    for (int i = 0; i < g_auto[nPlayer].count; i++)
        if (!strcmp(g_auto[nPlayer].pts[i].name, name)) return i;
    return -1;
}

static int by_pos(const void *a, const void *b)
{
    double d = ((const vpoint_t *)a)->pos_ms - ((const vpoint_t *)b)->pos_ms;
    return d < 0 ? -1 : d > 0;
}

/* Adds the point (add) or changes the named one. */
static int16_t set_point(int16_t nPlayer, const wchar16 *strName, int16_t nUnit, float fPosition, int16_t nScale, float fLevel,
                         int16_t nCurve, int nDesigner, int add)
{
    vpoint_t pt;
    memset(&pt, 0, sizeof pt);
    if (nCurve < CURVE_LINEAR || nCurve > CURVE_CUSTOM) return ERR_VALUE_OUT_OF_RANGE;
    if (nCurve == CURVE_CUSTOM && curve_designer_curve(nDesigner, pt.cp, NULL) != ERR_NOERROR) return ERR_VALUE_OUT_OF_RANGE;
    char *name = w_to_utf8(strName);
    snprintf(pt.name, sizeof pt.name, "%s", name);
    free(name);
    pt.curve = nCurve;
    pt.enabled = 1;
    pt.level = volume_from_scale(fLevel, nScale);
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : convert_pos(nPlayer, nUnit, fPosition, &pt.pos_ms, 1);
    int i = r ? -1 : find_point(nPlayer, pt.name);
    if (r == ERR_NOERROR && (!pt.name[0] || pt.pos_ms < 0 || pt.level < 0 || (add && i >= 0))) r = ERR_VALUE_OUT_OF_RANGE;
    else if (r == ERR_NOERROR && !add && i < 0) r = ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR)
    {
        automation_t *a = &g_auto[nPlayer];
        if (add)
        {
            a->pts = realloc(a->pts, (a->count + 1) * sizeof *a->pts);
            i = a->count++;
        }
        else
            pt.enabled = a->pts[i].enabled;
        a->pts[i] = pt;
        qsort(a->pts, a->count, sizeof *a->pts, by_pos);
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djVolumeAutomationPointAdd(int16_t nPlayer, const wchar16 *strName, int16_t nUnit, float fPosition, int16_t nScale, float fLevel,
                                   int16_t nCurve, int nDesigner)
{
    return set_point(nPlayer, strName, nUnit, fPosition, nScale, fLevel, nCurve, nDesigner, 1);
}

int16_t djVolumeAutomationPointModify(int16_t nPlayer, const wchar16 *strName, int16_t nUnit, float fPosition, int16_t nScale, float fLevel,
                                      int16_t nCurve, int nDesigner)
{
    return set_point(nPlayer, strName, nUnit, fPosition, nScale, fLevel, nCurve, nDesigner, 0);
}

/* Runs body on the named point (pt, index i) under g_lock; an unknown name answers ERR_INDEX_ARGUMENT. */
#define WITH_POINT(body) \
    char *name_ = w_to_utf8(strName); \
    pthread_mutex_lock(&g_lock); \
    int i = valid_player(nPlayer) ? find_point(nPlayer, name_) : -1, r = i < 0 ? ERR_INDEX_ARGUMENT : ERR_NOERROR; \
    vpoint_t *pt = i < 0 ? NULL : &g_auto[nPlayer].pts[i]; \
    if (pt) { body; } \
    pthread_mutex_unlock(&g_lock); \
    free(name_); \
    return (int16_t)r;

int16_t djVolumeAutomationPointParamsGet(int16_t nPlayer, const wchar16 *strName, int16_t nUnit, float *fPosition, int16_t nScale,
                                         float *fLevel, int16_t *nCurve)
{
    double pos;
    WITH_POINT(r = convert_pos(nPlayer, nUnit, pt->pos_ms, &pos, 0);
               if (r == ERR_NOERROR) { *fPosition = (float)pos; *fLevel = volume_to_scale(pt->level, nScale); *nCurve = (int16_t)pt->curve; })
}

int16_t djVolumeAutomationPointRemove(int16_t nPlayer, const wchar16 *strName)
{
    WITH_POINT(automation_t *a = &g_auto[nPlayer]; memmove(pt, pt + 1, (--a->count - i) * sizeof *pt))
}

int16_t djVolumeAutomationPointEnable(int16_t nPlayer, const wchar16 *strName, int bEnable) { WITH_POINT(pt->enabled = bEnable != 0) }
int16_t djVolumeAutomationPointIsEnabled(int16_t nPlayer, const wchar16 *strName, int32_t *bEnabled) { WITH_POINT(*bEnabled = pt->enabled) }

#define PLAYER_CALL(body) \
    pthread_mutex_lock(&g_lock); \
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    automation_t *a = &g_auto[r ? 0 : nPlayer]; \
    if (r == ERR_NOERROR) { body; } \
    (void)a; \
    pthread_mutex_unlock(&g_lock); \
    return (int16_t)r;

int16_t djVolumeAutomationPointCountGet(int16_t nPlayer, int32_t *nCount) { PLAYER_CALL(*nCount = a->count) }

/* Walks the points in the order of their positions: -1 gives the first index, an index the next. */
int16_t djVolumeAutomationPointGetNext(int16_t nPlayer, int32_t *nIndex)
{
    PLAYER_CALL(if (*nIndex < -1 || *nIndex + 1 >= a->count) r = ERR_INDEX_ARGUMENT; else (*nIndex)++)
}

int16_t djVolumeAutomationPointNameGet(int16_t nPlayer, int32_t nIndex, wchar16 *pBuffer, int32_t *nLength)
{
    PLAYER_CALL(if (nIndex < 0 || nIndex >= a->count) r = ERR_INDEX_ARGUMENT; else *nLength = utf8_to_w(a->pts[nIndex].name, pBuffer, *nLength))
}

int16_t djVolumeAutomationReset(int16_t nPlayer) { PLAYER_CALL(free(a->pts); a->pts = NULL; a->count = 0) }

/* Between two enabled points while the player plays. Under g_lock. */
static int sliding(int nPlayer, float *level)
{
    automation_t *a = &g_auto[nPlayer];
    player_t *p = &g_players[nPlayer];
    const vpoint_t *prev = NULL, *next = NULL;
    if (p->status != STATUS_PLAYING) return -1;
    double pos = player_pos(p);
    for (int i = 0; i < a->count && !next; i++)
        if (a->pts[i].enabled)
        {
            if (a->pts[i].pos_ms <= pos) prev = &a->pts[i];
            else next = &a->pts[i];
        }
    if (!prev) return -1;
    *level = prev->level;
    if (!next) return 0;
    *level += (float)((next->level - prev->level) * curve_at(prev->curve, prev->cp, (pos - prev->pos_ms) / (next->pos_ms - prev->pos_ms)));
    return 1;
}

int16_t djVolumeAutomationIsSliding(int16_t nPlayer, int32_t *bSliding)
{
    float level;
    PLAYER_CALL(*bSliding = sliding(nPlayer, &level) == 1)
}

static void automation_tick(void)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        float level;
        pthread_mutex_lock(&g_lock);
        int set = g_players[i].allocated && sliding(i, &level) >= 0 && level != g_auto[i].applied;
        if (set) g_auto[i].applied = level;
        pthread_mutex_unlock(&g_lock);
        if (set) djSetPlayerVolume((int16_t)i, level, 0);
    }
}

/* ---- saved and loaded ---- */

/* The points as text (malloc'd, its size in *size); NULL with the error in *r. */
static char *write_points(int16_t nPlayer, int nUnit, int nScale, size_t *size, int *r)
{
    char *text = NULL;
    FILE *f = open_memstream(&text, size);
    pthread_mutex_lock(&g_lock);
    *r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    automation_t *a = &g_auto[*r ? 0 : nPlayer];
    if (*r == ERR_NOERROR) fprintf(f, HEADER "\t%d\t%d\n", nUnit, nScale);
    for (int i = 0; *r == ERR_NOERROR && i < a->count; i++)
    {
        vpoint_t *pt = &a->pts[i];
        double pos = 0;
        *r = convert_pos(nPlayer, nUnit, pt->pos_ms, &pos, 0);
        fprintf(f, "%s\t%.3f\t%.4f\t%d\t%d\t%d\t%d\t%d\t%d\n", pt->name, pos, volume_to_scale(pt->level, nScale), pt->curve, pt->enabled,
                pt->cp[0], pt->cp[1], pt->cp[2], pt->cp[3]);
    }
    pthread_mutex_unlock(&g_lock);
    fclose(f);
    if (*r == ERR_NOERROR) return text;
    free(text);
    return NULL;
}

/* Reads the points of the text in f (closed here) in place of the player's. */
static int16_t read_points(int16_t nPlayer, FILE *f)
{
    char line[1024];
    int unit, scale, n = 0, r = ERR_CANNOT_LOAD_FILE;
    vpoint_t *pts = NULL;
    if (!f) return ERR_CANNOT_LOAD_FILE;
    if (fgets(line, sizeof line, f) && sscanf(line, HEADER "\t%d\t%d", &unit, &scale) == 2)
        for (r = ERR_NOERROR; r == ERR_NOERROR && fgets(line, sizeof line, f); )
        {
            vpoint_t pt;
            double pos;
            int cp[4];
            memset(&pt, 0, sizeof pt);
            if (sscanf(line, "%255[^\t]\t%lf\t%f\t%d\t%d\t%d\t%d\t%d\t%d", pt.name, &pos, &pt.level, &pt.curve, &pt.enabled,
                       &cp[0], &cp[1], &cp[2], &cp[3]) != 9) { r = ERR_CANNOT_LOAD_FILE; break; }
            for (int k = 0; k < 4; k++) pt.cp[k] = (int16_t)cp[k];
            pt.level = volume_from_scale(pt.level, scale);
            pt.pos_ms = pos;   /* in the file's unit until converted */
            pts = realloc(pts, (n + 1) * sizeof *pts);
            pts[n++] = pt;
        }
    fclose(f);
    pthread_mutex_lock(&g_lock);
    if (r == ERR_NOERROR && !valid_player(nPlayer)) r = ERR_INDEX_ARGUMENT;
    for (int i = 0; r == ERR_NOERROR && i < n; i++) r = convert_pos(nPlayer, unit, pts[i].pos_ms, &pts[i].pos_ms, 1);
    if (r == ERR_NOERROR)
    {
        free(g_auto[nPlayer].pts);
        qsort(pts, n, sizeof *pts, by_pos);
        g_auto[nPlayer].pts = pts;
        g_auto[nPlayer].count = n;
        pts = NULL;
    }
    pthread_mutex_unlock(&g_lock);
    free(pts);
    return (int16_t)r;
}

int16_t djVolumeAutomationSave(int16_t nPlayer, const wchar16 *strPathname, int16_t nUnit, int16_t nScale)
{
    size_t size;
    int r;
    char *text = write_points(nPlayer, nUnit, nScale, &size, &r);
    if (!text) return (int16_t)r;
    FILE *f = w_fopen(strPathname, "wb");
    if (f) { fwrite(text, 1, size, f); fclose(f); }
    free(text);
    return f ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
}

int16_t djVolumeAutomationLoad(int16_t nPlayer, const wchar16 *strPathname)
{
    FILE *f = w_fopen(strPathname, "rb");
    return read_points(nPlayer, f);
}

/* The size of the text in the unit and scale given, which SaveToBuffer then writes. */
int16_t djVolumeAutomationSaveToBufferGetLength(int16_t nPlayer, int16_t nUnit, int16_t nScale, int32_t *nLength)
{
    size_t size;
    int r;
    char *text = write_points(nPlayer, nUnit, nScale, &size, &r);
    if (!text) return (int16_t)r;
    free(text);
    pthread_mutex_lock(&g_lock);
    g_auto[nPlayer].save_unit = nUnit;
    g_auto[nPlayer].save_scale = nScale;
    pthread_mutex_unlock(&g_lock);
    *nLength = (int32_t)size;
    return ERR_NOERROR;
}

int16_t djVolumeAutomationSaveToBuffer(int16_t nPlayer, unsigned char *pBuffer, int32_t nLength)
{
    size_t size;
    int r, unit = 0, scale = 0;
    pthread_mutex_lock(&g_lock);
    if (valid_player(nPlayer)) { unit = g_auto[nPlayer].save_unit; scale = g_auto[nPlayer].save_scale; }
    pthread_mutex_unlock(&g_lock);
    char *text = write_points(nPlayer, unit, scale, &size, &r);
    if (!text) return (int16_t)r;
    if (!pBuffer || nLength < 0) r = ERR_VALUE_OUT_OF_RANGE;
    else memcpy(pBuffer, text, size < (size_t)nLength ? size : (size_t)nLength);
    free(text);
    return (int16_t)r;
}

int16_t djVolumeAutomationLoadFromBuffer(int16_t nPlayer, const unsigned char *pBuffer, int32_t nLength)
{
    return read_points(nPlayer, pBuffer && nLength > 0 ? fmemopen((void *)pBuffer, nLength, "rb") : NULL);
}
