/* Stand-in for the Windows DLL entry points (user32, shell32, gdi32, kernel32, mpr, ntdll and the
 * AutoCAD .arx and accore exports) that the project's P/Invoke lines call. Built with gcc into libwin32stub.so;
 * Mono's <dllmap> (Win32.dllmap.config, copied next to each assembly as <assembly>.config) sends
 * those DLL names here. Shared helpers. */
#ifndef WIN32STUB_H
#define WIN32STUB_H

#include <stddef.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

typedef int32_t BOOL;
typedef uint16_t WCHAR;

/* Win32 error codes the stand-ins report through errno (Mono reads errno for SetLastError). */
#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_MORE_DATA 234
#define ERROR_ALREADY_ASSIGNED 85
#define ERROR_NOT_CONNECTED 2250

/* A UTF-16 string (CharSet.Unicode) copied to a new UTF-8 string; free() it. */
char *w32_utf16_to_utf8(const WCHAR *s);
/* A UTF-8 string copied to a new UTF-16 string; free() it. */
WCHAR *w32_utf8_to_utf16(const char *s);
/* Windows path ("C:\a\b") to a local path: backslashes become slashes. New string; free() it. */
char *w32_local_path(const char *path);
/* Function of libgdiplus (the GDI+ that Mono's System.Drawing uses), or NULL. */
void *w32_gdiplus(const char *name);

#endif
