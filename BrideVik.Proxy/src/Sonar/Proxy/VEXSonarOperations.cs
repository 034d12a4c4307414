using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.Sonar.Proxy
{
    /// <summary>
    /// VEXSonarOperations (main operations port of the service, as in the service's own contract)
    /// </summary>
    public class VEXSonarOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Microsoft.Robotics.Services.Sonar.Proxy.Replace, Microsoft.Robotics.Services.Sonar.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.Sonar.Proxy.Subscribe, HttpGet, HttpPost>
    {
    }
}
