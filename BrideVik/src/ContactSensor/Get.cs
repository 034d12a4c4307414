using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using IxreLix.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

namespace BrideVik.ContactSensor
{
    /// <summary>
    /// VEX Contact Sensor GET operation
    /// </summary>
    [Description("Gets the current state of the VEX Contact Sensor.")]
    public class Get : Get<GetRequestType, PortSet<VEXBumperState, Fault>>
    {
    }
}
