// Stand-in for the runtime's HTTP operations (Microsoft.Dss.Core.DsspHttp) and form reading
// (Microsoft.Dss.Core.DsspHttpUtilities): the host posts HttpGet and HttpPost to a service and
// renders the HttpResponseType it answers, applying the named XSLT to the state's XML.
using System;
using System.Collections.Specialized;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Dss.Core.DsspHttp
{
    public partial class HttpGetRequestType
    {
        public string Path { get; set; }
    }

    public partial class HttpPostRequestType
    {
        public string Path { get; set; }
        /// <summary>The form body as sent, application/x-www-form-urlencoded.</summary>
        public string FormBody { get; set; }
    }

    public partial class HttpResponseType
    {
        public HttpResponseType() { }
        public HttpResponseType(object body) : this(HttpStatusCode.OK, body, null) { }
        public HttpResponseType(HttpStatusCode statusCode, object body) : this(statusCode, body, null) { }

        public HttpResponseType(HttpStatusCode statusCode, object body, string mediaTransform)
        {
            StatusCode = statusCode;
            Body = body;
            MediaTransform = mediaTransform;
        }

        public HttpStatusCode StatusCode { get; set; }
        public object Body { get; set; }
        public string MediaTransform { get; set; }
    }

    public partial class HttpGet : Get<HttpGetRequestType, PortSet<HttpResponseType, Fault>>
    {
        public HttpGet() { }
        public HttpGet(HttpGetRequestType body) : base(body) { }
    }

    public partial class HttpPost : Update<HttpPostRequestType, PortSet<HttpResponseType, Fault>>
    {
        public HttpPost() { }
        public HttpPost(HttpPostRequestType body) : base(body) { }
    }
}

namespace Microsoft.Dss.Core.DsspHttpUtilities
{
    using Microsoft.Dss.Core.DsspHttp;

    public partial class ReadFormData
    {
        public ReadFormData(HttpPost post)
        {
            Post = post;
        }

        public HttpPost Post { get; private set; }
        public PortSet<NameValueCollection, Exception> ResultPort { get; } = new PortSet<NameValueCollection, Exception>();
    }

    /// <summary>Answers ReadFormData with the form's fields; each port serves itself.</summary>
    public partial class DsspHttpUtilitiesPort : PortSet<ReadFormData>
    {
        public DsspHttpUtilitiesPort()
        {
            Arbiter.Receive<ReadFormData>(true, P0, Read).Execute();
        }

        static void Read(ReadFormData request)
        {
            try
            {
                var fields = new NameValueCollection();
                string body = request.Post == null || request.Post.Body == null ? null : request.Post.Body.FormBody;
                foreach (var pair in (body ?? string.Empty).Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    string name = eq < 0 ? pair : pair.Substring(0, eq);
                    string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                    fields.Add(WebUtility.UrlDecode(name), WebUtility.UrlDecode(value));
                }
                request.ResultPort.Post(fields);
            }
            catch (Exception e)
            {
                request.ResultPort.Post(e);
            }
        }
    }

    public static partial class DsspHttpUtilitiesService
    {
        /// <summary>
        /// This stub ignores the environment and returns a new port that parses the form itself,
        /// while the runtime's Create uses the environment to reach its HTTP utilities service.
        /// </summary>
        public static DsspHttpUtilitiesPort Create(ServiceEnvironment environment)
        {
            return new DsspHttpUtilitiesPort();
        }
    }
}
