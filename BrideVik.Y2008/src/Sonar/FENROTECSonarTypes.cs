using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;

using submgr = Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

namespace BrideVik.Sonar
{
    // Define service to be exposed in the service contract
    #region SERVICE OPERATIONS
    [ServicePort]
    public class FENROTECSonarOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Microsoft.Robotics.Services.Sonar.Proxy.Get,
        Microsoft.Robotics.Services.Sonar.Proxy.Replace,
        Microsoft.Robotics.Services.Sonar.Proxy.ReliableSubscribe,
        Microsoft.Robotics.Services.Sonar.Proxy.Subscribe,
        Microsoft.Dss.Core.DsspHttp.HttpGet>
    {
    }
    #endregion

    #region SERVICE CONTRACT
    /// <summary>
    ///  FENROTECSonar Service Contract
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// The DSS Service contract
        /// </summary>
        public const String Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.sonar.html";
    }
    #endregion
}
