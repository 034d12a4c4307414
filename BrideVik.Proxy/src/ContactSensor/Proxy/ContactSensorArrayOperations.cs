using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.ContactSensor.Proxy
{
    /// <summary>
    /// ContactSensorArrayOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class ContactSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Microsoft.Robotics.Services.ContactSensor.Proxy.Replace, Microsoft.Robotics.Services.ContactSensor.Proxy.Update, Microsoft.Robotics.Services.ContactSensor.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.ContactSensor.Proxy.Subscribe, HttpGet>
    {
    }
}
