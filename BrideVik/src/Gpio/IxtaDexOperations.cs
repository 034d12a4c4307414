/*
 * Declares the service's main operations port: a PortSet whose type arguments list each message it
 * carries, namely lookup, drop, Get, HTTP get and post, Replace, both subscribe kinds and SetPin.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Microsoft.Robotics.Services.GpioPinArray.Proxy;

namespace BrideVik.Gpio {

    [ServicePort()]
    public class IxtaDexOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, Replace, ReliableSubscribe,Subscribe, SetPin>
    {
        public IxtaDexOperations()
            : base()
        {
        }
    }
}
