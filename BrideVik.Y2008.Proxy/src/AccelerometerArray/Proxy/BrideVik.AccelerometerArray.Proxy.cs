/*
 * Builds and posts request messages for one service's operations through a CCR port set, so
 * callers get a reply port back instead of a direct result. Each method creates a request body (a
 * fresh default one when none or null is given), wraps it in the matching operation message, posts
 * that message to this port set and returns the operation's response port. There, either the typed
 * reply or a W3C.Soap.Fault arrives later. Each operation has four overloads: with or without a
 * caller-supplied body, and with or without an out parameter that hands back the posted operation.
 * The two subscribe operations also attach the caller's notification port and a type filter built
 * from the given types.
 */
namespace BrideVik.AccelerometerArray.Proxy
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The ten type arguments fix which message types this port set accepts; every method below
    /// posts one of these operation types, so adding an operation means adding both a type argument
    /// here and the methods that build it.
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class AccelerometerSensorArrayOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get,
        Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace,
        Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe,
        Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe,
        UpdateConfig,
        QueryConfig,
        Microsoft.Dss.Core.DsspHttp.HttpGet,
        Microsoft.Dss.Core.DsspHttp.HttpPost>
    {
        
        /// <summary>
        /// AccelerometerSensorArray Operations Port
        /// </summary>
        public AccelerometerSensorArrayOperations()
        {
        }
        
        /// <summary>
        /// Implements DsspDefaultLookup
        /// </summary>
        public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup()
        {
            // Uses a default-constructed lookup request as the body, so this overload never needs
            // input from the caller.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            // Posting only queues the operation. The response port is returned at once, before any
            // reply exists, and the caller must attach a receiver to it to get the LookupResponse
            // or the Fault.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements DsspDefaultLookup
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            // Does the same as the parameterless overload but also returns the posted operation
            // through the out parameter, so the caller keeps the message itself. The response port
            // converts implicitly to Choice for use in a choice over its reply or fault.
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements DsspDefaultLookup
        /// </summary>
        public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body is replaced by a default request, so passing null behaves like the
            // parameterless overload instead of posting an operation with no body.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements DsspDefaultLookup
        /// </summary>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            // Combines the null-to-default rule with the out parameter. The operation handed back
            // is exactly the one posted, wrapping either the caller's body or the substituted
            // default.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements DsspDefaultDrop
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop()
        {
            // Sends a default drop request. The reply port carries either DefaultDropResponseType
            // or a Fault.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements DsspDefaultDrop
        /// </summary>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            // Same drop request as above, with the posted operation also handed back through the
            // out parameter.
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements DsspDefaultDrop
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(DropRequestType body)
        {
            // Null is swapped for a default drop request before the operation is built, so the
            // operation never wraps a null body.
            if ((body == null))
            {
                body = new DropRequestType();
            }
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements DsspDefaultDrop
        /// </summary>
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            // Out-parameter form of the body-taking drop overload, with the same null handling.
            if ((body == null))
            {
                body = new DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements Get 
        /// </summary>
        public virtual PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> Get()
        {
            // Get replies with the AnalogSensorArrayState type from the analog sensor array proxy
            // namespace, so a successful reply on this port is that state rather than a type
            // declared next to this class.
            GetRequestType body = new GetRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements Get 
        /// </summary>
        public virtual Choice Get(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation)
        {
            // Out-parameter form of the default Get, giving the caller the posted operation as
            // well as the Choice over state or fault.
            GetRequestType body = new GetRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements Get 
        /// </summary>
        public virtual PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> Get(GetRequestType body)
        {
            // A null Get request becomes a default one, so callers may pass null when they have no
            // request fields to set.
            if ((body == null))
            {
                body = new GetRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements Get 
        /// </summary>
        public virtual Choice Get(GetRequestType body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation)
        {
            // Same null handling as the previous overload, and the posted operation is also
            // returned through out.
            if ((body == null))
            {
                body = new GetRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements Replace
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace()
        {
            // The parameterless Replace posts a newly constructed, default AnalogSensorArrayState
            // as the replacement body, not a state read from anywhere. Callers wanting specific
            // values must use an overload that takes a body.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements Replace
        /// </summary>
        public virtual Choice Replace(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation)
        {
            // Out-parameter form of the default Replace, which also posts a freshly constructed
            // state.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements Replace
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body)
        {
            // A null state is replaced by a default-constructed one, so passing null posts the
            // same replacement as the parameterless overload.
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements Replace
        /// </summary>
        public virtual Choice Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation)
        {
            // Out-parameter form with the same null-to-default substitution for the replacement
            // state.
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements ReliableSubscribe
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(IPort notificationPort, params System.Type[] types)
        {
            // The notification port set on the operation is where the service's notifications are
            // meant to arrive. It is copied as given, with no null check here.
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            op.NotificationPort = notificationPort;
            // types is null only when the caller passes null explicitly. Calling with no trailing
            // types gives a non-null, zero-length params array, which produces an empty TypeFilter
            // array instead of leaving the field untouched.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    // Keeps the filter in the same order as the given types, with one description
                    // string per type. For example, two types give a two-element array whose
                    // entries 0 and 1 come from types[0] and types[1].
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // The filter is filled before posting, so the operation is complete when it is handed
            // to the port set.
            this.Post(op);
            // Unlike the other operations, this overload returns a DsspResponsePort of
            // SubscribeResponseType rather than a plain two-type PortSet.
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements ReliableSubscribe
        /// </summary>
        public virtual Choice ReliableSubscribe(IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params System.Type[] types)
        {
            // Out-parameter form of the reliable subscription. It builds a default body, sets the
            // notification port and filter, then posts.
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            // The explicit cast to Choice turns the response port into the return type this
            // overload needs.
            return ((Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Implements ReliableSubscribe
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, params System.Type[] types)
        {
            // A caller-supplied body keeps its own TypeFilter only when types is null. Any
            // non-null types array, including the empty one made when no types are passed,
            // replaces that filter. To keep a preset filter, pass null for types.
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements ReliableSubscribe
        /// </summary>
        public virtual Choice ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params System.Type[] types)
        {
            // Same rules as the previous overload, and the posted operation is also handed back
            // through out. A non-null types array overwrites any filter already in the body.
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Implements Subscribe
        /// </summary>
        public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(IPort notificationPort, params System.Type[] types)
        {
            // Builds a plain (non-reliable) subscribe request in the same way as
            // ReliableSubscribe. The reply port here is a PortSet of SubscribeResponseType or
            // Fault.
            SubscribeRequestType body = new SubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            op.NotificationPort = notificationPort;
            // As with the reliable form, an empty params array makes TypeFilter an empty array,
            // and only an explicit null leaves the default body's filter as constructed.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements Subscribe
        /// </summary>
        public virtual Choice Subscribe(IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params System.Type[] types)
        {
            // Out-parameter form of the default Subscribe, returning the response port as a Choice
            // after posting.
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements Subscribe
        /// </summary>
        public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params System.Type[] types)
        {
            // A null body becomes a default SubscribeRequestType. A non-null body's TypeFilter is
            // still overwritten whenever types is not null.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements Subscribe
        /// </summary>
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params System.Type[] types)
        {
            // Out-parameter form of the body-taking Subscribe, with the same null substitution and
            // filter overwrite before the post.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements UpdateConfig 
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> UpdateConfig()
        {
            // UpdateConfig carries a VEXSensorStateArray as its body. This overload sends a
            // default-constructed one, and the reply is DefaultUpdateResponseType or a Fault.
            VEXSensorStateArray body = new VEXSensorStateArray();
            UpdateConfig op = new UpdateConfig(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements UpdateConfig 
        /// </summary>
        public virtual Choice UpdateConfig(out UpdateConfig operation)
        {
            // Out-parameter form of the default UpdateConfig, exposing the posted operation and
            // its default body.
            VEXSensorStateArray body = new VEXSensorStateArray();
            operation = new UpdateConfig(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements UpdateConfig 
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> UpdateConfig(VEXSensorStateArray body)
        {
            // A null configuration body is replaced by a default VEXSensorStateArray, so passing
            // null sends the same update as the parameterless overload.
            if ((body == null))
            {
                body = new VEXSensorStateArray();
            }
            UpdateConfig op = new UpdateConfig(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements UpdateConfig 
        /// </summary>
        public virtual Choice UpdateConfig(VEXSensorStateArray body, out UpdateConfig operation)
        {
            // Out-parameter form with the same null-to-default substitution for the configuration
            // body.
            if ((body == null))
            {
                body = new VEXSensorStateArray();
            }
            operation = new UpdateConfig(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements QueryConfig 
        /// </summary>
        public virtual PortSet<VEXSensorStateArray, W3C.Soap.Fault> QueryConfig()
        {
            // QueryConfig uses VEXSensorStateArray both as the request body and as the success
            // reply type on the returned port.
            VEXSensorStateArray body = new VEXSensorStateArray();
            QueryConfig op = new QueryConfig(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements QueryConfig 
        /// </summary>
        public virtual Choice QueryConfig(out QueryConfig operation)
        {
            // Out-parameter form of the default QueryConfig request.
            VEXSensorStateArray body = new VEXSensorStateArray();
            operation = new QueryConfig(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements QueryConfig 
        /// </summary>
        public virtual PortSet<VEXSensorStateArray, W3C.Soap.Fault> QueryConfig(VEXSensorStateArray body)
        {
            // A null query body becomes a default VEXSensorStateArray before the operation is
            // built.
            if ((body == null))
            {
                body = new VEXSensorStateArray();
            }
            QueryConfig op = new QueryConfig(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements QueryConfig 
        /// </summary>
        public virtual Choice QueryConfig(VEXSensorStateArray body, out QueryConfig operation)
        {
            // Out-parameter form of the body-taking QueryConfig, with the same null handling.
            if ((body == null))
            {
                body = new VEXSensorStateArray();
            }
            operation = new QueryConfig(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpGet
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet()
        {
            // Posts an HTTP GET operation with a default request body. The reply port carries
            // HttpResponseType or a Fault.
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpGet
        /// </summary>
        public virtual Choice HttpGet(out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
        {
            // Out-parameter form of the default HttpGet, handing back the posted operation.
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpGet
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body)
        {
            // A null HTTP GET request is replaced by a default one before posting.
            if ((body == null))
            {
                body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpGet
        /// </summary>
        public virtual Choice HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
        {
            // Out-parameter form of the body-taking HttpGet with the same null substitution.
            if ((body == null))
            {
                body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpPost
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpPost()
        {
            // Posts an HTTP POST operation with a default request body. Replies use the same
            // HttpResponseType or Fault pair as HttpGet.
            Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpPost
        /// </summary>
        public virtual Choice HttpPost(out Microsoft.Dss.Core.DsspHttp.HttpPost operation)
        {
            // Out-parameter form of the default HttpPost.
            Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            operation = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpPost
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body)
        {
            // A null HTTP POST request becomes a default one, so the posted operation never wraps
            // null.
            if ((body == null))
            {
                body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            }
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Implements HttpPost
        /// </summary>
        public virtual Choice HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpPost operation)
        {
            // Out-parameter form of the body-taking HttpPost. It substitutes a default for null,
            // posts, and returns the response port as a Choice.
            if ((body == null))
            {
                body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            }
            operation = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
    }
}
