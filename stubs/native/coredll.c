/*
 * Stand-in for the Windows CE system libraries that QuateVo calls through P/Invoke:
 * coredll.dll (SHGetSpecialFolderPath, SystemParametersInfo, SelectObject, DeleteObject, DrawText) and
 * wininet.dll (InternetGetConnectedState). Built into libcoredll.so and mapped to those names by
 * the exe's config. Mono passes the strings as UTF-8 char*.
 *
 * Settings (environment variables):
 *   QUATEVO_APPDATA   the application data folder (default: ~/.local/share/QuateVo)
 *   QUATEVO_OEM_INFO  the device's OEM text, which picks the barcode scanner (default: empty, none)
 */
#include <errno.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define CSIDL_APPDATA 26
#define SPI_GETOEMINFO 258
#define DT_CALCRECT 0x400
#define DT_WORDBREAK 0x10
#define INTERNET_CONNECTION_LAN 2
/* A 9 pt Tahoma-like font at 96 dpi: average character width and line height in pixels. */
#define CHAR_WIDTH 7
#define LINE_HEIGHT 15

typedef struct { int left, top, right, bottom; } RECT;

static int make_dirs(const char *path)
{
    char buf[1024];
    size_t i, n = strlen(path);
    if (n >= sizeof buf)
        return -1;
    memcpy(buf, path, n + 1);
    for (i = 1; i <= n; i++) {
        if (buf[i] == '/' || buf[i] == '\0') {
            char c = buf[i];
            buf[i] = '\0';
            if (mkdir(buf, 0755) != 0 && errno != EEXIST)
                return -1;
            buf[i] = c;
        }
    }
    return 0;
}

/* Gives the application data folder, creating it; any other folder is not known here. */
int SHGetSpecialFolderPath(void *owner, char *path, int folder, int create)
{
    char buf[1024];
    const char *dir = getenv("QUATEVO_APPDATA");
    (void)owner; (void)create;
    if (folder != CSIDL_APPDATA)
        return 0;
    if (dir == NULL || *dir == '\0') {
        const char *home = getenv("HOME");
        snprintf(buf, sizeof buf, "%s/.local/share/QuateVo", home ? home : "");
        dir = buf;
    }
    if (strlen(dir) >= 255 || make_dirs(dir) != 0)
        return 0;
    strcpy(path, dir);
    return 1;
}

int SystemParametersInfo(int action, int param, char *value, int winIni)
{
    const char *oem = getenv("QUATEVO_OEM_INFO");
    (void)winIni;
    if (action != SPI_GETOEMINFO || param <= 0)
        return 0;
    snprintf(value, (size_t)param, "%s", oem ? oem : "");
    return 1;
}

/* The device context keeps no state here: selecting an object hands back the one given. */
void *SelectObject(void *hdc, void *object)
{
    (void)hdc;
    return object;
}

/* Nothing is held for a handle here, so there is nothing to free. */
int DeleteObject(void *object)
{
    (void)object;
    return 1;
}

/*
 * With DT_CALCRECT, sets the rectangle to the size of the text word-wrapped (DT_WORDBREAK) to
 * the rectangle's width, and returns the height; nothing is drawn.
 */
int DrawText(void *hdc, const char *text, int count, RECT *rect, int format)
{
    int width = rect->right - rect->left, lines = 1, line = 0, widest = 0;
    const char *p = text;
    (void)hdc; (void)count;
    if (!(format & DT_CALCRECT))
        return 0;
    while (*p) {
        int chars = 0, w;
        if (*p == '\n') {
            if (line > widest) widest = line;
            lines++; line = 0; p++;
            continue;
        }
        while (*p && *p != ' ' && *p != '\n') {
            if ((*p & 0xC0) != 0x80) chars++; /* count UTF-8 characters, not bytes */
            p++;
        }
        while (*p == ' ') { chars++; p++; }
        w = chars * CHAR_WIDTH;
        if ((format & DT_WORDBREAK) && line > 0 && line + w > width) {
            if (line > widest) widest = line;
            lines++; line = 0;
        }
        line += w;
    }
    if (line > widest) widest = line;
    rect->right = rect->left + widest;
    rect->bottom = rect->top + lines * LINE_HEIGHT;
    return lines * LINE_HEIGHT;
}

/* Connected when a network interface other than loopback is up. */
int InternetGetConnectedState(unsigned int *flags, unsigned int reserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;
    (void)reserved;
    if (getifaddrs(&list) != 0)
        return 0;
    for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
        if ((ifa->ifa_flags & IFF_UP) && !(ifa->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(list);
    if (flags != NULL)
        *flags = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
