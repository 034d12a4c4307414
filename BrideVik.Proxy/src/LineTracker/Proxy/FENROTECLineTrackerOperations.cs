using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.LineTracker.Proxy
{
    /// <summary>
    /// FENROTECLineTrackerOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class FENROTECLineTrackerOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe, HttpGet, HttpPost>
    {
    }
}
