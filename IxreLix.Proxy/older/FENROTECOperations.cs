/*
 * Client-side helpers that send request messages to a DSSP service through one CCR port set. Each
 * of the eighteen operation types the port accepts gets four overloads. Each overload builds the
 * request body, using a default-constructed one when none or null is given, wraps it in the
 * operation message, posts it to this port set and returns the operation's response port. Nothing
 * is awaited here: the reply or Fault arrives later on that port, and the caller must receive from
 * it. The two subscribe families also attach a notification port and turn a list of CLR types into
 * string type filters before posting. The class has no fields, so on the client side each call is
 * independent of earlier ones.
 */
namespace IxreLix.Proxy
{    
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    using W3C.Soap;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.DsspHttp;
    
    
    /// <summary>
    /// The type arguments list every message class this port set accepts, and each helper below
    /// posts exactly one of them. A new operation therefore needs an entry here as well as its own
    /// helpers. IncludeInSchema=false keeps the port set itself out of generated XML schema, since
    /// it is not a message body.
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    [Description("FENROTEC Operations public port definition")]
    public class FENROTECOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, Configure, SelectiveInterruptConfigure, SelectivePortConfigure, SelectiveMotorConfigure, SelectiveSubscribe, Subscribe, UpdateStatus, ConfigureRequest, SetAllMotorsRequest, SetMotorRequest, SetAllPortsRequest, SetOutputPortRequest, SendFENROTECCommand>
    {
        
        /// <summary>
        /// Holds no state of its own; the ports for each type argument come from the base PortSet
        /// constructor.
        /// </summary>
        public FENROTECOperations()
        {
        }
        
