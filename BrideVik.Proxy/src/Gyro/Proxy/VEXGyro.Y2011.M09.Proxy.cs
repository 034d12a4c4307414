/*
 * Defines the client-side contract for a gyro service: its contract identifier, helpers that ask a
 * constructor service to create an instance, and a combined port that exposes the gyro's own
 * operations alongside the standard analog sensor operations. Both CreateService overloads build a
 * ServiceInfoType from the identifier, post a Create request and return the response port at once,
 * so the outcome arrives on that port later. CombinedOperationsPort registers its two operation
 * ports with metadata that names each port's contract and path suffix.
 */
#pragma warning disable 1591

namespace BrideVik.Gyro.Proxy
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;
    using System.Xml.Serialization;
    
    using Microsoft.Ccr.Core;
    
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    
    using analogsensor = Microsoft.Robotics.Services.AnalogSensor.Proxy;



    /// <summary>
    /// Gyro Contract
    /// </summary>
    [DisplayName("VEX Gyro")]
    [Description("Provides access to the VEX Gyro.")]
    [XmlType(IncludeInSchema = false)]
    public class Contract
    {
        /// <summary>
        /// DssServiceIdentifier
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1048:DoNotDeclareStaticMembersOnGenericTypes", Scope="field", Target="Contract.Identifier")]
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.gyro.html";
        
        /// <summary>
        /// Creates a new service using the constructor service
        /// </summary>
        /// <param name="constructorServicePort">The constructor port</param>
        /// <param name="service">The service URI to create</param>
        /// <param name="partners">Initial partners for the service</param>
        /// <returns>Create response and destination port</returns>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // The caller listens on this port, which receives either a CreateResponse or a Fault
            // once the constructor has handled the request.
            DsspResponsePort<CreateResponse> ret = new DsspResponsePort<CreateResponse>();

            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);
            // Because of params, a call with no partners passes an empty array rather than null,
            // so PartnerList becomes an empty list; it stays unset only when null is passed
            // explicitly.
            if (partners != null)
            {
                // The array is copied into a new list, so later changes to the caller's array do
                // not reach the request.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, ret);
            // Post returns without waiting, and the creation result is delivered to ret.
            constructorServicePort.Post(createRequest);

            return ret;
        }

        /// <summary>
        /// Creates a new service using the constructor service
        /// </summary>
        /// <param name="constructorServicePort">The constructor port</param>
        /// <param name="partners">Initial partners for the service</param>
        /// <returns>Create response and destination port</returns>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> ret = new DsspResponsePort<CreateResponse>();

            // Same steps as the overload above, except that null is passed as the service URI.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null);
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, ret);
            constructorServicePort.Post(createRequest);

            return ret;
        }
        
        
    }

    /// <summary>
    /// Gyro Contract operations port
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        
        /// <summary>
        /// Field initializers run before the constructor body, so both ports already exist when the
        /// metadata array below refers to them.
        /// </summary>
        public VEXGyroOperations VEXGyroOperations = new VEXGyroOperations();
        public analogsensor.AnalogSensorOperations AnalogSensorOperations = new analogsensor.AnalogSensorOperations();

        /// <summary>
        /// Initialize
        /// </summary>
        public CombinedOperationsPort()
        {
                       
            // The gyro port is listed under this contract's identifier with an empty suffix, and
            // the analog sensor port under the analog sensor contract with the /analogsensor
            // suffix.
            DssOperationsPortMetadata[] combinedPorts =
            {
                 new DssOperationsPortMetadata(VEXGyroOperations, Contract.Identifier, "VEXGyroOperations", ""),
                 new DssOperationsPortMetadata(AnalogSensorOperations, "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html", "AnalogSensorOperations", "/analogsensor")};

            // Registers both listed ports with the base combined port; without this call the
            // metadata is never applied.
            this.Initialize(combinedPorts);
        }
    }

}

#pragma warning restore 1591
