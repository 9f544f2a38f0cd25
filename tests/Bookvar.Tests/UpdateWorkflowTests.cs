/*
 * Tests the update workflow end to end against a local feed server, scripting the user's answers
 * and checking which steps ran. Each test calls Run, which builds a service, queues the given
 * boolean answers, records every question and reported error in the shared lists, starts the host
 * and blocks until the host's completion callback fires. The download and install directories live
 * under a per-instance temporary folder, which Dispose deletes along with the feed server. xUnit
 * creates a new instance for each test, so the lists and folder start fresh every time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Bookvar.Stubs;
using Bookvar.UpdateProcessWorkflow;
using Xunit;

namespace Bookvar.Tests
{
    public class UpdateWorkflowTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder keeps each test's download and install files apart from every other
        /// test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly List<string> questions = new List<string>();
        private readonly List<Exception> reportedErrors = new List<Exception>();
        private readonly UpdateFeedServer feed;

        public UpdateWorkflowTests()
        {
            feed = new UpdateFeedServer(0, "2.0.0.0", Package());
        }

        public void Dispose()
        {
            feed.Dispose();
            // The delete is recursive, and it is guarded because runs that never download leave no
            // folder.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// The archive must be disposed before ToArray so the zip's closing directory is written
        /// into the stream.
        /// </summary>
        private static byte[] Package()
        {
            var memory = new MemoryStream();
            using (var archive = new ZipArchive(memory, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(archive.CreateEntry("bin/Bookvar.txt").Open()))
            {
                writer.Write("version 2");
            }
            return memory.ToArray();
        }

        private UpdateProcessCommunicationService Run(DateTime lastCheck, string feedAddress, params bool[] answers)
        {
            // Answers are used in the order questions are asked; Dequeue throws once the queue is
            // empty.
            var pending = new Queue<bool>(answers);
            var service = new UpdateProcessCommunicationService(new Uri(feedAddress), new Version(1, 0, 0, 0), lastCheck, TimeSpan.FromDays(7),
                Path.Combine(folder, "download"), Path.Combine(folder, "install"),
                question => { questions.Add(question); return pending.Dequeue(); }, reportedErrors.Add);
            var done = new ManualResetEvent(false);
            Exception stopped = null;
            UpdateProcessHost.Start(service, error => { stopped = error; done.Set(); });
            // The 20-second limit makes a hung workflow fail the test instead of blocking it
            // forever.
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(20)), "the workflow did not end");
            // A null error means the host ended normally; failures in steps are expected in
            // reportedErrors instead.
            Assert.Null(stopped);
            return service;
        }

        [Fact]
        public void RecentCheckSkipsTheFeed()
        {
            // A check one day ago is within the seven-day interval, so the feed is never
            // requested.
            Run(DateTime.Now.AddDays(-1), feed.FeedAddress);
            Assert.Equal(0, feed.FeedRequests);
            Assert.Empty(questions);
        }

        [Fact]
        public void NoNewVersionEndsAfterTheFeed()
        {
            // Matching the running version means there is nothing newer to offer.
            feed.Version = "1.0.0.0";
            var service = Run(DateTime.MinValue, feed.FeedAddress);
            Assert.Equal(1, feed.FeedRequests);
            Assert.Empty(questions);
            Assert.True(service.LastCheck > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void UpdateIsDownloadedAndInstalled()
        {
            // The first true accepts the download and the second accepts the install.
            var service = Run(DateTime.MinValue, feed.FeedAddress, true, true);
            Assert.Equal(2, questions.Count);
            Assert.Contains("2.0.0.0", questions[0]);
            Assert.True(File.Exists(service.DownloadedPackage));
            Assert.Equal("version 2", File.ReadAllText(Path.Combine(folder, "install", "bin", "Bookvar.txt")));
            Assert.Empty(reportedErrors);
        }

        [Fact]
        public void RefusedDownloadAndRefusedInstallLeaveTheProgramAsItIs()
        {
            // Both runs share this instance's lists, so questions add up to 1 + 2 = 3.
            var refusedDownload = Run(DateTime.MinValue, feed.FeedAddress, false);
            Assert.Null(refusedDownload.DownloadedPackage);

            var refusedInstall = Run(DateTime.MinValue, feed.FeedAddress, true, false);
            Assert.True(File.Exists(refusedInstall.DownloadedPackage));
            Assert.False(Directory.Exists(Path.Combine(folder, "install")));
            Assert.Equal(3, questions.Count);
        }

        [Fact]
        public void FailingCallReachesErrorWhileExecutingProcess()
        {
            // Nothing listens on port 1, so the feed request fails and the WebException reaches
            // the error callback.
            Run(DateTime.MinValue, "http://127.0.0.1:1/feed.xml");
            Assert.IsAssignableFrom<System.Net.WebException>(Assert.Single(reportedErrors));
            Assert.Empty(questions);
        }
    }
}
