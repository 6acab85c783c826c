/*
 * Starts a WebServer on the URL prefix from the first argument, or a localhost default, and stops
 * it once Enter is read.
 */
using System;

namespace DraviFen
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = (args.Length > 0) ? args[0] : "http://localhost:8080/";
            WebServer server = new WebServer(prefix);
            server.Run();
            Console.WriteLine("Listening on " + prefix + " - press Enter to stop.");
            Console.ReadLine();
            server.Stop();
        }
    }
}
