/*
 * Gathers serial connection settings, a connection status, six lists of port and sensor type
 * names, the nested interrupt sensor, port sensor and motor objects, and a name into one state
 * object. It implements the DSS IDssSerializable contract by delegating to the nested types.
 * CopyTo and Deserialize create new InterruptSensorBank, SensorConfig and MotorConfig objects and
 * fill them through those types' own methods. The binary layout is six optional string arrays,
 * three ints, three optional nested objects and an optional name. Serialize and Deserialize must
 * keep that exact sequence.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Xml.Serialization;
using Xml = System.Xml;


namespace IxreLix.Proxy
{
    /// <summary>
    /// VEXState
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXState")]
    [Description("The VEX configuration state.")]
    public class VEXState : IDssSerializable, ICloneable
    {
        
        /// <summary>
        /// Six string arrays of names follow. Each is copied into a new array and, in the binary
        /// form, written as a presence byte plus per-element flags.
        /// </summary>
        private string[] _AvailablePortSensorPorts;
        
        private string[] _AvailablePortSensorTypes;
        
        private string[] _AvailableInterruptPorts;
        
        private string[] _AvailableInterruptSensorTypes;
        
        private string[] _AvailableMotorPorts;
        
        private string[] _AvailableMotorSensorTypes;
        
        /// <summary>
        /// ComPort, BaudRate and Connected are plain values, copied directly and always written as
        /// three 4-byte ints.
        /// </summary>
        private int _ComPort;
        
        private int _BaudRate;
        
        /// <summary>
        /// Stored as an enum but carried in the stream as its int value.
        /// </summary>
        private FENROTECConnectionStatus _Connected;
        
        /// <summary>
        /// The three nested objects may each be null; CopyTo deep-copies each one through its own
        /// CopyTo.
        /// </summary>
        private InterruptSensorBank _InterruptSensors;
        
        private SensorConfig _PortSensors;
        
        private MotorConfig _Motors;
        
        /// <summary>
        /// VEXName
        /// </summary>
        private string _VEXName;

        public VEXState()
        {
        }
        
        /// <summary>
        /// Browsable(false) keeps this out of designer property grids, while DataMember still
        /// includes it in the data contract.
        /// </summary>
        [DataMember(Order=-1)]
        [Browsable(false)]
        public string[] AvailablePortSensorPorts
        {
            get
            {
                return _AvailablePortSensorPorts;
            }
            set
            {
                _AvailablePortSensorPorts = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        public string[] AvailablePortSensorTypes
        {
            get
            {
                return _AvailablePortSensorTypes;
            }
            set
            {
                _AvailablePortSensorTypes = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        public string[] AvailableInterruptPorts
        {
            get
            {
                return _AvailableInterruptPorts;
            }
            set
            {
                _AvailableInterruptPorts = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        public string[] AvailableInterruptSensorTypes
        {
            get
            {
                return _AvailableInterruptSensorTypes;
            }
            set
            {
                _AvailableInterruptSensorTypes = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        public string[] AvailableMotorPorts
        {
            get
            {
                return _AvailableMotorPorts;
            }
            set
            {
                _AvailableMotorPorts = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        public string[] AvailableMotorSensorTypes
        {
            get
            {
                return _AvailableMotorSensorTypes;
            }
            set
            {
                _AvailableMotorSensorTypes = value;
            }
        }
        
        /// <summary>
        /// Unlike the name lists and nested objects, ComPort and BaudRate stay visible in property
        /// grids.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The PC serial port used for the connection.")]
        public int ComPort
        {
            get
            {
                return _ComPort;
            }
            set
            {
                _ComPort = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("The baud rate setting for the connection.")]
        public int BaudRate
        {
            get
            {
                return _BaudRate;
            }
            set
            {
                _BaudRate = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        [Description("The connection state.")]
        public FENROTECConnectionStatus Connected
        {
            get
            {
                return _Connected;
            }
            set
            {
                _Connected = value;
            }
        }
        
        /// <summary>
        /// The getter hands out the stored instance itself, so changes made through it alter this
        /// state; use Clone for an independent copy.
        /// </summary>
        [DataMember(Order=-1)]
        [Browsable(false)]
        public InterruptSensorBank InterruptSensors
        {
            get
            {
                return _InterruptSensors;
            }
            set
            {
                _InterruptSensors = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        public SensorConfig PortSensors
        {
            get
            {
                return _PortSensors;
            }
            set
            {
                _PortSensors = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Browsable(false)]
        public MotorConfig Motors
        {
            get
            {
                return _Motors;
            }
            set
            {
                _Motors = value;
            }
        }
        
        /// <summary>
        /// Left browsable, like ComPort and BaudRate.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The descriptive identifier for the VEX.")]
        public string VEXName
        {
            get
            {
                return _VEXName;
            }
            set
            {
                _VEXName = value;
            }
        }
        
        #region IDssSerializable Members

        /// <summary>
        /// Throws InvalidCastException for a target of another type. Each null source member leaves
        /// the target's member as it was rather than clearing it.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXState casted = (VEXState)target;
            if (_AvailablePortSensorPorts != null)
            {
                int copyLength0 = _AvailablePortSensorPorts.Length;
                string[] targetArr0 = new string[copyLength0];
                // Array.CopyTo copies the string references into the new array. The strings are
                // shared, but since they are immutable only the arrays need to be separate.
                _AvailablePortSensorPorts.CopyTo(targetArr0, 0);
                casted._AvailablePortSensorPorts = targetArr0;
            }
            if (_AvailablePortSensorTypes != null)
            {
                int copyLength1 = _AvailablePortSensorTypes.Length;
                string[] targetArr1 = new string[copyLength1];
                _AvailablePortSensorTypes.CopyTo(targetArr1, 0);
                casted._AvailablePortSensorTypes = targetArr1;
            }
            if (_AvailableInterruptPorts != null)
            {
                int copyLength2 = _AvailableInterruptPorts.Length;
                string[] targetArr2 = new string[copyLength2];
                _AvailableInterruptPorts.CopyTo(targetArr2, 0);
                casted._AvailableInterruptPorts = targetArr2;
            }
            if (_AvailableInterruptSensorTypes != null)
            {
                int copyLength3 = _AvailableInterruptSensorTypes.Length;
                string[] targetArr3 = new string[copyLength3];
                _AvailableInterruptSensorTypes.CopyTo(targetArr3, 0);
                casted._AvailableInterruptSensorTypes = targetArr3;
            }
            if (_AvailableMotorPorts != null)
            {
                int copyLength4 = _AvailableMotorPorts.Length;
                string[] targetArr4 = new string[copyLength4];
                _AvailableMotorPorts.CopyTo(targetArr4, 0);
                casted._AvailableMotorPorts = targetArr4;
            }
            if (_AvailableMotorSensorTypes != null)
            {
                int copyLength5 = _AvailableMotorSensorTypes.Length;
                string[] targetArr5 = new string[copyLength5];
                _AvailableMotorSensorTypes.CopyTo(targetArr5, 0);
                casted._AvailableMotorSensorTypes = targetArr5;
            }
            // Value fields are copied unconditionally, after the six arrays.
            casted._ComPort = _ComPort;
            casted._BaudRate = _BaudRate;
            casted._Connected = _Connected;
            if (_InterruptSensors != null)
            {
                // A new InterruptSensorBank receives the nested copy, so editing the copy's
                // sensors does not affect this state.
                InterruptSensorBank copyValue0 = new InterruptSensorBank();
                ((IDssSerializable)_InterruptSensors).CopyTo(copyValue0);
                casted._InterruptSensors = copyValue0;
            }
            if (_PortSensors != null)
            {
                SensorConfig copyValue1 = new SensorConfig();
                ((IDssSerializable)_PortSensors).CopyTo(copyValue1);
                casted._PortSensors = copyValue1;
            }
            if (_Motors != null)
            {
                MotorConfig copyValue2 = new MotorConfig();
                ((IDssSerializable)_Motors).CopyTo(copyValue2);
                casted._Motors = copyValue2;
            }
            // The name string is shared by reference.
            casted._VEXName = _VEXName;
        }
        
        /// <summary>
        /// Builds a fresh VEXState and fills it through CopyTo, giving new arrays and new nested
        /// objects.
        /// </summary>
        public virtual object Clone()
        {
            VEXState newObj = new VEXState();
            this.CopyTo(newObj);
            return newObj;
        }
        
        /// <summary>
        /// Writes fields in a fixed order with no names, so Deserialize reads purely by position.
        /// Example: with all six lists, all three nested objects and VEXName null, the stream is 6
        /// zero bytes, 12 bytes of ints, 3 zero bytes and a final zero byte, 22 bytes.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((this._AvailablePortSensorPorts == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // Constant int before each array length, which Deserialize reads and skips.
                writer.Write(((int)(1)));
                writer.Write(this._AvailablePortSensorPorts.Length);
                for (int i0 = 0; (i0 < this._AvailablePortSensorPorts.Length); i0 = (i0 + 1))
                {
                    // BinaryWriter.Write(string) does not accept null, so each element gets its
                    // own flag byte and a null is written as a single 0.
                    if ((this._AvailablePortSensorPorts[i0] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        // The string goes out length-prefixed, which lets ReadString know where it
                        // ends.
                        writer.Write(((string)(this._AvailablePortSensorPorts[i0])));
                    }
                }
            }
            // The remaining five lists repeat the same layout in this order; reordering them here
            // requires the same change in Deserialize.
            if ((this._AvailablePortSensorTypes == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._AvailablePortSensorTypes.Length);
                for (int i0 = 0; (i0 < this._AvailablePortSensorTypes.Length); i0 = (i0 + 1))
                {
                    if ((this._AvailablePortSensorTypes[i0] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        writer.Write(((string)(this._AvailablePortSensorTypes[i0])));
                    }
                }
            }
            if ((this._AvailableInterruptPorts == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._AvailableInterruptPorts.Length);
                for (int i0 = 0; (i0 < this._AvailableInterruptPorts.Length); i0 = (i0 + 1))
                {
                    if ((this._AvailableInterruptPorts[i0] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        writer.Write(((string)(this._AvailableInterruptPorts[i0])));
                    }
                }
            }
            if ((this._AvailableInterruptSensorTypes == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._AvailableInterruptSensorTypes.Length);
                for (int i0 = 0; (i0 < this._AvailableInterruptSensorTypes.Length); i0 = (i0 + 1))
                {
                    if ((this._AvailableInterruptSensorTypes[i0] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        writer.Write(((string)(this._AvailableInterruptSensorTypes[i0])));
                    }
                }
            }
            if ((this._AvailableMotorPorts == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._AvailableMotorPorts.Length);
                for (int i0 = 0; (i0 < this._AvailableMotorPorts.Length); i0 = (i0 + 1))
                {
                    if ((this._AvailableMotorPorts[i0] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        writer.Write(((string)(this._AvailableMotorPorts[i0])));
                    }
                }
            }
            if ((this._AvailableMotorSensorTypes == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._AvailableMotorSensorTypes.Length);
                for (int i0 = 0; (i0 < this._AvailableMotorSensorTypes.Length); i0 = (i0 + 1))
                {
                    if ((this._AvailableMotorSensorTypes[i0] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        writer.Write(((string)(this._AvailableMotorSensorTypes[i0])));
                    }
                }
            }
            // Three fixed 4-byte ints, always present, sit between the lists and the nested
            // objects.
            writer.Write(((int)(this._ComPort)));
            writer.Write(((int)(this._BaudRate)));
            // The enum goes out as its underlying int.
            writer.Write(((int)(this._Connected)));
            // Each nested object is a presence byte followed by that object's own Serialize
            // output, which carries its own inner framing.
            if ((this._InterruptSensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                ((IDssSerializable)(this._InterruptSensors)).Serialize(writer);
            }
            if ((this._PortSensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                ((IDssSerializable)(this._PortSensors)).Serialize(writer);
            }
            if ((this._Motors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                ((IDssSerializable)(this._Motors)).Serialize(writer);
            }
            // The name comes last; a 1 flag is followed by the length-prefixed string.
            if ((this._VEXName == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((string)(this._VEXName)));
            }
        }

        /// <summary>
        /// Fills this instance and returns it; fields whose presence byte is 0 keep their current
        /// value. A truncated stream throws EndOfStreamException part way through, after earlier
        /// fields have already been overwritten.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            if ((reader.ReadByte() != 0))
            {
                // Skips the constant int that precedes each length.
                int size0 = reader.ReadInt32();
                int length0 = reader.ReadInt32();
                // A negative length throws here, when the array is allocated.
                this._AvailablePortSensorPorts = new string[length0];
                for (int i0 = 0; (i0 < length0); i0 = (i0 + 1))
                {
                    // Elements flagged 0 stay null in the new array.
                    if ((reader.ReadByte() != 0))
                    {
                        this._AvailablePortSensorPorts[i0] = reader.ReadString();
                    }
                }
            }
            // The next five blocks read the remaining lists in the same order Serialize wrote
            // them.
            if ((reader.ReadByte() != 0))
            {
                int size1 = reader.ReadInt32();
                int length1 = reader.ReadInt32();
                this._AvailablePortSensorTypes = new string[length1];
                for (int i1 = 0; (i1 < length1); i1 = (i1 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._AvailablePortSensorTypes[i1] = reader.ReadString();
                    }
                }
            }
            if ((reader.ReadByte() != 0))
            {
                int size2 = reader.ReadInt32();
                int length2 = reader.ReadInt32();
                this._AvailableInterruptPorts = new string[length2];
                for (int i2 = 0; (i2 < length2); i2 = (i2 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._AvailableInterruptPorts[i2] = reader.ReadString();
                    }
                }
            }
            if ((reader.ReadByte() != 0))
            {
                int size3 = reader.ReadInt32();
                int length3 = reader.ReadInt32();
                this._AvailableInterruptSensorTypes = new string[length3];
                for (int i3 = 0; (i3 < length3); i3 = (i3 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._AvailableInterruptSensorTypes[i3] = reader.ReadString();
                    }
                }
            }
            if ((reader.ReadByte() != 0))
            {
                int size4 = reader.ReadInt32();
                int length4 = reader.ReadInt32();
                this._AvailableMotorPorts = new string[length4];
                for (int i4 = 0; (i4 < length4); i4 = (i4 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._AvailableMotorPorts[i4] = reader.ReadString();
                    }
                }
            }
            if ((reader.ReadByte() != 0))
            {
                int size5 = reader.ReadInt32();
                int length5 = reader.ReadInt32();
                this._AvailableMotorSensorTypes = new string[length5];
                for (int i5 = 0; (i5 < length5); i5 = (i5 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._AvailableMotorSensorTypes[i5] = reader.ReadString();
                    }
                }
            }
            // The three ints are read unconditionally, matching the fixed part of Serialize.
            this._ComPort = reader.ReadInt32();
            this._BaudRate = reader.ReadInt32();
            // The int is cast without checking that it names a defined status.
            this._Connected = ((FENROTECConnectionStatus)(reader.ReadInt32()));
            if ((reader.ReadByte() != 0))
            {
                // A new nested object is created and filled by its own Deserialize, which consumes
                // the bytes its Serialize produced and leaves the reader at the next flag.
                this._InterruptSensors = ((InterruptSensorBank)(((IDssSerializable)(new InterruptSensorBank())).Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
                this._PortSensors = ((SensorConfig)(((IDssSerializable)(new SensorConfig())).Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
                this._Motors = ((MotorConfig)(((IDssSerializable)(new MotorConfig())).Deserialize(reader)));
            }
            // The name is the last item in the stream.
            if ((reader.ReadByte() != 0))
            {
                this._VEXName = reader.ReadString();
            }
            return this;
        }
        #endregion
    }
}
