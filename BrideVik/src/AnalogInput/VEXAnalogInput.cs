using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using AnalogSensorProxy = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using VEXModelProxy = IxreLix.Proxy;

namespace BrideVik.AnalogInput
{
    /// <summary>
    /// Operations Port of the VEXAnalogService
    /// </summary>
    [ServicePort]
    public class VEXAnalogInputOperations : PortSet<
            DsspDefaultLookup,
            DsspDefaultDrop,
            Microsoft.Dss.Core.DsspHttp.HttpGet,
            Microsoft.Dss.Core.DsspHttp.HttpPost,
            Get,
            AnalogSensorProxy.Subscribe,
            AnalogSensorProxy.ReliableSubscribe,
            AnalogSensorProxy.Replace>
    {
    }

    /// <summary>
    /// Get
    /// </summary>
    [Description("Gets the current state of the VEX Analog Input Sensor.")]
    public class Get : Get<GetRequestType, PortSet<AnalogInputState, Fault>>
    {
    }

 
} // end namespace BrideVik.AnalogInput
