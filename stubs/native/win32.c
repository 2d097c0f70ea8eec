/*
 * Stand-in for the Win32 calls the program makes, which Mono on Linux does not have:
 *  - kernel32's GetPrivateProfileString and WritePrivateProfileString (settings.ini). Mono maps
 *    kernel32.dll to the runtime itself, so this library is loaded with LD_PRELOAD and these
 *    symbols are found first.
 *  - wininet's InternetGetCookieEx, answered from the cookie jar that the Internet Explorer
 *    stand-in writes (WININET_COOKIES, default $HOME/.wininet/cookies.txt, lines of
 *    domain TAB path TAB name TAB value). Mono finds it as libwininet.so on LD_LIBRARY_PATH.
 * Strings are UTF-8 char*; paths may hold Windows backslashes, read as '/'.
 * Build: gcc -shared -fPIC -O2 -o stubs/native/libwininet.so stubs/native/win32.c
 */
#include <ctype.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define EXPORT __attribute__((visibility("default")))

/* The whole file as a string, or NULL when it can't be read. */
static char *slurp(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    size_t cap = 4096, n = 0, r;
    char *b = malloc(cap);
    while ((r = fread(b + n, 1, cap - n - 1, f)) > 0)
        if ((n += r) == cap - 1) b = realloc(b, cap *= 2);
    fclose(f);
    b[n] = 0;
    return b;
}

/* A copy of a Windows path with '\' turned into '/'. */
static char *unix_path(const char *p)
{
    char *s = strdup(p);
    for (char *c = s; *c; c++)
        if (*c == '\\') *c = '/';
    return s;
}

/* A copy of s[0..n) without surrounding white space. */
static char *trimdup(const char *s, size_t n)
{
    while (n && isspace((unsigned char)*s)) s++, n--;
    while (n && isspace((unsigned char)s[n - 1])) n--;
    return strndup(s, n);
}

/* ---- INI files ---- */

typedef struct { char *buf; char **line; int n; int crlf; } Ini;

/* Splits the file into lines (without their line ends). An unreadable file gives no lines. */
static int ini_load(Ini *ini, const char *file)
{
    char *path = unix_path(file);
    ini->buf = slurp(path);
    free(path);
    ini->n = 0;
    ini->line = NULL;
    ini->crlf = 0;
    if (!ini->buf) return 0;
    ini->crlf = strstr(ini->buf, "\r\n") != NULL;
    int cap = 1;
    for (char *c = ini->buf; *c; c++) cap += *c == '\n';
    ini->line = malloc(cap * sizeof(char *));
    char *p = ini->buf;
    if (!strncmp(p, "\xEF\xBB\xBF", 3)) p += 3;   /* UTF-8 byte order mark */
    while (*p) {
        char *e = strchr(p, '\n');
        if (e) *e = 0;
        size_t l = strlen(p);
        if (l && p[l - 1] == '\r') p[l - 1] = 0;
        ini->line[ini->n++] = p;
        if (!e) break;
        p = e + 1;
    }
    return 1;
}

static void ini_free(Ini *ini)
{
    free(ini->buf);
    free(ini->line);
}

/* "[name]" gives name; any other line NULL. */
static char *header(const char *l)
{
    while (isspace((unsigned char)*l)) l++;
    const char *e = *l == '[' ? strchr(l, ']') : NULL;
    return e ? trimdup(l + 1, e - l - 1) : NULL;
}

/* "key=value" gives key; blank, comment and header lines NULL. */
static char *keyof(const char *l)
{
    while (isspace((unsigned char)*l)) l++;
    if (!*l || *l == ';' || *l == '#' || *l == '[') return NULL;
    const char *eq = strchr(l, '=');
    return eq ? trimdup(l, eq - l) : NULL;
}

/* Index of the section's header line, or -1. */
static int find_section(Ini *ini, const char *section)
{
    for (int i = 0; i < ini->n; i++) {
        char *h = header(ini->line[i]);
        int hit = h && !strcasecmp(h, section);
        free(h);
        if (hit) return i;
    }
    return -1;
}

