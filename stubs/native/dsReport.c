/* Plain stand-in for dsReport.dll (see README.md): the report renderer isn't rebuilt; preview
   and print answer whether the report file they are handed exists. */
#include "winpath.h"

int dspreview(void *handle, const char *xml) { return file_exists(xml); }
int dsPrint(void *handle, const char *xml) { return file_exists(xml); }
