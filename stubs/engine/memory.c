/*
 * Part of the stand-in for the native audio engine (see engine.h): sounds that don't come from a
 * WAV file on disk. A WAV file in memory, RAW PCM (from a file or from memory) and a PCM buffer
 * are written as a WAV file in the temporary folder and loaded from there. A stream queue is a
 * player whose sound grows by the PCM pushed into it; what is buffered is what the position has
 * not reached yet. Encrypted sounds are the stand-in's own format (see the README): "ADJX", the
 * 32-bit FNV-1a hash of the key's UTF-8 bytes, then the WAV file's bytes XORed with those bytes.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERR_INVALID_DECRYPTION_KEY  -210
#define RAW_ENCODE_PCM_S16          1200   /* enumRAWEncodeModes */

typedef struct
{
    uint16_t wFormatTag, nChannels;
    uint32_t nSamplesPerSec, nAvgBytesPerSec;
    uint16_t nBlockAlign, wBitsPerSample, cbSize;
} waveformatex_t;

int16_t djLoadSound(int16_t nPlayer, const wchar16 *strPathname);

/* Writes the bytes (after a WAV header for the format when fmt is given) to the player's
   temporary file and loads it. */
static int16_t load_bytes(int16_t nPlayer, const waveformatex_t *fmt, const unsigned char *data, long len)
{
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    if (!data || len <= 0) return ERR_CANNOT_LOAD_FILE;
    char path[256];
    wchar16 wpath[256];
    temp_file(path, sizeof path, "memory", nPlayer, ".wav");
    FILE *f = fopen(path, "wb");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    if (fmt)
    {
        unsigned char h[44];
        wav_header(h, fmt->wFormatTag, fmt->nChannels, fmt->nSamplesPerSec, fmt->wBitsPerSample, (uint32_t)len);
        fwrite(h, 1, 44, f);
    }
    fwrite(data, 1, len, f);
    fclose(f);
    utf8_to_w(path, wpath, 256);
    return djLoadSound(nPlayer, wpath);
}

int16_t djLoadSoundFromMemory(int16_t nPlayer, const unsigned char *pBuffer, int nLength) { return load_bytes(nPlayer, NULL, pBuffer, nLength); }
int16_t djLoadSoundFromMemoryForMixing(int16_t nPlayer, const unsigned char *pBuffer, int nLength) { return load_bytes(nPlayer, NULL, pBuffer, nLength); }
int16_t djLoadSoundFastFromMemory(int16_t nPlayer, const unsigned char *pBuffer, int nLength) { return load_bytes(nPlayer, NULL, pBuffer, nLength); }
int16_t djLoadSoundFastFromMemoryForMixing(int16_t nPlayer, const unsigned char *pBuffer, int nLength) { return load_bytes(nPlayer, NULL, pBuffer, nLength); }
int16_t djLoadSoundFromMemorySync(int16_t nPlayer, const unsigned char *pBuffer, int nLength, int bMixing) { (void)bMixing; return load_bytes(nPlayer, NULL, pBuffer, nLength); }

/* ---- RAW PCM: signed 16-bit, little or big endian ---- */

static int16_t load_raw(int16_t nPlayer, const unsigned char *data, long len, int16_t nEncodeMode, int bBigEndian, int nFrequency, int nChannels)
{
    if (nEncodeMode != RAW_ENCODE_PCM_S16 || nFrequency <= 0 || nChannels <= 0) return ERR_VALUE_OUT_OF_RANGE;
    waveformatex_t fmt = { 1, (uint16_t)nChannels, (uint32_t)nFrequency, (uint32_t)(nFrequency * nChannels * 2), (uint16_t)(nChannels * 2), 16, 0 };
    unsigned char *pcm = malloc(len + 1);
    for (long i = 0; i + 1 < len; i += 2)
    {
        pcm[i] = bBigEndian ? data[i + 1] : data[i];
        pcm[i + 1] = bBigEndian ? data[i] : data[i + 1];
    }
    int16_t r = load_bytes(nPlayer, &fmt, pcm, len & ~1L);
    free(pcm);
    return r;
}

int16_t djLoadSoundFromRawFile(int16_t nPlayer, const wchar16 *strPathname, int16_t nEncodeMode, int bBigEndian, int nFrequency, int nChannels)
{
    long len;
    unsigned char *data = (unsigned char *)w_read_file(strPathname, &len);
    if (!data) return ERR_CANNOT_LOAD_FILE;
    int16_t r = load_raw(nPlayer, data, len, nEncodeMode, bBigEndian, nFrequency, nChannels);
    free(data);
    return r;
}

int16_t djLoadSoundFromRawFileForMixing(int16_t nPlayer, const wchar16 *s, int16_t m, int b, int fr, int ch) { return djLoadSoundFromRawFile(nPlayer, s, m, b, fr, ch); }
int16_t djLoadSoundFromRawMemory(int16_t nPlayer, const unsigned char *p, int n, int16_t m, int b, int fr, int ch) { return load_raw(nPlayer, p, n, m, b, fr, ch); }
int16_t djLoadSoundFromRawMemoryForMixing(int16_t nPlayer, const unsigned char *p, int n, int16_t m, int b, int fr, int ch) { return load_raw(nPlayer, p, n, m, b, fr, ch); }

int16_t djCreateSoundFromPCMBuffer(int16_t nPlayer, waveformatex_t fmt, const unsigned char *pBuffer, int nLength, int bRoundBuffer)
{
    (void)bRoundBuffer;
    if (fmt.nChannels == 0 || fmt.nBlockAlign == 0 || fmt.nSamplesPerSec == 0) return ERR_VALUE_OUT_OF_RANGE;
    return load_bytes(nPlayer, &fmt, pBuffer, nLength);
}

