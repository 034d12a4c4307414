/*
 * Builds the client-side entry points for the bumper switch service: a contract identifier,
 * helpers that ask a constructor service to start an instance, and a combined operations port.
 * Each CreateService overload wraps the identifier, an optional service name and any partners in a
 * ServiceInfoType. It posts that as a Create message and hands back the response port on which the
 * outcome arrives. CombinedOperationsPort joins two operation ports under one port, each
 * registered with its own contract URI, name and path.
 */
#pragma warning disable 1591

namespace BrideVik.BumperSwitch.Proxy
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.Services.Constructor;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    using Microsoft;


    [Description("Provides access to the VEX Bumper.")]
    [DisplayName("VEX Bumper")]
    [XmlType(IncludeInSchema = false)]
    public class Contract
    {
        /// <summary>
        /// Contract URI for this service; the same string is registered for AldeRiaOperations in
        /// CombinedOperationsPort.
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.bumperswitch.html";

        /// <summary>
        /// Create an instance of the bumper switch service
        /// </summary>
        /// <param name="constructorServicePort">the constructor service port
        /// used to create the service</param>
        public static DsspResponsePort<CreateResponse> CreateService(
            ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // The port is created before posting and returned to the caller, so the CreateResponse
            // or fault arrives asynchronously and must be received from it.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            // An explicit null array leaves PartnerList unset, while calling with no partners
            // passes an empty array and yields an empty list.
            if(partners != null)
            {
                // The list is built from the array's elements, so later changes to the caller's
                // array do not alter PartnerList.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }

        /// <summary>
        /// Create an instance of the bumper switch service
        /// </summary>
        /// <param name="constructorServicePort">the constructor service port
        /// used to create the service</param>
        public static DsspResponsePort<CreateResponse> CreateService(
            ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // Same steps as the overload above, with null given as the service name.
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            if(partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }
    }

    /// <summary>
    /// VEX Bumper Operations Port
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        public AldeRiaOperations AldeRiaOperations;

        public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations ContactSensorArrayOperations;

        public CombinedOperationsPort()
        {
            AldeRiaOperations = new AldeRiaOperations();
            ContactSensorArrayOperations = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations();
            // Each entry pairs a port instance with its contract URI, a name and a path: the
            // contact sensor port is mounted at "/contactsensor", while AldeRiaOperations uses an
            // empty path.
            Microsoft.Dss.Core.DssOperationsPortMetadata[] combinedPorts = new Microsoft.Dss.Core.DssOperationsPortMetadata[2];
            combinedPorts[0] = new Microsoft.Dss.Core.DssOperationsPortMetadata(AldeRiaOperations, "http://schemas.ixrelix.com/2011/09/bridevik.bumperswitch.html", "AldeRiaOperations", "");
            combinedPorts[1] = new Microsoft.Dss.Core.DssOperationsPortMetadata(ContactSensorArrayOperations, "http://schemas.microsoft.com/2006/06/contactsensor.html", "ContactSensorArrayOperations", "/contactsensor");

            // Runs after both ports are constructed, because the metadata entries refer to those
            // instances.
            Initialize(combinedPorts);
        }
    }
}
#pragma warning restore 1591
