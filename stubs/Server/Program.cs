// Stands in for the dispatch server (which commands drivers' devices and is not rebuilt): a plain
// console program that lets TelteRio log in, load its reference lists and work with orders.
// Usage: mono TelteRioServer.exe [port | TelteRio.exe.settings.xml [demo-data.json]]
// (listens on 127.0.0.1 only; from a settings file it takes the port the program connects to, JSON_Port)
using System;
using System.IO;

namespace TelteRioServer
{
    public static class Program
    {
        /// <summary>The port rentenix's Call-exchange.offices points at (TelteRio's comes from its settings file).</summary>
        public const int DefaultPort = 7070;

        public static int Main(string[] args)
        {
            int port = DefaultPort;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                var settings = new System.Xml.XmlDocument();
                settings.Load(args[0]);
                port = int.Parse(settings.GetElementsByTagName("JSON_Port")[0].InnerText);
            }
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json");
            var server = new Server(new Dispatcher(File.ReadAllText(data)));
            Console.WriteLine("TelteRio stand-in server listening on 127.0.0.1:" + server.Start(port));
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
