/* Stand-in for IniAccess.dll (see README.md): SetIniValue writes key=value into [section] of
   an ini file, creating the file, the section or the key where missing. */
#include <strings.h>
#include "winpath.h"

static int is_section(const char *line, size_t len, const char *sect)
{
    size_t n = strlen(sect);
    return len == n + 2 && line[0] == '[' && line[n + 1] == ']' && strncasecmp(line + 1, sect, n) == 0;
}

void SetIniValue(const char *iniFile, const char *iniSect, const char *iniKey, const char *iniValue)
{
    size_t len = 0;
    char *old = (char *)read_file(iniFile, &len);
    if (!old) old = calloc(1, 1);
    size_t cap = len + strlen(iniSect) + strlen(iniKey) + strlen(iniValue) + 16;
    char *out = malloc(cap), *o = out;
    int inSect = 0, done = 0;
    char *line = old;
    while (*line) {
        char *eol = strchr(line, '\n');
        char *next = eol ? eol + 1 : line + strlen(line);
        size_t l = (eol ? eol : next) - line;
        if (l && line[l - 1] == '\r') l--;
        if (!done && line[0] == '[') {
            if (inSect) { o += sprintf(o, "%s=%s\n", iniKey, iniValue); done = 1; }
            inSect = is_section(line, l, iniSect);
        }
        size_t k = strlen(iniKey);
        if (!done && inSect && strncasecmp(line, iniKey, k) == 0 && line[k] == '=') {
            o += sprintf(o, "%s=%s\n", iniKey, iniValue);
            done = 1;
        } else {
            memcpy(o, line, next - line);
            o += next - line;
            if (!eol) *o++ = '\n';
        }
        line = next;
    }
    if (!done && !inSect) o += sprintf(o, "[%s]\n", iniSect);
    if (!done) o += sprintf(o, "%s=%s\n", iniKey, iniValue);
    write_file(iniFile, out, o - out);
    free(old);
    free(out);
}
