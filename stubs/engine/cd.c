/*
 * Part of the engine stand-in (see engine.h): the CD drive and CDDB.
 * One drive exists while the environment variable ADJ_CD_FOLDER is set; its disc is the folder
 * it names (no folder there: no disc). The tracks are the folder's .wav files in name order.
 * Opening the door takes the disc out; closing it reads the folder again. CDDB is not
 * contacted: the album info comes from album.txt in the folder (artist=, title=, genre=, year=
 * lines) or else from the folder's name ("Artist - Album"), the track titles from the file
 * names, and the cover is the folder's cover.bmp, cover.jpg or cover.png (the first there that
 * libgdiplus reads as a picture), copied to the folder for temporary files (its URL: that copy's
 * file:// URL); without one the disc has no cover. A disc coming into the drive (its folder made,
 * or the door closed on it) raises the media-inserted event; a disc there from the start raises
 * nothing. An album asked for by artist and title is the disc's when its album info names them: it
 * raises the cover event too, or gets that cover at once.
 * The servers list holds one server; the proxy and the tracks' prebuffering are taken and unused.
 * The drive's letter is its folder; its identification is the CDDB disc id worked out from the
 * tracks' durations.
 */
#include "engine.h"
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* enumErrorCodes */
#define TAPISTDERR_CDDRIVE_NOTREADY  -20
#define ERR_NOT_AVAILABLE            -251

/* enumCdDrivesEvents */
#define CDDRIVES_EVENT_STATUS_CHANGED          0
#define CDDRIVES_EVENT_SERVERS_LIST_AVAILABLE  1
#define CDDRIVES_EVENT_INFO_AVAILABLE          2
#define CDDRIVES_EVENT_COVER_AVAILABLE         3
#define CD_DRIVE_MEDIA_EVENT_WAS_INSERTED      1100

/* enumCdStatus */
#define CDSTATUS_OK         0
#define CDSTATUS_NO_CD      1
#define CDSTATUS_DOOR_OPEN  2

/* enumCdActions */
#define CDACTION_OPEN_DOOR_SPINDLE  0
#define CDACTION_CLOSE_DOOR         1

/* enumCddbAlbumInfo */
#define CDDB_ALBUM_INFO_ARTIST  0
#define CDDB_ALBUM_INFO_TITLE   1
#define CDDB_ALBUM_INFO_GENRE   2
#define CDDB_ALBUM_INFO_YEAR    3

typedef void (*cd_cb_t)(int nEvent, int nCdDriveIndex, int nData1, int nData2, int nData3);

static cd_cb_t g_cd_cb;
static int g_monitor, g_door_open;

typedef struct { char dir[4096]; int count; char **names; } disc_t;

int16_t djLoadSoundForMixing(int16_t nPlayer, const wchar16 *s);

static int cmp_names(const void *a, const void *b) { return strcmp(*(char *const *)a, *(char *const *)b); }

/* Reads the disc in drive 0: its track count, or TAPISTDERR_CDDRIVE_NOTREADY without a disc. */
static int disc_read(int16_t nDrive, disc_t *d)
{
    memset(d, 0, sizeof *d);
    const char *dir = getenv("ADJ_CD_FOLDER");
    pthread_mutex_lock(&g_lock);
    int open = g_door_open;
    pthread_mutex_unlock(&g_lock);
    if (nDrive != 0 || !dir) return ERR_INDEX_ARGUMENT;
    DIR *h = open ? NULL : opendir(dir);
    if (!h) return TAPISTDERR_CDDRIVE_NOTREADY;
    snprintf(d->dir, sizeof d->dir, "%s", dir);
    for (size_t n = strlen(d->dir); n > 1 && d->dir[n - 1] == '/'; n--) d->dir[n - 1] = 0;
    struct dirent *e;
    while ((e = readdir(h)))
    {
        size_t n = strlen(e->d_name);
        if (n > 4 && !strcasecmp(e->d_name + n - 4, ".wav"))
        {
            d->names = realloc(d->names, (d->count + 1) * sizeof *d->names);
            d->names[d->count++] = strdup(e->d_name);
        }
    }
    closedir(h);
    qsort(d->names, d->count, sizeof *d->names, cmp_names);
    return d->count;
}

