using System;
using System.Timers;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using System.Security.Cryptography;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

namespace IxreLix
{
    /// <summary>
    /// State information about an I/O port in a FENROTEC robot.
    /// </summary>
    [global::Microsoft.Dss.Core.Attributes.DataContract]
    public class PortSensorData
    {
        /// <summary>
        /// Sensor type.
        /// </summary>
        [global::Microsoft.Dss.Core.Attributes.DataMember]
        public SensorDefinition.SensorType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// State of the sensor on the port. 
        /// For binary type sensors and encoders: 0, 65535.
        /// For analog type sensors: 0 - 65535.
        /// For sonar:  0 - 65535 representing an unsigned int in tenths of inches.
        /// </summary>
        [global::Microsoft.Dss.Core.Attributes.DataMember]
        public ushort Value
        {
            get
            {
                // Binary sensor types read as 0 or 65535 only, whatever is stored. Types not
                // listed, including None, always read as 0.
                switch (Type)
                {
                    case (SensorDefinition.SensorType.Sonar):
                    case (SensorDefinition.SensorType.AnalogInput):
                    case (SensorDefinition.SensorType.LightSensor):
                    case (SensorDefinition.SensorType.Potentiometer):
                    case (SensorDefinition.SensorType.Gyro):
                    case (SensorDefinition.SensorType.Accelerometer):
                    case (SensorDefinition.SensorType.LineTracker):
                        return _value;
                    case (SensorDefinition.SensorType.DigitalInput):
                    case (SensorDefinition.SensorType.DigitalOutput):
                    case (SensorDefinition.SensorType.Button):
                    case (SensorDefinition.SensorType.Limit):
                    case (SensorDefinition.SensorType.Encoder):
                        return ((_value != 0) ? UInt16.MaxValue : UInt16.MinValue);
                    default:
                        return 0;
                }
            }
            set
            {
                // Types not listed here, including None, leave the stored value unchanged. A value
                // set before the type is assigned is discarded.
                switch (Type)
                {
                    case (SensorDefinition.SensorType.Sonar):
                    case (SensorDefinition.SensorType.AnalogInput):
                    case (SensorDefinition.SensorType.LightSensor):
                    case (SensorDefinition.SensorType.Potentiometer):
                    case (SensorDefinition.SensorType.Gyro):
                    case (SensorDefinition.SensorType.Accelerometer):
                    case (SensorDefinition.SensorType.LineTracker):
                        _value = value;
                        break;
                    case (SensorDefinition.SensorType.DigitalInput):
                    case (SensorDefinition.SensorType.DigitalOutput):
                    case (SensorDefinition.SensorType.Button):
                    case (SensorDefinition.SensorType.Limit):
                    case (SensorDefinition.SensorType.Encoder):
                        // Any nonzero input is normalised, so setting 1 stores 65535.
                        _value = ((value != 0) ? UInt16.MaxValue : UInt16.MinValue);
                        break;
                }
            }
        }
        private SensorDefinition.SensorType _type = SensorDefinition.SensorType.None;
        private UInt16 _value = 0;
    }

    /// <summary>
    /// State information about the I/O ports in a FENROTEC robot.
    /// </summary>
    [DataContract]
    public class SensorConfig : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Sets or retrieves a value indicating which ports have recently changed.
        /// </summary>
        [Flags]
        public enum Mask : uint
        {
            Change1 = 1,
            Change2 = 2,
            Change3 = 4,
            Change4 = 8,
            Change5 = 0x10,
            Change6 = 0x20,
            Change7 = 0x40,
            Change8 = 0x80,
            Change9 = 0x100,
            Change10 = 0x200,
            Change11 = 0x400,
            Change12 = 0x800,
            Change13 = 0x1000,
            Change14 = 0x2000,
            Change15 = 0x4000,
            Change16 = 0x8000,
        }

        /// <summary>
        /// Bit n marks port n, counting from zero, as recently changed, matching the Mask values.
        /// </summary>
        private UInt32 _changes = 0;

        private PortSensorData[] _sensor = new PortSensorData[16];
   
        public SensorConfig()
        {
            // Every entry is filled so that indexing a port never yields null.
            for(int p = 0; p < 16; ++p)
            {
                _sensor[p] = new PortSensorData();
            }
        }

        /// <summary>
        /// Sets or retrieves values indicating the state and type of the sensor on each port
        /// </summary>
        [DataMember]
        public PortSensorData[] Sensors
        {
            get
            {
                return _sensor;
            }

            set
            {
                // The array is replaced by reference, not copied. The other members index ports 0
                // to 15, so an array shorter than 16 makes them throw.
                _sensor = value;
            }
        }

        /// <summary>
        /// Set the value of the sensor on the specified port
        /// </summary>
        /// <param name="port">The port number of the sensor</param>
        /// <param name="value">The value of the sensor</param>
        public void SetAnalogValue(int port, UInt16 value)
        {
            // The stored result depends on the port's type. Binary types collapse to 0 or 65535,
            // and unknown types ignore the write.
            _sensor[port].Value = value;
        }

