/*
 * kernel32.c: a stand-in for the Windows kernel32 private-profile (INI) functions, for running
 * under Mono on Linux. Built as libkernel32.so next to the exe, it answers the DllImport("kernel32")
 * calls of BRATEVEL.Common.IniFile: WritePrivateProfileString, GetPrivateProfileString and
 * GetPrivateProfileStringW, working on the INI file named in each call.
 *
 * As the Windows API documents: section and key names are case-insensitive and their outer blanks
 * do not count; a missing file, section or key gives the default; a null key lists the section's
 * keys, as NUL-separated names ending in a double NUL. The return value is the number of
 * characters copied, truncated to the buffer.
 * Plain forms take the platform char* (UTF-8 under Mono); the W form takes UTF-16.
 * Writing keeps every other line of the file as it was, with the file's own line ends.
 *
 * Build: gcc -shared -fPIC -O2 -o libkernel32.so kernel32.c
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { size_t start, end, next; } line; /* end leaves out the line end, next is past it */

static char *load(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *buf = NULL;
    size_t n = 0, cap = 0, got;
    *len = 0;
    if (!f)
        return NULL;
    do {
        if (cap - n < 4096)
            buf = realloc(buf, cap = cap * 2 + 4096);
        got = fread(buf + n, 1, cap - n - 1, f);
        n += got;
    } while (got > 0);
    fclose(f);
    buf[n] = 0;
    *len = n;
    return buf;
}

static size_t split(const char *buf, size_t len, line **out)
{
    size_t n = 0, p = 0;
    *out = malloc((len + 1) * sizeof(line));
    while (p < len) {
        const char *nl = memchr(buf + p, '\n', len - p);
        line *l = &(*out)[n++];
        l->start = p;
        l->next = nl ? (size_t)(nl - buf) + 1 : len;
        l->end = nl ? (size_t)(nl - buf) : len;
        if (l->end > p && buf[l->end - 1] == '\r')
            l->end--;
        p = l->next;
    }
    return n;
}

static void trim(const char *buf, size_t *s, size_t *e)
{
    while (*s < *e && isspace((unsigned char)buf[*s]))
        (*s)++;
    while (*e > *s && isspace((unsigned char)buf[*e - 1]))
        (*e)--;
}

/* A "[name]" line: gives the name's span. */
static int section_of(const char *buf, const line *l, size_t *s, size_t *e)
{
    size_t p = l->start, q = l->end;
    trim(buf, &p, &q);
    if (p == q || buf[p] != '[')
        return 0;
    const char *close = memchr(buf + p, ']', q - p);
    *s = p + 1;
    *e = close ? (size_t)(close - buf) : q;
    trim(buf, s, e);
    return 1;
}

/* A "key=value" line (not a section or ';' comment): gives the key's and value's spans. */
static int key_of(const char *buf, const line *l, size_t *ks, size_t *ke, size_t *vs, size_t *ve)
{
    size_t p = l->start, q = l->end, a, b;
    trim(buf, &p, &q);
    if (p == q || buf[p] == ';' || section_of(buf, l, &a, &b))
        return 0;
    const char *eq = memchr(buf + p, '=', q - p);
    if (!eq)
        return 0;
    *ks = p;
    *ke = *vs = (size_t)(eq - buf);
    (*vs)++;
    *ve = q;
    trim(buf, ks, ke);
    trim(buf, vs, ve);
    return 1;
}

static int same(const char *buf, size_t s, size_t e, const char *name)
{
    size_t p = 0, q = strlen(name);
    trim(name, &p, &q);
    return q - p == e - s && strncasecmp(buf + s, name + p, e - s) == 0;
}

/* Index of the first [sec] line, or -1; *end gets the index of the next section's line. */
static long find_section(const char *buf, const line *ls, size_t n, const char *sec, size_t *end)
{
    size_t i, s, e;
    for (i = 0; i < n; i++)
        if (section_of(buf, &ls[i], &s, &e) && same(buf, s, e, sec)) {
            for (*end = i + 1; *end < n && !section_of(buf, &ls[*end], &s, &e); (*end)++)
                ;
            return (long)i;
        }
    return -1;
}

