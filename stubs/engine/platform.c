/*
 * Part of the stand-in for the native audio engine (see engine.h): what the engine takes from the
 * machine. The temporary folder is $TMPDIR (or /tmp) until SetFolderForTempFiles names another.
 * The libraries the engine would load are not here: BASS (no module, stream or plug-in function
 * can be had, and so no MP3 bitrate type), DirectShow with ffdshow (nothing is loaded through it,
 * no ffdshow decoder can be read or set; the video filters' blacklist takes CLSIDs and keeps none).
 * The Windows mixers are one for each output device; each keeps the volume (0..100, 100 at first)
 * and mute of each of its components.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* enumErrorCodes */
#define ERR_NOT_AVAILABLE  -251

#define MAX_COMPONENTS  64

int djGetOutputsCount(void);                 /* engine.c */
int djCheckOutput(int16_t nOutput);          /* engine.c */

static pthread_mutex_t g_temp_lock = PTHREAD_MUTEX_INITIALIZER;
static char g_temp_dir[4096];                /* "": the default */
static int g_float_quality;
static struct { int used, mixer, component, volume, mute; } g_components[MAX_COMPONENTS];

/* ---- the temporary folder ---- */

void temp_file(char *path, int size, const char *kind, int n, const char *ext)
{
    const char *env = getenv("TMPDIR");
    pthread_mutex_lock(&g_temp_lock);
    snprintf(path, size, "%s/adj-%s-%d-%d%s", g_temp_dir[0] ? g_temp_dir : env && *env ? env : "/tmp", kind, (int)getpid(), n, ext);
    pthread_mutex_unlock(&g_temp_lock);
}

int temp_write(char *path, int size, const char *kind, const void *data, long len)
{
    temp_file(path, size, kind, 0, "-XXXXXX");
    int fd = data && len > 0 ? mkstemp(path) : -1, ok = fd >= 0 && write(fd, data, len) == len;
    if (fd >= 0) close(fd);
    if (fd >= 0 && !ok) unlink(path);
    return ok ? 0 : -1;
}

/* A folder that exists and can be written to; an empty path goes back to the default. */
int16_t djSetFolderForTempFiles(const wchar16 *strPath)
{
    char *dir = w_to_utf8(strPath);
    int r = !*dir || access(dir, W_OK | X_OK) == 0 ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
    for (size_t n = strlen(dir); n > 1 && dir[n - 1] == '/'; n--) dir[n - 1] = 0;
    pthread_mutex_lock(&g_temp_lock);
    if (r == ERR_NOERROR) snprintf(g_temp_dir, sizeof g_temp_dir, "%s", dir);
    pthread_mutex_unlock(&g_temp_lock);
    free(dir);
    return (int16_t)r;
}

/* ---- engine settings: only the floating-point quality is read back ---- */

void djAudioExtensionAdd(const wchar16 *strExtension) { (void)strExtension; }

/* Gives the state before. */
int djEnableFloatingPointQuality(int bEnable)
{
    pthread_mutex_lock(&g_lock);
    int before = g_float_quality;
    g_float_quality = bEnable != 0;
    pthread_mutex_unlock(&g_lock);
    return before;
}

