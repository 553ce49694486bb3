// Stand-in for UnityScript's dynamic array (UnityScript.Lang.Array): empty slots, indexer, length,
// an ascending Sort and ToBuiltin to a typed array.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        private readonly List<object> elementos;

        public Array(int n) { elementos = new List<object>(new object[n]); }

        public Array(params object[] items)
        {
            elementos = items.Length == 1 && items[0] is IEnumerable otros && !(items[0] is string)
                ? otros.Cast<object>().ToList() : items.ToList();
        }

        public object this[int i] { get { return elementos[i]; } set { elementos[i] = value; } }
        public int length { get { return elementos.Count; } }
        public void Sort() { elementos.Sort(Comparer<object>.Default); }
        public IEnumerator GetEnumerator() { return elementos.GetEnumerator(); }

        public System.Array ToBuiltin(Type tipo)
        {
            System.Array a = System.Array.CreateInstance(tipo, elementos.Count);
            for (int i = 0; i < elementos.Count; i++)
                a.SetValue(elementos[i] ?? (tipo.IsValueType ? Activator.CreateInstance(tipo) : null), i);
            return a;
        }

        public static implicit operator Array(System.Array a) { return new Array((object)a); }
    }
}
