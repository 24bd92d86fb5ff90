using garbevik;
using bstwcf;
using Cross.Models;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace DomainAskServer
{
    /// <summary>
    /// 连接服务接口（Client: Portal or Server: Ask_Service）
    /// 说明：此定义是客户端连接Portal。
    /// </summary>
    [ServiceContract]
    internal interface DomainAsk_IService
    {
        /// <summary>
        /// 咨询数据服务器连接
        /// </summary>
        /// <param name="strInputJson"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(
            UriTemplate = "/DomainAskSimple",
            Method = "POST",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(ThrowServerFailedObject))]
        string DomainAskSimple(string strInputJson);
    }
}
