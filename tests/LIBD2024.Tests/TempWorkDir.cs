using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace garbevik.Tests
{
    /// <summary> 在新建的临时目录中工作，结束后回到原工作目录并删除它 </summary>
    internal sealed class TempWorkDir : IDisposable
    {
        private readonly string _oldDir = Directory.GetCurrentDirectory();
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TempWorkDir()
        {
            Directory.CreateDirectory(_dir);
            Directory.SetCurrentDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_oldDir);
            Directory.Delete(_dir, true);
        }
    }
}
