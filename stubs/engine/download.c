/*
 * Part of the stand-in for the native audio engine (see engine.h): the downloader. It downloads
 * for real from http:// (HTTP/1.0 over a socket, Basic authentication when a user name is given,
 * no TLS) and from file://; any other address is refused as an invalid URL. Each session runs on
 * its own thread into a file, the caller's memory or, through a file in the temporary folder, a
 * player, and its events (start, progress, done or failed) reach the callback registered for
 * the library object's window, from the event thread. Its requests carry the net agent set
 * (SetNetAgent) and go through the proxy set (SetProxyConfiguration, Basic authentication).
 */
#include "engine.h"
#include <errno.h>
#include <netdb.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <unistd.h>

/* enumErrorCodes */
#define ERR_DOWNLOAD_INVALID_URL  -237
#define ERR_DOWNLOAD_FAILED       -239
/* enumDownloaderEvents */
enum { DOWNLOADER_EVENT_START, DOWNLOADER_EVENT_PROGRESS, DOWNLOADER_EVENT_DONE, DOWNLOADER_EVENT_FAILED };

typedef void (*downloader_cb_t)(int nEvent, int nSessionId, int nParam1, int nParam2, int nParam3);

#define MAX_DOWNLOADERS 16
#define MAX_SESSIONS    64

typedef struct
{
    void           *h;           /* NULL: the slot is free */
    downloader_cb_t fn;
    int             conn_ms, data_ms;
    int16_t         last_file_error;
} downloader_t;

typedef struct
{
    int            id;           /* 0: the slot is free */
    void          *h;
    char          *url, *user, *password, *key;
    char           path[4096];   /* the file written, or "" for memory */
    unsigned char *buffer;
    int            buffer_len, player, stop;
    int            finished;     /* its thread is done: the slot may be used again */
} session_t;

static char g_agent[256] = "Mozilla/3.0 (compatible; Indy Library)";
typedef struct { int use, port; char host[256], cred[600]; } proxy_t;
static proxy_t g_proxy;
static downloader_t g_downloaders[MAX_DOWNLOADERS];
static session_t g_sessions[MAX_SESSIONS];
static int g_next_session = 1;

int16_t djLoadSound(int16_t nPlayer, const wchar16 *strPathname);
int16_t djLoadEncryptedSound(int16_t nPlayer, const wchar16 *s, const wchar16 *k);

/* Under g_lock: the downloader of the window h, made on first use. */
static downloader_t *downloader(void *h)
{
    downloader_t *free_slot = NULL;
    for (int i = 0; i < MAX_DOWNLOADERS; i++)
    {
        if (g_downloaders[i].h == h) return &g_downloaders[i];
        if (!g_downloaders[i].h && !free_slot) free_slot = &g_downloaders[i];
    }
    if (free_slot) { memset(free_slot, 0, sizeof *free_slot); free_slot->h = h; free_slot->conn_ms = free_slot->data_ms = 10000; }
    return free_slot;
}

int16_t djCallbackForDownloaderEventsParamSet(void *hHWndCtrl, downloader_cb_t fn)
{
    pthread_mutex_lock(&g_lock);
    downloader_t *d = downloader(hHWndCtrl);
    if (d) d->fn = fn;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}

int16_t djDownloaderSetTimeouts(void *h, int nConnMs, int nDataMs)
{
    pthread_mutex_lock(&g_lock);
    downloader_t *d = downloader(h);
    if (d) { d->conn_ms = nConnMs; d->data_ms = nDataMs; }
    pthread_mutex_unlock(&g_lock);
    return d ? ERR_NOERROR : ERR_VALUE_OUT_OF_RANGE;
}

int16_t djDownloaderCreate(void *h, int nConnMs, int nDataMs) { return djDownloaderSetTimeouts(h, nConnMs, nDataMs); }

