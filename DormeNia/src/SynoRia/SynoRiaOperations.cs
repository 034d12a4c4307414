using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Robotics.Services.Battery.Proxy;

namespace DormeNia.SynoRia
{
    /// <summary>
    /// SynoRiaOperations Port
    /// </summary>
    [ServicePort]
    public class SynoRiaOperations : PortSet<
            DsspDefaultLookup,
            DsspDefaultDrop,
            Get,
            HttpGet,
            HttpPost,
            Replace,
            Subscribe,
            SetCriticalLevel
            >
    {
    }
}
