/*
 * Part of the stand-in for the native audio engine (see engine.h): ZIP archives, for real, in
 * stored entries (no compression). An archive is read whole at Open and kept in memory with the
 * changes made to it; Save writes it back. A password protects entries with the traditional
 * PKWARE encryption. Each library object (keyed by its first player) works on one archive, and
 * its progress callback gets the percentage of the entries saved. A sound is loaded from an
 * entry by extracting it to the temporary folder and loading that file.
 */
#include "engine.h"
#include <dirent.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* enumErrorCodes */
#define ERR_ZIP_ENTRY_NOT_FOUND   -235
#define ERR_ZIP_INVALID_PASSWORD  -236
#define ERR_ZIP_INVALID_ARCHIVE   -238
/* enumZipEncryptionTypes */
#define ZIP_ENCRYPTION_STANDARD   1

typedef struct
{
    char           name[1024];
    unsigned char *raw;          /* the entry's bytes as the file holds them (encrypted or not) */
    uint32_t       raw_size, size, crc;
    int            method;       /* 0 stored; others can be listed but not extracted */
    int            encrypted;
    unsigned char  check;        /* the last byte of an encrypted entry's header, for the password */
} entry_t;

typedef struct
{
    int16_t  owner;              /* -1: the slot is free */
    char     path[4096];
    char     password[256];
    int      encryption;
    entry_t *entries;
    int      count;
} archive_t;

typedef void (*zip_perc_cb_t)(int16_t nPercentage);

#define MAX_ARCHIVES 16
static archive_t g_archives[MAX_ARCHIVES];
static struct { int16_t owner; zip_perc_cb_t fn; } g_perc[MAX_ARCHIVES];

int16_t djLoadSound(int16_t nPlayer, const wchar16 *strPathname);

/* ---- the format: little-endian fields, CRC-32 and the traditional encryption ---- */

static uint32_t get32(const unsigned char *b) { return b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24; }
static uint16_t get16(const unsigned char *b) { return b[0] | b[1] << 8; }
static void put32(FILE *f, uint32_t v) { fputc(v, f); fputc(v >> 8, f); fputc(v >> 16, f); fputc(v >> 24, f); }
static void put16(FILE *f, uint16_t v) { fputc(v, f); fputc(v >> 8, f); }

static uint32_t crc_byte(uint32_t crc, unsigned char b)
{
    crc ^= b;
    for (int k = 0; k < 8; k++) crc = crc & 1 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
    return crc;
}

static uint32_t crc32_of(const unsigned char *data, uint32_t len)
{
    uint32_t crc = 0xFFFFFFFFu;
    for (uint32_t i = 0; i < len; i++) crc = crc_byte(crc, data[i]);
    return ~crc;
}

typedef struct { uint32_t k0, k1, k2; } keys_t;

static void keys_update(keys_t *k, unsigned char c)
{
    k->k0 = crc_byte(k->k0, c);
    k->k1 = (k->k1 + (k->k0 & 0xFF)) * 134775813u + 1;
    k->k2 = crc_byte(k->k2, k->k1 >> 24);
}

static keys_t keys_init(const char *password)
{
    keys_t k = { 0x12345678u, 0x23456789u, 0x34567890u };
    for (; *password; password++) keys_update(&k, (unsigned char)*password);
    return k;
}

static unsigned char keys_byte(const keys_t *k)
{
    uint16_t t = (k->k2 | 2) & 0xFFFF;
    return (unsigned char)((t * (t ^ 1)) >> 8);
}

/* ---- archives ---- */

static archive_t *find_archive(int16_t owner)
{
    for (int i = 0; i < MAX_ARCHIVES; i++)
        if (g_archives[i].path[0] && g_archives[i].owner == owner) return &g_archives[i];
    return NULL;
}

static void free_archive(archive_t *a)
{
    for (int i = 0; i < a->count; i++) free(a->entries[i].raw);
    free(a->entries);
    memset(a, 0, sizeof *a);
}

static entry_t *find_entry(archive_t *a, const char *name)
{
    for (int i = 0; i < a->count; i++)
        if (!strcmp(a->entries[i].name, name)) return &a->entries[i];
    return NULL;
}

