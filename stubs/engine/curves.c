/*
 * Part of the stand-in for the native audio engine (see engine.h): the volume curve designers.
 * Nothing is drawn. Each designer keeps, under an id valid in the whole process, its place, its
 * graphical settings, the curve type it shows and its two Bezier handles, in a 0..100 space
 * (x left to right, y top to bottom). A fade in rises from (0,100) to (100,0); the handles are
 * kept in that orientation and read back mirrored when the settings say fade out.
 */
#include "engine.h"
#include <string.h>

#define MAX_DESIGNERS      64
#define CURVE_FIRST      1300     /* enumVolumeCurves_Linear; then Exponential, Cosine, Smooth, Custom */
#define CURVE_CUSTOM     1304

/* The engine form of the settings (JalteBex/Structs.cs CURVE_DESIGNER_SETTINGS_DLL). */
typedef struct
{
    int16_t bAppearance3d, bFadeIn;
    int     colorCurveLine, colorBackground, colorHandles, colorHandlesBorder, colorHandleLines, colorBorder;
    int16_t nCurveLineWidth, bHandleLinesVisible;
} designer_settings_t;

typedef struct
{
    int                 id;          /* 0: free slot */
    intptr_t            parent;
    int                 left, top, width, height, shown;
    designer_settings_t settings;
    int                 type, modified;
    int16_t             pts[4];      /* left x, left y, right x, right y, fade-in orientation */
    int                 back_picture;
} designer_t;

static designer_t g_designers[MAX_DESIGNERS];
static int g_next_designer = 1;

/* The handles each curve type shows, fade-in orientation. */
static const int16_t g_curve_pts[5][4] =
{
    { 33, 67, 67, 33 },   /* linear */
    { 60, 100, 100, 40 }, /* exponential: slow, then fast */
    { 50, 100, 50, 0 },   /* cosine: an S */
    { 0, 40, 40, 0 },     /* smooth: fast, then slow */
    { 33, 67, 67, 33 },   /* custom starts straight */
};

static void default_pts(designer_t *d)
{
    int t = d->type - CURVE_FIRST;
    memcpy(d->pts, g_curve_pts[t >= 0 && t < 5 ? t : 0], sizeof d->pts);
    d->modified = 0;
}

static designer_t *find(int id)   /* call under g_lock */
{
    for (int i = 0; id > 0 && i < MAX_DESIGNERS; i++)
        if (g_designers[i].id == id) return &g_designers[i];
    return NULL;
}

int djVolumeCurveDesignerCreate(intptr_t hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorParentBackColor)
{
    int id = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_DESIGNERS; i++)
        if (!g_designers[i].id)
        {
            designer_t *d = &g_designers[i];
            memset(d, 0, sizeof *d);
            d->id = id = g_next_designer++;
            d->parent = hWndParent; d->left = nLeft; d->top = nTop; d->width = nWidth; d->height = nHeight; d->shown = 1;
            designer_settings_t s = { 1, 1, 0x0000FF, colorParentBackColor, 0xFFFFFF, 0, 0x808080, 0, 2, 1 };
            d->settings = s;
            d->type = CURVE_FIRST;
            default_pts(d);
            break;
        }
    pthread_mutex_unlock(&g_lock);
    return id;
}

/* Runs op on the designer under g_lock; an unknown id answers ERR_INDEX_ARGUMENT. */
#define WITH_DESIGNER(id, op) \
    pthread_mutex_lock(&g_lock); \
    designer_t *d = find(id); \
    if (d) { op; } \
    pthread_mutex_unlock(&g_lock); \
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;

int16_t djVolumeCurveDesignerDestroy(int id) { WITH_DESIGNER(id, d->id = 0) }
int16_t djVolumeCurveDesignerRefresh(int id) { WITH_DESIGNER(id, (void)0) }
int16_t djVolumeCurveDesignerShow(int id, int bShow) { WITH_DESIGNER(id, d->shown = bShow != 0) }
int16_t djVolumeCurveDesignerMove(int id, int nLeft, int nTop, int nWidth, int nHeight)
{
    WITH_DESIGNER(id, d->left = nLeft; d->top = nTop; d->width = nWidth; d->height = nHeight)
}
int16_t djVolumeCurveDesignerBackPictureFromFile(int id, const wchar16 *strPathname, int16_t nMode)
{
    (void)strPathname; (void)nMode;
    WITH_DESIGNER(id, d->back_picture = 1)
}
int16_t djVolumeCurveDesignerBackPictureFromHandle(int id, intptr_t hBitmap, int16_t nMode)
{
    (void)nMode;
    WITH_DESIGNER(id, d->back_picture = hBitmap != 0)
}
int16_t djVolumeCurveDesignerSettingsGet(int id, designer_settings_t *s) { WITH_DESIGNER(id, *s = d->settings) }
int16_t djVolumeCurveDesignerSettingsSet(int id, const designer_settings_t *s) { WITH_DESIGNER(id, d->settings = *s) }

/* A curve other than custom puts the handles where that curve has them. */
int16_t djVolumeCurveDesignerDisplayCurveTypeSet(int id, int16_t nCurveType)
{
    WITH_DESIGNER(id, d->type = nCurveType; if (nCurveType != CURVE_CUSTOM) default_pts(d))
}
int16_t djVolumeCurveDesignerDisplayCurveTypeGet(int id, int16_t *nCurveType, int *bPointsModified)
{
    WITH_DESIGNER(id, *nCurveType = (int16_t)d->type; *bPointsModified = d->modified)
}
int16_t djVolumeCurveDesignerResetBezierPoints(int id) { WITH_DESIGNER(id, default_pts(d)) }

int16_t djVolumeCurveDesignerBezierPointsGet(int id, int16_t *nLeftX, int16_t *nLeftY, int16_t *nRightX, int16_t *nRightY)
{
    int16_t p[4];
    int16_t ok = curve_designer_points(id, p);
    if (ok == ERR_NOERROR) { *nLeftX = p[0]; *nLeftY = p[1]; *nRightX = p[2]; *nRightY = p[3]; }
    return ok;
}

int16_t djVolumeCurveDesignerBezierPointsSet(int id, int16_t nLeftX, int16_t nLeftY, int16_t nRightX, int16_t nRightY)
{
    WITH_DESIGNER(id,
        int m = d->settings.bFadeIn ? 0 : 100;
        d->pts[0] = nLeftX; d->pts[1] = (int16_t)(m ? m - nLeftY : nLeftY);
        d->pts[2] = nRightX; d->pts[3] = (int16_t)(m ? m - nRightY : nRightY);
        d->modified = 1)
}

int16_t curve_designer_points(int id, int16_t pts[4])
{
    WITH_DESIGNER(id,
        memcpy(pts, d->pts, sizeof d->pts);
        if (!d->settings.bFadeIn) { pts[1] = (int16_t)(100 - pts[1]); pts[3] = (int16_t)(100 - pts[3]); })
}

int16_t curve_designer_curve(int id, int16_t pts[4], int *out)
{
    WITH_DESIGNER(id, memcpy(pts, d->pts, sizeof d->pts); if (out) *out = !d->settings.bFadeIn)
}

/* The designers never move their handles by themselves here (nobody drags them), so the
   callback is never called. */
int16_t djCallbackCurveDesignerPointsChangeSet(int16_t nPlayer, void *fn) { (void)nPlayer; (void)fn; return 0; }
