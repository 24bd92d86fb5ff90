// Replaces the maker's library bstwcf: the WCF client call and its message headers.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace bstwcf
{
    public class ClientManager
    {
        /// <summary>
        /// 连接 net.tcp://{ServerIp}:{ServerPort}/{契约接口名}，在通道的 OperationContextScope 内执行 action 后关闭；失败时中止并重新抛出
        /// </summary>
        public static void DoSomething<T>(ServerConf serverConf, Action<T> action)
        {
            if (serverConf.BindingType != EBindingTypeEx.eNetTcpBinding)
            {
                throw new NotSupportedException("不支持的绑定类型: " + serverConf.BindingType);
            }

            string strAddress = string.Format("net.tcp://{0}:{1}/{2}", serverConf.ServerIp, serverConf.ServerPort, typeof(T).Name);
            var factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), new EndpointAddress(strAddress));
            try
            {
                T channel = factory.CreateChannel();
                using (new OperationContextScope((IContextChannel)channel))
                {
                    action(channel);
                }
                ((ICommunicationObject)channel).Close();
                factory.Close();
            }
            catch
            {
                /// 中止工厂，同时中止它建立的通道
                factory.Abort();
                throw;
            }
        }
    }

    public class MessageHeaderHelper
    {
        /// <summary> 向当前调用的发出消息加入消息头，没有进行中的调用时返回false </summary>
        public static bool AddHeaderEx(string name, object val)
        {
            OperationContext context = OperationContext.Current;
            if (context == null)
            {
                return false;
            }

            context.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(name, string.Empty, val));
            return true;
        }
    }
}
