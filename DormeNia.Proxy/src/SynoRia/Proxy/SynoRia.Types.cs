/*
 * Gives callers a typed way to send messages to the SynoRia service. Each operation method builds
 * a request body and wraps it in the matching DSSP operation message. It then posts that message
 * into this port set and returns the operation's response port without waiting for a reply.
 * Posting to the PortSet routes the message to the member port whose type matches it, where
 * whatever receiver is active on that port picks it up. Every operation has four overloads: with
 * or without a caller-supplied body, and returning either the typed response PortSet or a Choice
 * plus the posted operation through an out parameter. Replace, Subscribe and SetCriticalLevel
 * reuse the battery contract's message types.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using System;
using System.Xml.Serialization;
using Microsoft.Robotics.Services.Contract;


namespace DormeNia.SynoRia.Proxy
{
    /// <summary>
    /// SynoRia
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SynoRiaOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, Microsoft.Robotics.Services.Battery.Proxy.Replace, Microsoft.Robotics.Services.Battery.Proxy.Subscribe, Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel>
    {

        /// <summary>
        /// EMPTY - for serialization
        /// </summary>
        public SynoRiaOperations() : 
                base()
        {
        }

        /// <summary>
        /// DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // Lookup needs no input, so a fresh LookupRequestType is sent. The reply is either a
            // LookupResponse or a Fault on the returned port, and nothing in this method blocks
            // waiting for it.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            // Post only enqueues the message. The caller must receive on the response port, for
            // example through an arbiter, to learn the outcome.
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            // Sends the same message as the parameterless Lookup, but also returns the operation
            // object through the out parameter, so the caller can read its ResponsePort directly
            // after the Choice has fired.
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            // The cast turns the two-way response PortSet into a Choice. That is the form CCR
            // iterator handlers yield to suspend until either a result or a Fault arrives.
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// DsspDefaultLookup operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body is replaced with a default request rather than rejected, so passing null
            // behaves exactly like the parameterless overload.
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
            // Null handling matches the other body overload. A non-null body is handed to the
            // operation constructor as it is.
            if ((body == null))
            {
                body = new LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Drop is sent with a default DropRequestType. The reply arrives as a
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
            // The out parameter receives the same DsspDefaultDrop instance that is posted, so its
            // ResponsePort is the one the returned Choice is built from.
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// DsspDefaultDrop operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            // A null body falls back to a fresh DropRequestType, which is the same request the
            // parameterless form sends.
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
            // The null fallback comes before the operation is built, so the out parameter never
            // wraps a null body.
            if ((body == null))
            {
                body = new DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// Get operation
        /// </summary>
        public virtual PortSet<SynoRiaState, Fault> Get()
        {
            // Get asks for the service's current state using an empty GetRequestType.
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            // The current state comes back as a SynoRiaState on the response port, or a Fault
            // if the service cannot answer.
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Get operation
        /// </summary>
        public virtual Choice Get(out Get operation)
        {
            // The out parameter exposes the posted Get, whose ResponsePort carries the state once
            // the Choice has fired.
            GetRequestType body = new GetRequestType();
            operation = new Get(body);
            this.Post(operation);
            // The Choice covers both the SynoRiaState reply and a Fault.
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// Get operation
        /// </summary>
        public virtual PortSet<SynoRiaState, Fault> Get(GetRequestType body)
        {
            // A null body is replaced with a new GetRequestType, so Get(null) sends the same
            // message as Get().
            if ((body == null))
            {
                body = new GetRequestType();
            }
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Get operation
        /// </summary>
        public virtual Choice Get(GetRequestType body, out Get operation)
        {
            // Same null fallback as the other body overload, paired with the out and Choice form.
            if ((body == null))
            {
                body = new GetRequestType();
            }
            operation = new Get(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // HttpGet wraps an HttpGetRequestType. With no body supplied, the posted request
            // carries only that type's default values, and the reply is an HttpResponseType or a
            // Fault.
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
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// HttpGet operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            // A null body becomes a default HttpGetRequestType, the same one the parameterless
            // overload builds.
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
            if ((body == null))
            {
                body = new HttpGetRequestType();
            }
            operation = new HttpGet(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// HttpPost operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            // HttpPost follows the HttpGet pattern. A fresh HttpPostRequestType is posted, and the
            // reply is an HttpResponseType or a Fault.
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// HttpPost operation
        /// </summary>
        public virtual Choice HttpPost(out HttpPost operation)
        {
            HttpPostRequestType body = new HttpPostRequestType();
            operation = new HttpPost(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// HttpPost operation
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body)
        {
            // A null body is swapped for a default HttpPostRequestType rather than causing a local
            // error.
            if ((body == null))
            {
                body = new HttpPostRequestType();
            }
            HttpPost op = new HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// HttpPost operation
        /// </summary>
        public virtual Choice HttpPost(HttpPostRequestType body, out HttpPost operation)
        {
            // Same null fallback, with the posted HttpPost also handed back through the out
            // parameter.
            if ((body == null))
            {
                body = new HttpPostRequestType();
            }
            operation = new HttpPost(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // With no argument, Replace sends a newly constructed BatteryState. Whatever defaults
            // that type gives therefore become the requested replacement state.
            Microsoft.Robotics.Services.Battery.Proxy.BatteryState body = new Microsoft.Robotics.Services.Battery.Proxy.BatteryState();
            Microsoft.Robotics.Services.Battery.Proxy.Replace op = new Microsoft.Robotics.Services.Battery.Proxy.Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual Choice Replace(out Microsoft.Robotics.Services.Battery.Proxy.Replace operation)
        {
            // The out parameter carries the posted battery Replace message, whose response port
            // yields a DefaultReplaceResponseType or a Fault.
            Microsoft.Robotics.Services.Battery.Proxy.BatteryState body = new Microsoft.Robotics.Services.Battery.Proxy.BatteryState();
            operation = new Microsoft.Robotics.Services.Battery.Proxy.Replace(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(Microsoft.Robotics.Services.Battery.Proxy.BatteryState body)
        {
            // A null state is swapped for a new BatteryState instead of faulting. No check of the
            // supplied values is made in this method.
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.Battery.Proxy.BatteryState();
            }
            Microsoft.Robotics.Services.Battery.Proxy.Replace op = new Microsoft.Robotics.Services.Battery.Proxy.Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Replace operation
        /// </summary>
        public virtual Choice Replace(Microsoft.Robotics.Services.Battery.Proxy.BatteryState body, out Microsoft.Robotics.Services.Battery.Proxy.Replace operation)
        {
            // Same null fallback as above, with the operation returned through the out parameter
            // for use after the Choice completes.
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.Battery.Proxy.BatteryState();
            }
            operation = new Microsoft.Robotics.Services.Battery.Proxy.Replace(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params System.Type[] types)
        {
            // The subscribe body starts empty, and its TypeFilter is filled only when types is
            // non-null.
            SubscribeRequestType body = new SubscribeRequestType();
            Microsoft.Robotics.Services.Battery.Proxy.Subscribe op = new Microsoft.Robotics.Services.Battery.Proxy.Subscribe(body);
            // notificationPort is attached to the operation message, not to the body, and is
            // passed through without a null check.
            op.NotificationPort = notificationPort;
            // Calling with no trailing types still gives an empty array rather than null, so
            // TypeFilter becomes a zero-length array. Only an explicit null leaves TypeFilter as
            // the body had it.
            if ((types != null))
            {
                body.TypeFilter = new String[types.Length];
                for (int i=0; i < types.Length; i++)
                {
                    // Each Type becomes the string description DsspServiceBase produces for it,
                    // one entry per type in the same order. For example, two types give a
                    // TypeFilter of length 2 whose element 0 describes the first type.
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(IPort notificationPort, out Microsoft.Robotics.Services.Battery.Proxy.Subscribe operation, params System.Type[] types)
        {
            // Follows the same steps as the first Subscribe, with the posted operation also
            // returned through the out parameter.
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new Microsoft.Robotics.Services.Battery.Proxy.Subscribe(body);
            // The out variable is assigned before the port and filter are set, so the caller
            // receives the fully prepared message that is posted.
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new String[types.Length];
                for (int i=0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params System.Type[] types)
        {
            // A caller-supplied body is used as given, but a non-null types array overwrites its
            // TypeFilter. A filter preset on the body therefore survives only when types is null.
            // Omitting the trailing types passes an empty array, which still replaces the preset
            // filter with a zero-length one.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            Microsoft.Robotics.Services.Battery.Proxy.Subscribe op = new Microsoft.Robotics.Services.Battery.Proxy.Subscribe(body);
            // The notification port always comes from the argument, never from anything already
            // held by the body.
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new String[types.Length];
                for (int i=0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Subscribe operation
        /// </summary>
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Microsoft.Robotics.Services.Battery.Proxy.Subscribe operation, params System.Type[] types)
        {
            // Combines the body fallback, port assignment and TypeFilter rebuild of the previous
            // overload with the out and Choice return form.
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.Battery.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new String[types.Length];
                for (int i=0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// SetCriticalLevel operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetCriticalLevel()
        {
            // SetCriticalLevel with no argument sends a new UpdateCriticalBattery, and the reply
            // is a DefaultUpdateResponseType or a Fault.
            Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery body = new Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery();
            Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel op = new Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// SetCriticalLevel operation
        /// </summary>
        public virtual Choice SetCriticalLevel(out Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel operation)
        {
            // The out parameter receives the posted battery SetCriticalLevel message.
            Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery body = new Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery();
            operation = new Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }

        /// <summary>
        /// SetCriticalLevel operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetCriticalLevel(Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery body)
        {
            // A null body becomes a fresh UpdateCriticalBattery, so SetCriticalLevel(null) posts
            // the same message as the parameterless call.
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery();
            }
            Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel op = new Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// SetCriticalLevel operation
        /// </summary>
        public virtual Choice SetCriticalLevel(Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery body, out Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel operation)
        {
            // Same null fallback, with the operation exposed through the out parameter and its
            // response port cast to a Choice.
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.Battery.Proxy.UpdateCriticalBattery();
            }
            operation = new Microsoft.Robotics.Services.Battery.Proxy.SetCriticalLevel(body);
            this.Post(operation);
            return ((Choice)(operation.ResponsePort));
        }
    }
}
