/*
 * Declares the DSS service's message port set, covering lookup, drop, get, replace, subscription
 * and HTTP GET requests, and its contract identifier.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.GyroArray
{ 
    /// <summary>
    /// Each listed request type gets its own port in this set.
    /// </summary>
    [ServicePort]
    public class GyroSensorArrayOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        Replace,
        ReliableSubscribe,
        Subscribe,
        HttpGet
        >
    {
    }

    public sealed class Contract
    {
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.gyroarray.html";
    }
}