/* Index of the line after the section that starts at s. */
static int section_end(Ini *ini, int s)
{
    for (int i = s + 1; i < ini->n; i++) {
        char *h = header(ini->line[i]);
        free(h);
        if (h) return i;
    }
    return ini->n;
}

/* Index of the key's line within lines (s, e), or -1. */
static int find_key(Ini *ini, int s, int e, const char *key)
{
    for (int i = s + 1; i < e; i++) {
        char *k = keyof(ini->line[i]);
        int hit = k && !strcasecmp(k, key);
        free(k);
        if (hit) return i;
    }
    return -1;
}

/* Copies at most size-1 bytes (never half a UTF-8 character) and a NUL; returns the count. */
static unsigned int copy_str(char *buf, unsigned int size, const char *s, size_t n)
{
    if (n > size - 1) {
        n = size - 1;
        while (n && ((unsigned char)s[n] & 0xC0) == 0x80) n--;
    }
    memcpy(buf, s, n);
    buf[n] = 0;
    return n;
}

EXPORT unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                            char *buf, unsigned int size, const char *file)
{
    if (!buf || !size) return 0;
    Ini ini = {0};
    if (file) ini_load(&ini, file);
    unsigned int r;
    if (!section || !key) {
        /* A NULL section lists the section names, a NULL key the section's key names:
           each name ends with a NUL and the list with one more. */
        size_t len = 0;
        char *list = malloc(strlen(ini.buf ? ini.buf : "") + 2);
        int s = section ? find_section(&ini, section) : -1;
        int e = s < 0 ? -1 : section_end(&ini, s);
        for (int i = 0; i < ini.n; i++) {
            char *name = !section ? header(ini.line[i]) : i > s && i < e ? keyof(ini.line[i]) : NULL;
            if (name) {
                strcpy(list + len, name);
                len += strlen(name) + 1;
                free(name);
            }
        }
        if (len + 1 <= size) {
            memcpy(buf, list, len);
            buf[len] = 0;
            r = len;
        } else {
            r = size >= 2 ? size - 2 : 0;
            memcpy(buf, list, r);
            buf[r] = 0;
            if (size >= 2) buf[r + 1] = 0;
        }
        free(list);
    } else {
        int s = find_section(&ini, section);
        int k = s < 0 ? -1 : find_key(&ini, s, section_end(&ini, s), key);
        if (k >= 0) {
            const char *v = strchr(ini.line[k], '=') + 1;
            char *val = trimdup(v, strlen(v));
            size_t n = strlen(val);
            const char *p = val;
            if (n >= 2 && (*p == '"' || *p == '\'') && p[n - 1] == *p) p++, n -= 2;  /* quoted */
            r = copy_str(buf, size, p, n);
            free(val);
        } else {
            /* The default loses its trailing blanks, as on Windows. */
            const char *d = def ? def : "";
            size_t n = strlen(d);
            while (n && isspace((unsigned char)d[n - 1])) n--;
            r = copy_str(buf, size, d, n);
        }
    }
    ini_free(&ini);
    return r;
}

