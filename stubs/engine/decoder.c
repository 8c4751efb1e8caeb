/*
 * Part of the stand-in for the native audio engine (see engine.h): the media file decoder. It
 * decodes what the stand-in can read, a PCM WAV file of 8 or 16 bits or a RAW file of signed
 * 16-bit samples, into blocks of 16-bit samples (or of floats from -1 to 1). Lengths and byte
 * positions count the 16-bit samples' bytes; times are in milliseconds.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define RAW_ENCODE_PCM_S16   1200   /* enumRAWEncodeModes */
#define DATA_TYPE_PCM_FLOAT  1      /* enumDataTypes */
#define DECODE_POS_UNIT_MS   0      /* enumDecodePositionUnit; 1 is bytes */

#define MAX_DECODERS 16

typedef struct
{
    int   used;
    FILE *f;
    long  data_offset;
    long  frames;                  /* sample frames in the file */
    long  pos;                     /* the next frame to decode */
    int   bits, channels, frequency, big_endian;
} decoder_t;

static decoder_t g_decoders[MAX_DECODERS];

static decoder_t *decoder(int16_t id)
{
    return id >= 0 && id < MAX_DECODERS && g_decoders[id].used ? &g_decoders[id] : NULL;
}

int16_t djMediaFileDecoderCreate(int16_t *idMediaFileDecoder)
{
    pthread_mutex_lock(&g_lock);
    int i = 0;
    while (i < MAX_DECODERS && g_decoders[i].used) i++;
    if (i < MAX_DECODERS) { memset(&g_decoders[i], 0, sizeof(decoder_t)); g_decoders[i].used = 1; *idMediaFileDecoder = (int16_t)i; }
    pthread_mutex_unlock(&g_lock);
    return i < MAX_DECODERS ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
}

static void close_file(decoder_t *d)
{
    if (d->f) fclose(d->f);
    d->f = NULL;
}

void djMediaFileDecoderRemove(int16_t id)
{
    pthread_mutex_lock(&g_lock);
    decoder_t *d = decoder(id);
    if (d) { close_file(d); d->used = 0; }
    pthread_mutex_unlock(&g_lock);
}

