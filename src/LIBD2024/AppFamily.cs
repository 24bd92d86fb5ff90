namespace garbevik
{
    /// <summary>
    /// 应用系列
    /// </summary>
    public class AppFamily
    {
        /// <summary> 2024基本版 </summary>
        public static int PSIBaseVerApp = 1;
        /// <summary> 2024标准版 </summary>
        public static int PSIStdVerApp = 2;
        /// <summary> 2024高级版 </summary>
        public static int PSIAdvVerApp = 3;

        /// <summary> 2024基本版（本地版） </summary>
        public static int PSIBaseVerLocalApp = 4;
        /// <summary> 2024标准版（本地版） </summary>
        public static int PSIStdVerLocalApp = 5;
        /// <summary> 2024高级版（本地版） </summary>
        public static int PSIAdvVerLocalApp = 6;

        /// <summary> 百度地图 </summary>
        public static int MapApp = 1;
        /// <summary> 百度指数 </summary>
        public static int BaiduIndexApp = 23;

        /// <summary> 百度权重 </summary>
        public static int BaiduQXApp = 21;

        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int shop_comment_app = 501;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int shop_link_app = 502;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int shop_sku_app = 503;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int sku_monitor_app = 504;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int a1688_link_app = 505;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int a1688_sku_app = 506;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int shop_image_app = 507;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int jd_link_app = 508;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int jd_sku_app = 509;

        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int pdd_upload_app = 520;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int pdd_link_app = 521;
        /// <summary> 用于京东、淘宝、天猫等网店的详情图片提取 </summary>
        public static int pdd_sku_app = 522;

        /// <summary> 用于京东、淘宝、亚马逊等电商的评价分析应用 </summary>
        public static int JdPinlunApp = 540;
        /// <summary> 用于京东、淘宝、亚马逊等电商的评价分析应用 </summary>
        public static int amazon_pinlun_app = 541;
        /// <summary> 用于京东、淘宝、亚马逊等电商的评价分析应用 </summary>
        public static int pdd_pinlun_app = 542;


        public static int sogou_index_app = 602;
        public static int article_app = 603;
        public static int dedecms_app = 604;
    }
}
