using System.ComponentModel;
using System.Collections.Generic;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

namespace BrideVik.ContactSensor.Proxy
{
    /// <summary>
    /// VEX Contact Sensor Service Contract Class
    /// </summary>
    [DisplayName("VEX Contact Sensors")]
    [Description("Provides access to the VEX sensors when used as a bumper or contact sensors.")]
    [System.Xml.Serialization.XmlType(IncludeInSchema = false)]
    public class Contract
    {
        /// <summary>
        /// The Dss Service URI
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html";
        
        /// <summary>
        /// Factory method for creating new service instances
        /// </summary>
        /// <returns>A port for posting the response to.</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // The caller receives this port before the constructor service has acted; the create
            // result or a fault arrives on it later.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);
            // A null partner array leaves the partner list unset rather than empty; an empty array
            // still yields an empty list.
            if(partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            constructorServicePort.Post(new Create(serviceInfo, response));
            return response;
        }

        /// <summary>
        /// Factory method for creating new service instances
        /// </summary>
        /// <returns>A port for posting the response to.</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // A null service name lets the constructor choose the instance path.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, (string)null);
            if(partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            constructorServicePort.Post(new Create(serviceInfo, response));
            return response;
        }
    }
}
