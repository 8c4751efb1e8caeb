/*
 * Part of the stand-in for the native audio engine (see engine.h): the encoders' lists. Nothing is
 * encoded here; each format answers the modes, bitrates and profiles that the format defines:
 *   - the encode modes of each format, in the library's enum order where an enum names them;
 *   - MP3: the Layer III bitrates (kbps) of the MPEG version that has the frequency;
 *   - WMA: the CBR bitrates (kbps) and VBR qualities of each frequency and channels, and the
 *     profiles made from them (the Pro ones with their bits per sample).
 * The lists by input device and format index answer ERR_INDEX_ARGUMENT: the engine has no input
 * device here.
 */
#include "engine.h"
#include <stdio.h>
#include <string.h>

/* The format ids the Encode* classes hand over, and their modes */
static const struct { int id; const char *modes[13]; } g_modes[] =
{
    { 1,  { "PCM signed 16 bits encoding", "PCM unsigned 8 bits encoding", "PCM signed 24 bits encoding",
            "PCM signed 32 bits encoding", "IEEE float 32 bits encoding", "A-law encoding", "mu-law encoding",
            "IMA ADPCM encoding", "Microsoft ADPCM encoding", "No WAV encoding" } },
    { 2,  { "Presets encoding", "CBR bit rate encoding", "ABR bit rate encoding", "VBR bit rate encoding", "Custom encoding" } },
    { 3,  { "CBR bit rate encoding", "VBR quality encoding", "Pro CBR bit rate encoding", "Profile encoding", "Pro profile encoding" } },
    { 4,  { "Bit rate encoding", "VBR quality encoding", "Custom encoding" } },
    { 6,  { "VBR quality encoding", "Custom encoding" } },
    { 15, { "PCM signed 16 bits encoding", "PCM unsigned 8 bits encoding", "PCM signed 24 bits encoding",
            "PCM signed 32 bits encoding", "IEEE float 32 bits encoding", "A-law encoding", "mu-law encoding" } },
    { 19, { "PCM signed 16 bits encoding", "PCM signed 24 bits encoding", "Compression level 0 encoding",
            "Compression level 1 encoding", "Compression level 2 encoding", "Compression level 3 encoding",
            "Compression level 4 encoding", "Compression level 5 encoding", "Compression level 6 encoding",
            "Compression level 7 encoding", "Compression level 8 encoding",
            "Compression level 8 with exhaustive apodization encoding" } },
    { 21, { "CBR bit rate encoding", "VBR bit rate encoding", "Constrained VBR bit rate encoding", "Custom encoding" } },
    { 22, { "MPEG-4 HE-AAC encoding", "MPEG-4 HE-AAC v2 encoding", "CBR bit rate encoding", "Custom encoding" } },
};

/* A list of values for a frequency and channels (channels 0: any); the values end with 0. */
typedef struct { int frequency, channels, values[16]; } rates_t;

static const rates_t g_mp3[] =
{
    { 32000, 0, { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 } },
    { 44100, 0, { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 } },
    { 48000, 0, { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 } },
    { 16000, 0, { 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 } },
    { 22050, 0, { 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 } },
    { 24000, 0, { 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 } },
    { 8000,  0, { 8, 16, 24, 32, 40, 48, 56, 64 } },
    { 11025, 0, { 8, 16, 24, 32, 40, 48, 56, 64 } },
    { 12000, 0, { 8, 16, 24, 32, 40, 48, 56, 64 } },
};

/* enumWmaEncodeModes as listed above */
#define WMA_CBR      0
#define WMA_VBR      1
#define WMA_PRO_CBR  2

static const rates_t g_wma_cbr[] =
{
    { 48000, 2, { 192, 160, 128 } },
    { 44100, 2, { 320, 256, 192, 160, 128, 96, 80, 64, 48 } },
    { 32000, 2, { 48, 40, 32 } },
    { 22050, 2, { 32, 24, 20 } },
    { 16000, 2, { 20, 16 } },
    { 8000,  2, { 12 } },
    { 44100, 1, { 48, 32 } },
    { 22050, 1, { 20, 16 } },
    { 16000, 1, { 16, 12, 10 } },
    { 11025, 1, { 10, 8 } },
    { 8000,  1, { 8, 6, 5 } },
};

static const rates_t g_wma_pro[] =
{
    { 96000, 2, { 768, 640, 440 } },
    { 48000, 2, { 768, 640, 440, 384, 256, 192, 160, 128 } },
    { 44100, 2, { 768, 640, 440, 384, 256, 192, 160, 128, 96, 80, 64, 48 } },
    { 48000, 6, { 768, 640, 440, 384, 256, 192 } },
};

static const rates_t g_wma_vbr[] =
{
    { 48000, 2, { 10, 25, 50, 75, 90, 98 } },
    { 44100, 2, { 10, 25, 50, 75, 90, 98 } },
};

#define COUNT(a) (int)(sizeof a / sizeof *a)

