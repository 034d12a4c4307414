using BrideVik.AnalogInputArray;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using xml = System.Xml;

namespace BrideVik.AnalogInputArray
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
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.analoginputarray.html";
    }
    #endregion

    #region Portset operations
    /// <summary>
    /// Callers can post only the seven message types listed below to this port. Get, Replace,
    /// Subscribe and ReliableSubscribe come from the analog sensor array proxy, so this service
    /// follows that shared contract's message shapes.
    /// </summary>
    [ServicePort]
    public class AnalogInputOperations : PortSet<
        // DSSP Default Lookup
        DsspDefaultLookup,
        // DSSP Drop
        DsspDefaultDrop,
        // Get
        Get,
        // Replace
        Replace,
        // ReliableSubscribe request
        ReliableSubscribe,
        // Subscribe request
        Subscribe,
        // HttpGet
        HttpGet>
    {
    }

     #endregion
}
