/*
 * Builds and posts request messages to a DSS service through a CCR port set. The service's lookup,
 * drop, get, replace, reliable subscribe, subscribe and HTTP GET operations each have four
 * overloads. Each overload takes a request body, or creates a default one when none or null is
 * given. It wraps the body in the operation message and posts it to this port set. It then returns
 * the operation's own response port, either as a two-way PortSet of result and Fault or cast to a
 * Choice, and the out overloads also hand back the operation object. The Get, Replace,
 * ReliableSubscribe and Subscribe messages are the AnalogSensorArray proxy types, so their state
 * type is AnalogSensorArrayState. No method waits for a reply; the caller must receive on the
 * returned port.
 */
namespace BrideVik.DigitalInputArray.Proxy
{
    
    
    /// <summary>
    /// DigitalInputArray Operations PortSet
    /// </summary>
    [System.Xml.Serialization.XmlType(IncludeInSchema = false)]
    public class DigitalInputOperations : Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup, Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe, Microsoft.Dss.Core.DsspHttp.HttpGet>
    {
        
        /// <summary>
        /// Does nothing itself; the base PortSet constructor builds one port for each of the seven
        /// message types in the class declaration, and each Post call below relies on those ports.
        /// </summary>
        public DigitalInputOperations()
        {
        }
        
        /// <summary>
        /// Sends a lookup with an empty LookupRequestType and gives back the port on which the
        /// service answers with a LookupResponse or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup()
        {
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            // Post picks the port in this set whose type matches the message, here the
            // DsspDefaultLookup port, and returns at once without waiting for a reply.
            base.Post(operation);
            // The reply arrives on this per-operation port, not on the port set, so each call gets
            // its own independent result.
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Same request as the parameterless lookup, but it also passes out the operation so the
        /// caller can reach its body and response port later.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation)
        {
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            // Casting the response port to Choice lets the caller attach one handler for the
            // LookupResponse and one for the Fault, and only one of them runs.
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// A caller-built lookup body is sent as given.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body)
        {
            // A null body is replaced with a new default one, so passing null behaves exactly like
            // the parameterless overload.
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Combines the caller-supplied body, with the same null fallback, and the out operation
        /// with the Choice return.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Sends the standard DSS drop request, which asks the service to shut down; the reply is a
        /// DefaultDropResponseType or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop()
        {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Drop variant that returns a Choice and also passes out the posted operation.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation)
        {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Sends a caller-built drop body, falling back to a new DropRequestType when the argument
        /// is null.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Caller-built drop body with the null fallback, returning a Choice plus the out
        /// operation.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Asks for the service state with a default GetRequestType; the success branch of the
        /// returned port carries an AnalogSensorArrayState.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> Get()
        {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Get variant whose Choice lets the caller handle the state and the Fault separately, with
        /// the operation passed out as well.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation)
        {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Sends a caller-built GetRequestType, and a null argument becomes a default request.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Get with the caller's body or the default, returning a Choice and the out operation.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Sends a freshly constructed AnalogSensorArrayState as the replacement body. It does not
        /// read the current state first, so the service receives whatever values that constructor
        /// leaves in place.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> Replace()
        {
            // This empty state object is the whole payload; nothing from an earlier Get is copied
            // into it.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Replace with a new empty state, returning a Choice and passing out the operation so the
        /// caller can inspect the body that was sent.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Replace(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation)
        {
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Sends the caller's state as the replacement; the reply is a DefaultReplaceResponseType
        /// or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body)
        {
            // A null argument does not mean "leave the state unchanged". It is swapped for a new
            // empty AnalogSensorArrayState, which is then sent as the replacement.
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Replace with the caller's state, or an empty one when null, returning a Choice and the
        /// out operation.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Sends a reliable subscription request. The notification port goes on the operation
        /// rather than into the body, and each type in types becomes one TypeFilter string in the
        /// body.
        /// </summary>
        public virtual Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType> ReliableSubscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types)
        {
            Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            // The port is stored without a null check, so whatever is passed, null included, is
            // posted with the request.
            operation.NotificationPort = notificationPort;
            // Because types is a params array, calling with no extra arguments gives an empty
            // array, not null. TypeFilter is then set to a zero-length array, and it stays
            // untouched only when null is passed explicitly.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    // The strings come from DsspServiceBase.GetTypeFilterDescription in the same
                    // order as the arguments. For example, passing two types produces a TypeFilter
                    // of length 2, where index 0 describes the first type and index 1 the second.
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Reliable subscribe that returns a Choice and passes out the operation; the filter is
        /// built the same way as in the overload above.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice ReliableSubscribe(Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params System.Type[] types)
        {
            Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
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
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Reliable subscribe with a caller-built body. If types is non-null, the body's existing
        /// TypeFilter is overwritten. So a body carrying three filter strings, sent with no types
        /// arguments, ends up with a zero-length TypeFilter.
        /// </summary>
        public virtual Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType> ReliableSubscribe(Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types)
        {
            // A null body becomes a new ReliableSubscribeRequestType before the port and filter
            // are filled in.
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Caller body, out operation and Choice return combined; the null fallback and the
        /// TypeFilter overwrite behave as in the overload above.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice ReliableSubscribe(Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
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
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Plain subscription counterpart of ReliableSubscribe. It sets the notification port and
        /// TypeFilter the same way, but the body is a SubscribeRequestType and the reply is a
        /// SubscribeResponseType or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types)
        {
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // As with the reliable form, an empty params array still replaces TypeFilter with a
            // zero-length array, and only an explicit null leaves it untouched.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Plain subscribe returning a Choice, with the operation passed out so the caller keeps a
        /// reference to the request it sent.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params System.Type[] types)
        {
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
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
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Plain subscribe with a caller-built body; a null body is replaced by a default, and
        /// TypeFilter is overwritten whenever types is non-null.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                // The new array's length equals the number of types passed, and any filter strings
                // already in the body are discarded.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Plain subscribe with caller body, out operation and Choice return; the filter handling
        /// matches the other subscribe overloads.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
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
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Posts an HTTP GET with a default HttpGetRequestType; the reply is an HttpResponseType or
        /// a Fault on the operation's response port.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet()
        {
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpGet operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// HTTP GET returning a Choice, with the operation passed out.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice HttpGet(out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
        {
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
        
        /// <summary>
        /// Sends a caller-built HttpGetRequestType, replacing null with a default request.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            Microsoft.Dss.Core.DsspHttp.HttpGet operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// HTTP GET with the caller's body or the default, returning a Choice and the out
        /// operation.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(operation);
            return ((Microsoft.Ccr.Core.Choice)(operation.ResponsePort));
        }
    }
}
