/*
 * Part of the stand-in for the native audio engine (see engine.h): the video mixer of
 * AudioDjStudioApi.VideoMixer. Nothing is rendered. Each mixer keeps its window, position, size
 * and background, the players attached to it with their normalized rectangles, alpha and z-order,
 * its on-screen display (enabled, key colour, normalized rectangle) and the display's items:
 * outline texts, pictures from a file or from memory, and rectangles. OSDItemBitmapGet hands
 * back a GDI+ bitmap made through the process's own libgdiplus, which is what Mono's
 * Image.FromHbitmap accepts: a picture item's image scaled to the asked size, a plain image in
 * the item's colour for the others.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAX_MIXERS      8
#define MAX_ITEMS       64
#define ITEM_TEXT       1
#define ITEM_PICTURE    2
#define ITEM_RECT       3

typedef struct
{
    int     lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
} logfont_t;

typedef struct { float left, top, right, bottom; } nrect_t;

typedef struct
{
    int       id, type;
    float     left, top, width, height;   /* normalized; the size only for a rectangle */
    int16_t   alpha, alignment, move_direction, move_speed;
    int       zorder, shown, color, color_outline;
    wchar16  *text, *facename;
    logfont_t font;
    int16_t   text_alignment, outline_width;
    char     *picture;                    /* a picture's file, or the stand-in's copy of a memory picture */
    int       picture_is_copy;
} item_t;

typedef struct
{
    int       id;
    intptr_t  hwnd;
    int       left, top, width, height, background, shown;
    int       osd_enabled, osd_zoom, key_color;
    nrect_t   osd;
    int       attached[MAX_PLAYERS], player_alpha[MAX_PLAYERS], player_zorder[MAX_PLAYERS];
    nrect_t   player_rect[MAX_PLAYERS];
    item_t    items[MAX_ITEMS];
} mixer_t;

static mixer_t g_mixers[MAX_MIXERS];
static int g_next_mixer, g_next_item;

static mixer_t *find_mixer(int id)
{
    for (int i = 0; id && i < MAX_MIXERS; i++)
        if (g_mixers[i].id == id) return &g_mixers[i];
    return NULL;
}

static item_t *find_item(mixer_t *m, int id)
{
    for (int i = 0; m && id && i < MAX_ITEMS; i++)
        if (m->items[i].id == id) return &m->items[i];
    return NULL;
}

static wchar16 *wdup(const wchar16 *s)
{
    int n = 0;
    while (s && s[n]) n++;
    wchar16 *d = calloc(n + 1, sizeof *d);
    if (s) memcpy(d, s, n * sizeof *d);
    return d;
}

static void free_item(item_t *it)
{
    if (it->picture_is_copy) unlink(it->picture);
    free(it->text); free(it->facename); free(it->picture);
    memset(it, 0, sizeof *it);
}

static int in_range(float v) { return v >= 0 && v <= 100; }

#define MIXER_CALL(id, ...) \
    pthread_mutex_lock(&g_lock); \
    mixer_t *m = find_mixer(id); \
    int16_t r = m ? ERR_NOERROR : ERR_INDEX_ARGUMENT; \
    if (m) { __VA_ARGS__; } \
    pthread_mutex_unlock(&g_lock); \
    return r;

#define ITEM_CALL(id, nItem, ...) MIXER_CALL(id, item_t *it = find_item(m, nItem); if (!it) r = ERR_INDEX_ARGUMENT; else { __VA_ARGS__; })

#define PLAYER_CALL(id, nPlayer, ...) MIXER_CALL(id, if (nPlayer < 0 || nPlayer >= MAX_PLAYERS || !m->attached[nPlayer]) r = ERR_INDEX_ARGUMENT; else { __VA_ARGS__; })

int djVideoMixerCreate(intptr_t hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int colorBackground)
{
    int id = ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    mixer_t *m = find_mixer(0);
    for (int i = 0; i < MAX_MIXERS && !m; i++)
        if (!g_mixers[i].id) m = &g_mixers[i];
    if (m && hWndParent)
    {
        memset(m, 0, sizeof *m);
        m->id = id = ++g_next_mixer;
        m->hwnd = hWndParent;
        m->left = nLeft; m->top = nTop; m->width = nWidth; m->height = nHeight;
        m->background = colorBackground;
        m->shown = 1;
        m->osd = (nrect_t){ 0, 0, 100, 100 };
    }
    pthread_mutex_unlock(&g_lock);
    return id;
}

