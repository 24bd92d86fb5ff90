/*
 * Stores per-product license strings and a generated machine identifier as string values under
 * HKEY_LOCAL_MACHINE, in subkeys that RegeditEx.GetDefPath derives from each value name. License
 * values are named license_key_ plus the soft id, so write, read and delete for one id address the
 * same subkey and value. WriteNumId builds a fresh identifier on every call and overwrites the
 * stored one, which ReadNumId returns.
 */
using bstcs.Util;

namespace garbevik
{
    public class RegeditHelper
    {
        public static bool WriteLicense(int nSoftId, string strLicense)
        {
            // For soft id 5 this gives license_key_5, the same name that ReadLicense and
            // DelLicense build with string.Format.
            string strKeyName = "license_key_" + nSoftId;

            // 2.1 建立 REAT 下的软件对应表
            string strSubPath = RegeditEx.GetDefPath(strKeyName);

            return RegeditEx.SetStr(RegeditEx.HKEY_LOCAL_MACHINE_STR, strSubPath, strKeyName, strLicense);
        }

        public static string ReadLicense(int nSoftId)
        {
            string strField = string.Format("license_key_{0}", nSoftId);

            // 2.1 建立 REAT 下的软件对应表
            string strSubPath = RegeditEx.GetDefPath(strField);

            return RegeditEx.GetStr(RegeditEx.HKEY_LOCAL_MACHINE_STR, strSubPath, strField);
        }

        public static bool DelLicense(int nSoftId)
        {
            /// 写入 Registry
            string strField = string.Format("license_key_{0}", nSoftId);

            // 2.1 建立 REAT 下的软件对应表
            string strSubPath = RegeditEx.GetDefPath(strField);
            RegeditEx.DelSubValue(RegeditEx.HKEY_LOCAL_MACHINE_STR, strSubPath, strField);

            // Returns true whether or not a value existed or was removed.
            return true;
        }


        /// <summary>
        /// 写入机器标识Id
        /// </summary>
        /// <returns></returns>
        public static string WriteNumId()
        {
            #region 产生相关值
            // The identifier is three random uppercase letters, a random integer between 100000
            // and 999999, and the current date from DateTimeEx.GetCurrDateV2, joined by
            // underscores, e.g. ABC_123456_ followed by the date.
            var nRandLen = 3;

            string strKeyName = "numid_key";

            // 2.1 建立 REAT 下的软件对应表
            string strSubPath = RegeditEx.GetDefPath(strKeyName);

            // 产生 Rand string 串
            string strRandKeyField = RandomEx.RandStr(nRandLen, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");

            // 产生 Rand int 串
            int nRandKeyField = RandomEx.RandInt(100 * 1000, 1 * 1000 * 1000 - 1);

            // 日期值
            var strToday = DateTimeEx.GetCurrDateV2();

            // 每次重刷再写入
            string strFormatNumberId = string.Format("{0}_{1}_{2}", strRandKeyField, nRandKeyField, strToday);

            #endregion

            /// 写入 Registry
            RegeditEx.SetStr(RegeditEx.HKEY_LOCAL_MACHINE_STR, strSubPath, strKeyName, strFormatNumberId);

            return strFormatNumberId;
        }

        /// <summary>
        /// 读取机器标识Id
        /// </summary>
        /// <returns></returns>
        public static string ReadNumId()
        {
            string strKeyName = "numid_key";

            // 2.1 建立 REAT 下的软件对应表
            string strSubPath = RegeditEx.GetDefPath(strKeyName);

            return RegeditEx.GetStr(RegeditEx.HKEY_LOCAL_MACHINE_STR, strSubPath, strKeyName);
        }
    }
}
