/*
 * Declares the DSS port set of a digital input array service, listing the lookup, drop, get,
 * replace, subscribe and HTTP get messages it accepts, plus the contract identifier string naming
 * the service.
 */
using System;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.DigitalInputArray
{
        [ServicePort]
        public class DigitalInputOperations : PortSet<
                DsspDefaultLookup,
                DsspDefaultDrop,
                Get,
              Replace,
              ReliableSubscribe,
              Subscribe,
                HttpGet
        >
        {}

        public sealed class Contract
        {
                /// <summary>
                /// The service is identified by this exact string, so changing it changes the
                /// contract.
                /// </summary>
                public const String Identifier = "http://schemas.ixrelix.com/2008/09/vexdigitalinputarray.html";
        }
}
