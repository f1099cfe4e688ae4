/* A stand-in for Windows' Kernel32.dll: just the two tick counts that src/API.cs imports. */
#include <stdint.h>
#include <time.h>

uint64_t GetTickCount64(void)
{
    struct timespec now;
    clock_gettime(CLOCK_BOOTTIME, &now);
    return (uint64_t)now.tv_sec * 1000 + now.tv_nsec / 1000000;
}

uint32_t GetTickCount(void)
{
    return (uint32_t)GetTickCount64();
}
