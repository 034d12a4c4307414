/*
 * Builds and posts requests that ask a DSS constructor service to start an instance of the
 * accelerometer contract, optionally with partners. Both overloads take the same steps and differ
 * only in whether a service name is given. Each returns the response port at once, so the caller
 * must receive from it to learn whether creation succeeded.
 */
namespace BrideVik.Accelerometer.Proxy
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Services.Constructor;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using W3C.Soap;
    using submgr = Microsoft.Dss.Services.SubscriptionManager;
    using bumpArray = Microsoft.Robotics.Services.ContactSensor.Proxy;
    using analogArray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
    using pxKeyBoard = Microsoft.Robotics.Common.Proxy;

    /// <summary>
    /// VEX Accelerometer Contract class
    /// </summary>
    [Description("Provides access to the VEX Accelerometer.")]
    [DisplayName("VEX Accelerometer")]
    [XmlType(IncludeInSchema=false)]
    public class Contract
    {
        /// <summary>
        /// DSS Contract Identifier for ZalsaTor
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.accelerometer.html";
        /// <summary>
        /// Service construction
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            // A caller can pass null explicitly for the params array; the partner list is then
            // left as ServiceInfoType created it.
            if (partners != null)
            {
                // Copying into a new list means later changes to the caller's array do not alter
                // the request.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, response);
            // Posting only queues the Create message; the reply, a CreateResponse or a Fault,
            // arrives later on response.
            constructorServicePort.Post(create);
            return response;
        }

        /// <summary>
        /// Creates the service using the supplied contract
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // This is the same sequence as the overload above, except that no service name is
            // supplied.
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }

    }
}
