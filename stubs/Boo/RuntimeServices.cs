// Stand-in for Boo's runtime helpers (Boo.Lang.Runtime.RuntimeServices), which the scripts' compiled
// UnityScript calls for string concatenation, conversions and equality.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object a, object b) { return Texto(a) + Texto(b); }

        private static string Texto(object o) { return Convert.ToString(o, CultureInfo.InvariantCulture); }

        public static object Coerce(object valor, Type tipo)
        {
            if (valor == null || tipo.IsInstanceOfType(valor)) return valor;
            if (tipo == typeof(string)) return Texto(valor);
            return Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture);
        }

        public static bool EqualityOperator(object a, object b)
        {
            if (a == null || b == null) return a == b;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
            return a.Equals(b);
        }
    }
}
