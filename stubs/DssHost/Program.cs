// Stand-in for the runtime's host program: `DssHost -p PORT -m MANIFEST [-m MANIFEST...]`, run
// from the folder that holds store/ (and the COM<n> link); runs until Ctrl+C or SIGTERM.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace DssHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 50000;
            var manifests = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                string value = null;
                int colon = arg.IndexOfAny(new[] { ':', '=' });
                string name = colon > 0 ? arg.Substring(0, colon) : arg;
                if (colon > 0)
                    value = arg.Substring(colon + 1);
                switch (name.TrimStart('-', '/').ToLowerInvariant())
                {
                    case "p":
                    case "port":
                        value = value ?? (i + 1 < args.Length ? args[++i] : null);
                        if (!int.TryParse(value, out port))
                            return Usage("bad port " + value);
                        break;
                    // Only -p and -m (with -h for help) are taken here, and there is no TCP port
                    // option, unlike the DSS host, which also opens a SOAP-over-TCP port through
                    // /tcpport (/t). A -t argument falls through to default and ends the program
                    // with exit code 2.
                    case "m":
                    case "manifest":
                        value = value ?? (i + 1 < args.Length ? args[++i] : null);
                        if (string.IsNullOrWhiteSpace(value))
                            return Usage("-m needs a manifest file");
                        manifests.Add(value);
                        break;
                    case "h":
                    case "help":
                    case "?":
                        return Usage(null);
                    default:
                        return Usage("unknown argument " + arg);
                }
            }
            if (manifests.Count == 0)
                return Usage("no manifest");

            var stopped = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stopped.Set(); }))
            using (var host = new Host())
            {
                try
                {
                    host.Start(port, manifests.ToArray());
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("host: cannot start: " + e.Message);
                    return 1;
                }
                Console.WriteLine("host: running on " + host.BaseUri + "/ — Ctrl+C stops it");
                stopped.Wait();
                host.Stop();
            }
            return 0;
        }

        static int Usage(string error)
        {
            if (error != null)
                Console.Error.WriteLine("host: " + error);
            Console.Error.WriteLine("usage: DssHost -p PORT -m MANIFEST [-m MANIFEST...]");
            return error == null ? 0 : 2;
        }
    }
}
