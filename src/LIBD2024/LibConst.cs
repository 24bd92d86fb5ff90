/*
 * Defines SoftVersion, a version value written V<main>.<sub>.<date>, with parsing, shape
 * validation, formatting and a three-level comparison. It also holds constants for the login
 * interface version and for file paths and flag strings. ParseVersion validates through
 * IsStdVersionStr before splitting, and ToVersionStr writes the parts back in the same layout. A
 * parsed string therefore formats back to the same text when its numbers have no leading zeros.
 */
using System;
using System.Linq;

namespace garbevik
{
    /// <summary>
    /// 登录接口版本定义
    /// </summary>
    public class LoginIfcVersion
    {
        public const int IfcVersion_20240315 = 20240315;
    }

    /// <summary>
    /// 标准软件版本号结构类型
    /// 格式：V主版本.子版本.日期版本
    /// </summary>
    public class SoftVersion
    {
        /// <summary>
        /// 主版本号
        ///<remarks>（用于记载当前软件处于开发周期的第几个主要节点，服务于系统更新到的范围。如25121001, 40013001等）</remarks>
        /// </summary>
        public int MainVer { set; get; }

        /// <summary>
        /// 子版本号
        ///<remarks>（用于记载主版本节点到达时当前系统开发推进状态，如032等）</remarks>
        /// </summary>
        public int SubVer { set; get; }

        /// <summary>
        /// 日期版本号
        ///<remarks> （用于记载当前的软件发版日期，例如 2023003等）</remarks>
        /// </summary>
        public string DateVer { set; get; }

        public SoftVersion()
        {
        }

        public SoftVersion(int nMainVer, int nSubVer, string strDateVer)
        {
            this.MainVer = nMainVer;
            this.SubVer = nSubVer;
            this.DateVer = strDateVer;
        }

        /// <summary>
        /// An invalid string does not throw here; ParseVersion clears the object to 0, 0 and an
        /// empty date.
        /// </summary>
        public SoftVersion(string strVersion)
        {
            this.ParseVersion(strVersion);
        }

        public bool SetVersion(int nMainVer, int nSubVer, string strDateVer)
        {
            this.MainVer = nMainVer;
            this.SubVer = nSubVer;
            this.DateVer = strDateVer;
            return true;
        }

        /// <summary>
        /// 比较两个版本大小
        /// </summary>
        /// <returns>ver1大于ver2，返回1;ver1小于ver2，返回-1;两者相等则返回0</returns>
        public static int Compare(SoftVersion ver1, SoftVersion ver2)
        {
            // 比较主版本号
            if (ver1.MainVer > ver2.MainVer)
            {
                return 1;
            }
            else if (ver1.MainVer < ver2.MainVer)
            {
                return -1;
            }


            // 比较子版本号
            if (ver1.SubVer > ver2.SubVer)
            {
                // Sub versions matter only when the main versions tie. V5.3.x against V5.12.y
                // returns -1, because 3 < 12 as numbers.
                return 1;
            }
            else if (ver1.SubVer < ver2.SubVer)
            {
                return -1;
            }


            // 比较日期版本号
            int tmp_dateVer1 = bstcs.Util.TypeConvert.TryParseInt32(ver1.DateVer, 0);
            int tmp_dateVer2 = bstcs.Util.TypeConvert.TryParseInt32(ver2.DateVer, 0);

            // Date parts compare as integers, with 0 as the fallback passed to TryParseInt32.
            // V1.2.045 against V1.2.abc therefore compares 45 with 0 and returns 1.
            if (tmp_dateVer1 > tmp_dateVer2)
            {
                return 1;
            }
            else if (tmp_dateVer1 < tmp_dateVer2)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// 清空内存
        /// </summary>
        public void Clear()
        {
            this.MainVer = 0;
            this.SubVer = 0;
            this.DateVer = "";
        }

        /// <summary>
        /// 解析版本格式
        /// </summary>
        /// <param name="strVerName"> 格式：V2020.2.2020070217 </param>
        /// <returns></returns>
        public bool ParseVersion(string strVerName)
        {
            // Invalid input takes the Clear path and returns false rather than throwing.
            if (SoftVersion.IsStdVersionStr(strVerName).IsTrue())
            {
                // Substring(1) drops the leading V, so V3.12.045 yields the parts 3, 12 and 045,
                // and the date part is kept as text.
                var SplitLst = strVerName.Substring(1).CutBy(".").ToList();
                // IsStdVersionStr checks only the shape, so a non-numeric or oversized part such
                // as V1.a.2 makes Convert.ToInt32 throw here.
                this.MainVer = Convert.ToInt32(SplitLst[0]);
                this.SubVer = Convert.ToInt32(SplitLst[1]);
                this.DateVer = SplitLst[2];
                return true;
            }
            else
            {
                this.Clear();
                return false;
            }
        }

        /// <summary>
        /// 是否为标准版本号格式的串
        /// </summary>
        /// <param name="strVerName"></param>
        /// <returns></returns>
        public static bool IsStdVersionStr(string strVerName)
        {
            bool result = false;

            // Each failed rule throws ThrowFieldObject, which the catch below turns into false, so
            // the messages never reach the caller.
            try
            {
                if (string.IsNullOrEmpty(strVerName))
                {
                    throw new bstcs.Util.ThrowFieldObject("版本号名称为空。");
                }

                if (strVerName.Length < 3)
                {
                    throw new bstcs.Util.ThrowFieldObject("版本名格式不正确。");
                }

                if (strVerName[0] != 'V')
                {
                    throw new bstcs.Util.ThrowFieldObject("版本号首字符不是V。");
                }

                if (strVerName.IndexOf('.') == -1)
                {
                    throw new bstcs.Util.ThrowFieldObject("版本名格式不正确。");
                }

                strVerName = strVerName.Substring(1);
                var SplitLst = strVerName.CutBy(".");
                if (SplitLst.Length != 3)
                {
                    throw new bstcs.Util.ThrowFieldObject("版本名格式不正确3。");
                }

                result = true;
            }
            catch (bstcs.Util.ThrowFieldObject)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 将当前版本对象转换为标准版本字符串格式
        /// </summary>
        /// <returns></returns>
        public string ToVersionStr()
        {
            // With MainVer 3, SubVer 12 and DateVer 045 this gives V3.12.045; a null DateVer
            // formats as empty, giving V3.12. with a trailing dot.
            return string.Format("V{0}.{1}.{2}", this.MainVer, this.SubVer, this.DateVer);
        }
    }

    /// <summary>
    /// Lib公共配置类
    /// </summary>
    public class LibConst
    {
        /// <summary>
        /// update程序名称及路径（相对ZbxData）
        /// </summary>
        public const string UPDATE_APP_PATH = @".\update\Update.exe";

        /// <summary>
        /// agent的配置文件
        /// </summary>
        public const string AGENT_SO_FILE = "agent.so";

        /// <summary>
        /// 主程序的锁扩展文件路径，如果该文件存在则主程序自身需要自锁
        /// </summary>
        public const string FILE_LOCK_EXT = @"lock.ext";

        public const string FILE_REMEM_JSN = "./conf/remem.a";

        public const string BindTabIndex = "BindTabIndex";
        /// <summary>
        /// TRUE and FALSE are upper-case text values, not bool.
        /// </summary>
        public const string TRUE = "TRUE";
        public const string FALSE = "FALSE";
    }
}
