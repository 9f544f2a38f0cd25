/*
 * Tests for CommandBuffer, which collects console lines for the Python engine and returns a value
 * once a complete statement has run, and for how CommandHistory steps through earlier entries.
 */
using Bookvar.Console;
using Microsoft.Scripting;
using Xunit;

namespace Bookvar.Tests
{
    public class ConsoleTests
    {
        /// <summary>
        /// A new engine is made for each test, because xUnit builds a new instance per test, so a
        /// variable such as x does not carry over.
        /// </summary>
        private readonly PythonLanguageEngine engine = new PythonLanguageEngine();

        [Fact]
        public void ExpressionReturnsItsValue()
        {
            var buffer = new CommandBuffer(engine);
            Assert.Null(buffer.Add("x = 20"));
            // An assignment returns null, but x stays defined: 20 * 2 + 2 gives 42.
            Assert.Equal(42, buffer.Add("x * 2 + 2"));
            Assert.Equal(string.Empty, buffer.Text);
            Assert.Equal("[1, 2, 3]", engine.ScriptEngine.Operations.Format(buffer.Add("[1, 2, 3]")));
        }

        [Fact]
        public void MultiLineBlockIsBufferedUntilAnEmptyLineThenRuns()
        {
            var buffer = new CommandBuffer(engine);
            Assert.Null(buffer.Add("def answer(a,"));
            Assert.Null(buffer.Add("           b):"));
            // Incomplete lines stay joined in Text; the Replace makes the check pass whichever
            // line ending is used.
            Assert.Equal("def answer(a,\n           b):", buffer.Text.Replace("\r\n", "\n"));
            Assert.Null(buffer.Add("    c = a + b"));
            Assert.Null(buffer.Add("    return c"));
            Assert.NotEqual(string.Empty, buffer.Text);
            // The empty line ends the block and runs the def, which itself returns null.
            Assert.Null(buffer.Add(string.Empty));
            Assert.Equal(string.Empty, buffer.Text);
            Assert.Equal(42, buffer.Add("answer(40, 2)"));
        }

        [Fact]
        public void SyntaxErrorSurfacesAndLeavesTheBufferEmpty()
        {
            var buffer = new CommandBuffer(engine);
            Assert.Null(buffer.Add("if True:"));
            // The bad body line raises the error at once, without waiting for an empty line, and
            // the buffer is still cleared.
            Assert.Throws<SyntaxErrorException>(() => buffer.Add("    1 +* 2"));
            Assert.Equal(string.Empty, buffer.Text);
            Assert.Equal(3, buffer.Add("1 + 2"));
        }

        [Fact]
        public void HistoryWalksBackToTheOldestAndForwardPastTheNewest()
        {
            var history = new CommandHistory();
            Assert.Equal(string.Empty, history.PreviousEntry());
            history.AddEntry("a");
            history.AddEntry("b");

            Assert.Equal("b", history.PreviousEntry());
            Assert.Equal("a", history.PreviousEntry());
            // Stops at the oldest entry instead of wrapping around.
            Assert.Equal("a", history.PreviousEntry());
            Assert.Equal("b", history.NextEntry());
            Assert.Equal(string.Empty, history.NextEntry());
            // Past the newest entry it stays at an empty string, and the next step back returns
            // the newest again.
            Assert.Equal(string.Empty, history.NextEntry());
            Assert.Equal("b", history.PreviousEntry());
        }
    }
}
