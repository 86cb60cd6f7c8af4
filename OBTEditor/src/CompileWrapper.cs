using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace OBTEditor
{
    /// <summary>
    /// Checks custom action and judge scripts. A script is the body of a C# method: each one is
    /// wrapped in a method of a class and parsed, and the syntax errors are returned as
    /// "line N: message" lines (line numbers within the script). Names the script calls are left to
    /// the instrument, so only the syntax is checked.
    /// </summary>
    public static class CompileWrapper
    {
        const string Header = "class Script\n{\n";

        public static string validateScript(string script)
        {
            return validate(new List<string> { script }, new List<string> { "" });
        }

        /// <summary>
        /// The scripts of the action and judge steps of one application are checked together;
        /// each error line starts with the step it belongs to.
        /// </summary>
        public static string validateScripts(List<Command> commands)
        {
            List<string> scripts = new List<string>();
            List<string> names = new List<string>();

            foreach (Command c in commands)
            {
                string s = "";
                if (c is ActionCommand) s = (c as ActionCommand).getScript();
                else if (c is JudgeCommand) s = (c as JudgeCommand).getScript();

                scripts.Add(s);
                names.Add(c.commandName + ", ");
            }

            return validate(scripts, names);
        }

        static string validate(List<string> scripts, List<string> names)
        {
            StringBuilder code = new StringBuilder(Header);
            List<int> firstLines = new List<int>();
            int line = 2;

            for (int i = 0; i < scripts.Count; i++)
            {
                code.Append("void Script" + i + "()\n{\n");
                line += 2;
                firstLines.Add(line);
                string s = (scripts[i] ?? "").Replace("\r\n", "\n");
                code.Append(s + "\n}\n");
                line += s.Split('\n').Length + 1;
            }
            code.Append("}\n");

            SyntaxTree tree = CSharpSyntaxTree.ParseText(code.ToString());
            StringBuilder errors = new StringBuilder();

            foreach (Diagnostic d in tree.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error))
            {
                int l = d.Location.GetLineSpan().StartLinePosition.Line;
                int i = firstLines.Count - 1;
                while (i > 0 && firstLines[i] > l) i--;

                if (errors.Length > 0) errors.Append("\n");
                errors.Append(names[i] + "line " + (l - firstLines[i] + 1) + ": " + d.GetMessage());
            }

            return errors.ToString();
        }
    }
}
