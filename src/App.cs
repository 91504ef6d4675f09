using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// What the program's windows share: the forms to translate, the debug output and the code list.
    /// </summary>
    public static class App
    {
        private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();

        public static List<Form> TranslateForms { get; } = new List<Form>();

        public static void Debug(string text, string type)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + type + " " + text);
        }

        /// <summary>Keeps the code that a tool uses under a name.</summary>
        public static void IsiListKode(int toolId, int kind, string name, string code)
        {
            Codes[toolId + "|" + name] = code;
        }

        /// <summary>The code that a tool keeps under a name; empty when there is none.</summary>
        public static string ProsesCode(int toolId, string name)
        {
            return Codes.TryGetValue(toolId + "|" + name, out var code) ? code : "";
        }
    }
}
