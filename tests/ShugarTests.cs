/*
 * Checks that GetBoolValue returns the value, inverted when the parameter is true or the string
 * "True", and treats a null value as false.
 */
using Utilities.Converters;
using Xunit;

namespace Tests
{
    public class ShugarTests
    {
        [Fact]
        public void ParameterInvertsTheValueAndNullIsFalse()
        {
            Assert.True(Shugar.GetBoolValue(true, null, null));
            Assert.False(Shugar.GetBoolValue(true, true, null));
            Assert.True(Shugar.GetBoolValue(false, "True", null));
            Assert.False(Shugar.GetBoolValue(null, null, null));
        }
    }
}
