namespace BrideVik.Encoder.Proxy {
    using System.ComponentModel;
    
    
    /// <summary>
    /// VEX Encoder Contract Class
    /// </summary>
    [Description("Provides access to the VEX motor encoder.")]
    [DisplayName("VEX Encoder")]
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class Contract {
        
        /// <summary>
        /// DSS Contract Identifier for VEX Encoder
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.encoder.html";
        
        /// <summary>
        /// Creates a new instance of VEX Encoder
        /// </summary>
        /// <param name="constructorServicePort">The constructor service port.</param>
        /// <param name="service">The service.</param>
        /// <param name="partners">The partner list.</param>
        /// <returns>Response port with CreateResponse on success or Fault on failure</returns>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params global::Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners) {
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> responsePort = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Identifier, service);
            // A null partner array leaves PartnerList unset; an empty array still assigns an empty
            // list.
            if (partners != null) {
                // The partners are copied into a new list, so changing the caller's array after
                // this call does not alter the request.
                serviceInfo.PartnerList = new global::System.Collections.Generic.List<global::Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create startMethod = new global::Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort);
            constructorServicePort.Post(startMethod);
            return responsePort;
        }
        
        /// <summary>
        /// Creates a new instance of VEX Encoder
        /// </summary>
        /// <param name="constructorServicePort">The constructor service port.</param>
        /// <param name="partners">The partner list.</param>
        /// <returns>Response port with CreateResponse on success or Fault on failure</returns>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params global::Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners) {
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> responsePort = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            // Passing null as the service name leaves the choice of the new service's address to
            // the constructor service.
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Identifier, null);
            if (partners != null) {
                serviceInfo.PartnerList = new global::System.Collections.Generic.List<global::Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create startMethod = new global::Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort);
            constructorServicePort.Post(startMethod);
            return responsePort;
        }
    }
    
    /// <summary>
    /// VEX Encoder Combined Operations Port
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort {
        
        public FENROTECEncoderOperations VEXEncoderOperations;
        
        public Microsoft.Robotics.Services.Encoder.Proxy.EncoderOperations EncoderOperations;
        
        /// <summary>
        /// Initializes the VEX Encoder Combined Operations Port
        /// </summary>
        public CombinedOperationsPort() {
            this.VEXEncoderOperations = new FENROTECEncoderOperations();
            this.EncoderOperations = new Microsoft.Robotics.Services.Encoder.Proxy.EncoderOperations();
            // The array size must match the number of operation ports registered below; adding a
            // port means growing it.
            Microsoft.Dss.Core.DssOperationsPortMetadata[] operationMeta = new Microsoft.Dss.Core.DssOperationsPortMetadata[2];
            operationMeta[0] = new Microsoft.Dss.Core.DssOperationsPortMetadata(this.VEXEncoderOperations, "http://schemas.ixrelix.com/2011/09/bridevik.encoder.html", "VEXEncoderOperations", "");
            // The generic encoder operations are exposed under the "/encoder" suffix, while the
            // VEX-specific operations use the empty suffix, so each contract is reached at its own
            // address.
            operationMeta[1] = new Microsoft.Dss.Core.DssOperationsPortMetadata(this.EncoderOperations, "http://schemas.microsoft.com/robotics/2006/05/encoder.html", "EncoderOperations", "/encoder");
            // Initialize must run after both ports exist, since the metadata holds references to
            // them.
            base.Initialize(operationMeta);
        }
    }
}
