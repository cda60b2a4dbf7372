// Stands in for UnityScript.Lang.Array, the dynamic UnityScript array; only what src/ uses:
// new Array(n) (n empty slots) and ToBuiltin(type) (a typed .NET array of the same length).
namespace UnityScript.Lang
{
    public class Array
    {
        private readonly int length;

        public Array(int length)
        {
            this.length = length;
        }

        /// <summary>A new elementType[] of this length; every slot has the type's default.</summary>
        public System.Array ToBuiltin(System.Type elementType) => System.Array.CreateInstance(elementType, length);
    }
}
