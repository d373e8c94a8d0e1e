/* Stand-in for the exports of accore.dll (AutoCAD's core) that the plug-ins P/Invoke. The host is
 * the managed stand-in of stubs/AutoCAD: at start it hands two callbacks over (acStandInSetHost,
 * not an AutoCAD export), so a queued LISP expression and a command run from native code reach
 * it. Without a host the calls fail with RTERROR, as AutoCAD's do outside a document context. */
#include "win32stub.h"
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>

#define RTNORM 5100
#define RTERROR (-5001)

typedef int32_t (*queue_expr_fn)(const WCHAR *expression);
typedef int32_t (*command_fn)(void *resbuf);

static queue_expr_fn host_queue_expr;
static command_fn host_command;

EXPORT void acStandInSetHost(queue_expr_fn queue_expr, command_fn command)
{
    host_queue_expr = queue_expr;
    host_command = command;
}

/* A plug-in's P/Invoke lines go to the copy of this library in the plug-in's own folder, which
 * Mono loads apart from the host's copy: the host hands its callbacks on to that copy too. */
EXPORT void acStandInShareHost(const char *library)
{
    void *copy = dlopen(library, RTLD_LAZY);
    void (*set_host)(queue_expr_fn, command_fn) = copy ? (void (*)(queue_expr_fn, command_fn))dlsym(copy, "acStandInSetHost") : NULL;
    if (set_host)
        set_host(host_queue_expr, host_command);
}

/* ads_queueexpr: the expression runs when the current command has ended. */
EXPORT int32_t ads_queueexpr(const WCHAR *expression)
{
    if (!host_queue_expr || !expression) return RTERROR;
    return host_queue_expr(expression);
}

/* acedCmdS: runs the command (name and answers in the result buffer) inside the current one. */
EXPORT int32_t acedCmdS(void *resbuf, BOOL for_future_use, void *p_for_future_use)
{
    if (!host_command || !resbuf) return RTERROR;
    return host_command(resbuf);
}

/* acedPostCommandPrompt: the stand-in's command line shows its prompt itself. */
EXPORT void acedPostCommandPrompt(void) { }

/* The status bar progress meter: the stand-in has no status bar; the meter is written to the
 * standard error as "label: position/range" when it starts and ends. */
static int32_t meter_min, meter_max, meter_pos, meter_on;

EXPORT int32_t acedSetStatusBarProgressMeter(const WCHAR *label, int32_t min_pos, int32_t max_pos)
{
    char *text = w32_utf16_to_utf8(label);
    meter_min = min_pos;
    meter_max = max_pos;
    meter_pos = min_pos;
    meter_on = 1;
    fprintf(stderr, "[progress] %s: %d..%d\n", text ? text : "", min_pos, max_pos);
    free(text);
    return 0;
}

EXPORT int32_t acedSetStatusBarProgressMeterPos(int32_t position)
{
    if (!meter_on) return -1;
    if (position < meter_min) position = meter_min;
    if (position > meter_max) position = meter_max;
    meter_pos = position;
    return 0;
}

EXPORT void acedRestoreStatusBar(void)
{
    if (meter_on)
        fprintf(stderr, "[progress] done at %d of %d\n", meter_pos - meter_min, meter_max - meter_min);
    meter_on = 0;
}
