/*
 * Stand-in for the engine's tags reader (TagsReaderMan): not the real engine. An analysis reads
 * the tags stored in the file itself: the ID3v1 tag and the ID3v2 (2.3, 2.4) frames of an MP3
 * file, and the LIST/INFO chunk of a WAV file. Other containers (APE, Lyrics3, MP4, FLAC, OGG,
 * WMA, BEXT/CART/DISP chunks) answer no tags. A picture, object or private frame is written to a
 * file or a caller's buffer as it is stored: no graphic conversion. A picture frame's bitmap is its
 * bytes decoded by libgdiplus (gdip.c), drawn at the size asked for (its own size where that is 0).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "engine.h"

/* enumTagAvailable (bit mask) */
#define TAG_ID3V1          1
#define TAG_ID3V2          2
#define TAG_WAV_LIST_INFO  256

/* enumErrorCodes */
#define ERR_TAGS_NOT_ANALYZED    -230
#define ERR_TAG_FRAME_NOT_FOUND  -231

/* enumTagFields */
#define FIELD_TITLE    0
#define FIELD_ARTIST   1
#define FIELD_ALBUM    2200
#define FIELD_YEAR     2201
#define FIELD_COMMENT  2202
#define FIELD_GENRE    2203
#define FIELD_TRACK    2204

/* enumId3v2FrameInfo; -1 asks for the frame's own text */
#define INFO_TEXT         -1
#define INFO_DESCRIPTION   0
#define INFO_LANGUAGE      1
#define INFO_MIME_TYPE     2
#define INFO_FILENAME      3

typedef struct { char id[5]; unsigned char *data; uint32_t size; } frame_t;

/* The result of the last analysis */
static pthread_mutex_t t_lock = PTHREAD_MUTEX_INITIALIZER;
static int      t_analyzed, t_mask;
static unsigned char t_v1[128];
static frame_t *t_frames;       /* ID3v2 frames, or the LIST/INFO items (text NUL-ended) */
static int      t_count;

static void add_frame(const char *id, int idlen, const unsigned char *data, uint32_t size)
{
    t_frames = realloc(t_frames, (t_count + 1) * sizeof *t_frames);
    frame_t *f = &t_frames[t_count++];
    memcpy(f->id, id, idlen); f->id[idlen] = 0;
    f->data = malloc(size + 1); memcpy(f->data, data, size); f->data[size] = 0;
    f->size = size;
}

static uint32_t be32(const unsigned char *b) { return (uint32_t)b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]; }
static uint32_t syncsafe(const unsigned char *b) { return (b[0] & 0x7f) << 21 | (b[1] & 0x7f) << 14 | (b[2] & 0x7f) << 7 | (b[3] & 0x7f); }

static void read_id3v2(FILE *f)
{
    unsigned char h[10];
    if (fseek(f, 0, SEEK_SET) || fread(h, 1, 10, f) != 10 || memcmp(h, "ID3", 3) || h[3] < 3 || h[3] > 4) return;
    uint32_t size = syncsafe(h + 6), pos = 0;
    unsigned char *tag = malloc(size);
    size = (uint32_t)fread(tag, 1, size, f);
    if (h[5] & 0x40 && size >= 4) pos = h[3] == 4 ? syncsafe(tag) : be32(tag) + 4;   /* extended header */
    while (pos + 10 <= size && tag[pos])
    {
        uint32_t len = h[3] == 4 ? syncsafe(tag + pos + 4) : be32(tag + pos + 4);
        if (len > size - pos - 10) break;
        add_frame((const char *)tag + pos, 4, tag + pos + 10, len);
        pos += 10 + len;
    }
    free(tag);
    if (t_count) t_mask |= TAG_ID3V2;
}

static void read_list_info(const char *path)
{
    uint32_t size, pos = 4;
    unsigned char *list = riff_find_chunk(path, "LIST", &size);
    if (list && size >= 4 && !memcmp(list, "INFO", 4))
        while (pos + 8 <= size)
        {
            uint32_t len = list[pos + 4] | list[pos + 5] << 8 | list[pos + 6] << 16 | (uint32_t)list[pos + 7] << 24;
            if (len > size - pos - 8) break;
            add_frame((const char *)list + pos, 4, list + pos + 8, len);
            pos += 8 + len + (len & 1);
        }
    free(list);
    if (t_count) t_mask |= TAG_WAV_LIST_INFO;
}

