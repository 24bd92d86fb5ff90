/*
 * Reads the agent configuration file named by LibConst.AGENT_SO_FILE into the JObject held by a
 * lazily created, lock-guarded singleton. ParseConf returns null when the file is absent. When the
 * content starts with VERSION20, the remainder is Base64-decoded and parsed as JSON into DataJsn.
 */
using System;
using Newtonsoft.Json.Linq;
using bstcs.Util;
using System.IO;

namespace garbevik
{
    public class AgentConf
    {
        private static AgentConf _instance = null;
        private static object _lock = new object();

        public JObject DataJsn { set; get; } = new JObject();

        protected AgentConf()
        {
        }

        public static AgentConf GetRef()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new AgentConf();
                }
            }
            return _instance;
        }

        public JObject ParseConf()
        {
            string path = LibConst.AGENT_SO_FILE;
            if (File.Exists(path).IsFalse())
            {
                return null;
            }

            string content = FileSystemEx.ReadFile(path);
            // Content without the marker is not parsed, so the current DataJsn is returned, which
            // is an empty JObject on first use.
            if (content.StartsWith("VERSION20").IsTrue())
            {
                this._parse_conf_v2(content.Drop("VERSION20"));
            }

            return this.DataJsn;
        }

        private void _parse_conf_v2(string content)
        {
            // Because of the as cast, DataJsn becomes null when the decoded JSON is not an object.
            string rslt = Base64Ex.Decode(content, true);

            /// 3. 将base64编码解码后的字串内容转换为 Json 串
            this.DataJsn = JsonConfer.ReadStr(rslt) as JObject;
        }
    }
}
