/* Stand-in for the C runtime functions that the module calls: MSVC's operator new and delete,
   the atomic adds, _cexit and _invalid_parameter_noinfo_noreturn. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

void *new(uint32_t size) { return malloc(size ? size : 1); }

void delete(void *block, uint32_t size)
{
    (void)size;
    free(block);
}

/* Each returns the value before the addition. */
uint32_t AtomicAddSeqCst(uint32_t *target, uint32_t value) { return __atomic_fetch_add(target, value, __ATOMIC_SEQ_CST); }
uint32_t AtomicAddRelaxed(uint32_t *target, uint32_t value) { return __atomic_fetch_add(target, value, __ATOMIC_RELAXED); }
uint32_t AtomicAddAcquire(uint32_t *target, uint32_t value) { return __atomic_fetch_add(target, value, __ATOMIC_ACQUIRE); }
uint32_t AtomicAddRelease(uint32_t *target, uint32_t value) { return __atomic_fetch_add(target, value, __ATOMIC_RELEASE); }

/* The runtime's exit-time cleanup without ending the process: flush the streams. */
void _cexit(void) { fflush(NULL); }

void _invalid_parameter_noinfo_noreturn(void) { abort(); }
