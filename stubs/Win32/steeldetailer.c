/* Stand-in for the exports of CallaTia.SteelDetailer.arx, the steel detailer that runs beside the
 * plug-in in AutoCAD. It is not here: its material lists are neither deleted, scanned nor
 * reprocessed, and each call reports RTNORM, as the arx does when it has nothing to do. */
#include "win32stub.h"

#define RTNORM 5100

EXPORT int32_t DoMaterialDelete(void) { return RTNORM; }
EXPORT int32_t DoMaterialScan(void) { return RTNORM; }
EXPORT int32_t ReprocessAllLayouts(void) { return RTNORM; }
