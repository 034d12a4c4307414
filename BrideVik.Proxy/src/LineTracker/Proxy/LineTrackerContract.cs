/*
 * Gives callers this service's contract identifier, two ways to ask a DSS constructor service to
 * create the service, and a combined port that exposes both this service's own operations and the
 * analog sensor array operations. Each CreateService overload builds a service description from
 * the identifier, copies in any partners, posts a Create request and returns the response port at
 * once, so the caller must wait on that port for the outcome. The combined port creates both
 * operation ports before registering them, because the metadata refers to those exact instances.
 */
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core;
using BrideVik.LineTracker.Proxy;
using W3C.Soap;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

namespace BrideVik.LineTracker.Proxy
{
    /// <summary>
    /// LineTracker Proxy
    /// </summary>
    [DisplayName("FENROTEC Line Tracker")]
    [Description("Provides access to the FENROTEC Line Tracker.")]
    [XmlType(IncludeInSchema = false)]
    public class Contract
    {
        ///<summary>
        ///The DSS Service Contract
        ///</summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.linetracker.html";
        

        #region Constructors
        
        /// <summary>
        /// CreateService
        /// </summary>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            // The caller gets this port immediately; success or a fault arrives on it later, once
            // the constructor service handles the Create message.
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> response = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(BrideVik.LineTracker.Proxy.Contract.Identifier, service);
            // A null partner array leaves PartnerList unset; a non-null one is copied into a new
            // list, so later changes to the array do not reach the request.
            if (partners != null) { serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners); }
            Microsoft.Dss.Services.Constructor.Create createDssService = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            // Posting only queues the request and returns before the service exists.
            constructorServicePort.Post(createDssService);
            return response;
        }
        
        /// <summary>
        /// CreateService
        /// </summary>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> response = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            // Unlike the overload above, no service name is given here; only the contract
            // identifier and partners go into the request.
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(BrideVik.LineTracker.Proxy.Contract.Identifier, null);
            if (partners != null) { serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners); }
            Microsoft.Dss.Services.Constructor.Create createDssService = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            constructorServicePort.Post(createDssService);
            return response;
        }
        
        #endregion
    }
    /// <summary>
    /// BrideVik LineTracker Combined Operations Port
    /// </summary>
	public class CombinedOperationsPort : DssCombinedOperationsPort
	{
		
		/// <summary>
		/// The FENROTECLineTracker operation port
		/// </summary>
		public BrideVik.LineTracker.Proxy.FENROTECLineTrackerOperations FENROTECLineTrackerOperations;
		
		/// <summary>
		/// The AnalogSensor operation port
		/// </summary>
		public Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations AnalogSensorOperations;
		
		/// <summary>
		/// Default constructor for BrideVik LineTracker Combined Operations Port
		/// </summary>
		public CombinedOperationsPort()
		{
			this.FENROTECLineTrackerOperations = new BrideVik.LineTracker.Proxy.FENROTECLineTrackerOperations();
			this.AnalogSensorOperations = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations();
			// One entry per operations port field, so the array size has to change if a port is
			// added.
			Microsoft.Dss.Core.DssOperationsPortMetadata[] portMetadata = new Microsoft.Dss.Core.DssOperationsPortMetadata[2];
			portMetadata[0] = new Microsoft.Dss.Core.DssOperationsPortMetadata(this.FENROTECLineTrackerOperations, "http://schemas.ixrelix.com/2011/09/bridevik.linetracker.html", "FENROTECLineTrackerOperations", null);
			// The analog sensor port is registered under its own contract URI with the
			// "/analogarray" suffix, while the first entry passes null and so gets no suffix.
			portMetadata[1] = new Microsoft.Dss.Core.DssOperationsPortMetadata(this.AnalogSensorOperations, "http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html", "AnalogSensorOperations", "/analogarray");
			// Runs only after both entries are filled, so that every port is registered with the
			// combined port.
			this.Initialize(portMetadata);
		}
	}
}
