/* Stand-in for the Windows DLLs (see win32stub.h): string and library helpers. */
#include "win32stub.h"
#include <dirent.h>
#include <dlfcn.h>
#include <strings.h>
#include <sys/stat.h>
#include <stdlib.h>
#include <string.h>

char *w32_utf16_to_utf8(const WCHAR *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
            out = realloc(out, n * 4 + 1);
        }
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = 0xC0 | (c >> 6); *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | (c >> 12); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | (c >> 18); *p++ = 0x80 | ((c >> 12) & 0x3F); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

WCHAR *w32_utf8_to_utf16(const char *s)
{
    if (!s) return NULL;
    size_t n = strlen(s);
    WCHAR *out = malloc((n + 1) * sizeof(WCHAR)), *p = out;
    const unsigned char *u = (const unsigned char *)s;
    while (*u) {
        uint32_t c = *u++;
        if (c >= 0xF0 && u[0] && u[1] && u[2]) { c = ((c & 0x07) << 18) | ((u[0] & 0x3F) << 12) | ((u[1] & 0x3F) << 6) | (u[2] & 0x3F); u += 3; }
        else if (c >= 0xE0 && u[0] && u[1]) { c = ((c & 0x0F) << 12) | ((u[0] & 0x3F) << 6) | (u[1] & 0x3F); u += 2; }
        else if (c >= 0xC0 && u[0]) { c = ((c & 0x1F) << 6) | (u[0] & 0x3F); u += 1; }
        if (c >= 0x10000) { c -= 0x10000; *p++ = 0xD800 + (c >> 10); *p++ = 0xDC00 + (c & 0x3FF); }
        else *p++ = (WCHAR)c;
    }
    *p = 0;
    return out;
}

/* Windows' file names ignore case (as MONO_IOMAP=all gives the managed code): each part of a path
 * that does not exist as written takes the case of the folder entry that matches it. */
static void match_case(char *path)
{
    struct stat st;
    char *part = path;
    while (*part) {
        while (*part == '/') part++;
        char *end = strchr(part, '/');
        if (end) *end = 0;
        if (*part && stat(path, &st) != 0) {
            if (part > path) part[-1] = 0;
            DIR *dir = opendir(part == path ? "." : part - 1 == path ? "/" : path);
            struct dirent *entry;
            while (dir && (entry = readdir(dir)) && strcasecmp(entry->d_name, part) != 0) {}
            if (dir && entry && strlen(entry->d_name) == strlen(part)) memcpy(part, entry->d_name, strlen(part));
            if (dir) closedir(dir);
            if (part > path) part[-1] = '/';
        }
        if (!end) return;
        *end = '/';
        part = end + 1;
    }
}

char *w32_local_path(const char *path)
{
    if (!path) return NULL;
    char *out = strdup(path);
    for (char *p = out; *p; p++)
        if (*p == '\\') *p = '/';
    match_case(out);
    return out;
}

void *w32_gdiplus(const char *name)
{
    static void *lib;
    static int started;
    if (!lib) lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
    if (!lib) return NULL;
    if (!started) {
        /* GdiplusStartup(token, input, output): input = { version 1, no callback, ... }. */
        struct { uint32_t version; void *cb; BOOL suppressThread; BOOL suppressCodecs; } input = { 1, NULL, 0, 0 };
        uintptr_t token = 0;
        int (*startup)(uintptr_t *, void *, void *) = (int (*)(uintptr_t *, void *, void *))dlsym(lib, "GdiplusStartup");
        if (startup) startup(&token, &input, NULL);
        started = 1;
    }
    return dlsym(lib, name);
}