/* The value, or the list of key names (each followed by a NUL), in a new buffer of *len bytes. */
static char *lookup(const char *sec, const char *key, const char *def, const char *file, size_t *len, int *list)
{
    size_t flen, n = 0, i, end = 0, s, e, vs, ve;
    char *buf = load(file, &flen), *out = malloc(flen + (def ? strlen(def) : 0) + 2);
    line *ls = NULL;
    long si = -1;
    *len = 0;
    *list = !key;
    if (buf) {
        n = split(buf, flen, &ls);
        si = find_section(buf, ls, n, sec, &end);
    }
    for (i = si < 0 ? 0 : (size_t)si + 1; si >= 0 && i < end; i++) {
        if (!key_of(buf, &ls[i], &s, &e, &vs, &ve))
            continue;
        if (*list) {
            memcpy(out + *len, buf + s, e - s);
            *len += e - s;
            out[(*len)++] = 0;
        } else if (same(buf, s, e, key)) {
            if (ve - vs >= 2 && (buf[vs] == '"' || buf[vs] == '\'') && buf[ve - 1] == buf[vs])
                vs++, ve--;
            memcpy(out, buf + vs, *len = ve - vs);
            break;
        }
    }
    if (!*list && (si < 0 || i >= end) && def) {
        /* Not found: the default, less its trailing blanks. */
        for (*len = strlen(def); *len > 0 && isspace((unsigned char)def[*len - 1]); (*len)--)
            ;
        memcpy(out, def, *len);
    }
    free(ls);
    free(buf);
    return out;
}

/* How many characters fit: a value keeps room for one NUL, a list for two. */
static size_t fit(size_t len, int size, int list)
{
    if (list)
        return len + 1 <= (size_t)size ? len : size >= 2 ? (size_t)size - 2 : 0;
    return len < (size_t)size ? len : (size_t)size - 1;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *ret, int size, const char *file)
{
    size_t len, n;
    int list;
    char *res;
    if (size <= 0 || !ret)
        return 0;
    res = lookup(sec, key, def, file, &len, &list);
    n = fit(len, size, list);
    while (!list && n > 0 && n < len && (res[n] & 0xC0) == 0x80)
        n--; /* do not cut a UTF-8 character in two */
    memcpy(ret, res, n);
    ret[n] = 0;
    if (list && n + 1 < (size_t)size)
        ret[n + 1] = 0;
    free(res);
    return (int)n;
}

static char *to_utf8(const uint16_t *w)
{
    size_t n = 0, i;
    char *s, *p;
    if (!w)
        return NULL;
    while (w[n])
        n++;
    p = s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80)
            *p++ = (char)c;
        else if (c < 0x800)
            *p++ = (char)(0xC0 | c >> 6), *p++ = (char)(0x80 | (c & 0x3F));
        else if (c < 0x10000)
            *p++ = (char)(0xE0 | c >> 12), *p++ = (char)(0x80 | (c >> 6 & 0x3F)), *p++ = (char)(0x80 | (c & 0x3F));
        else
            *p++ = (char)(0xF0 | c >> 18), *p++ = (char)(0x80 | (c >> 12 & 0x3F)),
            *p++ = (char)(0x80 | (c >> 6 & 0x3F)), *p++ = (char)(0x80 | (c & 0x3F));
    }
    *p = 0;
    return s;
}

