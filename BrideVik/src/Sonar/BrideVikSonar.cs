/*
 * Defines the message port for a sonar service, combining standard DSS operations with the generic
 * sonar replace and subscribe messages.
 */
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using RW = Microsoft.Robotics.Services.Sonar.Proxy;


namespace BrideVik.Sonar
{
    /// <summary>
    /// Only the listed message types can be posted here; the HTTP get and post entries allow
    /// browser access.
    /// </summary>
    [ServicePort]
    public class VEXSonarOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, RW.Replace, RW.ReliableSubscribe, RW.Subscribe, Microsoft.Dss.Core.DsspHttp.HttpGet, Microsoft.Dss.Core.DsspHttp.HttpPost>
    { }



    /// <summary>
    /// Replies come back on one port carrying either the VEXSonarState or a Fault.
    /// </summary>
    [DataContract]
    public class Get : Get<GetRequestType, PortSet<VEXSonarState, Fault>>
    { }
}
