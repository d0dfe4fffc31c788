/* Stand-in for ZipStrUtil.dll (see README.md): a string is packed as the base64 text of its
   zlib-compressed bytes and unpacked back; text that isn't such a packing is refused. ZipStrA
   and UnzipStrA do the same from the file src names to the file dst names. */
#include <zlib.h>
#include "winpath.h"

static const char B64[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

static char *pack(const unsigned char *in, size_t len)
{
    uLongf clen = compressBound(len);
    unsigned char *c = malloc(clen);
    if (compress2(c, &clen, in, len, Z_BEST_COMPRESSION) != Z_OK) { free(c); return NULL; }
    char *out = malloc(4 * ((clen + 2) / 3) + 1), *o = out;
    for (size_t i = 0; i < clen; i += 3) {
        unsigned v = c[i] << 16 | (i + 1 < clen ? c[i + 1] << 8 : 0) | (i + 2 < clen ? c[i + 2] : 0);
        *o++ = B64[v >> 18 & 63];
        *o++ = B64[v >> 12 & 63];
        *o++ = i + 1 < clen ? B64[v >> 6 & 63] : '=';
        *o++ = i + 2 < clen ? B64[v & 63] : '=';
    }
    *o = 0;
    free(c);
    return out;
}

/* The unpacked text, malloc'd and NUL-terminated, or NULL when text is no packing. */
static char *unpack(const char *text, size_t *outlen)
{
    size_t n = strlen(text), clen = 0;
    if (n == 0 || n % 4) return NULL;
    unsigned char *c = malloc(n / 4 * 3);
    for (size_t i = 0; i < n; i += 4) {
        unsigned v = 0;
        int pad = 0;
        for (int k = 0; k < 4; k++) {
            const char *p = text[i + k] ? strchr(B64, text[i + k]) : NULL;
            if (text[i + k] == '=' && i + 4 == n && k >= 2) { pad++; v <<= 6; continue; }
            if (!p || pad) { free(c); return NULL; }
            v = v << 6 | (unsigned)(p - B64);
        }
        c[clen++] = v >> 16;
        if (pad < 2) c[clen++] = v >> 8 & 255;
        if (pad < 1) c[clen++] = v & 255;
    }
    z_stream z = {0};
    size_t cap = clen * 4 + 64;
    char *out = malloc(cap);
    inflateInit(&z);
    z.next_in = c;
    z.avail_in = clen;
    int r;
    do {
        if (z.total_out + 1 >= cap) out = realloc(out, cap *= 2);
        z.next_out = (unsigned char *)out + z.total_out;
        z.avail_out = cap - 1 - z.total_out;
        r = inflate(&z, Z_NO_FLUSH);
    } while (r == Z_OK);
    *outlen = z.total_out;
    inflateEnd(&z);
    free(c);
    if (r != Z_STREAM_END) { free(out); return NULL; }
    out[*outlen] = 0;
    return out;
}

static int give(char **dst, char *s)
{
    if (!s) return 0;
    free(*dst);
    *dst = s;
    return 1;
}

int ZipStr(const char *src, char **dst) { return give(dst, pack((const unsigned char *)src, strlen(src))); }

int UnzipStr(const char *src, char **dst)
{
    size_t n;
    return give(dst, unpack(src, &n));
}

int ZipStrA(const char *src, const char *dst)
{
    size_t n;
    unsigned char *in = read_file(src, &n);
    char *out = in ? pack(in, n) : NULL;
    int ok = out && write_file(dst, out, strlen(out));
    free(in);
    free(out);
    return ok;
}

int UnzipStrA(const char *src, const char *dst)
{
    size_t n, len;
    char *in = (char *)read_file(src, &n);
    char *out = in ? unpack(in, &len) : NULL;
    int ok = out && write_file(dst, out, len);
    free(in);
    free(out);
    return ok;
}
