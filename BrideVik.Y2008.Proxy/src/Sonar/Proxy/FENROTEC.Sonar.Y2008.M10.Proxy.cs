/*
 * Builds the request side of a sonar service proxy: one port set whose methods each wrap a request
 * body in a DSS operation message, post it to the port set, and return that operation's response
 * port. The reply (state, acknowledgment or Fault) arrives there later, asynchronously. The class
 * is left out of XML schemas by its attribute. Each of its seven operations has four overloads:
 * default body, default body with the posted operation handed out, caller body, and caller body
 * with the operation handed out. The two subscribe operations also attach a notification port and
 * turn message types into string filters before posting.
 */
namespace BrideVik.Sonar.Proxy
{
    using System;
    using W3C.Soap;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Ccr.Core;
    using Microsoft.Robotics.Services.Sonar.Proxy;
    using Microsoft.Robotics.Common.Proxy;
    using Microsoft.Dss.Core.DsspHttp;
    
    
    /// <summary>
    /// BrideVik Operations Port
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class FENROTECSonarOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, ReliableSubscribe, Subscribe, HttpGet>
    {
        
        /// <summary>
        /// Nothing is set up here; the PortSet base creates one internal port per listed message
        /// type, and Post routes each operation to the port matching its type.
        /// </summary>
        public FENROTECSonarOperations()
        {
        }
        
        /// <summary>
        /// Implicit port for DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // A new default body is built on every call, so posted operations never share a
            // request object.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            // Posting only queues the message and returns at once, so the response port handed
            // back is usually still empty and the caller must receive on it to get the
            // LookupResponse or Fault.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            // The caller gets the posted operation through the out parameter, which gives access
            // to its body and ResponsePort after the call.
            this.Post(operation);
            // The two-type response port converts implicitly to Choice, so it can be passed
            // straight to an arbiter choice with one handler for success and one for Fault.
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Explicit port for DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body is replaced by a default one, so passing null behaves exactly like the
            // parameterless overload and the operation is never built around null.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implicit port for DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Drop takes no caller data in this overload, so a default DropRequestType is enough;
            // success comes back as DefaultDropResponseType, failure as Fault.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Explicit port for DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            if ((body == null))
            {
                body = new DropRequestType();
            }
            // The body, whether supplied or substituted, is wrapped before posting; changes the
            // caller makes to it after the call are made to the same object the operation carries.
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            if ((body == null))
            {
                body = new DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implicit port for Get operation
        /// </summary>
        public virtual PortSet<SonarState, Fault> Get()
        {
            // Get replies with the whole SonarState on success, so the first type of the returned
            // port set is the state itself.
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for Get operation
        /// </summary>
        public virtual Choice Get(out Get operation)
        {
            GetRequestType body = new GetRequestType();
            operation = new Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Explicit port for Get operation
        /// </summary>
        public virtual PortSet<SonarState, Fault> Get(GetRequestType body)
        {
            if ((body == null))
            {
                body = new GetRequestType();
            }
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for Get operation
        /// </summary>
        public virtual Choice Get(GetRequestType body, out Get operation)
        {
            // Same null substitution as the other explicit overloads; the posted Get is also
            // returned through the out parameter.
            if ((body == null))
            {
                body = new GetRequestType();
            }
            operation = new Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implicit port for Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // With no body given, a freshly constructed SonarState with default field values is
            // sent as the replacement.
            SonarState body = new SonarState();
            Replace op = new Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for Replace operation
        /// </summary>
        public virtual Choice Replace(out Replace operation)
        {
            SonarState body = new SonarState();
            operation = new Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Explicit port for Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(SonarState body)
        {
            // When the caller passes null, the replacement again falls back to a default
            // SonarState rather than failing.
            if ((body == null))
            {
                body = new SonarState();
            }
            Replace op = new Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for Replace operation
        /// </summary>
        public virtual Choice Replace(SonarState body, out Replace operation)
        {
            if ((body == null))
            {
                body = new SonarState();
            }
            operation = new Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implicit port for ReliableSubscribe operation
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(IPort notificationPort, params Type[] types)
        {
            // ReliableSubscribe returns a DsspResponsePort of SubscribeResponseType instead of an
            // explicit port set, but its result is read the same way.
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            ReliableSubscribe op = new ReliableSubscribe(body);
            // The notification port belongs to the operation, not the serialized body, and must be
            // set before Post so the service can send notifications to the caller's port.
            op.NotificationPort = notificationPort;
            // Because of params, calling with no types gives an empty array, not null, so
            // TypeFilter becomes a zero-length array; only an explicit null leaves TypeFilter as
            // the body's default.
            if ((types != null))
            {
                // Filters keep the order of the types; for example, two types yield a two-string
                // TypeFilter with the description of types[0] first and types[1] second.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    // Each Type is turned into its filter string by the DSS service base helper,
                    // so the body carries strings rather than Type objects.
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // The filter is filled in before posting so the service receives the finished body.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for ReliableSubscribe operation
        /// </summary>
        public virtual Choice ReliableSubscribe(IPort notificationPort, out ReliableSubscribe operation, params Type[] types)
        {
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            // The operation is assigned to the out parameter before its notification port and
            // filter are set, so the caller receives the fully prepared, already posted message.
            operation = new ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Explicit port for ReliableSubscribe operation
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A caller-supplied body is used as given, apart from the TypeFilter step below.
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            ReliableSubscribe op = new ReliableSubscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                // Any TypeFilter already on the caller's body is overwritten whenever types is
                // non-null, including the empty array produced when no types are listed; to keep a
                // prefilled filter, the caller must pass null for types.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for ReliableSubscribe operation
        /// </summary>
        public virtual Choice ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, out ReliableSubscribe operation, params Type[] types)
        {
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            // This overload combines a caller body with the out operation; the steps and their
            // order match the other ReliableSubscribe overloads.
            operation = new ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implicit port for Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types)
        {
            // Plain Subscribe follows the same steps as ReliableSubscribe but uses
            // SubscribeRequestType and returns a port set of SubscribeResponseType and Fault.
            SubscribeRequestType body = new SubscribeRequestType();
            Subscribe op = new Subscribe(body);
            // Without a notification port set here, the subscription would have no local port to
            // receive notifications on.
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                // The filter array is sized to the types array, so the loop fills each slot
                // exactly once and leaves no null entries.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(IPort notificationPort, out Subscribe operation, params Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                // As in the implicit overload, a zero-length types array leaves an empty filter
                // rather than no filter.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Explicit port for Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A null body is swapped for a default SubscribeRequestType before the notification
            // port and filters are applied to it.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                // As with ReliableSubscribe, this replaces any filter array the caller put on the
                // body whenever types is non-null.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Subscribe operation, params Type[] types)
        {
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            // The out operation lets the caller inspect the posted Subscribe, for example its
            // NotificationPort, while the returned Choice waits for the reply.
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implicit port for HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // HttpGet posts a default HttpGetRequestType; success arrives as HttpResponseType,
            // failure as Fault.
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for HttpGet operation
        /// </summary>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Explicit port for HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            // Null again falls back to a default request, so every HttpGet overload posts a
            // non-null body.
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Choice-based port for HttpGet operation
        /// </summary>
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
        {
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            operation = new HttpGet(body);
            // Posting happens before the Choice is returned, so the request is already queued
            // whether or not the caller ever activates a receiver on the choice.
            this.Post(operation);
            return operation.ResponsePort;
        }
    }
}
