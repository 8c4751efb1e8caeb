/*
 * Stand-in for the native audio engine behind JalteBex.DJx64 (libdjengine64.so).
 * It is not the real engine: it does no audio, video or network I/O. It keeps what
 * it is told (players, loaded files, settings), answers from that and from the input
 * (a WAV file's header gives its format and duration; a position advances with the
 * clock while a player plays) and fires the events its callers wait for from its own
 * thread, never while holding its lock.
 */
#ifndef ENGINE_H
#define ENGINE_H

#include <stdint.h>
#include <stdio.h>
#include <pthread.h>

typedef uint16_t wchar16;

#define MAX_PLAYERS 64

/* enumErrorCodes */
#define ERR_NOERROR               0
#define ERR_INDEX_ARGUMENT       -3
#define ERR_VALUE_OUT_OF_RANGE   -5
#define ERR_CANNOT_LOAD_FILE    -10
#define ERR_NO_SOUND_LOADED     -11

/* enumPlayerEvents */
#define EV_PLAYER_LOADED          1
#define EV_TRACK_STARTED          2
#define EV_TRACK_PAUSED           3
#define EV_TRACK_RESUMED          4
#define EV_SOUND_STOPPED          5
#define EV_TRACK_ENDED            6
#define EV_STREAM_DOWNLOAD_COMPLETED 26

/* enumPlayerStatus */
#define STATUS_NOT_LOADED         0
#define STATUS_STOPPED            1
#define STATUS_PLAYING            2
#define STATUS_PAUSED             3

/* enumScaleUnits */
#define SCALEUNIT_PERCENTTIME     1

typedef struct
{
    int     allocated;
    int     output;
    int     loaded;
    char    path[4096];
    int     format_tag, channels, frequency, bits, block_align, byte_rate;
    double  duration_ms;
    long    data_offset;     /* where the samples start in the file */
    int     status;
    double  pos_ms;          /* position when the clock was last read */
    double  started_at;      /* clock when playing began or resumed */
    int     rewind_on_stop;
    int     loop;
    float   volume;
    int     scale_units;     /* unit of the position read back */
    float   fwrew_ms;        /* step of rewind and forward */
    float   fwrew_perc;      /* that step in percent of the sound, while fwrew_ms is 0 */
    int     stream;          /* an internet stream (radio.c): it has no end; stopping it ends its download */
    int     midi;            /* a MIDI song (midi.c) */
    int     load_id;         /* different for each sound loaded in the process */
    int     ended;           /* it played to its end and stopped there (not looping) */
    int     loops;           /* how many times it started over at its end (looping) */
    double  speed;           /* how fast the position moves (a changed sample rate, a MIDI tempo); 0 is 1 */
} player_t;

extern pthread_mutex_t g_lock;
extern player_t g_players[MAX_PLAYERS];

double  now_ms(void);
int     valid_player(int nPlayer);
double  player_pos(player_t *p);             /* call under g_lock */
void    post_player_event(int nPlayer, int nEvent, int nData1, int nData2, float fData3, const wchar16 *text);
/* Runs run(arg) on the event thread, in order with the player events, without g_lock: for
   callbacks other than the player events. run frees arg. */
void    post_task(void (*run)(void *), void *arg);
typedef void (*tick_hook_t)(void);           /* called from the event thread, without g_lock */
void    add_tick_hook(tick_hook_t hook);

char   *w_to_utf8(const wchar16 *s);          /* malloc'd */
int     utf8_to_w(const char *s, wchar16 *buf, int len);
int     wav_read_header(const char *path, player_t *p);
/* The 44 bytes of a WAV file's header (format tag 1 PCM, 3 float) before size bytes of samples. */
void    wav_header(unsigned char h[44], int format_tag, int channels, int frequency, int bits, uint32_t size);
/* Finds the chunk id (4 characters; a 4-character id inside LIST/INFO too) in a RIFF file: its
   content (malloc'd, NUL-ended) and size, or NULL (analysis.c). */
unsigned char *riff_find_chunk(const char *path, const char *id, uint32_t *size);
int16_t midi_load_sound(int16_t nPlayer, const char *path);  /* a file that is not a WAV file */
void    format_time(double ms, int bShowHour, int bShowMs, wchar16 *buf, int len);
void    zip_players_removed(int16_t nFirst); /* zip.c: the removed players' object gets no more progress */
/* engine.c: a fader's settings as JalteBex.FADER_DESC hands them; fader_config copies them (under g_lock), 0 if the fader exists */
typedef struct
{
    int bFadeInEnabled, bFadeOutEnabled, nFadeStartFromEnd, nFadeOutLength, nFadeInLength, nFadeInSeekPos;
    int nFadeInDelayFromMixStart, nFadeOutDelayFromMixStart, nFadeOutMode, bCheckItemsDurationOnStart;
} fader_desc_t;
#define MAX_FADERS 256
int     fader_config(int nFader, fader_desc_t *config);
/* playlist.c: empties the player's playlist, as for a new player (under g_lock); the duration of a
   sound or video file in ms, -1 when it is neither */
void    playlist_clear(int nPlayer);
int     file_duration(const char *path);
/* video.c: the duration of a video file from its header, -1 when it is not one */
double  video_file_duration_ms(const char *path);
/* A curve designer's handles as read back (curves.c); ERR_NOERROR or an error code. */
int16_t curve_designer_points(int id, int16_t pts[4]);
/* Its handles as curve_at takes them (a fade out's turned, as the fader turns them); *out (unless
   NULL): whether it shows a fade out. */
int16_t curve_designer_curve(int id, int16_t pts[4], int *out);

