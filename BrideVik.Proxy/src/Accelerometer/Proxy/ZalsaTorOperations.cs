using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.Accelerometer.Proxy
{
    /// <summary>
    /// ZalsaTorOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class ZalsaTorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe, HttpGet, HttpPost>
    {
    }
}
