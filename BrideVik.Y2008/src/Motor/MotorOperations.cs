/*
 * Defines the message port through which the motor service receives its requests.
 */
using Microsoft.Dss.Core.Attributes;

namespace BrideVik.Motor
{
    /// <summary>
    /// The port set holds one port per listed message type: lookup, drop, state get and replace,
    /// power commands, and HTTP requests.
    /// </summary>
    [ServicePort]
    public class MotorOperations : Microsoft.Ccr.Core.PortSet<
        Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup,
        Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop,
        Microsoft.Robotics.Services.Motor.Proxy.Get,
        Microsoft.Robotics.Services.Motor.Proxy.Replace,
        Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower,
        Microsoft.Dss.Core.DsspHttp.HttpGet,
        Microsoft.Dss.Core.DsspHttp.HttpPost>
    {
    }
}