int16_t djDownloaderLastFileExceptionGet(void *h)
{
    pthread_mutex_lock(&g_lock);
    downloader_t *d = downloader(h);
    int16_t r = d ? d->last_file_error : 0;
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* ---- events ---- */

typedef struct { void *h; int event, id, p1, p2, p3; } dl_event_t;

static void run_event(void *arg)
{
    dl_event_t *e = arg;
    pthread_mutex_lock(&g_lock);
    downloader_t *d = downloader(e->h);
    downloader_cb_t fn = d ? d->fn : NULL;
    pthread_mutex_unlock(&g_lock);
    if (fn) fn(e->event, e->id, e->p1, e->p2, e->p3);
    free(e);
}

static void post_event(session_t *s, int event, int p1, int p2, int p3)
{
    dl_event_t *e = malloc(sizeof *e);
    e->h = s->h; e->event = event; e->id = s->id; e->p1 = p1; e->p2 = p2; e->p3 = p3;
    post_task(run_event, e);
}

/* ---- the HTTP client's agent and proxy ---- */

void djSetNetAgent(const wchar16 *strNetAgent)
{
    char *agent = w_to_utf8(strNetAgent);
    pthread_mutex_lock(&g_lock);
    snprintf(g_agent, sizeof g_agent, "%s", agent);
    pthread_mutex_unlock(&g_lock);
    free(agent);
}

void djSetProxyConfiguration(int bUseProxy, const wchar16 *strHost, int nPort, const wchar16 *strUsername, const wchar16 *strPassword)
{
    char *host = w_to_utf8(strHost), *user = w_to_utf8(strUsername), *password = w_to_utf8(strPassword);
    pthread_mutex_lock(&g_lock);
    g_proxy.use = bUseProxy && *host;
    g_proxy.port = nPort;
    snprintf(g_proxy.host, sizeof g_proxy.host, "%s", host);
    g_proxy.cred[0] = 0;
    if (*user) snprintf(g_proxy.cred, sizeof g_proxy.cred, "%.250s:%.250s", user, password);
    pthread_mutex_unlock(&g_lock);
    free(host); free(user); free(password);
}

/* ---- sources: a file or an HTTP response's body ---- */

typedef struct { int fd; FILE *f; long total; int status; } source_t;

/* 1 for http (host, port and path set), 2 for file (path set), 0 for an address it can't use. */
static int parse_url(const char *url, char *host, char *port, char *path)
{
    if (!strncasecmp(url, "file://", 7) && url[7]) { snprintf(path, 4096, "%s", url + 7); return 2; }
    if (strncasecmp(url, "http://", 7)) return 0;
    const char *h = url + 7, *slash = strchr(h, '/'), *end = slash ? slash : h + strlen(h);
    const char *colon = memchr(h, ':', end - h);
    if ((colon ? colon : end) == h) return 0;
    snprintf(host, 256, "%.*s", (int)((colon ? colon : end) - h), h);
    snprintf(port, 16, "%.*s", colon ? (int)(end - colon - 1) : 2, colon ? colon + 1 : "80");
    snprintf(path, 4096, "%s", slash ? slash : "/");
    return 1;
}

static void base64(const char *in, char *out)
{
    static const char t[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    size_t n = strlen(in), o = 0;
    for (size_t i = 0; i < n; i += 3)
    {
        uint32_t v = (unsigned char)in[i] << 16 | (i + 1 < n ? (unsigned char)in[i + 1] << 8 : 0) | (i + 2 < n ? (unsigned char)in[i + 2] : 0);
        out[o++] = t[v >> 18]; out[o++] = t[(v >> 12) & 63];
        out[o++] = i + 1 < n ? t[(v >> 6) & 63] : '=';
        out[o++] = i + 2 < n ? t[v & 63] : '=';
    }
    out[o] = 0;
}

/* A socket with a timeout is not restarted after a signal (the runtime's own signals): its
   calls are made again until they end. */
static long recv_all_signals(int fd, void *buf, long n)
{
    long r;
    while ((r = recv(fd, buf, n, 0)) < 0 && errno == EINTR) {}
    return r;
}

/* Opens the URL (a HEAD request when head is set); on an error, msg tells of it. */
static int16_t source_open(const char *url, const char *user, const char *password, int head, int conn_ms, int data_ms, source_t *s, char *msg, int msglen)
{
    char host[256], port[16], path[4096];
    memset(s, 0, sizeof *s);
    s->fd = -1; s->total = -1;
    int kind = parse_url(url, host, port, path);
    if (!kind) { snprintf(msg, msglen, "Invalid URL: %s", url); return ERR_DOWNLOAD_INVALID_URL; }
    if (kind == 2)
    {
        struct stat st;
        if (stat(path, &st) != 0 || !(s->f = fopen(path, "rb"))) { snprintf(msg, msglen, "%.900s: %s", path, strerror(errno)); return ERR_DOWNLOAD_FAILED; }
        s->total = st.st_size;
        return ERR_NOERROR;
    }
    /* Through the proxy, the request names the whole URL. */
    char agent[256], proxy_port[16], proxy_auth[1024] = "", enc[820];
    pthread_mutex_lock(&g_lock);
    proxy_t px = g_proxy;
    snprintf(agent, sizeof agent, "%s", g_agent);
    pthread_mutex_unlock(&g_lock);
    snprintf(proxy_port, sizeof proxy_port, "%d", px.port);
    if (px.use && *px.cred)
    {
        base64(px.cred, enc);
        snprintf(proxy_auth, sizeof proxy_auth, "Proxy-Authorization: Basic %s\r\n", enc);
    }
    struct addrinfo hints, *ai = NULL;
    memset(&hints, 0, sizeof hints);
    hints.ai_socktype = SOCK_STREAM;
    const char *to_host = px.use ? px.host : host, *to_port = px.use ? proxy_port : port;
    int gai = getaddrinfo(to_host, to_port, &hints, &ai);
    if (gai) { snprintf(msg, msglen, "%s: %s", to_host, gai_strerror(gai)); return ERR_DOWNLOAD_FAILED; }
    s->fd = socket(ai->ai_family, SOCK_STREAM, 0);
    struct timeval tc = { conn_ms / 1000, conn_ms % 1000 * 1000 }, td = { data_ms / 1000, data_ms % 1000 * 1000 };
    setsockopt(s->fd, SOL_SOCKET, SO_SNDTIMEO, &tc, sizeof tc);
    setsockopt(s->fd, SOL_SOCKET, SO_RCVTIMEO, &td, sizeof td);
    int c = connect(s->fd, ai->ai_addr, ai->ai_addrlen);
    while (c != 0 && (errno == EINTR || errno == EALREADY))
        c = connect(s->fd, ai->ai_addr, ai->ai_addrlen) == 0 || errno == EISCONN ? 0 : -1;
    freeaddrinfo(ai);
    if (c != 0) { snprintf(msg, msglen, "%s:%s: %s", to_host, to_port, strerror(errno)); close(s->fd); s->fd = -1; return ERR_DOWNLOAD_FAILED; }
    char req[8192], auth[1024] = "", cred[600];
    if (user && *user)
    {
        snprintf(cred, sizeof cred, "%s:%s", user, password);
        base64(cred, enc);
        snprintf(auth, sizeof auth, "Authorization: Basic %s\r\n", enc);
    }
    int n = snprintf(req, sizeof req, "%s %s HTTP/1.0\r\nHost: %s\r\nUser-Agent: %s\r\n%s%sConnection: close\r\n\r\n",
                     head ? "HEAD" : "GET", px.use ? url : path, host, agent, auth, proxy_auth);
    while (send(s->fd, req, n, MSG_NOSIGNAL) < 0 && errno == EINTR) {}
    /* The status line and headers, up to the empty line. */
    char line[4096], status_text[256] = "";
    int len = 0, first = 1;
    char ch;
    while (recv_all_signals(s->fd, &ch, 1) == 1)
    {
        if (ch != '\n') { if (len < (int)sizeof line - 1) line[len++] = ch; continue; }
        if (len && line[len - 1] == '\r') len--;
        line[len] = 0;
        if (!len) break;
        if (first) { sscanf(line, "HTTP/%*s %d %255[^\n]", &s->status, status_text); first = 0; }
        else if (!strncasecmp(line, "Content-Length:", 15)) s->total = atol(line + 15);
        len = 0;
    }
    if (s->status != 200)
    {
        if (s->status) snprintf(msg, msglen, "HTTP %d %s", s->status, status_text);
        else snprintf(msg, msglen, "%s: no answer", host);
        close(s->fd); s->fd = -1;
        return ERR_DOWNLOAD_FAILED;
    }
    return ERR_NOERROR;
}

static long source_read(source_t *s, unsigned char *buf, long n)
{
    return s->f ? (long)fread(buf, 1, n, s->f) : recv_all_signals(s->fd, buf, n);
}

static void source_close(source_t *s)
{
    if (s->f) fclose(s->f);
    if (s->fd >= 0) close(s->fd);
}

int16_t djDownloaderSessionDataSizeGetDotNet(void *h, const wchar16 *strURL, const wchar16 *strUser, const wchar16 *strPassword, int32_t *nDataSize, int32_t *nSdkError, wchar16 *pBuffer, int nSize)
{
    char *url = w_to_utf8(strURL), *user = w_to_utf8(strUser), *password = w_to_utf8(strPassword), msg[1024] = "";
    pthread_mutex_lock(&g_lock);
    downloader_t *d = downloader(h);
    int conn = d ? d->conn_ms : 10000, data = d ? d->data_ms : 10000;
    pthread_mutex_unlock(&g_lock);
    source_t s;
    int16_t r = source_open(url, user, password, 1, conn, data, &s, msg, sizeof msg);
    if (r == ERR_NOERROR) *nDataSize = (int32_t)s.total;
    source_close(&s);
    *nSdkError = r;
    utf8_to_w(msg, pBuffer, nSize);
    free(url); free(user); free(password);
    return r;
}

/* ---- sessions ---- */

static void *run_session(void *arg)
{
    session_t *s = arg;
    pthread_mutex_lock(&g_lock);
    downloader_t *d = downloader(s->h);
    int conn = d ? d->conn_ms : 10000, data = d ? d->data_ms : 10000;
    pthread_mutex_unlock(&g_lock);
    char msg[1024];
    source_t src;
    FILE *out = NULL;
    int16_t r = source_open(s->url, s->user, s->password, 0, conn, data, &src, msg, sizeof msg);
    if (r == ERR_NOERROR && s->path[0] && !(out = fopen(s->path, "wb")))
    {
        pthread_mutex_lock(&g_lock);
        if (d) d->last_file_error = (int16_t)errno;
        pthread_mutex_unlock(&g_lock);
        r = ERR_CANNOT_LOAD_FILE;
    }
    long done = 0;
    if (r == ERR_NOERROR)
    {
        post_event(s, DOWNLOADER_EVENT_START, (int)src.total, 0, 0);
        unsigned char buf[16384];
        long n = 0;
        while (!s->stop && (n = source_read(&src, buf, sizeof buf)) > 0)
        {
            if (!out && done + n > s->buffer_len) { r = ERR_VALUE_OUT_OF_RANGE; break; }
            if (out) fwrite(buf, 1, n, out);
            else memcpy(s->buffer + done, buf, n);
            done += n;
            post_event(s, DOWNLOADER_EVENT_PROGRESS, (int)done, (int)src.total, src.total > 0 ? (int)(done * 100 / src.total) : 0);
        }
        if (n < 0 && !s->stop) r = ERR_DOWNLOAD_FAILED;
    }
    source_close(&src);
    if (out) fclose(out);
    if (r == ERR_NOERROR && !s->stop && s->player >= 0)
    {
        wchar16 wpath[4096], wkey[512];
        utf8_to_w(s->path, wpath, 4096);
        utf8_to_w(s->key, wkey, 512);
        r = s->key[0] ? djLoadEncryptedSound((int16_t)s->player, wpath, wkey) : djLoadSound((int16_t)s->player, wpath);
    }
    if (!s->stop) post_event(s, r == ERR_NOERROR ? DOWNLOADER_EVENT_DONE : DOWNLOADER_EVENT_FAILED, r == ERR_NOERROR ? (int)done : r, src.status, 0);
    pthread_mutex_lock(&g_lock);
    s->finished = 1;
    pthread_mutex_unlock(&g_lock);
    return NULL;
}

/* Starts a session into the file path (or, with none, into buffer): its id, or an error. */
static int start_session(void *h, const wchar16 *strURL, const wchar16 *strUser, const wchar16 *strPassword, const char *path, unsigned char *buffer, int buffer_len, int player, const wchar16 *strKey)
{
    char host[256], port[16], upath[4096];
    char *url = w_to_utf8(strURL);
    if (!parse_url(url, host, port, upath)) { free(url); return ERR_DOWNLOAD_INVALID_URL; }
    pthread_mutex_lock(&g_lock);
    session_t *s = NULL;
    for (int i = 0; i < MAX_SESSIONS && !s; i++)
        if (!g_sessions[i].id || g_sessions[i].finished) s = &g_sessions[i];
    if (s)
    {
        free(s->url); free(s->user); free(s->password); free(s->key);
        memset(s, 0, sizeof *s);
        s->id = g_next_session++; s->h = h; s->url = url;
        s->user = w_to_utf8(strUser); s->password = w_to_utf8(strPassword); s->key = w_to_utf8(strKey);
        snprintf(s->path, sizeof s->path, "%s", path);
        s->buffer = buffer; s->buffer_len = buffer_len; s->player = player;
    }
    pthread_mutex_unlock(&g_lock);
    if (!s) { free(url); return ERR_VALUE_OUT_OF_RANGE; }
    pthread_t t;
    pthread_create(&t, NULL, run_session, s);
    pthread_detach(t);
    return s->id;
}

int djDownloaderSessionStartToFile(void *h, const wchar16 *strURL, const wchar16 *strUser, const wchar16 *strPassword, const wchar16 *strDest, int bDisableCache)
{
    (void)bDisableCache;
    char *dest = w_to_utf8(strDest);
    int r = *dest ? start_session(h, strURL, strUser, strPassword, dest, NULL, 0, -1, NULL) : ERR_VALUE_OUT_OF_RANGE;
    free(dest);
    return r;
}

int djDownloaderSessionStartToMemory(void *h, const wchar16 *strURL, const wchar16 *strUser, const wchar16 *strPassword, unsigned char *pBuffer, int nBufferLength, int bDisableCache)
{
    (void)bDisableCache;
    if (!pBuffer || nBufferLength <= 0) return ERR_VALUE_OUT_OF_RANGE;
    return start_session(h, strURL, strUser, strPassword, "", pBuffer, nBufferLength, -1, NULL);
}

int djDownloaderSessionStartToPlayer(void *h, int16_t nPlayer, const wchar16 *strURL, const wchar16 *strUser, const wchar16 *strPassword, int16_t nMediaType, const wchar16 *strKey, int bDisableCache)
{
    (void)nMediaType; (void)bDisableCache;
    if (!valid_player(nPlayer)) return ERR_INDEX_ARGUMENT;
    char path[512];
    temp_file(path, sizeof path, "download", nPlayer, "");
    return start_session(h, strURL, strUser, strPassword, path, NULL, 0, nPlayer, strKey);
}

int16_t djDownloaderSessionStop(void *h, int nId)
{
    pthread_mutex_lock(&g_lock);
    int found = 0;
    for (int i = 0; i < MAX_SESSIONS; i++)
        if (g_sessions[i].id == nId && g_sessions[i].h == h) { g_sessions[i].stop = 1; found = 1; }
    pthread_mutex_unlock(&g_lock);
    return found ? ERR_NOERROR : ERR_INDEX_ARGUMENT;
}

int16_t djDownloaderSessionPathnameGetDotNet(void *h, int nId, wchar16 *pBuffer, int nSize)
{
    int16_t r = ERR_INDEX_ARGUMENT;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_SESSIONS; i++)
        if (g_sessions[i].id == nId && g_sessions[i].h == h) { utf8_to_w(g_sessions[i].path, pBuffer, nSize); r = ERR_NOERROR; }
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* Stops the window's sessions. */
int16_t djDownloaderDestroy(void *h)
{
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_SESSIONS; i++)
        if (g_sessions[i].id && g_sessions[i].h == h) g_sessions[i].stop = 1;
    pthread_mutex_unlock(&g_lock);
    return ERR_NOERROR;
}
