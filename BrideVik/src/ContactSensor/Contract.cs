using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;

namespace BrideVik.ContactSensor
{
    #region Contract class
    /// <summary>
    /// VEX Contact Sensor contract class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the contact sensor service
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html";
    }
    #endregion
}