EXPORT unsigned int WritePrivateProfileString(const char *section, const char *key,
                                              const char *value, const char *file)
{
    if (!file) return 0;
    if (!section) return !key && !value;   /* all NULL flushes a cache; there is none */
    Ini ini = {0};
    if (!ini_load(&ini, file) && (!key || !value)) return 1;   /* nothing to delete */
    /* A NULL key deletes the section, a NULL value the key; otherwise the key is set in place,
       or appended to its section, or the section is appended with it. */
    int s = find_section(&ini, section);
    int e = s < 0 ? -1 : section_end(&ini, s);
    int k = s < 0 || !key ? -1 : find_key(&ini, s, e, key);
    int ins = s;   /* last non-blank line of the section: a new key goes after it */
    for (int i = s + 1; s >= 0 && i < e; i++)
        if (ini.line[i][strspn(ini.line[i], " \t")]) ins = i;
    char *path = unix_path(file);
    FILE *f = fopen(path, "w");
    free(path);
    if (!f) {
        ini_free(&ini);
        return 0;
    }
    const char *nl = ini.crlf ? "\r\n" : "\n";
    for (int i = 0; i < ini.n; i++) {
        if (!key && i >= s && i < e) continue;
        if (i == k) {
            if (value) fprintf(f, "%s=%s%s", key, value, nl);
            continue;
        }
        fprintf(f, "%s%s", ini.line[i], nl);
        if (i == ins && k < 0 && key && value) fprintf(f, "%s=%s%s", key, value, nl);
    }
    if (s < 0 && key && value) fprintf(f, "[%s]%s%s=%s%s", section, nl, key, value, nl);
    int ok = !ferror(f);
    ok = !fclose(f) && ok;
    ini_free(&ini);
    return ok;
}

/* ---- Cookies ---- */

EXPORT int InternetGetCookieEx(const char *url, const char *name, char *data, unsigned int *size,
                               int flags, void *reserved)
{
    (void)flags;    /* HttpOnly cookies are always given: the jar doesn't mark them */
    (void)reserved;
    const char *h = url ? strstr(url, "://") : NULL;
    if (!h || !size) {
        errno = EINVAL;
        return 0;
    }
    h += 3;
    size_t hl = strcspn(h, "/?#");
    char *host = strndup(h, hl), *at = strrchr(host, '@'), *colon;
    if (at) memmove(host, at + 1, strlen(at));
    if ((colon = strchr(host, ':'))) *colon = 0;
    hl = strlen(host);
    const char *p = h + strcspn(h, "/?#");
    char *upath = *p == '/' ? strndup(p, strcspn(p, "?#")) : strdup("/");

    const char *jar = getenv("WININET_COOKIES");
    char jarbuf[4096];
    if (!jar || !*jar) {
        snprintf(jarbuf, sizeof jarbuf, "%s/.wininet/cookies.txt", getenv("HOME") ? getenv("HOME") : "");
        jar = jarbuf;
    }
    char *text = slurp(jar);
    char *out = calloc(1, (text ? strlen(text) : 0) + 16);
    size_t len = 0;
    char *rest = NULL;  /* strtok_r: the program calls this from its download thread too */
    for (char *line = text ? strtok_r(text, "\n", &rest) : NULL; line; line = strtok_r(NULL, "\n", &rest)) {
        line[strcspn(line, "\r")] = 0;
        char *f[4], *q = line;
        int n = 0;
        for (; n < 4 && q; n++) {
            f[n] = q;
            q = n < 3 ? strchr(q, '\t') : NULL;
            if (q) *q++ = 0;
        }
        if (n < 4) continue;
        const char *dom = f[0] + (f[0][0] == '.');
        size_t dl = strlen(dom);
        int domain_ok = !strcasecmp(host, dom) ||
                        (hl > dl && host[hl - dl - 1] == '.' && !strcasecmp(host + hl - dl, dom));
        if (!dl || !domain_ok || strncmp(upath, f[1], strlen(f[1])) || (name && strcmp(name, f[2])))
            continue;
        len += sprintf(out + len, "%s%s=%s", len ? "; " : "", f[2], f[3]);
    }
    free(text);
    free(host);
    free(upath);

    int ok = 0;
    if (!len) {
        if (data && *size) data[0] = 0;
        errno = ENOENT;                      /* ERROR_NO_MORE_ITEMS */
    } else if (!data) {
        *size = len + 1;                     /* asks for the size only */
        ok = 1;
    } else if (*size < len + 1) {
        if (*size) data[0] = 0;
        *size = len + 1;
        errno = ENOSPC;                      /* ERROR_INSUFFICIENT_BUFFER */
    } else {
        memcpy(data, out, len + 1);
        *size = len + 1;
        ok = 1;
    }
    free(out);
    return ok;
}