/* The size the PCM of the loaded sound has in all: its duration follows. */
int16_t djSetTotalPCMSize(int16_t nPlayer, int nTotalSize)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || g_players[nPlayer].byte_rate <= 0 ? ERR_NO_SOUND_LOADED
          : nTotalSize <= 0 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR) g_players[nPlayer].duration_ms = nTotalSize * 1000.0 / g_players[nPlayer].byte_rate;
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- stream queues ---- */

int16_t djStreamQueueCreate(int16_t nPlayer, int nFrequency, int16_t nChannels, int16_t nBitsPerSample)
{
    if (nFrequency <= 0 || nChannels <= 0 || (nBitsPerSample != 8 && nBitsPerSample != 16 && nBitsPerSample != 32)) return ERR_VALUE_OUT_OF_RANGE;
    pthread_mutex_lock(&g_lock);
    int r = valid_player(nPlayer) ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
    if (r == ERR_NOERROR)
    {
        player_t *p = &g_players[nPlayer];
        p->path[0] = 0;
        p->format_tag = 1; p->channels = nChannels; p->frequency = nFrequency; p->bits = nBitsPerSample;
        p->block_align = nChannels * nBitsPerSample / 8; p->byte_rate = nFrequency * p->block_align;
        p->duration_ms = 0; p->pos_ms = 0; p->data_offset = 0;
        p->stream = 0; p->speed = 0;
        p->loaded = 1;
        p->status = STATUS_STOPPED;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djStreamQueuePushData(int16_t nPlayer, const unsigned char *pBuffer, int nLength)
{
    (void)pBuffer;
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || g_players[nPlayer].path[0] ? ERR_NO_SOUND_LOADED
          : nLength < 0 ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        player_t *p = &g_players[nPlayer];
        /* Pushed while playing: the position goes on from where it is. */
        if (p->status == STATUS_PLAYING) { p->pos_ms = player_pos(p); p->started_at = now_ms(); }
        p->duration_ms += nLength * 1000.0 / p->byte_rate;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

int16_t djStreamQueueBufferedDataGet(int16_t nPlayer, int *nLength)
{
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded || g_players[nPlayer].path[0] ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        player_t *p = &g_players[nPlayer];
        *nLength = (int)((p->duration_ms - player_pos(p)) * p->byte_rate / 1000) / p->block_align * p->block_align;
    }
    pthread_mutex_unlock(&g_lock);
    return (int16_t)r;
}

/* ---- encrypted sounds ---- */

static int16_t load_encrypted(int16_t nPlayer, const unsigned char *data, long len, const wchar16 *strKey)
{
    char *key = w_to_utf8(strKey);
    size_t klen = strlen(key);
    uint32_t hash = 2166136261u;
    for (size_t i = 0; i < klen; i++) hash = (hash ^ (unsigned char)key[i]) * 16777619u;
    int16_t r;
    if (!data || len < 8 || memcmp(data, "ADJX", 4)) r = ERR_CANNOT_LOAD_FILE;
    else if ((data[4] | data[5] << 8 | data[6] << 16 | (uint32_t)data[7] << 24) != hash || klen == 0) r = ERR_INVALID_DECRYPTION_KEY;
    else
    {
        unsigned char *plain = malloc(len - 8 + 1);
        for (long i = 8; i < len; i++) plain[i - 8] = data[i] ^ (unsigned char)key[(i - 8) % klen];
        r = load_bytes(nPlayer, NULL, plain, len - 8);
        free(plain);
    }
    free(key);
    return r;
}

static int16_t load_encrypted_file(int16_t nPlayer, const wchar16 *strPathname, const wchar16 *strKey)
{
    long len;
    unsigned char *data = (unsigned char *)w_read_file(strPathname, &len);
    int16_t r = data ? load_encrypted(nPlayer, data, len, strKey) : ERR_CANNOT_LOAD_FILE;
    free(data);
    return r;
}

int16_t djLoadEncryptedSound(int16_t nPlayer, const wchar16 *s, const wchar16 *k) { return load_encrypted_file(nPlayer, s, k); }
int16_t djLoadEncryptedSoundForMixing(int16_t nPlayer, const wchar16 *s, const wchar16 *k) { return load_encrypted_file(nPlayer, s, k); }
int16_t djLoadEncryptedSoundSync(int16_t nPlayer, const wchar16 *s, const wchar16 *k) { return load_encrypted_file(nPlayer, s, k); }
int16_t djLoadEncryptedSoundSyncForMixing(int16_t nPlayer, const wchar16 *s, const wchar16 *k) { return load_encrypted_file(nPlayer, s, k); }
int16_t djLoadEncryptedSoundFromMemory(int16_t nPlayer, const unsigned char *p, int n, const wchar16 *k) { return load_encrypted(nPlayer, p, n, k); }
int16_t djLoadEncryptedSoundFromMemoryForMixing(int16_t nPlayer, const unsigned char *p, int n, const wchar16 *k) { return load_encrypted(nPlayer, p, n, k); }
int16_t djLoadEncryptedSoundFromMemorySync(int16_t nPlayer, const unsigned char *p, int n, const wchar16 *k) { return load_encrypted(nPlayer, p, n, k); }
int16_t djLoadEncryptedSoundFromMemorySyncForMixing(int16_t nPlayer, const unsigned char *p, int n, const wchar16 *k) { return load_encrypted(nPlayer, p, n, k); }
