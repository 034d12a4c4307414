/*
 * Declares the Get request message, whose response port carries either an IxtaDexPinArrayState or
 * a Fault.
 */
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace BrideVik.Gpio
{
    [Description("Gets the current state of the VEX Digital IO Sensor.")] 
    public class Get : Get<GetRequestType, PortSet<IxtaDexPinArrayState, Fault>>
    { }
}
