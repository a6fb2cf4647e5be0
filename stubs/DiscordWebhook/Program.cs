// Stand-in for Discord's webhooks, which can't be reached here: listens on http://127.0.0.1:<port>/,
// prints the path and the "content" of the JSON body of each POST, and answers 204.
// Usage: mono DiscordWebhook.exe <port>
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;

namespace DiscordWebhook
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                if (context.Request.HttpMethod == "POST")
                {
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        Console.WriteLine(context.Request.Url.AbsolutePath + " " + JObject.Parse(reader.ReadToEnd())["content"]);
                    }
                }
                context.Response.StatusCode = 204;
                context.Response.Close();
            }
        }
    }
}