/* Reads the archive at path into a (its entries only). */
static int16_t read_archive(const char *path, archive_t *a)
{
    FILE *f = fopen(path, "rb");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    fseek(f, 0, SEEK_END);
    long len = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *d = malloc(len + 1);
    len = (long)fread(d, 1, len, f);
    fclose(f);
    long e = len - 22;
    while (e >= 0 && get32(d + e) != 0x06054b50) e--;
    if (e < 0) { free(d); return ERR_ZIP_INVALID_ARCHIVE; }
    int count = get16(d + e + 10);
    long c = get32(d + e + 16);
    a->entries = calloc(count + 1, sizeof(entry_t));
    for (a->count = 0; a->count < count; a->count++)
    {
        if (c + 46 > len || get32(d + c) != 0x02014b50) { free(d); return ERR_ZIP_INVALID_ARCHIVE; }
        entry_t *en = &a->entries[a->count];
        int nlen = get16(d + c + 28);
        long local = get32(d + c + 42);
        en->encrypted = get16(d + c + 8) & 1;
        en->check = get16(d + c + 8) & 8 ? d[c + 13] : d[c + 19];   /* the time's or the CRC's high byte */
        en->method = get16(d + c + 10);
        en->crc = get32(d + c + 16);
        en->raw_size = get32(d + c + 20);
        en->size = get32(d + c + 24);
        snprintf(en->name, sizeof en->name, "%.*s", nlen, (const char *)d + c + 46);
        long data = local + 30 + get16(d + local + 26) + get16(d + local + 28);
        if (data + (long)en->raw_size > len) { free(d); return ERR_ZIP_INVALID_ARCHIVE; }
        en->raw = malloc(en->raw_size + 1);
        memcpy(en->raw, d + data, en->raw_size);
        c += 46 + nlen + get16(d + c + 30) + get16(d + c + 32);
    }
    free(d);
    return ERR_NOERROR;
}

/* The entry's content (malloc'd) in *out, decrypted with the password where it is encrypted. */
static int16_t entry_content(const entry_t *en, const char *password, unsigned char **out)
{
    if (en->method != 0) return ERR_ZIP_INVALID_ARCHIVE;
    if (!en->encrypted)
    {
        *out = malloc(en->size + 1);
        memcpy(*out, en->raw, en->size);
        return ERR_NOERROR;
    }
    if (en->raw_size < 12 || !*password) return ERR_ZIP_INVALID_PASSWORD;
    keys_t k = keys_init(password);
    unsigned char *plain = malloc(en->raw_size);
    for (uint32_t i = 0; i < en->raw_size; i++)
    {
        plain[i] = en->raw[i] ^ keys_byte(&k);
        keys_update(&k, plain[i]);
    }
    if (plain[11] != en->check || crc32_of(plain + 12, en->raw_size - 12) != en->crc)
    {
        free(plain);
        return ERR_ZIP_INVALID_PASSWORD;
    }
    memmove(plain, plain + 12, en->raw_size - 12);
    *out = plain;
    return ERR_NOERROR;
}

/* Adds (or replaces) the entry name with the data, encrypted when the archive has a password. */
static void add_entry(archive_t *a, const char *name, const unsigned char *data, uint32_t len)
{
    entry_t *en = find_entry(a, name);
    if (en) free(en->raw);
    else
    {
        a->entries = realloc(a->entries, (a->count + 1) * sizeof(entry_t));
        en = &a->entries[a->count++];
        memset(en, 0, sizeof *en);
        snprintf(en->name, sizeof en->name, "%s", name);
    }
    en->size = len;
    en->crc = crc32_of(data, len);
    en->method = 0;
    en->check = (unsigned char)(en->crc >> 24);
    en->encrypted = a->encryption == ZIP_ENCRYPTION_STANDARD && a->password[0] && name[strlen(name) - 1] != '/';
    en->raw_size = len + (en->encrypted ? 12 : 0);
    en->raw = malloc(en->raw_size + 1);
    if (!en->encrypted) { memcpy(en->raw, data, len); return; }
    keys_t k = keys_init(a->password);
    for (uint32_t i = 0; i < en->raw_size; i++)
    {
        unsigned char p = i < 11 ? (unsigned char)rand() : i == 11 ? (unsigned char)(en->crc >> 24) : data[i - 12];
        en->raw[i] = p ^ keys_byte(&k);
        keys_update(&k, p);
    }
}

