/* Stand-in for saTool.dll (see README.md): sat_EC encrypts ecv under a key stream drawn from
   msk and eck and returns it as hex; sat_DC turns that hex back into ecv with the same msk and
   eck. A plain keyed stream, not the original cipher. */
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
    return out;
}
