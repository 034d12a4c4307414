using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.ServiceModel.Dssp;

using AnalogSensorArray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.LightSensorArray.Proxy
{
    /// <summary>
    /// Contract used to create a light sensor array service.
    /// </summary>
    [DisplayName("VEX Generic Light Sensor")]
    [Description("Provides access to the VEX light sensor.")]
    [XmlType(IncludeInSchema=false)]
    public class Contract
    {
        /// <summary>
        /// The DSS service contract
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.lightsensorarray.html";

        /// <summary>
        /// Creates an instance of the service using the specified port name and partners.
        /// </summary>
        /// <param name="constructorServicePort"></param>
        /// <param name="service"></param>
        /// <param name="partners"></param>
        /// <returns></returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // The instance is always tied to this contract's Identifier, so the created service is
            // the light sensor service whatever name is given.
            ServiceInfoType serviceInformation = new ServiceInfoType(Contract.Identifier, service);
            // Passing no partners gives an empty array, not null, so PartnerList is then set to an
            // empty list; only an explicit null array leaves it unset.
            if (partners != null)
                serviceInformation.PartnerList = new List<PartnerType>(partners);
            // The reply arrives later on the returned port; this call only queues the Create
            // request and does not wait for the service to start.
            constructorServicePort.Post(new Create(serviceInformation, response));
            return response;
        }

        /// <summary>
        /// Creates an instance of the service using the default port name and the specified partners.
        /// </summary>
        /// <param name="constructorServicePort"></param>
        /// <param name="partners"></param>
        /// <returns></returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // A null service name lets the constructor choose the default port name for this
            // contract.
            ServiceInfoType serviceInformation = new ServiceInfoType(Contract.Identifier, null);
            if (partners != null)
                serviceInformation.PartnerList = new List<PartnerType>(partners);
            constructorServicePort.Post(new Create(serviceInformation, response));
            return response;
        }
    }
}