/* The on-screen display of player nPlayer's own video (fullscreen.c): a mixer made on first use,
   whose id (-1 - nPlayer) no created mixer has. Returns 0 for no player. */
int player_osd_mixer(int nPlayer)
{
    pthread_mutex_lock(&g_lock);
    mixer_t *m = valid_player(nPlayer) ? find_mixer(-1 - nPlayer) : NULL;
    for (int i = 0; valid_player(nPlayer) && i < MAX_MIXERS && !m; i++)
        if (!g_mixers[i].id)
        {
            m = &g_mixers[i];
            memset(m, 0, sizeof *m);
            m->id = -1 - nPlayer;
            m->osd = (nrect_t){ 0, 0, 100, 100 };
        }
    pthread_mutex_unlock(&g_lock);
    return m ? -1 - nPlayer : 0;
}

int16_t djVideoMixerDestroy(int id)
{
    MIXER_CALL(id, for (int i = 0; i < MAX_ITEMS; i++) if (m->items[i].id) free_item(&m->items[i]); m->id = 0)
}

int16_t djVideoMixerBackgroundColorSet(int id, int color) { MIXER_CALL(id, m->background = color) }
int16_t djVideoMixerGetHWND(int id, intptr_t *hWnd) { MIXER_CALL(id, *hWnd = m->hwnd) }
int16_t djVideoMixerShow(int id, int bShow) { MIXER_CALL(id, m->shown = bShow) }

int16_t djVideoMixerMove(int id, int nLeft, int nTop, int nWidth, int nHeight)
{
    MIXER_CALL(id, m->left = nLeft; m->top = nTop; m->width = nWidth; m->height = nHeight)
}

/* The video player's attach and detach (VideoPlayer.AttachToVideoMixer, DetachFromVideoMixer). */
static int16_t attach_player(int id, int nPlayer, int bAttach)
{
    MIXER_CALL(id,
        if (!valid_player(nPlayer)) r = ERR_INDEX_ARGUMENT;
        else
        {
            m->attached[nPlayer] = bAttach;
            m->player_rect[nPlayer] = (nrect_t){ 0, 0, 100, 100 };
            m->player_alpha[nPlayer] = 100;
            m->player_zorder[nPlayer] = 0;
        })
}

int16_t djVideoAttachToVideoMixer(int16_t nPlayer, int id) { return attach_player(id, nPlayer, 1); }
int16_t djVideoDetachFromVideoMixer(int16_t nPlayer, int id) { return attach_player(id, nPlayer, 0); }

/* Back to the start: each attached player's picture fills the mixer, opaque, at the bottom. */
int16_t djVideoMixerReset(int id)
{
    MIXER_CALL(id,
        for (int i = 0; i < MAX_PLAYERS; i++)
            if (m->attached[i])
            {
                m->player_rect[i] = (nrect_t){ 0, 0, 100, 100 };
                m->player_alpha[i] = 100;
                m->player_zorder[i] = 0;
            })
}

int16_t djVideoMixerPlayerAlphaGet(int id, int16_t nPlayer, int *nAlpha) { PLAYER_CALL(id, nPlayer, *nAlpha = m->player_alpha[nPlayer]) }
int16_t djVideoMixerPlayerZOrderGet(int id, int16_t nPlayer, int *nZOrder) { PLAYER_CALL(id, nPlayer, *nZOrder = m->player_zorder[nPlayer]) }
int16_t djVideoMixerPlayerZOrderSet(int id, int16_t nPlayer, int nZOrder) { PLAYER_CALL(id, nPlayer, m->player_zorder[nPlayer] = nZOrder) }

int16_t djVideoMixerPlayerAlphaSet(int id, int16_t nPlayer, int nAlpha)
{
    PLAYER_CALL(id, nPlayer, if (!in_range(nAlpha)) r = ERR_VALUE_OUT_OF_RANGE; else m->player_alpha[nPlayer] = nAlpha)
}

int16_t djVideoMixerPlayerNormalizedRectGet(int id, int16_t nPlayer, float *l, float *t, float *rt, float *b)
{
    PLAYER_CALL(id, nPlayer, nrect_t *p = &m->player_rect[nPlayer]; *l = p->left; *t = p->top; *rt = p->right; *b = p->bottom)
}

