/*
 * Holds the serializable state of a VEX controller: connection settings, the sensor type names on
 * offer, and nested banks of interrupt sensors, IO-port sensors and motors. All eight classes
 * implement IDssSerializable and ICloneable with the same four methods. CopyTo deep-copies into an
 * instance the caller supplies, and Clone creates a fresh instance and passes it to CopyTo.
 * Serialize writes fields in a fixed order with a BinaryWriter, and Deserialize reads them back in
 * that same order into this and returns it. Containers hand each nested object or array element to
 * that object's own methods, so VEXState reaches the sensor and motor records through
 * InterruptSensorBank, SensorConfig and MotorConfig. Fields that can be null, and array elements
 * that can be null, are preceded by a presence byte so that null survives a round trip.
 */
namespace IxreLix.Proxy
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Xml.Serialization;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Utility;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Base;
    using Microsoft.Dss.ServiceModel.Dssp;
    
    /// <summary>
    /// VEX configuration state
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="VEXState")]
    [Description("The VEX configuration state.")]
    public class VEXState : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Sensor type names offered for the IO ports. The array, and any slot in it, may be null,
        /// and CopyTo, Serialize and Deserialize handle both cases.
        /// </summary>
        private string[] _AvailablePortSensorTypes;

        /// <summary>
        /// Sensor type names offered for motor ports, kept in the same nullable-array form as the
        /// port list above.
        /// </summary>
        private string[] _AvailableMotorSensorTypes;

        /// <summary>
        /// Sensor type names offered for interrupt ports, kept in the same nullable-array form as
        /// the two lists above.
        /// </summary>
        private string[] _AvailableInterruptSensorTypes;

        /// <summary>
        /// Stored and serialized as a plain four-byte int with no range check, so zero or a
        /// negative number round-trips unchanged.
        /// </summary>
        private int _ComPort;

        /// <summary>
        /// Like the port number, copied and serialized as a raw int. Nothing here checks that the
        /// value is a valid baud rate.
        /// </summary>
        private int _BaudRate;

        /// <summary>
        /// Serialize stores the enum's underlying int and Deserialize casts it back, so a number
        /// with no named member comes back as that same number.
        /// </summary>
        private VEXConnectionStatus _Connected;

        /// <summary>
        /// This field and the two below may be null. Serialize then writes a single zero byte for
        /// the field, and Deserialize leaves the field untouched.
        /// </summary>
        private InterruptSensorBank _InterruptSensors;

        private SensorConfig _PortSensors;

        private MotorConfig _Motors;
        
        /// <summary>
        /// Nullable string written with its own presence byte, so a null name and an empty name
        /// stay distinct on the wire.
        /// </summary>
        private string _VEXName;
        
        /// <summary>
        /// VEXState()
        /// </summary>
        public VEXState() : 
                base()
        {
        }
        
        /// <summary>
        /// The array properties return and store the array reference itself, so a caller who
        /// changes an element of the returned array changes this state. Use Clone when an
        /// independent copy is needed.
        /// </summary>
        [DataMember(Order=-1)]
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
        
        [DataMember(Order=-1)]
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
        /// <summary>
        /// The PC serial port used for the connection.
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
        /// <summary>
        /// The baud rate setting for the connection.
        /// </summary>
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
        /// <summary>
        /// The connection state.
        /// </summary>
        [Browsable(false)]
        [DataMember(Order=-1)]
        [Description("The connection state.")]
        public VEXConnectionStatus Connected
        {
            // Marked Browsable(false) above, so property-grid style editors hide the connection
            // status while it still serializes normally.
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
        /// The interrupt port sensors
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The interrupt port sensors")]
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
        /// <summary>
        /// The IO port sensors
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The IO port sensors")]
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
        /// <summary>
        /// The motors
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The motors")]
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
        /// The descriptive identifier for the VEX.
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
        /// <summary>
        /// Deep-copies every field into target, which must be a VEXState or the cast throws
        /// InvalidCastException. A field that is null here is skipped, so target keeps whatever it
        /// held before. Only when target is fresh, as in Clone, does the skipped field end up null.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXState Thisx = (VEXState)target;
            
            // A new array of the same length receives the same string references. Later writes to
            // this array's slots therefore do not show up in the target's array.
            if (_AvailablePortSensorTypes != null) {
                int Lengthx = _AvailablePortSensorTypes.Length;
                string[] Tempx = new string[Lengthx];
                _AvailablePortSensorTypes.CopyTo(Tempx, 0);
                Thisx._AvailablePortSensorTypes = Tempx;
            }
            
            if (_AvailableMotorSensorTypes != null) {
                int Lengthx = _AvailableMotorSensorTypes.Length;
                string[] Tempx = new string[Lengthx];
                _AvailableMotorSensorTypes.CopyTo(Tempx, 0);
                Thisx._AvailableMotorSensorTypes = Tempx;
            }
            
            if (_AvailableInterruptSensorTypes != null) {
                int Lengthx = _AvailableInterruptSensorTypes.Length;
                string[] Tempx = new string[Lengthx];
                _AvailableInterruptSensorTypes.CopyTo(Tempx, 0);
                Thisx._AvailableInterruptSensorTypes = Tempx;
            }
            // Value-type fields are assigned directly and need no null check.
            Thisx._ComPort = this._ComPort;
            Thisx._BaudRate = this._BaudRate;
            Thisx._Connected = this._Connected;
            // Each nested bank is copied into a newly created instance by the bank's own CopyTo,
            // so source and copy share no arrays or element objects.
            if (_InterruptSensors != null) {
                InterruptSensorBank Tempx = new InterruptSensorBank();
                ((IDssSerializable)_InterruptSensors).CopyTo(Tempx);
                Thisx._InterruptSensors = Tempx;
            }
            
            if (_PortSensors != null) {
                SensorConfig Tempx = new SensorConfig();
                ((IDssSerializable)_PortSensors).CopyTo(Tempx);
                Thisx._PortSensors = Tempx;
            }
            
            if (_Motors != null) {
                MotorConfig Tempx = new MotorConfig();
                ((IDssSerializable)_Motors).CopyTo(Tempx);
                Thisx._Motors = Tempx;
            }
            // The name is a string reference; strings cannot be changed in place, so sharing the
            // reference is enough.
            Thisx._VEXName = this._VEXName;
        }
        
        /// <summary>
        /// Passes a freshly built instance to CopyTo, so fields that are null in the source stay
        /// null in the clone.
        /// </summary>
        public virtual object Clone()
        {
            VEXState Thisx = new VEXState();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Writes the string arrays, then the three ints, then the three nested banks, then the
        /// name, in that order. Nullable entries get a 0 or 1 presence byte. For example,
        /// AvailablePortSensorTypes = {"A", null} becomes byte 1, int 1, int 2, byte 1, the string
        /// "A" (one length byte plus one character byte), and byte 0: thirteen bytes.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((_AvailablePortSensorTypes == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // The constant 1 goes before the length. Deserialize reads it into
                // CollectionTypeIdx and ignores it, but it must still be written or every later
                // read would be four bytes off.
                writer.Write(((int)(1)));
                int _AvailablePortSensorTypesLen = _AvailablePortSensorTypes.Length;
                // The element count lets the reader size its array before reading the elements.
                writer.Write(((int)(_AvailablePortSensorTypesLen)));
                
                int _AvailablePortSensorTypesCnt;
                for (_AvailablePortSensorTypesCnt = 0; (_AvailablePortSensorTypesCnt < _AvailablePortSensorTypes.Length); 
                    _AvailablePortSensorTypesCnt = (_AvailablePortSensorTypesCnt + 1))
                {
                    // The per-element flag makes a null slot come back as null rather than as an
                    // empty string.
                    if ((_AvailablePortSensorTypes[_AvailablePortSensorTypesCnt] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        // BinaryWriter writes a string as a variable-length byte count followed by
                        // its UTF-8 bytes, and ReadString reverses exactly that.
                        writer.Write(((string)(_AvailablePortSensorTypes[_AvailablePortSensorTypesCnt])));
                    }
                }
            }
            if ((_AvailableMotorSensorTypes == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                int _AvailableMotorSensorTypesLen = _AvailableMotorSensorTypes.Length;
                writer.Write(((int)(_AvailableMotorSensorTypesLen)));
                
                int _AvailableMotorSensorTypesCnt;
                for (_AvailableMotorSensorTypesCnt = 0; (_AvailableMotorSensorTypesCnt < _AvailableMotorSensorTypes.Length); 
                    _AvailableMotorSensorTypesCnt = (_AvailableMotorSensorTypesCnt + 1))
                {
                    if ((_AvailableMotorSensorTypes[_AvailableMotorSensorTypesCnt] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        writer.Write(((string)(_AvailableMotorSensorTypes[_AvailableMotorSensorTypesCnt])));
                    }
                }
            }
            if ((_AvailableInterruptSensorTypes == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                int _AvailableInterruptSensorTypesLen = _AvailableInterruptSensorTypes.Length;
                writer.Write(((int)(_AvailableInterruptSensorTypesLen)));
                
                int _AvailableInterruptSensorTypesCnt;
                for (_AvailableInterruptSensorTypesCnt = 0; (_AvailableInterruptSensorTypesCnt < _AvailableInterruptSensorTypes.Length); 
                    _AvailableInterruptSensorTypesCnt = (_AvailableInterruptSensorTypesCnt + 1))
                {
                    if ((_AvailableInterruptSensorTypes[_AvailableInterruptSensorTypesCnt] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        writer.Write(((string)(_AvailableInterruptSensorTypes[_AvailableInterruptSensorTypesCnt])));
                    }
                }
            }
            // The three value fields always take four bytes each, with no presence byte, because
            // they cannot be null.
            writer.Write(((int)(_ComPort)));
            writer.Write(((int)(_BaudRate)));
            writer.Write(((int)(_Connected)));
            // A present bank writes its fields inline after the flag, with no overall length, so a
            // reader can only find where it ends by running the bank's own Deserialize.
            if ((_InterruptSensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                ((IDssSerializable)(_InterruptSensors)).Serialize(writer);
            }
            if ((_PortSensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                ((IDssSerializable)(_PortSensors)).Serialize(writer);
            }
            if ((_Motors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                ((IDssSerializable)(_Motors)).Serialize(writer);
            }
            // The name comes last, so a reader that stops early loses only this field.
            if ((_VEXName == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((string)(_VEXName)));
            }
        }
        
        /// <summary>
        /// Reads fields in exactly the order Serialize writes them, so any change to one method
        /// must be mirrored in the other. A zero flag leaves the field as it was instead of setting
        /// it to null, which gives null only on a fresh instance. Returning this lets callers write
        /// new T().Deserialize(reader) in one expression. A stream that ends early makes
        /// BinaryReader throw EndOfStreamException.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            byte _AvailablePortSensorTypesFlag = reader.ReadByte();
            if ((_AvailablePortSensorTypesFlag != 0))
            {
                // Reading the collection marker keeps the stream aligned; its value is not used.
                int CollectionTypeIdx = reader.ReadInt32();
                // The count is trusted as written. A negative count throws OverflowException when
                // the array is allocated, and a large count allocates that many slots before any
                // element is read.
                int _AvailablePortSensorTypesCnt = reader.ReadInt32();
                this._AvailablePortSensorTypes = new string[_AvailablePortSensorTypesCnt];
                
                int _AvailablePortSensorTypesIdx;
                for (_AvailablePortSensorTypesIdx = 0; (_AvailablePortSensorTypesIdx < _AvailablePortSensorTypesCnt); 
                    _AvailablePortSensorTypesIdx = (_AvailablePortSensorTypesIdx + 1))
                {
                    // A zero element flag means the slot was null when written; any other value
                    // means a string follows.
                    byte _AvailablePortSensorTypessFlag = reader.ReadByte();
                    if ((_AvailablePortSensorTypessFlag == 0))
                    {
                        this._AvailablePortSensorTypes[_AvailablePortSensorTypesIdx] = null;
                    }
                    else
                    {
                        this._AvailablePortSensorTypes[_AvailablePortSensorTypesIdx] = reader.ReadString();
                    }
                }
            }
            byte _AvailableMotorSensorTypesFlag = reader.ReadByte();
            if ((_AvailableMotorSensorTypesFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _AvailableMotorSensorTypesCnt = reader.ReadInt32();
                this._AvailableMotorSensorTypes = new string[_AvailableMotorSensorTypesCnt];
                
                int _AvailableMotorSensorTypesIdx;
                for (_AvailableMotorSensorTypesIdx = 0; (_AvailableMotorSensorTypesIdx < _AvailableMotorSensorTypesCnt); 
                    _AvailableMotorSensorTypesIdx = (_AvailableMotorSensorTypesIdx + 1))
                {
                    byte _AvailableMotorSensorTypessFlag = reader.ReadByte();
                    if ((_AvailableMotorSensorTypessFlag == 0))
                    {
                        this._AvailableMotorSensorTypes[_AvailableMotorSensorTypesIdx] = null;
                    }
                    else
                    {
                        this._AvailableMotorSensorTypes[_AvailableMotorSensorTypesIdx] = reader.ReadString();
                    }
                }
            }
            byte _AvailableInterruptSensorTypesFlag = reader.ReadByte();
            if ((_AvailableInterruptSensorTypesFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _AvailableInterruptSensorTypesCnt = reader.ReadInt32();
                this._AvailableInterruptSensorTypes = new string[_AvailableInterruptSensorTypesCnt];
                
                int _AvailableInterruptSensorTypesIdx;
                for (_AvailableInterruptSensorTypesIdx = 0; (_AvailableInterruptSensorTypesIdx < _AvailableInterruptSensorTypesCnt); 
                    _AvailableInterruptSensorTypesIdx = (_AvailableInterruptSensorTypesIdx + 1))
                {
                    byte _AvailableInterruptSensorTypessFlag = reader.ReadByte();
                    if ((_AvailableInterruptSensorTypessFlag == 0))
                    {
                        this._AvailableInterruptSensorTypes[_AvailableInterruptSensorTypesIdx] = null;
                    }
                    else
                    {
                        this._AvailableInterruptSensorTypes[_AvailableInterruptSensorTypesIdx] = reader.ReadString();
                    }
                }
            }
            // The three ints are read unconditionally, matching the unflagged writes in Serialize.
            this._ComPort = ((int)(reader.ReadInt32()));
            this._BaudRate = ((int)(reader.ReadInt32()));
            // The int is cast straight to the enum, so an undefined number is accepted as is.
            this._Connected = ((VEXConnectionStatus)(reader.ReadInt32()));
            byte _InterruptSensorsFlag = reader.ReadByte();
            if ((_InterruptSensorsFlag != 0))
            {
                // A fresh bank reads itself from the current stream position and returns itself,
                // which the cast then stores.
                this._InterruptSensors = ((InterruptSensorBank)(((IDssSerializable)(new InterruptSensorBank())).Deserialize(reader)));
            }
            byte _PortSensorsFlag = reader.ReadByte();
            if ((_PortSensorsFlag != 0))
            {
                this._PortSensors = ((SensorConfig)(((IDssSerializable)(new SensorConfig())).Deserialize(reader)));
            }
            byte _MotorsFlag = reader.ReadByte();
            if ((_MotorsFlag != 0))
            {
                // Like the two banks above, the motor bank is read only when its flag is nonzero.
                this._Motors = ((MotorConfig)(((IDssSerializable)(new MotorConfig())).Deserialize(reader)));
            }
            byte _VEXNameFlag = reader.ReadByte();
            if ((_VEXNameFlag != 0))
            {
                // The name is read last, mirroring its position in Serialize.
                this._VEXName = reader.ReadString();
            }
            return this;
        }
    }
    
    /// <summary>
    /// VEX Interrupt Sensor Bank
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="InterruptSensorBank")]
    [Description("A bank of interrupt sensors")]
    public class InterruptSensorBank : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Per-sensor records. The array and its slots may each be null, and the element objects
        /// are deep-copied, not shared.
        /// </summary>
        private InterruptSensorData[] _Sensors;

        /// <summary>
        /// Raw values held as a plain uint array. The code sets no link between its length and the
        /// length of the sensor array.
        /// </summary>
        private uint[] _Value;
        
        /// <summary>
        /// A single uint copied and serialized as four bytes. Nothing here reads or sets individual
        /// bits.
        /// </summary>
        private uint _Changes;
        
        /// <summary>
        /// InterruptSensorBank()
        /// </summary>
        public InterruptSensorBank() : 
                base()
        {
        }
        /// <summary>
        /// Encoder sensor array
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Encoder sensor array")]
        public InterruptSensorData[] Sensors
        {
            // Returns the stored array itself, so changes made through the result affect this
            // bank.
            get
            {
                return _Sensors;
            }

            set
            {
                _Sensors = value;
            }
        }
        /// <summary>
        /// Encoder sensor current value
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Encoder sensor current value")]
        public uint[] Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }
        /// <summary>
        /// One bit set for every sensor that changed since last time slice
        /// </summary>
        [DataMember(Order=-1)]
        [Description("One bit set for every sensor that changed since last time slice")]
        public uint Changes
        {
            get
            {
                return _Changes;
            }

            set
            {
                _Changes = value;
            }
        }
        
        /// <summary>
        /// Deep copy into target, which must be an InterruptSensorBank. A null field here leaves
        /// target's field unchanged; otherwise target gets a new array. Sensor elements are copied
        /// one by one, and the uint values are copied as raw bytes.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            InterruptSensorBank Thisx = (InterruptSensorBank)target;
            
            if (_Sensors != null) {
                int Lengthx = _Sensors.Length;
                InterruptSensorData[] Tempx = new InterruptSensorData[Lengthx];
                for (int Idxx = 0; (Idxx < Lengthx); Idxx = (Idxx + 1)) {
                    // default(InterruptSensorData) is null for a class, so a null source slot
                    // becomes a null slot in the copy.
                    InterruptSensorData Tempee = default(InterruptSensorData);
                    
                    if (_Sensors[Idxx] != null) {
                        // A non-null element gets its own new record filled by that record's
                        // CopyTo, so the two banks never share a sensor object.
                        InterruptSensorData Snapshotxx = new InterruptSensorData();
                        ((IDssSerializable)_Sensors[Idxx]).CopyTo(Snapshotxx);
                        Tempee = Snapshotxx;
                    }
                    Tempx[Idxx] = Tempee;
                }
                Thisx._Sensors = Tempx;
            }
            
            if (_Value != null) {
                int Lengthx = _Value.Length;
                uint[] Tempx = new uint[Lengthx];
                // BlockCopy counts bytes, not elements, so the length comes from
                // Buffer.ByteLength: five uints give twenty bytes. Passing the element count
                // instead would copy only a quarter of the data.
                System.Buffer.BlockCopy(_Value, 0, Tempx, 0, System.Buffer.ByteLength(_Value));
                Thisx._Value = Tempx;
            }
            // The change mask is a value type and is copied directly.
            Thisx._Changes = this._Changes;
        }
        
        /// <summary>
        /// Fresh instance plus CopyTo, so null arrays stay null in the clone.
        /// </summary>
        public virtual object Clone()
        {
            InterruptSensorBank Thisx = new InterruptSensorBank();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Writes the sensor array with presence bytes for the array and for each element, then the
        /// value array with a presence byte only for the array, then the change mask with none.
        /// uint elements cannot be null and so need no per-element flag.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((_Sensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // Same constant marker as in VEXState; the reader discards it but must consume it.
                writer.Write(((int)(1)));
                int _SensorsLen = _Sensors.Length;
                writer.Write(((int)(_SensorsLen)));
                
                int _SensorsCnt;
                for (_SensorsCnt = 0; (_SensorsCnt < _Sensors.Length); _SensorsCnt = (_SensorsCnt + 1))
                {
                    if ((_Sensors[_SensorsCnt] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        // A present sensor writes its fixed nine-byte body right after its flag.
                        writer.Write(((byte)(1)));
                        ((IDssSerializable)(_Sensors[_SensorsCnt])).Serialize(writer);
                    }
                }
            }
            if ((_Value == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                int _ValueLen = _Value.Length;
                writer.Write(((int)(_ValueLen)));
                
                int _ValueCnt;
                for (_ValueCnt = 0; (_ValueCnt < _Value.Length); _ValueCnt = (_ValueCnt + 1))
                {
                    // Each value takes four bytes, little-endian, as BinaryWriter writes integers.
                    writer.Write(((uint)(_Value[_ValueCnt])));
                }
            }
            // Written unconditionally because a uint cannot be null.
            writer.Write(((uint)(_Changes)));
        }
        
        /// <summary>
        /// Mirrors Serialize field by field. As in VEXState, a zero array flag leaves the field as
        /// it was, and the count is used directly to allocate.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            byte _SensorsFlag = reader.ReadByte();
            if ((_SensorsFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _SensorsCnt = reader.ReadInt32();
                this._Sensors = new InterruptSensorData[_SensorsCnt];
                
                int _SensorsIdx;
                for (_SensorsIdx = 0; (_SensorsIdx < _SensorsCnt); _SensorsIdx = (_SensorsIdx + 1))
                {
                    byte _Sensorssflag = reader.ReadByte();
                    if ((_Sensorssflag == 0))
                    {
                        this._Sensors[_SensorsIdx] = null;
                    }
                    else
                    {
                        // Each present element is read by a new InterruptSensorData, which
                        // consumes exactly the nine bytes its Serialize wrote.
                        this._Sensors[_SensorsIdx] = ((InterruptSensorData)(((IDssSerializable)(new InterruptSensorData())).Deserialize(reader)));
                    }
                }
            }
            byte _ValueFlag = reader.ReadByte();
            if ((_ValueFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _ValueCnt = reader.ReadInt32();
                this._Value = new uint[_ValueCnt];
                
                int _ValueIdx;
                for (_ValueIdx = 0; (_ValueIdx < _ValueCnt); _ValueIdx = (_ValueIdx + 1))
                {
                    // Value elements have no flags, so they are read back to back, four bytes
                    // each.
                    this._Value[_ValueIdx] = reader.ReadUInt32();
                }
            }
            // Read as a uint to match the uint written by Serialize.
            this._Changes = reader.ReadUInt32();
            return this;
        }
    }
    
    /// <summary>
    /// VEX Interrupt Sensor
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="InterruptSensorData")]
    [Description("A single interrupt sensor")]
    public class InterruptSensorData : IDssSerializable, ICloneable
    {
        /// <summary>
        /// The sensor type enum, serialized through its int value.
        /// </summary>
        private SensorDefinition.SensorType _Type;
        /// <summary>
        /// Current value
        /// </summary>
        private uint _Value;
        
        /// <summary>
        /// A single byte, so port numbers from 0 to 255 fit.
        /// </summary>
        private byte _Port;
        /// <summary>
        /// InterruptSensorData()
        /// </summary>
        public InterruptSensorData() : 
                base()
        {
        }

        /// <summary>
        /// Type of the sensor
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Type of the sensor")]
        public SensorDefinition.SensorType Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Current value
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Current value")]
        public uint Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }
        /// <summary>
        /// IO port used (if sonar)
        /// </summary>
        [DataMember(Order=-1)]
        [Description("IO port used (if sonar)")]
        public byte Port
        {
            get
            {
                return _Port;
            }

            set
            {
                _Port = value;
            }
        }
        
        /// <summary>
        /// All three fields are value types, so plain assignment gives a fully independent copy.
        /// target must be an InterruptSensorData or the cast throws.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            InterruptSensorData Thisx = (InterruptSensorData)target;
            Thisx._Type = this._Type;
            Thisx._Value = this._Value;
            Thisx._Port = this._Port;
        }
        
        /// <summary>
        /// Same pattern as the other classes: a new instance filled by CopyTo.
        /// </summary>
        public virtual object Clone()
        {
            InterruptSensorData Thisx = new InterruptSensorData();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Always exactly nine bytes: four for the type, four for the value and one for the port.
        /// There are no presence flags because no field can be null; the containing bank writes the
        /// flag for the record as a whole.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(((int)(_Type)));
            writer.Write(((uint)(_Value)));
            writer.Write(((byte)(_Port)));
        }
        
        /// <summary>
        /// Reads the same nine bytes in the same order and returns this, so the bank can store the
        /// result directly.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            this._Value = reader.ReadUInt32();
            this._Port = ((byte)(reader.ReadByte()));
            return this;
        }
    }
    
    /// <summary>
    /// VEX Sensor Bank
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="SensorConfig")]
    [Description("A bank of sensors")]
    public class SensorConfig : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Port sensor records, deep-copied element by element like the interrupt sensor array.
        /// </summary>
        private PortSensorData[] _Sensors;

        /// <summary>
        /// Analog readings as two-byte unsigned values, stored in a plain array.
        /// </summary>
        private ushort[] _AnalogValues;

        /// <summary>
        /// Binary readings, one bool per entry.
        /// </summary>
        private bool[] _BinaryValues;
        
        /// <summary>
        /// A four-byte mask. Serialize writes it cast to int and Deserialize reads it as uint,
        /// which preserves every bit.
        /// </summary>
        private uint _Changes;
        
        /// <summary>
        /// SensorConfig()
        /// </summary>
        public SensorConfig() : 
                base()
        {
        }
        /// <summary>
        /// Sensor array
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Sensor array")]
        public PortSensorData[] Sensors
        {
            get
            {
                return _Sensors;
            }

            set
            {
                _Sensors = value;
            }
        }
        /// <summary>
        /// Analog sensor array
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Analog sensor array")]
        public ushort[] AnalogValues
        {
            get
            {
                return _AnalogValues;
            }

            set
            {
                _AnalogValues = value;
            }
        }
        /// <summary>
        /// Binary sensor array
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Binary sensor array")]
        public bool[] BinaryValues
        {
            get
            {
                return _BinaryValues;
            }

            set
            {
                _BinaryValues = value;
            }
        }
        /// <summary>
        /// One bit set for every sensor that changed since last time slice 
        /// </summary>
        [DataMember(Order=-1)]
        [Description("One bit set for every sensor that changed since last time slice")]
        public uint Changes
        {
            get
            {
                return _Changes;
            }

            set
            {
                _Changes = value;
            }
        }
        
        /// <summary>
        /// Deep copy into target, which must be a SensorConfig. Null fields here are skipped,
        /// leaving target's previous values. Sensor elements are copied by their own CopyTo, and
        /// the two primitive arrays are copied as raw bytes.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorConfig Thisx = (SensorConfig)target;
            
            if (_Sensors != null) {
                int Lengthx = _Sensors.Length;
                PortSensorData[] Tempx = new PortSensorData[Lengthx];
                for (int Idxx = 0; (Idxx < Lengthx); Idxx = (Idxx + 1)) {
                    // A null source slot stays null because default(PortSensorData) is null for a
                    // class.
                    PortSensorData Tempee = default(PortSensorData);
                    
                    if (_Sensors[Idxx] != null) {
                        PortSensorData Snapshotxx = new PortSensorData();
                        ((IDssSerializable)_Sensors[Idxx]).CopyTo(Snapshotxx);
                        Tempee = Snapshotxx;
                    }
                    Tempx[Idxx] = Tempee;
                }
                Thisx._Sensors = Tempx;
            }
            
            if (_AnalogValues != null) {
                int Lengthx = _AnalogValues.Length;
                ushort[] Tempx = new ushort[Lengthx];
                // ushort entries are two bytes each, so four analog values copy as eight bytes.
                System.Buffer.BlockCopy(_AnalogValues, 0, Tempx, 0, System.Buffer.ByteLength(_AnalogValues));
                Thisx._AnalogValues = Tempx;
            }
            
            if (_BinaryValues != null) {
                int Lengthx = _BinaryValues.Length;
                bool[] Tempx = new bool[Lengthx];
                // Buffer.ByteLength counts one byte per bool, so a bool array of length n copies
                // exactly n bytes.
                System.Buffer.BlockCopy(_BinaryValues, 0, Tempx, 0, System.Buffer.ByteLength(_BinaryValues));
                Thisx._BinaryValues = Tempx;
            }
            Thisx._Changes = this._Changes;
        }
        
        /// <summary>
        /// New instance plus CopyTo, so null arrays stay null in the clone.
        /// </summary>
        public virtual object Clone()
        {
            SensorConfig Thisx = new SensorConfig();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Writes the sensor array with array and element flags, then the analog and binary arrays
        /// with array flags only, then the change mask. Primitive elements need no per-element flag
        /// because they cannot be null.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((_Sensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                int _SensorsLen = _Sensors.Length;
                writer.Write(((int)(_SensorsLen)));
                
                int _SensorsCnt;
                for (_SensorsCnt = 0; (_SensorsCnt < _Sensors.Length); _SensorsCnt = (_SensorsCnt + 1))
                {
                    if ((_Sensors[_SensorsCnt] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        // A present port sensor writes its fixed six-byte body after the flag.
                        writer.Write(((byte)(1)));
                        ((IDssSerializable)(_Sensors[_SensorsCnt])).Serialize(writer);
                    }
                }
            }
            if ((_AnalogValues == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                int _AnalogValuesLen = _AnalogValues.Length;
                writer.Write(((int)(_AnalogValuesLen)));
                
                int _AnalogValuesCnt;
                for (_AnalogValuesCnt = 0; (_AnalogValuesCnt < _AnalogValues.Length); _AnalogValuesCnt = (_AnalogValuesCnt + 1))
                {
                    // Each analog value takes two bytes.
                    writer.Write(((ushort)(_AnalogValues[_AnalogValuesCnt])));
                }
            }
            if ((_BinaryValues == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                int _BinaryValuesLen = _BinaryValues.Length;
                writer.Write(((int)(_BinaryValuesLen)));
                
                int _BinaryValuesCnt;
                for (_BinaryValuesCnt = 0; (_BinaryValuesCnt < _BinaryValues.Length); _BinaryValuesCnt = (_BinaryValuesCnt + 1))
                {
                    // BinaryWriter writes each bool as a single byte, 1 for true and 0 for false.
                    writer.Write(((bool)(_BinaryValues[_BinaryValuesCnt])));
                }
            }
            // The unchecked cast to int keeps the same four bytes. For example, 0x80000000 is
            // written as the int -2147483648 and read back by ReadUInt32 as 2147483648.
            writer.Write(((int)(_Changes)));
        }
        
        /// <summary>
        /// Mirrors Serialize in the same field order. A zero flag leaves the field unchanged, and
        /// each count is trusted when allocating.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            byte _SensorsFlag = reader.ReadByte();
            if ((_SensorsFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _SensorsCnt = reader.ReadInt32();
                this._Sensors = new PortSensorData[_SensorsCnt];
                
                int _SensorsIdx;
                for (_SensorsIdx = 0; (_SensorsIdx < _SensorsCnt); _SensorsIdx = (_SensorsIdx + 1))
                {
                    byte _Sensorssflag = reader.ReadByte();
                    if ((_Sensorssflag == 0))
                    {
                        this._Sensors[_SensorsIdx] = null;
                    }
                    else
                    {
                        // Each present element is a new PortSensorData that reads exactly its six
                        // bytes.
                        this._Sensors[_SensorsIdx] = ((PortSensorData)(((IDssSerializable)(new PortSensorData())).Deserialize(reader)));
                    }
                }
            }
            byte _AnalogValuesFlag = reader.ReadByte();
            if ((_AnalogValuesFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _AnalogValuesCnt = reader.ReadInt32();
                this._AnalogValues = new ushort[_AnalogValuesCnt];
                
                int _AnalogValuesIdx;
                for (_AnalogValuesIdx = 0; (_AnalogValuesIdx < _AnalogValuesCnt); _AnalogValuesIdx = (_AnalogValuesIdx + 1))
                {
                    // Two bytes per entry, matching the ushort writes.
                    this._AnalogValues[_AnalogValuesIdx] = ((ushort)(reader.ReadUInt16()));
                }
            }
            byte _BinaryValuesFlag = reader.ReadByte();
            if ((_BinaryValuesFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _BinaryValuesCnt = reader.ReadInt32();
                this._BinaryValues = new bool[_BinaryValuesCnt];
                
                int _BinaryValuesIdx;
                for (_BinaryValuesIdx = 0; (_BinaryValuesIdx < _BinaryValuesCnt); _BinaryValuesIdx = (_BinaryValuesIdx + 1))
                {
                    // ReadBoolean returns true for any nonzero byte, so only a zero byte reads
                    // back as false.
                    this._BinaryValues[_BinaryValuesIdx] = ((bool)(reader.ReadBoolean()));
                }
            }
            // Reading as uint restores the bits written as an int.
            this._Changes = reader.ReadUInt32();
            return this;
        }
    }
    
    /// <summary>
    /// VEX Sensor
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="PortSensorData")]
    public class PortSensorData : IDssSerializable, ICloneable
    {
        /// <summary>
        /// The sensor type enum, stored on the wire as its int value.
        /// </summary>
        private SensorDefinition.SensorType _Type;
        /// <summary>
        /// Value of the IO port
        /// </summary>
        private ushort _Value;
        /// <summary>
        /// PortSensorData()
        /// </summary>
        public PortSensorData() : 
                base()
        {
        }

        /// <summary>
        /// Type of sensor
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Type of sensor")]
        public SensorDefinition.SensorType Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Value for the IO port
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Value for the IO port")]
        public ushort Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }
        
        /// <summary>
        /// Both fields are value types, so assignment gives an independent copy. target must be a
        /// PortSensorData or the cast throws.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            PortSensorData Thisx = (PortSensorData)target;
            Thisx._Type = this._Type;
            Thisx._Value = this._Value;
        }
        
        /// <summary>
        /// New instance filled by CopyTo.
        /// </summary>
        public virtual object Clone()
        {
            PortSensorData Thisx = new PortSensorData();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Always six bytes: four for the type and two for the value, with no flags because neither
        /// field can be null.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(((int)(_Type)));
            writer.Write(((ushort)(_Value)));
        }
        
        /// <summary>
        /// Reads the same six bytes in order and returns this for the caller to store.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            this._Value = ((ushort)(reader.ReadUInt16()));
            return this;
        }
    }
    
    /// <summary>
    /// VEX Motor
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="MotorConfig")]
    public class MotorConfig : IDssSerializable, ICloneable
    {
        /// <summary>
        /// The motor records. The array and each slot may be null, and elements are deep-copied.
        /// </summary>
        private MotorData[] _Motors;
        /// <summary>
        /// MotorConfig()
        /// </summary>
        public MotorConfig() : 
                base()
        {
        }

        /// <summary>
        /// The Motor array
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The Motor array")]
        public MotorData[] Motors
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
        /// target must be a MotorConfig. If the motor array here is null, target's array is left
        /// unchanged; otherwise target gets a new array with a new copy of each non-null motor.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            MotorConfig Thisx = (MotorConfig)target;
            
            if (_Motors != null) {
                int Lengthx = _Motors.Length;
                MotorData[] Tempx = new MotorData[Lengthx];
                for (int Idxx = 0; (Idxx < Lengthx); Idxx = (Idxx + 1)) {
                    // default(MotorData) is null, so empty source slots stay empty in the copy.
                    MotorData Tempee = default(MotorData);
                    
                    if (_Motors[Idxx] != null) {
                        MotorData Snapshotxx = new MotorData();
                        ((IDssSerializable)_Motors[Idxx]).CopyTo(Snapshotxx);
                        Tempee = Snapshotxx;
                    }
                    Tempx[Idxx] = Tempee;
                }
                Thisx._Motors = Tempx;
            }
        }
        
        /// <summary>
        /// A fresh instance means a null motor array stays null in the clone.
        /// </summary>
        public virtual object Clone()
        {
            MotorConfig Thisx = new MotorConfig();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Only the motor array is written. A null array produces a single zero byte; otherwise the
        /// output is flag, marker, count and flagged elements.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((_Motors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                int _MotorsLen = _Motors.Length;
                writer.Write(((int)(_MotorsLen)));
                
                int _MotorsCnt;
                for (_MotorsCnt = 0; (_MotorsCnt < _Motors.Length); _MotorsCnt = (_MotorsCnt + 1))
                {
                    // The per-element flag preserves null slots across a round trip.
                    if ((_Motors[_MotorsCnt] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        ((IDssSerializable)(_Motors[_MotorsCnt])).Serialize(writer);
                    }
                }
            }
        }
        
        /// <summary>
        /// The mirror of Serialize. A zero flag leaves the motor array untouched, and the count
        /// sizes the new array directly.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            byte _MotorsFlag = reader.ReadByte();
            if ((_MotorsFlag != 0))
            {
                int CollectionTypeIdx = reader.ReadInt32();
                int _MotorsCnt = reader.ReadInt32();
                this._Motors = new MotorData[_MotorsCnt];
                
                int _MotorsIdx;
                for (_MotorsIdx = 0; (_MotorsIdx < _MotorsCnt); _MotorsIdx = (_MotorsIdx + 1))
                {
                    byte _Motorssflag = reader.ReadByte();
                    if ((_Motorssflag == 0))
                    {
                        this._Motors[_MotorsIdx] = null;
                    }
                    else
                    {
                        // MotorData has a variable length because of its optional type string, so
                        // the elements can only be read one after another, never skipped by a
                        // fixed stride.
                        this._Motors[_MotorsIdx] = ((MotorData)(((IDssSerializable)(new MotorData())).Deserialize(reader)));
                    }
                }
            }
            return this;
        }
    }
    
    /// <summary>
    /// VEX Motor Data
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="MotorData")]
    [Description("Motor values (Range -127 to 127)")]
    public class MotorData : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Free-form type text that may be null. Unlike the sensor records, it uses a string
        /// instead of the sensor type enum.
        /// </summary>
        private string _Type;
        /// <summary>
        /// Current value
        /// </summary>
        private int _Value;
        /// <summary>
        /// MotorData()
        /// </summary>
        public MotorData() : 
                base()
        {
        }
        /// <summary>
        /// Type of motor
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Type of 'motor' connected to the port")]
        public string Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
            }
        }
        /// <summary>
        /// Current value
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Current value set for the motor")]
        public int Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }
        
        /// <summary>
        /// Copies the string reference and the int. Neither can be changed in place, so the copy is
        /// independent. target must be a MotorData.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            MotorData Thisx = (MotorData)target;
            Thisx._Type = this._Type;
            Thisx._Value = this._Value;
        }
        
        /// <summary>
        /// New instance filled by CopyTo.
        /// </summary>
        public virtual object Clone()
        {
            MotorData Thisx = new MotorData();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Writes a presence byte and the type string, then the value. For example, Type "ab" with
        /// Value 5 gives 01, 02 'a' 'b', 05 00 00 00: eight bytes. A null Type shrinks this to five
        /// bytes.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((_Type == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((string)(_Type)));
            }
            // The full int is written as is; nothing here clamps it to a smaller range.
            writer.Write(((int)(_Value)));
        }
        
        /// <summary>
        /// Reads the optional type, then the value, returning this.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            // A zero flag leaves _Type as it was, which is null on the fresh instance MotorConfig
            // creates.
            byte _TypeFlag = reader.ReadByte();
            if ((_TypeFlag != 0))
            {
                this._Type = reader.ReadString();
            }
            // The value is always present, so it is read unconditionally.
            this._Value = ((int)(reader.ReadInt32()));
            return this;
        }
    }
    
    /// <summary>
    /// VEX Interrupt port Data
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2008/09/vex.html", ElementName="InterruptPortConfigData")]
    [Description("Configure a single interrupt port")]
    public class InterruptPortConfigData : IDssSerializable, ICloneable
    {
        /// <summary>
        /// The IO port, the interrupt number and the type form a fixed-size record with no nullable
        /// fields.
        /// </summary>
        private byte _Port;
        /// <summary>
        /// Interrupt Number
        /// </summary>
        private byte _Interrupt;
        /// <summary>
        /// Type of interrupt port
        /// </summary>
        private SensorDefinition.SensorType _Type;
        /// <summary>
        /// InterruptPortConfigData()
        /// </summary>
        public InterruptPortConfigData() : 
                base()
        {
        }

        /// <summary>
        /// The IO port used (if any)
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The IO port used (if any)")]
        public byte Port
        {
            get
            {
                return _Port;
            }

            set
            {
                _Port = value;
            }
        }

        /// <summary>
        /// The interrupt port used
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The interrupt port used")]
        public byte Interrupt
        {
            get
            {
                return _Interrupt;
            }

            set
            {
                _Interrupt = value;
            }
        }
        /// <summary>
        /// The type of interrupt port
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The type of interrupt port")]
        public SensorDefinition.SensorType Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
            }
        }
        
        /// <summary>
        /// All fields are value types, so assignment copies fully. target must be an
        /// InterruptPortConfigData.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            InterruptPortConfigData Thisx = (InterruptPortConfigData)target;
            Thisx._Port = this._Port;
            Thisx._Interrupt = this._Interrupt;
            Thisx._Type = this._Type;
        }
        
        /// <summary>
        /// New instance filled by CopyTo.
        /// </summary>
        public virtual object Clone()
        {
            InterruptPortConfigData Thisx = new InterruptPortConfigData();
            CopyTo(Thisx);
            return Thisx;
        }
        
        /// <summary>
        /// Always six bytes: the port byte, the interrupt byte, then the four-byte type. This order
        /// differs from InterruptSensorData, so the two wire formats cannot be swapped for each
        /// other.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(((byte)(_Port)));
            writer.Write(((byte)(_Interrupt)));
            writer.Write(((int)(_Type)));
        }
        
        /// <summary>
        /// Reads the two bytes and then the type int, in the order Serialize writes them, and
        /// returns this.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            this._Port = ((byte)(reader.ReadByte()));
            this._Interrupt = ((byte)(reader.ReadByte()));
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            return this;
        }
    }
}
