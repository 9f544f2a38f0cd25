/*
 * Runs a picture search against a web service and turns its XML answer into ImageInfo items. The
 * service address is read once from the application settings and can be replaced through Address,
 * which affects every later search.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Bookvar.ObjectModel;

namespace Bookvar.Web
{
    /// <summary>
    /// Searches pictures on the web through the image search service whose address the
    /// ImageSearchAddress application setting gives.
    /// </summary>
    public static class LiveService
    {
        private static string address = ConfigurationManager.AppSettings["ImageSearchAddress"];

        public static string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Returns at most count pictures that match the term.
        /// </summary>
        public static IEnumerable<ImageInfo> GetImages(string term, int count)
        {
            // The term is escaped for the query: "red car" with count 5 gives the address followed
            // by ?q=red%20car&count=5.
            string query = string.Format(CultureInfo.InvariantCulture, "{0}?q={1}&count={2}", address, Uri.EscapeDataString(term), count);
            string answer;
            using (var web = new WebClient())
            {
                answer = web.DownloadString(query);
            }
            // Only image elements directly under the root are read. Take(count) keeps the limit
            // even if the service returns more. A missing thumbnail gives a null Url, while a
            // missing url, width or height makes the conversion throw. ToList builds the results
            // now, so parse errors surface in this call.
            return XDocument.Parse(answer).Root.Elements("image")
                .Take(count)
                .Select(image => new ImageInfo
                                     {
                                         Url = (string)image.Attribute("thumbnail"),
                                         ImageUri = new Uri((string)image.Attribute("url")),
                                         Width = (double)image.Attribute("width"),
                                         Height = (double)image.Attribute("height"),
                                     })
                .ToList();
        }
    }
}
