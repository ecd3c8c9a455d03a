/* Stand-in for the two kernel32 INI functions that Files.cs calls, GetPrivateProfileString
 * (UTF-16 strings) and GetPrivateProfileSection (8-bit strings), built into libkernel32.so
 * because Mono has no kernel32. The INI file is read as UTF-8 text. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar16; /* a Windows WCHAR (UTF-16), not the 4-byte Linux wchar_t */

/* Reads the whole file as a NUL-ended string without its UTF-8 BOM; NULL if it cannot be read. */
static char *load(const char *path)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    char *text = NULL;
    long n;
    if (!f)
        return NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0
        && (text = malloc((size_t)n + 1)) != NULL) {
        n = (long)fread(text, 1, (size_t)n, f);
        text[n] = 0;
        if (n >= 3 && memcmp(text, "\xEF\xBB\xBF", 3) == 0)
            memmove(text, text + 3, (size_t)n - 2);
    }
    fclose(f);
    return text;
}

static int blank(char c) { return c == ' ' || c == '\t' || c == '\r' || c == '\v' || c == '\f'; }

static void trim(const char **b, const char **e)
{
    while (*b < *e && blank(**b)) (*b)++;
    while (*e > *b && blank((*e)[-1])) (*e)--;
}

/* One entry of a section: the trimmed key and value, or vb NULL for a line without '='. */
struct entry { const char *kb, *ke, *vb, *ve; };

/* Moves *p to the next non-blank line of the sections named section (ignoring case);
 * returns 0 at the end of the text. *inside must start at 0. */
static int next_entry(const char **p, const char *section, int *inside, struct entry *en)
{
    while (**p) {
        const char *b = *p, *e = strchr(b, '\n'), *close, *eq;
        if (!e)
            e = b + strlen(b);
        *p = *e ? e + 1 : e;
        trim(&b, &e);
        if (b == e)
            continue;
        if (*b == '[') {
            close = memchr(b, ']', (size_t)(e - b));
            e = close ? close : e;
            b++;
            trim(&b, &e);
            *inside = strlen(section) == (size_t)(e - b) && strncasecmp(b, section, (size_t)(e - b)) == 0;
            continue;
        }
        if (!*inside)
            continue;
        eq = memchr(b, '=', (size_t)(e - b));
        en->kb = b;
        en->ke = eq ? eq : e;
        en->vb = en->ve = NULL;
        if (eq) {
            en->vb = eq + 1;
            en->ve = e;
            trim(&en->kb, &en->ke);
            trim(&en->vb, &en->ve);
        }
        return 1;
    }
    return 0;
}

/* A new UTF-8 copy of a UTF-16 string; NULL stays NULL. */
static char *to_utf8(const wchar16 *s)
{
    size_t n = 0, i;
    char *out, *o;
    if (!s)
        return NULL;
    while (s[n])
        n++;
    if (!(o = out = malloc(3 * n + 1)))
        return NULL;
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00u);
        if (c < 0x80) {
            *o++ = (char)c;
        } else if (c < 0x800) {
            *o++ = (char)(0xC0 | c >> 6);
            *o++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *o++ = (char)(0xE0 | c >> 12);
            *o++ = (char)(0x80 | (c >> 6 & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        } else {
            *o++ = (char)(0xF0 | c >> 18);
            *o++ = (char)(0x80 | (c >> 12 & 0x3F));
            *o++ = (char)(0x80 | (c >> 6 & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *o = 0;
    return out;
}

/* Converts the UTF-8 bytes [b, e) into out, which has room for e - b units; returns the unit
 * count. A bad byte sequence becomes U+FFFD. */
static size_t to_utf16(const char *b, const char *e, wchar16 *out)
{
    const unsigned char *s = (const unsigned char *)b, *end = (const unsigned char *)e;
    size_t n = 0;
    while (s < end) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3Fu >> more;
        else if (c >= 0x80)
            c = 0xFFFD;
        for (; more && s < end && (*s & 0xC0) == 0x80; more--)
            c = c << 6 | (*s++ & 0x3Fu);
        if (more || c > 0x10FFFF)
            c = 0xFFFD;
        if (c >= 0x10000) {
            out[n++] = (wchar16)(0xD800 + ((c - 0x10000) >> 10));
            out[n++] = (wchar16)(0xDC00 + (c & 0x3FF));
        } else {
            out[n++] = (wchar16)c;
        }
    }
    return n;
}

/* Copies the value of key in section, or def when the file, section or key is missing, cut to
 * size - 1 characters; returns the count copied without the final NUL. */
int GetPrivateProfileString(const wchar16 *section, const wchar16 *key, const wchar16 *def,
                            wchar16 *out, int size, const wchar16 *path)
{
    char *sec = to_utf8(section), *k = to_utf8(key), *d = to_utf8(def), *file = to_utf8(path);
    char *text = load(file);
    const char *vb = d ? d : "", *ve = vb + strlen(vb), *p = text;
    wchar16 *value;
    size_t n = 0;
    int inside = 0;
    struct entry en;
    while (ve > vb && blank(ve[-1]))
        ve--;
    while (text && sec && k && next_entry(&p, sec, &inside, &en)) {
        if ((size_t)(en.ke - en.kb) == strlen(k) && strncasecmp(en.kb, k, strlen(k)) == 0) {
            vb = en.vb ? en.vb : en.ke;
            ve = en.vb ? en.ve : en.ke;
            break;
        }
    }
    if (size > 0 && (value = malloc((size_t)(ve - vb + 1) * sizeof *value)) != NULL) {
        n = to_utf16(vb, ve, value);
        if (n > (size_t)size - 1)
            n = (size_t)size - 1;
        memcpy(out, value, n * sizeof *value);
        out[n] = 0;
        free(value);
    }
    free(sec), free(k), free(d), free(file), free(text);
    return (int)n;
}

/* Copies the section's lines as "key=value\0...\0\0" (a line without '=' whole), cut to
 * size - 2 bytes plus "\0\0"; returns the count copied less the last NUL. */
int GetPrivateProfileSection(const char *section, char *out, int size, const char *path)
{
    char *text = load(path), *all, *o;
    const char *p = text;
    size_t n;
    int inside = 0;
    struct entry en;
    if (size < 2) {
        if (size == 1)
            out[0] = 0;
        free(text);
        return 0;
    }
    o = all = malloc(text ? strlen(text) + 1 : 1);
    while (all && text && section && next_entry(&p, section, &inside, &en)) {
        o += sprintf(o, "%.*s", (int)(en.ke - en.kb), en.kb);
        if (en.vb)
            o += sprintf(o, "=%.*s", (int)(en.ve - en.vb), en.vb);
        *o++ = 0;
    }
    n = all ? (size_t)(o - all) : 0;
    if (n == 0) {
        out[0] = out[1] = 0;
    } else if (n <= (size_t)size - 1) {
        memcpy(out, all, n);
        out[n] = 0;
    } else {
        n = (size_t)size - 2;
        memcpy(out, all, n);
        out[n] = out[n + 1] = 0;
    }
    free(all), free(text);
    return (int)n;
}