static int values_count(const rates_t *r)
{
    int n = 0;
    while (n < 16 && r->values[n]) n++;
    return n;
}

/* The list of the table for the frequency and channels; NULL when the format has none. */
static const rates_t *find_rates(const rates_t *table, int count, int nFrequency, int nChannels)
{
    for (int i = 0; i < count; i++)
        if (table[i].frequency == nFrequency && (!table[i].channels || table[i].channels == nChannels)) return &table[i];
    return NULL;
}

/* The size of that list, or its value at nIndex (nIndex >= 0); an error code when there is none. */
static int rates_get(const rates_t *table, int count, int nFrequency, int nChannels, int nIndex)
{
    const rates_t *r = find_rates(table, count, nFrequency, nChannels);
    if (!r) return ERR_VALUE_OUT_OF_RANGE;
    if (nIndex < 0) return values_count(r);
    return nIndex < values_count(r) ? r->values[nIndex] : ERR_INDEX_ARGUMENT;
}

/* The entry nIndex of the whole table, walking its lists in order: 0, or ERR_INDEX_ARGUMENT. */
static int table_entry(const rates_t *table, int count, int nIndex, const rates_t **row, int *value)
{
    for (int i = 0; i < count && nIndex >= 0; i++)
    {
        int n = values_count(&table[i]);
        if (nIndex < n) { *row = &table[i]; *value = table[i].values[nIndex]; return ERR_NOERROR; }
        nIndex -= n;
    }
    return ERR_INDEX_ARGUMENT;
}

static int table_size(const rates_t *table, int count)
{
    int n = 0;
    for (int i = 0; i < count; i++) n += values_count(&table[i]);
    return n;
}

static int modes_find(int nFormat)
{
    for (int i = 0; i < COUNT(g_modes); i++)
        if (g_modes[i].id == nFormat) return i;
    return -1;
}

int16_t djGetEncodeModesCount(int nFormat)
{
    int f = modes_find(nFormat), n = 0;
    if (f < 0) return ERR_VALUE_OUT_OF_RANGE;
    while (n < 13 && g_modes[f].modes[n]) n++;
    return (int16_t)n;
}

int djGetEncodeModeDescDotNet(int nFormat, int16_t nEncodeModeIndex, wchar16 *pBuffer, int nLength)
{
    int n = djGetEncodeModesCount(nFormat);
    if (n < 0) return n;
    if (nEncodeModeIndex < 0 || nEncodeModeIndex >= n) return ERR_INDEX_ARGUMENT;
    utf8_to_w(g_modes[modes_find(nFormat)].modes[nEncodeModeIndex], pBuffer, nLength);
    return ERR_NOERROR;
}

/* ---- MP3 ---- */

int16_t djGetEncodingMp3BitratesCount(int16_t nInputDevice, int16_t nFormatIndex) { (void)nInputDevice; (void)nFormatIndex; return ERR_INDEX_ARGUMENT; }
int djGetEncodingMp3Bitrate(int16_t nInputDevice, int16_t nFormatIndex, int16_t nBitrateIndex) { (void)nBitrateIndex; return djGetEncodingMp3BitratesCount(nInputDevice, nFormatIndex); }
int16_t djGetEncodingMp3BitratesCountEx(int nFrequency) { return (int16_t)rates_get(g_mp3, COUNT(g_mp3), nFrequency, 0, -1); }
int djGetEncodingMp3BitrateEx(int nFrequency, int16_t nBitrateIndex)
{
    return nBitrateIndex < 0 ? ERR_INDEX_ARGUMENT : rates_get(g_mp3, COUNT(g_mp3), nFrequency, 0, nBitrateIndex);
}

/* ---- WMA ---- */

int16_t djGetEncodingWmaBitratesCount(int16_t nInputDevice, int16_t nFormatIndex) { (void)nInputDevice; (void)nFormatIndex; return ERR_INDEX_ARGUMENT; }
int djGetEncodingWmaBitrate(int16_t nInputDevice, int16_t nFormatIndex, int16_t nBitrateIndex) { (void)nBitrateIndex; return djGetEncodingWmaBitratesCount(nInputDevice, nFormatIndex); }
int16_t djGetEncodingWmaVBRQualitiesCount(int16_t nInputDevice, int16_t nFormatIndex) { return djGetEncodingWmaBitratesCount(nInputDevice, nFormatIndex); }
int djGetEncodingWmaVBRQuality(int16_t nInputDevice, int16_t nFormatIndex, int16_t nIndex) { (void)nIndex; return djGetEncodingWmaBitratesCount(nInputDevice, nFormatIndex); }

