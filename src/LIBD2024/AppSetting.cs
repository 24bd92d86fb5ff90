using log4net;

namespace garbevik
{
    /// <summary>
    /// 产品部署方式
    /// </summary>
    public enum EDeployMode
    {
        /// <summary>
        /// WCF部署方式
        /// </summary>
        eWcfDeployMode = 1,
        /// <summary>
        /// WEBAPI部署方式
        /// </summary>
        eLocalDirectMode
    }

    /// <summary>
    /// 产品级别类型
    /// </summary>
    public enum EProductLevelType
    {
        /// <summary>
        /// 对应产品只有一个包，没有区分级别
        /// </summary>
        eCommLevel = 0,

        /// <summary>
        /// 基础版 (如果产品定义有多个级别，那么第一个（最低）级别取值为1)
        /// </summary>
        eBasicLevel,

        /// <summary>
        /// 标准版
        /// </summary>
        eStandardLevel,

        /// <summary>
        /// 高级版
        /// </summary>
        eAdvancedLevel,
    }

    /// <summary>
    /// 产品线命名空间
    /// </summary>
    public class ProdLineWordsNameSpace
    {
        /// <summary>
        /// 产品线，普及高2024
        /// </summary>
        public const string PSI = "PSI";
        /// <summary>
        /// 产品线，精灵数采
        /// </summary>
        public const string DataCollect = "DataCollect";
        /// <summary>
        /// 产品线，绿猫app
        /// </summary>
        public const string HtmaoApp = "HtmaoApp";
    }

    public class AppSetting
    {
        /// <summary>
        /// 目前发版分支
        /// </summary>
        public string BRANCH_NAME { set; get; } = "main";

        /// <summary>
        /// Portal Server 默认Port，仅用于配置文件丢失情况
        /// </summary>
        public short DefaultPortalPort { set; get; } = 7982;

        /// <summary>
        /// 产品部署方式
        /// </summary>
        public EDeployMode DeployMode { set; get; }

        /// <summary>
        /// Portal Server 默认Ip，仅用于配置文件丢失情况，如果nPortalIpType == 1，则取值该缺省值
        /// </summary>
        public string DefaultPortalIp { set; get; }

        /// <summary>
        /// 驱动主程序的软件标识，它的标识部分内容定义在主程序正库的文件名 PBxsys_yy_xx.dll 中（其中的yy取值为SoftId）
        /// </summary>
        public int SoftId { set; get; }

        /// <summary>
        /// 产品级别类型
        /// </summary>
        public EProductLevelType ProductLevelType { set; get; } = EProductLevelType.eBasicLevel;

        /// <summary>
        /// 产品线
        /// </summary>
        public string PROD_LINE_WORDS { set; get; }

        # region 应用产品版本号
        /// <summary> 应用产品主版本号（发布版本号）</summary>
        public int MAIN_VERSION { get; set; }

        /// <summary> 应用产品子版本号（开发次数版本号）</summary>
        public int SUB_VERSION { get; set; }

        /// <summary> 应用产品日期版本号</summary>
        public string DATE_VERSION { get; set; }

        /// <summary>
        /// 整体版本名称
        /// </summary>
        public string VERSION_STR
        {
            get
            {
                return new SoftVersion(this.MAIN_VERSION, this.SUB_VERSION, this.DATE_VERSION).ToVersionStr();
            }
        }
        #endregion

        #region 应用产品的产品服务信息定义
        /// <summary> 产品服务信息 之 应用产品服务标识 = 应用产品驱动主程代码:应用驱动动态库代码:应用软件版标:发行主版本号:发行子版本号</summary>
        public string APPLICATION_FILE_NAME { get; set; }

        /// <summary> 产品服务信息 之 软件服务提供商公司名称</summary>
        public string SERVICE_COMPANY { get; set; }

        /// <summary> 产品服务信息 之 软件服务提供商公司联系地址</summary>
        public string SERVICE_ADDR { get; set; }

        /// <summary> 产品服务信息 之 软件服务提供商技术热线电话</summary>
        public string SERVICE_TEL { get; set; }

        /// <summary> 产品服务信息 之 软件服务提供商公司网页连接 </summary>
        public string SERVICE_OFFICE_URL { get; set; }

        /// <summary> 产品服务信息 之 服务商家微信 </summary>
        public string SERVICE_WECHAT { get; set; }

        /// <summary> 产品服务信息 之 软件系统在线帮助地址链接</summary>
        public string SERVICE_HELP_URL { get; set; }

        /// <summary> 产品服务信息 之 整体软件购买地址 </summary>
        public string SERVICE_BUY_URL { get; set; }
        #endregion

        #region 应用目标产品的程序标识名定义
        /// <summary>
        /// 应用产品主程序软件名称（如"普及高2023"系列等）
        /// </summary>
        public string APP_SOFT_TITLE { get; set; }

        /// <summary>
        /// 应用产品主程序桌面图标文件名
        /// </summary>
        public string APP_DESKICON_NAME { get; set; }

        /// <summary>
        /// 应用产品主程序界面皮肤名称
        /// </summary>
        public string APP_SKIN_NAME { get; set; }

        /// <summary>
        /// 是否代理版本
        /// </summary>
        public bool IsAgentVersion { get; set; }

        #endregion

        #region Singleton

        private static AppSetting _instance = null;
        private static object _lock = new object();

        protected AppSetting()
        {
        }

        public static AppSetting GetRef()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new AppSetting();
                }
            }
            return _instance;
        }

        #endregion

        #region 日志记录器

        public ILog Logger { set; get; }

        #endregion
    }
}
