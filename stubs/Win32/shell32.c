/* Stand-in for shell32.dll: file-type icons, icon extraction and "open folder and select". There
 * is no Windows shell here: a file that exists gets a blank icon of the asked size (a libgdiplus
 * bitmap, which is what an HICON is under Mono's System.Drawing), .exe/.dll icon resources are not
 * read (nothing is extracted), and folders open in the desktop's file manager through xdg-open. */
#include "win32stub.h"
#include <errno.h>
#include <spawn.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

extern char **environ;

#define SHGFI_ICON 0x100
#define SHGFI_SMALLICON 0x1
#define S_OK 0
#define E_FAIL ((int32_t)0x80004005)

/* A blank (transparent) square icon; NULL where libgdiplus cannot be loaded. */
static void *blank_icon(int size)
{
    int (*create)(int, int, int, int, void *, void **) = (int (*)(int, int, int, int, void *, void **))w32_gdiplus("GdipCreateBitmapFromScan0");
    int (*to_hicon)(void *, void **) = (int (*)(void *, void **))w32_gdiplus("GdipCreateHICONFromBitmap");
    int (*dispose)(void *) = (int (*)(void *))w32_gdiplus("GdipDisposeImage");
    void *bitmap = NULL, *hicon = NULL;
    if (!create || !to_hicon || !dispose) return NULL;
    if (create(size, size, 0, 0x26200A /* PixelFormat32bppARGB */, NULL, &bitmap) != 0) return NULL;
    if (to_hicon(bitmap, &hicon) != 0) hicon = NULL;
    dispose(bitmap);
    return hicon;
}

static int path_exists(const char *path)
{
    struct stat st;
    char *local = w32_local_path(path);
    int ok = local && stat(local, &st) == 0;
    free(local);
    return ok;
}

/* SHFILEINFO starts with the icon handle; the rest (index, attributes, names) is left zeroed. */
static uintptr_t get_file_info(const char *path, void *info, uint32_t infoSize, uint32_t flags)
{
    if (info && infoSize) memset(info, 0, infoSize);
    if (!path_exists(path)) { errno = ERROR_FILE_NOT_FOUND; return 0; }
    if (flags & SHGFI_ICON) {
        void *icon = blank_icon((flags & SHGFI_SMALLICON) ? 16 : 32);
        if (!icon) return 0;
        if (info && infoSize >= sizeof(void *)) *(void **)info = icon;
    }
    return 1;
}

EXPORT uintptr_t SHGetFileInfo(const char *path, uint32_t attributes, void *info, uint32_t infoSize, uint32_t flags)
{ return get_file_info(path, info, infoSize, flags); }
EXPORT uintptr_t SHGetFileInfoA(const char *path, uint32_t attributes, void *info, uint32_t infoSize, uint32_t flags)
{ return get_file_info(path, info, infoSize, flags); }
EXPORT uintptr_t SHGetFileInfoW(const WCHAR *path, uint32_t attributes, void *info, uint32_t infoSize, uint32_t flags)
{
    char *u = w32_utf16_to_utf8(path);
    uintptr_t r = get_file_info(u, info, infoSize, flags);
    free(u);
    return r;
}

/* ExtractIcon / ExtractIconEx: no icon resources are read from Windows executables here, so
 * nothing is extracted (NULL, count 0), as for a file that holds no icons. */
EXPORT void *ExtractIcon(intptr_t hInst, const char *file, int32_t index) { return NULL; }
EXPORT void *ExtractIconA(intptr_t hInst, const char *file, int32_t index) { return NULL; }
EXPORT void *ExtractIconW(intptr_t hInst, const WCHAR *file, int32_t index) { return NULL; }
static uint32_t extract_icon_ex(void **large, void **small, uint32_t count)
{
    for (uint32_t i = 0; i < count; i++) {
        if (large) large[i] = NULL;
        if (small) small[i] = NULL;
    }
    return 0;
}
EXPORT uint32_t ExtractIconEx(const char *file, int32_t index, void **large, void **small, uint32_t count) { return extract_icon_ex(large, small, count); }
EXPORT uint32_t ExtractIconExA(const char *file, int32_t index, void **large, void **small, uint32_t count) { return extract_icon_ex(large, small, count); }
EXPORT uint32_t ExtractIconExW(const WCHAR *file, int32_t index, void **large, void **small, uint32_t count) { return extract_icon_ex(large, small, count); }

/* SHParseDisplayName: an ID list here is the local path itself (malloc'd, so the caller's
 * Marshal.FreeCoTaskMem frees it). A path that does not exist gives no ID list. */
EXPORT int32_t SHParseDisplayName(const WCHAR *name, void *bindCtx, void **pidl, uint32_t sfgaoIn, uint32_t *sfgaoOut)
{
    char *u = w32_utf16_to_utf8(name);
    char *local = w32_local_path(u);
    free(u);
    if (pidl) *pidl = NULL;
    if (sfgaoOut) *sfgaoOut = 0;
    struct stat st;
    if (!local || stat(local, &st) != 0) { free(local); errno = ERROR_FILE_NOT_FOUND; return E_FAIL; }
    if (pidl) *pidl = local; else free(local);
    return S_OK;
}

/* SHOpenFolderAndSelectItems: opens the folder in the file manager (xdg-open); file managers
 * opened that way cannot be told which items to select. */
EXPORT int32_t SHOpenFolderAndSelectItems(const char *folder, uint32_t count, const char **items, uint32_t flags)
{
    if (!folder) return E_FAIL;
    pid_t pid;
    char *argv[] = { "xdg-open", (char *)folder, NULL };
    if (posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ) != 0) return E_FAIL;
    return S_OK;
}
