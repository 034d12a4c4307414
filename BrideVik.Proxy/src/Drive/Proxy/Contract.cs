/*
 * Holds the contract identifier that addresses this drive service, and helpers that ask a
 * constructor service to create an instance. Each helper posts a Create message and returns
 * immediately. The caller then waits on the returned port for a CreateResponse or a Fault.
 */
namespace BrideVik.Drive.Proxy
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.Services.Constructor;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using W3C.Soap;
    
    
    [Description("Controls the FENROTEC motor configuration as a two-wheel differential drive.")]
    [DisplayName("FENROTEC Drive")]
    [XmlType(IncludeInSchema=false)]
    [SuppressMessage("Microsoft.NamingConventions", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification="Xml Namespace is user-defined, class name is defined by CLR")]
    public class Contract
    {
        
        public const string Identifier = "http://schemas.ixrelix.com/robotics/2011/09/bridevik.drive.html";
        
        /// <summary>
        /// The service argument is the second value of the ServiceInfoType, next to this contract's
        /// identifier.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType info = new ServiceInfoType(Contract.Identifier, service);
            // A params call with no partners passes an empty array rather than null, which gives
            // an empty PartnerList. PartnerList is left unset only when null is passed explicitly.
            if ((partners != null))
            {
                info.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }
            Create create = new Create(info, response);
            constructorServicePort.Post(create);
            return response;
        }
        
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // This is the same as the overload above, except that no service value is given.
            ServiceInfoType info = new ServiceInfoType(Contract.Identifier, null);
            if ((partners != null))
            {
                info.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }
            Create create = new Create(info, response);
            constructorServicePort.Post(create);
            return response;
        }
    }
}