/* Adds a file, or a folder with its files (and subfolders when recursing), under name. */
static int16_t add_path(archive_t *a, const char *path, const char *name, int recurse, int top)
{
    struct stat st;
    if (stat(path, &st) != 0) return ERR_CANNOT_LOAD_FILE;
    if (S_ISDIR(st.st_mode))
    {
        if (!top && !recurse) return ERR_NOERROR;
        char dir[1100];
        snprintf(dir, sizeof dir, "%s/", name);
        add_entry(a, dir, (const unsigned char *)"", 0);
        DIR *dp = opendir(path);
        struct dirent *de;
        while (dp && (de = readdir(dp)))
        {
            if (de->d_name[0] == '.' && (!de->d_name[1] || (de->d_name[1] == '.' && !de->d_name[2]))) continue;
            char sub[4096], subname[2048];
            snprintf(sub, sizeof sub, "%s/%s", path, de->d_name);
            snprintf(subname, sizeof subname, "%s/%s", name, de->d_name);
            add_path(a, sub, subname, recurse, 0);
        }
        if (dp) closedir(dp);
        return ERR_NOERROR;
    }
    FILE *f = fopen(path, "rb");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    unsigned char *data = malloc(st.st_size + 1);
    size_t n = fread(data, 1, st.st_size, f);
    fclose(f);
    add_entry(a, name, data, (uint32_t)n);
    free(data);
    return ERR_NOERROR;
}

/* ---- the calls ---- */

int16_t djCallbackForZipOperationPercSet(int16_t nPlayer, zip_perc_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    int i = 0;
    while (i < MAX_ARCHIVES - 1 && g_perc[i].fn && g_perc[i].owner != nPlayer) i++;
    g_perc[i].owner = nPlayer;
    g_perc[i].fn = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

void zip_players_removed(int16_t nFirst)
{
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_ARCHIVES; i++)
        if (g_perc[i].owner == nFirst) g_perc[i].fn = NULL;
    pthread_mutex_unlock(&g_lock);
}

typedef struct { int16_t owner, perc; } perc_event_t;

static void run_perc(void *arg)
{
    perc_event_t *e = arg;
    zip_perc_cb_t fn = NULL;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_ARCHIVES; i++)
        if (g_perc[i].fn && g_perc[i].owner == e->owner) fn = g_perc[i].fn;
    pthread_mutex_unlock(&g_lock);
    if (fn) fn(e->perc);
    free(e);
}

int16_t djZipCreate(int16_t nOwner, const wchar16 *strPath, int16_t nEncryptionType, const wchar16 *strPassword, int bReplaceExisting)
{
    char *path = w_to_utf8(strPath), *password = w_to_utf8(strPassword);
    int16_t r = ERR_NOERROR;
    if (!*path || (!bReplaceExisting && access(path, F_OK) == 0)) r = ERR_CANNOT_LOAD_FILE;
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    if (a) free_archive(a);
    for (int i = 0; i < MAX_ARCHIVES && !a && r == ERR_NOERROR; i++)
        if (!g_archives[i].path[0]) a = &g_archives[i];
    if (r == ERR_NOERROR && a)
    {
        a->owner = nOwner;
        snprintf(a->path, sizeof a->path, "%s", path);
        snprintf(a->password, sizeof a->password, "%s", password);
        a->encryption = nEncryptionType;
    }
    pthread_mutex_unlock(&g_lock);
    free(path); free(password);
    return r;
}

