/*
 * Declares the Get and Subscribe messages for the AlleTo proxy. Each has three constructors: an
 * empty one, one taking a body, and one taking a body plus a response port. XmlType with
 * IncludeInSchema = false keeps these message types out of generated XML schemas.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using W3C.Soap;

namespace DormeNia.AlleTo.Proxy
{
    [XmlType(IncludeInSchema = false)]
    [Description("Gets the current state of the VEX Rover Drive.")]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, PortSet<AlleToState, Fault>>
    {
        public Get()
        {
        }

        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : base(body)
        {
        }

        /// <summary>
        /// With a caller-supplied port, the reply arrives on a port the caller is already waiting
        /// on.
        /// </summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, PortSet<AlleToState, Fault> responsePort) : base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// The reply is a SubscribeResponseType, or a Fault if the subscription fails.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [Description("Subscribes to VEX notifications.")]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType, PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, Fault>>
    {
        public Subscribe()
        {
        }

        public Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body) : base(body)
        {
        }

        public Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, Fault> responsePort) : base(body, responsePort)
        {
        }
    }
}
