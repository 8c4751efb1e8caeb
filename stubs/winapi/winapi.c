/*
 * Stand-in for the few Windows API functions that the library (and 013) call through
 * user32, kernel32 and gdi32 (libwinapi.so, reached through Mono's dllmap in
 * AudioDjStudioApi.dll.config). A non-zero handle is a window, the short form of a path
 * is the path itself, Sleep sleeps, a created font gets a fresh non-zero handle and a
 * window keeps the style it is given.
 */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

int IsWindow(intptr_t hWnd) { return hWnd != 0; }

intptr_t PostMessage(intptr_t hWnd, int msg, int wParam, int lParam)
{
    (void)msg; (void)wParam; (void)lParam;
    return hWnd != 0;
}

int GetShortPathName(const char *path, char *shortPath, int length)
{
    int n = (int)strlen(path);
    if (n >= length) return n + 1;
    memcpy(shortPath, path, n + 1);
    return n;
}

void Sleep(uint32_t ms) { usleep(ms * 1000); }

intptr_t CreateFontIndirect(const void *logFont)
{
    static intptr_t next = 0x100;
    (void)logFont;
    return __sync_add_and_fetch(&next, 1);
}

/* Window styles, kept per window so that a style read back is the style written (013's
   ES_NUMBER edits). */
static struct { intptr_t hWnd; int style; } g_styles[64];

static int *style_of(intptr_t hWnd)
{
    for (int i = 0; i < 64; i++)
        if (g_styles[i].hWnd == hWnd || !g_styles[i].hWnd) { g_styles[i].hWnd = hWnd; return &g_styles[i].style; }
    return &g_styles[63].style;
}

int GetWindowLong(intptr_t hWnd, int index) { (void)index; return hWnd ? *style_of(hWnd) : 0; }

int SetWindowLong(intptr_t hWnd, int index, int value)
{
    (void)index;
    if (!hWnd) return 0;
    int *style = style_of(hWnd), old = *style;
    *style = value;
    return old;
}
