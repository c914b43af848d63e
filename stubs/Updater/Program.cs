// Stand-in for the maker's Updater.exe, which cannot be had. MainWindow starts it with
// "<StringAppUrl> <StringAppName> <current version>"; it reads "<url>latest" from the update
// server (the stand-in is stubs/update) and prints the name, the version it was started with and
// the newest one. It downloads and replaces nothing.
using System;
using System.Net;

namespace Updater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: Updater.exe <url> <name> <version>");
                return 2;
            }

            using (var webClient = new WebClient())
            {
                var newVersion = webClient.DownloadString(args[0] + "latest");

                Console.WriteLine(args[1]);
                Console.WriteLine("current: " + args[2]);
                Console.WriteLine("newest:  " + newVersion);
            }

            return 0;
        }
    }
}
