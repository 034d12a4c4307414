/*
 * Declares the drive service's contract identifier and two helpers that ask a DSS constructor
 * service to start an instance of it. Each helper builds a ServiceInfoType from the identifier,
 * copies any partners into it, wraps it in a Create message with a fresh response port and posts
 * it. The port is returned at once, before the service exists, so callers must wait on it for a
 * CreateResponse or a Fault.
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
using BrideVik.Drive.Proxy;

namespace BrideVik.Drive.Proxy {
	/// <summary>
	/// BrideVik.Drive.Proxy Contract
	/// </summary>
	[DisplayName("FENROTEC Generic Drive")]
    [Description("Controls the FENROTEC motor configuration as a two-wheel differential drive.")]
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class Contract
    {
        /// <summary>
        /// Service identifier string
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/robotics/2008/09/bridevik.drive.html";

        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="constructorServicePort">The constructor service port.</param>
        /// <param name="service">The service.</param>
        /// <param name="partners">The partners.</param>
        /// <returns></returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // A new port per call keeps this request's reply apart from any other request; the
            // same object is handed back to the caller.
            DsspResponsePort<CreateResponse> rsp = new DsspResponsePort<CreateResponse>();

            ServiceInfoType key = new ServiceInfoType(Contract.Identifier, service);
            // A params array is empty, not null, when no partners are passed, so
            // CreateService(port, "svc") gets an empty PartnerList and only an explicit null skips
            // this.
            if (partners != null)
            {
                // The array is copied into a new list, so changing the caller's array afterwards
                // does not alter the request.
                key.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(key, rsp);
            // Posting only queues the request; nothing here waits, so a failure shows up later as
            // a Fault on rsp.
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

            // Same steps as the overload above, but null goes where that one passes its service
            // argument.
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
