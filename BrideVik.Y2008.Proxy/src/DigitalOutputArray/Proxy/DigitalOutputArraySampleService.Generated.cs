/*
 * Gives callers typed entry points for posting service messages to a port set that accepts ten
 * operation types: lookup, drop, get, replace, two kinds of subscribe, UpdateConfig, QueryConfig,
 * HTTP GET and HTTP POST. Every method follows the same path. It builds or defaults a request
 * body, wraps it in an operation message, posts that message on this port set and hands back the
 * operation's response port, where the reply or a SOAP fault arrives later. The methods share no
 * state besides the underlying ports, and no call depends on an earlier one. The subscribe methods
 * also attach the caller's notification port and translate message types into string filters
 * before posting.
 */
namespace BrideVik.DigitalOutputArray.Proxy {
    /// <summary>
    /// The XmlType attribute with IncludeInSchema=false keeps this class out of XML schemas
    /// generated by the serializer. The ten type arguments fix which message types this port set
    /// can carry, and every method below posts one of them. Each operation comes in up to four
    /// overloads, with or without a caller-supplied body and with or without an out parameter that
    /// exposes the operation.
    /// </summary>
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class DigitalOutputOperations : Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup, Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe, UpdateConfig, QueryConfig, Microsoft.Dss.Core.DsspHttp.HttpGet, Microsoft.Dss.Core.DsspHttp.HttpPost> {
        
        /// <summary>
        /// Nothing is set up here, because the base port set's constructor creates one port for
        /// each of the ten message types.
        /// </summary>
        public DigitalOutputOperations() {
        }
        
        /// <summary>
        /// Post a DsspDefaultLookup request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup() {
            // A fresh, empty lookup request is the whole payload. The caller only learns the
            // outcome through the returned port, which yields either a LookupResponse or a Fault.
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            // The operation is complete before it is posted. Once it sits on the port, a receiver
            // may take it on another thread, so nothing is changed after this call.
            base.Post(op);
            // Only the response port is returned, not the operation, so a caller of this overload
            // cannot reach the request it sent.
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a DsspDefaultLookup request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation) {
            // This overload also hands the created operation out to the caller. The caller can
            // then inspect the request body or correlate replies while still getting a Choice to
            // wait on.
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            // The response port set converts to a Choice, so a caller can arbitrate between the
            // success message and the Fault in one receive.
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a DsspDefaultLookup request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body) {
            // A null body is swapped for a default-constructed request, so the operation never
            // carries a null body. For example, DsspDefaultLookup(null) posts exactly what the
            // parameterless overload would.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a DsspDefaultLookup request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation) {
            // The null check matches the previous overload; the only difference is that the
            // operation also leaves through the out parameter.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a DsspDefaultDrop request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop() {
            // A drop is posted with an empty DropRequestType. The success side of the returned
            // port carries DefaultDropResponseType rather than any state.
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a DsspDefaultDrop request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation) {
            // The same drop message as the parameterless overload, but the caller also receives
            // the operation through the out parameter.
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a DsspDefaultDrop request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body) {
            // A caller-supplied drop body is used as is, and it is replaced by a new
            // DropRequestType only when null.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a DsspDefaultDrop request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation) {
            // The null-to-default rule and the out hand-off here mirror the lookup overloads.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a Get request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> Get() {
            // A Get carries a plain GetRequestType. Its success reply is a full
            // AnalogSensorArrayState, delivered on the first port of the returned set.
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a Get request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation) {
            // The caller receives the Get operation itself along with the Choice, which resolves
            // to the state or to a Fault.
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a Get request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) {
            // A null GetRequestType becomes a new empty one before wrapping, so the posted Get
            // always has a body.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a Get request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get operation) {
            // The body defaults as in the previous overload, and the operation is exposed through
            // out before it is posted.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a Replace request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> Replace() {
            // Without arguments, Replace posts a freshly constructed AnalogSensorArrayState, not
            // any state held by the caller. The success reply is DefaultReplaceResponseType.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a Replace request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Replace(out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation) {
            // The posted state is new and default-constructed here as well; the out parameter just
            // lets the caller see it.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a Replace request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body) {
            // The caller's state object is placed into the Replace message itself, not a copy made
            // here. A null state is replaced by a default-constructed one.
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a Replace request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Replace(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace operation) {
            // Same handling of null as above, with the operation also returned through out.
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a ReliableSubscribe request message
        /// </summary>
        public virtual Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType> ReliableSubscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            // Reliable subscription starts from an empty ReliableSubscribeRequestType. The reply
            // arrives on a DsspResponsePort typed for SubscribeResponseType.
            Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            // The notification port is attached before posting and is not checked for null, so
            // whatever the caller passes travels with the request.
            op.NotificationPort = notificationPort;
            // The filter is set only when types is non-null. Because types is a params array, a
            // call that lists no types passes an empty array. That sets TypeFilter to a
            // zero-length array, while an explicit null leaves TypeFilter at the body's default.
            if ((types != null)) {
                // The filter array has exactly one slot per requested type. For example, two types
                // give TypeFilter a length of 2, filled in the same order.
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    // Each type is turned into its filter string by GetTypeFilterDescription, so
                    // index 0 of TypeFilter describes types[0] and index 1 describes types[1].
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            // Posting happens only after the notification port and filter are both in place, so a
            // receiver never sees a half-built subscribe request.
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a ReliableSubscribe request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice ReliableSubscribe(Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params System.Type[] types) {
            // This overload builds and filters the request exactly like the previous one, but it
            // also exposes the operation and returns a Choice instead of the typed response port.
            Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a ReliableSubscribe request message
        /// </summary>
        public virtual Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType> ReliableSubscribe(Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            // A caller-supplied reliable subscribe body is kept; only a null body is replaced by a
            // new empty request.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            op.NotificationPort = notificationPort;
            // When types is non-null, a new TypeFilter array overwrites whatever the caller's body
            // already held. Even an empty types array discards an existing filter, and the
            // caller's own body object is changed.
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a ReliableSubscribe request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice ReliableSubscribe(Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe operation, params System.Type[] types) {
            // Null-body defaulting, notification port, filter overwrite and the out hand-off all
            // follow the overloads above.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            // The filter is rebuilt from types into the caller's body here as well, replacing any
            // earlier TypeFilter when types is not null.
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a Subscribe request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            // Plain Subscribe uses SubscribeRequestType and returns a port set of
            // SubscribeResponseType and Fault. Reliable subscribe instead returns a
            // DsspResponsePort.
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            // The notification port goes onto the operation, not the body, just as for reliable
            // subscribe.
            op.NotificationPort = notificationPort;
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a Subscribe request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params System.Type[] types) {
            // The request is built and filtered as in the parameterless-body Subscribe, and the
            // operation is also passed back through out.
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a Subscribe request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            // A null SubscribeRequestType is replaced by a new one, so the filter below always has
            // a body to write into.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe op = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            op.NotificationPort = notificationPort;
            // A non-null types array, even an empty one, replaces any TypeFilter the caller set on
            // the body. A null types value keeps the caller's filter untouched.
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a Subscribe request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe operation, params System.Type[] types) {
            // This overload combines the caller body, the notification port and the out operation;
            // its null and filter rules match the previous overload.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                int index;
                for (index = 0; (index < types.Length); index = (index + 1)) {
                    body.TypeFilter[index] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[index]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a UpdateConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> UpdateConfig() {
            // UpdateConfig carries an AnalogSensorArrayState as its body. Without arguments, that
            // body is a freshly constructed state, and the success reply is
            // DefaultUpdateResponseType.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            UpdateConfig op = new UpdateConfig(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a UpdateConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice UpdateConfig(out UpdateConfig operation) {
            // The same default-state UpdateConfig, with the message also returned to the caller
            // through out.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            operation = new UpdateConfig(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a UpdateConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> UpdateConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body) {
            // The caller's state goes into the UpdateConfig message as is. A null state becomes a
            // default-constructed AnalogSensorArrayState.
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            UpdateConfig op = new UpdateConfig(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a UpdateConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice UpdateConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, out UpdateConfig operation) {
            // Null-state defaulting as above, plus the out hand-off before posting.
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            operation = new UpdateConfig(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a QueryConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> QueryConfig() {
            // QueryConfig also uses an AnalogSensorArrayState as the request body. Its success
            // reply is an AnalogSensorArrayState as well, delivered on the first port of the
            // returned set.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            QueryConfig op = new QueryConfig(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a QueryConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice QueryConfig(out QueryConfig operation) {
            // A default state is posted as the query body, and the caller gets the operation
            // through out.
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            operation = new QueryConfig(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a QueryConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault> QueryConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body) {
            // A null query body is replaced by a new state object, so QueryConfig never carries
            // null.
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            QueryConfig op = new QueryConfig(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a QueryConfig request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice QueryConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, out QueryConfig operation) {
            // The same defaulting and posting as the previous overload, returned as a Choice with
            // the operation exposed.
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState();
            }
            operation = new QueryConfig(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpGet request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet() {
            // An HTTP GET is posted with an empty HttpGetRequestType. Either an HttpResponseType
            // or a Fault comes back on the returned port.
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpGet request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice HttpGet(out Microsoft.Dss.Core.DsspHttp.HttpGet operation) {
            // The caller receives the HttpGet operation through out alongside the Choice over its
            // response.
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpGet request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body) {
            // A null HttpGetRequestType is replaced by an empty one before the HttpGet is built.
            if ((body == null)) {
                body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpGet request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpGet operation) {
            // Null-body handling and the out hand-off match the other HttpGet overloads.
            if ((body == null)) {
                body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpPost request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpPost() {
            // HTTP POST follows the same shape as HTTP GET, starting from an empty
            // HttpPostRequestType, and it answers with HttpResponseType or Fault.
            Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpPost request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice HttpPost(out Microsoft.Dss.Core.DsspHttp.HttpPost operation) {
            // The empty-body HttpPost is also handed to the caller through out.
            Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            operation = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpPost request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body) {
            // A caller's HttpPostRequestType is used directly, and only a null one is replaced by
            // a new empty request.
            if ((body == null)) {
                body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            }
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            base.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Post a HttpPost request message
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpPost operation) {
            // The last overload defaults a null body, exposes the operation through out and posts
            // it. The Choice it returns resolves to the HTTP response or a Fault.
            if ((body == null)) {
                body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            }
            operation = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
    }
}
