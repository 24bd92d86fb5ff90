using bstwcf;
using garbevik;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cross.Models;

namespace PortalServer
{
    /// <summary>
    /// 连接服务接口（Client: Portal or Server: Ask_Service）
    /// 说明：此定义是客户端连接Portal。
    /// </summary>
    [ServiceContract]
    internal interface Ask_IService
    {
        /// <summary>
        /// 咨询数据服务器连接
        /// </summary>
        /// <param name="askModel">咨询信息，返回时带回数据结点服务器地址</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(
            UriTemplate = "/AskDataServer",
            Method = "POST",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(ThrowServerFailedObject))]
        bool AskDataServer(ref AskModel askModel);

        /// <summary>
        /// 微信客户端专用数据上报接口
        /// </summary>
        /// <param name="askModel"></param>
        /// <param name="refBuzBaseUrl"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(
            UriTemplate = "/AskDataServerOfWx",
            Method = "POST",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(ThrowServerFailedObject))]
        bool AskDataServerOfWx(ref AskModel askModel, ref string refBuzBaseUrl);

        /// <summary>
        /// 客户端统计信息，对于只注册操作岗位的客户端，通过摘取当前计算机名作为唯一识别码，进行该上报（计算机惟一名称：computer_name, 用途：用于统计主机计算机使用情况；用法： 登录后，系统主动上传）
        /// </summary>
        [OperationContract]
        [WebInvoke(
            UriTemplate = "/AskReport",
            Method = "POST",
            BodyStyle = WebMessageBodyStyle.Wrapped,
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(ThrowServerFailedObject))]
        void AskReport();

    }
}
