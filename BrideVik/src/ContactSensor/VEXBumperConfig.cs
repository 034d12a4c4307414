/*
 * Holds the settings and last reading of one VEX contact sensor: where it is plugged and mounted,
 * how it is configured, and whether it was last seen pressed. CopyTo and Clone copy the same eight
 * properties one by one. Serialize and Deserialize write and read them on a binary stream and must
 * keep exactly the same field order. VEXBumperState keeps a list of these objects and builds new
 * ones in its Deserialize and FromGenericState.
 */
using System;
using System.ComponentModel;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.Serializer;
using Microsoft.Robotics.PhysicalModel.Proxy;
using IxreLix.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using System.Xml.Serialization;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.ContactSensor
{
    [DataContract()]
    public class VEXBumperConfig : IDssSerializable, ICloneable
    {
        public VEXBumperConfig()
        {
            // Gives a newly built config a Pose, so Serialize has one to write even if Pose was
            // never set.
            _pose = new Pose();
        }

        /// <summary>
        /// Defaults to SensorPort_None until a port is set.
        /// </summary>
        private SensorPort _sensorPort = SensorPort.SensorPort_None;

        [DataMember()]
        [Description("The port (1-16) in which the sensor is plugged.")]
        public SensorPort SensorPort
        {
            get { return _sensorPort; }
            set { _sensorPort = value; }
        }

        private string _name;
        /// <summary>
        /// Name of the sensor
        /// </summary>
        [Description("The descriptive name for this sensor.")]
        [DataMember()] 
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private SensorDefinition.SensorType _sensorType;

        [DataMember()]
        [Description("The sensor types.")]
        public SensorDefinition.SensorType SensorType
        {
            get { return _sensorType; }
            set { _sensorType = value; }
        }

        /// <summary>
        /// Both thresholds start at 0: this one is set explicitly, and ThresholdHigh keeps the int
        /// default.
        /// </summary>
        private int _thresholdLow = 0;

        [DataMember()]
        [Description("The lowest value which will trigger a contact event.")]
        public int ThresholdLow
        {
            get { return _thresholdLow; }
            set { _thresholdLow = value; }
        }

        private int _thresholdHigh;

        [Description("The highest value which will trigger a contact event.")]
        [DataMember()]
        public int ThresholdHigh
        {
            get { return _thresholdHigh; }
            set { _thresholdHigh = value; }
        }

        private Pose _pose;
        /// <summary>
        /// Position of sensor, including orientation
        /// </summary>
        [DataMember()]
        [Description("The position and orientation of the light sensor.")]
        public Pose Pose
        {
            get { return _pose; }
            set { _pose = value; }
        }

        private bool _pressed = false;

        /// <summary>
        /// The negative Order places this member ahead of the default-ordered ones in the data
        /// contract, and Browsable(false) hides it from property-grid editors.
        /// </summary>
        [Browsable(false)]
        [DataMember(Order = -1)]
        [Description("Whether the button has been pressed")]
        public bool Pressed
        {
            get { return this._pressed; }
            set { this._pressed = value; }
        }

        /// <summary>
        /// Last time sensor was measured
        /// </summary>
        DateTime _timestamp;
        /// <summary>
        /// XmlOmitDefaultValue together with the DefaultValue of DateTime.MinValue leaves the
        /// timestamp out of XML output while it was never set.
        /// </summary>
        [Description("Identifies the timestamp of the sensor reading.")]
        [Browsable(false)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        public DateTime TimeStamp { get { return _timestamp; } set { _timestamp = value; } }

        /// <summary>
        /// IDssSerializable copy interface
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            // A null target or one of another type fails the cast and ends in an
            // ArgumentException, so nothing is copied.
            VEXBumperConfig typedTarget = target as VEXBumperConfig;
            if (typedTarget == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            typedTarget.SensorPort = SensorPort;
            typedTarget.Name = Name;
            typedTarget.Pose = Pose;
            typedTarget.Pressed = Pressed;
            typedTarget.SensorType = SensorType;
            typedTarget.ThresholdHigh = ThresholdHigh;
            typedTarget.ThresholdLow = ThresholdLow;
            typedTarget.TimeStamp = TimeStamp;
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            // Builds a new config with all eight property values, so a later change to a scalar
            // property of either object does not affect the other.
            VEXBumperConfig cloned = new VEXBumperConfig()
            {
                SensorPort = this.SensorPort,
                Name = this.Name,
                Pose = this.Pose,
                Pressed = this.Pressed,
                SensorType = this.SensorType,
                ThresholdHigh = this.ThresholdHigh,
                ThresholdLow = this.ThresholdLow,
                TimeStamp = this.TimeStamp
            };

            return cloned;
        }

        #endregion

        #region IDssSerializable Members
        
        /// <summary>
        /// Writes the fields in the order Name, Pose, Pressed, SensorPort, SensorType,
        /// ThresholdHigh, ThresholdLow, TimeStamp. Any change here must be matched in Deserialize,
        /// or every later value on the stream is read from the wrong offset.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
		{
            // BinaryWriter.Write(string) throws on null, so a null Name is written as an empty string.
            writer.Write(Name ?? string.Empty);
            Pose.Serialize(writer);
            writer.Write(Pressed);
            // Both enums are written as their int values and cast back in Deserialize.
            writer.Write((int)SensorPort);
            writer.Write((int)SensorType);
            writer.Write(ThresholdHigh);
            writer.Write(ThresholdLow);
            BinarySerializationHelper.SerializeDateTime(TimeStamp, writer);
        }

		/// <summary>
		/// Fills this instance in place and returns it. VEXBumperState calls this method and
		/// ignores the return value, so the in-place fill is what matters.
		/// </summary>
		public virtual object Deserialize(System.IO.BinaryReader reader)
		{
            // Reads back in the order Serialize wrote. A name stored as null comes back as an
            // empty string, because Serialize writes null as empty.
            Name = reader.ReadString();
            Pose = (Pose)Pose.Deserialize(reader);
            Pressed = reader.ReadBoolean();
            // The int is cast straight back to the enum without a range check, so the value read
            // is kept as it is.
            SensorPort = (SensorPort)reader.ReadInt32();
            SensorType = (SensorDefinition.SensorType)reader.ReadInt32();
            ThresholdHigh = reader.ReadInt32();
            ThresholdLow = reader.ReadInt32();
            TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);

            return this;
		}
        
        #endregion
    }
}
