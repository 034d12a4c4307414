/*
 * Defines how callers create and talk to a potentiometer array service in DSS. Contract holds the
 * service's identifier and two CreateService helpers that post a Create request to a constructor
 * service and hand back the port on which the result arrives. PotentiometerSensorArrayOperations
 * accepts the standard analog-sensor-array operations plus lookup, drop and HTTP GET.
 * CombinedOperationsPort registers that port under the service's own contract and a second port
 * under the generic analog sensor array contract, so one service answers both.
 */
using BrideVik.PotentiometerArray.Proxy;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Transforms;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.Services.Constructor;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using IxreLix.Proxy;
using sxml = System.Xml;
using W3C.Addressing;
using Microsoft.Dss.Core.Proxy;
using Microsoft.Dss.Services.ServiceModelTransforms;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.Simulation.Physics.Proxy;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using AnalogSensorService = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.PotentiometerArray.Proxy
{
	/// <summary>
	/// PotentiometerArray Contract
	/// </summary>
	[XmlType(IncludeInSchema = false)]
	[Description("Provides access to the VEX Potentiometer sensors.")]
	[DisplayName("VEX Generic Potentiometer Sensors")]
	public class Contract
	{
		/// <summary>
		/// Service Uri
		/// </summary>
		public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.potentiometerarray.html";

		/// <summary>
		/// Create PotentiometerArray Service
		/// </summary>
		/// <returns></returns>
		public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
		{
            // The caller waits on this returned port for a CreateResponse or a Fault; the method
            // itself does not block.
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            // Without partners the PartnerList is left unset; with them the array is copied into a
            // new list, so later changes to the array do not affect the request.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort);
			// Posting only queues the Create message on the constructor's port; creation runs
			// asynchronously.
			constructorServicePort.Post(create);
			return responsePort;
		}

	    public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params PartnerType[] partners)
		{
			// Passing null as the service address leaves the choice of the new service's location
			// to the constructor service.
			return CreateService(constructorServicePort, null, partners);
		}
	}


    /// <summary>
    /// PotentiometerArray Operations Port
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class PotentiometerSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop,
        AnalogSensorService.Get, AnalogSensorService.Replace, AnalogSensorService.ReliableSubscribe, AnalogSensorService.Subscribe,
        HttpGet>
    {
    }

    /// <summary>
    /// A combined port lets a single service instance expose several contracts, each with its own
    /// operations port and URI suffix.
    /// </summary>
    public class CombinedOperationsPort: Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        // port declarations
        public PotentiometerSensorArrayOperations PotentiometerSensorArrayOperations;
        public AnalogSensorService.AnalogSensorOperations AnalogSensorOperations;

        public CombinedOperationsPort()
        {
            PotentiometerSensorArrayOperations = new PotentiometerSensorArrayOperations();
            AnalogSensorOperations = new AnalogSensorService.AnalogSensorOperations();
            // The array size must match the number of ports registered; each entry ties a port to
            // its contract identifier, a name and a path suffix.
            DssOperationsPortMetadata[] combinedOperations = new DssOperationsPortMetadata[2];
            combinedOperations[0] = new DssOperationsPortMetadata(PotentiometerSensorArrayOperations, Contract.Identifier, "PotentiometerSensorArrayOperations", "");
            // The analog sensor port is exposed under the "/analogarray" suffix, so generic analog
            // sensor clients reach it at the service URI plus that path, while the first port uses
            // the base URI.
            combinedOperations[1] = new DssOperationsPortMetadata(AnalogSensorOperations, "http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html", "AnalogSensorOperations", "/analogarray");
            // Initialize must come after both ports exist and the metadata array is filled, since
            // it registers exactly what the array holds.
            Initialize(combinedOperations);
        }
    }
}
