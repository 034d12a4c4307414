/*
 * Defines how to start this drive service and how to reach it. The Contract class holds the
 * service's contract identifier. Its two CreateService overloads post a Create request to a
 * constructor port and hand back the port on which the result will arrive. CombinedOperationsPort
 * bundles two operation ports into one combined port: one for this contract and one for the common
 * robotics drive contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Serializer;
using W3C.Soap;
using W3C.Xml.Schema;
using Microsoft.Dss.ServiceModel.Dssp;
// dssp common
using Microsoft.Dss.Services.Constructor;



namespace DormeNia.AlleTo.Proxy {
    /// <summary>
    /// AlleTo Contract. Generated from a Visual Studio DSS Template.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
	[DisplayName("VEX 6 Wheel Drive")]
	[Description("Provides access to the VEX 6 Wheel Drive.")]
    public class Contract {
		
        /// <summary>
        /// Unique DSS Contract Identifier for AlleTo
        /// </summary>
        public const System.String Identifier = "http://schemas.ixrelix.com/2011/11/vex/roverdrive.html";
		
        /// <summary>
        /// Create AlleTo Service using Constructor
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(
                ConstructorPort constructorServicePort,
                string service,
                params PartnerType[] partners) {
            // The caller gets the outcome of the request on this port. Post only queues the Create
            // message, so the method returns before the service exists.
            DsspResponsePort<CreateResponse> errorPort =  new DsspResponsePort<CreateResponse>();

            ServiceInfoType info = new ServiceInfoType(Identifier, service);
            // The params array is null only when a caller passes null explicitly. In that case
            // PartnerList keeps the default set by ServiceInfoType instead of getting a copy of
            // the array.
            if (partners != null)
                info.PartnerList = new List<PartnerType>(partners);

            constructorServicePort.Post(new Create(info, errorPort));
            return errorPort;
        }
		
        /// <summary>
        /// Create AlleTo Service using Constructor
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(
                ConstructorPort constructorServicePort,
                params PartnerType[] partners) {
            DsspResponsePort<CreateResponse> errorPort =  new DsspResponsePort<CreateResponse>();

            // This works the same as the overload above, except that null is passed where that
            // overload passes a service name.
            ServiceInfoType info = new ServiceInfoType(Identifier, null);
            if (partners != null)
                info.PartnerList = new List<PartnerType>(partners);

            constructorServicePort.Post(new Create(info, errorPort));
            return errorPort;
        }
    } // end class Contract
    
    /// <summary>
    /// AlleTo CombinedOperations Port
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort {
        /// <summary>
        /// DriveOperations Port
        /// </summary>
        public DriveOperations DriveOperations;
        /// <summary>
        /// RoboticsCommonDriveOperations Port
        /// </summary>
        public Microsoft.Robotics.Services.Drive.Proxy.DriveOperations RoboticsCommonDriveOperations;
        /// <summary>
        /// CombinedOperations Constructor
        /// </summary>
        public CombinedOperationsPort()
            : base() {
            // Both ports must be created before the metadata array below refers to them; otherwise
            // that array would hold null references.
            DriveOperations = new DriveOperations();
            RoboticsCommonDriveOperations = new Microsoft.Robotics.Services.Drive.Proxy.DriveOperations();
            // The first port is registered under this service's own contract identifier. The
            // second is registered under the common drive contract with the "/generic" suffix, so
            // the service can be reached through either contract.
            DssOperationsPortMetadata[] operationsPorts = {
                new DssOperationsPortMetadata(DriveOperations,
                    Contract.Identifier, "DriveOperations", ""),
                new DssOperationsPortMetadata(RoboticsCommonDriveOperations,
                    "http://schemas.microsoft.com/robotics/2006/05/drive.html", "RoboticsCommonDriveOperations", "/generic")};
            Initialize(operationsPorts);
        }
    } // end combined Operations Port
    
} // end DormeNia.AlleTo.Proxy
