/*
 * Tests for the Bookvar.Common helpers. ZipHelper is checked on normal extraction and on refusing
 * an archive with an entry that escapes the target. HtmlToXamlConverter is checked on HTML and on
 * plain text. ErrorService is checked sending a report to the ErrorReportServer stub and failing
 * against a closed port. xUnit builds a new instance for each test and disposes it afterwards, so
 * each test gets its own temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.ServiceModel;
using System.Xml.Linq;
using Bookvar.Common;
using Bookvar.Common.ErrorSubmitterService;
using Bookvar.Stubs;
using Xunit;

namespace Bookvar.Tests
{
    public class CommonTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path, so no two test instances share files; only
        /// MakeZip creates it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            // Checked first because tests that never call MakeZip leave no folder; the true
            // argument also removes everything extracted into it.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// Each entry holds "content of " plus its name, so an entry named "bin/picture.png" comes
        /// out in a bin subfolder when extracted.
        /// </summary>
        private string MakeZip(params string[] entryNames)
        {
            Directory.CreateDirectory(folder);
            string zip = Path.Combine(folder, "map.mmap");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (string name in entryNames)
                {
                    // Disposing the writer closes the entry before the next CreateEntry, since an
                    // archive in Create mode allows only one open entry at a time.
                    using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                        writer.Write("content of " + name);
                }
            }
            return zip;
        }

        [Fact]
        public void ZippedMapExtracts()
        {
            string target = Path.Combine(folder, "out");
            ZipHelper.ExtractZip(MakeZip("Document.xml", "bin/picture.png"), target);

            Assert.Equal("content of Document.xml", File.ReadAllText(Path.Combine(target, "Document.xml")));
            Assert.True(File.Exists(Path.Combine(target, "bin", "picture.png")));
        }

        [Fact]
        public void EntryPointingOutsideIsRefusedWithNothingWritten()
        {
            string target = Path.Combine(folder, "out");
            // With target folder/out, "../evil.txt" would land at folder/evil.txt, which is the
            // path the last assertion checks.
            string zip = MakeZip("Document.xml", "../evil.txt");

            Assert.Throws<InvalidDataException>(() => ZipHelper.ExtractZip(zip, target));
            // No target folder at all shows every entry is checked before anything is written,
            // even Document.xml, which comes before the bad entry.
            Assert.False(Directory.Exists(target));
            Assert.False(File.Exists(Path.Combine(folder, "evil.txt")));
        }

        [Fact]
        public void HtmlNoteConvertsToFlowDocumentXaml()
        {
            // Covers bold, italic, underline, an entity, a br and list items whose li tags are
            // never closed.
            string html = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><body><p>First <b>bold</b> &amp; <i>italic</i></p>" +
                          "<p><u>under</u><br/>next line</p><ul><li>one<li>two</ul></body></html>";

            // The true argument gives a FlowDocument root; the next test passes false and gets a
            // Section.
            XElement document = XElement.Parse(HtmlToXamlConverter.ConvertHtmlToXaml(html, true));

            XNamespace ns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            Assert.Equal(ns + "FlowDocument", document.Name);
            var paragraphs = document.Elements(ns + "Paragraph").ToArray();
            Assert.Equal(2, paragraphs.Length);
            Assert.Equal("First bold & italic", paragraphs[0].Value);
            Assert.Equal("bold", paragraphs[0].Element(ns + "Bold").Value);
            Assert.Equal("italic", paragraphs[0].Element(ns + "Italic").Value);
            Assert.Equal("under", paragraphs[1].Element(ns + "Underline").Value);
            Assert.NotNull(paragraphs[1].Element(ns + "LineBreak"));
            var items = document.Element(ns + "List").Elements(ns + "ListItem").Select(i => i.Value).ToArray();
            Assert.Equal(new[] { "one", "two" }, items);
        }

        [Fact]
        public void PlainTextBecomesOneParagraphOfASection()
        {
            // The expected text shows the comment dropped, the surrounding spaces collapsed to one
            // and the entities decoded.
            XElement section = XElement.Parse(HtmlToXamlConverter.ConvertHtmlToXaml("just  <!-- c --> text &lt;x&gt;", false));
            Assert.Equal("Section", section.Name.LocalName);
            Assert.Equal("just text <x>", section.Elements().Single().Value);
        }

        [Fact]
        public void ErrorReportArrivesAtTheServiceWithItsFields()
        {
            using (var server = new ErrorReportServer(0))
            {
                // ErrorService takes a factory for the SOAP client, so the test can point it at
                // the stub's ErrorService.asmx address.
                var service = new ErrorService(() => new ErrorSubmitterServiceSoapClient(
                    new BasicHttpBinding(), new EndpointAddress(server.BaseAddress + "ErrorService.asmx")));
                Exception error;
                // Thrown and caught so the exception has a stack trace naming this test, which the
                // CallStack assertion relies on.
                try { throw new InvalidOperationException("map broke"); }
                catch (InvalidOperationException e) { error = e; }

                Assert.True(service.ReportError(error));

                var report = server.Reports.Single();
                Assert.Equal("System.InvalidOperationException", report["ExceptionType"]);
                Assert.Equal("map broke", report["ExceptionMessage"]);
                Assert.Contains("ErrorReportArrivesAtTheServiceWithItsFields", report["CallStack"]);
                Assert.Equal(Environment.OSVersion.ToString(), report["OSVersion"]);
            }
        }

        [Fact]
        public void UnreachableErrorServiceIsReportedAsNotSent()
        {
            // Nothing is expected to listen on port 1, so ReportError should return false instead
            // of throwing.
            var service = new ErrorService(() => new ErrorSubmitterServiceSoapClient(
                new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:1/ErrorService.asmx")));
            Assert.False(service.ReportError(new InvalidOperationException("lost")));
        }
    }
}
