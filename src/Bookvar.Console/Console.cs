namespace Bookvar.Console
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;

    /// <summary>
    /// Type of text to show inside console.
    /// </summary>
    public enum TextType
    {
        /// <summary>
        /// The default text style.
        /// </summary>
        Default, 

        /// <summary>
        /// The style used for a line where the user has typed input into the console.
        /// </summary>
        Input, 

        /// <summary>
        /// The style used for the prompt.
        /// </summary>
        Prompt,

        /// <summary>
        /// The style used for text that is written as a result of executing code (e.g. using Python's print keyword).
        /// </summary>
        Output, 

        /// <summary>
        /// The style used for error text.
        /// </summary>
        Error, 
        
        /// <summary>
        /// The style used for headers (e.g. the initial header text when the console starts).
        /// </summary>
        Header, 

        /// <summary>
        /// The style used for Python comments (i.e. text following a # character).
        /// </summary>
        Comment,
        
        /// <summary>
        /// The style used for Python strings (e.g. any text between "quotes").
        /// </summary>
        String,

        /// <summary>
        /// The style used for Python keywords.
        /// </summary>
        Keyword
    }

    /// <summary>
    /// A Python programmer's console.
    /// </summary>
    public class Console : Editor
    {
        /// <summary>
        /// Buffer continuation lines until we have a full command so we know how to execute it.
        /// </summary>
        private readonly CommandBuffer commandBuffer;

        /// <summary>
        /// Store a history of commands executed so that the user can retrieve them using the up/down cursor keys. 
        /// </summary>
        private readonly CommandHistory commandHistory;

        /// <summary>
        /// Length of prompts inserted by code (prompt change depending on whether statement is complete, multi-line continuation etc).
        /// </summary>
        private int currentPromptLength;

        /// <summary>
        /// Initializes a new instance of the <see cref="Console"/> class.
        /// </summary>
        public Console()
        {
            // The buffer throws ArgumentNullException for a null engine, so LanguageEngine must
            // already be set up by the time this constructor body runs.
            this.commandHistory = new CommandHistory();
            this.commandBuffer = new CommandBuffer(this.LanguageEngine);

            // Clear out the initial paragraph
            this.Document.Blocks.Clear();
            
            // Add header information
            this.WriteLine("Bookvar console: " + LanguageEngine.ScriptEngine.Setup.DisplayName, TextType.Header);
            this.WriteLine(LanguageEngine.Copyright, TextType.Header);
            // The prompt is written last so the caret sits right after it, and currentPromptLength
            // is set before any input is read.
            this.WritePrompt();
        }
        
        /// <summary>
        /// When backspace, left, up or down cursor keys are pressed, prevent the insertion cursor from encroaching
        /// too closing to the prompt at the beginning of the current line.
        /// </summary>
        /// 
        /// <param name="e">
        /// Event data for the keyboard event.
        /// </param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {       
            string line;
            bool forceExecute;

            // Backspace and left cursor key
            if (e.Key == Key.Back || e.Key == Key.Left)
            {
                // EnsurePrompt marks the key handled only while the caret is inside the prompt, so
                // Backspace and Left stop at the prompt's end.
                this.EnsurePrompt(e);
            }
            else if (e.Key == Key.Up)
            {
                // While the members popup is open, Up is left alone, presumably so it can move
                // through the popup's entries.
                if (!this.MembersPopup.IsOpen)
                {
                    // If we have not written anything yet, reset the caret position
                    if (this.Document.Blocks.Count == 1)
                    {
                        // If the caret is inside the prompt, the key is marked handled here, which
                        // also skips the history step below.
                        this.EnsurePrompt(e);
                    }

                    // If we didn't have to reset the position, go to older history entry
                    if (!e.Handled)
                    {
                        // The current input is removed first so the history entry replaces what
                        // was typed instead of being appended to it.
                        this.ClearCurrentLine();
                        line = this.commandHistory.PreviousEntry();
                        this.Write(line, TextType.Default);
                        e.Handled = true;
                    }
                }
            }
            else if (e.Key == Key.Down)
            {
                if (!this.MembersPopup.IsOpen)
                {
                    // If we have not written anything yet, reset the caret position
                    if (this.Document.Blocks.Count == 1)
                    {
                        this.EnsurePrompt(e);
                    }

                    // If we didn't have to reset the position, go to new history entry
                    if (!e.Handled)
                    {
                        this.ClearCurrentLine();
                        line = this.commandHistory.NextEntry();
                        this.Write(line, TextType.Default);
                        e.Handled = true;
                    }
                }
            }
            else if (e.Key == Key.Return)
            {
                // If we didn't handle this key event previously (e.g. in an auto-complete)
                if (!e.Handled)
                {
                    // Ctrl+Return sets forceExecute, which HandleInput passes on. In that case
                    // no new prompt is written after handling.
                    forceExecute = (e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
                    this.HandleInput(forceExecute);

                    if (!forceExecute)
                    {
                        this.WritePrompt();
                    }

                    // Marking the key handled keeps the editor's own Return handling from
                    // inserting a line break into the document.
                    e.Handled = true;
                }
            }

            // The base handler runs for every key, including ones already marked handled above.
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Ensures that the caret cannot encroach on the prompt.
        /// </summary>
        /// 
        /// <param name="eventArgs">
        /// The event arguments passed into a keyboard event.
        /// </param>
        private void EnsurePrompt(RoutedEventArgs eventArgs)
        {
            // The prompt range runs from the start of the caret's line to PromptEnd.
            TextPointer startPrompt = this.CaretPosition.GetLineStartPosition(0);
            TextRange prompt = new TextRange(startPrompt, this.PromptEnd);
            if (prompt.Contains(this.CaretPosition))
            {
                eventArgs.Handled = true;
            }
        }

        /// <summary>
        /// Executes the code from the current input prompt. Multi-line blocks are only executed when forceExecute is true.
        /// </summary>
        /// 
        /// <param name="forceExecute">
        /// Whether to execute a multi-line block.
        /// </param>
        private void HandleInput(bool forceExecute)
        {
            string[] lines = this.GetLines();
            if (lines.Length == 1)
            {
                this.HandleSingleLine(lines[0]);
            }
            else
            {   
                this.HandleMultipleLines(lines, forceExecute);
            }
        }

        /// <summary>
        /// Executes a command made up of just one line and writes the result for the console. If the line should create
        /// a multiline block, this method will show a continuation line.
        /// </summary>
        /// 
        /// <param name="line">
        /// The line to execute.
        /// </param>
        private void HandleSingleLine(string line)
        {
            object result;
            // A blank line is not added to history, and is buffered only to end a block in
            // progress; otherwise it is ignored.
            if (!string.IsNullOrEmpty(line) || this.commandBuffer.Text.Length > 0)
            {
                // Lines are added to history before they run, so a command that throws can still
                // be recalled.
                if (line.Length > 0)
                {
                    this.commandHistory.AddEntry(line);
                }

                try
                {
                    result = this.commandBuffer.Add(line);
                    // Null means the line was buffered or executed as a statement, or the
                    // expression evaluated to null. In each case nothing is printed.
                    if (result != null)
                    {
                        // "_" holds the last non-null result, as in the Python interactive prompt.
                        this.LanguageEngine.CurrentModule.SetVariable("_", result);
                        this.WriteLine(this.LanguageEngine.ScriptEngine.Operations.Format(result), TextType.Output);
                    }
                }
                catch (Exception exception)
                {
                    this.HandleException(exception);
                }
            }
        }

        /// <summary>
        /// Executes or continues to buffer a (potentially) multi-line Python block.
        /// </summary>
        /// 
        /// <param name="lines">
        /// The lines to execute. If one element it may just show as a continuation line in the console.
        /// </param>
        /// 
        /// <param name="forceExecute">
        /// Whether to force the multi-line block to be executed.
        /// </param>
        private void HandleMultipleLines(string[] lines, bool forceExecute)
        {
            string pythonBlock = string.Join(Environment.NewLine, lines); 

            if (forceExecute)
            {
                this.commandHistory.AddEntry(pythonBlock);

                try
                {
                    this.commandBuffer.Add(pythonBlock);
                }
                catch (Exception exception)
                {
                    this.HandleException(exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the lines that need to be executed. This will only get the lines of text from the current prompt to the
        /// end of the console (even if there are multiple prompts in the console).
        /// </summary>
        /// 
        /// <returns>
        /// The lines that need to be executed.
        /// </returns>
        private string[] GetLines()
        {
            TextPointer start = this.CaretPosition.GetLineStartPosition(0);
            TextPointer end = this.CaretPosition.GetNextContextPosition(LogicalDirection.Forward);
            // The offset skips the prompt text. For example, with short name "Py" the prompt is
            // "Py>> ", so 5 characters are skipped.
            start = start.GetPositionAtOffset(this.currentPromptLength, LogicalDirection.Forward);
            string text = new TextRange(start, end).Text;
            // This always returns exactly one element; its indentation is kept for block bodies.
            return new[] { text.TrimEnd() };
        }

        /// <summary>
        /// Removes all text from the last prompt to the end of the console to make way for new text. This will
        /// leave the current prompt untouched.
        /// </summary>
        private void ClearCurrentLine()
        {
            // Only text after the prompt is cleared, and the prompt itself stays.
            TextRange lastLine = new TextRange(this.PromptEnd, this.Document.ContentEnd);
            lastLine.Text = string.Empty;
        }

        /// <summary>
        /// Writes a prompt to the console.
        /// </summary>
        private void WritePrompt()
        {
            string prompt = this.LanguageEngine.LanguageShortName + ">> ";
            // GetLines relies on this length to skip the prompt, so it must change whenever the
            // prompt text changes.
            this.currentPromptLength = prompt.Length;
            this.WriteLine(prompt, TextType.Prompt);
            this.Write(string.Empty, TextType.Input);
        }

        /// <summary>
        /// Gets the position just after the last prompt in the console.
        /// </summary>
        private TextPointer PromptEnd
        {
            get
            {
                var logicalDirection = LogicalDirection.Forward;
                var startPrompt = this.CaretPosition.GetLineStartPosition(0);
                // This steps over two content boundaries from the line start. It assumes the
                // prompt is the first run on the line.
                return startPrompt.GetNextContextPosition(logicalDirection).GetNextContextPosition(logicalDirection);
            }
        }
    }
}
