using System.ComponentModel;

using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace DormeNia.SynoRia
{
    /// <summary>
    /// Gets the current state of the VEX Battery.
    /// </summary>
    [Description("Gets the current state of the VEX Battery.")]
    public class Get : Get<GetRequestType, PortSet<SynoRiaState, Fault>>
    {
        /// <summary>
        /// Creates an instance of Get
        /// </summary>
        public Get()
        { }
    }

}
