/* Stand-in for kernel32.dll: MS-DOS device names (the drive letters of "subst") kept in a table of
 * this process, and file information read with fstat from the file descriptor that a Mono file
 * handle is; CreateFile/GetFinalPathNameByHandle/CloseHandle on such descriptors. */
#define _GNU_SOURCE
#include "win32stub.h"
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

#define DDD_RAW_TARGET_PATH 0x1
#define DDD_REMOVE_DEFINITION 0x2
#define DDD_EXACT_MATCH_ON_REMOVE 0x4

struct dos_device { char *name, *target; struct dos_device *next; };
static struct dos_device *s_devices;
static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;

static BOOL define_dos_device(uint32_t flags, const char *name, const char *target)
{
    if (!name || !*name) { errno = ERROR_INVALID_PARAMETER; return 0; }
    pthread_mutex_lock(&s_lock);
    struct dos_device **p = &s_devices;
    while (*p && strcasecmp((*p)->name, name) != 0) p = &(*p)->next;
    if (flags & DDD_REMOVE_DEFINITION) {
        struct dos_device *d = *p;
        int match = d && (!(flags & DDD_EXACT_MATCH_ON_REMOVE) || !target ||
                          strcmp(d->target + ((flags & DDD_RAW_TARGET_PATH) ? 0 : 4), target) == 0);
        if (match) { *p = d->next; free(d->name); free(d->target); free(d); }
        pthread_mutex_unlock(&s_lock);
        if (!match) { errno = ERROR_FILE_NOT_FOUND; return 0; }
        return 1;
    }
    if (!target) { pthread_mutex_unlock(&s_lock); errno = ERROR_INVALID_PARAMETER; return 0; }
    struct dos_device *d = *p;
    if (!d) { d = calloc(1, sizeof *d); d->name = strdup(name); *p = d; }
    free(d->target);
    if (flags & DDD_RAW_TARGET_PATH) d->target = strdup(target);
    else { d->target = malloc(strlen(target) + 5); strcpy(d->target, "\\??\\"); strcat(d->target, target); }
    pthread_mutex_unlock(&s_lock);
    return 1;
}

/* Writes "target\0\0" and returns the characters stored; 0 when the name is not defined. */
static uint32_t query_dos_device(const char *name, char *buffer, uint32_t max)
{
    if (!name) { errno = ERROR_INVALID_PARAMETER; return 0; }
    pthread_mutex_lock(&s_lock);
    struct dos_device *d = s_devices;
    while (d && strcasecmp(d->name, name) != 0) d = d->next;
    uint32_t n = 0;
    if (!d) errno = ERROR_FILE_NOT_FOUND;
    else if (strlen(d->target) + 2 > max) errno = ERROR_INSUFFICIENT_BUFFER;
    else { strcpy(buffer, d->target); n = (uint32_t)strlen(d->target) + 2; buffer[n - 1] = 0; }
    pthread_mutex_unlock(&s_lock);
    return n;
}

EXPORT BOOL DefineDosDevice(uint32_t flags, const char *name, const char *target) { return define_dos_device(flags, name, target); }
EXPORT BOOL DefineDosDeviceA(uint32_t flags, const char *name, const char *target) { return define_dos_device(flags, name, target); }
EXPORT BOOL DefineDosDeviceW(uint32_t flags, const WCHAR *name, const WCHAR *target)
{
    char *n = w32_utf16_to_utf8(name), *t = w32_utf16_to_utf8(target);
    BOOL r = define_dos_device(flags, n, t);
    free(n); free(t);
    return r;
}
EXPORT uint32_t QueryDosDevice(const char *name, char *buffer, uint32_t max) { return query_dos_device(name, buffer, max); }
EXPORT uint32_t QueryDosDeviceA(const char *name, char *buffer, uint32_t max) { return query_dos_device(name, buffer, max); }
EXPORT uint32_t QueryDosDeviceW(const WCHAR *name, WCHAR *buffer, uint32_t max)
{
    char *n = w32_utf16_to_utf8(name);
    char tmp[4096];
    uint32_t r = query_dos_device(n, tmp, sizeof tmp);
    free(n);
    if (!r) return 0;
    WCHAR *w = w32_utf8_to_utf16(tmp);
    size_t len = 0;
    while (w[len]) len++;
    if (len + 2 > max) { free(w); errno = ERROR_INSUFFICIENT_BUFFER; return 0; }
    memcpy(buffer, w, (len + 1) * sizeof(WCHAR));
    buffer[len + 1] = 0;
    free(w);
    return (uint32_t)len + 2;
}

/* BY_HANDLE_FILE_INFORMATION. */
struct file_info {
    uint32_t attributes;
    uint32_t creation[2], lastAccess[2], lastWrite[2];
    uint32_t volumeSerial, sizeHigh, sizeLow, links, indexHigh, indexLow;
};

