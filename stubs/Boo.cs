// Stand-in for the scripting runtime libraries the scripts import (Boo.Lang.Runtime, UnityScript.Lang):
// the members the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string a, string b) => a + b;
        public static string op_Addition(string a, int b) => a + b;
        public static string op_Addition(int a, string b) => a + b;
        public static bool EqualityOperator(object a, object b) => Equals(a, b);
    }
}

namespace UnityScript.Lang
{
    /// <summary>The namespace is imported by the scripts; none of its members is called.</summary>
    public static class Extensions { }
}
