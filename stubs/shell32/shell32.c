/*
 * Stand-in for the Windows shell's Shell32.dll, built into libShell32.so: this machine has no
 * Windows shell. SHChangeNotify only says that file associations changed, with the event id.
 */
#include <stdio.h>

int SHChangeNotify(int eventId, int flags, void *item1, void *item2)
{
    printf("Shell32 stand-in: file associations changed (event 0x%08x)\n", eventId);
    fflush(stdout);
    return 0;
}
