/*
 * Tests SharePointService and LiveService against local HTTP servers that each test starts and
 * disposes. They cover reading lists with their tags, updating tags on a file uploaded by a raw
 * PUT, failure when the site is unreachable, and image search filtering with a result limit.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using Bookvar.Stubs;
using Bookvar.Web;
using Xunit;

namespace Bookvar.Tests
{
    public class WebTests
    {
        [Fact]
        public void ListsComeBackWithTheirTags()
        {
            using (var site = new SharePointServer(0))
            {
                site.AddList("Maps", true);
                site.AddList("Documents", false);
                // The tags use a comma with a space here and a semicolon in the next file; the
                // expected collection splits on both, trims, and lists "work" once, in order of
                // first appearance.
                site.AddFile("Maps", "a.bvr", new byte[1], "plans, work");
                site.AddFile("Maps", "b.bvr", new byte[1], "work;home");

                var lists = new SharePointService("127.0.0.1:" + site.Port, "user", "secret", "domain").GetAllLists();

                Assert.Equal(new[] { "Maps", "Documents" }, lists.Select(l => l.Name));
                Assert.True(lists[0].HasTags);
                Assert.Equal(new[] { "plans", "work", "home" }, lists[0].TagCollection);
                Assert.False(lists[1].HasTags);
                Assert.Empty(lists[1].TagCollection);
            }
        }

        [Fact]
        public void PublishedFileGetsItsTags()
        {
            using (var site = new SharePointServer(0))
            {
                site.AddList("Maps", true);
                string siteAddress = "127.0.0.1:" + site.Port;
                using (var web = new WebClient())
                {
                    // The file is uploaded with a plain PUT rather than through the service, so
                    // UpdateTags acts on a file that already exists.
                    web.UploadData(new Uri("http://" + siteAddress + "/Maps/plan.bvr"), "PUT", Encoding.UTF8.GetBytes("map"));
                }
                var service = new SharePointService(siteAddress, "user", "secret", "domain");

                service.UpdateTags("Maps", "plan.bvr", "travel,2026");

                // Changing the tags must leave the file's content unchanged.
                Assert.Equal("map", Encoding.UTF8.GetString(site.FileContent("Maps", "plan.bvr")));
                Assert.Equal(new[] { "travel", "2026" }, service.GetAllLists().Single().TagCollection);
                // Tagging a file that is not in the list throws.
                Assert.Throws<InvalidOperationException>(() => service.UpdateTags("Maps", "missing.bvr", "x"));
            }
        }

        [Fact]
        public void UnreachableSiteSurfacesAsCommunicationException()
        {
            var service = new SharePointService("127.0.0.1:1", "user", "secret", "domain");
            // ThrowsAny also accepts subclasses of CommunicationException.
            Assert.ThrowsAny<CommunicationException>(() => service.GetAllLists());
        }

        [Fact]
        public void SearchReturnsMatchingImagesAndAtMostCount()
        {
            using (var search = new ImageSearchServer(0))
            {
                // Three of the four titles contain "tree" in any case, and the limit of 2 keeps
                // the first two in insertion order: 300x200 and 640x480.
                search.AddImage("green tree", 300, 200);
                search.AddImage("river", 100, 50);
                search.AddImage("Tree house", 640, 480);
                search.AddImage("old tree", 10, 10);
                // Address is static, so it must be set to this server before each search.
                LiveService.Address = search.BaseAddress;

                var images = LiveService.GetImages("tree", 2).ToList();

                Assert.Equal(2, images.Count);
                Assert.Equal(300, images[0].Width);
                Assert.Equal(200, images[0].Height);
                Assert.Equal(640, images[1].Width);
                Assert.StartsWith(search.BaseAddress, images[0].Url);
                using (var web = new WebClient())
                {
                    Assert.NotEmpty(web.DownloadData(images[1].ImageUri));
                }
                // A search with no matches gives an empty sequence, not null.
                Assert.Empty(LiveService.GetImages("desert", 5));
            }
        }
    }
}
