/* Stand-in for BillZipA.dll (see README.md): both bill file formats, first (ZipFileA) and
   second (transFileA). */
#include "billpack.h"

int ZipFileA(const char *mask, const char *src, const char *dst) { return pack_file("BZP1", src, dst); }
int UnzipFileA(const char *mask, const char *src, char **dst) { return unpack_file("BZP1", src, dst); }
int transFileA(const char *mask, const char *src, const char *dst) { return pack_file("BTR2", src, dst); }
int utransFileA(const char *mask, const char *src, char **dst) { return unpack_file("BTR2", src, dst); }
