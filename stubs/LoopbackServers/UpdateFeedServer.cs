// Stand-in: the update feed (feed.xml naming the newest version and its package) and the package.
using System.Globalization;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace Bookvar.Stubs
{
    /// <summary>
    /// Offers one version with its package; counts the feed requests it answers.
    /// </summary>
    public class UpdateFeedServer : LoopbackServer
    {
        private int feedRequests;

        public UpdateFeedServer(int port, string version, byte[] package)
            : base(port)
        {
            Version = version;
            Package = package;
        }

        public string Version { get; set; }
        public byte[] Package { get; set; }

        public int FeedRequests
        {
            get { return feedRequests; }
        }

        public string FeedAddress
        {
            get { return BaseAddress + "feed.xml"; }
        }

        protected override void Handle(HttpListenerContext context)
        {
            if (context.Request.Url.AbsolutePath == "/feed.xml")
            {
                Interlocked.Increment(ref feedRequests);
                var feed = new XElement("update", new XAttribute("version", Version),
                    new XAttribute("url", string.Format(CultureInfo.InvariantCulture, "Bookvar-{0}.zip", Version)));
                Answer(context, 200, "text/xml", feed.ToString());
                return;
            }
            context.Response.ContentType = "application/zip";
            context.Response.OutputStream.Write(Package, 0, Package.Length);
            context.Response.Close();
        }
    }
}
