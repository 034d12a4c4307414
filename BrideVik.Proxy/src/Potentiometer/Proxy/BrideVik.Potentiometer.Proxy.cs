/*
 * Lets a client ask a DSS constructor service to start a potentiometer service instance. It also
 * provides a combined port that pairs the potentiometer's own operations with the generic analog
 * sensor operations. CreateService posts a Create message and returns the response port at once,
 * so the caller must wait on that port for the outcome. The combined port's constructor registers
 * both operation ports with the base class, each with its contract identifier, name and path
 * suffix.
 */
using Microsoft.Dss.ServiceModel.Dssp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using xml = System.Xml;

using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

namespace BrideVik.Potentiometer.Proxy
{
    /// <summary>
    /// BrideVik.Potentiometer Proxy
    /// </summary>
    [DisplayName("VEX Potentiometer")]
    [Description("Provides access to the VEX Potentiometer.")]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Contract
    {
        /// <summary>
        /// DSS Service Identifier
        ///</summary>
        public const String Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.potentiometer.html";
        

        #region Creation Method
        /// <summary>
        /// Create Service
        /// </summary>
        /// <remarks>
        /// Used by clients to create a new service instance
        /// </remarks>
        public static DsspResponsePort<CreateResponse> CreateService(
            Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort,
            string service,
            params PartnerType[] partners)
        {
            // This port goes back to the caller, who later receives either a CreateResponse or a
            // Fault on it once the Create message has been handled.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // Binds the new instance to this contract's Identifier; service may be null, as the
            // overload below passes.
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            // Only an explicit null array skips this; a call with no partner arguments still gets
            // an empty array and so an empty list.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            Microsoft.Dss.Services.Constructor.Create create
                = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);

            // Posting is asynchronous, so the method returns before the service has been created.
            constructorServicePort.Post(create);

            return response;
        }

        /// <summary>
        /// Create Service (uses any available Constructor Port)
        /// </summary>
        /// <remarks>
        /// Used by clients to create a new service instance
        /// </remarks>
        public static DsspResponsePort<CreateResponse> CreateService(
            Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort,
            params PartnerType[] partners)
        {
            // Behaves exactly like the overload above with service set to null.
            return CreateService(constructorServicePort, (string)null, partners);
        }
        #endregion
    }

    #region Combined Proxy operations port
    /// <summary>
    /// BrideVik.Potentiometer Combined Operations Port
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        /// <summary>
        /// BrideVik.Potentiometer Operations Port
        /// </summary>
        public PotentiometerOperations PotentiometerOperations = new PotentiometerOperations();
        /// <summary>
        /// AnalogSensor Operations Port
        /// </summary>
        public Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorOperations AnalogSensorOperations = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorOperations();
        
        /// <summary>
        /// CombinedOperationsPort
        /// </summary>
        public CombinedOperationsPort()
        {
            // The potentiometer port is registered with an empty path suffix, while the analog
            // sensor port sits under /analogsensor with its own contract identifier.
            Microsoft.Dss.Core.DssOperationsPortMetadata[] portMetadata = new Microsoft.Dss.Core.DssOperationsPortMetadata[] {
                    new Microsoft.Dss.Core.DssOperationsPortMetadata(this.PotentiometerOperations, "http://schemas.ixrelix.com/2011/09/bridevik.potentiometer.html", "PotentiometerOperations", ""),
                    new Microsoft.Dss.Core.DssOperationsPortMetadata(AnalogSensorOperations, "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html", "AnalogSensorOperations", "/analogsensor")};

		    // Both port fields already exist here, because field initializers run before the
		    // constructor body.
		    base.Initialize(portMetadata);
	    }
    }
    #endregion   
}
