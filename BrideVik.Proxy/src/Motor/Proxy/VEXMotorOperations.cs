using Microsoft.Dss.ServiceModel.Dssp;
using System.Linq;
using Microsoft.Ccr.Core;
using W3C.Soap;
using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Robotics.Services.Motor.Proxy;
using Microsoft.Robotics.PhysicalModel.Proxy;

namespace BrideVik.Motor.Proxy
{
    /// <summary>
    /// VEX Motor Get operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Get : Get<GetRequestType, PortSet<VEXMotorState, Fault>>
    {
        /// <summary>
        /// Default Get Operation
        /// </summary>
        public Get()
        {
        }

        /// <summary>
        /// Get operation
        /// </summary>
        /// <param name="body"></param>
        public Get(GetRequestType body)
            : base(body)
        {
        }

        /// <summary>
        /// Get operation
        /// </summary>
        /// <param name="body"></param>
        /// <param name="responsePort"></param>
        public Get(GetRequestType body, PortSet<VEXMotorState, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// VEX Motor Operations Port
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class VEXMotorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, SetMotorPower, HttpGet, HttpPost>
    {
        #region OPS


        #region Default Lookup
        /// <summary>
        /// Implements the Default Lookup operation to allow messages to be
        /// sent to the port.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // Every operation helper in this class follows one pattern: build a body, wrap it in
            // the operation, Post it, and return the operation's response port. The reply arrives
            // asynchronously on that port as either the result type or a Fault.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body );
            // Posting only queues the message; nothing is sent or answered before this method
            // returns.
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Lookup operation to allow messages to be
        /// sent to the port.
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            LookupRequestType body = new LookupRequestType();
            // The out overloads hand back the operation itself, so the caller can inspect the
            // request or the response port, and return a Choice for use in an arbiter.
            operation = new DsspDefaultLookup(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Implements the Default Lookup operation to allow messages to be
        /// sent to the port.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(
            LookupRequestType body )
        {
            // A null body is replaced with a default request, so every operation that is posted
            // carries a body.
            if (body == null)
                body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Lookup operation to allow messages to be
        /// sent to the port.
        /// </summary>
        public virtual Choice DsspDefaultLookup(
            LookupRequestType body ,
            out DsspDefaultLookup operation )
        {
            if (body == null)
                body = new LookupRequestType();
            operation = new DsspDefaultLookup(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        #endregion
        #region Default Drop
        /// <summary>
        /// Implements the Default Delete operation.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // The drop request asks the service to shut down; the reply port receives a
            // DefaultDropResponseType or a Fault.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Delete operation.
        /// </summary>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Implements the Default Delete operation.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(
            DropRequestType body )
        {
            if (body == null)
                body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Delete operation.
        /// </summary>
        public virtual Choice DsspDefaultDrop(
            DropRequestType body ,
            out DsspDefaultDrop operation )
        {
            if (body == null)
                body = new DropRequestType();
            operation = new DsspDefaultDrop(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        #endregion
        #region Default Get
        /// <summary>
        /// Implements the Default Get operation to get the current configuration and state.
        /// </summary>
        public virtual PortSet<VEXMotorState, Fault> Get()
        {
            // The reply on this port is a VEXMotorState, not the generic motor state used by
            // Replace.
            GetRequestType body = new GetRequestType();
            Get op = new Get(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Get operation to get the current configuration and state.
        /// </summary>
        public virtual Choice Get(out Get operation)
        {
            GetRequestType body = new GetRequestType();
            operation = new Get(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Implements the Default Get operation to get the current configuration and state.
        /// </summary>
        public virtual PortSet<VEXMotorState, Fault> Get(
            GetRequestType body )
        {
            if (body == null)
                body = new GetRequestType();
            Get op = new Get(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Get operation to get the current configuration and state.
        /// </summary>
        public virtual Choice Get(
            GetRequestType body ,
            out Get operation )
        {
            if (body == null)
                body = new GetRequestType();
            operation = new Get(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        #endregion
        #region Default Replace
        /// <summary>
        /// Implements the Default Replace operation to change the configuration.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(
            string name ,
            int hardwareIdentifier ,
            double powerScalingFactor ,
            bool reversePolarity,
            Pose pose )
        {
            // Replace takes the generic MotorState, not VEXMotorState, so the port, current power
            // and timestamp cannot be set through it; hardwareIdentifier and powerScalingFactor
            // are passed on as given.
            MotorState body = new MotorState (name , hardwareIdentifier , powerScalingFactor , reversePolarity , pose  );
            Replace op = new Replace(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Replace operation to change the configuration.
        /// </summary>
        public virtual Choice Replace(
            string name ,
            int hardwareIdentifier ,
            double powerScalingFactor ,
            bool reversePolarity,
            Pose pose, 
            out Replace operation )
        {
            MotorState body = new MotorState (name , hardwareIdentifier , powerScalingFactor , reversePolarity , pose  );
            operation = new Replace(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Implements the Default Replace operation to change the configuration.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(
            MotorState body )
        {
            // A null body becomes a default MotorState, so the whole configuration is replaced
            // with default values rather than the call being rejected.
            if (body == null)
                body = new MotorState();
            Replace op = new Replace(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the Default Replace operation to change the configuration.
        /// </summary>
        public virtual Choice Replace(
            MotorState body ,
            out Replace operation )
        {
            if (body == null)
                body = new MotorState();
            operation = new Replace(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        #endregion
        #region Update Motor Power

        /// <summary>
        /// SetMotorPower operation 
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorPower(
            double targetPower)
        {
            // targetPower is forwarded without range checking here; the state describes the power
            // range as -1.0 to 1.0.
            SetMotorPowerRequest body = new SetMotorPowerRequest(targetPower);
            SetMotorPower op = new SetMotorPower(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// SetMotorPower operation 
        /// </summary>
        public virtual Choice SetMotorPower(
            double targetPower, out SetMotorPower operation)
        {
            SetMotorPowerRequest body = new SetMotorPowerRequest(targetPower);
            operation = new SetMotorPower(body);
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// SetMotorPower operation 
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorPower(
            SetMotorPowerRequest body)
        {
            // With a null body, a parameterless SetMotorPowerRequest is posted, so the power is
            // whatever that type defaults to.
            if (body == null)
                body = new SetMotorPowerRequest();
            SetMotorPower op = new SetMotorPower(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// SetMotorPower operation 
        /// </summary>
        public virtual Choice SetMotorPower(
            SetMotorPowerRequest body,
            out SetMotorPower operation)
        {
            if (body == null)
                body = new SetMotorPowerRequest();
            operation = new SetMotorPower(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        #endregion
        #region HttpGet
        /// <summary>
        /// Implements the HttpGet operation.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // Each HTTP operation gives an HttpResponseType or a Fault, like the other operations;
            // it is usually posted by the DSS web front end rather than by client code.
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the HttpGet operation.
        /// </summary>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Implements the HttpGet operation.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(
            HttpGetRequestType body )
        {
            if (body == null)
                body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the HttpGet operation.
        /// </summary>
        public virtual Choice HttpGet(
            HttpGetRequestType body ,
            out HttpGet operation )
        {
            if (body == null)
                body = new HttpGetRequestType();
            operation = new HttpGet(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        #endregion
        #region HttpPost
        /// <summary>
        /// Implements the HttpPost operation.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            // A default HttpPostRequestType carries no form data, so the result depends entirely
            // on how the service handles an empty post.
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the HttpPost operation.
        /// </summary>
        public virtual Choice HttpPost(out HttpPost operation)
        {
            HttpPostRequestType body = new HttpPostRequestType();
            operation = new HttpPost(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        /// <summary>
        /// Implements the HttpPost operation.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost(
            HttpPostRequestType body )
        {
            if (body == null)
                body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body );
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Implements the HttpPost operation.
        /// </summary>
        public virtual Choice HttpPost(
            HttpPostRequestType body ,
            out HttpPost operation )
        {
            if (body == null)
                body = new HttpPostRequestType();
            operation = new HttpPost(body );
            this.Post(operation);
            return operation.ResponsePort;
        }
        #endregion

        #endregion 

    }

}
