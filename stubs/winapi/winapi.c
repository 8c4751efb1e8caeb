/*
 * Stand-in for the few Windows API functions that the library (and 013) call through
 * user32, kernel32 and gdi32 (libwinapi.so, reached through Mono's dllmap in
 * AudioDjStudioApi.dll.config). A non-zero handle is a window, the short form of a path
 * is the path itself, Sleep sleeps and a created font gets a fresh non-zero handle.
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
