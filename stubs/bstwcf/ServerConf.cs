// Replaces the maker's library bstwcf: the server configuration and the fault detail.
namespace bstwcf
{
    public enum EBindingTypeEx
    {
        eNetTcpBinding,
        eNetHttpBinding,
    }

    /// <summary> 服务器配置 </summary>
    public class ServerConf
    {
        public string ServerRemark { set; get; }
        public string ServerIp { set; get; }
        public short ServerPort { set; get; }
        public short MetaPort { set; get; }
        public EBindingTypeEx BindingType { set; get; }
        public bool MetaEnabled { set; get; }
        public bool DebugEnabled { set; get; }
    }

    /// <summary> 服务端失败时的 Fault 详情 </summary>
    public class ThrowServerFailedObject
    {
    }
}
