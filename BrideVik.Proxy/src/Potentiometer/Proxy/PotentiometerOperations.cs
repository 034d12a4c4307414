using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.Potentiometer.Proxy
{
    /// <summary>
    /// PotentiometerOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class PotentiometerOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, HttpGet, HttpPost, Get, Microsoft.Robotics.Services.AnalogSensor.Proxy.Subscribe, Microsoft.Robotics.Services.AnalogSensor.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace>
    {
    }
}
