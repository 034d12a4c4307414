/*
 * Defines a message port set through which callers send requests for an analog sensor array: DSSP
 * lookup and drop, the array's Get, Replace, ReliableSubscribe and Subscribe, and HttpGet. Each
 * operation has four helper overloads. Each helper fills in a request body, substituting a newly
 * constructed default when none or null is given. It then wraps the body in the matching operation
 * message, posts it onto this same port set, and hands back the operation's response port without
 * waiting. Whatever receives from this port set must reply on that response port. The subscribe
 * helpers also attach a notification port and turn the requested message types into string filters
 * before posting.
 */
namespace BrideVik.GyroArray.Proxy
{
    using System;
    using System.Xml;
    using W3C.Soap;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.ServiceModel.DsspServiceBase.Partners;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.DsspHttpUtilities;
    using W3C.Xml;
    using W3C.Xml.Schema;
    using AnalogSensorArrayBase = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

    
    /// <summary>
    /// Built on the CCR PortSet, whose base constructor creates one port per listed message type,
    /// so Post routes each operation by its type. The attribute keeps this class out of generated
    /// XML schema.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class GyroSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, AnalogSensorArrayBase.Get, AnalogSensorArrayBase.Replace, AnalogSensorArrayBase.ReliableSubscribe, AnalogSensorArrayBase.Subscribe, HttpGet>
    {
        /// <summary>
        /// Adds no state; all ports come from the PortSet base.
        /// </summary>
        public GyroSensorArrayOperations()
        {
        }
        
        /// <summary>
        /// Sends a lookup with a default request body; the reply arrives later on the returned port
        /// as either a LookupResponse or a Fault.
        /// </summary>
        public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup()
        {
            // Create request object
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup operation = new DsspDefaultLookup(body);
            //Post to self
            this.Post(operation);
            // The port is returned before any handler has run, so the caller must receive on it,
            // for example through an Arbiter, to see the outcome.
            return operation.ResponsePort;
        }
        /// <summary>
        /// Same as the no-argument lookup, but also hands back the posted operation through the out
        /// parameter, and returns the response port as a Choice over its two outcomes.
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            // Create request object
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body is replaced by a fresh default, so passing null behaves exactly like the
            // no-argument overload.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            DsspDefaultLookup operation = new DsspDefaultLookup(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Combines a caller-supplied body (null becomes a default) with the out operation and the
        /// Choice result.
        /// </summary>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts a drop request with a default body; the answer is a DefaultDropResponseType or a
        /// Fault on the returned port.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop()
        {
            // Create request object
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop operation = new DsspDefaultDrop(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            // Create request object
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(DropRequestType body)
        {
            // As with lookup, a null drop body becomes a newly constructed DropRequestType before
            // posting.
            if ((body == null))
            {
                body = new DropRequestType();
            }
            DsspDefaultDrop operation = new DsspDefaultDrop(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            if ((body == null))
            {
                body = new DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Requests the array's current state; a successful reply is an AnalogSensorArrayState and
        /// a failure is a Fault.
        /// </summary>
        public virtual PortSet<AnalogSensorArrayBase.AnalogSensorArrayState, W3C.Soap.Fault> Get()
        {
            // Create request object
            GetRequestType body = new GetRequestType();
            AnalogSensorArrayBase.Get operation = new AnalogSensorArrayBase.Get(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// The out parameter exposes the Get message itself, whose ResponsePort is the same one
        /// returned here as a Choice.
        /// </summary>
        public virtual Choice Get(out AnalogSensorArrayBase.Get operation)
        {
            // Create request object
            GetRequestType body = new GetRequestType();
            operation = new AnalogSensorArrayBase.Get(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual PortSet<AnalogSensorArrayBase.AnalogSensorArrayState, W3C.Soap.Fault> Get(GetRequestType body)
        {
            // A null request body becomes a default GetRequestType, so the handler never receives
            // a Get without a body.
            if ((body == null))
            {
                body = new GetRequestType();
            }
            AnalogSensorArrayBase.Get operation = new AnalogSensorArrayBase.Get(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual Choice Get(GetRequestType body, out AnalogSensorArrayBase.Get operation)
        {
            if ((body == null))
            {
                body = new GetRequestType();
            }
            operation = new AnalogSensorArrayBase.Get(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// With no argument, the posted Replace carries a freshly constructed, default
        /// AnalogSensorArrayState, so the receiver is asked to take on that default state.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace()
        {
            // Create request object
            AnalogSensorArrayBase.AnalogSensorArrayState body = new AnalogSensorArrayBase.AnalogSensorArrayState();
            AnalogSensorArrayBase.Replace operation = new AnalogSensorArrayBase.Replace(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual Choice Replace(out AnalogSensorArrayBase.Replace operation)
        {
            // Create request object
            AnalogSensorArrayBase.AnalogSensorArrayState body = new AnalogSensorArrayBase.AnalogSensorArrayState();
            operation = new AnalogSensorArrayBase.Replace(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace(AnalogSensorArrayBase.AnalogSensorArrayState body)
        {
            // Null is not passed through: it is swapped for a new default state, giving the same
            // effect as the no-argument Replace.
            if ((body == null))
            {
                body = new AnalogSensorArrayBase.AnalogSensorArrayState();
            }
            AnalogSensorArrayBase.Replace operation = new AnalogSensorArrayBase.Replace(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Supplies the replacement state (null becomes default), returns the outcome as a Choice
        /// and gives back the Replace operation through the out parameter.
        /// </summary>
        public virtual Choice Replace(AnalogSensorArrayBase.AnalogSensorArrayState body, out AnalogSensorArrayBase.Replace operation)
        {
            if ((body == null))
            {
                body = new AnalogSensorArrayBase.AnalogSensorArrayState();
            }
            operation = new AnalogSensorArrayBase.Replace(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Subscribes notificationPort for notifications; unlike Subscribe, the result comes on a
        /// DsspResponsePort of SubscribeResponseType.
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(IPort notificationPort, params System.Type[] types)
        {
            // Create request object
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            AnalogSensorArrayBase.ReliableSubscribe operation = new AnalogSensorArrayBase.ReliableSubscribe(body);
            // The notification target is set on the operation, not on the request body;
            // notificationPort is stored as given.
            operation.NotificationPort = notificationPort;
            // Because types is a params array, a call with no types passes an empty array, not
            // null, giving a zero-length TypeFilter. TypeFilter keeps its prior value only when
            // null is passed explicitly.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                // Fills one filter string per type, in the same order. For example, two types give
                // a TypeFilter of length 2 whose entries are the descriptions from
                // DsspServiceBase.GetTypeFilterDescription for the first and second type.
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Same request as the previous overload; the out parameter returns the posted operation,
        /// and the response port is returned as a Choice.
        /// </summary>
        public virtual Choice ReliableSubscribe(IPort notificationPort, out AnalogSensorArrayBase.ReliableSubscribe operation, params System.Type[] types)
        {
            // Create request object
            ReliableSubscribeRequestType body = new ReliableSubscribeRequestType();
            operation = new AnalogSensorArrayBase.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual DsspResponsePort<SubscribeResponseType> ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, params System.Type[] types)
        {
            // A null body becomes a default ReliableSubscribeRequestType before the notification
            // port and filters are applied.
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            AnalogSensorArrayBase.ReliableSubscribe operation = new AnalogSensorArrayBase.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            // Any TypeFilter already set on a caller's body is overwritten whenever types is
            // non-null. A call with no types therefore leaves the body with an empty filter array,
            // not the caller's filter.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual Choice ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, out AnalogSensorArrayBase.ReliableSubscribe operation, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new ReliableSubscribeRequestType();
            }
            // The out operation carries the same body, notification port and filters that are
            // posted.
            operation = new AnalogSensorArrayBase.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Plain subscription: built like ReliableSubscribe, but the reply comes on a PortSet of
        /// SubscribeResponseType and Fault.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(IPort notificationPort, params System.Type[] types)
        {
            // Create request object
            SubscribeRequestType body = new SubscribeRequestType();
            AnalogSensorArrayBase.Subscribe operation = new AnalogSensorArrayBase.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // Null types leave TypeFilter untouched; an empty params array sets it to zero length;
            // otherwise there is one description per type, in order.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Returns the posted Subscribe through the out parameter, with its response port returned
        /// as a Choice.
        /// </summary>
        public virtual Choice Subscribe(IPort notificationPort, out AnalogSensorArrayBase.Subscribe operation, params System.Type[] types)
        {
            // Create request object
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new AnalogSensorArrayBase.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params System.Type[] types)
        {
            // A null body becomes a fresh SubscribeRequestType; a caller-set TypeFilter survives
            // only if types is passed as null.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            AnalogSensorArrayBase.Subscribe operation = new AnalogSensorArrayBase.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // Filters are written into the body just before posting, so they replace any earlier
            // array on the same body object.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Full form: caller body (null becomes default), notification port, type filters, out
        /// operation and a Choice result.
        /// </summary>
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out AnalogSensorArrayBase.Subscribe operation, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            operation = new AnalogSensorArrayBase.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts an HttpGet with a default request body; the reply is an HttpResponseType or a
        /// Fault on the returned port.
        /// </summary>
        public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet()
        {
            // Create request object
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet operation = new HttpGet(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Exposes the HttpGet operation through the out parameter alongside the Choice over its
        /// response port.
        /// </summary>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            // Create request object
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet(HttpGetRequestType body)
        {
            // A null body becomes a new HttpGetRequestType before posting, so the receiver always
            // gets a body.
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            HttpGet operation = new HttpGet(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Same null substitution as the previous overload, with the operation handed back through
        /// out and the outcome returned as a Choice.
        /// </summary>
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
        {
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            operation = new HttpGet(body);
            //Post to self
            this.Post(operation);
            return operation.ResponsePort;
        }
    }
}
