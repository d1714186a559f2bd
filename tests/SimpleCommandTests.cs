/*
 * Checks SimpleCommand. With no delegates, CanExecute is true and Execute does nothing. Otherwise
 * CanExecuteDelegate decides and ExecuteDelegate receives the parameter.
 */
using Utilities.AttachedCommandBehavior;
using Xunit;

namespace Tests
{
    public class SimpleCommandTests
    {
        [Fact]
        public void DelegatesDecideAndWithoutThemTheCommandRunsAndDoesNothing()
        {
            // Execute must not throw when ExecuteDelegate is unset.
            var empty = new SimpleCommand();
            Assert.True(empty.CanExecute(null));
            empty.Execute(null);

            object received = null;
            var command = new SimpleCommand { CanExecuteDelegate = p => p is int, ExecuteDelegate = p => received = p };
            Assert.False(command.CanExecute("text"));
            Assert.True(command.CanExecute(1));
            command.Execute(5);
            Assert.Equal(5, received);
        }
    }
}
