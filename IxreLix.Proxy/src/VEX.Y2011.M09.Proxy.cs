/*
 * Defines the message bodies and operation types for a VEX service proxy. The command and response
 * classes deep-copy themselves through CopyTo, which Clone calls on a fresh instance. They also
 * write and read a compact binary form through Serialize and Deserialize. Each of those methods
 * calls its base class first, so inherited fields come before the subclass's own fields in the
 * byte stream, and Deserialize must read fields in exactly the order Serialize wrote them. The
 * operation classes at the end bind each request body type to a response port set of a success
 * type or a W3C.Soap.Fault. Each one only forwards its constructor arguments to its Dssp base
 * operation.
 */
namespace IxreLix.Proxy
{
    
    
    /// <summary>
    /// VEX All Ports Response    Contains the value at each port.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXResponseGetAl" +
        "lInput")]
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class VEXResponseGetAllInput : VEXResponse, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Null and empty are kept distinct on the wire. Null is written as a single zero flag
        /// byte, while an empty array is written as flag 1, dimension 1 and length 0.
        /// </summary>
        private ushort[] _Ports;
        
        /// <summary>
        /// Copied and serialized separately from _Ports, after it. Nothing here ties the two array
        /// lengths together.
        /// </summary>
        private uint[] _Interrupts;
        
        public VEXResponseGetAllInput()
        {
        }
        
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public ushort[] Ports
        {
            get
            {
                return this._Ports;
            }
            set
            {
                this._Ports = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public uint[] Interrupts
        {
            get
            {
                return this._Interrupts;
            }
            set
            {
                this._Interrupts = value;
            }
        }
        
        /// <summary>
        /// Calls base.CopyTo first so inherited fields reach the target, then gives the target
        /// fresh arrays so the two objects never share storage. The cast throws
        /// InvalidCastException if target is another type. When a source array is null, the
        /// target's matching field is left as it was rather than set to null.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            VEXResponseGetAllInput typedTarget = ((VEXResponseGetAllInput)(target));
            if ((this._Ports != null))
            {
                int count = this._Ports.Length;
                ushort[] copy = new ushort[count];
                // BlockCopy counts bytes, not elements, so ByteLength is what makes it copy the
                // whole array. For example, three ushorts give ByteLength 6; passing Length (3)
                // would copy only the first element and a half.
                System.Buffer.BlockCopy(_Ports, 0, copy, 0, System.Buffer.ByteLength(_Ports));
                typedTarget._Ports = copy;
            }
            if ((this._Interrupts != null))
            {
                int count = this._Interrupts.Length;
                uint[] copy = new uint[count];
                System.Buffer.BlockCopy(_Interrupts, 0, copy, 0, System.Buffer.ByteLength(_Interrupts));
                typedTarget._Interrupts = copy;
            }
        }
        
        /// <summary>
        /// The copy is made on a new instance, so null arrays stay null in the clone. The clone is
        /// exactly as deep as CopyTo makes it.
        /// </summary>
        public override object Clone()
        {
            VEXResponseGetAllInput copy = new VEXResponseGetAllInput();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// Each array is written after the base fields as a flag byte, then an int dimension, an
        /// int length and the elements. For example, Ports {5, 9} takes 1 + 4 + 4 + 2 + 2 = 13
        /// bytes, and BinaryWriter writes the numbers little-endian.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if ((this._Ports == null))
            {
                // A null array costs only this one byte; Deserialize reads no dimension or length
                // when it sees zero.
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                
     // The dimension is always 1. Deserialize reads it back only to move the stream on to the
     // length.
     int _PortsDim = 1;
                writer.Write(_PortsDim);
                writer.Write(_Ports.Length);
                for (int e = 0; (e < _Ports.Length); e++)
                {
                    
     System.UInt16 _PortsElement = this._Ports[e];
                    writer.Write(_PortsElement);
                }
            }
            // Interrupts must follow Ports here because Deserialize reads them in that same order;
            // swapping one side alone would misread every later byte.
            if ((this._Interrupts == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                
     int _InterruptsDim = 1;
                writer.Write(_InterruptsDim);
                writer.Write(_Interrupts.Length);
                // Each element is a 4-byte uint, so an array of n interrupts adds 9 + 4n bytes
                // after the flag-less base part.
                for (int f = 0; (f < _Interrupts.Length); f++)
                {
                    
     System.UInt32 _InterruptsElement = this._Interrupts[f];
                    writer.Write(_InterruptsElement);
                }
            }
        }
        
        /// <summary>
        /// Reads fields back in the order Serialize wrote them, filling this instance, and returns
        /// this. Any nonzero flag byte counts as present, not only 1.
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            if ((reader.ReadByte() != 0))
            {
                System.Int32 _PortsDim;
                // The value is discarded, but it must be read so the next ReadInt32 lands on the
                // length.
                _PortsDim = reader.ReadInt32();
                
     int _PortsLength;
                _PortsLength = reader.ReadInt32();
                // A length of zero yields an empty array. A negative length makes the array
                // allocation throw OverflowException. A stream that ends before all elements are
                // read makes ReadUInt16 throw EndOfStreamException.
                this._Ports = new System.UInt16[_PortsLength];
                for (int j = 0; (j < _PortsLength); j = (j + 1))
                {
                    
     System.UInt16 _PortsElement;
                    _PortsElement = reader.ReadUInt16();
                    this._Ports[j] = _PortsElement;
                }
            }
            // When this flag is zero, _Interrupts keeps whatever value the instance already held;
            // on a freshly constructed object that is null.
            if ((reader.ReadByte() != 0))
            {
                System.Int32 _InterruptsDim;
                _InterruptsDim = reader.ReadInt32();
                
     int _InterruptsLength;
                _InterruptsLength = reader.ReadInt32();
                this._Interrupts = new System.UInt32[_InterruptsLength];
                for (int n = 0; (n < _InterruptsLength); n = (n + 1))
                {
                    
     System.UInt32 _InterruptsElement;
                    _InterruptsElement = reader.ReadUInt32();
                    this._Interrupts[n] = _InterruptsElement;
                }
            }
            return this;
        }
    }
    
    /// <summary>
    /// VEX Exception Response    Contains the error message if a VEX Exception occurs
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXResponseExcept" +
        "ion")]
    public class VEXResponseException : VEXResponse, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Error Message
        /// </summary>
        private string _ErrorMessage;
        
        public VEXResponseException()
        {
        }
        
        /// <summary>
        /// Error Message
        /// </summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        [System.ComponentModel.DescriptionAttribute("The error message text string.")]
        public string ErrorMessage
        {
            get
            {
                return this._ErrorMessage;
            }
            set
            {
                this._ErrorMessage = value;
            }
        }
        
        /// <summary>
        /// Strings are immutable, so assigning the reference is enough: neither object can change
        /// the other's text.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            VEXResponseException typedTarget = ((VEXResponseException)(target));
            typedTarget._ErrorMessage = this._ErrorMessage;
        }
        
        public override object Clone()
        {
            VEXResponseException copy = new VEXResponseException();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// After the base fields comes a flag byte. If the message is not null, BinaryWriter then
        /// writes a 7-bit-encoded byte-length prefix and the UTF-8 bytes. For example, "Timeout"
        /// becomes flag 1, length byte 7 and seven bytes.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if ((this._ErrorMessage == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(_ErrorMessage);
            }
        }
        
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            // ReadString expects the same length-prefixed form that Write(string) produces. A zero
            // flag leaves the field unchanged.
            if ((reader.ReadByte() != 0))
            {
                this._ErrorMessage = reader.ReadString();
            }
            return this;
        }
    }
    
    /// <summary>
    /// A message indicating the connection status messages
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXStatusNotifica" +
        "tion")]
    public class VEXStatusNotification : Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// An enum is a value type, so this field has no null case and needs no presence flag.
        /// </summary>
        private FENROTECConnectionStatus _Status;
        
        public VEXStatusNotification()
        {
        }
        
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public FENROTECConnectionStatus Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }
        
        /// <summary>
        /// Does not call a base CopyTo because this class implements IDssSerializable directly
        /// rather than deriving from VEXResponse or VEXCommand. The cast throws
        /// InvalidCastException for any other target type.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            VEXStatusNotification typedTarget = ((VEXStatusNotification)(target));
            typedTarget._Status = this._Status;
        }
        
        /// <summary>
        /// Status is a value, so the clone's Status is fully independent of the original.
        /// </summary>
        public virtual object Clone()
        {
            VEXStatusNotification copy = new VEXStatusNotification();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// Always writes exactly four bytes, the int form of Status, with no flag byte.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The enum is written by its numeric value. Renumbering FENROTECConnectionStatus members
            // changes what older readers decode.
            writer.Write(((int)(this._Status)));
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Casting an int to an enum does not check it, so a number with no named member still
            // produces a Status value, just one outside the declared names.
            this._Status = ((FENROTECConnectionStatus)(reader.ReadInt32()));
            return this;
        }
    }
    
    /// <summary>
    /// VEX Set Configuration Response
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXResponseSetConf" +
        "iguration")]
    public class VEXResponseSetConfiguration : VEXResponse, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        public VEXResponseSetConfiguration()
        {
        }
        
        /// <summary>
        /// The class has no fields of its own, so only the base copy runs. The cast still rejects a
        /// target of any other type.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            VEXResponseSetConfiguration typedTarget = ((VEXResponseSetConfiguration)(target));
        }
        
        public override object Clone()
        {
            VEXResponseSetConfiguration copy = new VEXResponseSetConfiguration();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// Writes only the base fields, so its bytes are identical to what the base class alone
        /// would write.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
        }
        
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            return this;
        }
    }
    
    /// <summary>
    /// VEX Set All Motors Command Command to Set ALl Motor Values
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXSetAllMotors")]
    public class VEXSetAllMotors : VEXCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// List of Motors to set
        /// </summary>
        private int[] _Motors;
        
        public VEXSetAllMotors()
        {
        }
        
        /// <summary>
        /// List of Motors to set
        /// </summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public int[] Motors
        {
            get
            {
                return this._Motors;
            }
            set
            {
                this._Motors = value;
            }
        }
        
        /// <summary>
        /// Each int is 4 bytes, so two motors give ByteLength 8 and BlockCopy copies both. A null
        /// source leaves the target's _Motors unchanged.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            VEXSetAllMotors typedTarget = ((VEXSetAllMotors)(target));
            if ((this._Motors != null))
            {
                int count = this._Motors.Length;
                int[] copy = new int[count];
                System.Buffer.BlockCopy(_Motors, 0, copy, 0, System.Buffer.ByteLength(_Motors));
                typedTarget._Motors = copy;
            }
        }
        
        public override object Clone()
        {
            VEXSetAllMotors copy = new VEXSetAllMotors();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// For example, Motors {100, -100} writes flag 1, dimension 1, length 2, then two 4-byte
        /// ints: 17 bytes after the base fields. Negative values are written in two's complement.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if ((this._Motors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                
     int _MotorsDim = 1;
                writer.Write(_MotorsDim);
                writer.Write(_Motors.Length);
                for (int b = 0; (b < _Motors.Length); b++)
                {
                    
     System.Int32 _MotorsElement = this._Motors[b];
                    writer.Write(_MotorsElement);
                }
            }
        }
        
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            if ((reader.ReadByte() != 0))
            {
                System.Int32 _MotorsDim;
                // Read only so that the following read starts at the length.
                _MotorsDim = reader.ReadInt32();
                
     int _MotorsLength;
                _MotorsLength = reader.ReadInt32();
                // A negative length makes this allocation throw OverflowException, and a short
                // stream makes ReadInt32 throw EndOfStreamException.
                this._Motors = new System.Int32[_MotorsLength];
                for (int f = 0; (f < _MotorsLength); f = (f + 1))
                {
                    
     System.Int32 _MotorsElement;
                    _MotorsElement = reader.ReadInt32();
                    this._Motors[f] = _MotorsElement;
                }
            }
            return this;
        }
    }
    
    /// <summary>
    /// VEX Set All Ports Command     Command to Set All Ports Value.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXSetAllPorts")]
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class VEXSetAllPorts : VEXCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Encoded list of bits for all ports
        /// </summary>
        private bool[] _Bits;
        
        public VEXSetAllPorts()
        {
        }
        
        /// <summary>
        /// Encoded list of bits for all ports
        /// </summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public bool[] Bits
        {
            get
            {
                return this._Bits;
            }
            set
            {
                this._Bits = value;
            }
        }
        
        /// <summary>
        /// Each bool occupies one byte in a bool array, so ByteLength equals the element count:
        /// four bits copy four bytes.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            VEXSetAllPorts typedTarget = ((VEXSetAllPorts)(target));
            if ((this._Bits != null))
            {
                int count = this._Bits.Length;
                bool[] copy = new bool[count];
                System.Buffer.BlockCopy(_Bits, 0, copy, 0, System.Buffer.ByteLength(_Bits));
                typedTarget._Bits = copy;
            }
        }
        
        public override object Clone()
        {
            VEXSetAllPorts copy = new VEXSetAllPorts();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// Each bool is written as a single byte, 1 for true and 0 for false. Four bits therefore
        /// take 1 + 4 + 4 + 4 = 13 bytes after the base fields.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if ((this._Bits == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                
     int _BitsDim = 1;
                writer.Write(_BitsDim);
                writer.Write(_Bits.Length);
                for (int b = 0; (b < _Bits.Length); b++)
                {
                    
     System.Boolean _BitsElement = this._Bits[b];
                    writer.Write(_BitsElement);
                }
            }
        }
        
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            if ((reader.ReadByte() != 0))
            {
                System.Int32 _BitsDim;
                _BitsDim = reader.ReadInt32();
                
     int _BitsLength;
                _BitsLength = reader.ReadInt32();
                // Allocates exactly the length read from the stream; a negative value throws
                // OverflowException.
                this._Bits = new System.Boolean[_BitsLength];
                for (int f = 0; (f < _BitsLength); f = (f + 1))
                {
                    
     System.Boolean _BitsElement;
                    // ReadBoolean returns true for any nonzero byte, so a round trip never turns
                    // true into false.
                    _BitsElement = reader.ReadBoolean();
                    this._Bits[f] = _BitsElement;
                }
            }
            return this;
        }
    }
    
    /// <summary>
    /// VEX Get All Input Command     Command to Get All Ports Value.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXGetAllInput")]
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class VEXGetAllInput : VEXCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        public VEXGetAllInput()
        {
        }
        
        /// <summary>
        /// The command carries no fields of its own, so copying consists of the base copy plus the
        /// type check from the cast.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            VEXGetAllInput typedTarget = ((VEXGetAllInput)(target));
        }
        
        public override object Clone()
        {
            VEXGetAllInput copy = new VEXGetAllInput();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// Nothing beyond the base fields is written, so Deserialize reads only those.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
        }
        
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            return this;
        }
    }
    
    /// <summary>
    /// VEX Reset Encoder Command Resets the Current Encoder Command
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXResetEncoder")]
    public class VEXResetEncoder : VEXCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Sensor to be Reset
        /// </summary>
        private SensorDefinition _Sensor;
        
        /// <summary>
        /// Preset to be Loaded on Sensor
        /// </summary>
        private uint _PresetValue;
        
        public VEXResetEncoder()
        {
        }
        
        /// <summary>
        /// Sensor to be Reset
        /// </summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public SensorDefinition Sensor
        {
            get
            {
                return this._Sensor;
            }
            set
            {
                this._Sensor = value;
            }
        }
        
        /// <summary>
        /// Preset to be Loaded on Sensor
        /// </summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public uint PresetValue
        {
            get
            {
                return this._PresetValue;
            }
            set
            {
                this._PresetValue = value;
            }
        }
        
        /// <summary>
        /// Gives the target its own SensorDefinition, filled through the sensor's own
        /// IDssSerializable.CopyTo, so later changes to one sensor don't reach the other.
        /// PresetValue is always copied, including zero.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            VEXResetEncoder typedTarget = ((VEXResetEncoder)(target));
            if ((this._Sensor != null))
            {
                
     // A fresh object is needed here; assigning _Sensor directly would let both commands share and
     // mutate the same sensor.
     SensorDefinition _SensorCopy = new SensorDefinition();
                ((Microsoft.Dss.Core.IDssSerializable)(this._Sensor)).CopyTo(((Microsoft.Dss.Core.IDssSerializable)(_SensorCopy)));
                typedTarget._Sensor = _SensorCopy;
            }
            typedTarget._PresetValue = this._PresetValue;
        }
        
        public override object Clone()
        {
            VEXResetEncoder copy = new VEXResetEncoder();
            this.CopyTo(copy);
            return copy;
        }
        
        /// <summary>
        /// The layout is the base fields, a flag byte, the sensor's own serialized bytes if
        /// present, and then a 4-byte PresetValue.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if ((this._Sensor == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                ((Microsoft.Dss.Core.IDssSerializable)(this._Sensor)).Serialize(writer);
            }
            // PresetValue is written whether or not a sensor was written, so Deserialize always
            // reads it last.
            writer.Write(_PresetValue);
        }
        
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            if ((reader.ReadByte() != 0))
            {
                // SensorDefinition.Deserialize must consume exactly the bytes its Serialize wrote;
                // otherwise PresetValue is read from the wrong offset. The object it returns is
                // what gets stored.
                this._Sensor = ((SensorDefinition)(((Microsoft.Dss.Core.IDssSerializable)(new SensorDefinition())).Deserialize(reader)));
            }
            // Read unconditionally to match the unconditional write in Serialize.
            this._PresetValue = reader.ReadUInt32();
            return this;
        }
    }
    
    /// <summary>
    /// A Get operation whose reply is either the full VEXState or a Fault. IncludeInSchema=false
    /// keeps this type out of the generated XML schema.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, Microsoft.Ccr.Core.PortSet<VEXState, W3C.Soap.Fault>>
    {
        
        public Get()
        {
        }
        
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : 
                base(body)
        {
        }
        
        /// <summary>
        /// The caller supplies responsePort, and the reply or fault for this request is posted
        /// there.
        /// </summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, Microsoft.Ccr.Core.PortSet<VEXState, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// A Subscribe operation that carries CustomSubscribeRequestType instead of the standard
    /// request body. Its reply type is the same as Subscribe's.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class SelectiveSubscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<CustomSubscribeRequestType, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault>>
    {
        
        public SelectiveSubscribe()
        {
        }
        
        public SelectiveSubscribe(CustomSubscribeRequestType body) : 
                base(body)
        {
        }
        
        public SelectiveSubscribe(CustomSubscribeRequestType body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// The standard Subscribe operation, with a SubscribeRequestType body and a
    /// SubscribeResponseType or Fault reply.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault>>
    {
        
        public Subscribe()
        {
        }
        
        public Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body) : 
                base(body)
        {
        }
        
        public Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Configures the VEX.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Configures (or indicates a change to) the entire state of the VEX.")]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Update : Microsoft.Dss.ServiceModel.Dssp.Replace<VEXState, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// Derives from the Dssp Replace operation with a whole VEXState as its body, so any sender
        /// must fill in a complete state.
        /// </summary>
        public Update()
        {
        }
        
        public Update(VEXState body) : 
                base(body)
        {
        }
        
        public Update(VEXState body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Disconnects from the VEX Hardware
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    [System.ComponentModel.DescriptionAttribute("Disconnects from the VEX Hardware.")]
    public class DisconnectFromHardware : Microsoft.Dss.ServiceModel.Dssp.Update<DisconnectRequest, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// An Update operation with a DisconnectRequest body; its success reply is
        /// DefaultUpdateResponseType.
        /// </summary>
        public DisconnectFromHardware()
        {
        }
        
        public DisconnectFromHardware(DisconnectRequest body) : 
                base(body)
        {
        }
        
        public DisconnectFromHardware(DisconnectRequest body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Change the interrupt configuration for the specified interrupt port.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    [System.ComponentModel.DescriptionAttribute("Configures a single interrupt port.")]
    public class SelectiveInterruptConfigure : Microsoft.Dss.ServiceModel.Dssp.Replace<InterruptPortConfigData, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// A Replace operation whose body is one InterruptPortConfigData rather than the whole
        /// state.
        /// </summary>
        public SelectiveInterruptConfigure()
        {
        }
        
        public SelectiveInterruptConfigure(InterruptPortConfigData body) : 
                base(body)
        {
        }
        
        public SelectiveInterruptConfigure(InterruptPortConfigData body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Change the configuration for the specified port.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Configures (or indicates a change to) the entire state of the VEX.")]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class SelectivePortConfigure : Microsoft.Dss.ServiceModel.Dssp.Replace<PortConfigData, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// A Replace operation carrying one PortConfigData as its body; the reply is
        /// DefaultReplaceResponseType or a Fault.
        /// </summary>
        public SelectivePortConfigure()
        {
        }
        
        public SelectivePortConfigure(PortConfigData body) : 
                base(body)
        {
        }
        
        public SelectivePortConfigure(PortConfigData body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Change the configuration for the specified motor.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    [System.ComponentModel.DescriptionAttribute("Configures (or indicates a change to) the entire state of the VEX.")]
    public class SelectiveMotorConfigure : Microsoft.Dss.ServiceModel.Dssp.Replace<MotorConfigData, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// A Replace operation carrying one MotorConfigData as its body, with the same reply types
        /// as the other selective configure operations.
        /// </summary>
        public SelectiveMotorConfigure()
        {
        }
        
        public SelectiveMotorConfigure(MotorConfigData body) : 
                base(body)
        {
        }
        
        public SelectiveMotorConfigure(MotorConfigData body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Configure Request
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class ConfigureRequest : Microsoft.Dss.ServiceModel.Dssp.Update<VEXSetConfiguration, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// An Update operation whose body is a VEXSetConfiguration.
        /// </summary>
        public ConfigureRequest()
        {
        }
        
        public ConfigureRequest(VEXSetConfiguration body) : 
                base(body)
        {
        }
        
        public ConfigureRequest(VEXSetConfiguration body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Set Motor Request
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class SetMotorRequest : Microsoft.Dss.ServiceModel.Dssp.Update<SetMotorList, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// An Update operation whose body is a SetMotorList, with a DefaultUpdateResponseType or
        /// Fault reply.
        /// </summary>
        public SetMotorRequest()
        {
        }
        
        public SetMotorRequest(SetMotorList body) : 
                base(body)
        {
        }
        
        public SetMotorRequest(SetMotorList body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Set Output Port Request
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class SetOutputPortRequest : Microsoft.Dss.ServiceModel.Dssp.Update<SetOutputPortList, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// An Update operation whose body is a SetOutputPortList, with a DefaultUpdateResponseType
        /// or Fault reply.
        /// </summary>
        public SetOutputPortRequest()
        {
        }
        
        public SetOutputPortRequest(SetOutputPortList body) : 
                base(body)
        {
        }
        
        public SetOutputPortRequest(SetOutputPortList body, Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Handles the VEX commands.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class SendVEXCommand : Microsoft.Dss.ServiceModel.Dssp.Submit<VEXCommand, Microsoft.Ccr.Core.PortSet<VEXResponse, W3C.Soap.Fault>>
    {
        
        /// <summary>
        /// A Submit operation whose body is typed VEXCommand, so any subclass above, such as
        /// VEXSetAllMotors or VEXResetEncoder, can be sent through it. Its reply port is typed
        /// VEXResponse, so a caller must check the runtime type, for example VEXResponseGetAllInput
        /// or VEXResponseException, to read the reply's fields.
        /// </summary>
        public SendVEXCommand()
        {
        }
        
        public SendVEXCommand(VEXCommand body) : 
                base(body)
        {
        }
        
        /// <summary>
        /// The reply, a VEXResponse subclass or a Fault, arrives on the responsePort passed here.
        /// </summary>
        public SendVEXCommand(VEXCommand body, Microsoft.Ccr.Core.PortSet<VEXResponse, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
