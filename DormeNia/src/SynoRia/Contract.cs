using Microsoft.Dss.Core.Attributes;
using System.ComponentModel;


namespace DormeNia.SynoRia
{

    /// <summary>
    /// Holds the constants that identify this service's DSS contract and device model; the
    /// identifier must stay unchanged for existing proxies to match.
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// The DSS Contract Identifier for this service.
        /// </summary>
        [DataMember]
        [Description("Identifies the unique DSS Contract Identifier for the Battery.")]
        public const string Identifier = "http://schemas.ixrelix.com/2011/11/dormenia.battery.html";

        /// <summary>
        /// Returns the DSS device model
        /// </summary>
        [DataMember]
        [Description("Identifies the device model.")]
        public const string DeviceModel = "Battery";

    }
}
