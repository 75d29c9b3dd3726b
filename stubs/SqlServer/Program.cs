// Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 that keeps each database in an SQLite file.
// Usage: dotnet SqlServer.dll --port 1433 --data <folder> [--trace]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 1433; string data = "data";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--trace") Session.Trace = true;
                else { Console.Error.WriteLine("usage: SqlServer --port 1433 --data <folder> [--trace]"); return 2; }
            }
            Session.DataDir = Path.GetFullPath(data);
            Directory.CreateDirectory(Session.DataDir);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", databases in " + Session.DataDir);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new TdsConnection(client).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
