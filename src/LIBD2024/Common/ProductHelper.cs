/*
 * Maps a product level to two labels: a short SKU word and a display name for the edition. Both
 * switches cover the four EProductLevelType values and fall back to a marker string for any other
 * integer cast to the enum.
 */
namespace garbevik
{
    public class ProductHelper
    {
        /// <summary>
        /// 根据产品类型返回产品SKU词
        /// </summary>
        /// <param name="eProductLevelType"></param>
        /// <returns></returns>
        public static string GetProductSkuWords(EProductLevelType eProductLevelType)
        {
            switch (eProductLevelType)
            {
                // eCommLevel (0) marks a single-package product with no levels, hence ALL;
                // eStandardLevel (2), for example, gives STD.
                case EProductLevelType.eCommLevel:
                    return "ALL";
                case EProductLevelType.eBasicLevel:
                    return "BASE";
                case EProductLevelType.eStandardLevel:
                    return "STD";
                case EProductLevelType.eAdvancedLevel:
                    return "ADV";
                // Reached only for values outside 0 to 3, such as (EProductLevelType)7.
                default:
                    return "UNKOWN!";
            }
        }

        /// <summary>
        /// 取得产品SKU名称
        /// </summary>
        /// <param name="eProductLevelType"></param>
        /// <returns></returns>
        public static string GetProductSkuName(EProductLevelType eProductLevelType)
        {
            switch (eProductLevelType)
            {
                case EProductLevelType.eCommLevel:
                    return "通用版";
                case EProductLevelType.eBasicLevel:
                    return "普及版";
                case EProductLevelType.eStandardLevel:
                    return "标准版";
                case EProductLevelType.eAdvancedLevel:
                    // eAdvancedLevel displays as 旗舰版, while its SKU word above is ADV.
                    return "旗舰版";
                default:
                    return "未知版本!";
            }
        }
    }
}
