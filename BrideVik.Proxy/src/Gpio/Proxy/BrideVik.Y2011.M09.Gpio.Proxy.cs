/*
 * Lets a client start the gpio service through the DSS constructor service, and exposes a combined
 * port that carries both this service's own operations and the generic GPIO pin array operations.
 * CreateService builds a ServiceInfoType from the contract identifier and attaches any partners.
 * It then posts a Create message and returns the response port at once, so the caller must wait on
 * that port for the outcome. The combined port registers each operations port with its contract
 * namespace and a path suffix.
 */
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BrideVik.Gpio.Proxy
{
    [XmlType(IncludeInSchema = false)]
    [Description("Provides access to the VEX Digital IO")]
    [DisplayName("IXTADEX")]
    public class Contract
    {
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.gpio.html";


        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);
            // A null partners array leaves PartnerList as ServiceInfoType sets it, while an empty
            // array gives an empty list.
            if (partners != null)
            {
                serviceInfo.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            // The post only queues the request; success or failure arrives later on the returned
            // response port.
            constructorServicePort.Post(create);
            return response;
        }

        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null /* include default service */);
            if (partners != null)
            {
                // Partners are copied into a new list, so later changes to the caller's array do
                // not affect the request.
                serviceInfo.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }
    }

    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        public IxtaDexOperations IxtaDexOperations;
        public Microsoft.Robotics.Services.GpioPinArray.Proxy.GpioPinArrayOperations GpioPinArrayOperations;

        public CombinedOperationsPort()
        {
            this.IxtaDexOperations = new IxtaDexOperations();
            this.GpioPinArrayOperations = new Microsoft.Robotics.Services.GpioPinArray.Proxy.GpioPinArrayOperations();
            // The last argument is the path suffix: empty for IxtaDexOperations and "/gpio" for
            // the pin array port, which keeps the two operation sets apart.
            this.Initialize(new Microsoft.Dss.Core.DssOperationsPortMetadata(IxtaDexOperations, "http://schemas.ixrelix.com/2011/09/bridevik.gpio.html", "IxtaDexOperations", ""),
                new Microsoft.Dss.Core.DssOperationsPortMetadata(GpioPinArrayOperations, "http://schemas.microsoft.com/robotics/2011/08/gpiopinarray.html", "GpioPinArrayOperations", "/gpio"));
        }
    }
}
