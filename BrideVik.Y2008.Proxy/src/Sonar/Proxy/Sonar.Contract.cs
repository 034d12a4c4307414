/*
 * Declares the sonar service's contract identifier and two helpers that request a new instance
 * from a DSS constructor service. A helper puts the identifier, an optional service argument and
 * any partners into a ServiceInfoType, sends it in a Create message and returns that message's
 * response port. Creation is asynchronous: the call returns before the service starts, and the
 * outcome arrives later on the returned port as a CreateResponse or a Fault.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Constructor;
using BrideVik.Sonar.Proxy;

namespace BrideVik.Sonar.Proxy {
	/// <summary>
	/// Sonar Contract
	/// </summary>
	[XmlTypeAttribute(IncludeInSchema = false)]
	[DisplayName("FENROTEC Generic Sonar")]
    [Description("Provides access to the FENROTEC sonar sensor.")]
    public class Contract
    {
        /// <summary>
        /// Service identifier string
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.sonar.html";

        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="constructorServicePort">The constructor service port.</param>
        /// <param name="service">The service.</param>
        /// <param name="partners">The partners.</param>
        /// <returns></returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // This is the port the constructor replies on and the value the caller waits on.
            DsspResponsePort<CreateResponse> rsp = new DsspResponsePort<CreateResponse>();

            ServiceInfoType key = new ServiceInfoType(Contract.Identifier, service);
            // With no partners passed the params array is empty rather than null, so an empty
            // partner list is still set; only a literal null leaves PartnerList untouched.
            if (partners != null)
            {
                // Copies the partners, so the request keeps its own list.
                key.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(key, rsp);
            // Only queues the Create message; the method does not block on the reply.
            constructorServicePort.Post(create);
            return rsp;
        }
        
        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="constructorServicePort">The constructor service port.</param>
        /// <param name="partners">The partners.</param>
        /// <returns></returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> rsp = new DsspResponsePort<CreateResponse>();

            // Differs from the overload above only in passing null for the service argument.
            ServiceInfoType key = new ServiceInfoType(Contract.Identifier, null);
            if (partners != null)
            {
                key.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(key, rsp);
            constructorServicePort.Post(create);
            return rsp;
        }
    }
}
