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

/* KERNEL32: the process's command line, read from /proc, its arguments joined by spaces and
   quoted where they hold whitespace. */
#include <stdio.h>
#include <string.h>

char *GetCommandLineA(void)
{
    static char line[32768];
    char raw[32768];
    FILE *file = fopen("/proc/self/cmdline", "rb");
    size_t size = file ? fread(raw, 1, sizeof raw - 1, file) : 0, used = 0;
    if (file)
        fclose(file);
    raw[size] = 0;
    for (size_t at = 0; at < size && used + 4 < sizeof line; at += strlen(raw + at) + 1)
    {
        int quoted = strpbrk(raw + at, " \t") != NULL || !raw[at];
        used += snprintf(line + used, sizeof line - used, used ? (quoted ? " \"%s\"" : " %s") : (quoted ? "\"%s\"" : "%s"), raw + at);
    }
    line[used < sizeof line ? used : sizeof line - 1] = 0;
    return line;
}
