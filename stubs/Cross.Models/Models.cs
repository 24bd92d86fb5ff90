// Replaces the maker's library Cross.Models: the models that go on the wire.
namespace Cross.Models
{
    public class AskModel
    {
        public string sServerIp { set; get; }
        public short nServerPort { set; get; }
    }

    public class DomainAskModel
    {
        public string sServerIp { set; get; }
        public short nServerPort { set; get; }
    }

    public class VerNegoModel
    {
        public int nSoftId { set; get; }
        public string sClientVer { set; get; }
        public string sServerVer { set; get; }
        public string sUserName { set; get; }
        public string sNumId { set; get; }
        public string sComputerName { set; get; }
        public string sIp { set; get; }
        public string sPosition { set; get; }
        public string sMacId { set; get; }
    }

    public class ProductModel
    {
    }

    public class Product2024Model
    {
    }
}
