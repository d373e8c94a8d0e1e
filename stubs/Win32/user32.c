/* Stand-in for user32.dll. Windows here are Mono's own (XplatUI over X11), not Win32 windows, so
 * the calls that act on a window handle change nothing and answer as Windows does when nothing is
 * to be done; window messages get ids as RegisterWindowMessage gives them. */
#include "win32stub.h"
#include <errno.h>
#include <string.h>
#include <ctype.h>
#include <stdlib.h>

/* SendMessage(hWnd, msg, wParam, lParam): no Win32 window receives it; the result is 0, as for a
 * message the window does not handle (WM_SETREDRAW, WM_COPYDATA). */
EXPORT intptr_t SendMessage(void *hWnd, int32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }
EXPORT intptr_t SendMessageA(void *hWnd, int32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }
EXPORT intptr_t SendMessageW(void *hWnd, int32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }

/* SetWindowPos / ShowWindow: Mono places and shows its windows itself. ShowWindow answers
 * "was not visible before" (0); SetWindowPos reports success. */
EXPORT BOOL SetWindowPos(intptr_t hWnd, intptr_t hWndInsertAfter, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags) { return 1; }
EXPORT BOOL ShowWindow(void *hWnd, int32_t nCmdShow) { return 0; }

/* SetForegroundWindow: the window manager decides; 0 = the window was not brought forward. */
EXPORT BOOL SetForegroundWindow(intptr_t hWnd) { return 0; }

/* PeekMessage: there is no Win32 message queue, so it is always empty. */
EXPORT BOOL PeekMessage(void *msg, void *hWnd, int32_t min, int32_t max, int32_t remove) { return 0; }
EXPORT BOOL PeekMessageA(void *msg, void *hWnd, int32_t min, int32_t max, int32_t remove) { return 0; }
EXPORT BOOL PeekMessageW(void *msg, void *hWnd, int32_t min, int32_t max, int32_t remove) { return 0; }

/* DestroyIcon: icons handed out by shell32's stand-in are libgdiplus bitmaps. */
EXPORT BOOL DestroyIcon(void *hIcon)
{
    int (*dispose)(void *) = (int (*)(void *))w32_gdiplus("GdipDisposeImage");
    if (!hIcon || !dispose) { errno = ERROR_INVALID_HANDLE; return 0; }
    return dispose(hIcon) == 0;
}

/* RegisterWindowMessage: the same string (compared without case) gives the same id in every
 * process, in the range 0xC000-0xFFFF. */
static int32_t register_message(const char *s)
{
    if (!s || !*s) { errno = ERROR_INVALID_PARAMETER; return 0; }
    uint32_t h = 2166136261u;
    for (const unsigned char *p = (const unsigned char *)s; *p; p++)
        h = (h ^ (uint32_t)tolower(*p)) * 16777619u;
    return (int32_t)(0xC000 + h % 0x4000);
}

EXPORT int32_t RegisterWindowMessage(const char *s) { return register_message(s); }
/* The program declares the A entry point with CharSet.Unicode, so it arrives as UTF-16. */
EXPORT int32_t RegisterWindowMessageA(const WCHAR *s)
{
    char *u = w32_utf16_to_utf8(s);
    int32_t id = register_message(u);
    free(u);
    return id;
}
EXPORT int32_t RegisterWindowMessageW(const WCHAR *s) { return RegisterWindowMessageA(s); }

/* BroadcastSystemMessage: no other top-level Win32 window exists to receive it; the broadcast
 * itself succeeds (a positive result). */
EXPORT int32_t BroadcastSystemMessage(int32_t flags, int32_t *recipients, int32_t msg, intptr_t wParam, intptr_t lParam) { return 1; }
EXPORT int32_t BroadcastSystemMessageA(int32_t flags, int32_t *recipients, int32_t msg, intptr_t wParam, intptr_t lParam) { return 1; }
EXPORT int32_t BroadcastSystemMessageW(int32_t flags, int32_t *recipients, int32_t msg, intptr_t wParam, intptr_t lParam) { return 1; }

/* SetFocus: Mono's windows are not Win32 windows; the focus stays where it is and there is no
 * previous Win32 window to report (NULL). */
EXPORT void *SetFocus(void *hWnd) { return NULL; }
