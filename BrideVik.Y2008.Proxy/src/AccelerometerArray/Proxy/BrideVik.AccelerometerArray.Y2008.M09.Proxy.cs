/*
 * Starts instances of the generic accelerometer sensor array service and describes the ports a
 * client uses once one is running. Both CreateService overloads build a ServiceInfoType keyed by
 * the contract Identifier and attach any partners. They then post a Create request to the given
 * constructor port and return its response port without waiting, so the caller must receive on
 * that port to learn whether creation succeeded. CombinedOperationsPort bundles the accelerometer
 * operations port with an analog sensor array operations port and registers both through
 * Initialize in its constructor.
 */
namespace BrideVik.AccelerometerArray.Proxy
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Services.Constructor;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;

    /// <summary>
    /// Generic Accelerometer Sensors Contract class
    /// </summary>
    [System.ComponentModel.DisplayName("VEX Generic Accelerometer Sensors")]
    [System.ComponentModel.Description("Provides access to the VEX Accelerometer sensors.")]
    [XmlType(IncludeInSchema=false)]
    public class Contract
    {
        /// <summary>
        /// Dss Contract Identifier
        /// </summary>
        public const String Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.accelerometerarray.html";
        
        /// <summary>
        /// Create New Service, Used By Constructor Services
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service)
            ;
            // An explicit null array skips the list. Calling with no partners passes an empty
            // array, which gives an empty PartnerList. The array is copied into a new list, so
            // later edits to the caller's array do not change the request.
            if (partners != null)
            {
            serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            // Posting does not block. The CreateResponse or a fault arrives later on response,
            // which is handed back straight away.
            constructorServicePort.Post(new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response));
            return response;
        }
        
        /// <summary>
        /// Create New Self-Managed Service, Used Automatically By Directory Service
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // Same steps as the overload above, except that null is passed where that one passes
            // the service argument.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null)
            ;
            if (partners != null)
            {
            serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            constructorServicePort.Post(new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response));
            return response;
        }
    }
    
    /// <summary>
    /// Generic Accelerometer Sensors Combined Ports
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        /// <summary>
        /// Reached under the analogarray path suffix given to it in the constructor's metadata.
        /// </summary>
        public Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations AnalogSensorOperations;
        
        public AccelerometerSensorArrayOperations AccelerometerSensorArrayOperations;
        
        public CombinedOperationsPort() : 
                base()
        {
            this.AccelerometerSensorArrayOperations = new AccelerometerSensorArrayOperations();
            this.AnalogSensorOperations = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations();
            // Both fields must be assigned before this array is built, because each metadata entry
            // takes the port reference the field holds at that moment. The accelerometer port gets
            // an empty path suffix and the analog port gets the analogarray suffix, each under its
            // own contract identifier.
            DssOperationsPortMetadata[] defaultOperationsMetadata = new DssOperationsPortMetadata[] {
                    new DssOperationsPortMetadata(this.AccelerometerSensorArrayOperations, @"http://schemas.ixrelix.com/2008/09/bridevik.accelerometerarray.html", @"AccelerometerSensorArrayOperations", @""),
                    new DssOperationsPortMetadata(this.AnalogSensorOperations, @"http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html", @"AnalogSensorOperations", @"/analogarray")};
            base.Initialize(defaultOperationsMetadata);
        }
    }
}
