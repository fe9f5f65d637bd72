// Stand-in for the support-media web service: answers "list?hiid&plid&brand" with the media entries
// of its data file and "image?id&width" with a Base64 thumbnail, as JSON in the shape the app reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace SupportMedia
{
    public sealed class SupportMediaServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly MediaData _data;

        public SupportMediaServer(string prefix, string dataFile)
        {
            _data = JsonSerializer.Deserialize<MediaData>(File.ReadAllText(dataFile));
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            string operation = context.Request.Url.Segments.Last();
            object body = null;
            if (operation == "list")
            {
                body = _data.Media
                    .Where(m => Matches(m.Hiid, query["hiid"]) && Matches(m.Plid, query["plid"]) && Matches(m.Brand, query["brand"]))
                    .Select(m => m.Info)
                    .ToList();
            }
            else if (operation == "image")
            {
                var image = _data.Images.FirstOrDefault(i => string.Equals(i.Id, query["id"], StringComparison.OrdinalIgnoreCase));
                if (image != null)
                {
                    body = new Dictionary<string, object> { { "ImageData", image.ImageData }, { "ThumbnailId", image.Id }, { "Width", int.Parse(query["width"] ?? "0") } };
                }
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body == null ? string.Empty : JsonSerializer.Serialize(body));
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static bool Matches(string held, string asked)
        {
            return held == null || string.Equals(held, asked, StringComparison.OrdinalIgnoreCase);
        }

        public sealed class MediaData
        {
            public List<MediaEntry> Media { get; set; } = new List<MediaEntry>();

            public List<ImageEntry> Images { get; set; } = new List<ImageEntry>();
        }

        public sealed class MediaEntry
        {
            public string Hiid { get; set; }

            public string Plid { get; set; }

            public string Brand { get; set; }

            public JsonElement Info { get; set; }
        }

        public sealed class ImageEntry
        {
            public string Id { get; set; }

            public string ImageData { get; set; }
        }
    }
}
