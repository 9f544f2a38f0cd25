namespace Bookvar.Console {
    using System;
    using System.Text;

    /// <summary>
    /// Buffers content until a command can be executed.
    /// </summary>
    internal sealed class CommandBuffer
    {
        /// <summary>
        /// The language engine used to execute commands.
        /// </summary>
        private readonly ILanguageEngine engine;
        
        /// <summary>
        /// The command text that is being buffered.
        /// </summary>
        private readonly StringBuilder commandText;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandBuffer"/> class.
        /// </summary>
        /// 
        /// <param name="engine">
        /// The language engine used to execute commands.
        /// </param>
        public CommandBuffer(ILanguageEngine engine)
        {
            if (engine == null)
            {
                throw new ArgumentNullException("engine");
            }

            this.engine = engine;
            this.commandText = new StringBuilder();
        }

        /// <summary>
        /// Gets the buffer's current contents.
        /// </summary>
        public string Text
        {
            get
            {
                return this.commandText.ToString();
            }
        }

        /// <summary>
        /// Adds content to the buffer and executes it if needed.
        /// </summary>
        /// 
        /// <param name="text">
        /// The command text to add.
        /// </param>
        /// 
        /// <returns>
        /// The result of the executed command, or null if the command should 
        /// not be executed yet (i.e. more lines need to be buffered before a
        /// command can be executed). Note that the result of the command may
        /// be null as well.
        /// </returns>
        public object Add(string text)
        {
            // An expression is evaluated immediately only when nothing is buffered. Once a block
            // is in progress, even a valid expression line is appended to it.
            if (this.engine.IsExpressionValid(text) && this.commandText.Length == 0)
            {
                // Calculate the value of the expression immediately
                return this.engine.ScriptEngine.Execute<object>(text, this.engine.CurrentModule);
            }
            
            // Add a line break if we already have some text
            if (this.commandText.Length > 0)
            {
                // A line break goes only between lines, never before the first one. For example,
                // "if x:" followed by "  y" becomes "if x:" + newline + "  y".
                this.commandText.AppendLine();
            }

            // Then add the text
            this.commandText.Append(text);

            // Execute the code if the statement is complete
            var commandText = this.commandText.ToString();
            // Execution happens only once the engine reports the buffered statement complete.
            // Until then, lines keep accumulating.
            if (this.engine.IsStatementComplete(commandText))
            {
                try
                {
                    this.engine.ScriptEngine.Execute(commandText, this.engine.CurrentModule);
                }
                finally
                {
                    // The buffer is cleared in finally, so a block that throws is not carried into
                    // the next input.
                    this.commandText.Length = 0;
                }
            }

            // Executed statements and still-buffering input both return null. Only an immediately
            // evaluated expression returns a value.
            return null;
        }
    }
}
