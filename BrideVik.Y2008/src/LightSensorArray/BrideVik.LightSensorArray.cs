/*
 * Declares the message port of a DSS light sensor array service and the contract identifier that
 * names the service. The port set fixes which requests the service accepts: standard lookup and
 * drop, Get, Replace, plain and reliable subscriptions, and HTTP GET. The contract class only
 * carries the identifier string.
 */
using System;
using System.Security.Permissions;
using System.Xml.Serialization;
using dssp = Microsoft.Dss.Core.DsspHttp;
using dssphttp=Microsoft.Dss.Core.DsspHttp;
using soap = Microsoft.Dss.Core;

using drop = Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.PhysicalModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.Diagnostics;
using Microsoft.Robotics.Numerics;
using Microsoft.Robotics.Common;
using Microsoft.Robotics.Common.Utilities;
using Microsoft.Dss.Core.Transactions;

using bumper = IxreLix.Proxy;
using encoder = IxreLix.Proxy;
using encredev = IxreLix.Proxy;
using motor = IxreLix.Proxy;
using opaninputsensor = IxreLix.Proxy;
using panmot = IxreLix.Proxy;
using sensor = IxreLix.Proxy;
using servo = IxreLix.Proxy;
using st = IxreLix.Proxy;
using system = IxreLix.Proxy;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.LightSensorArray
{
    /// <summary>
    /// The ServicePort attribute marks this PortSet as the service's operations port. Posting to a
    /// CCR PortSet picks the inner port by the message's type, so only these seven message types
    /// can be posted to it.
    /// </summary>
    [ServicePort()]
    public class LightSensorOperations :
        PortSet<
            DsspDefaultLookup,
            DsspDefaultDrop,
            Get,
            Replace,
            ReliableSubscribe,
            Subscribe,
            HttpGet
        
        >
    {
    }

/// <summary>
    /// LightSensorArray Contract class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the LightSensorArray service
        /// </summary>
        public const String Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.lightsensorarray.html";

    }
}
