/*
 * Lets a client talk to a VEX servo service by posting messages. VEXServoOperations is the port
 * set that accepts lookup, drop, get, replace, set-angle and HTTP get and post messages. Each
 * helper builds a request body, substituting a fresh default one when handed null, wraps it in the
 * matching operation, posts it to this port and returns that operation's response port. Some
 * helpers also pass the posted operation back through an out parameter. Contract carries the
 * service identifier and asks a constructor service to create the servo service, and
 * CombinedOperationsPort registers one VEXServoOperations instance under that identifier.
 */
namespace BrideVik.Servo.Proxy
{
    using W3C.Soap;
    using System.Collections.Generic;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.ServiceModel.Dssp;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    /// <summary>
    /// VEX Servo Operations Port
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class VEXServoOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, SetServoAngle, HttpGet, HttpPost>
    {
        
        public VEXServoOperations()
        {
        }
        
        /// <summary>
        /// Posts a lookup with a default body and returns at once; the LookupResponse or a Fault
        /// arrives later on the returned port.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Returns the response port as a Choice so a caller can wait for whichever of the result
        /// or the Fault arrives, while the out parameter keeps the posted message available, for
        /// example to inspect its body.
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            LookupRequestType body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// A null body is replaced by a new default one before posting, so passing null behaves the
        /// same as calling the no-argument overload.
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
        
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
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
        /// Posts a drop request, which asks the service to shut down; the reply is a
        /// DefaultDropResponseType or a Fault.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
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
        
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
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
        /// Asks for the servo's current state; a VEXServoState or a Fault comes back on the
        /// returned port.
        /// </summary>
        public virtual PortSet<VEXServoState, Fault> Get()
        {
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Get(out Get operation)
        {
            GetRequestType body = new GetRequestType();
            operation = new Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// With a null body this is the same as Get(): a default GetRequestType is created and
        /// posted.
        /// </summary>
        public virtual PortSet<VEXServoState, Fault> Get(GetRequestType body)
        {
            if ((body == null))
            {
                body = new GetRequestType();
            }
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Get(GetRequestType body, out Get operation)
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
        /// With no argument the replacement state is a freshly constructed VEXServoState, so
        /// whatever defaults that constructor sets become the requested new state.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            VEXServoState body = new VEXServoState();
            Replace op = new Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Replace(out Replace operation)
        {
            VEXServoState body = new VEXServoState();
            operation = new Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Replaces the service state with the given body; null falls back to a default
        /// VEXServoState as in the no-argument overload.
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(VEXServoState body)
        {
            if ((body == null))
            {
                body = new VEXServoState();
            }
            Replace op = new Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Replace(VEXServoState body, out Replace operation)
        {
            if ((body == null))
            {
                body = new VEXServoState();
            }
            operation = new Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts a SetServoAngleRequest built by its default constructor, so the angle sent is
        /// whatever that constructor leaves; the reply type is DefaultUpdateResponseType or a
        /// Fault.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetServoAngle()
        {
            SetServoAngleRequest body = new SetServoAngleRequest();
            SetServoAngle op = new SetServoAngle(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetServoAngle(out SetServoAngle operation)
        {
            SetServoAngleRequest body = new SetServoAngleRequest();
            operation = new SetServoAngle(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// To request a specific angle, fill a SetServoAngleRequest and pass it here; null sends
        /// the default request instead.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetServoAngle(SetServoAngleRequest body)
        {
            if ((body == null))
            {
                body = new SetServoAngleRequest();
            }
            SetServoAngle op = new SetServoAngle(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice SetServoAngle(SetServoAngleRequest body, out SetServoAngle operation)
        {
            if ((body == null))
            {
                body = new SetServoAngleRequest();
            }
            operation = new SetServoAngle(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts an HTTP GET message with an empty request body; the answer is an HttpResponseType
        /// or a Fault.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpGet(out HttpGet operation)
        {
            HttpGetRequestType body = new HttpGetRequestType();
            operation = new HttpGet(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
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
        
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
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
        /// Posts an HTTP POST message with an empty request body; the answer is an HttpResponseType
        /// or a Fault.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpPost(out HttpPost operation)
        {
            HttpPostRequestType body = new HttpPostRequestType();
            operation = new HttpPost(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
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
        
        public virtual Choice HttpPost(HttpPostRequestType body, out HttpPost operation)
        {
            if ((body == null))
            {
                body = new HttpPostRequestType();
            }
            operation = new HttpPost(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
    }
    
    /// <summary>
    /// Holds the contract identifier and helpers that ask a constructor service to start a servo
    /// service bound to it.
    /// </summary>
    [DisplayName("VEX Servo")]
    [Description("Provides access to the VEX Servo.")]
    [XmlType(IncludeInSchema=false)]
    public class Contract
    {
        
        /// <summary>
        /// This is the default contract identifier
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.servo.html";
        
        /// <summary>
        /// Builds the service description from the contract identifier and the given service name,
        /// posts a Create message to the constructor port, and returns the response port at once,
        /// before the service exists. Calling it with no partners gives an empty array, not null,
        /// so PartnerList becomes an empty list; only an explicit null leaves PartnerList unset.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            if ((partners != null))
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }
        
        /// <summary>
        /// Same as the named overload but passes null as the service name, leaving the choice of
        /// name to the constructor service.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            if ((partners != null))
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }
    }
    
    /// <summary>
    /// Combined port that exposes the servo operations under the contract identifier.
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        
        /// <summary>
        /// Field initializers run before the constructor body, so this instance already exists when
        /// the metadata below refers to it.
        /// </summary>
        public VEXServoOperations VEXServoOperations = new VEXServoOperations();
        
        public CombinedOperationsPort()
        {
            DssOperationsPortMetadata[] metadataList = new DssOperationsPortMetadata[1];
            // The contract string here repeats Contract.Identifier as a literal, so changing one
            // without the other registers the operations under a different contract.
            metadataList[0] = new DssOperationsPortMetadata(this.VEXServoOperations, "http://schemas.ixrelix.com/2011/09/bridevik.servo.html", "VEXServoOperations", "");
            // Must run after the metadata array is filled, since it receives the one entry that
            // binds VEXServoOperations to this combined port.
            this.Initialize(metadataList);
        }
    }
}
