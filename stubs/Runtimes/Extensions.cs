// Stands in for UnityScript.Lang.Extensions: the UnityScript `length` property of strings and
// arrays, called from compiled code as get_length().
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(this string value) => value.Length;

        public static int get_length(this System.Array value) => value.Length;
    }
}