static void disc_free(disc_t *d)
{
    for (int i = 0; i < d->count; i++) free(d->names[i]);
    free(d->names);
}

/* The pathname of track nTrack (1-based) into path; 0, or an error code. */
static int track_path(int16_t nDrive, int16_t nTrack, char *path, size_t len)
{
    disc_t d;
    int n = disc_read(nDrive, &d);
    int r = n < 0 ? n : nTrack < 1 || nTrack > n ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
    if (r == 0) snprintf(path, len, "%.3800s/%.255s", d.dir, d.names[nTrack - 1]);
    disc_free(&d);
    return r;
}

typedef struct { int event, drive, data1; } cd_event_t;

static void run_cd_event(void *arg)
{
    cd_event_t *e = arg;
    pthread_mutex_lock(&g_lock);
    cd_cb_t fn = g_cd_cb;
    pthread_mutex_unlock(&g_lock);
    if (fn) fn(e->event, e->drive, e->data1, 0, 0);
    free(e);
}

static void post_cd_event(int nEvent, int nDrive, int nData1)
{
    cd_event_t *e = malloc(sizeof *e);
    e->event = nEvent; e->drive = nDrive; e->data1 = nData1;
    post_task(run_cd_event, e);
}

int16_t djCallbackForCdDrivesEventsSet(cd_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    g_cd_cb = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

/* The engine object is gone: its callback is no longer called. */
void cd_exit(void) { djCallbackForCdDrivesEventsSet(NULL); }

void djEnableCdMonitor(int bEnable)
{
    pthread_mutex_lock(&g_lock);
    g_monitor = bEnable;
    pthread_mutex_unlock(&g_lock);
}

int16_t djGetCdDrivesCount(void) { return getenv("ADJ_CD_FOLDER") ? 1 : 0; }

uint32_t djGetCdDriveDescDotNet(int16_t nDrive, wchar16 *pBuffer, int nLength)
{
    if (nDrive != 0 || !getenv("ADJ_CD_FOLDER")) return (uint32_t)ERR_INDEX_ARGUMENT;
    utf8_to_w("Stand-in CD drive", pBuffer, nLength);
    return 0;
}

int16_t djGetCdNumTracks(int16_t nDrive)
{
    disc_t d;
    int n = disc_read(nDrive, &d);
    disc_free(&d);
    return (int16_t)n;
}

/* While a program takes the drives' events, a disc seen in drive 0 where there was none raises the
   media-inserted event. */
static void media_tick(void)
{
    static int had = -1;
    pthread_mutex_lock(&g_lock);
    cd_cb_t fn = g_cd_cb;
    pthread_mutex_unlock(&g_lock);
    int has = fn && djGetCdNumTracks(0) >= 0;
    if (had == 0 && has) post_cd_event(CD_DRIVE_MEDIA_EVENT_WAS_INSERTED, 0, 0);
    had = fn ? has : -1;
}

__attribute__((constructor)) static void cd_init(void) { add_tick_hook(media_tick); }

int djGetCdTrackDuration(int16_t nDrive, int16_t nTrack)
{
    player_t info;
    char path[4096];
    int r = track_path(nDrive, nTrack, path, sizeof path);
    if (r < 0) return r;
    return wav_read_header(path, &info) == 0 ? (int)info.duration_ms : ERR_CANNOT_LOAD_FILE;
}

uint32_t djGetCdTrackPathnameDotNet(int16_t nDrive, int16_t nTrack, wchar16 *pBuffer, int nLength)
{
    char path[4096];
    int r = track_path(nDrive, nTrack, path, sizeof path);
    if (r == 0) utf8_to_w(path, pBuffer, nLength);
    return (uint32_t)r;
}

int16_t djLoadTrackFromCdForMixing(int16_t nPlayer, int16_t nDrive, int16_t nTrack)
{
    char path[4096];
    wchar16 wpath[4096];
    int r = track_path(nDrive, nTrack, path, sizeof path);
    if (r < 0) return (int16_t)r;
    utf8_to_w(path, wpath, 4096);
    return djLoadSoundForMixing(nPlayer, wpath);
}

/* Opening the door takes the disc out (no CD, then door open); closing it puts the disc back
   (no CD while it is read, then OK if the folder is there). */
int16_t djPerformActionOnCd(int16_t nDrive, int16_t nAction)
{
    if (nDrive != 0 || !getenv("ADJ_CD_FOLDER")) return ERR_INDEX_ARGUMENT;
    if (nAction != CDACTION_OPEN_DOOR_SPINDLE && nAction != CDACTION_CLOSE_DOOR) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    int changed = g_door_open != (nAction == CDACTION_OPEN_DOOR_SPINDLE), monitor = g_monitor;
    g_door_open = nAction == CDACTION_OPEN_DOOR_SPINDLE;
    pthread_mutex_unlock(&g_lock);
    if (!changed || !monitor) return ERR_NOERROR;
    post_cd_event(CDDRIVES_EVENT_STATUS_CHANGED, nDrive, CDSTATUS_NO_CD);
    if (nAction == CDACTION_OPEN_DOOR_SPINDLE)
        post_cd_event(CDDRIVES_EVENT_STATUS_CHANGED, nDrive, CDSTATUS_DOOR_OPEN);
    else if (djGetCdNumTracks(nDrive) >= 0)
        post_cd_event(CDDRIVES_EVENT_STATUS_CHANGED, nDrive, CDSTATUS_OK);
    return ERR_NOERROR;
}

/* ---- CDDB ---- */

int16_t djCDDBRequestServersList(int nValue)
{
    (void)nValue;
    post_cd_event(CDDRIVES_EVENT_SERVERS_LIST_AVAILABLE, 0, 1);
    return ERR_NOERROR;
}

static int cover_file(int16_t nDrive, char *path, int size);
static int album_cover(const wchar16 *strArtist, const wchar16 *strAlbum, char *path, int size);

/* The answer: info available (1) with a disc, else none (0); then the cover, if the disc has one. */
int16_t djCDDBRequestAlbumInfo(int16_t nDrive, int nValue, int16_t nServerIndex)
{
    (void)nValue; (void)nServerIndex;
    char cover[4096];
    post_cd_event(CDDRIVES_EVENT_INFO_AVAILABLE, nDrive, djGetCdNumTracks(nDrive) >= 0);
    if (cover_file(nDrive, cover, sizeof cover) == 0 && cover[0]) post_cd_event(CDDRIVES_EVENT_COVER_AVAILABLE, nDrive, 1);
    return ERR_NOERROR;
}

/* An album asked for by artist and title (the sound recognizer's matches): the cover event,
   as for a disc, when it is the disc's and that has a cover. */
int16_t djCdRequestAlbumInfo(int nValue, const wchar16 *strArtist, const wchar16 *strAlbum, const wchar16 *strReserved)
{
    (void)strReserved;
    char cover[4096];
    if (album_cover(strArtist, strAlbum, cover, sizeof cover) == 0) post_cd_event(CDDRIVES_EVENT_COVER_AVAILABLE, nValue, 1);
    return ERR_NOERROR;
}

/* Copies text into the caller's UTF-16 buffer and gives back its length. */
static uint32_t put_text(const char *text, wchar16 *nBuffer, uint32_t *nSizeOfBuffer)
{
    *nSizeOfBuffer = (uint32_t)utf8_to_w(text, nBuffer, (int)*nSizeOfBuffer);
    return 0;
}

uint32_t djCDDBGetCdAlbumInfoUtf8DotNet(int16_t nDrive, int16_t nInfo, wchar16 *nBuffer, uint32_t *nSizeOfBuffer)
{
    static const char *keys[] = { "artist=", "title=", "genre=", "year=" };
    disc_t d;
    int r = disc_read(nDrive, &d);
    disc_free(&d);
    if (r < 0) return (uint32_t)r;
    if (nInfo < 0 || nInfo > CDDB_ALBUM_INFO_YEAR) return (uint32_t)ERR_VALUE_OUT_OF_RANGE;

    /* From the folder's name: "Artist - Album", or the name for both; no genre, year 0. */
    char value[1024], file[4200], line[1024];
    const char *name = strrchr(d.dir, '/') && strrchr(d.dir, '/')[1] ? strrchr(d.dir, '/') + 1 : d.dir;
    const char *dash = strstr(name, " - ");
    if (nInfo == CDDB_ALBUM_INFO_ARTIST) snprintf(value, sizeof value, "%.*s", dash ? (int)(dash - name) : 1000, name);
    else if (nInfo == CDDB_ALBUM_INFO_TITLE) snprintf(value, sizeof value, "%.1000s", dash ? dash + 3 : name);
    else snprintf(value, sizeof value, "%s", nInfo == CDDB_ALBUM_INFO_YEAR ? "0" : "");

    snprintf(file, sizeof file, "%s/album.txt", d.dir);
    FILE *f = fopen(file, "r");
    while (f && fgets(line, sizeof line, f))
    {
        line[strcspn(line, "\r\n")] = 0;
        if (!strncmp(line, keys[nInfo], strlen(keys[nInfo])))
            snprintf(value, sizeof value, "%s", line + strlen(keys[nInfo]));
    }
    if (f) fclose(f);
    return put_text(value, nBuffer, nSizeOfBuffer);
}

/* The title of a track is its file name without ".wav". */
uint32_t djCDDBGetCdTrackTitleUtf8DotNet(int16_t nDrive, int16_t nTrack, wchar16 *nBuffer, uint32_t *nSizeOfBuffer)
{
    char path[4096];
    int r = track_path(nDrive, nTrack, path, sizeof path);
    if (r < 0) return (uint32_t)r;
    path[strlen(path) - 4] = 0;
    return put_text(strrchr(path, '/') + 1, nBuffer, nSizeOfBuffer);
}

static const char *g_cover_names[] = { "cover.bmp", "cover.jpg", "cover.png" };

/* The disc's cover picture copied to the folder for temporary files: its pathname into path, ""
   when the disc has none that libgdiplus reads; 0, or an error code. */
static int cover_file(int16_t nDrive, char *path, int size)
{
    disc_t d;
    int r = disc_read(nDrive, &d);
    disc_free(&d);
    path[0] = 0;
    for (int i = 0; r >= 0 && !path[0] && i < 3; i++)
    {
        char src[4200];
        wchar16 w[4200];
        uint32_t px[2];
        long len;
        snprintf(src, sizeof src, "%s/%s", d.dir, g_cover_names[i]);
        if (!picture_size(src, px)) continue;
        utf8_to_w(src, w, 4200);
        char *data = w_read_file(w, &len);
        if (!data) continue;
        temp_file(path, size, "cd-cover", 0, strchr(g_cover_names[i], '.'));
        FILE *f = fopen(path, "wb");
        if (!f || fwrite(data, 1, len, f) != (size_t)len) r = ERR_CANNOT_LOAD_FILE;
        if (f) fclose(f);
        free(data);
    }
    return r < 0 ? r : 0;
}

/* Whether the album info nInfo of the disc in drive 0 is the text asked for. */
static int album_is(int16_t nInfo, const wchar16 *text)
{
    wchar16 value[1024];
    uint32_t n = 1024;
    if (!text || djCDDBGetCdAlbumInfoUtf8DotNet(0, nInfo, value, &n)) return 0;
    for (n = 0; value[n] && value[n] == text[n]; n++) { }
    return value[n] == text[n];
}

/* The cover of an album asked for by artist and title: the disc's, when its album info names them
   and it has one; 0, or an error code. */
static int album_cover(const wchar16 *strArtist, const wchar16 *strAlbum, char *path, int size)
{
    if (!album_is(CDDB_ALBUM_INFO_ARTIST, strArtist) || !album_is(CDDB_ALBUM_INFO_TITLE, strAlbum)) return ERR_NOT_AVAILABLE;
    int r = cover_file(0, path, size);
    return r || path[0] ? r : ERR_NOT_AVAILABLE;
}

/* The cover's pathname, "" for a disc without one. */
uint32_t djGetCdCoverPictureFileDotNet(int16_t nDrive, int16_t nCoverSize, wchar16 *pBuffer, int nSize)
{
    (void)nCoverSize;
    char path[4096];
    int r = cover_file(nDrive, path, sizeof path);
    if (r == 0) utf8_to_w(path, pBuffer, nSize);
    return (uint32_t)r;
}

/* The cover's URL: the file URL of the cover picture file, "" for a disc without one. */
uint32_t djGetCdCoverPictureURLDotNet(int16_t nDrive, int16_t nCoverSize, wchar16 *pBuffer, int nSize)
{
    (void)nCoverSize;
    char path[4096], url[4200];
    int r = cover_file(nDrive, path, sizeof path);
    snprintf(url, sizeof url, path[0] ? "file://%s" : "%s", path);
    if (r == 0) utf8_to_w(url, pBuffer, nSize);
    return (uint32_t)r;
}

/* The cover of an album asked for by artist and title, at once: the cover file of the disc whose
   album info names them, else an error. */
int djCdRequestAlbumCoverSync(const wchar16 *strArtist, const wchar16 *strAlbum, const wchar16 *strReserved, int16_t nCoverSize,
                              wchar16 *pBuffer, int nSize)
{
    (void)strReserved; (void)nCoverSize;
    char path[4096];
    int r = album_cover(strArtist, strAlbum, path, sizeof path);
    if (r == 0) utf8_to_w(path, pBuffer, nSize);
    return r;
}

/* The one CDDB server of the list: the disc's folder itself. */
uint32_t djCDDBGetServerNameDotNet(int16_t nServerIndex, wchar16 *pBuffer, int nSize)
{
    if (nServerIndex != 0) return (uint32_t)ERR_INDEX_ARGUMENT;
    utf8_to_w("Stand-in CDDB server (album.txt in the disc's folder)", pBuffer, nSize);
    return 0;
}

/* No server is contacted: the proxy is not used, and the tracks are files read as they play. */
void djCDDBSetProxyDetails(const wchar16 *strHost, int nPort, const wchar16 *strUsername, const wchar16 *strPassword)
{
    (void)strHost; (void)nPort; (void)strUsername; (void)strPassword;
}

void djEnableCdTracksPrebuff(int bEnable) { (void)bEnable; }
/* The drive's status: OK with a disc, no CD without one, door open once opened. */
int16_t djGetCdStatus(int16_t nDrive)
{
    disc_t d;
    int n = disc_read(nDrive, &d);
    disc_free(&d);
    pthread_mutex_lock(&g_lock);
    int open = g_door_open;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)(n == ERR_INDEX_ARGUMENT ? n : open ? CDSTATUS_DOOR_OPEN : n < 0 ? CDSTATUS_NO_CD : CDSTATUS_OK);
}

