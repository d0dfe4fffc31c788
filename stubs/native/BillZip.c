/* Stand-in for BillZip.dll (see README.md): packs and unpacks a bill file in the first format. */
#include "billpack.h"

int ZipBill(const char *mask, const char *src, const char *dst) { return pack_file("BZP1", src, dst); }
int UnzipBill(const char *mask, const char *src, char **dst) { return unpack_file("BZP1", src, dst); }
