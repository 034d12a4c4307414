using System;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using dssp = Microsoft.Dss.ServiceModel.Dssp;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using driveproxy = Microsoft.Robotics.Services.Drive.Proxy;
using encoder = Microsoft.Robotics.Services.Encoder.Proxy;
using ccrproxy = Microsoft.Ccr.Core;
using encoderproxy = Microsoft.Robotics.Services.Encoder.Proxy;
using Microsoft.Ccr.Core;

using Microsoft.Robotics.PhysicalModel.Proxy;

namespace BrideVik.Encoder.Proxy
{
    /// <summary>
    /// Class that is used to publish an interface that exposes all the operations supported by the associated service.
    /// It derives from PortSet keyed to the operations supported by the service.  This class reduces the effort required to 
    /// write code to use the service by providing a simple strongly typed interface that takes full advantage of the CCR Iterators (for sequencing)
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class FENROTECEncoderOperations : PortSet<
            DsspDefaultLookup,
            DsspDefaultDrop,
            encoder.ReliableSubscribe,
            encoder.Subscribe,
            Get,
            encoder.Reset,
            encoder.UpdateTickCount,
            encoder.Replace,
            HttpGet,
            HttpPost>
    {
        #region Public methods

        #region DsspDefaultLookup

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup()
        {
            // Nothing is received here. The caller must attach receivers to the returned port, or
            // the response or fault is never observed.
            LookupRequestType body1 = new LookupRequestType();
            DsspDefaultLookup operation = new DsspDefaultLookup(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Lookup operation
        /// </summary>
        public virtual ccrproxy.Choice DsspDefaultLookup(
            out DsspDefaultLookup operation)
        {
            global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body1 = new global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            // The out parameter is assigned before Post so that handlers on the returned Choice
            // can read the operation. The return also relies on the CCR conversion from the
            // response PortSet to a Choice, which is what lets iterator code yield on it directly.
            operation = new DsspDefaultLookup(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(
            LookupRequestType body)
        {
            // A null body is replaced with a new default request, so every body overload accepts
            // null and still posts a valid operation.
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            DsspDefaultLookup operation = new DsspDefaultLookup(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Lookup operation
        /// </summary>
        public virtual ccrproxy.Choice DsspDefaultLookup(
            LookupRequestType body, out DsspDefaultLookup operation)
        {
            // As in the overload above, null becomes a default request before the operation is
            // built, and operation is always assigned.
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region DsspDefaultDrop

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop()
        {
            DropRequestType body1 = new DropRequestType();
            DsspDefaultDrop operation = new DsspDefaultDrop(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Drop operation
        /// </summary>
        public virtual ccrproxy.Choice DsspDefaultDrop(
            out DsspDefaultDrop operation)
        {
            global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType body1 = new global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            operation = new DsspDefaultDrop(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(
            DropRequestType body)
        {
            // A null drop body is swapped for a default DropRequestType, so a drop is still sent.
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            DsspDefaultDrop operation = new DsspDefaultDrop(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Drop operation
        /// </summary>
        public virtual ccrproxy.Choice DsspDefaultDrop(
            DropRequestType body, out DsspDefaultDrop operation)
        {
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region ReliableSubscribe

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<SubscribeResponseType, W3C.Soap.Fault> ReliableSubscribe(
            ccrproxy.IPort notificationPort,
            params Type[] types)
        {
            // The reliable and plain subscribe overloads differ only in the request and operation
            // types they build. Keep the filter handling in all eight methods identical so the two
            // kinds of subscription behave alike.
            ReliableSubscribeRequestType body1 = new ReliableSubscribeRequestType();
            encoder.ReliableSubscribe operation = new encoder.ReliableSubscribe(body1);
            operation.NotificationPort = notificationPort;
            // Without types, TypeFilter stays unset on this fresh body. With types, every Type
            // becomes one filter string through DsspServiceBase, in the same order.
            if (types != null)
            {
                body1.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body1.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the ReliableSubscribe operation
        /// </summary>
        public virtual ccrproxy.Choice ReliableSubscribe(
            ccrproxy.IPort notificationPort,
            out encoder.ReliableSubscribe operation,
            params Type[] types)
        {
            global::Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body1 = new global::Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            operation = new encoder.ReliableSubscribe(body1);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                body1.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body1.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<SubscribeResponseType, W3C.Soap.Fault> ReliableSubscribe(
            ReliableSubscribeRequestType body,
            ccrproxy.IPort notificationPort,
            params Type[] types)
        {
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            }
            encoder.ReliableSubscribe operation = new encoder.ReliableSubscribe(body);
            // The notification port goes on the operation, not on the body, and must be set before
            // Post. Once posted, the service may handle the request at any time, and a port set
            // afterwards may not be seen. A null notificationPort is passed through unchanged.
            operation.NotificationPort = notificationPort;
            // A null types array leaves the TypeFilter already on the caller's body untouched. A
            // non-null array replaces it entirely, so a filter set on the body beforehand is lost
            // whenever types are passed.
            if (types != null)
            {
                // An empty types array gives a zero-length filter, which is not the same as
                // leaving TypeFilter null. Each entry stays at the same index as its Type, so
                // passing two types gives a two-element filter in that order.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the ReliableSubscribe operation
        /// </summary>
        public virtual ccrproxy.Choice ReliableSubscribe(
            ReliableSubscribeRequestType body,
            ccrproxy.IPort notificationPort,
            out encoder.ReliableSubscribe operation,
            params Type[] types)
        {
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            }
            operation = new encoder.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            // The same rule applies as in the body overload above: a non-null types array
            // overwrites any TypeFilter the caller put on the body.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region Subscribe

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(
            ccrproxy.IPort notificationPort,
            params Type[] types)
        {
            SubscribeRequestType body1 = new SubscribeRequestType();
            encoder.Subscribe operation = new encoder.Subscribe(body1);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                body1.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body1.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Subscribe operation
        /// </summary>
        public virtual ccrproxy.Choice Subscribe(
            ccrproxy.IPort notificationPort,
            out encoder.Subscribe operation,
            params Type[] types)
        {
            global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body1 = new global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            operation = new encoder.Subscribe(body1);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                body1.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body1.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(
            SubscribeRequestType body,
            ccrproxy.IPort notificationPort,
            params Type[] types)
        {
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            encoder.Subscribe operation = new encoder.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // As with ReliableSubscribe, a non-null types array replaces any TypeFilter already on
            // the caller's body, and a null array keeps it.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Subscribe operation
        /// </summary>
        public virtual ccrproxy.Choice Subscribe(
            SubscribeRequestType body,
            ccrproxy.IPort notificationPort,
            out encoder.Subscribe operation,
            params Type[] types)
        {
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            operation = new encoder.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // A non-null types array overwrites the body's TypeFilter here as well, so set filters
            // either on the body or through types, not both.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region Get

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<VEXEncoderState, W3C.Soap.Fault> Get()
        {
            // The reply is typed as VEXEncoderState, not as a generic Dssp state, so callers
            // read this service's own state type from the success branch.
            GetRequestType body1 = new GetRequestType();
            Get operation = new Get(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Get operation
        /// </summary>
        public virtual ccrproxy.Choice Get(
            out Get operation)
        {
            global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType body1 = new global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            operation = new Get(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<VEXEncoderState, W3C.Soap.Fault> Get(
            GetRequestType body)
        {
            // A null body gets a default GetRequestType, which reads the whole state.
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            Get operation = new Get(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Get operation
        /// </summary>
        public virtual ccrproxy.Choice Get(
            GetRequestType body, out Get operation)
        {
            if (body == null)
            {
                body = new global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            operation = new Get(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region Reset

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> Reset()
        {
            // Reset always sends a new ResetCounter. Any reset settings have to go through the
            // body overload.
            encoder.ResetCounter body1 = new encoder.ResetCounter();
            encoder.Reset operation = new encoder.Reset(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Reset operation
        /// </summary>
        public virtual ccrproxy.Choice Reset(
            out encoder.Reset operation)
        {
            encoder.ResetCounter body1 = new encoder.ResetCounter();
            operation = new encoder.Reset(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> Reset(
            encoder.ResetCounter body)
        {
            // A null body becomes a default ResetCounter, so the call is the same as Reset().
            if (body == null)
            {
                body = new encoder.ResetCounter();
            }
            encoder.Reset operation = new encoder.Reset(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Reset operation
        /// </summary>
        public virtual ccrproxy.Choice Reset(
            encoder.ResetCounter body, out encoder.Reset operation)
        {
            if (body == null)
            {
                body = new encoder.ResetCounter();
            }
            operation = new encoder.Reset(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region UpdateTickCount

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> UpdateTickCount(
            DateTime timeStamp,
            int count)
        {
            // The timeStamp and count are passed to the request unchanged. Nothing here checks
            // count for a negative value or for overflow.
            encoder.UpdateTickCountRequest body1 = new encoder.UpdateTickCountRequest(timeStamp, count);
            encoder.UpdateTickCount operation = new encoder.UpdateTickCount(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the UpdateTickCount operation
        /// </summary>
        public virtual ccrproxy.Choice UpdateTickCount(
            DateTime timeStamp,
            int count, out encoder.UpdateTickCount operation)
        {
            encoder.UpdateTickCountRequest body1 = new encoder.UpdateTickCountRequest(timeStamp, count);
            operation = new encoder.UpdateTickCount(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> UpdateTickCount(
            encoder.UpdateTickCountRequest body)
        {
            // A null body becomes a default UpdateTickCountRequest, so the service receives the
            // default time stamp and count, not the caller's values.
            if (body == null)
            {
                body = new encoder.UpdateTickCountRequest();
            }
            encoder.UpdateTickCount operation = new encoder.UpdateTickCount(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the UpdateTickCount operation
        /// </summary>
        public virtual ccrproxy.Choice UpdateTickCount(
            encoder.UpdateTickCountRequest body, out encoder.UpdateTickCount operation)
        {
            // Null is handled the same way here: a default request is posted, not an error.
            if (body == null)
            {
                body = new encoder.UpdateTickCountRequest();
            }
            operation = new encoder.UpdateTickCount(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region Replace

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace(
            int hardwareIdentifier,
            int ticksPerRevolution)
        {
            // The two integers are passed straight into a new EncoderState, so any other state
            // fields keep their constructor defaults when the settings are replaced.
            encoder.EncoderState body1 = new encoder.EncoderState(hardwareIdentifier, ticksPerRevolution);
            encoder.Replace operation = new encoder.Replace(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Replace operation
        /// </summary>
        public virtual ccrproxy.Choice Replace(
            int hardwareIdentifier,
            int ticksPerRevolution, out encoder.Replace operation)
        {
            encoder.EncoderState body1 = new encoder.EncoderState(hardwareIdentifier, ticksPerRevolution);
            operation = new encoder.Replace(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace(
            encoder.EncoderState body)
        {
            // A null body is sent as a default EncoderState. Replace overwrites the service's
            // settings, so passing null replaces them with those defaults.
            if (body == null)
            {
                body = new encoder.EncoderState();
            }
            encoder.Replace operation = new encoder.Replace(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the Replace operation
        /// </summary>
        public virtual ccrproxy.Choice Replace(
            encoder.EncoderState body, out encoder.Replace operation)
        {
            // As above, null posts a default EncoderState in place of the current settings.
            if (body == null)
            {
                body = new encoder.EncoderState();
            }
            operation = new encoder.Replace(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region HttpGet

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet()
        {
            // An empty HttpGetRequestType carries no request context of its own.
            HttpGetRequestType body1 = new HttpGetRequestType();
            HttpGet operation = new HttpGet(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the HttpGet operation
        /// </summary>
        public virtual ccrproxy.Choice HttpGet(
            out HttpGet operation)
        {
            global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body1 = new global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            operation = new HttpGet(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet(
            HttpGetRequestType body)
        {
            // A null body is replaced by an empty HttpGetRequestType before posting.
            if (body == null)
            {
                body = new global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            HttpGet operation = new HttpGet(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the HttpGet operation
        /// </summary>
        public virtual ccrproxy.Choice HttpGet(
            HttpGetRequestType body, out HttpGet operation)
        {
            if (body == null)
            {
                body = new global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            }
            operation = new HttpGet(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #region HttpPost

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<HttpResponseType, W3C.Soap.Fault> HttpPost()
        {
            // The same applies to HttpPost: the default request body is empty.
            HttpPostRequestType body1 = new HttpPostRequestType();
            HttpPost operation = new HttpPost(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the HttpPost operation
        /// </summary>
        public virtual ccrproxy.Choice HttpPost(
            out HttpPost operation)
        {
            global::Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body1 = new global::Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            operation = new HttpPost(body1);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Uses Microsoft Robotics Studio Concurrency and Coordination Runtime (CCR) iterators for sequencing the dssp operation
        /// </summary>
        public virtual ccrproxy.PortSet<HttpResponseType, W3C.Soap.Fault> HttpPost(
            HttpPostRequestType body)
        {
            // A null body is replaced by an empty HttpPostRequestType.
            if (body == null)
            {
                body = new global::Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            }
            HttpPost operation = new HttpPost(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Dssp Endpoint in Iterator style for the HttpPost operation
        /// </summary>
        public virtual ccrproxy.Choice HttpPost(
            HttpPostRequestType body, out HttpPost operation)
        {
            // As above, null becomes an empty post request, and operation is still assigned for
            // the caller.
            if (body == null)
            {
                body = new global::Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            }
            operation = new HttpPost(body);
            Post(operation);
            return operation.ResponsePort;
        }

        #endregion

        #endregion
    }
}
