using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.LimitSwitch.Proxy
{
    /// <summary>
    /// VEXLimitSwitchOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class VEXLimitSwitchOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, HttpGet, HttpPost, Get, Microsoft.Robotics.Services.ContactSensor.Proxy.Replace, Microsoft.Robotics.Services.ContactSensor.Proxy.Update, Microsoft.Robotics.Services.ContactSensor.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.ContactSensor.Proxy.Subscribe>
    {
    }
}
