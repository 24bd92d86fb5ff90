// Replaces the maker's library bstcs.Util: registry access through Microsoft.Win32.Registry.
using System;
using Microsoft.Win32;

namespace bstcs.Util
{
    public class RegeditEx
    {
        public const string HKEY_LOCAL_MACHINE_STR = "HKEY_LOCAL_MACHINE";

        /// <summary> 软件在 REAT 下的缺省路径 </summary>
        public static string GetDefPath(string strName)
        {
            return @"SOFTWARE\REAT\" + strName;
        }

        public static bool SetStr(string strRoot, string strSubPath, string strName, string strValue)
        {
            try
            {
                using (RegistryKey key = GetRoot(strRoot).CreateSubKey(strSubPath))
                {
                    key.SetValue(strName, strValue);
                }
                return true;
            }
            catch (Exception ex)
            {
                DebugInfo.TracePrint(ex);
                return false;
            }
        }

        /// <summary> 取得字串值，不存在时返回空串 </summary>
        public static string GetStr(string strRoot, string strSubPath, string strName)
        {
            using (RegistryKey key = GetRoot(strRoot).OpenSubKey(strSubPath))
            {
                return (key?.GetValue(strName) as string) ?? string.Empty;
            }
        }

        public static void DelSubValue(string strRoot, string strSubPath, string strName)
        {
            using (RegistryKey key = GetRoot(strRoot).OpenSubKey(strSubPath, true))
            {
                key?.DeleteValue(strName, false);
            }
        }

        private static RegistryKey GetRoot(string strRoot)
        {
            if (strRoot != HKEY_LOCAL_MACHINE_STR)
            {
                throw new ArgumentException("不支持的注册表根: " + strRoot);
            }
            return Registry.LocalMachine;
        }
    }
}
