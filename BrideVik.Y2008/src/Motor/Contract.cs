using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
namespace BrideVik.Motor
{
    #region Contract
    /// <summary>
    /// Required Contract class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// Contract Identifier
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.motor.html";
    }
    #endregion
}
