// Stand-in for the OpenNOS v1 service, which cannot be reached here. It listens on 127.0.0.1 only
// and answers the client's requests, sent to it through http_proxy, from a JSON data file.
using System;
using System.IO;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;

namespace OpenNOSServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: dotnet run --project stubs/OpenNOSServer -- PORT DATAFILE");
                return 2;
            }
            Build(port, args[1]).Run();
            return 0;
        }

        /// <summary>
        /// Builds the server on 127.0.0.1:port (0 takes a free port), answering from dataFile.
        /// </summary>
        public static WebApplication Build(int port, string dataFile)
        {
            var service = new ServiceData(JsonNode.Parse(File.ReadAllText(dataFile)));
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            WebApplication app = builder.Build();
            app.Run(service.Answer);
            return app;
        }
    }
}
