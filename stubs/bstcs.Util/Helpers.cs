// Replaces the maker's library bstcs.Util: the helper classes that LIBD2024 calls.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace bstcs.Util
{
    /// <summary> 字段校验失败时抛出的异常 </summary>
    public class ThrowFieldObject : Exception
    {
        public ThrowFieldObject(string message) : base(message)
        {
        }
    }

    public class FileSystemEx
    {
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }
    }

    public class Base64Ex
    {
        /// <summary> base64解码，bUtf8=true 按UTF-8取得文本，否则按系统默认编码 </summary>
        public static string Decode(string text, bool bUtf8)
        {
            byte[] bytes = Convert.FromBase64String(text);
            return (bUtf8 ? Encoding.UTF8 : Encoding.Default).GetString(bytes);
        }
    }

    public class JsonConfer
    {
        public static JToken ReadStr(string text)
        {
            return JToken.Parse(text);
        }
    }

    public class JsonHelper
    {
        /// <summary> 文本不是Json对象时返回null </summary>
        public static JObject StrToJObject(string text)
        {
            try
            {
                return JToken.Parse(text ?? "") as JObject;
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }
    }

    public class ModelHelper
    {
        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }

    public class TypeConvert
    {
        public static int TryParseInt32(string text, int defValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defValue;
        }
    }

    public class DebugInfo
    {
        public static void TracePrint(Exception ex)
        {
            Console.Error.WriteLine(ex.ToString());
        }

        public static void WriteRed(string text)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(text);
            Console.ResetColor();
        }
    }

    public class RandomEx
    {
        private static Random _random = new Random();

        /// <summary> 从字母表中随机取 nLen 个字符 </summary>
        public static string RandStr(int nLen, string alphabet)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < nLen; i++)
            {
                sb.Append(alphabet[_random.Next(alphabet.Length)]);
            }
            return sb.ToString();
        }

        /// <summary> 取 [nMin, nMax] 间的随机数 </summary>
        public static int RandInt(int nMin, int nMax)
        {
            return _random.Next(nMin, nMax + 1);
        }
    }

    public class DateTimeEx
    {
        /// <summary> 当天日期，格式 yyyyMMdd </summary>
        public static string GetCurrDateV2()
        {
            return DateTime.Today.ToString("yyyyMMdd");
        }
    }

    public class TerminalScreen
    {
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }
    }
}