static void to_filetime(time_t sec, long nsec, uint32_t ft[2])
{
    uint64_t t = ((uint64_t)sec + 11644473600ULL) * 10000000ULL + (uint64_t)nsec / 100;
    ft[0] = (uint32_t)t;
    ft[1] = (uint32_t)(t >> 32);
}

/* A Mono file handle is the file descriptor itself. */
EXPORT BOOL GetFileInformationByHandle(intptr_t handle, struct file_info *info)
{
    struct stat st;
    if (!info || fstat((int)handle, &st) != 0) { errno = ERROR_INVALID_HANDLE; return 0; }
    memset(info, 0, sizeof *info);
    info->attributes = S_ISDIR(st.st_mode) ? 0x10 : 0x80;
    if (!(st.st_mode & (S_IWUSR | S_IWGRP | S_IWOTH))) info->attributes |= 0x1;
    to_filetime(st.st_ctim.tv_sec, st.st_ctim.tv_nsec, info->creation);
    to_filetime(st.st_atim.tv_sec, st.st_atim.tv_nsec, info->lastAccess);
    to_filetime(st.st_mtim.tv_sec, st.st_mtim.tv_nsec, info->lastWrite);
    info->volumeSerial = (uint32_t)st.st_dev;
    info->sizeHigh = (uint32_t)((uint64_t)st.st_size >> 32);
    info->sizeLow = (uint32_t)st.st_size;
    info->links = (uint32_t)st.st_nlink;
    info->indexHigh = (uint32_t)((uint64_t)st.st_ino >> 32);
    info->indexLow = (uint32_t)st.st_ino;
    return 1;
}

/* GetFinalPathNameByHandle: the path the descriptor is open on, with symbolic links resolved. */
static uint32_t final_path(intptr_t handle, char *out, size_t size)
{
    char link[64], path[PATH_MAX];
    snprintf(link, sizeof link, "/proc/self/fd/%d", (int)handle);
    ssize_t n = readlink(link, path, sizeof path - 1);
    if (n < 0) { errno = ERROR_INVALID_HANDLE; return 0; }
    path[n] = 0;
    if ((size_t)n + 1 > size) return (uint32_t)n + 1;
    memcpy(out, path, (size_t)n + 1);
    return (uint32_t)n;
}
EXPORT uint32_t GetFinalPathNameByHandleA(intptr_t handle, char *buffer, uint32_t size, uint32_t flags) { return final_path(handle, buffer, size); }
/* The program declares it with CharSet.Unicode, which Mono looks up undecorated first. */
EXPORT uint32_t GetFinalPathNameByHandle(intptr_t handle, WCHAR *buffer, uint32_t size, uint32_t flags)
{
    char path[PATH_MAX];
    uint32_t n = final_path(handle, path, sizeof path);
    if (!n) return 0;
    WCHAR *w = w32_utf8_to_utf16(path);
    size_t len = 0;
    while (w[len]) len++;
    if (len + 1 > size) { free(w); return (uint32_t)len + 1; }
    memcpy(buffer, w, (len + 1) * sizeof(WCHAR));
    free(w);
    return (uint32_t)len;
}
EXPORT uint32_t GetFinalPathNameByHandleW(intptr_t handle, WCHAR *buffer, uint32_t size, uint32_t flags)
{ return GetFinalPathNameByHandle(handle, buffer, size, flags); }

/* CreateFile: opens an existing file or folder as a file descriptor (the handle) for the calls
 * above; only OPEN_EXISTING is served, as nothing else is asked for. INVALID_HANDLE_VALUE (-1)
 * when it does not exist. */
static intptr_t create_file(const char *name, uint32_t disposition)
{
    if (disposition != 3 /* OPEN_EXISTING */) { errno = ERROR_INVALID_PARAMETER; return -1; }
    char *local = w32_local_path(name);
    int fd = local ? open(local, O_PATH | O_CLOEXEC) : -1;
    free(local);
    if (fd < 0) { errno = ERROR_FILE_NOT_FOUND; return -1; }
    return fd;
}
EXPORT intptr_t CreateFileA(const char *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *templ)
{ return create_file(name, disposition); }
/* Declared with CharSet.Unicode by the program. */
EXPORT intptr_t CreateFile(const WCHAR *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *templ)
{
    char *u = w32_utf16_to_utf8(name);
    intptr_t r = create_file(u, disposition);
    free(u);
    return r;
}
EXPORT intptr_t CreateFileW(const WCHAR *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *templ)
{ return CreateFile(name, access, share, security, disposition, flags, templ); }

EXPORT BOOL CloseHandle(intptr_t handle)
{
    if (close((int)handle) != 0) { errno = ERROR_INVALID_HANDLE; return 0; }
    return 1;
}
