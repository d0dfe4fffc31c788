/* Shared helpers for the native stand-ins in this folder (see README.md): Libs hands them
   Windows-style paths, so '\' is read as a folder separator; files are read and written whole. */
#ifndef WINPATH_H
#define WINPATH_H
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* A malloc'd copy of path with every '\' turned into '/'. */
static inline char *unix_path(const char *path)
{
    char *p = strdup(path ? path : "");
    for (char *c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

/* Reads the file that path names into a malloc'd buffer (NUL-terminated); NULL when it can't. */
static inline unsigned char *read_file(const char *path, size_t *len)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "rb");
    free(p);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *buf = malloc(n + 1);
    if (n < 0 || fread(buf, 1, n, f) != (size_t)n) { fclose(f); free(buf); return NULL; }
    fclose(f);
    buf[n] = 0;
    *len = (size_t)n;
    return buf;
}

static inline int write_file(const char *path, const void *data, size_t len)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "wb");
    free(p);
    if (!f) return 0;
    int ok = fwrite(data, 1, len, f) == len;
    return fclose(f) == 0 && ok;
}

static inline int file_exists(const char *path)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "rb");
    free(p);
    if (f) fclose(f);
    return f != NULL;
}
#endif
