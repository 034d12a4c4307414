/*
 * Gives clients typed helpers for sending requests to a motor service through a port set of seven
 * message types: lookup, drop, get, replace, set motor power, HTTP get and HTTP post. Every helper
 * takes the same path. It builds a request body from arguments, a default or the caller's object,
 * wraps it in the matching operation, posts that operation to this port set and returns its
 * response port without waiting. Most operations come in four forms, with or without a body
 * argument and with or without an out parameter that hands back the posted operation. The out
 * forms return the response port as a Choice.
 */
namespace BrideVik.Motor.Proxy
{
    using System;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Robotics.Services.Motor.Proxy;

    /// <summary>
    /// Because the class is a CCR PortSet, each Post call below is resolved at compile time to the
    /// member port whose type matches the operation, and whatever receives on that port gets the
    /// message. XmlType with IncludeInSchema=false keeps this class out of the generated XML
    /// schema. The empty constructor leaves all port setup to the PortSet base.
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class MotorOperations : PortSet<
    Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup,
    Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop,
    Microsoft.Robotics.Services.Motor.Proxy.Get,
    Microsoft.Robotics.Services.Motor.Proxy.Replace,
    Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower,
    Microsoft.Dss.Core.DsspHttp.HttpGet,
    Microsoft.Dss.Core.DsspHttp.HttpPost>
    