        /// <summary>
        /// Sets or retrieves an array of values indicating the current analog state of the sensors
        /// </summary>
        [DataMember]
        public UInt16[] AnalogValues
        {
            get
            {
                // A new array is built on each read, so callers get a snapshot of the 16 port
                // values.
                UInt16[] retval = new UInt16[16];

                for (int i = 0; i < 16; ++i)
                {
                    retval[i] = _sensor[i].Value;
                }

                return retval;
            }
            set
            {
                // Only take user values for valid ports.
                for (int i = 0; i < value.Length && i < 16; ++i)
                {
                    _sensor[i].Value = value[i];
                }
            }
        }

        /// <summary>
        /// Sets the value of the port at the specified position
        /// </summary>
        /// <param name="port">The port number of the sensor</param>
        /// <param name="value">The value to set the sensor</param>
        public void SetBinaryValue(int port, bool value)
        {
            // For binary types the 1 is stored as 65535. For analog types it is stored as 1.
            _sensor[port].Value = (UInt16)(value ? 1 : 0);
        }

        /// <summary>
        /// Sets or retrieves an array of values indicating the current binary state of the sensors
        /// </summary>
        [DataMember]
        public bool[] BinaryValues
        {
            get
            {
                bool[] retval = new bool[16];

                for (int i = 0; i < 16; ++i)
                {
                    // Any nonzero value counts as true, so an analog reading of 1 reads as on.
                    retval[i] = (_sensor[i].Value == 0 ? false : true);
                }

                return retval;
            }
            set
            {
                // Only take user values for valid ports.
                for (int i = 0; i < value.Length && i < 16; ++i)
                {
                    _sensor[i].Value = (UInt16)(value[i] ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Sets or retrieves a value indicating which ports have recently changed.
        /// </summary>
        [DataMember]
        public UInt32 Changes
        {
            get
            {
                return _changes;
            }
            set
            {
                _changes = value;
            }
        }

        /// <summary>
        /// Set the flag indicating that the specified port has recently changed, base 0.
        /// </summary>
        /// <param name="port">The port number to change</param>
        public void SetChanged(int port)
        {
            // Port is zero-based, so port 0 sets Change1 and port 5 sets 0x20, which is Change6.
            // C# masks a UInt32 shift count to 5 bits, so port 32 sets the same bit as port 0.
            _changes |= (((UInt32)1) << port);
        }

        #region ICloneable Members

        public object Clone()
        {
            SensorConfig clone = new SensorConfig();

            for (int i = 0; i < _sensor.Length; ++i)
            {
                clone.AnalogValues[i] = this.AnalogValues[i];
                clone.BinaryValues[i] = this.BinaryValues[i];
                // Type is copied before Value because the Value setter depends on the current
                // type. Under the initial None type the value would be dropped.
                clone.Sensors[i].Type = this.Sensors[i].Type;
                clone.Sensors[i].Value = this.Sensors[i].Value;
            }

            clone.Changes = this.Changes;

            return clone;
        }

        #endregion

        #region IDssSerializable Members

        public virtual void CopyTo(IDssSerializable y)
        {
            SensorConfig x = y as SensorConfig;
            if (x == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            for (int i = 0; i < this.Sensors.Length; ++i )
            {
                x.AnalogValues[i] = this.AnalogValues[i];
                x.BinaryValues[i] = this.BinaryValues[i];
                // Type is set before Value for the same reason as in Clone. The Value setter on
                // the target depends on its type.
                x.Sensors[i].Type = this.Sensors[i].Type;
                x.Sensors[i].Value = this.Sensors[i].Value;
            }

            x.Changes = this.Changes;
        }

	    /// <summary>
	    /// Writes each port as a UInt16 analog value, a Boolean, an Int32 type and a UInt16 value
	    /// (9 bytes), then the UInt32 change mask. With 16 ports that is 16 * 9 + 4 = 148 bytes.
	    /// Deserialize must read in exactly this order.
	    /// </summary>
	    public virtual void Serialize(System.IO.BinaryWriter writer)
		{
            for (int i = 0; i < this.Sensors.Length; ++i)
            {
                writer.Write(this.AnalogValues[i]);
                writer.Write(this.BinaryValues[i]);
                writer.Write((Int32)this.Sensors[i].Type);
                writer.Write(this.Sensors[i].Value);
            }
            writer.Write(this.Changes);
		}
		
		/// <summary>
		/// Returns Object for use by other code
		/// </summary>
		public virtual object Deserialize(System.IO.BinaryReader reader)
		{
            for (int i = 0; i < this.Sensors.Length; ++i)
            {
                this.AnalogValues[i] = reader.ReadUInt16();
                this.BinaryValues[i] = reader.ReadBoolean();
                // The type is read before the value is assigned because the Value setter filters
                // by type. A port read back as None keeps its earlier value.
                this.Sensors[i].Type = (SensorDefinition.SensorType)reader.ReadInt32();
                this.Sensors[i].Value = reader.ReadUInt16();
            }
            // The mask is read last, mirroring Serialize.
            this.Changes = reader.ReadUInt32();

			// Fills this instance in place and returns it.
			return this;
		}

        #endregion
    }
}
