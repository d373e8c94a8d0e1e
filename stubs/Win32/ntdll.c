/* Stand-in for ntdll.dll: NtQueryInformationFile for the file id (FileInternalInformation), read
 * with fstat from the file descriptor that a Mono file handle is. */
#include "win32stub.h"
#include <string.h>
#include <sys/stat.h>

#define STATUS_SUCCESS 0
#define STATUS_INVALID_HANDLE ((intptr_t)(int32_t)0xC0000008)
#define STATUS_INVALID_INFO_CLASS ((intptr_t)(int32_t)0xC0000003)
#define STATUS_INFO_LENGTH_MISMATCH ((intptr_t)(int32_t)0xC0000004)

struct io_status_block { uint32_t status; uint64_t information; };

EXPORT intptr_t NtQueryInformationFile(intptr_t handle, struct io_status_block *io, void *buffer, uint32_t length, int32_t infoClass)
{
    struct stat st;
    intptr_t status = STATUS_SUCCESS;
    uint64_t written = 0;
    if (infoClass != 6 /* FileInternalInformation */) status = STATUS_INVALID_INFO_CLASS;
    else if (length < 8) status = STATUS_INFO_LENGTH_MISMATCH;
    else if (fstat((int)handle, &st) != 0) status = STATUS_INVALID_HANDLE;
    else { uint64_t index = (uint64_t)st.st_ino; memcpy(buffer, &index, 8); written = 8; }
    if (io) { io->status = (uint32_t)status; io->information = written; }
    return status;
}
