using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.Gpio.Proxy
{
    /// <summary>
    /// IxtaDexOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class IxtaDexOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, Microsoft.Robotics.Services.GpioPinArray.Proxy.Replace, Microsoft.Robotics.Services.GpioPinArray.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.GpioPinArray.Proxy.Subscribe, Microsoft.Robotics.Services.GpioPinArray.Proxy.SetPin>
    {
    }
}
