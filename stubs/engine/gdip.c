/*
 * Part of the stand-in for the native audio engine (see engine.h): the GDI+ flat functions that
 * the waveform analyzer's pictures (waveform.c), the tags reader's bitmaps (tags.c), the grabbed
 * frames and screenshots (video.c) and the video mixer's pictures (mixer.c) are made with, from the libgdiplus that Mono's System.Drawing uses, found at run time. A bitmap handed to
 * a caller is a libgdiplus bitmap, whose pointer is the HBITMAP that Mono's Image.FromHbitmap
 * accepts; a device context is what Mono's Graphics.GetHdc gives, drawn on through a graphics of its own.
 */
#include "engine.h"
#include <dlfcn.h>

static gdip_t g_gdip;
static pthread_mutex_t g_gdip_lock = PTHREAD_MUTEX_INITIALIZER;

const gdip_t *gdip_api(void)
{
    static const char *names[] = { "GdipLoadImageFromFile", "GdipGetImageWidth", "GdipGetImageHeight",
        "GdipCreateBitmapFromScan0", "GdipBitmapLockBits", "GdipBitmapUnlockBits", "GdipGetImageGraphicsContext",
        "GdipDrawImageRectI", "GdipDeleteGraphics", "GdipCreateFromHDC", "GdipSaveImageToFile", "GdipDisposeImage",
        "GdipBitmapGetPixel", "GdipGraphicsClear" };
    static int loaded;
    pthread_mutex_lock(&g_gdip_lock);
    if (!loaded)
    {
        void *lib = dlopen("libgdiplus.so.0", RTLD_NOW), **fn = (void **)&g_gdip;
        if (!lib) lib = dlopen("libgdiplus.so", RTLD_NOW);
        int (*startup)(uintptr_t *, const void *, void *) = lib ? (int (*)(uintptr_t *, const void *, void *))dlsym(lib, "GdiplusStartup") : NULL;
        struct { uint32_t version; void *callback; int suppress_thread, suppress_codecs; } input = { 1, NULL, 0, 0 };
        void *output[2];
        uintptr_t token;
        loaded = startup && startup(&token, &input, output) == 0 ? 1 : -1;
        for (unsigned i = 0; loaded > 0 && i < sizeof names / sizeof *names; i++)
            if (!(fn[i] = dlsym(lib, names[i]))) loaded = -1;
    }
    pthread_mutex_unlock(&g_gdip_lock);
    return loaded > 0 ? &g_gdip : NULL;
}

/* An RGB picture (3 bytes a pixel, rows of width * 3 bytes) as a new 24-bit bitmap. */
void *gdip_bitmap_from_rgb(const unsigned char *rgb, int width, int height)
{
    const gdip_t *g = gdip_api();
    void *bitmap = NULL;
    int rect[4] = { 0, 0, width, height };
    gdip_bitmap_data_t data;
    if (!g || g->CreateBitmapFromScan0(width, height, 0, GDIP_PIXEL_FORMAT_24BPP_RGB, NULL, &bitmap) != 0) return NULL;
    if (g->BitmapLockBits(bitmap, rect, 2 /* write */, GDIP_PIXEL_FORMAT_24BPP_RGB, &data) != 0)
    {
        g->DisposeImage(bitmap);
        return NULL;
    }
    for (int y = 0; y < height; y++)
        for (int x = 0; x < width * 3; x += 3)
        {
            /* GDI+ keeps a pixel's bytes blue first */
            const unsigned char *s = rgb + ((long)y * width * 3 + x);
            unsigned char *d = data.scan0 + (long)y * data.stride + x;
            d[0] = s[2]; d[1] = s[1]; d[2] = s[0];
        }
    g->BitmapUnlockBits(bitmap, &data);
    return bitmap;
}

/* Writes the image to a file in an enumGraphicFormats format: nFormat 0 BMP, 1 JPEG (nQuality 0..100),
   2 PNG, 3 GIF, 4 TIFF, 5 TIFF multipage (one page). */
int gdip_save(void *image, const char *path, int nFormat, int nQuality)
{
    static const uint8_t encoder_first[] = { 0x00, 0x01, 0x06, 0x02, 0x05, 0x05 };
    uint8_t encoder[16] = { 0x00, 0xF4, 0x7C, 0x55, 0x04, 0x1A, 0xD3, 0x11, 0x9A, 0x73, 0x00, 0x00, 0xF8, 0x1E, 0xF3, 0x2E };
    struct { uint32_t count; struct { uint8_t guid[16]; uint32_t values, type; void *value; } param; } quality =
        { 1, { { 0xB5, 0xE4, 0x5B, 0x1D, 0x4A, 0xFA, 0x2D, 0x45, 0x9C, 0xDD, 0x5D, 0xB3, 0x51, 0x05, 0xE7, 0xEB }, 1, 4, &nQuality } };
    wchar16 name[4096];
    const gdip_t *g = gdip_api();
    if (!g || nFormat < 0 || nFormat > 5) return -1;
    encoder[0] = encoder_first[nFormat];
    utf8_to_w(path, name, 4096);
    return g->SaveImageToFile(image, name, encoder, nFormat == 1 ? &quality : NULL) == 0 ? 0 : -1;
}
