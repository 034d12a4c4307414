using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.ContactSensor.Proxy
{
    /// <summary>
    /// VEX Generic Contact Sensors Contract
    /// </summary>
    [DisplayName("VEX Generic Contact Sensors")]
    [Description("Provides access to the VEX touch or sonar sensors when used as a bumper or contact sensors.")]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Contract
    {
        /// <summary>
        /// The DSS Contract Identifier for the VEX Generic Contact Sensors
        /// </summary>
        public const String Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html";
        
        /// <summary>
        /// Creates a DssServiceIdentifier element
        /// </summary>
        /// <param name="constructorServicePort">The ConstructorPort to which the Create message should be posted</param>
        /// <param name="service">The alias of the service to be created</param>
        /// <param name="partners">A list of partnered services that are to be created</param>
        /// <returns>A port which can be used to yield control when creation is complete</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
	    {
            // create response port for create invocation
            DsspResponsePort<CreateResponse> createResponsePort = new DsspResponsePort<CreateResponse>();
            // create ServiceInfo for create invocation
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            // A null partner array leaves PartnerList as ServiceInfoType sets it, while an empty
            // array gives an empty list.
            if (partners != null)
            {
                // The partners are copied into a new list, so later changes to the caller's array
                // do not reach the request.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, createResponsePort);
            // post request
            constructorServicePort.Post(create);
            // The Create is posted before the port is returned, so the caller has to wait on this
            // port for a CreateResponse or a Fault.
            return createResponsePort;
        }

        /// <summary>
        /// Creates a anonymous DssServiceIdentifier element
        /// </summary>
        /// <returns>A port which can be used to yield control when creation is complete</returns>
		/// <param name="constructorServicePort">The ConstructorPort to which the Create message should be posted</param>
        /// <param name="partners">A list of partnered services that are to be created</param>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            // Passing null as the alias means the service is created without one.
            return CreateService(constructorServicePort, null, partners);
        }
    }
}