static int analyze(const char *path)
{
    unsigned char h[12];
    FILE *f = fopen(path, "rb");
    pthread_mutex_lock(&t_lock);
    for (int i = 0; i < t_count; i++) free(t_frames[i].data);
    t_count = t_mask = 0;
    t_analyzed = f != NULL;
    if (!f) { pthread_mutex_unlock(&t_lock); return ERR_CANNOT_LOAD_FILE; }
    if (fread(h, 1, 12, f) == 12 && !memcmp(h, "RIFF", 4) && !memcmp(h + 8, "WAVE", 4))
        read_list_info(path);
    else
    {
        read_id3v2(f);
        if (fseek(f, -128, SEEK_END) == 0 && fread(t_v1, 1, 128, f) == 128 && !memcmp(t_v1, "TAG", 3)) t_mask |= TAG_ID3V1;
    }
    int r = t_mask;
    pthread_mutex_unlock(&t_lock);
    fclose(f);
    return r;
}

int djTagsAnalyzeFile(const wchar16 *strPathname)
{
    char *path = w_to_utf8(strPathname);
    int r = analyze(path);
    free(path);
    return r;
}

int djTagsAnalyzePlayer(int16_t nPlayer)
{
    char path[4096];
    pthread_mutex_lock(&g_lock);
    int r = !valid_player(nPlayer) ? ERR_INDEX_ARGUMENT : !g_players[nPlayer].loaded ? ERR_NO_SOUND_LOADED : ERR_NOERROR;
    if (r == ERR_NOERROR) snprintf(path, sizeof path, "%s", g_players[nPlayer].path);
    pthread_mutex_unlock(&g_lock);
    return r ? r : analyze(path);
}

/* ---- text: an ID3v2 encoding byte (0 Latin-1, 1 UTF-16 with BOM, 2 UTF-16BE, 3 UTF-8), or -1
   for the NUL-ended Latin-1 text of a WAV item ---- */

typedef struct { const unsigned char *p; uint32_t len; int enc; } text_t;

/* The text at *p (up to its terminator when term is set), moving *p past it. */
static text_t take_text(const unsigned char **p, const unsigned char *end, int enc, int term)
{
    text_t t = { *p, 0, enc };
    int wide = enc == 1 || enc == 2;
    while (*p + wide < end && (!term || (*p)[0] || (wide && (*p)[1]))) *p += 1 + wide;
    t.len = (uint32_t)(*p - t.p);
    if (term && *p < end) *p += 1 + wide;
    if (!term) *p = end;
    return t;
}

static int text_to_w(text_t t, wchar16 *buf, int len)
{
    int o = 0, be = t.enc == 2;
    const unsigned char *p = t.p, *end = t.p + t.len;
    if (t.enc == 3 || t.enc < 0)
    {
        char *s = malloc(t.len + 1);
        memcpy(s, p, t.len); s[t.len] = 0;
        if (t.enc < 0) { for (uint32_t i = 0; i < t.len && o < len - 1 && s[i]; i++) buf[o++] = (unsigned char)s[i]; buf[o] = 0; }
        else utf8_to_w(s, buf, len);
        free(s);
        return ERR_NOERROR;
    }
    if (t.enc == 1 && t.len >= 2) { be = p[0] == 0xFE; p += 2; }
    for (; p < end && o < len - 1; p += t.enc ? 2 : 1)
        buf[o++] = !t.enc ? *p : p + 1 < end ? (be ? p[0] << 8 | p[1] : p[1] << 8 | p[0]) : 0;
    if (len > 0) buf[o] = 0;
    return ERR_NOERROR;
}

/* The parts of a frame, by its layout */
typedef struct { text_t text, desc, lang, mime, filename; const unsigned char *data; uint32_t size; int number1, number2; } parts_t;

