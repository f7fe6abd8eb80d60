// Stand-in for the Silverlight plug-in's HTML bridge: what the page's script receives is written to standard output, one line each.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace System.Windows.Browser
{
    public class ScriptableTypeAttribute : Attribute
    {
    }

    public class ScriptableMemberAttribute : Attribute
    {
    }

    public static class HtmlPage
    {
        // The registered objects, which the page's script reaches by their key.
        public static Dictionary<string, object> ScriptableObjects { get; } = new Dictionary<string, object>();
        public static HtmlWindow Window { get; } = new HtmlWindow();

        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
            ScriptableObjects[scriptKey] = instance;
        }
    }

    public class HtmlWindow
    {
        public object Invoke(string name, params object[] args)
        {
            Console.WriteLine(name + "(" + string.Join(",", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
            return null;
        }

        public object Eval(string code)
        {
            Console.WriteLine(code);
            return null;
        }
    }
}
