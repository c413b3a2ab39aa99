using System;
using System.IO;

namespace Tests
{
    static class TestFolder
    {
        public static string Make()
        {
            string path = Path.Combine(Path.GetTempPath(), "cgtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
