/*
 * Declares DSS contract identifiers for an encoder service and a digital output array service,
 * plus the port set through which the digital output service receives its messages.
 */
using Microsoft.Dss.Core.Attributes;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using System;
namespace BrideVik.Encoder
{
    public sealed class Contract
    {
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.encoder.html";
    }
}
namespace BrideVik.DigitalOutputArray
{
    /// <summary>
    /// Reuses the analog sensor array proxy's Get, Replace and subscription message types alongside
    /// the config and HTTP operations, so clients post those types to this port.
    /// </summary>
    [ServicePort()]
    public class DigitalOutputOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe, UpdateConfig, QueryConfig, Microsoft.Dss.Core.DsspHttp.HttpGet, Microsoft.Dss.Core.DsspHttp.HttpPost>
    {
        public DigitalOutputOperations(){}
    }

    public sealed class Contract
    {
        public const string Identifier = "http://schemas.ixrelix.com/2008/09/vexdigitaloutputarray.html";
    }
}
