/*
 * Acts as a client front end to a DSS service. Each method builds a request body, wraps it in the
 * matching operation message, posts it into this port set and returns that operation's response
 * port, where either the service's reply or a Fault arrives. Each of the sixteen operations has
 * four overloads: with or without a caller-supplied body, and with or without an out parameter
 * that hands back the built operation. A PortSet routes a posted message to the inner port whose
 * type matches it, so every operation class posted here appears in the type list above. Subscribe
 * and SelectiveSubscribe also attach a notification port and turn Type arguments into string
 * filters before posting, and no state is kept between calls.
 */
using System;
using System.Xml.Serialization;
using System.Security.Permissions;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using dssp = Microsoft.Dss.ServiceModel.Dssp;


using W3C.Soap;
using Microsoft.Dss.Core.DsspHttp;
using dssphttp = Microsoft.Dss.Core.DsspHttp;

namespace IxreLix.Proxy
{
    /// <summary>
    /// FENROTECOperations
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class FENROTECOperations : PortSet<
        // From DsspServiceBase
        dssp.DsspDefaultLookup, 
        dssp.DsspDefaultDrop, 
        Get, 
        HttpGet, 
        HttpPost, 
        SelectiveSubscribe,
        Subscribe,
        // From FENROTEC
        Update, 
        DisconnectFromHardware, 
        SelectiveInterruptConfigure,
        SelectivePortConfigure,
        SelectiveMotorConfigure,
        ConfigureRequest,
        SetMotorRequest,
        SetOutputPortRequest,
        SendVEXCommand
        >
    {

        /// <summary>
        /// Operation DsspDefaultLookup
        /// </summary>
        public virtual PortSet<dssp.LookupResponse, Fault> DsspDefaultLookup()
        {              
            // The lookup body comes from its default constructor, and this overload gives no way
            // to set its fields. A caller that needs a filled request uses the overload taking a
            // LookupRequestType.
            dssp.LookupRequestType body = new dssp.LookupRequestType();
            dssp.DsspDefaultLookup op = new dssp.DsspDefaultLookup(body);
            // PortSet.Post sends the message to the inner port typed DsspDefaultLookup. The
            // message is fully built first, because once posted a receiver on another thread may
            // take it at any moment.
            base.Post(op);
            // The caller gets the operation's own response port, not a new one. The reply arrives
            // there as a LookupResponse or a Fault, so the caller must handle both branches.
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation DsspDefaultLookup.
        /// Outputs the DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup (out dssp.DsspDefaultLookup operation)
        {       
            // Takes the same steps as the overload above, but the built operation is also given
            // out, so its body and response port stay reachable after the reply.
            dssp.LookupRequestType body = new dssp.LookupRequestType();
            operation = new dssp.DsspDefaultLookup(body);
            // C# requires the out parameter to be assigned before returning, and it is already set
            // here. The reply itself arrives later and asynchronously on the response port.
            base.Post(operation);
            // The two-type response port is returned typed as Choice through CCR's conversion, so
            // a CCR iterator can yield on the call.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation DsspDefaultLookup
        /// </summary>
        public virtual PortSet<dssp.LookupResponse, Fault> DsspDefaultLookup(dssp.LookupRequestType body)
        {
            // A null body is not treated as an error. It is replaced by a default
            // LookupRequestType, so DsspDefaultLookup(null) sends the same message as
            // DsspDefaultLookup().
            if (body == null)
            {
                body = new dssp.LookupRequestType();
            }
            dssp.DsspDefaultLookup op = new dssp.DsspDefaultLookup(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation DsspDefaultLookup.
        /// Outputs the DsspDefaultLookup operation
        /// </summary>
        public virtual Choice DsspDefaultLookup (dssp.LookupRequestType body, out dssp.DsspDefaultLookup operation)
        {
            // Applies the same null rule as above. A non-null body is passed to the operation as
            // given, and none of its fields is checked or changed here.
            if (body == null)
            {
                body = new dssp.LookupRequestType();
            }

            // Only the local parameter is reassigned when null was passed, so the caller's own
            // variable still holds null. The operation wraps the replacement default request.
            operation = new dssp.DsspDefaultLookup(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation DsspDefaultDrop
        /// </summary>
        public virtual PortSet<dssp.DefaultDropResponseType, Fault> DsspDefaultDrop()
        {              
            // Drop follows the same four-overload pattern as lookup. Its success reply is a
            // DefaultDropResponseType, and a Fault arrives on the same port instead.
            dssp.DropRequestType body = new dssp.DropRequestType();
            dssp.DsspDefaultDrop op = new dssp.DsspDefaultDrop(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation DsspDefaultDrop.
        /// Outputs the DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop (out dssp.DsspDefaultDrop operation)
        {       
            // Each call builds a fresh body and a fresh operation, so nothing from an earlier drop
            // request carries over into this one.
            dssp.DropRequestType body = new dssp.DropRequestType();
            operation = new dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation DsspDefaultDrop
        /// </summary>
        public virtual PortSet<dssp.DefaultDropResponseType, Fault> DsspDefaultDrop(dssp.DropRequestType body)
        {
            // A null body becomes a default DropRequestType, which makes DsspDefaultDrop(null)
            // equivalent to the no-argument form.
            if (body == null)
            {
                body = new dssp.DropRequestType();
            }
            dssp.DsspDefaultDrop op = new dssp.DsspDefaultDrop(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation DsspDefaultDrop.
        /// Outputs the DsspDefaultDrop operation
        /// </summary>
        public virtual Choice DsspDefaultDrop (dssp.DropRequestType body, out dssp.DsspDefaultDrop operation)
        {
            // As in every body overload here, the null check runs before the operation is built,
            // so an operation never wraps a null body.
            if (body == null)
            {
                body = new dssp.DropRequestType();
            }

            operation = new dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation Get
        /// </summary>
        public virtual PortSet<VEXState, Fault> Get()
        {              
            // Get sends a default GetRequestType. On success the reply on the response port is the
            // full VEXState.
            dssp.GetRequestType body = new dssp.GetRequestType();
            // Get wraps the default request unchanged. The reply type VEXState is fixed by the
            // return type, so this overload cannot ask for any other shape of result.
            Get op = new Get(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation Get.
        /// Outputs the Get operation
        /// </summary>
        public virtual Choice Get (out Get operation)
        {       
            // Posts the same default request as Get(), and hands the operation back through the
            // out parameter so its response port can be read afterwards.
            dssp.GetRequestType body = new dssp.GetRequestType();
            operation = new Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation Get
        /// </summary>
        public virtual PortSet<VEXState, Fault> Get(dssp.GetRequestType body)
        {
            // A null body is replaced by a default GetRequestType, so Get(null) and Get() post
            // equivalent requests.
            if (body == null)
            {
                body = new dssp.GetRequestType();
            }
            Get op = new Get(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation Get.
        /// Outputs the Get operation
        /// </summary>
        public virtual Choice Get (dssp.GetRequestType body, out Get operation)
        {
            if (body == null)
            {
                body = new dssp.GetRequestType();
            }

            // The operation is built from the local body, which may be the replacement default
            // request rather than the caller's argument.
            operation = new Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation HttpGet
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {              
            // HttpGet is sent like every other operation here: a default body is wrapped and
            // posted to this port set. The reply is an HttpResponseType or a Fault.
            dssphttp.HttpGetRequestType body = new dssphttp.HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation HttpGet.
        /// Outputs the HttpGet operation
        /// </summary>
        public virtual Choice HttpGet (out HttpGet operation)
        {       
            // Same as HttpGet() with the built operation also returned. The body still comes from
            // the default constructor, so no caller values reach it.
            dssphttp.HttpGetRequestType body = new dssphttp.HttpGetRequestType();
            operation = new HttpGet(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation HttpGet
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(dssphttp.HttpGetRequestType body)
        {
            // A null body becomes a default HttpGetRequestType, so a caller-built request matters
            // only when it carries non-default values.
            if (body == null)
            {
                body = new dssphttp.HttpGetRequestType();
            }
            HttpGet op = new HttpGet(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation HttpGet.
        /// Outputs the HttpGet operation
        /// </summary>
        public virtual Choice HttpGet (dssphttp.HttpGetRequestType body, out HttpGet operation)
        {
            if (body == null)
            {
                body = new dssphttp.HttpGetRequestType();
            }

            // The operation wraps either the caller's request or its default replacement, and is
            // then posted and returned through the out parameter.
            operation = new HttpGet(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation HttpPost
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {              
            // HttpPost mirrors HttpGet with an HttpPostRequestType body. The no-argument form
            // posts a default body, so any content must come through an overload that takes a
            // body.
            dssphttp.HttpPostRequestType body = new dssphttp.HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation HttpPost.
        /// Outputs the HttpPost operation
        /// </summary>
        public virtual Choice HttpPost (out HttpPost operation)
        {       
            // Takes the same steps as HttpPost(), also returning the operation so the caller can
            // inspect what was sent.
            dssphttp.HttpPostRequestType body = new dssphttp.HttpPostRequestType();
            operation = new HttpPost(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation HttpPost
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost(dssphttp.HttpPostRequestType body)
        {
            // A null body is replaced by a default HttpPostRequestType rather than rejected, which
            // makes HttpPost(null) behave like HttpPost().
            if (body == null)
            {
                body = new dssphttp.HttpPostRequestType();
            }
            HttpPost op = new HttpPost(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation HttpPost.
        /// Outputs the HttpPost operation
        /// </summary>
        public virtual Choice HttpPost (dssphttp.HttpPostRequestType body, out HttpPost operation)
        {
            if (body == null)
            {
                body = new dssphttp.HttpPostRequestType();
            }

            // Reply handling is the same as the other HttpPost overloads: HttpResponseType on
            // success, Fault otherwise, on the operation's response port.
            operation = new HttpPost(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Operation SelectiveSubscribe
        /// </summary>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> SelectiveSubscribe(IPort notificationPort, params Type[] types)
        {              
            // SelectiveSubscribe uses CustomSubscribeRequestType instead of the plain subscribe
            // body. It fills TypeFilter and the notification port exactly as Subscribe does.
            CustomSubscribeRequestType body = new CustomSubscribeRequestType();
            SelectiveSubscribe op = new SelectiveSubscribe(body);
            // The notification port is attached before Post. Once posted, the operation may
            // already be in the hands of a receiver, so a port set afterwards could be missed.
            op.NotificationPort = notificationPort;
            // A null types array leaves TypeFilter as the new body had it. Calling with no types
            // at all passes an empty array instead, and that makes TypeFilter a zero-length array.
            if (types != null) 
            {
                // There is one filter string per type, in the same order. For example, passing
                // typeof(A) and typeof(B) gives a TypeFilter of length 2, with entry 0 from A and
                // entry 1 from B.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) 
                {
                    // Each Type is turned into text by GetTypeFilterDescription, so the request
                    // carries descriptions rather than Type objects. A null entry in types is
                    // passed on unchecked.
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // Posting comes last, after the notification port and the filter are both in place on
            // the message.
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveSubscribe.
        /// Outputs the SelectiveSubscribe operation
        /// </summary>
        public virtual Choice SelectiveSubscribe (IPort notificationPort, out SelectiveSubscribe operation, params Type[] types)
        {       
            CustomSubscribeRequestType body = new CustomSubscribeRequestType();
            operation = new SelectiveSubscribe(body);
            // The port goes onto the out operation before posting, so the operation the caller
            // receives already carries it.
            operation.NotificationPort = notificationPort;
            if (types != null) 
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) 
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveSubscribe
        /// </summary>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> SelectiveSubscribe(CustomSubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A null body becomes a default CustomSubscribeRequestType. A caller's body keeps any
            // TypeFilter it already had only when types is null.
            if (body == null)
            {
                body = new CustomSubscribeRequestType();
            }
            SelectiveSubscribe op = new SelectiveSubscribe(body);
            op.NotificationPort = notificationPort;
            // When types is non-null, the loop below replaces the body's TypeFilter entirely. Any
            // filter the caller placed on the body is lost, even for an empty types array, which
            // leaves zero entries.
            if (types != null) 
            {
                body.TypeFilter = new string[types.Length];
                        for (int i = 0; i < types.Length; i++) 
                        {
                            body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                        }
            }
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveSubscribe.
        /// Outputs the SelectiveSubscribe operation
        /// </summary>
        public virtual Choice SelectiveSubscribe (CustomSubscribeRequestType body, IPort notificationPort, out SelectiveSubscribe operation, params Type[] types)
        {
            // Applies the same null rule and filter overwrite as the body overload above, and the
            // built operation is also handed out.
            if (body == null)
            {
                body = new CustomSubscribeRequestType();
            }

            operation = new SelectiveSubscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null) 
            {
                // This writes into the caller's own body object when one was supplied, so that
                // object's TypeFilter is changed after the call.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) 
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Operation Subscribe
        /// </summary>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types)
        {              
            // Subscribe uses the plain SubscribeRequestType. Its reply is a SubscribeResponseType
            // or a Fault on the response port, which is separate from notificationPort, a value
            // only stored on the operation here.
            dssp.SubscribeRequestType body = new dssp.SubscribeRequestType();
            Subscribe op = new Subscribe(body);
            // As in SelectiveSubscribe, the port is attached before posting so that it is part of
            // the message when a receiver takes it.
            op.NotificationPort = notificationPort;
            // For example, Subscribe(port, typeof(A)) gives a one-entry TypeFilter,
            // Subscribe(port) gives an empty one, and Subscribe(port, (Type[])null) leaves it as
            // the new body had it.
            if (types != null) 
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) 
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // The filter and the port are complete before this point, and nothing on the operation
            // changes after it is posted.
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation Subscribe.
        /// Outputs the Subscribe operation
        /// </summary>
        public virtual Choice Subscribe (IPort notificationPort, out Subscribe operation, params Type[] types)
        {       
            // Takes the same steps as the overload above, with the operation returned through the
            // out parameter and the response port returned as Choice.
            dssp.SubscribeRequestType body = new dssp.SubscribeRequestType();
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null) 
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) 
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation Subscribe
        /// </summary>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> Subscribe(dssp.SubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A null body becomes a default SubscribeRequestType, so the caller can pass null and
            // still give types and a notification port.
            if (body == null)
            {
                body = new dssp.SubscribeRequestType();
            }
            Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
            if (types != null) 
            {
                // A non-null types array overwrites whatever TypeFilter the caller's body held,
                // including setting it to zero entries for an empty array.
                body.TypeFilter = new string[types.Length];
                        for (int i = 0; i < types.Length; i++) 
                        {
                            body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                        }
            }
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation Subscribe.
        /// Outputs the Subscribe operation
        /// </summary>
        public virtual Choice Subscribe (dssp.SubscribeRequestType body, IPort notificationPort, out Subscribe operation, params Type[] types)
        {
            // Applies the same null replacement as the body overload above. The out parameter
            // receives the operation built around the possibly replaced body.
            if (body == null)
            {
                body = new dssp.SubscribeRequestType();
            }

            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null) 
            {
                // The filter is built here exactly as in the other subscribe overloads: one
                // description string per type, in order.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) 
                {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Operation Update
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> Update ()
        {              
            // With no argument, Update posts a new VEXState made by its default constructor.
            // Since the reply is a replace response, whatever that empty state holds is sent as
            // the whole new state.
            VEXState body = new VEXState();
            Update op = new Update(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation Update.
        /// Outputs the Update operation
        /// </summary>
        public virtual Choice Update (out Update operation)
        {       
            // The out form of Update posts the same default state as Update() and also returns the
            // operation to the caller.
            VEXState body = new VEXState();
            operation = new Update(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation Update
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> Update (VEXState body)
        {
            // A null state is not rejected. It is swapped for a new default VEXState, so
            // Update(null) behaves like Update(), not like an error.
            if (body == null)
            {
                body = new VEXState();
            }
            // No field of the supplied state is checked here. Whatever the VEXState holds is
            // posted as the body, and the replace reply covers the whole state.
            Update op = new Update(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation Update.
        /// Outputs the Update operation
        /// </summary>
        public virtual Choice Update (VEXState body, out Update operation)
        {
            // A null state becomes a default VEXState, as in the overload above, so this form also
            // never posts a null body.
            if (body == null)
            {
                body = new VEXState();
            }

            operation = new Update(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation DisconnectFromHardware
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> DisconnectFromHardware ()
        {              
            // DisconnectFromHardware sends a DisconnectRequest. Its success reply is a
            // DefaultUpdateResponseType, unlike the replace response that Update uses.
            DisconnectRequest body = new DisconnectRequest();
            DisconnectFromHardware op = new DisconnectFromHardware(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation DisconnectFromHardware.
        /// Outputs the DisconnectFromHardware operation
        /// </summary>
        public virtual Choice DisconnectFromHardware (out DisconnectFromHardware operation)
        {       
            // Sends the same default DisconnectRequest as the no-argument form, with the operation
            // also handed out.
            DisconnectRequest body = new DisconnectRequest();
            operation = new DisconnectFromHardware(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation DisconnectFromHardware
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> DisconnectFromHardware (DisconnectRequest body)
        {
            // A null request is replaced by a default DisconnectRequest, so
            // DisconnectFromHardware(null) behaves like the no-argument form.
            if (body == null)
            {
                body = new DisconnectRequest();
            }
            DisconnectFromHardware op = new DisconnectFromHardware(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation DisconnectFromHardware.
        /// Outputs the DisconnectFromHardware operation
        /// </summary>
        public virtual Choice DisconnectFromHardware (DisconnectRequest body, out DisconnectFromHardware operation)
        {
            // Applies the same null rule, then builds, posts and returns the operation and its
            // response port as Choice.
            if (body == null)
            {
                body = new DisconnectRequest();
            }

            operation = new DisconnectFromHardware(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveInterruptConfigure
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> SelectiveInterruptConfigure ()
        {              
            // SelectiveInterruptConfigure posts InterruptPortConfigData and expects a
            // DefaultReplaceResponseType. That is the same reply type as Update, though the body
            // is a configuration object rather than a whole VEXState.
            InterruptPortConfigData body = new InterruptPortConfigData();
            SelectiveInterruptConfigure op = new SelectiveInterruptConfigure(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveInterruptConfigure.
        /// Outputs the SelectiveInterruptConfigure operation
        /// </summary>
        public virtual Choice SelectiveInterruptConfigure (out SelectiveInterruptConfigure operation)
        {       
            // Posts the same default configuration as the overload above and hands back the
            // operation.
            InterruptPortConfigData body = new InterruptPortConfigData();
            operation = new SelectiveInterruptConfigure(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveInterruptConfigure
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> SelectiveInterruptConfigure (InterruptPortConfigData body)
        {
            // A null configuration becomes a default InterruptPortConfigData. Only a caller-built
            // object can send non-default settings.
            if (body == null)
            {
                body = new InterruptPortConfigData();
            }
            SelectiveInterruptConfigure op = new SelectiveInterruptConfigure(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveInterruptConfigure.
        /// Outputs the SelectiveInterruptConfigure operation
        /// </summary>
        public virtual Choice SelectiveInterruptConfigure (InterruptPortConfigData body, out SelectiveInterruptConfigure operation)
        {
            // Applies the same null replacement as above, with the built operation also returned
            // through the out parameter.
            if (body == null)
            {
                body = new InterruptPortConfigData();
            }

            operation = new SelectiveInterruptConfigure(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SelectivePortConfigure
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> SelectivePortConfigure ()
        {              
            // SelectivePortConfigure follows the same pattern with a PortConfigData body and a
            // replace-style reply or a Fault.
            PortConfigData body = new PortConfigData();
            SelectivePortConfigure op = new SelectivePortConfigure(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectivePortConfigure.
        /// Outputs the SelectivePortConfigure operation
        /// </summary>
        public virtual Choice SelectivePortConfigure (out SelectivePortConfigure operation)
        {       
            // This out form posts a default PortConfigData, the same as the no-argument overload.
            PortConfigData body = new PortConfigData();
            operation = new SelectivePortConfigure(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SelectivePortConfigure
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> SelectivePortConfigure (PortConfigData body)
        {
            // A null PortConfigData is replaced by a default one rather than rejected.
            if (body == null)
            {
                body = new PortConfigData();
            }
            SelectivePortConfigure op = new SelectivePortConfigure(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectivePortConfigure.
        /// Outputs the SelectivePortConfigure operation
        /// </summary>
        public virtual Choice SelectivePortConfigure (PortConfigData body, out SelectivePortConfigure operation)
        {
            // Uses the same null rule as the overload above, and the operation wraps the local
            // body after any replacement.
            if (body == null)
            {
                body = new PortConfigData();
            }

            operation = new SelectivePortConfigure(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveMotorConfigure
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> SelectiveMotorConfigure ()
        {              
            // SelectiveMotorConfigure uses a MotorConfigData body. With no argument the body is
            // default-constructed, so what is sent depends only on that constructor.
            MotorConfigData body = new MotorConfigData();
            SelectiveMotorConfigure op = new SelectiveMotorConfigure(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveMotorConfigure.
        /// Outputs the SelectiveMotorConfigure operation
        /// </summary>
        public virtual Choice SelectiveMotorConfigure (out SelectiveMotorConfigure operation)
        {       
            // This out form posts the same default MotorConfigData and also returns the operation.
            MotorConfigData body = new MotorConfigData();
            operation = new SelectiveMotorConfigure(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveMotorConfigure
        /// </summary>
        public virtual PortSet<dssp.DefaultReplaceResponseType, Fault> SelectiveMotorConfigure (MotorConfigData body)
        {
            // A null MotorConfigData becomes a default one, so SelectiveMotorConfigure(null)
            // matches the no-argument form.
            if (body == null)
            {
                body = new MotorConfigData();
            }
            SelectiveMotorConfigure op = new SelectiveMotorConfigure(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SelectiveMotorConfigure.
        /// Outputs the SelectiveMotorConfigure operation
        /// </summary>
        public virtual Choice SelectiveMotorConfigure (MotorConfigData body, out SelectiveMotorConfigure operation)
        {
            // Uses the same null replacement as above before the operation is built, posted and
            // returned.
            if (body == null)
            {
                body = new MotorConfigData();
            }

            operation = new SelectiveMotorConfigure(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation ConfigureRequest
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> ConfigureRequest ()
        {              
            // The no-argument form sends a VEXSetConfiguration with default values.
            VEXSetConfiguration body = new VEXSetConfiguration();
            ConfigureRequest op = new ConfigureRequest(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation ConfigureRequest.
        /// Outputs the ConfigureRequest operation
        /// </summary>
        public virtual Choice ConfigureRequest (out ConfigureRequest operation)
        {       
            // This out form posts the same default VEXSetConfiguration as ConfigureRequest() and
            // exposes the operation.
            VEXSetConfiguration body = new VEXSetConfiguration();
            operation = new ConfigureRequest(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation ConfigureRequest
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> ConfigureRequest (VEXSetConfiguration body)
        {
            // A null configuration is replaced by a default VEXSetConfiguration, so
            // ConfigureRequest(null) is sent rather than refused.
            if (body == null)
            {
                body = new VEXSetConfiguration();
            }
            ConfigureRequest op = new ConfigureRequest(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation ConfigureRequest.
        /// Outputs the ConfigureRequest operation
        /// </summary>
        public virtual Choice ConfigureRequest (VEXSetConfiguration body, out ConfigureRequest operation)
        {
            // Applies the same null rule. The reply is a DefaultUpdateResponseType or a Fault on
            // the returned port.
            if (body == null)
            {
                body = new VEXSetConfiguration();
            }

            operation = new ConfigureRequest(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SetMotorRequest
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> SetMotorRequest ()
        {              
            // SetMotorRequest sends a SetMotorList. With no argument the list is
            // default-constructed, so its contents come only from that constructor.
            SetMotorList body = new SetMotorList();
            SetMotorRequest op = new SetMotorRequest(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SetMotorRequest.
        /// Outputs the SetMotorRequest operation
        /// </summary>
        public virtual Choice SetMotorRequest (out SetMotorRequest operation)
        {       
            // This out form posts the same default SetMotorList and returns the operation.
            SetMotorList body = new SetMotorList();
            operation = new SetMotorRequest(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SetMotorRequest
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> SetMotorRequest (SetMotorList body)
        {
            // A null list is replaced by a default SetMotorList. A caller's non-null list is
            // posted without any check on its contents.
            if (body == null)
            {
                body = new SetMotorList();
            }
            SetMotorRequest op = new SetMotorRequest(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SetMotorRequest.
        /// Outputs the SetMotorRequest operation
        /// </summary>
        public virtual Choice SetMotorRequest (SetMotorList body, out SetMotorRequest operation)
        {
            // Applies the same null rule as the overload above, with the operation also given out.
            if (body == null)
            {
                body = new SetMotorList();
            }

            operation = new SetMotorRequest(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SetOutputPortRequest
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> SetOutputPortRequest ()
        {              
            // SetOutputPortRequest sends a SetOutputPortList and expects an update-style reply or
            // a Fault.
            SetOutputPortList body = new SetOutputPortList();
            SetOutputPortRequest op = new SetOutputPortRequest(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SetOutputPortRequest.
        /// Outputs the SetOutputPortRequest operation
        /// </summary>
        public virtual Choice SetOutputPortRequest (out SetOutputPortRequest operation)
        {       
            // This out form posts the same default SetOutputPortList and returns the operation.
            SetOutputPortList body = new SetOutputPortList();
            operation = new SetOutputPortRequest(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SetOutputPortRequest
        /// </summary>
        public virtual PortSet<dssp.DefaultUpdateResponseType, Fault> SetOutputPortRequest (SetOutputPortList body)
        {
            // A null list becomes a default SetOutputPortList, so SetOutputPortRequest(null)
            // matches the no-argument form.
            if (body == null)
            {
                body = new SetOutputPortList();
            }
            SetOutputPortRequest op = new SetOutputPortRequest(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SetOutputPortRequest.
        /// Outputs the SetOutputPortRequest operation
        /// </summary>
        public virtual Choice SetOutputPortRequest (SetOutputPortList body, out SetOutputPortRequest operation)
        {
            // Applies the same null replacement as above before building and posting the
            // operation.
            if (body == null)
            {
                body = new SetOutputPortList();
            }

            operation = new SetOutputPortRequest(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SendVEXCommand
        /// </summary>
        public virtual PortSet<VEXResponse, Fault> SendVEXCommand ()
        {              
            // The no-argument form sends a default VEXCommand. Unlike the other update
            // operations, its reply on success is a VEXResponse.
            VEXCommand body = new VEXCommand();
            SendVEXCommand op = new SendVEXCommand(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SendVEXCommand.
        /// Outputs the SendVEXCommand operation
        /// </summary>
        public virtual Choice SendVEXCommand (out SendVEXCommand operation)
        {       
            // This out form sends the same default VEXCommand, and the returned Choice covers a
            // VEXResponse or a Fault.
            VEXCommand body = new VEXCommand();
            operation = new SendVEXCommand(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Operation SendVEXCommand
        /// </summary>
        public virtual PortSet<VEXResponse, Fault> SendVEXCommand(VEXCommand body)
        {
            // A null command is swapped for a default VEXCommand rather than rejected.
            if (body == null)
            {
                body = new VEXCommand();
            }
            SendVEXCommand op = new SendVEXCommand(body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Operation SendVEXCommand.
        /// Outputs the SendVEXCommand operation
        /// </summary>
        public virtual Choice SendVEXCommand (VEXCommand body, out SendVEXCommand operation)
        {
            // A null command is replaced by a default VEXCommand here too, so this overload never
            // posts a null body.
            if (body == null)
            {
                body = new VEXCommand();
            }

            // The operation wraps the local command after any replacement, and is then posted and
            // handed back through the out parameter.
            operation = new SendVEXCommand(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
    }


}
