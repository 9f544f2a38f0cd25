// Stand-in launcher: starts one of the loopback stand-ins until the process is stopped.
using System;

namespace Bookvar.Stubs
{
    public static class Program
    {
        /// <summary>
        /// Usage: Bookvar.Stubs.LoopbackServers.exe errors|sharepoint|images PORT, or updates PORT VERSION PACKAGE.zip
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != (args.Length > 0 && args[0] == "updates" ? 4 : 2))
            {
                Console.Error.WriteLine("usage: Bookvar.Stubs.LoopbackServers.exe errors|sharepoint|images PORT | updates PORT VERSION PACKAGE.zip");
                return 2;
            }
            int port = int.Parse(args[1]);
            LoopbackServer server;
            switch (args[0])
            {
                case "errors":
                    server = new ErrorReportServer(port);
                    break;
                case "sharepoint":
                    var site = new SharePointServer(port);
                    site.AddList("Maps", true);
                    site.AddList("Documents", false);
                    server = site;
                    break;
                case "images":
                    var search = new ImageSearchServer(port);
                    foreach (string title in new[] { "tree", "river", "mountain", "city at night", "forest tree" })
                    {
                        search.AddImage(title, 320, 240);
                    }
                    server = search;
                    break;
                case "updates":
                    server = new UpdateFeedServer(port, args[2], System.IO.File.ReadAllBytes(args[3]));
                    break;
                default:
                    Console.Error.WriteLine("unknown stand-in: " + args[0]);
                    return 2;
            }
            Console.WriteLine(args[0] + " stand-in listening on " + server.BaseAddress + " (stop it with Ctrl+C)");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
