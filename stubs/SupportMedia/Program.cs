// Stand-in for the support-media web service: the start command. Arguments: [prefix] [data file].
using System;
using System.IO;

namespace SupportMedia
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5081/supportmedia/";
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "media.json");
            using (var server = new SupportMediaServer(prefix, dataFile))
            {
                server.Start();
                Console.WriteLine("Serving support media at " + prefix + " (Enter stops)");
                Console.ReadLine();
            }
        }
    }
}