        /// <summary>
        /// Sends an empty LookupRequestType. The returned port later receives a LookupResponse on
        /// success or a Fault on failure, so a receiver should handle both branches.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            LookupRequestType body = new LookupRequestType();
            // The operation carries the body and owns the response port returned below; every call
            // makes a new operation, and so a new port, so replies from separate calls never share
            // a port.
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            // The operation is posted before its port is returned, so the request is already
            // queued when the caller sees the port. A reply that arrives before any receiver is
            // attached waits in the port and is not lost.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Same request as the overload above, but the out parameter hands the caller the operation
        /// object and the result is returned as a Choice. An iterator can yield on it and then read
        /// the outcome from operation.ResponsePort. The out value is assigned before Post, so it is
        /// set even if no reply ever comes.
        /// </summary>
        public virtual Choice DsspDefaultLookup([System.Xml.Serialization.XmlIgnoreAttribute()] out DsspDefaultLookup operation)
        {
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Lets the caller supply a filled-in LookupRequestType. Passing null behaves exactly like
        /// the parameterless overload, because a fresh empty body is substituted before the
        /// operation is built.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Combines the caller-supplied body with the out operation and Choice return. Null is
        /// again replaced by an empty body, so operation is never left unassigned.
        /// </summary>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, [System.Xml.Serialization.XmlIgnoreAttribute()] out DsspDefaultLookup operation)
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
        /// Sends DSSP's default Drop with an empty DropRequestType, asking the service to shut
        /// down. The returned port carries DefaultDropResponseType on success or a Fault.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Drop variant that exposes the operation object, for iterator code that yields on the
        /// Choice and then inspects operation.ResponsePort.
        /// </summary>
        public virtual Choice DsspDefaultDrop([System.Xml.Serialization.XmlIgnoreAttribute()] out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null DropRequestType becomes an empty one, so passing null still posts a drop rather
        /// than throwing.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            if ((body == null))
            {
                body = new DropRequestType();
            }
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Out-parameter form of the body overload; the same null substitution happens before
        /// operation is assigned.
        /// </summary>
        public virtual Choice DsspDefaultDrop(DropRequestType body, [System.Xml.Serialization.XmlIgnoreAttribute()] out DsspDefaultDrop operation)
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
        /// Get replies with a FENROTECState or a Fault through the returned port.
        /// </summary>
        public virtual PortSet<FENROTECState, Fault> Get()
        {
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// The Choice wraps the same response port the out operation exposes, so after yielding,
        /// the caller reads the FENROTECState or Fault from operation.ResponsePort.
        /// </summary>
        public virtual Choice Get([System.Xml.Serialization.XmlIgnoreAttribute()] out Get operation)
        {
            GetRequestType body = new GetRequestType();
            operation = new Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null GetRequestType falls back to an empty request, which yields the same reply as the
        /// parameterless Get.
        /// </summary>
        public virtual PortSet<FENROTECState, Fault> Get(GetRequestType body)
        {
            if ((body == null))
            {
                body = new GetRequestType();
            }
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Get(GetRequestType body, [System.Xml.Serialization.XmlIgnoreAttribute()] out Get operation)
        {
            if ((body == null))
            {
                body = new GetRequestType();
            }
            operation = new Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts an HttpGet carrying a default HttpGetRequestType directly from code. The reply is
        /// an HttpResponseType or a Fault on the returned port.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpGet([System.Xml.Serialization.XmlIgnoreAttribute()] out HttpGet operation)
        {
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A caller-built HttpGetRequestType is passed through unchanged; only null is swapped for
        /// a default.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpGet(HttpGetRequestType body, [System.Xml.Serialization.XmlIgnoreAttribute()] out HttpGet operation)
        {
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            operation = new HttpGet(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Same pattern for HttpPost. A default HttpPostRequestType body is sent when none is
        /// given, and the reply type is the same as HttpGet's.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpPost([System.Xml.Serialization.XmlIgnoreAttribute()] out HttpPost operation)
        {
            HttpPostRequestType body = new HttpPostRequestType();
            operation = new HttpPost(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Only a null HttpPostRequestType is replaced; any other body is posted as given.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body)
        {
            if ((body == null))
            {
                body = new HttpPostRequestType();
            }
            HttpPost op = new HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpPost(HttpPostRequestType body, [System.Xml.Serialization.XmlIgnoreAttribute()] out HttpPost operation)
        {
            if ((body == null))
            {
                body = new HttpPostRequestType();
            }
            operation = new HttpPost(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Without arguments, Configure sends a default-constructed FENROTECState as the whole
        /// replacement state. It replies with DefaultReplaceResponseType, which marks this as a
        /// replace operation.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Configure()
        {
            FENROTECState body = new FENROTECState();
            Configure op = new Configure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Out-parameter form of Configure; it also posts a default-constructed FENROTECState as
        /// the replacement state.
        /// </summary>
        public virtual Choice Configure([System.Xml.Serialization.XmlIgnoreAttribute()] out Configure operation)
        {
            FENROTECState body = new FENROTECState();
            operation = new Configure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null state is not rejected: it becomes new FENROTECState(), so Configure(null)
        /// replaces the whole state with defaults, exactly as Configure() does. Code that wants to
        /// leave the configuration alone must not call this with null.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Configure(FENROTECState body)
        {
            if ((body == null))
            {
                body = new FENROTECState();
            }
            Configure op = new Configure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Configure(FENROTECState body, [System.Xml.Serialization.XmlIgnoreAttribute()] out Configure operation)
        {
            if ((body == null))
            {
                body = new FENROTECState();
            }
            operation = new Configure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Sends only an InterruptPortConfigData body, yet its reply type is
        /// DefaultReplaceResponseType, the same as the full Configure. With no argument, an empty
        /// InterruptPortConfigData is sent.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> SelectiveInterruptConfigure()
        {
            InterruptPortConfigData body = new InterruptPortConfigData();
            SelectiveInterruptConfigure op = new SelectiveInterruptConfigure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SelectiveInterruptConfigure([System.Xml.Serialization.XmlIgnoreAttribute()] out SelectiveInterruptConfigure operation)
        {
            InterruptPortConfigData body = new InterruptPortConfigData();
            operation = new SelectiveInterruptConfigure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null InterruptPortConfigData is replaced by a default one, so the request is still
        /// posted.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> SelectiveInterruptConfigure(InterruptPortConfigData body)
        {
            if ((body == null))
            {
                body = new InterruptPortConfigData();
            }
            SelectiveInterruptConfigure op = new SelectiveInterruptConfigure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SelectiveInterruptConfigure(InterruptPortConfigData body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SelectiveInterruptConfigure operation)
        {
            if ((body == null))
            {
                body = new InterruptPortConfigData();
            }
            operation = new SelectiveInterruptConfigure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Same shape for port configuration, with a PortConfigData body and the replace-style
        /// reply.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> SelectivePortConfigure()
        {
            PortConfigData body = new PortConfigData();
            SelectivePortConfigure op = new SelectivePortConfigure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SelectivePortConfigure([System.Xml.Serialization.XmlIgnoreAttribute()] out SelectivePortConfigure operation)
        {
            PortConfigData body = new PortConfigData();
            operation = new SelectivePortConfigure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null PortConfigData is swapped for a default instance before the operation is built.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> SelectivePortConfigure(PortConfigData body)
        {
            if ((body == null))
            {
                body = new PortConfigData();
            }
            SelectivePortConfigure op = new SelectivePortConfigure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SelectivePortConfigure(PortConfigData body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SelectivePortConfigure operation)
        {
            if ((body == null))
            {
                body = new PortConfigData();
            }
            operation = new SelectivePortConfigure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Same shape for motor configuration, with a MotorConfigData body and the replace-style
        /// reply.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> SelectiveMotorConfigure()
        {
            MotorConfigData body = new MotorConfigData();
            SelectiveMotorConfigure op = new SelectiveMotorConfigure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SelectiveMotorConfigure([System.Xml.Serialization.XmlIgnoreAttribute()] out SelectiveMotorConfigure operation)
        {
            MotorConfigData body = new MotorConfigData();
            operation = new SelectiveMotorConfigure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null MotorConfigData becomes a default instance, so a request is posted even then.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> SelectiveMotorConfigure(MotorConfigData body)
        {
            if ((body == null))
            {
                body = new MotorConfigData();
            }
            SelectiveMotorConfigure op = new SelectiveMotorConfigure(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SelectiveMotorConfigure(MotorConfigData body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SelectiveMotorConfigure operation)
        {
            if ((body == null))
            {
                body = new MotorConfigData();
            }
            operation = new SelectiveMotorConfigure(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Builds a CustomSubscribeRequestType for a selective subscription. The
        /// SubscribeResponseType or Fault arrives on the returned port, and notifications go to
        /// notificationPort.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> SelectiveSubscribe(Microsoft.Ccr.Core.IPort notificationPort, params Type[] types)
        {
            CustomSubscribeRequestType body = new CustomSubscribeRequestType();
            SelectiveSubscribe op = new SelectiveSubscribe(body);
            // The notification port is set on the operation object, not on the request body.
            op.NotificationPort = notificationPort;
            // types is null only when the caller passes null explicitly. Calling with no types
            // gives an empty params array, which sets TypeFilter to a zero-length array instead of
            // leaving it untouched.
            if ((null != types))
            {
                // One filter string is made per type, in the same order. For types {A, B} the
                // array has length 2: entry 0 describes A and entry 1 describes B, each produced
                // by DsspServiceBase.GetTypeFilterDescription.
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
        /// Out-parameter form. operation is assigned and its NotificationPort set before Post, and
        /// filters are built the same way as above.
        /// </summary>
        public virtual Choice SelectiveSubscribe(Microsoft.Ccr.Core.IPort notificationPort, [System.Xml.Serialization.XmlIgnoreAttribute()] out SelectiveSubscribe operation, params Type[] types)
        {
            CustomSubscribeRequestType body = new CustomSubscribeRequestType();
            operation = new SelectiveSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((null != types))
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
        /// When types is non-null, TypeFilter is overwritten on the caller's own body object. The
        /// body is changed in place, and a filter already set in it survives only if types is
        /// passed as null.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> SelectiveSubscribe(CustomSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params Type[] types)
        {
            if ((body == null))
            {
                body = new CustomSubscribeRequestType();
            }
            SelectiveSubscribe op = new SelectiveSubscribe(body);
            op.NotificationPort = notificationPort;
            if ((null != types))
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
        /// Same overwrite rule as the overload above. A null body is first replaced by a new
        /// CustomSubscribeRequestType, which then receives the filters.
        /// </summary>
        public virtual Choice SelectiveSubscribe(CustomSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, [System.Xml.Serialization.XmlIgnoreAttribute()] out SelectiveSubscribe operation, params Type[] types)
        {
            if ((body == null))
            {
                body = new CustomSubscribeRequestType();
            }
            operation = new SelectiveSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((null != types))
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
        /// Builds the standard SubscribeRequestType instead of the custom request type.
        /// Notification port and type filter handling are the same as in SelectiveSubscribe,
        /// including the empty-array case when no types are given.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(Microsoft.Ccr.Core.IPort notificationPort, params Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
            if ((null != types))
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
        /// Out-parameter form of the standard subscribe; the operation and its notification port
        /// are set before the message is posted.
        /// </summary>
        public virtual Choice Subscribe(Microsoft.Ccr.Core.IPort notificationPort, [System.Xml.Serialization.XmlIgnoreAttribute()] out Subscribe operation, params Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((null != types))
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
        /// A caller-supplied SubscribeRequestType is changed in place: any non-null types argument,
        /// even an empty one, replaces its TypeFilter.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params Type[] types)
        {
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
            if ((null != types))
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
        /// Same null substitution and filter overwrite as the previous overload, with the operation
        /// exposed through the out parameter.
        /// </summary>
        public virtual Choice Subscribe(SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, [System.Xml.Serialization.XmlIgnoreAttribute()] out Subscribe operation, params Type[] types)
        {
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((null != types))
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
        /// UpdateStatus replies with an update-style response. With no body, it sends a default
        /// FENROTECStatusNotification.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateStatus()
        {
            FENROTECStatusNotification body = new FENROTECStatusNotification();
            UpdateStatus op = new UpdateStatus(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Out-parameter form that posts a default FENROTECStatusNotification.
        /// </summary>
        public virtual Choice UpdateStatus([System.Xml.Serialization.XmlIgnoreAttribute()] out UpdateStatus operation)
        {
            FENROTECStatusNotification body = new FENROTECStatusNotification();
            operation = new UpdateStatus(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null notification becomes a default FENROTECStatusNotification, so an update is still
        /// posted.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateStatus(FENROTECStatusNotification body)
        {
            if ((body == null))
            {
                body = new FENROTECStatusNotification();
            }
            UpdateStatus op = new UpdateStatus(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice UpdateStatus(FENROTECStatusNotification body, [System.Xml.Serialization.XmlIgnoreAttribute()] out UpdateStatus operation)
        {
            if ((body == null))
            {
                body = new FENROTECStatusNotification();
            }
            operation = new UpdateStatus(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Sends a FENROTECSetConfiguration and gets an update-style reply. Configure, by contrast,
        /// replaces the whole FENROTECState and gets a replace-style reply. Without a body, a
        /// default-constructed FENROTECSetConfiguration is sent.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> ConfigureRequest()
        {
            FENROTECSetConfiguration body = new FENROTECSetConfiguration();
            ConfigureRequest op = new ConfigureRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice ConfigureRequest([System.Xml.Serialization.XmlIgnoreAttribute()] out ConfigureRequest operation)
        {
            FENROTECSetConfiguration body = new FENROTECSetConfiguration();
            operation = new ConfigureRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null FENROTECSetConfiguration is replaced by a default one rather than causing a
        /// failure here.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> ConfigureRequest(FENROTECSetConfiguration body)
        {
            if ((body == null))
            {
                body = new FENROTECSetConfiguration();
            }
            ConfigureRequest op = new ConfigureRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice ConfigureRequest(FENROTECSetConfiguration body, [System.Xml.Serialization.XmlIgnoreAttribute()] out ConfigureRequest operation)
        {
            if ((body == null))
            {
                body = new FENROTECSetConfiguration();
            }
            operation = new ConfigureRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Sends a MotorConfig body, default-constructed when none is given. The reply is
        /// DefaultUpdateResponseType or a Fault.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAllMotorsRequest()
        {
            MotorConfig body = new MotorConfig();
            SetAllMotorsRequest op = new SetAllMotorsRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetAllMotorsRequest([System.Xml.Serialization.XmlIgnoreAttribute()] out SetAllMotorsRequest operation)
        {
            MotorConfig body = new MotorConfig();
            operation = new SetAllMotorsRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null MotorConfig falls back to a default instance before posting.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAllMotorsRequest(MotorConfig body)
        {
            if ((body == null))
            {
                body = new MotorConfig();
            }
            SetAllMotorsRequest op = new SetAllMotorsRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetAllMotorsRequest(MotorConfig body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SetAllMotorsRequest operation)
        {
            if ((body == null))
            {
                body = new MotorConfig();
            }
            operation = new SetAllMotorsRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Sends a SetMotor body, default-constructed when none is given, with an update-style
        /// reply.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorRequest()
        {
            SetMotor body = new SetMotor();
            SetMotorRequest op = new SetMotorRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetMotorRequest([System.Xml.Serialization.XmlIgnoreAttribute()] out SetMotorRequest operation)
        {
            SetMotor body = new SetMotor();
            operation = new SetMotorRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null SetMotor is swapped for a default instance, so the request is still posted.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorRequest(SetMotor body)
        {
            if ((body == null))
            {
                body = new SetMotor();
            }
            SetMotorRequest op = new SetMotorRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetMotorRequest(SetMotor body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SetMotorRequest operation)
        {
            if ((body == null))
            {
                body = new SetMotor();
            }
            operation = new SetMotorRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Sends a SetAllPorts body, default-constructed when none is given, with an update-style
        /// reply.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAllPortsRequest()
        {
            SetAllPorts body = new SetAllPorts();
            SetAllPortsRequest op = new SetAllPortsRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetAllPortsRequest([System.Xml.Serialization.XmlIgnoreAttribute()] out SetAllPortsRequest operation)
        {
            SetAllPorts body = new SetAllPorts();
            operation = new SetAllPortsRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null SetAllPorts becomes a default instance before the operation is built.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAllPortsRequest(SetAllPorts body)
        {
            if ((body == null))
            {
                body = new SetAllPorts();
            }
            SetAllPortsRequest op = new SetAllPortsRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetAllPortsRequest(SetAllPorts body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SetAllPortsRequest operation)
        {
            if ((body == null))
            {
                body = new SetAllPorts();
            }
            operation = new SetAllPortsRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Sends a SetOutputPort body, default-constructed when none is given, with an update-style
        /// reply.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetOutputPortRequest()
        {
            SetOutputPort body = new SetOutputPort();
            SetOutputPortRequest op = new SetOutputPortRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetOutputPortRequest([System.Xml.Serialization.XmlIgnoreAttribute()] out SetOutputPortRequest operation)
        {
            SetOutputPort body = new SetOutputPort();
            operation = new SetOutputPortRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null SetOutputPort falls back to a default instance, so the request is still posted.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetOutputPortRequest(SetOutputPort body)
        {
            if ((body == null))
            {
                body = new SetOutputPort();
            }
            SetOutputPortRequest op = new SetOutputPortRequest(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetOutputPortRequest(SetOutputPort body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SetOutputPortRequest operation)
        {
            if ((body == null))
            {
                body = new SetOutputPort();
            }
            operation = new SetOutputPortRequest(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// This is the only operation that replies with FENROTECResponse. Called without arguments,
        /// it sends a default FENROTECCommand.
        /// </summary>
        public virtual PortSet<FENROTECResponse, Fault> SendFENROTECCommand()
        {
            FENROTECCommand body = new FENROTECCommand();
            SendFENROTECCommand op = new SendFENROTECCommand(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Out-parameter form that posts a default FENROTECCommand. After yielding, the caller
        /// reads the FENROTECResponse or Fault from operation.ResponsePort.
        /// </summary>
        public virtual Choice SendFENROTECCommand([System.Xml.Serialization.XmlIgnoreAttribute()] out SendFENROTECCommand operation)
        {
            FENROTECCommand body = new FENROTECCommand();
            operation = new SendFENROTECCommand(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        public virtual PortSet<FENROTECResponse, Fault> SendFENROTECCommand(FENROTECCommand body)
        {
            // A null command is replaced with a default FENROTECCommand, so a request is still
            // posted and a reply or Fault still arrives on the returned port.
            if ((body == null))
            {
                body = new FENROTECCommand();
            }
            SendFENROTECCommand op = new SendFENROTECCommand(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Null is replaced by a default FENROTECCommand before operation is assigned, so the out
        /// value is always set when the method returns.
        /// </summary>
        public virtual Choice SendFENROTECCommand(FENROTECCommand body, [System.Xml.Serialization.XmlIgnoreAttribute()] out SendFENROTECCommand operation)
        {
            if ((body == null))
            {
                body = new FENROTECCommand();
            }
            operation = new SendFENROTECCommand(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
    }
}
