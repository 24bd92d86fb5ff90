using bstwcf;
using garbevik;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cross.Models;

namespace PortalServer
{
    /// <summary>
    /// 版本谈判接口
    /// </summary>
    [ServiceContract]
    internal interface VerNego_IService
    {
        /// <summary>
        /// 协商请求
        /// </summary>
        /// <param name="verNego">协商信息</param>
        /// <param name="retProductModel">返回产品信息(正常返回时有效）</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(
            UriTemplate = "/VerNegoReq",
            Method = "POST",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(ThrowServerFailedObject))]
        EVerNegoResult VerNegoReq(VerNegoModel verNego, out ProductModel retProductModel);


        /// <summary>
        /// 协商请求
        /// </summary>
        /// <param name="verNego">协商信息</param>
        /// <param name="retProductModel">返回产品信息(正常返回时有效）</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(
            UriTemplate = "/VerNegoReq_V2024",
            Method = "POST",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(ThrowServerFailedObject))]
        EVerNegoResult VerNegoReq_V2024(VerNegoModel verNego, out Product2024Model retProductModel);
    }

    /// <summary>
    /// Portal信息接口
    /// </summary>
    [ServiceContract]
    internal interface PortalInfo_IService
    {
        /// <summary>
        /// 要求对象返回Portal的IP地址（调试用）
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ThrowServerFailedObject))]
        string GetPortalIp();
    }
}
