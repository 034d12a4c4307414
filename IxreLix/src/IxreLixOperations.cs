using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace IxreLix
{
    /// <summary>
    /// Disconnects from the controller hardware.
    /// </summary>
    [DataContract]
    [Description("Disconnects from the VEX Hardware.")]
    public class DisconnectRequest
    {
    }

    [DataContract]
    public class DisconnectFromHardware : Update<DisconnectRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public DisconnectFromHardware() { }
        public DisconnectFromHardware(DisconnectRequest body) { this.Body = body; }
    }

    /// <summary>
    /// The new power of each listed motor port.
    /// </summary>
    [DataContract]
    public class SetMotorList
    {
        [DataMember]
        public List<SetMotor> Motors { get; set; }
    }

    /// <summary>
    /// The new state of each listed output port.
    /// </summary>
    [DataContract]
    public class SetOutputPortList
    {
        [DataMember]
        public List<SetOutputPort> UpdatePorts { get; set; }
    }

    /// <summary>
    /// The motor and output changes that the update concentrator merges into one frame each.
    /// </summary>
    [DataContract]
    [Description("Set the specified outputs to the value(s) given.")]
    public class InternalSetOutputsRequest
    {
        [DataMember]
        public SetMotorList motorUpdateList;

        [DataMember]
        public SetOutputPortList outputPortUpdateList;
    }

    /// <summary>
    /// Identifies Categories to group VEX services together.
    /// </summary>
    [DataContract]
    public class VEXCategories
    {
        [Description("Indicates that the service works specifically with the VEX Controller service.")]
        public const string VEX = "http://schemas.ixrelix.com/categories/robotics/VEX/vex.html";
    }

    public class InternalSetOutputs : Update<InternalSetOutputsRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
    }
}
