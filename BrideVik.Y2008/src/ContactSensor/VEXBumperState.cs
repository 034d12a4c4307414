using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using RC = Microsoft.Robotics.Services.ContactSensor.Proxy;

namespace BrideVik.ContactSensor
{
    /// <summary>
    /// VEX bumper (contact sensor) configuration: one sensor on one controller port.
    /// </summary>
    [DataContract]
    public class VEXBumperConfig
    {
        /// <summary>
        /// The port (1-16) in which the sensor is plugged.
        /// </summary>
        [DataMember, Description("The port (1-16) in which the sensor is plugged.")]
        public int HardwareIdentifier;

        [DataMember, Description("The name of the sensor.")]
        public string Name;

        [DataMember, Description("The type of the sensor.")]
        public IxreLix.Proxy.SensorDefinition.SensorType SensorType;

        /// <summary>
        /// Lowest raw value that counts as pressed.
        /// </summary>
        [DataMember, Description("Lowest raw value that counts as pressed.")]
        public int ThresholdLow;

        /// <summary>
        /// Highest raw value that counts as pressed.
        /// </summary>
        [DataMember, Description("Highest raw value that counts as pressed.")]
        public int ThresholdHigh;
    }

    /// <summary>
    /// VEX bumper state: the configuration of each sensor and the generic contact sensor array.
    /// </summary>
    [DataContract]
    public class VEXBumperState
    {
        [DataMember, Description("The configuration of each contact sensor.")]
        public List<VEXBumperConfig> BumperConfigList = new List<VEXBumperConfig>();

        [DataMember, Description("The contact sensors.")]
        public RC.ContactSensorArrayState ContactSensorArrayState;

        [DataMember, Description("The service status.")]
        public VEXBumperStatus Status;
    }

    /// <summary>
    /// VEX Bumper UpdateConfig Operation
    /// </summary>
    public class UpdateConfig : Update<List<VEXBumperConfig>, PortSet<DefaultUpdateResponseType, Fault>>
    {
    }

    /// <summary>
    /// VEX Bumper QueryConfig Operation
    /// </summary>
    public class QueryConfig : Query<VEXBumperState, PortSet<VEXBumperState, Fault>>
    {
    }

    /// <summary>
    /// VEX Bumper Operations Port
    /// </summary>
    public class ContactSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, RC.Get, RC.Replace, RC.Update, RC.ReliableSubscribe, RC.Subscribe, UpdateConfig, QueryConfig, HttpGet>
    {
    }
}