/* speech.c: the voices, and the time a voice takes to say a text (UTF-16) or a text file (-1: no file) */
int     speech_voices(void);
int     speech_duration_ms(const wchar16 *text);
int     speech_file_duration_ms(const char *path);
/* Peak of each channel over the 50 ms of samples before pos_ms, 0..32767 (spectrum.c). */
void    wav_peaks(const player_t *p, double pos_ms, int peak[2]);
/* The level change (1 is none) of the player's effects (effects.c). */
float   effects_gain(int nPlayer);
void    effects_remove_player(int nPlayer);  /* effects.c: a removed player's effects go (under g_lock) */
void    coreaudio_exit(void);                /* coreaudio.c: at djDotNetExit its callback and VU events stop */
void    cd_exit(void);                       /* cd.c: at djDotNetExit its callback stops */
void    youtube_exit(void *h);               /* youtube.c: the object of window h is gone */
void    displays_remove_player(int nPlayer); /* displays.c: a removed player's feedback windows and settings go (under g_lock) */

/* Volume automation (automation.c) and the VU meter's setting (displays.c). */
void    automation_remove_player(int nPlayer);  /* a removed player's volume points go (under g_lock) */
int     vumeter_keeps_volume(int nPlayer);      /* its VU levels count the player's volume (under g_lock) */
/* automation.c: how far (0..1) a slide along the curve (enumVolumeCurves; a custom one by its
   handles cp, fade-in orientation) is at t (0..1) */
double  curve_at(int curve, const int16_t cp[4], double t);

/* Player volumes in the scales of enumVolumeScales (engine.c), the frames
   of a WAV file before a position as floats (spectrum.c) */
#define VOLUME_SCALE_DECIBELS   500
#define VOLUME_MIN_DB          -100.0f
float   volume_to_scale(float fLinear, int nScaleType);
float   volume_from_scale(float fValue, int nScaleType);
/* The nFrames frames of the player's WAV file that end at pos_ms, left and right (a mono file:
   both the same) as -1..1, into out[2 * nFrames]; the frames read. */
int     wav_frames(const player_t *p, double pos_ms, int nFrames, float *out);

/* MIDI (midi.c): an entry of a ZIP archive read whole (zip.c; *data malloc'd), and the player's
   triggers (cues.c) that MIDI triggers are */
int16_t zip_entry_read(const wchar16 *strZipPathname, const wchar16 *strPassword, const wchar16 *strEntryName, unsigned char **data, uint32_t *size);
int16_t djTriggersAdd(int16_t nPlayer, int id, int pos);
int16_t djTriggersSetPos(int16_t nPlayer, int id, int pos);
void    midi_remove_player(int nPlayer);     /* a removed player's song, stream and lists go (under g_lock) */

/* gdip.c: GDI+ from the libgdiplus that Mono's System.Drawing uses; gdip_api() is NULL without it */
typedef struct { uint32_t width, height; int32_t stride, pixel_format; unsigned char *scan0; uintptr_t reserved; char libgdiplus[256]; } gdip_bitmap_data_t;
typedef struct
{
    int (*LoadImageFromFile)(const wchar16 *file, void **image);
    int (*GetImageWidth)(void *image, uint32_t *width);
    int (*GetImageHeight)(void *image, uint32_t *height);
    int (*CreateBitmapFromScan0)(int width, int height, int stride, int format, void *scan0, void **bitmap);
    int (*BitmapLockBits)(void *bitmap, const int *rect, unsigned flags, int format, gdip_bitmap_data_t *data);
    int (*BitmapUnlockBits)(void *bitmap, gdip_bitmap_data_t *data);
    int (*GetImageGraphicsContext)(void *image, void **graphics);
    int (*DrawImageRectI)(void *graphics, void *image, int left, int top, int width, int height);
    int (*DeleteGraphics)(void *graphics);
    int (*CreateFromHDC)(intptr_t hdc, void **graphics);
    int (*SaveImageToFile)(void *image, const wchar16 *file, const uint8_t *encoder, const void *params);
    int (*DisposeImage)(void *image);
    int (*BitmapGetPixel)(void *bitmap, int x, int y, uint32_t *argb);
    int (*GraphicsClear)(void *graphics, uint32_t argb);
} gdip_t;
#define GDIP_PIXEL_FORMAT_24BPP_RGB 0x21808
const gdip_t *gdip_api(void);
void   *gdip_bitmap_from_rgb(const unsigned char *rgb, int width, int height);  /* NULL when it can't be made */
int     gdip_save(void *image, const char *path, int nFormat, int nQuality);    /* 0 BMP, 1 JPEG, 2 PNG, 3 GIF, 4 TIFF, 5 TIFF; 0 or -1 */
/* mixer.c: the picture's size in pixels; 0 when libgdiplus can't read it as a picture */
int     picture_size(const char *file, uint32_t size[2]);

/* engine.c: files at a UTF-16 path; the whole of one is malloc'd with a 0 after its *len bytes, NULL when it can't be opened */
FILE   *w_fopen(const wchar16 *path, const char *mode);
char   *w_read_file(const wchar16 *path, long *len);

/* ---- the main class's settings and a loaded sound (platform.c, sound.c) ---- */
/* platform.c: the stand-in's temporary file <folder>/adj-<kind>-<pid>-<n><ext>, in the folder for
   temporary files (SetFolderForTempFiles, else $TMPDIR or /tmp) */
void    temp_file(char *path, int size, const char *kind, int n, const char *ext);
/* platform.c: a new temporary file <folder>/adj-<kind>-<pid>-0-XXXXXX (path) holding the len bytes of
   data; 0, or -1 and no file */
int     temp_write(char *path, int size, const char *kind, const void *data, long len);
/* sound.c: a copy of the player and its sound, pos_ms the position now; ERR_NOERROR, or the error
   (a bad player, no sound loaded) */
int     player_sound(int nPlayer, player_t *copy);

#endif
