/*
 * Runs each test class against a real simulated board process and a DSS host that share a scratch
 * working directory. The constructor copies the store, starts the board, waits for its ready line,
 * then starts the host with the class's manifests, and Dispose undoes this in reverse. The board's
 * printed lines are collected under a lock and read by WaitForBoard from a mark. Static helpers
 * post operations, wait on response ports, reject Faults, poll conditions and send HTTP requests
 * to the host. Tests use them in order: take BoardMark, act, then wait for the board's line.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One simulated board and one host per test class, started as the README starts them: the
    /// board on COM3 in a scratch copy of the repository's store, then the host with the manifests.
    /// </summary>
    public class HostFixture : IDisposable
    {
        /// <summary>
        /// Found by walking up from the test binary's directory to the one that holds IxreLix.slnx;
        /// the store, stubs and manifests are read from there.
        /// </summary>
        static readonly string Root = FindRoot();
        readonly Process _board;
        /// <summary>
        /// Every line the board prints, in order; guarded by locking the list itself, which is also
        /// the monitor WaitForBoard waits on.
        /// </summary>
        readonly List<string> _boardLines = new List<string>();
        /// <summary>
        /// Shared by all fixtures; a request that takes longer than 20 seconds fails.
        /// </summary>
        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        public DssHost.Host Host { get; private set; }
        public string WorkDir { get; private set; }

        protected HostFixture(params string[] manifests)
        {
            // A new folder per fixture, so one class's copy of the store never carries another
            // class's changes.
            WorkDir = Path.Combine(Path.GetTempPath(), "ixrelix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(WorkDir, "store"));
            foreach (var file in Directory.GetFiles(Path.Combine(Root, "store")))
                File.Copy(file, Path.Combine(WorkDir, "store", Path.GetFileName(file)));

            // AppContext.BaseDirectory ends with a separator, so it is trimmed first; for
            // .../bin/Debug/net10.0/ the parent's name is Debug, and the board is run from the
            // same configuration's build.
            string config = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
            var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Root, "stubs", "Controller", "bin", config, "net10.0", "Controller.dll") + "\" 3")
            {
                WorkingDirectory = WorkDir,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            _board = Process.Start(start);
            // Each line is added and all waiters woken, so a WaitForBoard in progress rechecks at
            // once; the null Data that marks the end of output is dropped.
            _board.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_boardLines) { _boardLines.Add(e.Data); Monitor.PulseAll(_boardLines); } };
            _board.BeginOutputReadLine();
            // The host is not started until the board has printed its ready line for COM3.
            WaitForBoard(l => l.StartsWith("controller board on COM3"), 0);

            try
            {
                Host = new DssHost.Host { WorkingDirectory = WorkDir };
                Host.Start(0, manifests.Select(m => Path.Combine(Root, "manifests", m)).ToArray());
            }
            catch
            {
                // When a constructor throws, xUnit never gets a fixture to dispose, so the board
                // and the folder are cleaned up here before the exception goes on.
                Dispose();
                throw;
            }
        }

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "IxreLix.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>Types a line into the board, as a person would at its terminal.</summary>
        public void Type(string line)
        {
            _board.StandardInput.WriteLine(line);
            _board.StandardInput.Flush();
        }

        /// <summary>
        /// The count of lines so far; passing it to WaitForBoard limits the search to lines printed
        /// afterwards.
        /// </summary>
        public int BoardMark
        {
            get { lock (_boardLines) return _boardLines.Count; }
        }

        /// <summary>The first line the board printed after <paramref name="from"/> that matches.</summary>
        public string WaitForBoard(Func<string, bool> match, int from, int milliseconds = 10000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(milliseconds);
            lock (_boardLines)
            {
                while (true)
                {
                    // Lines before from are skipped; the first match at or after it is returned,
                    // even if it was printed before the call.
                    var line = _boardLines.Skip(from).FirstOrDefault(match);
                    if (line != null)
                        return line;
                    var left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        throw new TimeoutException("the board printed no matching line; it printed:\n" + string.Join("\n", _boardLines.Skip(from)));
                    // Releases the lock while waiting, and wakes on a new line or when the time
                    // left runs out, whichever comes first.
                    Monitor.Wait(_boardLines, left);
                }
            }
        }

        public string Get(string path, out int status)
        {
            // Blocks on the result; the body is returned whatever the status, so tests can check a
            // 417 as well as a page.
            var response = Http.GetAsync(Host.BaseUri + path).Result;
            status = (int)response.StatusCode;
            return response.Content.ReadAsStringAsync().Result;
        }

        public string Post(string path, string form, out int status)
        {
            // Sends the form body as URL-encoded UTF-8 and, like Get, blocks and returns the body
            // for any status.
            var content = new StringContent(form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded");
            var response = Http.PostAsync(Host.BaseUri + path, content).Result;
            status = (int)response.StatusCode;
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Waits for the first item of a response port set.</summary>
        public static object Wait(Microsoft.Ccr.Core.IPortSet responsePort, int milliseconds = 10000)
        {
            object result = null;
            var done = new ManualResetEventSlim();
            // The handler records the first item of any type, Fault included, and signals the
            // waiting thread; if nothing comes in time the assertion fails the test.
            DssHost.PortHelpers.ReceiveAny(responsePort, item => { result = item; done.Set(); });
            Assert.True(done.Wait(milliseconds), "no response");
            return result;
        }

        /// <summary>Asserts the response is no Fault, and hands it back.</summary>
        public static object Ok(object response)
        {
            // The fault's text becomes the failure message.
            Assert.False(response is W3C.Soap.Fault, (response as W3C.Soap.Fault)?.ToString());
            return response;
        }

        /// <summary>Posts an operation to a port set and waits for its response.</summary>
        public static object Send(Microsoft.Ccr.Core.IPortSet port, Microsoft.Dss.ServiceModel.Dssp.DsspOperation operation)
        {
            // Unlike Ok-checked helpers, the result is returned as it comes, Fault included.
            port.PostUnknownType(operation);
            return Wait(operation.GetResponsePort());
        }

        /// <summary>Subscribes a notification port set; collects notifications of type T.</summary>
        public static BlockingCollection<T> Subscribe<T>(IPortSet service, PortSet notify, DsspOperation subscribe)
        {
            var seen = new BlockingCollection<T>();
            // The persistent receiver is attached before the subscribe is posted, and the
            // subscribe's response must not be a Fault.
            Arbiter.Receive<T>(true, (Port<T>)notify[typeof(T)], n => seen.Add(n)).Execute();
            subscribe.NotificationPort = notify;
            service.PostUnknownType(subscribe);
            Ok(Wait(subscribe.GetResponsePort()));
            return seen;
        }

        /// <summary>Whether the line is an outputs frame with the port on.</summary>
        public static bool OutputOn(string line, int port)
        {
            // Everything after " on " is a comma list of port numbers; for "outputs on 9,10",
            // ports 9 and 10 are on and 1 is not, since whole numbers are compared.
            return line.StartsWith("outputs ") && line.Substring(line.IndexOf(" on ") + 4).Split(',').Contains(port.ToString());
        }

        /// <summary>The next notification that matches, skipping the others.</summary>
        public static T Next<T>(BlockingCollection<T> seen, Func<T, bool> match)
        {
            // Each take waits up to ten seconds, so a long run of non-matching items can take
            // longer in all.
            T item;
            do
                Assert.True(seen.TryTake(out item, 10000), "no matching notification");
            while (!match(item));
            return item;
        }

        /// <summary>Types the lines again until the condition holds: a service still starting may not yet hear the board.</summary>
        public void TypeUntil(Func<bool> condition, params string[] lines)
        {
            // Each round types every line, pausing 300 ms after each, then checks; rounds go on
            // for up to 30 seconds.
            Eventually(() =>
            {
                foreach (var line in lines)
                {
                    Type(line);
                    Thread.Sleep(300);
                }
                return condition();
            }, 30000);
        }

        /// <summary>Polls until the condition holds.</summary>
        public static void Eventually(Func<bool> condition, int milliseconds = 10000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(milliseconds);
            // The condition is checked at least once, and again every 50 ms until it holds or the
            // time is up.
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < until, "the condition did not come true in time");
                Thread.Sleep(50);
            }
        }

        public virtual void Dispose()
        {
            // Each step is guarded, so one that throws, such as stopping a Host left null by a
            // failed start, does not stop the others.
            try { Host.Stop(); } catch { }
            // Moves the current directory to the repository root so it does not lie inside WorkDir
            // when that is deleted.
            Directory.SetCurrentDirectory(Root);
            // Kill(true) ends the board and any processes it started.
            try { _board.Kill(true); } catch { }
            try { Directory.Delete(WorkDir, true); } catch { }
        }
    }

    public class ControllerHostFixture : HostFixture
    {
        /// <summary>
        /// Hosts the controller manifest alone for the controller job tests.
        /// </summary>
        public ControllerHostFixture() : base("controller.manifest.xml") { }
    }
}
