// Replaces the maker's library bstcs.Util: the extension methods that LIBD2024 calls.
// Those of bool and string stand in namespace System, where LibConst.cs finds them without a using of bstcs.Util.
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace System
{
    public static class BoolEx
    {
        public static bool IsTrue(this bool value)
        {
            return value == true;
        }

        public static bool IsFalse(this bool value)
        {
            return value == false;
        }
    }

    public static class StringEx
    {
        /// <summary> 去掉开头的前缀 </summary>
        public static string Drop(this string text, string prefix)
        {
            return text.StartsWith(prefix) ? text.Substring(prefix.Length) : text;
        }

        /// <summary> 按分隔串切分 </summary>
        public static string[] CutBy(this string text, string separator)
        {
            return text.Split(new string[] { separator }, StringSplitOptions.None);
        }

        /// <summary> 是否匹配正则表达式 </summary>
        public static bool IsMatched(this string text, string pattern)
        {
            return Regex.IsMatch(text, pattern);
        }
    }
}

namespace bstcs.Util
{
    public static class JObjectEx
    {
        public static string GetStringValue(this JObject jObject, string key)
        {
            return jObject.Value<string>(key);
        }

        public static short GetInt16Value(this JObject jObject, string key)
        {
            return jObject.Value<short?>(key) ?? 0;
        }
    }
}