int16_t djVideoMixerPlayerNormalizedRectSet(int id, int16_t nPlayer, float l, float t, float rt, float b)
{
    PLAYER_CALL(id, nPlayer,
        if (!in_range(l) || !in_range(t) || !in_range(rt) || !in_range(b) || l >= rt || t >= b) r = ERR_VALUE_OUT_OF_RANGE;
        else m->player_rect[nPlayer] = (nrect_t){ l, t, rt, b })
}

int16_t djVideoGetNativeSize(int16_t nPlayer, int32_t *nWidth, int32_t *nHeight);   /* video.c */

/* The largest rectangle of the video's aspect ratio, centred in the mixer; the whole mixer when
   the video's size is not known. */
int16_t djVideoMixerPlayerNormalizedRectSetIdeal(int id, int16_t nPlayer)
{
    int w = 0, h = 0;
    djVideoGetNativeSize(nPlayer, &w, &h);
    PLAYER_CALL(id, nPlayer,
        nrect_t rc = { 0, 0, 100, 100 };
        if (w > 0 && h > 0 && m->width > 0 && m->height > 0)
        {
            double video = (double)w / h, mixer = (double)m->width / m->height;
            if (video > mixer) { float ph = (float)(100 * mixer / video); rc.top = (100 - ph) / 2; rc.bottom = rc.top + ph; }
            else               { float pw = (float)(100 * video / mixer); rc.left = (100 - pw) / 2; rc.right = rc.left + pw; }
        }
        m->player_rect[nPlayer] = rc)
}

int16_t djVideoMixerOSDEnable(int id, int bEnable, int bZoom) { MIXER_CALL(id, m->osd_enabled = bEnable; m->osd_zoom = bZoom) }
int16_t djVideoMixerOSDIsEnabled(int id, int *bEnabled) { MIXER_CALL(id, *bEnabled = m->osd_enabled) }
int16_t djVideoMixerOSDKeyColorSet(int id, int color) { MIXER_CALL(id, m->key_color = color) }

int djVideoMixerOSDKeyColorGet(int id)
{
    pthread_mutex_lock(&g_lock);
    mixer_t *m = find_mixer(id);
    int color = m ? m->key_color : -1;
    pthread_mutex_unlock(&g_lock);
    return color;
}

int16_t djVideoMixerOSDNormalizedRectGet(int id, float *l, float *t, float *rt, float *b)
{
    MIXER_CALL(id, *l = m->osd.left; *t = m->osd.top; *rt = m->osd.right; *b = m->osd.bottom)
}

int16_t djVideoMixerOSDNormalizedRectSet(int id, float l, float t, float rt, float b)
{
    MIXER_CALL(id,
        if (!in_range(l) || !in_range(t) || !in_range(rt) || !in_range(b)) r = ERR_VALUE_OUT_OF_RANGE;
        else m->osd = (nrect_t){ l, t, rt, b })
}

/* A new item in the mixer, its id in *nId; call under g_lock. */
static item_t *add_item(int id, int type, float l, float t, int16_t nAlpha, int nZOrder, int bShow, int *nId)
{
    mixer_t *m = find_mixer(id);
    item_t *it = find_item(m, 0);
    for (int i = 0; m && i < MAX_ITEMS && !it; i++)
        if (!m->items[i].id) it = &m->items[i];
    *nId = !m ? ERR_INDEX_ARGUMENT : !it ? ERR_VALUE_OUT_OF_RANGE : !in_range(nAlpha) ? ERR_VALUE_OUT_OF_RANGE : 0;
    if (*nId) return NULL;
    it->id = *nId = ++g_next_item;
    it->type = type;
    it->left = l; it->top = t;
    it->alpha = nAlpha; it->zorder = nZOrder; it->shown = bShow;
    it->alignment = -1;
    return it;
}

static void set_text(item_t *it, const wchar16 *text, const logfont_t *font, const wchar16 *face,
                     int color, int outline, int16_t align, int16_t width)
{
    free(it->text); free(it->facename);
    it->text = wdup(text); it->facename = wdup(face);
    it->font = *font;
    it->color = color; it->color_outline = outline;
    it->text_alignment = align; it->outline_width = width;
}

