/*
 * Declares the contract identifier and the main operations port of the potentiometer array
 * service. The port accepts default lookup and drop plus get, replace, subscribe, reliable
 * subscribe and HTTP GET, using the analog sensor array proxy's message types for the
 * state-bearing operations.
 */
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using pxResultType = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using ds = Microsoft.Dss.Core.DsspHttp;
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.Services.DataSetPart.Proxy;
using Microsoft.Robotics.Services.AnalogSensor.Proxy;

namespace BrideVik.PotentiometerArray
{
    // Define a constant for the identifier of the service contract
    public sealed class Contract
    {
        // This is the unique identifier for the service
        public const String Identifier =
            "http://schemas.ixrelix.com/2008/09/bridevik.potentiometerarray.html";
    }

    /// <summary>
    /// The ServicePort attribute marks this port set as the service's operations port; the class
    /// body is empty because the generic arguments alone list every accepted message type.
    /// </summary>
    [ServicePort]
    public class PotentiometerSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop,
        pxResultType.Get, pxResultType.Replace, pxResultType.ReliableSubscribe, pxResultType.Subscribe,
        ds.HttpGet>
    {       
    }
}
