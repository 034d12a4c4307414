/*
 * Offers typed shortcuts for sending requests to an analog sensor array service through one port
 * set that carries lookup, drop, get, replace, reliable subscribe, subscribe and HTTP GET
 * messages. Each method builds or takes a request body, wraps it in the matching operation, posts
 * it to this port set and hands back that operation's response port without waiting. Overloads
 * taking a body replace a null body with a new default one. Overloads with an out parameter return
 * a Choice and also hand out the posted operation. The subscribe methods also attach the caller's
 * notification port and an optional type filter before posting.
 */
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Ccr.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using System.Xml.Serialization;
using W3C.Soap;
using xml = Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core;


namespace BrideVik.AnalogInputArray.Proxy
{
    /// <summary>
    /// AnalogInputArrayOperations PortSet
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class AnalogInputOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe, HttpGet>
    {
        
        /// <summary>
        /// DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // A fresh default lookup body is used, so this overload cannot carry any lookup
            // options; use the overload taking a body for that.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            // Post picks the DsspDefaultLookup port of this set by the message's type, and the
            // reply later lands on op.ResponsePort as either a LookupResponse or a Fault.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            // Same request as the overload above, but the posted operation is handed to the caller
            // through the out parameter so its ResponsePort can be read after the returned Choice
            // has fired.
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            // The cast turns the two-outcome response port into a Choice, which an iterator
            // handler can yield on to wait for either the LookupResponse or the Fault.
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body is swapped for a default one, so DsspDefaultLookup(null) sends the same
            // request as DsspDefaultLookup().
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            // Null falls back to a default body here too, so the out parameter is always set to a
            // posted operation.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Builds a default drop body, posts it and returns at once; the reply is a
            // DefaultDropResponseType or a Fault.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            // Hands the posted drop operation out through the out parameter so its response can be
            // read once the returned Choice fires.
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            // A null drop body becomes a default one, so passing null sends the same request as
            // the no-argument overload.
            if ((body == null))
            {
                body = new DropRequestType();
            }
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            // Same null fallback as above, before posting and handing out the operation.
            if ((body == null))
            {
                body = new DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Get operation
        /// </summary>
        public virtual PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, Fault> Get()
        {
            // The reply on the returned port is either the service's AnalogSensorArrayState or a
            // Fault, never both.
            GetRequestType body = new GetRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get operation
        /// </summary>
        public virtual Choice Get(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation)
        {
            // Gives the caller the posted Get so the received state can be read from
            // operation.ResponsePort after the Choice completes.
            GetRequestType body = new GetRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Get operation
        /// </summary>
        public virtual PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, Fault> Get(GetRequestType body)
        {
            // A null Get body is replaced by a default one, so Get(null) behaves like Get().
            if ((body == null))
            {
                body = new GetRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get operation
        /// </summary>
        public virtual Choice Get(GetRequestType body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation)
        {
            // Null falls back to a default body before the Get is built and posted.
            if ((body == null))
            {
                body = new GetRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // With no arguments the request carries a newly constructed, default
            // AnalogSensorArrayState as the replacement state rather than anything taken from the
            // service.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual Choice Replace(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation)
        {
            // Posts a default state as the replacement and returns a Choice; the out operation
            // lets the caller see whether a DefaultReplaceResponseType or a Fault came back.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body)
        {
            if ((body == null))
            {
                // A null state is replaced by a default state, so Replace(null) sends the same
                // default state as Replace() instead of posting a null body.
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual Choice Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation)
        {
            if ((body == null))
            {
                // Same fallback as above, before the Replace is built and handed out.
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// ReliableSubscribe operation
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(IPort notificationPort, params Type[] types)
        {
            // Reliable subscribe: the caller's notification port is attached to the operation and
            // the optional types become a filter in the body; the reply is a SubscribeResponseType
            // or a fault on the DSS response port.
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            // The notification port is set before posting because once posted the operation may be
            // handled at once, and it would then have no port for notifications.
            op.NotificationPort = notificationPort;
            // Only an explicit null array skips the filter; a call that lists no types passes an
            // empty array under C# params rules, so TypeFilter becomes an empty array.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                // Each type is converted in order, for example two types A and B give a two-entry
                // filter with A's description at index 0 and B's at 1.
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // Posting comes last so the handler sees the finished body with its filter and
            // notification port already in place.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// ReliableSubscribe operation
        /// </summary>
        public virtual Choice ReliableSubscribe(IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params Type[] types)
        {
            // Same as the overload above, but the posted operation is also handed out so the
            // caller can inspect its ResponsePort after the returned Choice fires.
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
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// ReliableSubscribe operation
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A null body is replaced by a default reliable subscribe request before the
            // notification port and filter are applied.
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            op.NotificationPort = notificationPort;
            // When types is not null this overwrites any TypeFilter already set on the caller's
            // body, and that body object keeps the new filter afterwards.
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
        /// ReliableSubscribe operation
        /// </summary>
        public virtual Choice ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params Type[] types)
        {
            // Null body falls back to a default request, then the operation is built, given the
            // notification port and handed out through the out parameter.
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            // As above, a non-null types array replaces the body's existing TypeFilter with one
            // entry per type, in order.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types)
        {
            // Builds a plain subscribe request the same way as the reliable one; only the request
            // type differs, and the reply port is a PortSet of SubscribeResponseType or Fault.
            SubscribeRequestType body = new SubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            // The notification port is set before the post, so the operation is complete when the
            // handler receives it.
            op.NotificationPort = notificationPort;
            // An explicit null keeps the body's filter unchanged; no listed types give an empty
            // TypeFilter array.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // Returns the response port right away; the subscription outcome arrives there later.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params Type[] types)
        {
            // Also hands out the posted Subscribe so the caller can read whether the response or a
            // Fault arrived once the Choice completes.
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
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A null body is replaced by a default subscribe request, so passing null behaves like
            // the overload without a body.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            op.NotificationPort = notificationPort;
            // This overwrites the TypeFilter of the body the caller passed in whenever types is
            // not null, so reusing that body object later carries the new filter.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    // Each filter entry is the description that GetTypeFilterDescription returns
                    // for the type at the same index.
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params Type[] types)
        {
            // Null falls back to a default body, then the operation is built, given the
            // notification port and handed out through the out parameter.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // A non-null types array again replaces the existing TypeFilter before the operation
            // is posted.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // Sends a default HTTP GET request body; the reply is an HttpResponseType or a Fault.
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// HttpGet operation
        /// </summary>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            // Hands out the posted HttpGet so its HttpResponseType or Fault can be read from the
            // operation after the Choice fires.
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            // A null HTTP GET body is replaced by a default one, so HttpGet(null) sends the same
            // request as HttpGet().
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// HttpGet operation
        /// </summary>
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
        {
            // Same null fallback as above, before the operation is built, posted and returned as a
            // Choice.
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            operation = new HttpGet(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
    }
}
