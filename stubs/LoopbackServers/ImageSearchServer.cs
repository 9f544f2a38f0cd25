// Stand-in: the web image search (GET ?q=TERM&count=N answering <images>) and the pictures it finds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Bookvar.Stubs
{
    /// <summary>
    /// Answers a term with the held images whose title contains it, at most count of them.
    /// </summary>
    public class ImageSearchServer : LoopbackServer
    {
        // A blank 1x1 PNG served for every picture.
        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
        private readonly List<Tuple<string, int, int>> images = new List<Tuple<string, int, int>>();

        public ImageSearchServer(int port)
            : base(port)
        {
        }

        public void AddImage(string title, int width, int height)
        {
            lock (images) images.Add(Tuple.Create(title, width, height));
        }

        protected override void Handle(HttpListenerContext context)
        {
            if (context.Request.Url.AbsolutePath.StartsWith("/img/", StringComparison.Ordinal))
            {
                context.Response.ContentType = "image/png";
                context.Response.OutputStream.Write(BlankPng, 0, BlankPng.Length);
                context.Response.Close();
                return;
            }
            string term = context.Request.QueryString["q"] ?? string.Empty;
            int count = int.Parse(context.Request.QueryString["count"] ?? "10", CultureInfo.InvariantCulture);
            List<Tuple<string, int, int>> found;
            lock (images)
            {
                found = images.Where(i => i.Item1.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0).Take(count).ToList();
            }
            var answer = new XElement("images", found.Select(i => new XElement("image",
                new XAttribute("title", i.Item1),
                new XAttribute("thumbnail", BaseAddress + "img/" + images.IndexOf(i) + ".png?size=thumbnail"),
                new XAttribute("url", BaseAddress + "img/" + images.IndexOf(i) + ".png"),
                new XAttribute("width", i.Item2), new XAttribute("height", i.Item3))));
            Answer(context, 200, "text/xml; charset=utf-8", answer.ToString());
        }
    }
}
