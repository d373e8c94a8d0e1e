/* Stand-in for the exports of Dravidor.AutoCAD.Native.arx (the native AutoCAD helper). The host
 * here is the managed stand-in of stubs/AutoCAD, which has no layout tab bar and no document
 * window title to change, so both calls have nothing to do. */
#include "win32stub.h"

EXPORT void UpdateLayoutTabs(void) { }
EXPORT void SetDocTitle(const WCHAR *title) { }