static int wma_list(int nMode, int nFrequency, int16_t nChannels, int nIndex)
{
    if (nMode == WMA_CBR) return rates_get(g_wma_cbr, COUNT(g_wma_cbr), nFrequency, nChannels, nIndex);
    if (nMode == WMA_VBR) return rates_get(g_wma_vbr, COUNT(g_wma_vbr), nFrequency, nChannels, nIndex);
    if (nMode == WMA_PRO_CBR) return rates_get(g_wma_pro, COUNT(g_wma_pro), nFrequency, nChannels, nIndex);
    return ERR_VALUE_OUT_OF_RANGE;   /* the profile modes have no list of their own */
}

int16_t djGetEncodingWmaBitratesCountEx(int nFrequency, int16_t nChannels) { return (int16_t)wma_list(WMA_CBR, nFrequency, nChannels, -1); }
int djGetEncodingWmaBitrateEx(int nFrequency, int16_t nChannels, int16_t nIndex) { return nIndex < 0 ? ERR_INDEX_ARGUMENT : wma_list(WMA_CBR, nFrequency, nChannels, nIndex); }
int16_t djGetEncodingWmaVBRQualitiesCountEx(int nFrequency, int16_t nChannels) { return (int16_t)wma_list(WMA_VBR, nFrequency, nChannels, -1); }
int djGetEncodingWmaVBRQualityEx(int nFrequency, int16_t nChannels, int16_t nIndex) { return nIndex < 0 ? ERR_INDEX_ARGUMENT : wma_list(WMA_VBR, nFrequency, nChannels, nIndex); }
int16_t djGetEncodingWmaCBRCount(int nFrequency, int16_t nChannels, int16_t nMode) { return nMode == WMA_VBR ? ERR_VALUE_OUT_OF_RANGE : (int16_t)wma_list(nMode, nFrequency, nChannels, -1); }
int djGetEncodingWmaCBR(int nFrequency, int16_t nChannels, int16_t nMode, int16_t nIndex)
{
    return nMode == WMA_VBR ? ERR_VALUE_OUT_OF_RANGE : nIndex < 0 ? ERR_INDEX_ARGUMENT : wma_list(nMode, nFrequency, nChannels, nIndex);
}

/* The profiles: each CBR bitrate, then each VBR quality, of each frequency and channels; the Pro
   profiles: each Pro CBR bitrate, in 24 bits above 48 kHz or with more than 2 channels, else in 16. */
int16_t djGetEncodingWmaProfileCount(void) { return (int16_t)(table_size(g_wma_cbr, COUNT(g_wma_cbr)) + table_size(g_wma_vbr, COUNT(g_wma_vbr))); }
int16_t djGetEncodingWmaProfileProCount(void) { return (int16_t)table_size(g_wma_pro, COUNT(g_wma_pro)); }

static void profile_desc(const char *kind, int value, const rates_t *row, int bits, wchar16 *pBuffer, int nLength)
{
    char s[160];
    int n = snprintf(s, sizeof s, "WMA %s %d %s, %d Hz, %s", kind, value, strcmp(kind, "VBR quality") ? "kbps" : "%",
                     row->frequency, row->channels == 1 ? "mono" : row->channels == 2 ? "stereo" : "5.1");
    if (bits) snprintf(s + n, sizeof s - n, ", %d bits", bits);
    utf8_to_w(s, pBuffer, nLength);
}

int16_t djGetEncodingWmaProfileInfoDotNet(int16_t nIndex, int *nFrequency, int16_t *nChannels, int *nInfo, int16_t *nEncodeMode,
                                          wchar16 *pBuffer, int nLength)
{
    const rates_t *row;
    int value, ncbr = table_size(g_wma_cbr, COUNT(g_wma_cbr)), vbr = nIndex >= ncbr;
    int r = vbr ? table_entry(g_wma_vbr, COUNT(g_wma_vbr), nIndex - ncbr, &row, &value) : table_entry(g_wma_cbr, COUNT(g_wma_cbr), nIndex, &row, &value);
    if (r) return (int16_t)r;
    *nFrequency = row->frequency; *nChannels = (int16_t)row->channels; *nInfo = value; *nEncodeMode = vbr ? WMA_VBR : WMA_CBR;
    profile_desc(vbr ? "VBR quality" : "CBR", value, row, 0, pBuffer, nLength);
    return ERR_NOERROR;
}

int16_t djGetEncodingWmaProfileProInfoDotNet(int16_t nIndex, int *nFrequency, int16_t *nChannels, int16_t *nBitsPerSample, int *nInfo,
                                             int16_t *nEncodeMode, wchar16 *pBuffer, int nLength)
{
    const rates_t *row;
    int value, r = table_entry(g_wma_pro, COUNT(g_wma_pro), nIndex, &row, &value);
    if (r) return (int16_t)r;
    int bits = row->frequency > 48000 || row->channels > 2 ? 24 : 16;
    *nFrequency = row->frequency; *nChannels = (int16_t)row->channels; *nBitsPerSample = (int16_t)bits;
    *nInfo = value; *nEncodeMode = WMA_PRO_CBR;
    profile_desc("Pro CBR", value, row, bits, pBuffer, nLength);
    return ERR_NOERROR;
}
