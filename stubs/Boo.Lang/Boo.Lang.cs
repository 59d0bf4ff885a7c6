// Stand-in for the Boo.Lang and UnityScript.Lang runtime that Unity ships with UnityScript; no served
// package has it. Only the members that the converted scripts call.
using System;

namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null) return rhs == null || rhs.Equals(null);
            return lhs.Equals(rhs);
        }

        public static string op_Addition(string lhs, int rhs)
        {
            return lhs + rhs;
        }
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array array)
        {
            return array.Length;
        }
    }
}
