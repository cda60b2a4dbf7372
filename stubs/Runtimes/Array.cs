// Stands in for UnityScript.Lang.Array, the dynamic UnityScript array; only what src/ uses:
// new Array(n) (n empty slots) and ToBuiltin(type) (a typed .NET array of the same length).
using System.Collections.Generic;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items;

        public Array(int length)
        {
            items = new List<object>(new object[length < 0 ? 0 : length]);
        }

        public int length => items.Count;

        /// <summary>Copies the slots into a new elementType[]; empty slots get the type's default.</summary>
        public System.Array ToBuiltin(System.Type elementType)
        {
            System.Array result = System.Array.CreateInstance(elementType, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null) result.SetValue(RuntimeServices.Coerce(items[i], elementType), i);
            }
            return result;
        }
    }
}
