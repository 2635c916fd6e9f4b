/* Stand-in for the Windows API functions that the module calls (KERNEL32 and USER32). */
#include <stdint.h>
#include <stdlib.h>

static const uintptr_t pointer_key = (uintptr_t)0x5a5a5a5a5a5a5a5aULL;

void *EncodePointer(void *ptr) { return (void *)((uintptr_t)ptr ^ pointer_key); }

void *DecodePointer(void *ptr) { return (void *)((uintptr_t)ptr ^ pointer_key); }

/* GMEM_ZEROINIT (0x40) clears the block; the other flags change nothing here. */
void *GlobalAlloc(uint32_t flags, uint32_t bytes)
{
    return (flags & 0x40u) ? calloc(1, bytes ? bytes : 1) : malloc(bytes ? bytes : 1);
}

/* USER32: the foreground window is the last one brought to the front. */
static void *foreground_window;

int SetForegroundWindow(void *window)
{
    foreground_window = window;
    return window != NULL;
}

void *GetForegroundWindow(void) { return foreground_window; }
