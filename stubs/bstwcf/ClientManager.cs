// Replaces the maker's library bstwcf: the WCF client call and its message headers.
using System;

namespace bstwcf
{
    public class ClientManager
    {
        public static void DoSomething<T>(ServerConf serverConf, Action<T> action)
        {
            throw new NotImplementedException();
        }
    }

    public class MessageHeaderHelper
    {
        public static bool AddHeaderEx(string name, object val)
        {
            throw new NotImplementedException();
        }
    }
}
