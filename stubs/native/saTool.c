/* Stand-in for saTool.dll (see README.md): sat_EC encrypts ecv under a key stream drawn from
   msk and eck and returns it as hex; sat_DC turns that hex back into ecv with the same msk and
   eck. Where the bytes it decrypts are not UTF-8 text (a wrong key), sat_DC returns an empty
   string, since Mono cannot marshal them. A plain keyed stream, not the original cipher. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static uint64_t seed(const char *msk, const char *eck)
{
    uint64_t h = 1469598103934665603ULL;
    for (const char *s = msk; s && *s; s++) h = (h ^ (unsigned char)*s) * 1099511628211ULL;
    h = (h ^ 0xff) * 1099511628211ULL;
    for (const char *s = eck; s && *s; s++) h = (h ^ (unsigned char)*s) * 1099511628211ULL;
    return h ? h : 1;
}

static unsigned char next(uint64_t *x)
{
    *x ^= *x >> 12;
    *x ^= *x << 25;
    *x ^= *x >> 27;
    return (unsigned char)((*x * 2685821657736338717ULL) >> 56);
}

char *sat_EC(const char *msk, const char *eck, const char *ecv)
{
    uint64_t x = seed(msk, eck);
    size_t n = ecv ? strlen(ecv) : 0;
    char *out = malloc(2 * n + 1);
    for (size_t i = 0; i < n; i++)
        sprintf(out + 2 * i, "%02X", (unsigned char)ecv[i] ^ next(&x));
    out[2 * n] = 0;
    return out;
}

/* Whether s is well-formed UTF-8: no stray, overlong or surrogate sequences, nothing past U+10FFFF. */
static int is_utf8(const unsigned char *s)
{
    while (*s) {
        int n = *s < 0x80 ? 0 : *s >= 0xC2 && *s < 0xE0 ? 1 : *s >= 0xE0 && *s < 0xF0 ? 2 : *s >= 0xF0 && *s < 0xF5 ? 3 : -1;
        if (n < 0) return 0;
        uint32_t c = n ? *s & (0x3F >> n) : *s;
        for (int i = 1; i <= n; i++) {
            if ((s[i] & 0xC0) != 0x80) return 0;
            c = (c << 6) | (s[i] & 0x3F);
        }
        if ((n == 2 && (c < 0x800 || (c >= 0xD800 && c < 0xE000))) || (n == 3 && (c < 0x10000 || c > 0x10FFFF))) return 0;
        s += n + 1;
    }
    return 1;
}

char *sat_DC(const char *msk, const char *eck, const char *ecv)
{
    uint64_t x = seed(msk, eck);
    size_t n = ecv ? strlen(ecv) : 0;
    char *out = malloc(n / 2 + 1);
    for (size_t i = 0; i < n / 2; i++) {
        unsigned v;
        if (sscanf(ecv + 2 * i, "%2X", &v) != 1) { out[0] = 0; return out; }
        out[i] = (char)(v ^ next(&x));
    }
    out[n / 2] = 0;
    if (!is_utf8((unsigned char *)out)) out[0] = 0;
    return out;
}
