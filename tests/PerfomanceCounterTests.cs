/*
 * Checks that Finish returns elapsed seconds as a float: a 200 ms sleep must give between 0.2 and
 * 10.
 */
using System.Threading;
using Utilities.Utils;
using Xunit;

namespace Tests
{
    public class PerfomanceCounterTests
    {
        [Fact]
        public void FinishGivesTheSecondsSinceStart()
        {
            PerfomanceCounter.Start();
            Thread.Sleep(200);
            Assert.InRange(PerfomanceCounter.Finish(), 0.2f, 10f);
        }
    }
}
