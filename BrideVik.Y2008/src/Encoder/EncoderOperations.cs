using System;
using Microsoft.Ccr.Core;
using Microsoft.Ccr.Core.Arbiters;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using System.Runtime.CompilerServices;

using encoder = Microsoft.Robotics.Services.Encoder.Proxy;

namespace BrideVik.Encoder
{
    /// <summary>
    /// Operation Ports
    /// </summary>
    [ServicePort()]
    public class EncoderOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        encoder.ReliableSubscribe,
        encoder.Subscribe,
        encoder.Get,
        encoder.Reset,
        encoder.UpdateTickCount,
        encoder.Replace,
        HttpGet>
    {
    }
}
