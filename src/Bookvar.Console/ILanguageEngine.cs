namespace Bookvar.Console
{
    using System;
    using Microsoft.Scripting;
    using Microsoft.Scripting.Hosting;

    /// <summary>
    /// Represents the language used by the console.
    /// </summary>
    public interface ILanguageEngine
    {
        /// <summary>
        /// Gets the version of the language.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets the script engine (IronPython, IronRuby etc).
        /// </summary>
        ScriptEngine ScriptEngine { get; }

        /// <summary>
        /// Gets the module on which code should be executed.
        /// </summary>
        ScriptScope CurrentModule { get; }

        /// <summary>
        /// Gets the copyright text of the language's implementation.
        /// </summary>
        string Copyright { get; }

        /// <summary>
        /// Gets the code-sense provider that can be used to provide intellisense popups.
        /// </summary>
        ICodeSenseProvider CodeSenseProvider { get; }

        /// <summary>
        /// Gets the name of the language (e.g. Python).
        /// </summary>
        string LanguageName { get; }

        /// <summary>
        /// Gets a short name for the language (e.g. Py).
        /// </summary>
        string LanguageShortName { get; }

        /// <summary>
        /// Gets whether the expression is valid for execution (i.e. will not result in a syntax error when evaluated).
        /// </summary>
        /// 
        /// <param name="expression">
        /// The expression to validate.
        /// </param>
        /// 
        /// <returns>
        /// True if the expression is valid, otherwise false.
        /// </returns>
        bool IsExpressionValid(string expression);

        /// <summary>
        /// Gets whether the statement is complete (i.e. will not continue to buffer lines).
        /// </summary>
        /// 
        /// <param name="statement">
        /// The statement to check.
        /// </param>
        /// 
        /// <returns>
        /// True if the statement is complete, otherwise false
        /// </returns>
        bool IsStatementComplete(string statement);
    }

	/// <summary>
	/// Supported programming languages for the editor.
	/// </summary>
	public enum ProgrammingLanguage
	{
		/// <summary>
		/// The Python programming language.
		/// </summary>
		Python,
			
		/// <summary>
		/// The JavaScript programming language.
		/// </summary>
		JavaScript,
			
		/// <summary>
		/// The VisualBasic programming language.
		/// </summary>
		VisualBasic,
	}
}
