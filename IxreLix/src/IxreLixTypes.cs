/*
 * Defines the data-contract enumerations for the VEX connection state and for numbered sensor,
 * motor and interrupt ports, plus a command that presets an encoder's tick count. VEXResetEncoder
 * builds on VEXCommand with the encoder preset command code and passes 5 to the base constructor.
 * Its accessors read and write the command's Data bytes: byte 0 holds the sensor port number and
 * bytes 1 to 4 hold the preset value. The port enums use 0 for "no port", so each numeric value
 * equals the port number stored in a command byte.
 */
using System;
using System.ComponentModel;
using Microsoft.Dss.Core.Attributes;

using System.IO.Ports;

namespace IxreLix
{
    using xml = System.Xml;
    using W3C.Soap;



    #region Enumerations

    /// <summary>
    /// The VEX connection state.
    /// </summary>
    [DataContract]
    [Description("The VEX connection state.")]
    public enum VEXConnectionStatus
    {
        [Description("Not Connected")]
        NotConnected = 0,
        Connected,
        /// <summary>
        /// Connected and ConnectedVEXToPc are implicitly numbered 1 and 2, so inserting a member
        /// above them would change their serialized values.
        /// </summary>
        ConnectedVEXToPc
    }


    /// <summary>
    /// Sensor port used.
    /// </summary>
    [Description ("Sensor port used.")]
    [DataContract]
    public enum SensorPort
    {
        /// <summary>
        /// Because SensorPort_None is 0, a default-initialized SensorPort means no port, and ports
        /// 1 to 16 fit in the single byte the command stores.
        /// </summary>
        [Description ("No port used")]
        SensorPort_None  = 0,
        [Description ("Sensor Port 1")]
        SensorPort_1     = 1,
        [Description ("Sensor Port 2")]
        SensorPort_2     = 2,
        [Description ("Sensor Port 3")]
        SensorPort_3     = 3,
        [Description ("Sensor Port 4")]
        SensorPort_4     = 4,
        [Description ("Sensor Port 5")]
        SensorPort_5     = 5,
        [Description ("Sensor Port 6")]
        SensorPort_6     = 6,
        [Description ("Sensor Port 7")]
        SensorPort_7     = 7,
        [Description ("Sensor Port 8")]
        SensorPort_8     = 8,
        [Description ("Sensor Port 9")]
        SensorPort_9     = 9,
        [Description ("Sensor Port 10")]
        SensorPort_10    = 10,
        [Description ("Sensor Port 11")]
        SensorPort_11    = 11,
        [Description ("Sensor Port 12")]
        SensorPort_12    = 12,
        [Description ("Sensor Port 13")]
        SensorPort_13    = 13,
        [Description ("Sensor Port 14")]
        SensorPort_14    = 14,
        [Description ("Sensor Port 15")]
        SensorPort_15    = 15,
        [Description ("Sensor Port 16")]
        SensorPort_16    = 16
    }

    /// <summary>
    /// Motor port used.
    /// </summary>
    [Description ("Motor port used.")]
    [DataContract]
    public enum MotorPort
    {
        /// <summary>
        /// The same numbering holds here: 0 means no motor, and 1 to 8 are the physical motor
        /// ports.
        /// </summary>
        [Description ("No port used")]
        MotorPort_None   = 0,
        [Description ("Motor Port 1")]
        MotorPort_1      = 1,
        [Description ("Motor Port 2")]
        MotorPort_2      = 2,
        [Description ("Motor Port 3")]
        MotorPort_3      = 3,
        [Description ("Motor Port 4")]
        MotorPort_4      = 4,
        [Description ("Motor Port 5")]
        MotorPort_5      = 5,
        [Description ("Motor Port 6")]
        MotorPort_6      = 6,
        [Description ("Motor Port 7")]
        MotorPort_7      = 7,
        [Description ("Motor Port 8")]
        MotorPort_8      = 8
    }

    /// <summary>
    /// Interrupt port used.
    /// </summary>
    [Description ("Interrupt port used.")]
    [DataContract]
    public enum InterruptPort
    {
        /// <summary>
        /// Interrupt ports follow the same pattern, with 0 for none and 1 to 6 for the ports.
        /// </summary>
        [Description ("No port used")]
        InterruptPort_None  = 0,
        [Description ("Interrupt Port 1")]
        InterruptPort_1     = 1,
        [Description ("Interrupt Port 2")]
        InterruptPort_2     = 2,
        [Description ("Interrupt Port 3")]
        InterruptPort_3     = 3,
        [Description ("Interrupt Port 4")]
        InterruptPort_4     = 4,
        [Description ("Interrupt Port 5")]
        InterruptPort_5     = 5,
        [Description ("Interrupt Port 6")]
        InterruptPort_6     = 6
    }
    #endregion Enumerations

    /// <summary>
    /// This class sets the ticks in an encoder back to 0.
    /// </summary>
    [DataContract()]
    public class VEXResetEncoder : VEXCommand
    {
        /// <summary>
        /// The default constructor of the VEXResetEncoder class.
        /// </summary>
        public VEXResetEncoder()
            : base (VEXHelper.VEXCommandCode.EncoderPresetCmd, 5)
        {
        }
        /// <summary>
        /// The DataMember of the Sensor property.
        /// </summary>
        [DataMember]
        public SensorDefinition Sensor
        {
            get
            {
                // A new SensorDefinition is built on every read, so changing fields on the
                // returned object leaves the command untouched; assign the whole Sensor property
                // instead.
                SensorDefinition Parameter = new SensorDefinition();
                Parameter.Type = SensorDefinition.SensorType.Encoder;
                // With an empty Data buffer the port is left unset and only the encoder type is
                // filled in.
                if (Data.Length >= 1)
                    Parameter.Port = (SensorPort)Data[0];
                return Parameter;
            }
            set
            {
                // Only the port is written and value.Type is ignored, so the getter always reports
                // an encoder. If Data is empty, the write is silently dropped.
                if (Data.Length >= 1)
                    Data[0] = (byte)(value.Port);
            }
        }
        /// <summary>
        /// The DataMember of the PresetValue property.
        /// </summary>
        [DataMember]
        public uint PresetValue
        {
            get
            {
                // The preset value occupies bytes 1 to 4, so at least 5 bytes are needed; a
                // shorter buffer reads as 0.
                if (Data.Length >= 5)
                    return (GetUInt32(1));
                else
                    return 0;
            }
            set
            {
                // Writes to a buffer shorter than 5 bytes are dropped without error.
                if (Data.Length >= 5)
                    SetUInt32(1, value);
            }
        }
    }
}
