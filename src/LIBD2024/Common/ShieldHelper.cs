/*
 * License helpers. IsTryUse treats empty codes and codes starting with test as trial use, and
 * CheckNumId returns the stored machine number id or creates one. ReadLicense loads a code from a
 * local file or, failing that, the registry. CheckLicFormat checks a code against a trial layout
 * first and then a full layout; only length and fixed characters are checked, not content.
 */
using bstcs.Util;
using System;
using System.IO;

namespace garbevik
{
    public class ShieldHelper
    {
        public static bool IsTryUse(string strLicense)
        {
            // Null and empty both count as trial, so a machine without any license code runs as
            // trial.
            if (string.IsNullOrEmpty(strLicense))
            {
                return true;
            }
            if (strLicense.StartsWith("test"))
            {
                return true;
            }

            return false;
        }

        public static string CheckNumId()
        {
            string strNumId = string.Empty;

            strNumId = RegeditHelper.ReadNumId();
            if (strNumId == string.Empty)
            {
                strNumId = RegeditHelper.WriteNumId();
            }

            return strNumId;
        }

        public static string ReadLicense(int nSoftId)
        {
            string strLicense = string.Empty;

            const string license_path = "license.lic";

            /// 如果是文件读取模式
            if (File.Exists(license_path))
            {
                // The file takes precedence over the registry. Its trimmed text is returned even
                // when it is empty, in which case the registry is never consulted.
                strLicense = File.ReadAllText(license_path);
                strLicense = strLicense.Trim(" \t\f\v\n\r".ToCharArray());
                return strLicense;
            }

            if (File.Exists("lock.dellic") == true)
            {
                // With lock.dellic present, the registry license for this soft id is deleted
                // before the registry read below.
                RegeditHelper.DelLicense(nSoftId);
            }

            if (strLicense == string.Empty) /// 继续在注册表中查找授权码
            {
                strLicense = RegeditHelper.ReadLicense(nSoftId);
                // The registry value is trimmed of the same whitespace set as the file text.
                strLicense = strLicense.Trim(" \t\f\v\n\r".ToCharArray());
                return strLicense;
            }

            return "";
        }

        /// <summary>
        /// 检查授权是否合法
        /// </summary>
        /// <param name="nSoftId">主程序的软件编号</param>
        /// <param name="strLicense">授权码</param>
        /// <param name="strError">错误信息</param>
        /// <returns>true=合法,false=不合法</returns>
        public static bool CheckLicFormat(int nSoftId, string strLicense, out string strError)
        {
            strError = string.Empty;

            // The trial layout is tried first. Its error text is overwritten by the full-layout
            // check, so on failure strError describes the 46-character rule.
            if (CheckLicense_Try(strLicense, out strError) == true)
            {
                return true;
            }

            if (CheckLicense_V2(strLicense, out strError) == true)
            {
                return true;
            }

            return false;
        }

        private static bool CheckLicense_Try(string strLicense, out string strError)
        {
            strError = string.Empty;
            // A trial code has 36 characters, starts with test and has WLT at indexes 30 to 32. A
            // 35-character code fails here with Error 001.
            if (strLicense.Length != 36)
            {
                strError = "试用码不正确，请输入正确的试用码（Error: 001）！";
                return false;
            }

            if (strLicense.StartsWith("test") == false)
            {
                strError = "试用码不正确，请输入正确的试用码（Error: 002）！";
                return false;
            }

            if (strLicense.Substring(30, 3) != "WLT")
            {
                strError = "试用码不正确，请输入正确的试用码（Error: 003）！";
                return false;
            }

            return true;
        }

        private static bool CheckLicense_V2(string strLicense, out string strError)
        {
            strError = string.Empty;

            // A full code has 46 characters, with W at index 30, L at 35 and T at 40. The length
            // check comes first, so the index reads below stay in range.
            if (strLicense.Length != 46)
            {
                strError = string.Format("授权码不合法，请输入正确的授权码（Error: 002）！, len={0}", strLicense.Length);
                return false;
            }

            var strSplit_1 = strLicense[30];
            var strSplit_2 = strLicense[35];
            var strSplit_3 = strLicense[40];
            if ((strSplit_1 != 'W') || (strSplit_2 != 'L') || (strSplit_3 != 'T'))
            {
                strError = "授权码不合法，请输入正确的授权码（Error: 003）！";
                return false;
            }
            return true;
        }
    }
}