static uint16_t *to_utf16(const char *s, size_t len, size_t *n)
{
    uint16_t *w = malloc((len + 1) * sizeof(uint16_t));
    size_t i = 0;
    *n = 0;
    while (i < len) {
        unsigned char b = (unsigned char)s[i++];
        uint32_t c = b >= 0xF0 ? b & 7u : b >= 0xE0 ? b & 15u : b >= 0xC0 ? b & 31u : b;
        int more = b >= 0xF0 ? 3 : b >= 0xE0 ? 2 : b >= 0xC0 ? 1 : 0;
        for (; more > 0 && i < len && (s[i] & 0xC0) == 0x80; more--)
            c = c << 6 | (s[i++] & 0x3F);
        if (c >= 0x10000)
            w[(*n)++] = (uint16_t)(0xD800 + ((c - 0x10000) >> 10)), c = 0xDC00 + (c & 0x3FF);
        w[(*n)++] = (uint16_t)c;
    }
    return w;
}

int GetPrivateProfileStringW(const uint16_t *sec, const uint16_t *key, const uint16_t *def, uint16_t *ret, int size, const uint16_t *file)
{
    char *s8 = to_utf8(sec), *k8 = to_utf8(key), *d8 = to_utf8(def), *f8 = to_utf8(file), *res;
    size_t len, wlen, n;
    int list;
    uint16_t *w;
    if (size <= 0 || !ret) {
        free(s8), free(k8), free(d8), free(f8);
        return 0;
    }
    res = lookup(s8, k8, d8, f8, &len, &list);
    w = to_utf16(res, len, &wlen);
    n = fit(wlen, size, list);
    if (!list && n > 0 && n < wlen && w[n - 1] >= 0xD800 && w[n - 1] < 0xDC00)
        n--; /* do not cut a surrogate pair in two */
    memcpy(ret, w, n * sizeof(uint16_t));
    ret[n] = 0;
    if (list && n + 1 < (size_t)size)
        ret[n + 1] = 0;
    free(s8), free(k8), free(d8), free(f8), free(res), free(w);
    return (int)n;
}

/* Rewrites the file as buf[0, p) + ins + buf[q, len). */
static int splice(const char *file, const char *buf, size_t len, size_t p, size_t q, const char *ins)
{
    FILE *f = fopen(file, "wb");
    int ok;
    if (!f)
        return 0;
    fwrite(buf, 1, p, f);
    fputs(ins, f);
    fwrite(buf + q, 1, len - q, f);
    ok = !ferror(f);
    return fclose(f) == 0 && ok;
}

int WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file)
{
    size_t len, n, end = 0, i, last, ks, ke, vs, ve;
    char *buf, *ins;
    const char *eol, *nl;
    line *ls = NULL;
    long si, ki = -1;
    int ok;
    if (!(buf = load(file, &len)))
        buf = calloc(1, 1);
    nl = memchr(buf, '\n', len);
    eol = nl && (nl == buf || nl[-1] != '\r') ? "\n" : "\r\n";
    n = split(buf, len, &ls);
    si = find_section(buf, ls, n, sec, &end);
    for (i = si + 1; si >= 0 && i < end && ki < 0; i++)
        if (key_of(buf, &ls[i], &ks, &ke, &vs, &ve) && same(buf, ks, ke, key))
            ki = (long)i;
    ins = malloc(strlen(sec) + strlen(key) + strlen(val) + 16);
    if (ki >= 0) { /* replace the key's line, keeping its line end */
        sprintf(ins, "%s=%s", key, val);
        ok = splice(file, buf, len, ls[ki].start, ls[ki].end, ins);
    } else if (si >= 0) { /* add the key after the section's last non-blank line */
        for (last = end - 1; last > (size_t)si && ls[last].start == ls[last].end; last--)
            ;
        sprintf(ins, "%s%s=%s%s", ls[last].next == ls[last].end ? eol : "", key, val, eol);
        ok = splice(file, buf, len, ls[last].next, ls[last].next, ins);
    } else { /* add the section at the end of the file */
        sprintf(ins, "%s[%s]%s%s=%s%s", len > 0 && buf[len - 1] != '\n' ? eol : "", sec, eol, key, val, eol);
        ok = splice(file, buf, len, len, len, ins);
    }
    free(ins);
    free(ls);
    free(buf);
    return ok;
}
