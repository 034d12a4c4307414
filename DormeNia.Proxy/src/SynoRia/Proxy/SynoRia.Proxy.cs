/*
 * Lets callers start the battery control service and reach its operations through one combined
 * port. Each CreateService overload builds a ServiceInfoType from the contract identifier and
 * attaches any partners. It then posts a Create message to the supplied constructor port and
 * returns the response port right away. The caller must receive on that port to learn whether
 * creation succeeded. CombinedOperationsPort registers the service's own operations port together
 * with the battery operations port.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;

namespace DormeNia.SynoRia.Proxy
{
    
    
    /// <summary>
    /// DormeNia Battery Control Contract Class
    /// </summary>
    [Description("Provides access to the Battery.")]
    [DisplayName("Kestrel Battery Control")]
    [XmlType(IncludeInSchema=false)]
    public class Contract
    {
        
        /// <summary>
        /// DSS Contract Identifier for DormeNia Battery Control
        /// </summary>
        public const String Identifier = "http://schemas.ixrelix.com/2011/11/dormenia.battery.html";

        /// <summary>
        /// Create DormeNia Battery Control Service Port
        /// </summary>
        /// <returns>A DsspResponsePort for CreateResponse</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, String service, params PartnerType[] partners)
        {
            // The response port is created before posting so the reply has a port to go to. It is
            // returned without waiting for that reply.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);
            // With params, a call that passes no partners gives an empty array, not null. This
            // check matters only when null is passed explicitly, and then PartnerList is left
            // unset.
            if(partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }

        /// <summary>
        /// Create DormeNia Battery Control Service Port with default service name
        /// </summary>
        /// <returns>A DsspResponsePort for CreateResponse</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // Identical to the named overload, except that null is passed as the service name.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null);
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
    /// SynoRia Combined Operations Port
    /// </summary>
	public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
	{
        public SynoRiaOperations SynoRiaOperations = new SynoRiaOperations();
		public Microsoft.Robotics.Services.Battery.Proxy.BatteryOperations BatteryOperations = new Microsoft.Robotics.Services.Battery.Proxy.BatteryOperations();
		public CombinedOperationsPort()
		{
			// Field initializers run before this constructor, so both ports exist when they are
			// handed to Initialize. The battery port is registered under the "/battery" suffix and
			// the service's own port under an empty one.
			base.Initialize(new Microsoft.Dss.Core.DssOperationsPortMetadata[] {
			new Microsoft.Dss.Core.DssOperationsPortMetadata(SynoRiaOperations, Contract.Identifier, "SynoRiaOperations", ""),
			new Microsoft.Dss.Core.DssOperationsPortMetadata(BatteryOperations, Microsoft.Robotics.Services.Battery.Proxy.Contract.Identifier, "BatteryOperations", "/battery")

			});
		}
	}




}
