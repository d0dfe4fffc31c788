/* Stand-in for transform.dll (see README.md): packs and unpacks a bill file in the second format. */
#include "billpack.h"

int trans(const char *mask, const char *src, const char *dst) { return pack_file("BTR2", src, dst); }
int utrans(const char *mask, const char *src, char **dst) { return unpack_file("BTR2", src, dst); }
