/*
 * Describes the light sensor service contract and gives two helpers that ask a constructor service
 * to start an instance, plus an operations port that combines the light sensor's own operations
 * with the generic analog sensor operations. Both CreateService overloads return the response port
 * as soon as the request is posted; success or failure arrives on it later.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.ServiceModel.Dssp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using System.ComponentModel;
using System.Xml.Serialization;
using dssp = Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.LightSensor.Proxy
{
    [DisplayName("FENROTEC Light Sensor")]
    [Description("Provides access to the FENROTEC Light Sensor.")]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Contract
    {
        /// <summary>
        /// The Dss Service URI
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html";
        /// <summary>
        /// Create LightSensor Service
        /// </summary>
        /// <param name="constructorServicePort">The Constructor Service Port</param>
        /// <param name="service">The Service URI</param>
        /// <param name="partners">The Service Partners</param>
        /// <returns>An error or a success - CreateResponse</returns>
        public static DsspResponsePort<CreateResponse> CreateService(
            ConstructorPort constructorServicePort,
            string service,
            params PartnerType[] partners)
        {
            // The response port is created first so it can travel inside the Create message and
            // also be handed back to the caller.
            dssp.DsspResponsePort<dssp.CreateResponse> response = new dssp.DsspResponsePort<dssp.CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);

            // A params call with no partners yields an empty array, which becomes an empty list;
            // only an explicit null skips this and leaves PartnerList unassigned here.
            if (partners != null)
                serviceInfo.PartnerList = new System.Collections.Generic.List<dssp.PartnerType>(partners);

            Create create = new Create(serviceInfo, response);
            // Posting is asynchronous; the caller must receive on the returned port to learn the
            // outcome.
            constructorServicePort.Post(create);
            return response;
       }

        /// <summary>
        /// Create LightSensor Service
        /// </summary>
        /// <param name="constructorServicePort">The Constructor Service Port</param>
        /// <param name="partners">The Service Partners</param>
        /// <returns>An error or a success - CreateResponse</returns>
        public static DsspResponsePort<CreateResponse> CreateService(
            ConstructorPort constructorServicePort,
            params PartnerType[] partners)
        {
            dssp.DsspResponsePort<dssp.CreateResponse> response = new dssp.DsspResponsePort<dssp.CreateResponse>();
            // Same steps as the other overload but with no service URI in the ServiceInfoType.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null);

            if (partners != null)
                serviceInfo.PartnerList = new System.Collections.Generic.List<dssp.PartnerType>(partners);

            Create create = new Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
       }
    }

    /// <summary>
    /// analogsensor combined ports 
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        /// <summary>
        /// Two operation ports exposed together; both are built and registered in the constructor.
        /// </summary>
        public BrideVik.LightSensor.Proxy.FENROTECLightSensorOperations FENROTECLightSensorOperations;
        public Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorOperations AnalogSensorOperations;


        /// <summary>
        /// public constructor, initializes all ports
        /// </summary>
        public CombinedOperationsPort()
        {
            // Both ports must exist before Initialize, because each metadata entry holds a
            // reference to its port.
            FENROTECLightSensorOperations = new FENROTECLightSensorOperations();
            AnalogSensorOperations = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorOperations();
            // Each entry pairs a port with its contract identifier, a name and a path suffix: the
            // light sensor operations get an empty suffix and the analog sensor operations are
            // reached under /analogsensor.
            Initialize(
				new DssOperationsPortMetadata(FENROTECLightSensorOperations, "http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html", "FENROTECLightSensorOperations", ""),
				new DssOperationsPortMetadata(AnalogSensorOperations, "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html", "AnalogSensorOperations", "/analogsensor")
            );
        }
    }
}