/* Opens path at offset, with the format given, for the decoder; size -1 reads to the file's end. */
static int16_t open_file(int16_t id, const char *path, long offset, long size, int bits, int channels, int frequency, int big_endian)
{
    FILE *f = fopen(path, "rb");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    if (size < 0) { fseek(f, 0, SEEK_END); size = ftell(f) - offset; }
    pthread_mutex_lock(&g_lock);
    decoder_t *d = decoder(id);
    if (d)
    {
        close_file(d);
        d->f = f; d->data_offset = offset; d->frames = size / (bits / 8 * channels); d->pos = 0;
        d->bits = bits; d->channels = channels; d->frequency = frequency; d->big_endian = big_endian;
    }
    else fclose(f);
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djMediaFileDecoderFileOpen(int16_t id, const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    player_t p;
    memset(&p, 0, sizeof p);
    int16_t r = ERR_CANNOT_LOAD_FILE;
    if (wav_read_header(path, &p) == 0 && p.format_tag == 1 && (p.bits == 8 || p.bits == 16) && p.channels > 0)
        r = open_file(id, path, p.data_offset, (long)(p.duration_ms * p.byte_rate / 1000 + 0.5), p.bits, p.channels, p.frequency, 0);
    free(path);
    return r;
}

int16_t djMediaFileDecoderFileOpenRaw(int16_t id, const wchar16 *strPathname, int nEncodeMode, int bIsBigEndian, int nFrequency, int nChannels)
{
    if (nEncodeMode != RAW_ENCODE_PCM_S16 || nFrequency <= 0 || nChannels <= 0) return ERR_VALUE_OUT_OF_RANGE;
    char *path = w_to_utf8(strPathname);
    int16_t r = open_file(id, path, 0, -1, 16, nChannels, nFrequency, bIsBigEndian);
    free(path);
    return r;
}

/* The stand-in opens a file before the call returns: there is no opening to cancel. */
int16_t djMediaFileDecoderFileOpenCancel(int16_t id) { return decoder(id) ? ERR_NOERROR : ERR_INDEX_ARGUMENT; }

/* Runs under g_lock: the decoder with an open file, or NULL and the error in *r. */
static decoder_t *open_decoder(int16_t id, int16_t *r)
{
    decoder_t *d = decoder(id);
    *r = !d ? ERR_INDEX_ARGUMENT : !d->f ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    return *r == ERR_NOERROR ? d : NULL;
}

int16_t djMediaFileDecoderFileClose(int16_t id)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (d) close_file(d);
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMediaFileDecoderFileInfoGet(int16_t id, int32_t *nFrequency, int32_t *nChannels, int32_t *nEncodeMode)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (d) { *nFrequency = d->frequency; *nChannels = d->channels; *nEncodeMode = RAW_ENCODE_PCM_S16; }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMediaFileDecoderFileDurationGet(int16_t id, int64_t *nDuration)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (d) *nDuration = d->frames * 1000 / d->frequency;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMediaFileDecoderFileLengthGet(int16_t id, int64_t *nLength)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (d) *nLength = (int64_t)d->frames * d->channels * 2;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMediaFileDecoderFileChunkLengthGet(int16_t id, int64_t nStartPosition, int64_t nEndPosition, int64_t *nLength)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (d && (nStartPosition < 0 || nEndPosition < nStartPosition)) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR)
    {
        int64_t end = nEndPosition * d->frequency / 1000, start = nStartPosition * d->frequency / 1000;
        if (end > d->frames) end = d->frames;
        *nLength = end > start ? (end - start) * d->channels * 2 : 0;
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMediaFileDecoderFileDataGet(int16_t id, unsigned char *pBuffer, int nBufferLength, int16_t nDataType, int32_t *nBytesRead)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (r == ERR_NOERROR)
    {
        int out_size = nDataType == DATA_TYPE_PCM_FLOAT ? 4 : 2, in_size = d->bits / 8;
        long frames = nBufferLength / (out_size * d->channels);
        if (frames > d->frames - d->pos) frames = d->frames - d->pos;
        unsigned char *in = malloc(frames * in_size * d->channels + 1);
        fseek(d->f, d->data_offset + d->pos * in_size * d->channels, SEEK_SET);
        long samples = (long)fread(in, in_size, frames * d->channels, d->f);
        for (long i = 0; i < samples; i++)
        {
            int16_t v = in_size == 1 ? (int16_t)((in[i] - 128) << 8)
                      : (int16_t)(d->big_endian ? in[2 * i] << 8 | in[2 * i + 1] : in[2 * i + 1] << 8 | in[2 * i]);
            if (out_size == 2) memcpy(pBuffer + 2 * i, &v, 2);
            else { float fv = v / 32768.0f; memcpy(pBuffer + 4 * i, &fv, 4); }
        }
        free(in);
        d->pos += samples / d->channels;
        *nBytesRead = (int32_t)(samples / d->channels * d->channels * out_size);
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMediaFileDecoderFilePositionGet(int16_t id, int64_t *nPosition, int16_t nPositionUnit)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (d) *nPosition = nPositionUnit == DECODE_POS_UNIT_MS ? d->pos * 1000 / d->frequency : (int64_t)d->pos * d->channels * 2;
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djMediaFileDecoderFilePositionSet(int16_t id, int64_t nPosition, int16_t nPositionUnit)
{
    int16_t r;
    pthread_mutex_lock(&g_lock);
    decoder_t *d = open_decoder(id, &r);
    if (d)
    {
        int64_t frame = nPositionUnit == DECODE_POS_UNIT_MS ? nPosition * d->frequency / 1000 : nPosition / (d->channels * 2);
        if (frame < 0 || frame > d->frames) r = ERR_VALUE_OUT_OF_RANGE;
        else d->pos = frame;
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}
