// Stand-in for a counting unit: the device that garribex (GetSessionID, GetFileFromBelmeVia, GetUrl) reaches
// over HTTP. A small console HTTP server on 127.0.0.1 that answers the challenge, the login (checking the reply
// as GetSessionID.GetUserKey computes it), the count query (in the "peco,date,hour,in,out,worktime" form that
// ConvertFile reads) and both logout paths.
// Start: CountingUnit.exe <port> <user> <password> <serial> <name> <release> [<count folder>|-] [axis]
// Counts come from a unit's per-day count files (<count folder>/yyyy/<prefix>yyyyMMdd.csv, as ConvertFile writes them),
// or, without one, from the date and hour by the formula printed at start. "axis" makes the login report
// AxisPecoInstances/AxisPecoNames, which moves the client's logout to /cgi-bin/slogin/logout.py.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace CountingUnit
{
    public class Unit
    {
        const string Formula = "in = (day*7 + hour*3 + peco) % 50, out = (day*5 + hour*2 + peco) % 40, worktime = 3600, for PeCo1 and PeCo2, hours 0-23";
        readonly HttpListener listener = new HttpListener();
        readonly List<string> challenges = new List<string>(), sessions = new List<string>();
        string user, password, serial, name, release, folder;
        bool axis;

        static void Main(string[] args)
        {
            if (args.Length < 6)
            {
                Console.WriteLine("CountingUnit.exe <port> <user> <password> <serial> <name> <release> [<count folder>|-] [axis]");
                return;
            }
            Start(args);
            Thread.Sleep(Timeout.Infinite);
        }

        public static Unit Start(string[] a)
        {
            Unit u = new Unit { user = a[1], password = a[2], serial = a[3], name = a[4], release = a[5] };
            u.folder = a.Length > 6 && a[6] != "-" ? a[6] : null;
            u.axis = a.Length > 7 && a[7] == "axis";
            u.listener.Prefixes.Add("http://127.0.0.1:" + a[0] + "/");
            u.listener.Start();
            Console.WriteLine("Counting unit " + u.name + " (SN " + u.serial + ", release " + u.release + ") on http://127.0.0.1:" + a[0] + "/, user " + u.user);
            Console.WriteLine("Counts: " + (u.folder != null ? "read from the count files in " + u.folder : Formula));
            new Thread(u.Serve) { IsBackground = true }.Start();
            return u;
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                string body;
                try { body = Answer(c.Request); } catch (Exception e) { body = "Error: " + e.Message; }
                Console.WriteLine(c.Request.Url.PathAndQuery + " -> " + body.Split('\n')[0]);
                byte[] b = Encoding.UTF8.GetBytes(body);
                c.Response.ContentType = "text/plain";
                c.Response.ContentLength64 = b.Length;
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            }
        }

        string Answer(HttpListenerRequest r)
        {
            var q = r.QueryString;
            lock (sessions)
                switch (r.Url.AbsolutePath)
                {
                    case "/cgi-bin/slogin/script_challenge.py":
                        string ch = Guid.NewGuid().ToString("N");
                        challenges.Add(ch);
                        return "Challenge: " + ch + "\n";
                    case "/cgi-bin/slogin/script_login.py":
                        if (!challenges.Remove(q["challenge"] ?? "") || q["user"] != user || q["challenge_reply"] != Sha1(q["challenge"] + Sha1(password)))
                            return "Error: access denied\n";
                        string sid = Guid.NewGuid().ToString("N");
                        sessions.Add(sid);
                        return "Id: " + sid + "\nName: " + name + "\nSN: " + serial + "\nRelease: " + release + "\n"
                            + (axis ? "AxisPecoInstances: 2\nAxisPecoNames: PeCo1,PeCo2\n" : "");
                    case "/cgi-bin/app/misarel_script_query.py":
                        if (!sessions.Contains(q["session"] ?? ""))
                            return "Error: not authorized\n";
                        DateTime from = new DateTime(int.Parse(q["from_year"]), int.Parse(q["from_month"]), int.Parse(q["from_day"]));
                        DateTime to = new DateTime(int.Parse(q["to_year"]), int.Parse(q["to_month"]), int.Parse(q["to_day"]));
                        StringBuilder sb = new StringBuilder();
                        for (DateTime d = from; d <= to; d = d.AddDays(1))
                            Counts(d, sb);
                        return sb.Length == 0 ? "Error: no data\n" : "peco,date,hour,in,out,worktime\n" + sb;
                    case "/webservices/command/logout":
                    case "/cgi-bin/slogin/logout.py":
                        Cookie s = r.Cookies["session"];
                        sessions.Remove(s != null ? s.Value : "");
                        return "OK\n";
                }
            return "Error: unknown path\n";
        }

        void Counts(DateTime d, StringBuilder sb)
        {
            string day = d.ToString("yyyyMMdd");
            if (folder == null)
            {
                for (int h = 0; h < 24; h++)
                    for (int p = 1; p <= 2; p++)
                        sb.Append("PeCo" + p + "," + day + "," + h + "," + (d.Day * 7 + h * 3 + p) % 50 + "," + (d.Day * 5 + h * 2 + p) % 40 + ",3600\n");
                return;
            }
            string year = Path.Combine(folder, d.ToString("yyyy"));
            string[] files = Directory.Exists(year) ? Directory.GetFiles(year, "*" + day + ".csv") : new string[0];
            if (files.Length == 0)
                return;
            string[] lines = File.ReadAllLines(files[0]);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split(',', ';');
                for (int p = 0; 3 * p + 3 < f.Length; p++)
                    sb.Append("PeCo" + (p + 1) + "," + day + "," + int.Parse(f[0]) + "," + f[3 * p + 1] + "," + f[3 * p + 2] + "," + f[3 * p + 3] + "\n");
            }
        }

        static string Sha1(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(s)))
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