static void frame_parts(const frame_t *f, int wav, parts_t *o)
{
    const unsigned char *p = f->data, *end = f->data + f->size;
    int enc = f->size ? p[0] : 0;
    memset(o, 0, sizeof *o);
    if (wav) { o->text = take_text(&p, end, -1, 1); return; }
    const char *id = f->id;
    if (!strcmp(id, "TXXX") || !strcmp(id, "WXXX"))
    {
        p++;
        o->desc = take_text(&p, end, enc, 1);
        o->text = take_text(&p, end, id[0] == 'W' ? 0 : enc, 0);
    }
    else if (id[0] == 'T') { p++; o->text = take_text(&p, end, enc, 0); }
    else if (id[0] == 'W') o->text = take_text(&p, end, 0, 0);
    else if (!strcmp(id, "COMM") || !strcmp(id, "USLT") || !strcmp(id, "USER"))
    {
        p++;
        o->lang.p = p; o->lang.len = end - p < 3 ? 0 : 3; p += o->lang.len;
        if (strcmp(id, "USER")) o->desc = take_text(&p, end, enc, 1);
        o->text = take_text(&p, end, enc, 0);
    }
    else if (!strcmp(id, "APIC") || !strcmp(id, "GEOB"))
    {
        p++;
        o->mime = take_text(&p, end, 0, 1);
        if (id[0] == 'A' && p < end) o->number1 = *p++;
        else o->filename = take_text(&p, end, enc, 1);
        o->desc = take_text(&p, end, enc, 1);
        o->data = p; o->size = (uint32_t)(end - p);
    }
    else if (!strcmp(id, "PRIV") || !strcmp(id, "POPM"))
    {
        o->text = take_text(&p, end, 0, 1);
        o->data = p; o->size = (uint32_t)(end - p);
        if (id[1] == 'O' && p < end) { o->number1 = *p++; for (; p < end; p++) o->number2 = o->number2 << 8 | *p; }
    }
    else if (!strcmp(id, "PCNT")) for (; p < end; p++) o->number1 = o->number1 << 8 | *p;
    else if (!strcmp(id, "MCDI")) { o->data = p; o->size = f->size; }
}

/* The nIndex-th frame with this id in the analysed tag of nFormat (one bit of enumTagAvailable) */
static const frame_t *find_frame(int nFormat, const char *id, int nIndex, int *err)
{
    *err = !t_analyzed ? ERR_TAGS_NOT_ANALYZED : ERR_TAG_FRAME_NOT_FOUND;
    if (!(t_mask & nFormat & (TAG_ID3V2 | TAG_WAV_LIST_INFO))) return NULL;
    for (int i = 0; i < t_count; i++)
        if (!strcmp(t_frames[i].id, id) && nIndex-- == 0) { *err = ERR_NOERROR; return &t_frames[i]; }
    return NULL;
}

int16_t djTagsFramesCountGet(int16_t nFormat, const wchar16 *strFrameId)
{
    char *id = w_to_utf8(strFrameId);
    int n = 0;
    pthread_mutex_lock(&t_lock);
    if (t_mask & nFormat & (TAG_ID3V2 | TAG_WAV_LIST_INFO))
        for (int i = 0; i < t_count; i++)
        {
            int j = 0;
            while (!*id && j < i && strcmp(t_frames[j].id, t_frames[i].id)) j++;
            n += *id ? !strcmp(t_frames[i].id, id) : j == i;
        }
    pthread_mutex_unlock(&t_lock);
    free(id);
    return (int16_t)n;
}

int djTagsFrameIdGetDotNet(int16_t nFormat, int nFrameIndex, wchar16 *pBuffer, int nBufferLength)
{
    int r = !t_analyzed ? ERR_TAGS_NOT_ANALYZED : ERR_TAG_FRAME_NOT_FOUND;
    pthread_mutex_lock(&t_lock);
    if (t_mask & nFormat & (TAG_ID3V2 | TAG_WAV_LIST_INFO))
        for (int i = 0, n = 0; i < t_count && r; i++)
        {
            int j = 0;
            while (j < i && strcmp(t_frames[j].id, t_frames[i].id)) j++;
            if (j == i && n++ == nFrameIndex) { utf8_to_w(t_frames[i].id, pBuffer, nBufferLength); r = ERR_NOERROR; }
        }
    pthread_mutex_unlock(&t_lock);
    return r;
}