int16_t djZipOpen(int16_t nOwner, const wchar16 *strPath, const wchar16 *strPassword)
{
    char *path = w_to_utf8(strPath), *password = w_to_utf8(strPassword);
    archive_t tmp;
    memset(&tmp, 0, sizeof tmp);
    int16_t r = read_archive(path, &tmp);
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    if (a) free_archive(a);
    for (int i = 0; i < MAX_ARCHIVES && !a && r == ERR_NOERROR; i++)
        if (!g_archives[i].path[0]) a = &g_archives[i];
    if (r == ERR_NOERROR && a)
    {
        *a = tmp;
        a->owner = nOwner;
        snprintf(a->path, sizeof a->path, "%s", path);
        snprintf(a->password, sizeof a->password, "%s", password);
        a->encryption = password[0] ? ZIP_ENCRYPTION_STANDARD : 0;
    }
    else free_archive(&tmp);
    pthread_mutex_unlock(&g_lock);
    free(path); free(password);
    return r;
}

int16_t djZipClose(int16_t nOwner)
{
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    if (a) free_archive(a);
    pthread_mutex_unlock(&g_lock);
    return a ? ERR_NOERROR : ERR_ZIP_INVALID_ARCHIVE;
}

int16_t djZipEntryAdd(int16_t nOwner, const wchar16 *strSourcePath, int bRecurseDirs, int bAddExtraPath)
{
    char *path = w_to_utf8(strSourcePath);
    size_t n = strlen(path);
    while (n > 1 && path[n - 1] == '/') path[--n] = 0;
    const char *base = strrchr(path, '/');
    const char *name = bAddExtraPath ? path + strspn(path, "/") : base ? base + 1 : path;
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    int16_t r = a ? add_path(a, path, name, bRecurseDirs, 1) : ERR_ZIP_INVALID_ARCHIVE;
    pthread_mutex_unlock(&g_lock);
    free(path);
    return r;
}

int16_t djZipEntryAddFromMemory(int16_t nOwner, const wchar16 *strEntryName, const unsigned char *pBuffer, int nBufferLength)
{
    if (!pBuffer || nBufferLength < 0) return ERR_VALUE_OUT_OF_RANGE;
    char *name = w_to_utf8(strEntryName);
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    if (a && *name) add_entry(a, name, pBuffer, nBufferLength);
    pthread_mutex_unlock(&g_lock);
    int16_t r = !a ? ERR_ZIP_INVALID_ARCHIVE : !*name ? ERR_VALUE_OUT_OF_RANGE : ERR_NOERROR;
    free(name);
    return r;
}

int16_t djZipEntriesCountGet(int16_t nOwner, int32_t *nCount)
{
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    if (a) *nCount = a->count;
    pthread_mutex_unlock(&g_lock);
    return a ? ERR_NOERROR : ERR_ZIP_INVALID_ARCHIVE;
}

