/* Stand-in for Windows' Kernel32.dll: the two functions that PerfomanceCounter calls, on
 * CLOCK_MONOTONIC in nanoseconds. Preloaded (LD_PRELOAD) so that Mono finds them in its process. */
#include <stdint.h>
#include <time.h>

int QueryPerformanceCounter(int64_t *performanceCount)
{
    struct timespec now;
    if (clock_gettime(CLOCK_MONOTONIC, &now) != 0)
        return 0;
    *performanceCount = (int64_t)now.tv_sec * 1000000000 + now.tv_nsec;
    return 1;
}

int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000;
    return 1;
}
