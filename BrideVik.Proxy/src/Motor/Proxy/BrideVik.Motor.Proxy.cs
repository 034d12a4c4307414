/*
 * Publishes the motor service's contract identifier, together with helpers that ask a DSS
 * constructor service to create an instance of that contract. A combined operations port registers
 * the service's own operations alongside the generic motor operations, so one service answers
 * under both contracts. CreateService only posts the request, and the caller waits on the returned
 * port for the CreateResponse or a fault.
 */
namespace BrideVik.Motor.Proxy
{
    
    
    /// <summary>
    ///Provides access to the FENROTEC motor.
    ///</summary>
    [System.ComponentModel.DisplayName("FENROTEC Motor")]
    [System.ComponentModel.Description("Provides access to the FENROTEC motor.")]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Contract
    {
        
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.motor.html";
        
        /// <summary>
        /// Builds service info from the contract identifier and the requested service name, copies
        /// any partners into a new list, posts a Create request to the constructor port and returns
        /// the response port at once, before creation finishes.
        /// </summary>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> resultPort = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Contract.Identifier, service);
            // Because partners is a params array, a call that lists no partners passes an empty
            // array and gets an empty partner list; PartnerList stays unset only when null is
            // passed explicitly.
            if ((partners != null))
            {
                serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, resultPort);
            constructorServicePort.Post(createRequest);
            return resultPort;
        }
        
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> resultPort = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            // Works like the overload above, except that the service info is built with a null
            // service name.
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Contract.Identifier, null);
            if ((partners != null))
            {
                serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, resultPort);
            constructorServicePort.Post(createRequest);
            return resultPort;
        }
    }
    
    /// <summary>
    /// Bundles the service-specific operations port with the generic motor operations port so that
    /// both are handled together as one combined port.
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        
        public BrideVik.Motor.Proxy.VEXMotorOperations FENROTECMotorOperations;
        
        public Microsoft.Robotics.Services.Motor.Proxy.MotorOperations MotorOperations;

        public CombinedOperationsPort()
        {
            this.FENROTECMotorOperations = new BrideVik.Motor.Proxy.VEXMotorOperations();
            this.MotorOperations = new Microsoft.Robotics.Services.Motor.Proxy.MotorOperations();
            // Each entry ties a port to its contract identifier, a name and a path suffix. The
            // service-specific operations sit at the root path with an empty suffix, and the
            // generic motor operations sit under /motor.
            this.Initialize(new Microsoft.Dss.Core.DssOperationsPortMetadata[] {
                        new Microsoft.Dss.Core.DssOperationsPortMetadata(this.FENROTECMotorOperations, "http://schemas.ixrelix.com/2011/09/bridevik.motor.html", "FENROTECMotorOperations", ""),
                        new Microsoft.Dss.Core.DssOperationsPortMetadata(this.MotorOperations, "http://schemas.microsoft.com/robotics/2006/05/motor.html", "MotorOperations", "/motor")});
        }
    }
}