int16_t djZipEntryNameGetDotNet(int16_t nOwner, int32_t nEntryIndex, int32_t *bIsDirectory, wchar16 *pBuffer, int nSize)
{
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    int16_t r = !a ? ERR_ZIP_INVALID_ARCHIVE : nEntryIndex < 0 || nEntryIndex >= a->count ? ERR_INDEX_ARGUMENT : ERR_NOERROR;
    if (r == ERR_NOERROR)
    {
        const char *name = a->entries[nEntryIndex].name;
        *bIsDirectory = name[0] && name[strlen(name) - 1] == '/';
        utf8_to_w(name, pBuffer, nSize);
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

int16_t djZipEntryUncompressedSizeGet(int16_t nOwner, const wchar16 *strEntryName, int32_t *nSize)
{
    char *name = w_to_utf8(strEntryName);
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    entry_t *en = a ? find_entry(a, name) : NULL;
    if (en) *nSize = (int32_t)en->size;
    pthread_mutex_unlock(&g_lock);
    free(name);
    return !a ? ERR_ZIP_INVALID_ARCHIVE : en ? ERR_NOERROR : ERR_ZIP_ENTRY_NOT_FOUND;
}

int16_t djZipEntryRemove(int16_t nOwner, const wchar16 *strEntryName)
{
    char *name = w_to_utf8(strEntryName);
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    entry_t *en = a ? find_entry(a, name) : NULL;
    if (en)
    {
        free(en->raw);
        memmove(en, en + 1, (a->entries + a->count - en - 1) * sizeof(entry_t));
        a->count--;
    }
    pthread_mutex_unlock(&g_lock);
    free(name);
    return !a ? ERR_ZIP_INVALID_ARCHIVE : en ? ERR_NOERROR : ERR_ZIP_ENTRY_NOT_FOUND;
}

/* The content of an entry of the owner's archive, with the given password or else the archive's. */
static int16_t owner_entry(int16_t nOwner, const wchar16 *strEntryName, const wchar16 *strPassword, unsigned char **out, uint32_t *size, char **name)
{
    char *password = w_to_utf8(strPassword);
    *name = w_to_utf8(strEntryName);
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    entry_t *en = a ? find_entry(a, *name) : NULL;
    int16_t r = !a ? ERR_ZIP_INVALID_ARCHIVE : !en ? ERR_ZIP_ENTRY_NOT_FOUND : entry_content(en, password[0] ? password : a->password, out);
    if (r == ERR_NOERROR) *size = en->size;
    pthread_mutex_unlock(&g_lock);
    free(password);
    return r;
}

/* Writes data to path, making the folders on its way. */
static int16_t write_file(const char *path, const unsigned char *data, uint32_t len)
{
    char dir[4096];
    snprintf(dir, sizeof dir, "%s", path);
    for (char *s = strchr(dir + 1, '/'); s; s = strchr(s + 1, '/'))
    {
        *s = 0;
        mkdir(dir, 0755);
        *s = '/';
    }
    FILE *f = fopen(path, "wb");
    if (!f) return ERR_CANNOT_LOAD_FILE;
    fwrite(data, 1, len, f);
    fclose(f);
    return ERR_NOERROR;
}

int16_t djZipEntryExtractToFile(int16_t nOwner, const wchar16 *strEntryName, const wchar16 *strPassword, const wchar16 *strDestPath, int bAddRelativePathToDest)
{
    unsigned char *data = NULL;
    uint32_t size = 0;
    char *name;
    int16_t r = owner_entry(nOwner, strEntryName, strPassword, &data, &size, &name);
    if (r == ERR_NOERROR && name[strlen(name) - 1] != '/')
    {
        char *dest = w_to_utf8(strDestPath), path[8192];
        const char *base = strrchr(name, '/');
        snprintf(path, sizeof path, "%s/%s", dest, bAddRelativePathToDest || !base ? name : base + 1);
        r = write_file(path, data, size);
        free(dest);
    }
    free(data); free(name);
    return r;
}

int16_t djZipEntryExtractToMemory(int16_t nOwner, const wchar16 *strEntryName, const wchar16 *strPassword, unsigned char *pBuffer, int nBufferLength)
{
    unsigned char *data = NULL;
    uint32_t size = 0;
    char *name;
    int16_t r = owner_entry(nOwner, strEntryName, strPassword, &data, &size, &name);
    if (r == ERR_NOERROR && (!pBuffer || nBufferLength < (int)size)) r = ERR_VALUE_OUT_OF_RANGE;
    if (r == ERR_NOERROR) memcpy(pBuffer, data, size);
    free(data); free(name);
    return r;
}

int16_t djZipIsProtected(int16_t nOwner, int32_t *bHasPassword, int32_t *bHasEncryption)
{
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    if (a)
    {
        *bHasPassword = *bHasEncryption = 0;
        for (int i = 0; i < a->count; i++)
        {
            if (a->entries[i].encrypted) *bHasPassword = 1;
            if (a->entries[i].method == 99) *bHasEncryption = 1;   /* AES, which the stand-in does not read */
        }
    }
    pthread_mutex_unlock(&g_lock);
    return a ? ERR_NOERROR : ERR_ZIP_INVALID_ARCHIVE;
}

int16_t djZipSave(int16_t nOwner)
{
    pthread_mutex_lock(&g_lock);
    archive_t *a = find_archive(nOwner);
    FILE *f = a ? fopen(a->path, "wb") : NULL;
    int count = a ? a->count : 0;
    if (f)
    {
        uint32_t *offsets = malloc((count + 1) * sizeof(uint32_t));
        for (int i = 0; i < count; i++)
        {
            entry_t *en = &a->entries[i];
            offsets[i] = (uint32_t)ftell(f);
            put32(f, 0x04034b50); put16(f, 20); put16(f, en->encrypted); put16(f, en->method);
            put32(f, 0); put32(f, en->crc); put32(f, en->raw_size); put32(f, en->size);
            put16(f, strlen(en->name)); put16(f, 0);
            fputs(en->name, f);
            fwrite(en->raw, 1, en->raw_size, f);
        }
        uint32_t central = (uint32_t)ftell(f);
        for (int i = 0; i < count; i++)
        {
            entry_t *en = &a->entries[i];
            put32(f, 0x02014b50); put16(f, 20); put16(f, 20); put16(f, en->encrypted); put16(f, en->method);
            put32(f, 0); put32(f, en->crc); put32(f, en->raw_size); put32(f, en->size);
            put16(f, strlen(en->name)); put16(f, 0); put16(f, 0); put16(f, 0); put16(f, 0);
            put32(f, en->name[strlen(en->name) - 1] == '/' ? 0x10 : 0); put32(f, offsets[i]);
            fputs(en->name, f);
        }
        uint32_t end = (uint32_t)ftell(f);
        put32(f, 0x06054b50); put16(f, 0); put16(f, 0); put16(f, count); put16(f, count);
        put32(f, end - central); put32(f, central); put16(f, 0);
        fclose(f);
        free(offsets);
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; f && i < count; i++)
    {
        perc_event_t *e = malloc(sizeof *e);
        e->owner = nOwner; e->perc = (int16_t)((i + 1) * 100 / count);
        post_task(run_perc, e);
    }
    return !a ? ERR_ZIP_INVALID_ARCHIVE : f ? ERR_NOERROR : ERR_CANNOT_LOAD_FILE;
}

/* ---- a sound from an entry ---- */

int16_t zip_entry_read(const wchar16 *strZipPathname, const wchar16 *strPassword, const wchar16 *strEntryName, unsigned char **data, uint32_t *size)
{
    char *path = w_to_utf8(strZipPathname), *password = w_to_utf8(strPassword), *name = w_to_utf8(strEntryName);
    archive_t a;
    memset(&a, 0, sizeof a);
    *data = NULL;
    int16_t r = read_archive(path, &a);
    entry_t *en = r == ERR_NOERROR ? find_entry(&a, name) : NULL;
    if (r == ERR_NOERROR) r = en ? entry_content(en, password, data) : ERR_ZIP_ENTRY_NOT_FOUND;
    if (r == ERR_NOERROR) *size = en->size;
    free_archive(&a);
    free(path); free(password); free(name);
    return r;
}

static int16_t load_from_zip(int16_t nPlayer, const wchar16 *strZipPathname, const wchar16 *strPassword, const wchar16 *strEntryName)
{
    unsigned char *data;
    uint32_t size;
    int16_t r = zip_entry_read(strZipPathname, strPassword, strEntryName, &data, &size);
    if (r == ERR_NOERROR)
    {
        char tmp[512];
        wchar16 wtmp[512];
        temp_file(tmp, sizeof tmp, "zip", nPlayer, "");
        r = write_file(tmp, data, size);
        utf8_to_w(tmp, wtmp, 512);
        if (r == ERR_NOERROR) r = djLoadSound(nPlayer, wtmp);
    }
    free(data);
    return r;
}

int16_t djLoadSoundFromZipW(int16_t nPlayer, const wchar16 *z, const wchar16 *p, const wchar16 *e, int bMix, int bLow) { (void)bMix; (void)bLow; return load_from_zip(nPlayer, z, p, e); }
int16_t djLoadSoundFastFromZipW(int16_t nPlayer, const wchar16 *z, const wchar16 *p, const wchar16 *e, int bMix, int bLow) { (void)bMix; (void)bLow; return load_from_zip(nPlayer, z, p, e); }
int16_t djLoadSoundFromZipSyncW(int16_t nPlayer, const wchar16 *z, const wchar16 *p, const wchar16 *e, int bMix, int bLow) { (void)bMix; (void)bLow; return load_from_zip(nPlayer, z, p, e); }