int16_t djOutputDisconnectSyncEnable(int16_t nOutputIndex, int bEnable)
{
    (void)bEnable;
    return djCheckOutput(nOutputIndex) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

/* ---- BASS ---- */

int16_t djGetBassModule(int16_t nModule, int *hModule)
{
    (void)nModule;
    *hModule = 0;
    return ERR_NOT_AVAILABLE;
}

int16_t djGetBassStream(int16_t nPlayer, int *hStream)
{
    player_t p;
    int r = player_sound(nPlayer, &p);
    *hStream = 0;
    return (int16_t)(r ? r : ERR_NOT_AVAILABLE);
}

int16_t djBassStreamAttachToPlayer(int16_t nPlayer, int hStream, const wchar16 *strPathname)
{
    (void)hStream; (void)strPathname;
    return valid_player(nPlayer) ? ERR_NOT_AVAILABLE : ERR_INDEX_ARGUMENT;
}

int16_t djBassPluginStreamCreateFunc(const wchar16 *strPluginPathname, const wchar16 *strFuncName, int16_t nType)
{
    (void)strPluginPathname; (void)strFuncName; (void)nType;
    return ERR_NOT_AVAILABLE;
}

int djGetMp3BitrateType(int16_t nPlayer)
{
    player_t p;
    int r = player_sound(nPlayer, &p);
    return r ? r : ERR_NOT_AVAILABLE;
}

/* ---- DirectShow ---- */

int16_t djVideoAutoLoadEnable(int16_t nPlayer, int bEnable)
{
    (void)bEnable;
    return valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int djIsDirectShowLoadedFile(int16_t nPlayer) { (void)nPlayer; return 0; }
int djFfdShowIsAvailable(void) { return 0; }
int16_t djFfdShowDecoderGet(const wchar16 *strVideoFormat, int16_t *nDecoder) { (void)strVideoFormat; (void)nDecoder; return ERR_NOT_AVAILABLE; }
int16_t djFfdShowDecoderSet(const wchar16 *strVideoFormat, int16_t nDecoder) { (void)strVideoFormat; (void)nDecoder; return ERR_NOT_AVAILABLE; }
void djVideoFiltersBlacklistDisable(int bDisable) { (void)bDisable; }

/* The blacklist is of filters DirectShow would load: a CLSID in braces is taken, nothing is kept. */
static int16_t clsid_check(const wchar16 *strCLSID)
{
    char *clsid = w_to_utf8(strCLSID);
    int r = strlen(clsid) == 38 && clsid[0] == '{' && clsid[37] == '}' ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
    free(clsid);
    return (int16_t)r;
}

int16_t djVideoFiltersBlacklistItemAdd(const wchar16 *strCLSID) { return clsid_check(strCLSID); }
int16_t djVideoFiltersBlacklistItemRemove(const wchar16 *strCLSID) { return clsid_check(strCLSID); }
int16_t djVideoFiltersBlacklistReset(void) { return ERR_NOERROR; }

/* ---- the Windows mixers ---- */

/* Reads or (set) writes a component's volume or mute (mute set); a component never set is at 100,
   not muted. */
static int16_t mixer_value(int16_t nIndex, int16_t nComponentType, int mute, int set, int *value)
{
    if (nIndex < 0 || nIndex >= djGetOutputsCount()) return ERR_INDEX_ARGUMENT;
    if (set && !mute && (*value < 0 || *value > 100)) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    int i, free_slot = -1, r = ERR_NOERROR;
    for (i = 0; i < MAX_COMPONENTS; i++)
    {
        if (g_components[i].used && g_components[i].mixer == nIndex && g_components[i].component == nComponentType) break;
        if (!g_components[i].used && free_slot < 0) free_slot = i;
    }
    if (i == MAX_COMPONENTS && set && free_slot >= 0)
    {
        i = free_slot;
        g_components[i].used = 1; g_components[i].mixer = nIndex; g_components[i].component = nComponentType;
        g_components[i].volume = 100; g_components[i].mute = 0;
    }
    if (i == MAX_COMPONENTS && set) r = ERR_VALUE_OUT_OF_RANGE;
    else if (i == MAX_COMPONENTS) *value = mute ? 0 : 100;
    else if (set) *(mute ? &g_components[i].mute : &g_components[i].volume) = mute ? *value != 0 : *value;
    else *value = mute ? g_components[i].mute : g_components[i].volume;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djMixerVolumeSet(int16_t nIndex, int16_t nComponentType, int nValue) { return mixer_value(nIndex, nComponentType, 0, 1, &nValue); }
int16_t djMixerVolumeGet(int16_t nIndex, int16_t nComponentType, int *nValue) { return mixer_value(nIndex, nComponentType, 0, 0, nValue); }
int16_t djMixerMuteSet(int16_t nIndex, int16_t nComponentType, int bMute) { return mixer_value(nIndex, nComponentType, 1, 1, &bMute); }
int16_t djMixerMuteGet(int16_t nIndex, int16_t nComponentType, int *bMute) { return mixer_value(nIndex, nComponentType, 1, 0, bMute); }