    { 
        /// <summary>
        /// Default constructor.
        /// </summary>
        public MotorOperations()
        { }
                    /// <summary>
            /// DsspDefaultLookup (non exclusive)
            /// </summary>
            public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup()
            {
                // With no argument, a fresh LookupRequestType is used, so the lookup goes out with
                // that type's default values. The returned port later carries either a
                // LookupResponse or a SOAP fault, never both.
                LookupRequestType body = new LookupRequestType();
                Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// DsspDefaultLookup (exclusive)
            /// </summary>
            public virtual Choice DsspDefaultLookup(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation)
            {
                // The operation is stored in the out parameter before posting, so the caller holds
                // the same object whose ResponsePort is returned. That PortSet is converted
                // implicitly to a Choice, which can be used to wait for whichever of the response
                // or the fault arrives first.
                LookupRequestType body = new LookupRequestType();
                operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// DsspDefaultLookup (non exclusive)
            /// </summary>
            public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(LookupRequestType body)
            {
                // A null body is never passed on; it is swapped for a new default request, so the
                // posted operation always carries a body. For example, DsspDefaultLookup(null)
                // acts exactly like DsspDefaultLookup().
                if (body == null)
                {
                    body = new LookupRequestType();
                }
                Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// DsspDefaultLookup (exclusive)
            /// </summary>
            public virtual Choice DsspDefaultLookup(LookupRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation)
            {
                // Applies the same null substitution as the form above, then sets the out
                // parameter, so the caller's operation always wraps the body that was actually
                // sent.
                if (body == null)
                {
                    body = new LookupRequestType();
                }
                operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// DsspDefaultDrop (non exclusive)
            /// </summary>
            public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop()
            {
                // The drop helpers mirror the lookup helpers. Here the response port yields a
                // DefaultDropResponseType or a fault.
                DropRequestType body = new DropRequestType();
                Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// DsspDefaultDrop (exclusive)
            /// </summary>
            public virtual Choice DsspDefaultDrop(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation)
            {
                // Returning the operation through the out parameter lets the caller inspect the
                // drop message it posted, while the Choice covers both outcomes.
                DropRequestType body = new DropRequestType();
                operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// DsspDefaultDrop (non exclusive)
            /// </summary>
            public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(DropRequestType body)
            {
                // Passing null here is the same as calling DsspDefaultDrop() with no argument,
                // because a default DropRequestType takes its place.
                if (body == null)
                {
                    body = new DropRequestType();
                }
                Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// DsspDefaultDrop (exclusive)
            /// </summary>
            public virtual Choice DsspDefaultDrop(DropRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation)
            {
                if (body == null)
                {
                    body = new DropRequestType();
                }
                // The operation is created only after the null check, so it never holds a null
                // body.
                operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// Get (non exclusive)
            /// </summary>
            public virtual PortSet<MotorState, W3C.Soap.Fault> Get()
            {
                // Get posts an empty GetRequestType. The returned port carries the motor's
                // MotorState or a fault, so reading state always goes through a receive on this
                // port.
                GetRequestType body = new GetRequestType();
                Microsoft.Robotics.Services.Motor.Proxy.Get op = new Microsoft.Robotics.Services.Motor.Proxy.Get(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// Get (exclusive)
            /// </summary>
            public virtual Choice Get(out Microsoft.Robotics.Services.Motor.Proxy.Get operation)
            {
                // Same request as the parameterless Get, but it also exposes the posted Get
                // operation to the caller.
                GetRequestType body = new GetRequestType();
                operation = new Microsoft.Robotics.Services.Motor.Proxy.Get(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// Get (non exclusive)
            /// </summary>
            public virtual PortSet<MotorState, W3C.Soap.Fault> Get(GetRequestType body)
            {
                // A null body becomes a new GetRequestType, making Get(null) equivalent to Get().
                if (body == null)
                {
                    body = new GetRequestType();
                }
                Microsoft.Robotics.Services.Motor.Proxy.Get op = new Microsoft.Robotics.Services.Motor.Proxy.Get(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// Get (exclusive)
            /// </summary>
            public virtual Choice Get(GetRequestType body, out Microsoft.Robotics.Services.Motor.Proxy.Get operation)
            {
                if (body == null)
                {
                    body = new GetRequestType();
                }
                operation = new Microsoft.Robotics.Services.Motor.Proxy.Get(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// Replace (non exclusive)
            /// </summary>
            public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace(System.String name, System.Int32 hardwareIdentifier, System.Double powerScalingFactor, System.Boolean reversePolarity, Microsoft.Robotics.PhysicalModel.Proxy.Pose pose)
            {
                // The five arguments go straight into a new MotorState in this order, and that
                // whole object becomes the replace body; this helper does no merging with any
                // existing state. For example, Replace("left", 1, 1.0, false, pose) posts
                // MotorState("left", 1, 1.0, false, pose).
                MotorState body = new MotorState(name, hardwareIdentifier, powerScalingFactor, reversePolarity, pose);
                Microsoft.Robotics.Services.Motor.Proxy.Replace op = new Microsoft.Robotics.Services.Motor.Proxy.Replace(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// Replace (exclusive)
            /// </summary>
            public virtual Choice Replace(System.String name, System.Int32 hardwareIdentifier, System.Double powerScalingFactor, System.Boolean reversePolarity, Microsoft.Robotics.PhysicalModel.Proxy.Pose pose, out Microsoft.Robotics.Services.Motor.Proxy.Replace operation)
            {
                // Builds the state the same way as above, and the caller also receives the Replace
                // operation through the out parameter.
                MotorState body = new MotorState(name, hardwareIdentifier, powerScalingFactor, reversePolarity, pose);
                operation = new Microsoft.Robotics.Services.Motor.Proxy.Replace(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// Replace (non exclusive)
            /// </summary>
            public virtual PortSet<DefaultReplaceResponseType, W3C.Soap.Fault> Replace(MotorState body)
            {
                // A null body becomes new MotorState(), so a Replace is still posted with a state
                // object, but its field values come from that constructor rather than from the
                // caller.
                if (body == null)
                {
                    body = new MotorState();
                }
                Microsoft.Robotics.Services.Motor.Proxy.Replace op = new Microsoft.Robotics.Services.Motor.Proxy.Replace(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// Replace (exclusive)
            /// </summary>
            public virtual Choice Replace(MotorState body, out Microsoft.Robotics.Services.Motor.Proxy.Replace operation)
            {
                // The null substitution happens before the out parameter is set, so the caller's
                // operation holds the substituted state.
                if (body == null)
                {
                    body = new MotorState();
                }
                operation = new Microsoft.Robotics.Services.Motor.Proxy.Replace(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// SetMotorPower (non exclusive)
            /// </summary>
            public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> SetMotorPower(System.Double targetPower)
            {
                // targetPower is wrapped unchanged in a SetMotorPowerRequest. This helper does no
                // range check, clamping or scaling, so a value such as 0.5 is posted as 0.5 and
                // 3.0 as 3.0. The response port yields a DefaultUpdateResponseType or a fault.
                SetMotorPowerRequest body = new SetMotorPowerRequest(targetPower);
                Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower op = new Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// SetMotorPower (exclusive)
            /// </summary>
            public virtual Choice SetMotorPower(System.Double targetPower, out Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower operation)
            {
                // Same wrapping of targetPower, and the SetMotorPower operation is also returned
                // to the caller through the out parameter.
                SetMotorPowerRequest body = new SetMotorPowerRequest(targetPower);
                operation = new Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// SetMotorPower (non exclusive)
            /// </summary>
            public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> SetMotorPower(SetMotorPowerRequest body)
            {
                // A null request is replaced by new SetMotorPowerRequest(), whose power value is
                // whatever that constructor sets, not one the caller chose.
                if (body == null)
                {
                    body = new SetMotorPowerRequest();
                }
                Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower op = new Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// SetMotorPower (exclusive)
            /// </summary>
            public virtual Choice SetMotorPower(SetMotorPowerRequest body, out Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower operation)
            {
                // Null substitution comes before the operation is created, so the out parameter
                // never wraps a null request.
                if (body == null)
                {
                    body = new SetMotorPowerRequest();
                }
                operation = new Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// HttpGet (non exclusive)
            /// </summary>
            public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet()
            {
                // The HTTP helpers follow the same pattern using the DSS HTTP request types. Both
                // HttpGet and HttpPost answer with an HttpResponseType or a fault.
                Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
                Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// HttpGet (exclusive)
            /// </summary>
            public virtual Choice HttpGet(out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
            {
                // The out form hands back the HttpGet operation, which wraps a default
                // HttpGetRequestType.
                Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
                operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// HttpGet (non exclusive)
            /// </summary>
            public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body)
            {
                // A null body becomes a default HttpGetRequestType, so HttpGet(null) acts like
                // HttpGet().
                if (body == null)
                {
                    body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
                }
                Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// HttpGet (exclusive)
            /// </summary>
            public virtual Choice HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
            {
                if (body == null)
                {
                    body = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
                }
                operation = new Microsoft.Dss.Core.DsspHttp.HttpGet(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// HttpPost (non exclusive)
            /// </summary>
            public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpPost()
            {
                // With no argument, the HttpPost carries an HttpPostRequestType built by its
                // default constructor.
                Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
                Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// HttpPost (exclusive)
            /// </summary>
            public virtual Choice HttpPost(out Microsoft.Dss.Core.DsspHttp.HttpPost operation)
            {
                // The out parameter returns the posted HttpPost operation along with a Choice over
                // its response and fault.
                Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
                operation = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
                this.Post(operation);
                return operation.ResponsePort;
            }
            /// <summary>
            /// HttpPost (non exclusive)
            /// </summary>
            public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, W3C.Soap.Fault> HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body)
            {
                // A null body becomes a default HttpPostRequestType before posting, so the message
                // always has a body.
                if (body == null)
                {
                    body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
                }
                Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
                this.Post(op);
                return op.ResponsePort;
            }
            /// <summary>
            /// HttpPost (exclusive)
            /// </summary>
            public virtual Choice HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpPost operation)
            {
                // Settles the body first, then assigns and posts the operation, the same order
                // every out form here follows.
                if (body == null)
                {
                    body = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
                }
                operation = new Microsoft.Dss.Core.DsspHttp.HttpPost(body);
                this.Post(operation);
                return operation.ResponsePort;
            }

    }
}