int djVideoMixerOSDItemOutlineTextAdd(int id, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                                      const logfont_t *font, const wchar16 *face, int color, int outline, int16_t align, int16_t width)
{
    int nId;
    pthread_mutex_lock(&g_lock);
    item_t *it = add_item(id, ITEM_TEXT, l, t, nAlpha, nZOrder, bShow, &nId);
    if (it) set_text(it, text, font, face, color, outline, align, width);
    pthread_mutex_unlock(&g_lock);
    return nId;
}

int16_t djVideoMixerOSDItemOutlineTextChange(int id, int nItem, const wchar16 *text, const logfont_t *font, const wchar16 *face,
                                             int color, int outline, int16_t align, int16_t width)
{
    ITEM_CALL(id, nItem, if (it->type != ITEM_TEXT) r = ERR_INDEX_ARGUMENT; else set_text(it, text, font, face, color, outline, align, width))
}

int djVideoMixerOSDItemRectangleAdd(int id, float l, float t, float w, float h, int16_t nAlpha, int nZOrder, int bShow, int color)
{
    int nId;
    pthread_mutex_lock(&g_lock);
    item_t *it = add_item(id, ITEM_RECT, l, t, nAlpha, nZOrder, bShow, &nId);
    if (it) { it->width = w; it->height = h; it->color = color; }
    pthread_mutex_unlock(&g_lock);
    return nId;
}

int16_t djVideoMixerOSDItemRectangleChange(int id, int nItem, float l, float t, float w, float h, int color)
{
    ITEM_CALL(id, nItem, if (it->type != ITEM_RECT) r = ERR_INDEX_ARGUMENT;
                         else { it->left = l; it->top = t; it->width = w; it->height = h; it->color = color; })
}

/* The picture's file: the caller's, which must be readable, or a copy of the caller's bytes. */
static char *picture_file(const wchar16 *path, const void *buf, int len)
{
    if (path)
    {
        char *p = w_to_utf8(path);
        FILE *f = fopen(p, "rb");
        if (f) { fclose(f); return p; }
        free(p);
        return NULL;
    }
    char tmp[] = "/tmp/djmixer-XXXXXX";
    int fd = buf && len > 0 ? mkstemp(tmp) : -1;
    if (fd < 0) return NULL;
    int ok = write(fd, buf, len) == len;
    close(fd);
    if (!ok) { unlink(tmp); return NULL; }
    return strdup(tmp);
}

static int add_picture(int id, const wchar16 *path, const void *buf, int len, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    char *file = picture_file(path, buf, len);
    if (!file) return ERR_CANNOT_LOAD_FILE;
    int nId;
    pthread_mutex_lock(&g_lock);
    item_t *it = add_item(id, ITEM_PICTURE, l, t, nAlpha, nZOrder, bShow, &nId);
    if (it) { it->picture = file; it->picture_is_copy = path == NULL; }
    pthread_mutex_unlock(&g_lock);
    if (!it) { if (!path) unlink(file); free(file); }
    return nId;
}

static int16_t change_picture(int id, int nItem, const wchar16 *path, const void *buf, int len)
{
    char *file = picture_file(path, buf, len);
    if (!file) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    item_t *it = find_item(find_mixer(id), nItem);
    if (it && it->type == ITEM_PICTURE)
    {
        if (it->picture_is_copy) unlink(it->picture);
        free(it->picture);
        it->picture = file; it->picture_is_copy = path == NULL;
        file = NULL;
    }
    pthread_mutex_unlock(&g_lock);
    if (file) { if (!path) unlink(file); free(file); }
    return file ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
}

int djVideoMixerOSDItemPictureFileAdd(int id, const wchar16 *path, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    return add_picture(id, path, NULL, 0, l, t, nAlpha, nZOrder, bShow);
}

int djVideoMixerOSDItemPictureMemoryAdd(int id, const void *buf, int len, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    return add_picture(id, NULL, buf, len, l, t, nAlpha, nZOrder, bShow);
}

int16_t djVideoMixerOSDItemPictureFileChange(int id, int nItem, const wchar16 *path) { return change_picture(id, nItem, path, NULL, 0); }
int16_t djVideoMixerOSDItemPictureMemoryChange(int id, int nItem, const void *buf, int len) { return change_picture(id, nItem, NULL, buf, len); }

