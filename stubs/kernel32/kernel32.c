/* Stand-in for the two Windows profile functions of kernel32 (GetPrivateProfileStringA,
   WritePrivateProfileStringA) that src/INI文件.cs imports: written from how INI文件 calls them.
   Under Mono the strings arrive as UTF-8 and the paths Windows-style ('\' becomes '/').
   Section and key names match case-insensitively (ASCII); files are written with CRLF. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct { char **v; int n; } lines_t;

static char *unix_path(const char *p)
{
    char *s = strdup(p), *c;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

/* Reads the file into lines without their line ends; a missing file gives no lines. */
static lines_t read_lines(const char *path)
{
    lines_t L = { NULL, 0 };
    FILE *f = fopen(path, "rb");
    char *buf, *p, *e;
    long size;
    if (!f) return L;
    fseek(f, 0, SEEK_END); size = ftell(f); fseek(f, 0, SEEK_SET);
    buf = malloc(size + 1);
    size = (long)fread(buf, 1, size, f);
    buf[size] = 0;
    fclose(f);
    L.v = malloc(sizeof(char *) * (size + 1));
    for (p = buf; *p; p = *e ? e + 1 : e) {
        e = strchr(p, '\n');
        if (!e) e = p + strlen(p);
        L.v[L.n] = strndup(p, e - p);
        if (e > p && L.v[L.n][e - p - 1] == '\r') L.v[L.n][e - p - 1] = 0;
        L.n++;
    }
    free(buf);
    return L;
}

static void free_lines(lines_t *L)
{
    int i;
    for (i = 0; i < L->n; i++) free(L->v[i]);
    free(L->v);
}

/* Copies s without surrounding blanks into out (size n). */
static void trimmed(const char *s, size_t len, char *out, size_t n)
{
    while (len && isspace((unsigned char)*s)) { s++; len--; }
    while (len && isspace((unsigned char)s[len - 1])) len--;
    if (len >= n) len = n - 1;
    memcpy(out, s, len);
    out[len] = 0;
}

/* Section name of a "[name]" line into out, or 0. */
static int section_of(const char *line, char *out, size_t n)
{
    const char *b, *e;
    for (b = line; isspace((unsigned char)*b); b++) ;
    if (*b != '[' || !(e = strchr(b, ']'))) return 0;
    trimmed(b + 1, e - b - 1, out, n);
    return 1;
}

/* Key of a "key=value" line into out; returns the value start, or NULL. */
static const char *key_of(const char *line, char *out, size_t n)
{
    const char *eq = strchr(line, '=');
    if (!eq || *line == ';') return NULL;
    trimmed(line, eq - line, out, n);
    return eq + 1;
}

/* Index of the section header line, or -1; *end gets the line after the section. */
static int find_section(lines_t *L, const char *app, int *end)
{
    char name[1024];
    int i, start = -1;
    for (i = 0; i < L->n; i++) {
        if (!section_of(L->v[i], name, sizeof name)) continue;
        if (start >= 0) break;
        if (strcasecmp(name, app) == 0) start = i;
    }
    *end = i;
    return start;
}

static int find_key(lines_t *L, int start, int end, const char *key)
{
    char name[1024];
    int i;
    for (i = start + 1; i < end; i++)
        if (key_of(L->v[i], name, sizeof name) && strcasecmp(name, key) == 0) return i;
    return -1;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char *path = unix_path(file), value[4096];
    lines_t L = read_lines(path);
    int start, end, k;
    size_t len;
    const char *v;
    trimmed(def ? def : "", strlen(def ? def : ""), value, sizeof value);
    if (app && key && (start = find_section(&L, app, &end)) >= 0 && (k = find_key(&L, start, end, key)) >= 0) {
        v = key_of(L.v[k], value, sizeof value);
        trimmed(v, strlen(v), value, sizeof value);
    }
    free_lines(&L);
    free(path);
    if (size <= 0) return 0;
    len = strlen(value);
    if (len > (size_t)size - 1) {
        len = size - 1;
        while (len && ((unsigned char)value[len] & 0xC0) == 0x80) len--;   /* whole UTF-8 characters */
    }
    memcpy(ret, value, len);
    ret[len] = 0;
    return (int)len;
}

/* Returns Windows' BOOL: nonzero on success. */
int WritePrivateProfileString(const char *app, const char *key, const char *val, const char *file)
{
    char *path = unix_path(file), *line = NULL;
    lines_t L = read_lines(path);
    int start, end, k, i, at = -1, drop_from = -1, drop_to = -1;
    FILE *f;
    if (!app) { free_lines(&L); free(path); return 0; }
    start = find_section(&L, app, &end);
    if (key && val) {
        line = malloc(strlen(key) + strlen(val) + 2);
        sprintf(line, "%s=%s", key, val);
    }
    if (!key) {                                    /* null key: delete the section */
        if (start >= 0) { drop_from = start; drop_to = end; }
    } else if (start >= 0 && (k = find_key(&L, start, end, key)) >= 0) {
        drop_from = k; drop_to = k + 1;            /* null value: delete the key */
        if (line) at = k;                          /* else replace it */
    } else if (line && start >= 0) {
        for (at = end; at > start + 1 && L.v[at - 1][0] == 0; at--) ;   /* after the section's last line */
    }
    f = fopen(path, "wb");
    if (!f) { free_lines(&L); free(path); free(line); return 0; }
    for (i = 0; i <= L.n; i++) {
        if (i == at && line) fprintf(f, "%s\r\n", line);
        if (i < L.n && (i < drop_from || i >= drop_to)) fprintf(f, "%s\r\n", L.v[i]);
    }
    if (line && start < 0) fprintf(f, "[%s]\r\n%s\r\n", app, line);   /* new section at the end */
    fclose(f);
    free_lines(&L);
    free(path);
    free(line);
    return 1;
}
