// Stand-in: the error-report web service (SOAP operations ReportError and test1).
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Bookvar.Stubs
{
    /// <summary>
    /// Keeps every error report it receives, field by field, in Reports.
    /// </summary>
    public class ErrorReportServer : LoopbackServer
    {
        private readonly List<Dictionary<string, string>> reports = new List<Dictionary<string, string>>();

        public ErrorReportServer(int port)
            : base(port)
        {
        }

        public IList<Dictionary<string, string>> Reports
        {
            get { lock (reports) return reports.ToList(); }
        }

        protected override void Handle(HttpListenerContext context)
        {
            XElement body = XDocument.Parse(ReadBody(context.Request)).Descendants().First(e => e.Name.LocalName == "Body");
            XElement operation = body.Elements().First();
            if (operation.Name.LocalName == "ReportError")
            {
                XElement report = operation.Elements().First();
                lock (reports)
                {
                    reports.Add(report.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value));
                }
                Answer(context, 202, "text/xml", string.Empty);
                return;
            }
            string ns = operation.Name.NamespaceName;
            Answer(context, 200, "text/xml; charset=utf-8",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><test1Response xmlns=\"" + ns +
                "\"><test1Result>" + Reports.Count + " reports received</test1Result></test1Response></s:Body></s:Envelope>");
        }
    }
}
