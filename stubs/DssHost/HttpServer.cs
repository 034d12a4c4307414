// Stand-in for the runtime host's HTTP front end: each service's page at its service path on
// 127.0.0.1. GET posts an HttpGet (or a Get) to the service, POST an HttpPost with the raw form;
// the answer's body is rendered as text, or as XML with the named XSLT (an embedded resource of
// the service's assembly) applied.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace DssHost
{
    /// <summary>Finds an embedded resource by name, or by the end of its name.</summary>
    public static class ResourceFinder
    {
        /// <summary>The manifest resource name in <paramref name="assembly"/> (else in the others) for <paramref name="name"/>.</summary>
        public static Tuple<Assembly, string> Find(Assembly assembly, string name, IEnumerable<Assembly> others)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            string key = name.Trim().Replace('\\', '/');
            key = key.Substring(key.LastIndexOf('/') + 1);
            var assemblies = new List<Assembly>();
            if (assembly != null)
                assemblies.Add(assembly);
            if (others != null)
                assemblies.AddRange(others.Where(a => a != assembly && !a.IsDynamic));
            foreach (var a in assemblies)
            {
                string[] names;
                try { names = a.GetManifestResourceNames(); }
                catch (Exception) { continue; }
                string found = names.FirstOrDefault(n => n == key)
                    ?? names.FirstOrDefault(n => string.Equals(n, key, StringComparison.OrdinalIgnoreCase))
                    ?? names.FirstOrDefault(n => n.EndsWith("." + key, StringComparison.OrdinalIgnoreCase) || n.EndsWith("/" + key, StringComparison.OrdinalIgnoreCase))
                    ?? names.FirstOrDefault(n => n.EndsWith(key, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                    return Tuple.Create(a, found);
            }
            // Last, by the file name alone (the last two dotted parts, e.g. "fenrotec.xslt").
            string[] parts = key.Split('.');
            if (parts.Length > 2)
            {
                string tail = parts[parts.Length - 2] + "." + parts[parts.Length - 1];
                foreach (var a in assemblies)
                {
                    string[] names;
                    try { names = a.GetManifestResourceNames(); }
                    catch (Exception) { continue; }
                    string found = names.FirstOrDefault(n => string.Equals(n, tail, StringComparison.OrdinalIgnoreCase) || n.EndsWith("." + tail, StringComparison.OrdinalIgnoreCase) || n.EndsWith("/" + tail, StringComparison.OrdinalIgnoreCase));
                    if (found != null)
                        return Tuple.Create(a, found);
                }
            }
            return null;
        }
    }

    internal sealed class HttpServer
    {
        readonly Host _host;
        readonly int _port;
        readonly HttpListener _listener = new HttpListener();
        readonly ConcurrentDictionary<string, XslCompiledTransform> _xslt = new ConcurrentDictionary<string, XslCompiledTransform>();
        readonly CancellationTokenSource _stop = new CancellationTokenSource();

        public HttpServer(Host host, int port)
        {
            _host = host;
            _port = port;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Loop);
        }

        public void Stop()
        {
            _stop.Cancel();
            try { _listener.Stop(); } catch (Exception) { }
            try { _listener.Close(); } catch (Exception) { }
        }

        async Task Loop()
        {
            while (!_stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    if (_stop.IsCancellationRequested || !_listener.IsListening)
                        return;
                    continue;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        sealed class Answer
        {
            public int Status = 200;
            public string ContentType = "text/plain; charset=utf-8";
            public string Body = string.Empty;
        }

        static Answer Text(int status, string text)
        {
            return new Answer { Status = status, Body = text ?? string.Empty };
        }

        void Handle(HttpListenerContext context)
        {
            Answer answer;
            string method = context.Request.HttpMethod;
            string path = context.Request.Url.AbsolutePath;
            try
            {
                path = Uri.UnescapeDataString(path);
                answer = Dispatch(context.Request, path);
            }
            catch (Exception e)
            {
                answer = Text(500, e.GetType().Name + ": " + e.Message);
            }
            _host.Write("HTTP " + method + " " + context.Request.Url.PathAndQuery + " → " + answer.Status);
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Body);
                context.Response.StatusCode = answer.Status;
                context.Response.ContentType = answer.ContentType;
                context.Response.ContentLength64 = bytes.Length;
                if (method != "HEAD")
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception)
            {
                try { context.Response.Abort(); } catch (Exception) { }
            }
        }

        Answer Dispatch(HttpListenerRequest request, string path)
        {
            string normalized = Host.NormalizePath(path) ?? "/";
            // The root answers with a tab-separated plain-text list of the manifest's services and
            // their alternate ports; the DSS host answers its root with an HTML home page instead.
            if (normalized == "/" && (request.HttpMethod == "GET" || request.HttpMethod == "HEAD"))
                return Index();

            IPortSet port;
            RunningService service = _host.FindForHttp(normalized, out port);
            if (service == null || port == null)
                return Text(404, "No service at " + path);

            if (request.HttpMethod == "GET" || request.HttpMethod == "HEAD")
            {
                var get = new HttpGet(new HttpGetRequestType { Path = path + request.Url.Query });
                var httpGetPort = port.Ports.OfType<Port<HttpGet>>().FirstOrDefault();
                if (httpGetPort != null)
                {
                    var httpWaiter = Wait(get.ResponsePort);
                    httpGetPort.Post(get);
                    // A handler takes the request as it is posted; left queued, nobody serves it.
                    if (httpGetPort.ItemCount == 0 || PortHelpers.GetOperation(port) == null)
                        return Render(service, httpWaiter, false);
                    _host.Write(service.Path + " has no HttpGet handler; answering its Get");
                }
                Type getType = PortHelpers.GetOperation(port);
                if (getType == null)
                    return Text(405, service.Path + " answers neither HttpGet nor Get");
                DsspOperation op = PortHelpers.NewOperation(getType);
                if (op.GetBody() == null)
                    op.SetBody(new GetRequestType());
                var waiter = Wait(op.GetResponsePort());
                port.PostUnknownType(op);
                return Render(service, waiter, true);
            }
            if (request.HttpMethod == "POST")
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                    body = reader.ReadToEnd();
                var post = new HttpPost(new HttpPostRequestType { Path = path + request.Url.Query, FormBody = body });
                var waiter = Wait(post.ResponsePort);
                if (!port.TryPostUnknownType(post))
                    return Text(405, service.Path + " answers no HttpPost");
                return Render(service, waiter, false);
            }
            return Text(405, request.HttpMethod + " is not served");
        }

        Answer Index()
        {
            var sb = new StringBuilder();
            foreach (var s in _host.Services)
            {
                sb.Append(s.Path).Append('\t').Append(s.Contract).Append('\t').Append(s.ServiceType.FullName)
                  .Append(s.Failed ? "\tfailed" : s.Started ? "" : "\tnot started").Append('\n');
                foreach (var a in s.AlternatePorts)
                    sb.Append(a.Path).Append('\t').Append(a.Contract).Append("\t(alternate of ").Append(s.Path).Append(")\n");
            }
            return Text(200, sb.ToString());
        }

        Task<object> Wait(IPortSet responsePort)
        {
            var tcs = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            PortHelpers.ReceiveAny(responsePort, item => tcs.TrySetResult(item));
            return tcs.Task;
        }

        Answer Render(RunningService service, Task<object> waiter, bool plainState)
        {
            if (!waiter.Wait(_host.HttpTimeout))
                return Text(504, service.Path + " did not answer within " + _host.HttpTimeout.TotalSeconds + " s");
            object item = waiter.Result;
            if (item is Fault fault)
                return Text(500, "Fault: " + fault);
            if (item is Exception exception)
                return Text(500, exception.GetType().Name + ": " + exception.Message);
            if (item is HttpResponseType response && !plainState)
            {
                var answer = RenderBody(service, response.Body, response.MediaTransform);
                answer.Status = response.StatusCode == 0 ? 200 : (int)response.StatusCode;
                return answer;
            }
            return RenderBody(service, item, null);
        }

        Answer RenderBody(RunningService service, object body, string mediaTransform)
        {
            if (body == null)
                return Text(200, string.Empty);
            if (body is string s)
            {
                var text = Text(200, s);
                if (s.TrimStart().StartsWith("<"))
                    text.ContentType = "text/html; charset=utf-8";
                return text;
            }
            string xml = ToXml(body);
            if (!string.IsNullOrWhiteSpace(mediaTransform))
            {
                XslCompiledTransform xslt = FindTransform(service, mediaTransform);
                if (xslt != null)
                {
                    try
                    {
                        var output = new Utf8StringWriter();
                        using (var reader = XmlReader.Create(new StringReader(xml)))
                        using (var writer = XmlWriter.Create(output, xslt.OutputSettings ?? new XmlWriterSettings()))
                            xslt.Transform(reader, null, writer);
                        return new Answer { Body = output.ToString(), ContentType = "text/html; charset=utf-8" };
                    }
                    catch (Exception e)
                    {
                        _host.Write(service.Path + ": XSLT " + mediaTransform + " failed: " + e.Message + "; answering XML");
                    }
                }
            }
            return new Answer { Body = xml, ContentType = "application/xml; charset=utf-8" };
        }

        static readonly ConcurrentDictionary<string, XmlSerializer> Serializers = new ConcurrentDictionary<string, XmlSerializer>();

        static string ToXml(object body)
        {
            switch (body)
            {
                case XmlNode node:
                    return node.OuterXml;
                case XNode xnode:
                    return xnode.ToString();
            }
            var output = new Utf8StringWriter();
            var found = new HashSet<Type>();
            Reached(body, found, new HashSet<object>(ReferenceEqualityComparer.Instance), 0);
            found.Remove(body.GetType());
            Type[] extra = found.OrderBy(t => t.FullName).ToArray();
            string key = body.GetType().AssemblyQualifiedName + "|" + string.Join("|", extra.Select(t => t.AssemblyQualifiedName));
            var serializer = Serializers.GetOrAdd(key, _ => new XmlSerializer(body.GetType(), extra));
            using (var writer = XmlWriter.Create(output, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = false }))
                serializer.Serialize(writer, body);
            return output.ToString();
        }

        /// <summary>The types of the project's objects a state holds, so that a derived type in a list is known to the serializer.</summary>
        static void Reached(object value, HashSet<Type> found, HashSet<object> seen, int depth)
        {
            if (value == null || depth > 8 || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || !seen.Add(value))
                return;
            Type type = value.GetType();
            if (value is System.Collections.IEnumerable items)
            {
                foreach (var item in items)
                    Reached(item, found, seen, depth + 1);
                return;
            }
            if (type.IsValueType || type.Namespace == null || type.Namespace.StartsWith("System"))
                return;
            if (type.IsPublic && type.GetConstructor(Type.EmptyTypes) != null)
                found.Add(type);
            foreach (var property in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    Reached(property.GetValue(value), found, seen, depth + 1);
            foreach (var field in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                Reached(field.GetValue(value), found, seen, depth + 1);
        }

        sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }

        XslCompiledTransform FindTransform(RunningService service, string name)
        {
            string key = service.ServiceType.Assembly.FullName + "|" + name;
            XslCompiledTransform cached;
            if (_xslt.TryGetValue(key, out cached))
                return cached;
            XslCompiledTransform xslt = null;
            var found = ResourceFinder.Find(service.ServiceType.Assembly, name, _host.LoadedAssemblies);
            if (found == null)
                _host.Write(service.Path + ": XSLT " + name + " not found; answering XML");
            else
            {
                try
                {
                    using (Stream stream = found.Item1.GetManifestResourceStream(found.Item2))
                    using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                    {
                        xslt = new XslCompiledTransform();
                        xslt.Load(reader, XsltSettings.Default, null);
                    }
                }
                catch (Exception e)
                {
                    _host.Write(service.Path + ": XSLT " + found.Item2 + " does not load: " + e.Message + "; answering XML");
                    xslt = null;
                }
            }
            _xslt[key] = xslt;
            return xslt;
        }
    }
}