/* The drive has no letter here: it is the folder that holds its disc. */
uint32_t djGetCdDriveLetterDotNet(int16_t nDrive, wchar16 *pBuffer, int nLength)
{
    if (nDrive != 0 || !getenv("ADJ_CD_FOLDER")) return (uint32_t)ERR_INDEX_ARGUMENT;
    utf8_to_w(getenv("ADJ_CD_FOLDER"), pBuffer, nLength);
    return 0;
}

/* Identification 0 (enumCdIdCodes has no names): the CDDB disc id of the tracks as a disc would
   lay them out (a 2 s lead-in, 75 frames a second), 8 hexadecimal digits. */
uint32_t djGetCdIdentificationDotNet(int16_t nDrive, int16_t nIdentType, wchar16 *pBuffer, int nLength)
{
    int n = djGetCdNumTracks(nDrive);
    if (n < 0) return (uint32_t)n;
    if (nIdentType != 0) return (uint32_t)ERR_VALUE_OUT_OF_RANGE;
    long frames = 150, sum = 0;
    for (int t = 1; t <= n; t++)
    {
        int d = djGetCdTrackDuration(nDrive, (int16_t)t);
        for (long s = frames / 75; s > 0; s /= 10) sum += s % 10;
        frames += (d > 0 ? d : 0) * 75L / 1000;
    }
    char id[16];
    snprintf(id, sizeof id, "%08lx", (unsigned long)((sum % 255) << 24 | (frames / 75 - 2) << 8 | n));
    utf8_to_w(id, pBuffer, nLength);
    return 0;
}