int16_t djVideoMixerOSDItemRemove(int id, int nItem) { ITEM_CALL(id, nItem, free_item(it)) }
int16_t djVideoMixerOSDItemAlphaGet(int id, int nItem, int16_t *nAlpha) { ITEM_CALL(id, nItem, *nAlpha = it->alpha) }
int16_t djVideoMixerOSDItemAlphaSet(int id, int nItem, int16_t nAlpha)
{
    ITEM_CALL(id, nItem, if (!in_range(nAlpha)) r = ERR_VALUE_OUT_OF_RANGE; else it->alpha = nAlpha)
}
int16_t djVideoMixerOSDItemChangeAlignment(int id, int nItem, int16_t nAlignment) { ITEM_CALL(id, nItem, it->alignment = nAlignment) }
int16_t djVideoMixerOSDItemMovementSet(int id, int nItem, int16_t nDirection, int16_t nSpeed)
{
    ITEM_CALL(id, nItem, it->move_direction = nDirection; it->move_speed = nSpeed)
}

/* The few GDI+ flat functions used, from the libgdiplus that System.Drawing has loaded. */
typedef struct
{
    int (*LoadImageFromFile)(const wchar16 *, void **);
    int (*GetImageWidth)(void *, uint32_t *);
    int (*GetImageHeight)(void *, uint32_t *);
    int (*CreateBitmapFromScan0)(int, int, int, int, void *, void **);
    int (*GetImageGraphicsContext)(void *, void **);
    int (*GraphicsClear)(void *, uint32_t);
    int (*DrawImageRectI)(void *, void *, int, int, int, int);
    int (*DeleteGraphics)(void *);
    int (*DisposeImage)(void *);
} gdiplus_t;

static int load_gdiplus(gdiplus_t *g)
{
    static const char *names[] = { "GdipLoadImageFromFile", "GdipGetImageWidth", "GdipGetImageHeight",
        "GdipCreateBitmapFromScan0", "GdipGetImageGraphicsContext", "GdipGraphicsClear", "GdipDrawImageRectI",
        "GdipDeleteGraphics", "GdipDisposeImage" };
    void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (!lib) lib = dlopen("libgdiplus.so", RTLD_LAZY);
    void **fn = (void **)g;
    for (unsigned i = 0; i < sizeof names / sizeof *names; i++)
        if (!lib || !(fn[i] = dlsym(lib, names[i]))) return 0;
    return 1;
}

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

int16_t djVideoMixerOSDItemBitmapGet(int id, int nItem, intptr_t *hBitmap, int *nWidth, int *nHeight, int nResizeWidth, int nResizeHeight)
{
    static gdiplus_t g;
    static int loaded;
    wchar16 path[4096];
    int color = 0, type = 0;
    pthread_mutex_lock(&g_lock);
    item_t *it = find_item(find_mixer(id), nItem);
    if (it) { type = it->type; color = it->color; if (type == ITEM_PICTURE) utf8_to_w(it->picture, path, 4096); }
    pthread_mutex_unlock(&g_lock);
    *hBitmap = 0;
    if (!it) return ERR_INDEX_ARGUMENT;
    if (nResizeWidth <= 0 || nResizeHeight <= 0) return ERR_VALUE_OUT_OF_RANGE;
    if (!loaded) loaded = load_gdiplus(&g) ? 1 : -1;
    void *image = NULL, *bitmap = NULL, *graphics = NULL;
    if (loaded < 0 || (type == ITEM_PICTURE && g.LoadImageFromFile(path, &image) != 0))
        return ERR_CANNOT_LOAD_FILE;
    *nWidth = nResizeWidth; *nHeight = nResizeHeight;
    if (image)
    {
        uint32_t w = 0, h = 0;
        g.GetImageWidth(image, &w); g.GetImageHeight(image, &h);
        *nWidth = w; *nHeight = h;
    }
    g.CreateBitmapFromScan0(nResizeWidth, nResizeHeight, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap);
    if (bitmap && g.GetImageGraphicsContext(bitmap, &graphics) == 0)
    {
        /* 0x00BBGGRR to opaque 0xAARRGGBB */
        g.GraphicsClear(graphics, 0xFF000000u | (color & 0xFF) << 16 | (color & 0xFF00) | (color >> 16 & 0xFF));
        if (image) g.DrawImageRectI(graphics, image, 0, 0, nResizeWidth, nResizeHeight);
        g.DeleteGraphics(graphics);
    }
    if (image) g.DisposeImage(image);
    *hBitmap = (intptr_t)bitmap;
    return bitmap ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
}