int djTagsFrameTextGetDotNet(int16_t nFormat, const wchar16 *strFrameId, int nIndex, int16_t nInfo, wchar16 *pBuffer, int nBufferLength)
{
    char *id = w_to_utf8(strFrameId);
    parts_t parts;
    int r;
    pthread_mutex_lock(&t_lock);
    const frame_t *f = find_frame(nFormat, id, nIndex, &r);
    if (f)
    {
        frame_parts(f, nFormat == TAG_WAV_LIST_INFO, &parts);
        text_t t = nInfo == INFO_TEXT ? parts.text : nInfo == INFO_DESCRIPTION ? parts.desc : nInfo == INFO_LANGUAGE ? parts.lang
                 : nInfo == INFO_MIME_TYPE ? parts.mime : nInfo == INFO_FILENAME ? parts.filename : (text_t){ NULL, 0, 0 };
        r = t.p ? text_to_w(t, pBuffer, nBufferLength) : ERR_TAG_FRAME_NOT_FOUND;
    }
    pthread_mutex_unlock(&t_lock);
    free(id);
    return r;
}

/* A field of a tag format: the ID3v1 tag, or for ALL (nFormat 0) the first of ID3v2, LIST/INFO
   and ID3v1 that has it. */
static const char *g_field_ids[][2] = {
    { "TIT2", "INAM" }, { "TPE1", "IART" }, { "TALB", "IPRD" }, { "TYER", "ICRD" }, { "COMM", "ICMT" }, { "TCON", "IGNR" }, { "TRCK", "ITRK" } };

int djTagsFieldGetDotNet(int16_t nFormat, int16_t nField, wchar16 *pBuffer, int nBufferLength)
{
    int k = nField >= FIELD_ALBUM && nField <= FIELD_TRACK ? nField - FIELD_ALBUM + 2 : nField == FIELD_ARTIST || nField == FIELD_TITLE ? nField : -1;
    if (!t_analyzed) return ERR_TAGS_NOT_ANALYZED;
    if (nFormat != 0 && nFormat != TAG_ID3V1) return ERR_TAG_FRAME_NOT_FOUND;
    if (k < 0) return ERR_VALUE_OUT_OF_RANGE;
    int r = ERR_TAG_FRAME_NOT_FOUND;
    if (nFormat == 0)
        for (int i = 0; i < 2 && r; i++)
        {
            wchar16 wid[5];
            utf8_to_w(g_field_ids[k][i], wid, 5);
            if (k == 3 && i == 0 && djTagsFramesCountGet(TAG_ID3V2, wid) == 0) utf8_to_w("TDRC", wid, 5);
            r = djTagsFrameTextGetDotNet(i ? TAG_WAV_LIST_INFO : TAG_ID3V2, wid, 0, INFO_TEXT, pBuffer, nBufferLength);
        }
    if (r && (nFormat == 0 || nFormat == TAG_ID3V1))
    {
        static const int at[][2] = { { 3, 30 }, { 33, 30 }, { 63, 30 }, { 93, 4 }, { 97, 30 } };
        char s[32];
        pthread_mutex_lock(&t_lock);
        if (t_mask & TAG_ID3V1)
        {
            int v11 = t_v1[125] == 0 && t_v1[126] != 0;
            if (k < 5) { memcpy(s, t_v1 + at[k][0], at[k][1]); s[at[k][1] - (k == 4 && v11 ? 2 : 0)] = 0; }
            else snprintf(s, sizeof s, "%d", k == 5 ? t_v1[127] : v11 ? t_v1[126] : 0);
            for (int e = (int)strlen(s) - 1; e >= 0 && s[e] == ' '; e--) s[e] = 0;
            text_to_w((text_t){ (const unsigned char *)s, (uint32_t)strlen(s), 0 }, pBuffer, nBufferLength);
            r = k == 6 && !v11 ? ERR_TAG_FRAME_NOT_FOUND : ERR_NOERROR;
        }
        pthread_mutex_unlock(&t_lock);
    }
    return r;
}

/* A frame's number: the picture type or the popularimeter's rating (nValue1) and counter
   (nValue2), the play counter (nValue1) */
int16_t djTagsFrameNumberGet(int16_t nFormat, const wchar16 *strFrameId, int nIndex, int16_t nInfo, int *nValue1, int *nValue2)
{
    char *id = w_to_utf8(strFrameId);
    parts_t parts;
    int r;
    (void)nInfo;
    pthread_mutex_lock(&t_lock);
    const frame_t *f = find_frame(nFormat, id, nIndex, &r);
    if (f && (!strcmp(id, "APIC") || !strcmp(id, "POPM") || !strcmp(id, "PCNT")))
    {
        frame_parts(f, 0, &parts);
        *nValue1 = parts.number1; *nValue2 = parts.number2;
    }
    else if (f) r = ERR_TAG_FRAME_NOT_FOUND;
    pthread_mutex_unlock(&t_lock);
    free(id);
    return (int16_t)r;
}

