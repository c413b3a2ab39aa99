using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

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

        // A counting-unit stand-in (unit "Door") on a free port of this machine, with the given user, password and options.
        public static CountingUnit.Unit StartUnit(out string port, string user, string password, params string[] options)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
            l.Stop();
            string[] args = { port, user, password, "00408C123456", "Door", "1.4.12" };
            Array.Resize(ref args, 6 + options.Length);
            options.CopyTo(args, 6);
            return CountingUnit.Unit.Start(args);
        }
    }
}
