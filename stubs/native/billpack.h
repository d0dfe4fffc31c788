/* Bill file packing shared by the BillZip, BillZipA and transform stand-ins (see README.md).
   A packed file is a 4-byte magic naming its format, the unpacked length (8 bytes, little
   endian) and the content compressed with zlib. The first format (ZipBill, ZipFileA) writes
   "BZP1", the second (trans, transFileA) "BTR2"; an unpack call refuses any other magic, which
   is how Libs tells the formats apart. The mask Libs passes is not used: Libs packs and unpacks
   with masks that differ, and must read back what it wrote. */
#ifndef BILLPACK_H
#define BILLPACK_H
#include <zlib.h>
#include "winpath.h"

static int pack_file(const char *magic, const char *src, const char *dst)
{
    size_t len;
    unsigned char *in = read_file(src, &len);
    if (!in) return 0;
    uLongf clen = compressBound(len);
    unsigned char *out = malloc(12 + clen);
    memcpy(out, magic, 4);
    for (int i = 0; i < 8; i++) out[4 + i] = (unsigned char)((unsigned long long)len >> (8 * i));
    int ok = compress2(out + 12, &clen, in, len, Z_BEST_COMPRESSION) == Z_OK
        && write_file(dst, out, 12 + clen);
    free(in);
    free(out);
    return ok;
}

/* Unpacks src into *dst; an empty *dst becomes src + ".xml", returned through dst. */
static int unpack_file(const char *magic, const char *src, char **dst)
{
    size_t len;
    unsigned char *in = read_file(src, &len);
    if (!in) return 0;
    if (len < 12 || memcmp(in, magic, 4) != 0) { free(in); return 0; }
    unsigned long long n = 0;
    for (int i = 0; i < 8; i++) n |= (unsigned long long)in[4 + i] << (8 * i);
    uLongf outlen = (uLongf)n;
    unsigned char *out = malloc(n + 1);
    int ok = uncompress(out, &outlen, in + 12, len - 12) == Z_OK && outlen == n;
    if (ok && (*dst == NULL || **dst == 0)) {
        char *name = malloc(strlen(src) + 5);
        strcpy(name, src);
        strcat(name, ".xml");
        free(*dst);
        *dst = name;
    }
    ok = ok && write_file(*dst, out, outlen);
    free(in);
    free(out);
    return ok;
}
#endif
