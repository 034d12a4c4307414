/*
 * Carries one analog input reading together with its identity and placement: the sensor port and
 * name, the raw and normalized values, the time of the reading and the sensor's pose. The fields
 * are exposed as data-contract properties, while CopyTo, Clone, Serialize and Deserialize give a
 * direct field copy and a binary encoding. Deserialize reads fields in exactly the order Serialize
 * writes them, so any added field must go at the same position in both.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using description = System.ComponentModel.DescriptionAttribute;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Dss.Services.Serializer;
using System.IO;

namespace BrideVik.AnalogInput.Proxy
{
    [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.analoginput.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.analoginput.html", ElementName = "AnalogInputState")]
    [description("Specifies the FENROTEC Analog Input state.")]
    public class AnalogInputState : IDssSerializable, ICloneable
    {
        IxreLix.Proxy.SensorPort _SensorPort;
        /// <summary>
        /// Specifies the FENROTEC Sensor Port.
        /// </summary>
        [DataMember(Order = -1)]
        [description("Specifies the FENROTEC Sensor Port.")]
        public IxreLix.Proxy.SensorPort SensorPort
        {
            get
            {
                return _SensorPort;
            }
            set
            {
                _SensorPort = value;
            }
        }

        string _Name;
        /// <summary>
        /// Specifies a user friendly name for the FENROTEC Analog Input.
        /// </summary>
        [DataMember(Order = -1)]
        [description("Specifies a user friendly name for the FENROTEC Analog Input.")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Documented as 0 to 1 relative to the raw range, but nothing in this class clamps or
        /// checks it; the value is stored as given.
        /// </summary>
        double _NormalizedMeasurement;
        /// <summary>
        /// Provides the normalized input value (relative to the RawMeasurementRange property).  This value is in the range from 0 to 1.
        /// </summary>
        [DataMember(Order = -1)]
        [description("Provides the normalized input value (relative to the RawMeasurementRange property).  This value is in the range from 0 to 1.")]
        [System.ComponentModel.Browsable(false)]
        public double NormalizedMeasurement
        {
            get
            {
                return _NormalizedMeasurement;
            }
            set
            {
                _NormalizedMeasurement = value;
            }
        }

        /// <summary>
        /// Raw sensor count as supplied; this class does not derive it from NormalizedMeasurement
        /// or the reverse.
        /// </summary>
        int _RawMeasurement;
        /// <summary>
        /// Provides the raw input value from the sensor.
        /// </summary>
        [DataMember(Order = -1)]
        [description("Provides the raw input value from the sensor.")]
        [System.ComponentModel.Browsable(false)]
        public int RawMeasurement
        {
            get
            {
                return _RawMeasurement;
            }
            set
            {
                _RawMeasurement = value;
            }
        }

        /// <summary>
        /// With XmlOmitDefaultValue and the DefaultValue attribute matching DateTime's default
        /// value, an unset timestamp is left out of XML output.
        /// </summary>
        System.DateTime _TimeStamp;
        /// <summary>
        /// Identifies the timestamp of the sensor reading.
        /// </summary>
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        [description("Identifies the timestamp of the sensor reading.")]
        [DefaultValue(typeof(System.DateTime), "0001-01-01T00:00:00")]
        [System.ComponentModel.Browsable(false)]
        public System.DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                _TimeStamp = value;
            }
        }

        Pose _Pose;
        /// <summary>
        /// The position and orientation of the Analog Input sensor.
        /// </summary>
        [DataMember(Order = -1)]
        [description("The position and orientation of the Analog Input sensor.")]
        public Pose Pose
        {
            get
            {
                return _Pose;
            }
            set
            {
                _Pose = value;
            }
        }
        /// <summary>
        /// Parameterless constructor; Clone uses it to create the blank target it fills.
        /// </summary>
        public AnalogInputState()
        {}

        /// <summary>
        /// Assigns every field, including _Pose, directly to the target's backing fields, so
        /// setters are bypassed; a target that is not an AnalogInputState throws
        /// InvalidCastException on the cast.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            AnalogInputState casted_target = (AnalogInputState)target;
            casted_target._SensorPort = _SensorPort;
            casted_target._Name = _Name;
            casted_target._NormalizedMeasurement = _NormalizedMeasurement;
            casted_target._RawMeasurement = _RawMeasurement;
            casted_target._TimeStamp = _TimeStamp;
            casted_target._Pose = _Pose;        
        }

        public virtual object Clone()
        {
            AnalogInputState target = new AnalogInputState();
            this.CopyTo(target);

            return target;
        }

        /// <summary>
        /// Binary layout, in order: port as Int32, a presence byte (0 or 1) then the name string if
        /// present, the normalized value as a double, the raw value as Int32, the timestamp through
        /// the DSS serialization helper, and finally the pose's own serialized form.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write((Int32)_SensorPort);
            // A flag byte stands in for null because BinaryWriter cannot write a null string.
            if (_Name == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(_Name);
            }
            writer.Write(_NormalizedMeasurement);
            writer.Write(_RawMeasurement);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
            _Pose.Serialize(writer);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            _SensorPort = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
            // When the flag is 0 no string is read and _Name is left as it was.
            if (reader.ReadByte() != 0)
            {
                _Name = reader.ReadString();
            }
            _NormalizedMeasurement = reader.ReadDouble();
            _RawMeasurement = reader.ReadInt32();
            _TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // A new Pose is created and deserialized from the stream, and the returned object is
            // cast back to Pose.
            _Pose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)(new Microsoft.Robotics.PhysicalModel.Proxy.Pose()).Deserialize(reader);
            return this;        
        }
    }
}
