/*
 * Measures the time in seconds between Start and Finish with the Windows high-resolution counter.
 * The start count is one shared static field, so only one timing can run at a time.
 */
using System.Runtime.InteropServices;

namespace Utilities.Utils {
    public static class PerfomanceCounter {
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(ref
         long performanceCount);
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(ref
       long frequency);
        private static long start;

        public static void Start() {
            start = 0;
            QueryPerformanceCounter(ref start);
        }

        public static float Finish() {
            long stop = 0;
            QueryPerformanceCounter(ref stop);
            long freq = 0;
            QueryPerformanceFrequency(ref freq);

            // Ticks divided by ticks per second. For example, 5,000,000 ticks at a frequency of
            // 10,000,000 gives 0.5 seconds.
            return (float)(stop - start) / freq;
        }
    }
}
