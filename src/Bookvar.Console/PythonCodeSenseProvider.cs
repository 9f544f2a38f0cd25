namespace Bookvar.Console
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Lists the members of a Python value, as dir() does, leaving out the private ones.
    /// </summary>
    public class PythonCodeSenseProvider : ICodeSenseProvider
    {
        private readonly ILanguageEngine languageEngine;

        public PythonCodeSenseProvider(ILanguageEngine languageEngine)
        {
            this.languageEngine = languageEngine;
        }

        public IList<string> GetMemberNames(string expression)
        {
            if (!languageEngine.IsExpressionValid(expression))
            {
                return new string[0];
            }
            try
            {
                object value = languageEngine.ScriptEngine.Execute<object>(expression, languageEngine.CurrentModule);
                return languageEngine.ScriptEngine.Operations.GetMemberNames(value).Where(name => !name.StartsWith("_", StringComparison.Ordinal)).OrderBy(name => name).ToList();
            }
            catch (Exception)
            {
                // A value that cannot be evaluated, such as an unknown name, has no members to show.
                return new string[0];
            }
        }
    }
}
