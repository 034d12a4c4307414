/*
 * Declares the service port, which accepts lookup, drop, this service's Get, HTTP GET, and generic
 * contact-sensor replace, update and subscribe messages.
 */
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using gproxy = Microsoft.Robotics.Services.ContactSensor.Proxy;

namespace BrideVik.ContactSensor
{
    [ServicePort]
    public class ContactSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, gproxy.Replace, gproxy.Update, gproxy.ReliableSubscribe, gproxy.Subscribe, HttpGet>
    {
    }
}
