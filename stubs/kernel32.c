/*
 * Stand-in for Windows' kernel32.dll under Mono on Linux, for TorveNex's INI settings.
 * It holds only GetPrivateProfileString and WritePrivateProfileString, and hands the INI work
 * on to Debian's iniparser. A missing file or key gives the default, as on Windows.
 * Built as libkernel32.so, the name Mono looks for.
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <iniparser.h>

static dictionary *load(const char *lpFileName)
{
    return access(lpFileName, R_OK) == 0 ? iniparser_load(lpFileName) : NULL;
}

int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
                            char *lpReturnedString, int nSize, const char *lpFileName)
{
    char entry[1024];
    dictionary *ini = load(lpFileName);
    const char *value = lpDefault ? lpDefault : "";
    if (ini)
    {
        snprintf(entry, sizeof entry, "%s:%s", lpAppName, lpKeyName);
        value = iniparser_getstring(ini, entry, value);
    }
    if (nSize > 0)
    {
        snprintf(lpReturnedString, nSize, "%s", value);
    }
    if (ini)
    {
        iniparser_freedict(ini);
    }
    return nSize > 0 ? (int)strlen(lpReturnedString) : 0;
}

int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString,
                              const char *lpFileName)
{
    char entry[1024];
    FILE *file;
    dictionary *ini = load(lpFileName);
    if (!ini)
    {
        ini = dictionary_new(0);
    }
    snprintf(entry, sizeof entry, "%s:%s", lpAppName, lpKeyName);
    iniparser_set(ini, lpAppName, NULL);
    iniparser_set(ini, entry, lpString);
    file = fopen(lpFileName, "w");
    if (file)
    {
        iniparser_dump_ini(ini, file);
        fclose(file);
    }
    iniparser_freedict(ini);
    return file != NULL;
}
