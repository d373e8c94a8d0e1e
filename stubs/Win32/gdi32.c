/* Stand-in for gdi32.dll. Under Mono an HRGN is a libgdiplus region and an HDC a libgdiplus
 * graphics, so regions are built with libgdiplus; device capabilities describe the X screen
 * (no desktop scaling: DESKTOPVERTRES equals VERTRES, 96 dpi). */
#include "win32stub.h"
#include <dlfcn.h>
#include <stdlib.h>

/* CreateRoundRectRgn: the rectangle (right/bottom exclusive) with corners rounded by an ellipse
 * of the given size, as a region that Region.FromHrgn takes. */
EXPORT void *CreateRoundRectRgn(int32_t left, int32_t top, int32_t right, int32_t bottom, int32_t ew, int32_t eh)
{
    int (*create_path)(int, void **) = (int (*)(int, void **))w32_gdiplus("GdipCreatePath");
    int (*add_arc)(void *, float, float, float, float, float, float) = (int (*)(void *, float, float, float, float, float, float))w32_gdiplus("GdipAddPathArc");
    int (*add_rect)(void *, float, float, float, float) = (int (*)(void *, float, float, float, float))w32_gdiplus("GdipAddPathRectangle");
    int (*close_figure)(void *) = (int (*)(void *))w32_gdiplus("GdipClosePathFigure");
    int (*create_region)(void *, void **) = (int (*)(void *, void **))w32_gdiplus("GdipCreateRegionPath");
    int (*delete_path)(void *) = (int (*)(void *))w32_gdiplus("GdipDeletePath");
    if (!create_path || !add_arc || !add_rect || !close_figure || !create_region || !delete_path) return NULL;
    if (right < left) { int32_t t = left; left = right; right = t; }
    if (bottom < top) { int32_t t = top; top = bottom; bottom = t; }
    float w = (float)(right - left), h = (float)(bottom - top);
    float ex = (float)abs(ew), ey = (float)abs(eh);
    if (ex > w) ex = w;
    if (ey > h) ey = h;
    void *path = NULL, *region = NULL;
    if (create_path(0 /* FillModeAlternate */, &path) != 0) return NULL;
    if (ex < 1 || ey < 1) {
        add_rect(path, left, top, w, h);
    } else {
        add_arc(path, left, top, ex, ey, 180, 90);
        add_arc(path, right - ex, top, ex, ey, 270, 90);
        add_arc(path, right - ex, bottom - ey, ex, ey, 0, 90);
        add_arc(path, left, bottom - ey, ex, ey, 90, 90);
        close_figure(path);
    }
    if (create_region(path, &region) != 0) region = NULL;
    delete_path(path);
    return region;
}

/* DeleteObject: the only GDI objects handed out here are the regions above, so the handle is
 * deleted as a libgdiplus region, as Mono's Region.ReleaseHrgn does. */
EXPORT BOOL DeleteObject(void *obj)
{
    int (*delete_region)(void *) = (int (*)(void *))w32_gdiplus("GdipDeleteRegion");
    return obj && delete_region && delete_region(obj) == 0;
}

/* The X screen's size in pixels (1920x1080 where no X display can be opened). */
static void screen_size(int *width, int *height)
{
    static int w, h;
    if (!w) {
        w = 1920; h = 1080;
        void *x11 = dlopen("libX11.so.6", RTLD_NOW);
        if (x11) {
            void *(*open_display)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
            int (*default_screen)(void *) = (int (*)(void *))dlsym(x11, "XDefaultScreen");
            int (*display_width)(void *, int) = (int (*)(void *, int))dlsym(x11, "XDisplayWidth");
            int (*display_height)(void *, int) = (int (*)(void *, int))dlsym(x11, "XDisplayHeight");
            int (*close_display)(void *) = (int (*)(void *))dlsym(x11, "XCloseDisplay");
            void *display = (open_display && getenv("DISPLAY")) ? open_display(NULL) : NULL;
            if (display) {
                int screen = default_screen(display);
                w = display_width(display, screen);
                h = display_height(display, screen);
                close_display(display);
            }
        }
    }
    *width = w;
    *height = h;
}

EXPORT int32_t GetDeviceCaps(void *hdc, int32_t index)
{
    int w, h;
    switch (index) {
    case 8:   /* HORZRES */
    case 118: /* DESKTOPHORZRES */
        screen_size(&w, &h); return w;
    case 10:  /* VERTRES */
    case 117: /* DESKTOPVERTRES */
        screen_size(&w, &h); return h;
    case 88:  /* LOGPIXELSX */
    case 90:  /* LOGPIXELSY */
        return 96;
    case 12:  /* BITSPIXEL */
        return 32;
    case 14:  /* PLANES */
        return 1;
    default:
        return 0;
    }
}
