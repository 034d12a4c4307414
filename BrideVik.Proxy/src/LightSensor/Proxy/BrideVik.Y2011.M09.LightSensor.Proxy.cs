/*
 * Defines the data types for a light sensor service proxy and a Get operation that answers with
 * the state or a SOAP fault. The state record holds a port, name, reading, timestamp and pose, and
 * the configuration record holds a name and port. Both records implement binary serialization by
 * hand: a string that may be null is preceded by a one-byte presence flag, and enums travel as
 * Int32. Serialize and Deserialize must therefore keep the same field order. Clone creates a blank
 * instance and fills it through CopyTo.
 */
using System;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using System.ComponentModel;
using System.Xml.Serialization;
using pxgp = Microsoft.Robotics.PhysicalModel.Proxy;

namespace BrideVik.LightSensor.Proxy
{
    [Description("Specifies the VEX Light Sensor state.")]
    [XmlRoot(ElementName = "LightSensorState", Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html")]
    [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html")]
    public class LightSensorState : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Enum value, written to the binary form as its Int32 value.
        /// </summary>
        private IxreLix.Proxy.SensorPort _SensorPort;
        private string _Name;
        private int _Intensity;
        private System.DateTime _TimeStamp;
        private pxgp.Pose _Pose;

        public LightSensorState()
        {
        }

        [DataMember(Order = -1)]
        [Description("Specifies the VEX Sensor Port.")]
        public IxreLix.Proxy.SensorPort SensorPort
        {
            get { return _SensorPort; }
            set { _SensorPort = value; }
        }

        [DataMember(Order = -1)]
        [Description("Specifies a user friendly name for the VEX Light Sensor.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [DataMember(Order = -1)]
        [Description("Indicates the intensity of the current light reading.")]
        [Browsable(false)]
        public int Intensity
        {
            get { return _Intensity; }
            set { _Intensity = value; }
        }

        /// <summary>
        /// Gets or sets timestamp
        /// </summary>
        [DataMember(Order = -1, XmlOmitDefaultValue=true)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [Description("Identifies the timestamp of the sensor reading.")]
        [Browsable(false)]
        public System.DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        [DataMember(Order = -1)]
        [Description("The position and orientation of the light sensor.")]
        public pxgp.Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }

        /// <summary>
        /// The cast throws when target is not a LightSensorState; each field is assigned directly
        /// with no nested cloning.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            LightSensorState typedTarget = (LightSensorState)target;
            typedTarget._SensorPort = _SensorPort;
            typedTarget._Name = _Name;
            typedTarget._Intensity = _Intensity;
            typedTarget._TimeStamp = _TimeStamp;
            typedTarget._Pose = _Pose;
        }

        public virtual object Clone()
        {
            LightSensorState clone = new LightSensorState();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Writes in this order: port as Int32, a presence byte and then the name, intensity,
        /// timestamp, and finally the pose's own serialization; for example, a null name writes
        /// byte 0 and no string.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write((int)_SensorPort);
            if (_Name == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(_Name);
            }
            writer.Write(_Intensity);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
            ((IDssSerializable)_Pose).Serialize(writer);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            _SensorPort = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
            // A zero flag skips ReadString and leaves _Name at whatever value it already had,
            // since the field is not reset first.
            if (reader.ReadByte() != 0)
            {
                _Name = reader.ReadString();
            }
            _Intensity = reader.ReadInt32();
            _TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // A fresh Pose reads its own fields, and the object result is cast back to Pose.
            _Pose = (pxgp.Pose)((IDssSerializable)new pxgp.Pose()).Deserialize(reader);
            // Returning this hands back the same instance that was filled in place.
            return this;
        }
    }

    /// <summary>
    /// LightSensor Configuration
    /// </summary>
    [XmlRoot(ElementName = "LightSensorConfig", Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html")]
    [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html")]
    [Description("Specifies the VEX Light Sensor Configuration.")]
    public class LightSensorConfig : IDssSerializable, ICloneable
    {
        private string _Name;
        private IxreLix.Proxy.SensorPort _SensorPort;

        public LightSensorConfig()
        {
        }

        /// <summary>
        /// Sets only the port; Name stays null until assigned.
        /// </summary>
        public LightSensorConfig(IxreLix.Proxy.SensorPort sensorPort)
        {
            _SensorPort = sensorPort;
        }

        [DataMember(Order = -1)]
        [Description("Specifies a user friendly name for the VEX Light Sensor.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// DataMemberConstructor links this property to the one-argument constructor's parameter.
        /// </summary>
        [DataMember(Order = -1)]
        [DataMemberConstructor(Order = 1)]
        [Description("Specifies the VEX Sensor Port.")]
        public IxreLix.Proxy.SensorPort SensorPort
        {
            get { return _SensorPort; }
            set { _SensorPort = value; }
        }

        /// <summary>
        /// Same direct field assignment as the state record; a target of another type makes the
        /// cast throw.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            LightSensorConfig typedTarget = (LightSensorConfig)target;
            typedTarget._Name = _Name;
            typedTarget._SensorPort = _SensorPort;
        }

        public virtual object Clone()
        {
            LightSensorConfig clone = new LightSensorConfig();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Field order differs from LightSensorState: the name flag and name come first, then the
        /// port, so the two binary forms cannot be read as each other.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (_Name == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(_Name);
            }
            writer.Write((int)_SensorPort);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // The flag byte decides whether a string follows; with 0, _Name keeps its prior value.
            if (reader.ReadByte() != 0)
            {
                _Name = reader.ReadString();
            }
            _SensorPort = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
            return this;
        }
    }

    /// <summary>
    /// Get Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [Description("Gets the current state of the VEX Light Sensor.")]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, Microsoft.Ccr.Core.PortSet<LightSensorState, W3C.Soap.Fault>>
    {
        /// <summary>
        /// The constructors pass the GetRequestType body and the response port set, which receives
        /// either a LightSensorState or a Fault, through to the DSS base class.
        /// </summary>
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, Microsoft.Ccr.Core.PortSet<LightSensorState, W3C.Soap.Fault> responsePort) : base(body, responsePort) { }
    }
}
