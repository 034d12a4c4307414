/*
 * The Get message for the SynoRia proxy, answered with a SynoRiaState or a Fault.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace DormeNia.SynoRia.Proxy
{
    /// <summary>
    /// Gets the current state of the VEX Battery.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [Description("Gets the current state of the VEX Battery.")]
    public class Get : Get<GetRequestType, PortSet<SynoRiaState, Fault>>
    {
        public Get()
        { }

        public Get(GetRequestType body) : base(body)
        { }

        /// <summary>
        /// The response port is passed in so that the caller chooses where the state arrives.
        /// </summary>
        public Get(GetRequestType body, PortSet<SynoRiaState, Fault> responsePort) : base(body, responsePort)
        { }
    }
}
