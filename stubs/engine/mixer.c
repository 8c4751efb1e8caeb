/*
 * Part of the stand-in for the native audio engine (see engine.h): the video mixer of
 * AudioDjStudioApi.VideoMixer. Nothing is rendered. Each mixer keeps its window, position, size
 * and background, the players attached to it with their normalized rectangles, alpha and z-order,
 * its on-screen display (enabled, key colour, normalized rectangle, background picture) and the
 * display's items: texts, pictures from a file, from memory or from a GDI+ bitmap, and rectangles.
 * An item's rectangle is a rectangle's own size, a picture's size in pixels over the display's, and
 * nothing for a text, which is not drawn. OSDItemBitmapGet hands
 * back a GDI+ bitmap made through the process's own libgdiplus (gdip.c), which is what Mono's
 * Image.FromHbitmap accepts: a picture item's image scaled to the asked size, a plain image in
 * the item's colour for the others. A screenshot is a picture of the mixer's size in its
 * background colour, with the display's background picture while the display is enabled.
 */
#define _GNU_SOURCE
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAX_MIXERS      8
#define MAX_ITEMS       64
#define ITEM_TEXT       1
#define ITEM_PICTURE    2
#define ITEM_RECT       3
#define ERR_CANNOT_WRITE_FRAMES -170
#define FORMAT_PNG      2          /* enumGraphicFormats: BMP, JPEG, PNG, GIF, TIFF, TIFF multipage */
#define FORMAT_LAST     5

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
    char     *picture;                    /* a picture's file, or the stand-in's copy of a memory picture or a bitmap */
    int       picture_is_copy, picture_width, picture_height;   /* its size in pixels */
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
    item_t    osd_background;             /* the display's background picture, drawn in its rectangle */
    int       osd_background_aspect;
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
    MIXER_CALL(id, for (int i = 0; i < MAX_ITEMS; i++) if (m->items[i].id) free_item(&m->items[i]); free_item(&m->osd_background); m->id = 0)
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

/* A plain text: a text without outline. */
int djVideoMixerOSDItemTextAdd(int id, const wchar16 *text, float l, float t, int16_t nAlpha, int nZOrder, int bShow,
                               const logfont_t *font, const wchar16 *face, int color, int16_t align)
{
    return djVideoMixerOSDItemOutlineTextAdd(id, text, l, t, nAlpha, nZOrder, bShow, font, face, color, color, align, 0);
}