/* The binary data of a frame (a picture, an object, private data, a CD identifier) */
static int frame_data(int16_t nFormat, const wchar16 *strFrameId, int nIndex, parts_t *parts)
{
    char *id = w_to_utf8(strFrameId);
    int r;
    const frame_t *f = find_frame(nFormat, id, nIndex, &r);
    if (f) frame_parts(f, 0, parts);
    if (f && !parts->data) r = ERR_TAG_FRAME_NOT_FOUND;
    free(id);
    return r;
}

int16_t djTagsFrameDataSizeGet(int16_t nFormat, const wchar16 *strFrameId, int nIndex, int *nSize)
{
    parts_t parts;
    pthread_mutex_lock(&t_lock);
    int r = frame_data(nFormat, strFrameId, nIndex, &parts);
    if (!r) *nSize = (int)parts.size;
    pthread_mutex_unlock(&t_lock);
    return (int16_t)r;
}

int16_t djTagsFrameDataGet(int16_t nFormat, const wchar16 *strFrameId, int nIndex, unsigned char *pBuffer, int *nBufferLength)
{
    parts_t parts;
    pthread_mutex_lock(&t_lock);
    int r = frame_data(nFormat, strFrameId, nIndex, &parts);
    if (!r && (!pBuffer || *nBufferLength < (int)parts.size)) r = ERR_VALUE_OUT_OF_RANGE;
    if (!r) { memcpy(pBuffer, parts.data, parts.size); *nBufferLength = (int)parts.size; }
    pthread_mutex_unlock(&t_lock);
    return (int16_t)r;
}

int16_t djTagsFrameDataFileGet(int16_t nFormat, const wchar16 *strFrameId, int nIndex, const wchar16 *strPathname, int16_t nGraphicFormat, int nFormatParameter)
{
    parts_t parts;
    (void)nGraphicFormat; (void)nFormatParameter;
    pthread_mutex_lock(&t_lock);
    int r = frame_data(nFormat, strFrameId, nIndex, &parts);
    if (!r)
    {
        char *path = w_to_utf8(strPathname);
        FILE *out = fopen(path, "wb");
        free(path);
        if (!out || fwrite(parts.data, 1, parts.size, out) != parts.size) r = ERR_CANNOT_LOAD_FILE;
        if (out) fclose(out);
    }
    pthread_mutex_unlock(&t_lock);
    return (int16_t)r;
}

int16_t djTagsFrameBitmapGet(int16_t nFormat, const wchar16 *strFrameId, int nIndex, intptr_t *hBitmap, int *nOriginalWidth,
                             int *nOriginalHeight, int nResizeWidth, int nResizeHeight)
{
    parts_t parts;
    char tmp[4096];
    pthread_mutex_lock(&t_lock);
    int r = frame_data(nFormat, strFrameId, nIndex, &parts);
    if (!r && temp_write(tmp, sizeof tmp, "picture", parts.data, (long)parts.size)) r = ERR_CANNOT_LOAD_FILE;
    pthread_mutex_unlock(&t_lock);
    if (r) return (int16_t)r;

    const gdip_t *g = gdip_api();
    void *image = NULL, *bitmap = NULL, *graphics = NULL;
    wchar16 name[4096];
    utf8_to_w(tmp, name, 4096);
    if (g && g->LoadImageFromFile(name, &image) == 0)
    {
        uint32_t w = 0, h = 0;
        g->GetImageWidth(image, &w); g->GetImageHeight(image, &h);
        *nOriginalWidth = (int)w; *nOriginalHeight = (int)h;
        if (nResizeWidth <= 0) nResizeWidth = (int)w;
        if (nResizeHeight <= 0) nResizeHeight = (int)h;
        if (g->CreateBitmapFromScan0(nResizeWidth, nResizeHeight, 0, GDIP_PIXEL_FORMAT_24BPP_RGB, NULL, &bitmap) == 0 &&
            g->GetImageGraphicsContext(bitmap, &graphics) == 0)
        {
            g->DrawImageRectI(graphics, image, 0, 0, nResizeWidth, nResizeHeight);
            g->DeleteGraphics(graphics);
        }
        g->DisposeImage(image);
    }
    unlink(tmp);
    *hBitmap = (intptr_t)bitmap;
    return bitmap ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
}
