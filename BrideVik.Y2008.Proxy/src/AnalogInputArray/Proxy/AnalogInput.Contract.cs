/*
 * Defines the DSS contract identity for the analog input array proxy and the combined port that
 * clients use to reach it. Contract.CreateService builds a ServiceInfoType from the contract
 * identifier and any partners. It then posts a constructor Create message and returns the port on
 * which the constructor replies. CombinedOperationsPort bundles this service's own operations with
 * the generic analog sensor array operations, so a single service can be addressed under both
 * contracts.
 */
#pragma warning disable 1591

namespace BrideVik.AnalogInputArray.Proxy
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml.Serialization;
	
	using Microsoft.Ccr.Core;
	using Microsoft.Dss.Core;
	using Microsoft.Dss.Core.Attributes;
	using Microsoft.Dss.Core.DsspHttp;
	using Microsoft.Dss.ServiceModel.Dssp;
	using Microsoft.Dss.Services.Constructor;
	using W3C.Soap;
	using RM = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

	[DisplayName("VEX Generic Analog Input Sensor")]
	[Description("Provides access to the VEX Analog Input Sensor.")]
	[XmlType(IncludeInSchema=false)]
	public class Contract
	{
        /// <summary>
        /// The DSS Contract Identifier for BrideVik.AnalogInputArray
        /// </summary>
        public const String Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.analoginputarray.html";

        #region Service Creation
        /// <summary>
		/// Create a new concrete service instance by contacting the constructor with any prescribed partners
		/// </summary>
        /// <param name="constructorServicePort"></param>
        /// <param name="service">service state</param>
		/// <param name="partners">service partners</param>
        /// <returns></returns>
		public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // The port is returned straight after Post, and the constructor's reply arrives on it
            // later, so callers must wait on it for the CreateResponse or a fault.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();

            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);

            // Because of params, a call that lists no partners still passes an empty array and
            // gets an empty PartnerList; only an explicit null skips the assignment.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);

            constructorServicePort.Post(create);

            return response;
        }
        
        /// <summary>
		/// Create a new concrete service instance by contacting the constructor with any prescribed partners
		/// </summary>
        /// <param name="constructorServicePort"></param>
		/// <param name="partners">service partners</param>
        /// <returns></returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            // Passes null as the service value, so the created instance gets only the contract
            // identifier and partners.
            return CreateService(constructorServicePort, null, partners);
        }

        #endregion
    }

    /// <summary>
    /// Analog Input Array Operations Port
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        public AnalogInputOperations AnalogInputOperations;
        public RM.AnalogSensorOperations AnalogSensorOperations;
        public CombinedOperationsPort()
            : base()
        {
            this.AnalogInputOperations = new AnalogInputOperations();
            this.AnalogSensorOperations = new RM.AnalogSensorOperations();
			
            // There is one metadata entry per contract that this port answers.
            DssOperationsPortMetadata[] portMetadata = new DssOperationsPortMetadata[2];

			portMetadata[0] = new DssOperationsPortMetadata(
                this.AnalogInputOperations,
                Contract.Identifier,
                "AnalogInputOperations",
                "");
            
            // The generic analog sensor operations are exposed under the "/analogarray" sub-path,
            // while the native operations use the empty path.
            portMetadata[1] = new DssOperationsPortMetadata(
                this.AnalogSensorOperations, 
                RM.Contract.Identifier,
                "AnalogSensorOperations", 
                "/analogarray");

            // Both operation ports are created above because the metadata passed here refers to
            // those exact instances.
            this.Initialize(portMetadata);
        }
    }
}
#pragma warning restore 1591
