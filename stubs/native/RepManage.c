/* Plain stand-in for RepManage.dll (see README.md): the report manager isn't rebuilt; it
   answers whether the report file it is handed exists. */
#include "winpath.h"

int OpenReportManage(void *handle, const char *xml) { return file_exists(xml); }
