namespace Bookvar.Console
{
    using System;
    using IronPython.Hosting;
    using Microsoft.Scripting;
    using Microsoft.Scripting.Hosting;

    /// <summary>
    /// Python through IronPython: one engine and one scope that every command runs in.
    /// </summary>
    public class PythonLanguageEngine : ILanguageEngine
    {
        private readonly ScriptEngine engine = Python.CreateEngine();
        private readonly ScriptScope scope;
        private readonly ICodeSenseProvider codeSenseProvider;

        public PythonLanguageEngine()
        {
            scope = engine.CreateScope();
            codeSenseProvider = new PythonCodeSenseProvider(this);
        }

        public Version Version
        {
            get { return engine.LanguageVersion; }
        }

        public ScriptEngine ScriptEngine
        {
            get { return engine; }
        }

        public ScriptScope CurrentModule
        {
            get { return scope; }
        }

        public string Copyright
        {
            get { return Python.GetSysModule(engine).GetVariable<string>("copyright"); }
        }

        public ICodeSenseProvider CodeSenseProvider
        {
            get { return codeSenseProvider; }
        }

        public string LanguageName
        {
            get { return "Python"; }
        }

        public string LanguageShortName
        {
            get { return "Py"; }
        }

        public bool IsExpressionValid(string expression)
        {
            return Parse(expression, SourceCodeKind.Expression) == ScriptCodeParseResult.Complete;
        }

        /// <summary>
        /// A statement waits for more lines while its last token is open (a bracket, a string),
        /// or while it is a block that no empty line has ended yet, as at Python's interactive
        /// prompt. Anything else is complete, even when it is invalid, so that its error surfaces.
        /// </summary>
        public bool IsStatementComplete(string statement)
        {
            switch (Parse(statement, SourceCodeKind.InteractiveCode))
            {
                case ScriptCodeParseResult.IncompleteToken:
                    return false;
                case ScriptCodeParseResult.IncompleteStatement:
                    return statement.EndsWith("\n", StringComparison.Ordinal);
                default:
                    return true;
            }
        }

        private ScriptCodeParseResult Parse(string code, SourceCodeKind kind)
        {
            return engine.CreateScriptSourceFromString(code, kind).GetCodeProperties();
        }
    }
}
