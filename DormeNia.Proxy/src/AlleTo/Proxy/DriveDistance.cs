/*
 * Defines a DSS update message that carries a SetDriveRequest body and replies on a port that
 * takes either a default update response or a Fault.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Ccr.Core;
using W3C.Soap;

namespace DormeNia.AlleTo.Proxy
{
    /// <summary>
    /// Drive the VEX Rover Drive Base Over a Distance
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [Description("Runs the VEX Rover Drive at the specified left and right motor power.\nOptionally stop afer specified degrees.")]
    public class DriveDistance : Update<SetDriveRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public DriveDistance() {}
        public DriveDistance(SetDriveRequest body) : base(body) { }
        /// <summary>
        /// Lets the caller supply the port on which the success reply or the Fault will be posted.
        /// </summary>
        public DriveDistance(SetDriveRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort) { }
    }
}
