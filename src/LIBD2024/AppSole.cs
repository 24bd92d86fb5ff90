/*
 * Holds process-wide login state (soft id, login flag and license text) and a logger in one shared
 * instance. Callers reach it only through GetRef, which creates the instance under a lock on first
 * use and returns that same object on every later call.
 */
using log4net;

namespace garbevik
{
    public class AppSole
    {
        private static AppSole _instance = null;
        private static object _lock = new object();

        protected AppSole()
        {
        }

        public static AppSole GetRef()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new AppSole();
                }
            }
            return _instance;
        }

        public int SoftId { set; get; }
        public bool IsLogined { set; get; }
        public string License { set; get; }

        #region 日志记录器

        public ILog Logger { set; get; }

        #endregion
    }
}
