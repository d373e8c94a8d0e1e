/* Stand-in for mpr.dll (network drive connections, "net use"). A drive letter is connected to a
 * network path that this machine reaches as a local folder (backslashes read as slashes); the
 * connections are kept in a table of this process. */
#include "win32stub.h"
#include <errno.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define NO_ERROR 0
#define ERROR_BAD_NETPATH 53
#define UNIVERSAL_NAME_INFO_LEVEL 1
#define REMOTE_NAME_INFO_LEVEL 2

/* NETRESOURCE with CharSet.Auto (8-bit strings under Mono). */
struct net_resource { int32_t scope, type, displayType, usage; const char *localName, *remoteName, *comment, *provider; };

struct connection { char *local, *remote; struct connection *next; };
static struct connection *s_connections;
static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;

static struct connection **find(const char *local)
{
    struct connection **p = &s_connections;
    while (*p && strcasecmp((*p)->local, local) != 0) p = &(*p)->next;
    return p;
}

static int32_t add_connection(const char *local, const char *remote)
{
    if (!remote || !*remote) return ERROR_INVALID_PARAMETER;
    char *path = w32_local_path(remote);
    struct stat st;
    int reachable = stat(path, &st) == 0 && S_ISDIR(st.st_mode);
    free(path);
    if (!reachable) return ERROR_BAD_NETPATH;
    if (!local || !*local) return NO_ERROR; /* a connection without a drive letter */
    pthread_mutex_lock(&s_lock);
    struct connection **p = find(local);
    int32_t r = NO_ERROR;
    if (*p) r = ERROR_ALREADY_ASSIGNED;
    else { struct connection *c = calloc(1, sizeof *c); c->local = strdup(local); c->remote = strdup(remote); *p = c; }
    pthread_mutex_unlock(&s_lock);
    return r;
}

EXPORT int32_t WNetAddConnection2(struct net_resource *res, const char *password, const char *user, int32_t flags)
{ return res ? add_connection(res->localName, res->remoteName) : ERROR_INVALID_PARAMETER; }
EXPORT int32_t WNetAddConnection2A(struct net_resource *res, const char *password, const char *user, int32_t flags)
{ return WNetAddConnection2(res, password, user, flags); }

EXPORT int32_t WNetCancelConnection2(const char *name, int32_t flags, BOOL force)
{
    if (!name) return ERROR_INVALID_PARAMETER;
    pthread_mutex_lock(&s_lock);
    struct connection **p = find(name), *c = *p;
    if (c) { *p = c->next; free(c->local); free(c->remote); free(c); }
    pthread_mutex_unlock(&s_lock);
    return c ? NO_ERROR : ERROR_NOT_CONNECTED;
}
EXPORT int32_t WNetCancelConnection2A(const char *name, int32_t flags, BOOL force) { return WNetCancelConnection2(name, flags, force); }

/* WNetGetUniversalName: "X:\rest" on a connected drive gives "\\server\share\rest". The buffer
 * holds UNIVERSAL_NAME_INFO (one pointer) or REMOTE_NAME_INFO (three) followed by the strings. */
EXPORT int32_t WNetGetUniversalName(const char *localPath, int32_t level, void *buffer, int32_t *size)
{
    if (!localPath || !size || (level != UNIVERSAL_NAME_INFO_LEVEL && level != REMOTE_NAME_INFO_LEVEL)) return ERROR_INVALID_PARAMETER;
    if (strlen(localPath) < 2 || localPath[1] != ':') return ERROR_NOT_CONNECTED;
    char drive[3] = { localPath[0], ':', 0 };
    const char *rest = localPath + 2;
    pthread_mutex_lock(&s_lock);
    struct connection *c = *find(drive);
    char *remote = c ? strdup(c->remote) : NULL;
    pthread_mutex_unlock(&s_lock);
    if (!remote) return ERROR_NOT_CONNECTED;
    size_t nremote = strlen(remote), nrest = strlen(rest);
    size_t header = (level == UNIVERSAL_NAME_INFO_LEVEL ? 1 : 3) * sizeof(char *);
    size_t need = header + (nremote + nrest + 1) + (level == REMOTE_NAME_INFO_LEVEL ? (nremote + 1) + (nrest + 1) : 0);
    if ((size_t)*size < need) { *size = (int32_t)need; free(remote); return ERROR_MORE_DATA; }
    char **ptrs = buffer, *s = (char *)buffer + header;
    ptrs[0] = s; memcpy(s, remote, nremote); memcpy(s + nremote, rest, nrest + 1); s += nremote + nrest + 1;
    if (level == REMOTE_NAME_INFO_LEVEL) {
        ptrs[1] = s; memcpy(s, remote, nremote + 1); s += nremote + 1;
        ptrs[2] = s; memcpy(s, rest, nrest + 1);
    }
    free(remote);
    return NO_ERROR;
}
EXPORT int32_t WNetGetUniversalNameA(const char *localPath, int32_t level, void *buffer, int32_t *size) { return WNetGetUniversalName(localPath, level, buffer, size); }
