/*
 * Defines a DSS service contract with three parts. A static helper asks a constructor service to
 * start an instance bound to the contract identifier. An enum of connection states is serialized
 * under the same namespace. A combined operations port registers one operations port under that
 * identifier. CreateService builds a ServiceInfoType, copies any partners, posts a Create message
 * to the constructor port and returns the response port, on which the caller waits for a
 * CreateResponse or a fault.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Constructor;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using xml = System.Xml;
namespace IxreLix.Proxy
{
    #region CONTRACT
    /// <summary>
    /// FENROTEC Contract class
    /// </summary>
    [DisplayName("FENROTEC")]
    [Description("The FENROTEC Service")]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Contract
    {
        
        /// <summary>
        /// FENROTEC Contract identifier
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/fenrotec.html";

        /// <summary>
        /// Create FENROTEC service port
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // The port is returned before the constructor replies, so the result arrives
            // asynchronously on it.
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            // Both overloads bind the request to Identifier, so they only ever create the FENROTEC
            // service.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);
            // An explicit null array leaves PartnerList unassigned, while an empty array gives an
            // empty list.
            if (partners != null)
            {
                    // Copying into a new list means later element changes in the caller's array do
                    // not alter the request.
                    serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
                
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort);
            // Post only queues the message, and nothing is created until the constructor service
            // handles it.
            constructorServicePort.Post(create);
            return responsePort;
        }

        /// <summary>
        /// Create FENROTEC service port
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            // Same steps as the other overload, but null goes in place of a service argument.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null);
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
                
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort);
            constructorServicePort.Post(create);
            return responsePort;
        }
    }
    #endregion

    #region CONSTANTS
    
    /// <summary>
    /// FENROTEC Connection States
    /// </summary>
    [DataContract(Namespace ="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    [Description("The FENROTEC connection state.")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECConnectionStatus")]
    public enum FENROTECConnectionStatus
    {
        NotConnected,
        Connected,
        /// <summary>
        /// Values are 0, 1 and 2 in declaration order, so inserting a member earlier shifts the
        /// numbers of the later ones.
        /// </summary>
        ConnectedFENROTECToPc

    }

    #endregion


    #region COMBINED OPERATIONS

    /// <summary>
    /// FENROTEC Combined Operations Port
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        
        /// <summary>
        /// FENROTEC Operations
        /// </summary>
        public FENROTECOperations FENROTECOperations;
        
        /// <summary>
        /// Combined Operations Port
        /// </summary>
        public CombinedOperationsPort()
            : 
                base()
        {
            
            this.FENROTECOperations = new FENROTECOperations();

            // The metadata refers to the port instance, so the field must be assigned before this
            // array is built and before Initialize runs.
            DssOperationsPortMetadata[] metadata = new DssOperationsPortMetadata[] { new DssOperationsPortMetadata(this.FENROTECOperations, Contract.Identifier, "FENROTECOperations", "") };            
            Initialize(metadata);
        }
    }
    #endregion
}
