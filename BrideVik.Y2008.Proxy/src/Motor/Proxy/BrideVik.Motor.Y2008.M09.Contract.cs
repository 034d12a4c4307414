/*
 * Identifies the motor service contract and creates instances of it by posting Create requests to
 * a DSS constructor port. The caller gets back a response port at once, and the CreateResponse or
 * Fault arrives there later. CombinedOperationsPort puts two operations ports in one service. One
 * is the port for this service's own operations. The other is the generic robotics motor port, so
 * a single service can answer both contracts.
 */
namespace BrideVik.Motor.Proxy
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using W3C.Soap;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Ccr.Core;
    using submgr = Microsoft.Dss.Services.SubscriptionManager;
    
    
    [Description("Provides access to the FENROTEC motor.")]
    [XmlTypeAttribute(IncludeInSchema=false)]
    [DisplayName("FENROTEC Generic Motor")]
    public class Contract
    {
        
        /// <summary>
        /// CreateService passes this identifier into ServiceInfoType, and CombinedOperationsPort
        /// registers the same string for MotorOperations, so the two must stay equal.
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.motor.html";
        
        /// <summary>
        /// Builds the service info from the contract identifier and the given service name, copies
        /// any partners into a new list, posts the Create, and returns the port without waiting for
        /// the reply.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType info = new ServiceInfoType(Contract.Identifier, service);
            // A params array is empty, not null, when no partners are given. Null only occurs when
            // passed explicitly, and then PartnerList is left unset instead of throwing.
            if ((partners != null))
            {
                info.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(info, responsePort);
            constructorServicePort.Post(createRequest);
            return responsePort;
        }
        
        /// <summary>
        /// Does the same as the overload above, but passes null as the service name.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType info = new ServiceInfoType(Contract.Identifier, null);
            if ((partners != null))
            {
                info.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(info, responsePort);
            constructorServicePort.Post(createRequest);
            return responsePort;
        }
    }

    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        public MotorOperations MotorOperations;
        public Microsoft.Robotics.Services.Motor.Proxy.MotorOperations RoboticsCommonMotorOperations;

        public CombinedOperationsPort()
        {
            MotorOperations = new MotorOperations();
            RoboticsCommonMotorOperations = new global::Microsoft.Robotics.Services.Motor.Proxy.MotorOperations();

            // The metadata binds each port to a contract namespace and a name. The generic motor
            // port is registered with the "/motor" suffix, while this service's own port uses an
            // empty suffix.
            Initialize(new DssOperationsPortMetadata[] { 
                        new DssOperationsPortMetadata(MotorOperations, "http://schemas.ixrelix.com/2008/09/bridevik.motor.html", "MotorOperations", ""),
                        new DssOperationsPortMetadata(RoboticsCommonMotorOperations, "http://schemas.microsoft.com/robotics/2006/05/motor.html", "RoboticsCommonMotorOperations", "/motor")});
        }
    }

}