int16_t djVideoMixerOSDItemTextChange(int id, int nItem, const wchar16 *text, const logfont_t *font, const wchar16 *face, int color, int16_t align)
{
    return djVideoMixerOSDItemOutlineTextChange(id, nItem, text, font, face, color, color, align, 0);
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

int16_t djVideoMixerOSDItemShow(int id, int nItem, int bShow) { ITEM_CALL(id, nItem, it->shown = bShow) }
int16_t djVideoMixerOSDItemMove(int id, int nItem, float l, float t) { ITEM_CALL(id, nItem, it->left = l; it->top = t) }
int16_t djVideoMixerOSDItemZOrderGet(int id, int nItem, int *nZOrder) { ITEM_CALL(id, nItem, *nZOrder = it->zorder) }
int16_t djVideoMixerOSDItemZOrderSet(int id, int nItem, int nZOrder) { ITEM_CALL(id, nItem, it->zorder = nZOrder) }

/* The item's normalized rectangle: a rectangle's own size, a picture's size in pixels over the
   display's; a text, which is not drawn, has no size. */
static nrect_t item_rect(const mixer_t *m, const item_t *it)
{
    nrect_t rc = { it->left, it->top, it->left, it->top };
    if (it->type == ITEM_RECT) { rc.right += it->width; rc.bottom += it->height; }
    if (it->type == ITEM_PICTURE && m->width > 0 && m->height > 0)
    {
        rc.right += 100.0f * it->picture_width / m->width;
        rc.bottom += 100.0f * it->picture_height / m->height;
    }
    return rc;
}

int16_t djVideoMixerOSDItemNormalizedRectGet(int id, int nItem, float *l, float *t, float *rt, float *b)
{
    ITEM_CALL(id, nItem, nrect_t rc = item_rect(m, it); *l = rc.left; *t = rc.top; *rt = rc.right; *b = rc.bottom)
}

/* On the visible area: some of its rectangle within the display (0..100 each way). */
int16_t djVideoMixerOSDItemIsOnVisibleArea(int id, int nItem, int *bVisible)
{
    ITEM_CALL(id, nItem, nrect_t rc = item_rect(m, it); *bVisible = rc.right >= 0 && rc.left <= 100 && rc.bottom >= 0 && rc.top <= 100)
}

/* Moves the item by pixels of the display; a display of no size has no pixels. */
int16_t djVideoMixerOSDItemScrollByPixels(int id, int nItem, int x, int y)
{
    ITEM_CALL(id, nItem,
        if (m->width <= 0 || m->height <= 0) r = ERR_VALUE_OUT_OF_RANGE;
        else { it->left += 100.0f * x / m->width; it->top += 100.0f * y / m->height; })
}

int picture_size(const char *file, uint32_t size[2])
{
    const gdip_t *g = gdip_api();
    wchar16 path[4096];
    void *image = NULL;
    utf8_to_w(file, path, 4096);
    if (!g || g->LoadImageFromFile(path, &image) != 0) return 0;
    g->GetImageWidth(image, &size[0]); g->GetImageHeight(image, &size[1]);
    g->DisposeImage(image);
    return 1;
}

/* The picture's file and its size: the caller's, or a copy of the caller's bytes or of the
   caller's GDI+ bitmap (as PNG); NULL when it is not a picture libgdiplus reads. */
static char *picture_file(const wchar16 *path, const void *buf, int len, void *bitmap, uint32_t size[2])
{
    if (path)
    {
        char *p = w_to_utf8(path);
        if (picture_size(p, size)) return p;
        free(p);
        return NULL;
    }
    char tmp[512];
    temp_file(tmp, sizeof tmp, "mixer", 0, "-XXXXXX");
    int fd = bitmap || (buf && len > 0) ? mkstemp(tmp) : -1;
    if (fd < 0) return NULL;
    int ok = bitmap ? gdip_save(bitmap, tmp, FORMAT_PNG, 0) == 0 : write(fd, buf, len) == len;
    close(fd);
    if (!ok || !picture_size(tmp, size)) { unlink(tmp); return NULL; }
    return strdup(tmp);
}

static void set_picture(item_t *it, char *file, int is_copy, const uint32_t size[2])
{
    if (it->picture_is_copy) unlink(it->picture);
    free(it->picture);
    it->picture = file; it->picture_is_copy = is_copy;
    it->picture_width = size[0]; it->picture_height = size[1];
}

static int add_picture(int id, const wchar16 *path, const void *buf, int len, void *bitmap, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    uint32_t size[2];
    char *file = picture_file(path, buf, len, bitmap, size);
    if (!file) return ERR_CANNOT_LOAD_FILE;
    int nId;
    pthread_mutex_lock(&g_lock);
    item_t *it = add_item(id, ITEM_PICTURE, l, t, nAlpha, nZOrder, bShow, &nId);
    if (it) set_picture(it, file, path == NULL, size);
    pthread_mutex_unlock(&g_lock);
    if (!it) { if (!path) unlink(file); free(file); }
    return nId;
}

/* The item's picture (or with nItem 0, the display's background) from now on. */
static int16_t change_picture(int id, int nItem, const wchar16 *path, const void *buf, int len, void *bitmap, int bKeepAspect)
{
    uint32_t size[2];
    char *file = picture_file(path, buf, len, bitmap, size);
    if (!file) return ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    mixer_t *m = find_mixer(id);
    item_t *it = nItem ? find_item(m, nItem) : m ? &m->osd_background : NULL;
    if (it && (!nItem || it->type == ITEM_PICTURE))
    {
        set_picture(it, file, path == NULL, size);
        if (!nItem) m->osd_background_aspect = bKeepAspect;
        file = NULL;
    }
    pthread_mutex_unlock(&g_lock);
    if (file) { if (!path) unlink(file); free(file); }
    return file ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
}

int djVideoMixerOSDItemPictureFileAdd(int id, const wchar16 *path, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    return add_picture(id, path, NULL, 0, NULL, l, t, nAlpha, nZOrder, bShow);
}

int djVideoMixerOSDItemPictureMemoryAdd(int id, const void *buf, int len, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    return add_picture(id, NULL, buf, len, NULL, l, t, nAlpha, nZOrder, bShow);
}

int djVideoMixerOSDItemBitmapAdd(int id, void *hBitmap, float l, float t, int16_t nAlpha, int nZOrder, int bShow)
{
    return add_picture(id, NULL, NULL, 0, hBitmap, l, t, nAlpha, nZOrder, bShow);
}

int16_t djVideoMixerOSDItemPictureFileChange(int id, int nItem, const wchar16 *path) { return nItem ? change_picture(id, nItem, path, NULL, 0, NULL, 0) : ERR_INDEX_ARGUMENT; }
int16_t djVideoMixerOSDItemPictureMemoryChange(int id, int nItem, const void *buf, int len) { return nItem ? change_picture(id, nItem, NULL, buf, len, NULL, 0) : ERR_INDEX_ARGUMENT; }
int16_t djVideoMixerOSDItemBitmapChange(int id, int nItem, void *hBitmap) { return nItem ? change_picture(id, nItem, NULL, NULL, 0, hBitmap, 0) : ERR_INDEX_ARGUMENT; }
int16_t djVideoMixerOSDBackgroundPictureFileSet(int id, const wchar16 *path, int bKeepAspect) { return change_picture(id, 0, path, NULL, 0, NULL, bKeepAspect); }
int16_t djVideoMixerOSDBackgroundBitmapSet(int id, void *hBitmap, int bKeepAspect) { return change_picture(id, 0, NULL, NULL, 0, hBitmap, bKeepAspect); }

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

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

/* 0x00BBGGRR to opaque 0xAARRGGBB */
static uint32_t argb(int color) { return 0xFF000000u | (color & 0xFF) << 16 | (color & 0xFF00) | (color >> 16 & 0xFF); }

int16_t djVideoMixerOSDItemBitmapGet(int id, int nItem, intptr_t *hBitmap, int *nWidth, int *nHeight, int nResizeWidth, int nResizeHeight)
{
    const gdip_t *g = gdip_api();
    wchar16 path[4096];
    int color = 0, type = 0;
    pthread_mutex_lock(&g_lock);
    item_t *it = find_item(find_mixer(id), nItem);
    if (it) { type = it->type; color = it->color; if (type == ITEM_PICTURE) utf8_to_w(it->picture, path, 4096); }
    pthread_mutex_unlock(&g_lock);
    *hBitmap = 0;
    if (!it) return ERR_INDEX_ARGUMENT;
    if (nResizeWidth <= 0 || nResizeHeight <= 0) return ERR_VALUE_OUT_OF_RANGE;
    void *image = NULL, *bitmap = NULL, *graphics = NULL;
    if (!g || (type == ITEM_PICTURE && g->LoadImageFromFile(path, &image) != 0))
        return ERR_CANNOT_LOAD_FILE;
    *nWidth = nResizeWidth; *nHeight = nResizeHeight;
    if (image)
    {
        uint32_t w = 0, h = 0;
        g->GetImageWidth(image, &w); g->GetImageHeight(image, &h);
        *nWidth = w; *nHeight = h;
    }
    g->CreateBitmapFromScan0(nResizeWidth, nResizeHeight, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap);
    if (bitmap && g->GetImageGraphicsContext(bitmap, &graphics) == 0)
    {
        g->GraphicsClear(graphics, argb(color));
        if (image) g->DrawImageRectI(graphics, image, 0, 0, nResizeWidth, nResizeHeight);
        g->DeleteGraphics(graphics);
    }
    if (image) g->DisposeImage(image);
    *hBitmap = (intptr_t)bitmap;
    return bitmap ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
}

/* A screenshot of the mixer: nothing is rendered, so a picture of its size in its background
   colour, with the display's background picture in the display's rectangle while it is enabled. */
int16_t djVideoMixerScreenshotSaveToFile(int id, const wchar16 *strPathname, int16_t nFormat, int nFormatParameter)
{
    const gdip_t *g = gdip_api();
    int width = 0, height = 0, color = 0, aspect = 0;
    nrect_t rc = { 0, 0, 0, 0 };
    wchar16 picture[4096];
    picture[0] = 0;
    pthread_mutex_lock(&g_lock);
    mixer_t *m = find_mixer(id);
    if (m)
    {
        width = m->width; height = m->height; color = m->background; aspect = m->osd_background_aspect;
        rc = m->osd;
        if (m->osd_enabled && m->osd_background.picture) utf8_to_w(m->osd_background.picture, picture, 4096);
    }
    pthread_mutex_unlock(&g_lock);
    if (!m) return ERR_INDEX_ARGUMENT;
    if (width <= 0 || height <= 0 || nFormat < 0 || nFormat > FORMAT_LAST) return ERR_VALUE_OUT_OF_RANGE;
    void *bitmap = NULL, *graphics = NULL, *image = NULL;
    if (g) g->CreateBitmapFromScan0(width, height, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap);
    if (bitmap && g->GetImageGraphicsContext(bitmap, &graphics) == 0)
    {
        g->GraphicsClear(graphics, argb(color));
        if (picture[0] && g->LoadImageFromFile(picture, &image) == 0)
        {
            uint32_t w = 0, h = 0;
            float l = rc.left * width / 100, t = rc.top * height / 100, rw = (rc.right - rc.left) * width / 100, rh = (rc.bottom - rc.top) * height / 100;
            g->GetImageWidth(image, &w); g->GetImageHeight(image, &h);
            if (aspect && w && h && rw * h > rh * w) { l += (rw - rh * w / h) / 2; rw = rh * w / h; }
            else if (aspect && w && h) { t += (rh - rw * h / w) / 2; rh = rw * h / w; }
            g->DrawImageRectI(graphics, image, (int)l, (int)t, (int)rw, (int)rh);
            g->DisposeImage(image);
        }
        g->DeleteGraphics(graphics);
    }
    char *path = w_to_utf8(strPathname);
    int16_t r = bitmap && gdip_save(bitmap, path, nFormat, nFormatParameter) == 0 ? ERR_NOERROR : ERR_CANNOT_WRITE_FRAMES;
    free(path);
    if (bitmap) g->DisposeImage(bitmap);
    return r;
}
