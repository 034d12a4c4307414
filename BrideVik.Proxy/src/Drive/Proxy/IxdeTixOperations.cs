using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.Drive.Proxy
{
    /// <summary>
    /// IxdeTixOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class IxdeTixOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.Drive.Proxy.Subscribe, Microsoft.Robotics.Services.Drive.Proxy.Update, Microsoft.Robotics.Services.Drive.Proxy.EnableDrive, Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower, Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed, Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees, Microsoft.Robotics.Services.Drive.Proxy.DriveDistance, Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders, Microsoft.Robotics.Services.Drive.Proxy.AllStop>
    {
    }
}
