/*
 * Gives callers a typed client port for the light sensor array. Each helper builds a request body,
 * wraps it in the matching operation message, posts that message into this port set, and hands
 * back the operation's own response port, where either a result or a W3C.Soap.Fault later arrives.
 * Every operation has four helpers: with or without a caller body, and returning either the typed
 * response port or a Choice plus the posted operation through an out parameter. Each call creates
 * a fresh message and nothing is shared between calls. Posting does not wait for a reply, so the
 * caller must receive on the returned port to learn the outcome.
 */
namespace BrideVik.LightSensorArray.Proxy
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using BrideVik.LightSensorArray;
    using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
    using System;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    
    
    /// <summary>
    /// PortSet type for LightSensorOperations
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class LightSensorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, ReliableSubscribe, Subscribe, HttpGet>
    {
        
        /// <summary>
        /// Creates an empty port set; the base PortSet sets up one port per listed operation type,
        /// so each message posted by the helpers below lands on the port for its own type.
        /// </summary>
        public LightSensorOperations()
        {
        }
        
        /// <summary>
        /// Implementation of DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup()
        {
            // With no arguments, a default lookup request is posted. The returned port later
            // receives a LookupResponse on success or a Fault, and nothing arrives until some
            // handler answers the posted message.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return ((DsspDefaultLookup)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            // This is the same lookup as the parameterless overload, but the posted message comes
            // back through the out parameter. Its response port is returned as a Choice, which a
            // receive arbiter can use to act on whichever of the response or the fault arrives.
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return ((Choice)(((DsspDefaultLookup)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body is replaced by a default request, so passing null behaves exactly like
            // the parameterless overload instead of posting a message with no body.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return ((DsspDefaultLookup)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            // Null handling matches the overload above. The out operation is the very object that
            // was posted, so its ResponsePort is the one the returned Choice listens on.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return ((Choice)(((DsspDefaultLookup)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop()
        {
            // Posts a drop request with default settings; success yields a DefaultDropResponseType
            // on the returned port, and failure yields a Fault.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return ((DsspDefaultDrop)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            // This is the Choice form of the default drop; the out operation lets the caller reach
            // the posted message and its body.
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return ((Choice)(((DsspDefaultDrop)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(DropRequestType body)
        {
            // Null falls back to a fresh DropRequestType, which keeps this overload equivalent to
            // the parameterless one for null input.
            if ((body == null))
            {
                body = new DropRequestType();
            }
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return ((DsspDefaultDrop)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            if ((body == null))
            {
                body = new DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return ((Choice)(((DsspDefaultDrop)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of Get operation
        /// </summary>
        public virtual PortSet<AnalogSensorArrayState, W3C.Soap.Fault> Get()
        {
            // Asks for the current state. The reply type is AnalogSensorArrayState from the analog
            // sensor array proxy, not a type declared in this namespace.
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return ((Get)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of Get operation
        /// </summary>
        public virtual Choice Get(out Get operation)
        {
            // The out operation is the message just posted, so the caller can inspect it or its
            // response port alongside the Choice.
            GetRequestType body = new GetRequestType();
            operation = new Get(body);
            this.Post(operation);
            return ((Choice)(((Get)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of Get operation
        /// </summary>
        public virtual PortSet<AnalogSensorArrayState, W3C.Soap.Fault> Get(GetRequestType body)
        {
            // A caller-supplied GetRequestType is sent unchanged; only null is swapped for a
            // default one.
            if ((body == null))
            {
                body = new GetRequestType();
            }
            Get op = new Get(body);
            this.Post(op);
            return ((Get)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of Get operation
        /// </summary>
        public virtual Choice Get(GetRequestType body, out Get operation)
        {
            if ((body == null))
            {
                body = new GetRequestType();
            }
            operation = new Get(body);
            this.Post(operation);
            return ((Choice)(((Get)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace()
        {
            // Without a body, Replace posts a freshly constructed AnalogSensorArrayState. The
            // state sent is therefore whatever that type's constructor leaves, not anything read
            // from the receiver.
            AnalogSensorArrayState body = new AnalogSensorArrayState();
            Replace op = new Replace(body);
            this.Post(op);
            return ((Replace)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of Replace operation
        /// </summary>
        public virtual Choice Replace(out Replace operation)
        {
            AnalogSensorArrayState body = new AnalogSensorArrayState();
            operation = new Replace(body);
            this.Post(operation);
            return ((Choice)(((Replace)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace(AnalogSensorArrayState body)
        {
            // The given state object becomes the message body itself; null is replaced by a new
            // default state, as in the parameterless overload.
            if ((body == null))
            {
                body = new AnalogSensorArrayState();
            }
            Replace op = new Replace(body);
            this.Post(op);
            return ((Replace)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of Replace operation
        /// </summary>
        public virtual Choice Replace(AnalogSensorArrayState body, out Replace operation)
        {
            // This is the Choice variant of Replace with a caller state; the out operation is the
            // posted message, so its body is the state that was sent.
            if ((body == null))
            {
                body = new AnalogSensorArrayState();
            }
            operation = new Replace(body);
            this.Post(operation);
            return ((Choice)(((Replace)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of ReliableSubscribe operation
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(IPort notificationPort, params System.Type[] types)
        {
            // Builds a reliable subscription. The notification port is stored on the operation
            // message, not in the body, and the returned port carries only the
            // SubscribeResponseType or a Fault.
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            ReliableSubscribe op = new ReliableSubscribe(body);
            op.NotificationPort = notificationPort;
            // TypeFilter is set only when types is not null, so an explicit null leaves it unset.
            // Calling with no types passes an empty params array, which sets a zero-length filter.
            // Passing two types, for example, gives a two-entry filter in argument order.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    // Each Type is turned into its filter description string by DsspServiceBase,
                    // so the body holds strings rather than Type objects.
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            // Posting comes last because a handler may take the message as soon as it is on the
            // port. Setting NotificationPort or TypeFilter afterwards could race with that
            // handler.
            this.Post(op);
            return ((ReliableSubscribe)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of ReliableSubscribe operation
        /// </summary>
        public virtual Choice ReliableSubscribe(IPort notificationPort, out ReliableSubscribe operation, params System.Type[] types)
        {
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            operation = new ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            this.Post(operation);
            // The response port is a DsspResponsePort, viewed as a PortSet of response and Fault
            // before being converted to a Choice for the caller.
            return ((Choice)(((PortSet<SubscribeResponseType, W3C.Soap.Fault>)(operation.ResponsePort))));
        }
        
        /// <summary>
        /// Implementation of ReliableSubscribe operation
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, params System.Type[] types)
        {
            // A supplied body keeps its other settings, but its TypeFilter is overwritten whenever
            // types is not null. This includes an empty array when no types are passed.
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            ReliableSubscribe op = new ReliableSubscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            this.Post(op);
            return ((ReliableSubscribe)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of ReliableSubscribe operation
        /// </summary>
        public virtual Choice ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, out ReliableSubscribe operation, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            operation = new ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            this.Post(operation);
            return ((Choice)(((PortSet<SubscribeResponseType, W3C.Soap.Fault>)(operation.ResponsePort))));
        }
        
        /// <summary>
        /// Implementation of Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(IPort notificationPort, params System.Type[] types)
        {
            // Plain subscribe follows the same steps as ReliableSubscribe. It differs in its
            // request type and in returning a PortSet of SubscribeResponseType and Fault rather
            // than a DsspResponsePort.
            SubscribeRequestType body = new SubscribeRequestType();
            Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                // The filter array is sized from types, so its length always equals the number of
                // types passed.
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            this.Post(op);
            return ((Subscribe)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(IPort notificationPort, out Subscribe operation, params System.Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            this.Post(operation);
            // Here the response port converts to Choice directly, without the PortSet cast the
            // ReliableSubscribe variants use.
            return ((Choice)(((Subscribe)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params System.Type[] types)
        {
            // As with ReliableSubscribe, null gets a default request, and a non-null types
            // overwrites any TypeFilter already on the supplied body.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            this.Post(op);
            return ((Subscribe)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Subscribe operation, params System.Type[] types)
        {
            // Null-body handling and filter building repeat the overload above; operation is the
            // posted message, with NotificationPort already set.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int index = 0; (index < types.Length); index = (index + 1))
                {
                    body.TypeFilter[index] = DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            this.Post(operation);
            return ((Choice)(((Subscribe)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet()
        {
            // Posts an HttpGet with a default request; the reply is an HttpResponseType or a
            // Fault.
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return ((HttpGet)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of HttpGet operation
        /// </summary>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body);
            this.Post(operation);
            return ((Choice)(((HttpGet)(operation)).ResponsePort));
        }
        
        /// <summary>
        /// Implementation of HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet(HttpGetRequestType body)
        {
            // Null is replaced by a default HttpGetRequestType; any other body is posted as given.
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return ((HttpGet)(op)).ResponsePort;
        }
        
        /// <summary>
        /// Implementation of HttpGet operation
        /// </summary>
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
        {
            // This is the Choice form of HttpGet with a body. Like every Choice overload here, it
            // only posts and returns, leaving the caller to wait on the Choice.
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            operation = new HttpGet(body);
            this.Post(operation);
            return ((Choice)(((HttpGet)(operation)).ResponsePort));
        }
    }
}
