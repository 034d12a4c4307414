/*
 * Defines the DSS message types for a robot controller: port, motor and sensor configuration
 * records, a filtered subscribe request, a connection-status notification, and a family of
 * commands and responses. Each type implements IDssSerializable by hand. CopyTo casts the target
 * to its own type and copies fields. Clone builds a new instance and fills it through CopyTo.
 * Serialize and Deserialize write and read the fields with BinaryWriter and BinaryReader in one
 * fixed order, so each pair must change together. Derived types call the base first in all four
 * methods, which puts inherited fields ahead of their own on the wire. References that may be null
 * are preceded by a presence byte, and arrays also carry a constant Int32 1 and their length.
 */
#pragma warning disable 108	// new keyword hiding

namespace IxreLix.Proxy
{
    using xml = System.Xml;
    using xs = System.Xml.Schema;
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Microsoft.Dss.Core.Attributes;
    using W3C.Soap;

    /// <summary>
    /// Pairs a port number with a sensor type; both are value types, so the record has no null
    /// cases and serializes to a fixed 8 bytes.
    /// </summary>
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="PortConfigData")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    [Description("Configure a single IO port")]
    public class PortConfigData : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        private int _Port;
        private SensorDefinition.SensorType _Type;
        #endregion
        
        public PortConfigData()
        {
        }
        
        /// <summary>
        ///  The IO port used (if any)
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The IO port used (if any)")]
        public int Port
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
        ///  Type of the port
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Type of the port")]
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
        /// The cast throws InvalidCastException for any other IDssSerializable. A null target
        /// passes the cast and then fails with NullReferenceException on the first field
        /// assignment.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            PortConfigData targetAsT = (PortConfigData) target;
            targetAsT._Port = this._Port;
            targetAsT._Type = this._Type;
        }
        
        /// <summary>
        /// Builds a PortConfigData by name before CopyTo runs, so the clone is always of this exact
        /// type, even when called on a subclass that does not override Clone.
        /// </summary>
        public virtual object Clone()
        {
            PortConfigData clone = new PortConfigData();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Writes Port, then Type as its underlying int, each as a little-endian Int32; for example
        /// Port 2 with Type Sonar (6) becomes 02 00 00 00 06 00 00 00.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(_Port);
            writer.Write((Int32)_Type);
        }
        
        /// <summary>
        /// Reads in the same order Serialize wrote. The int is cast to SensorType without checking
        /// that it names a defined member, so unknown numbers pass through as they are. Returning
        /// this lets callers use the result as the filled object.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            _Port = reader.ReadInt32();
            _Type = (SensorDefinition.SensorType)reader.ReadInt32();
            return this;
        }
    }

    /// <summary>
    /// Holds a motor index and a free-text type. Unlike PortConfigData, Type is a string reference
    /// here and may be null, which is why the binary form needs a presence byte.
    /// </summary>
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="MotorConfigData")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    [Description("Configure a single interrupt port")]
    public class MotorConfigData : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        private int _Motor;
        private string _Type;
        #endregion
        
        public MotorConfigData()
        {
        }
        
        /// <summary>
        ///  The port used
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The port used")]
        public int Motor
        {
            get
            {
                return _Motor;
            }
            set
            {
                _Motor = value;
            }
        }
        
        /// <summary>
        ///  Type of motor
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Type of motor")]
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
        /// Strings are immutable, so sharing the _Type reference with the target has the same
        /// effect as copying it.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            MotorConfigData targetAsT = (MotorConfigData) target;
            targetAsT._Motor = this._Motor;
            targetAsT._Type = this._Type;
        }
        
        public virtual object Clone()
        {
            MotorConfigData clone = new MotorConfigData();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// The layout is the Int32 motor, then a presence byte: 0 means Type is null and nothing
        /// follows, while 1 is followed by a BinaryWriter string (a 7-bit encoded length, then
        /// UTF-8 bytes). For example, Motor 1 with Type "A" gives 01 00 00 00 01 01 41, which is 7
        /// bytes.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(_Motor);
            if (_Type == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(_Type);
            }
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            _Motor = reader.ReadInt32();
            // Any nonzero byte counts as present. A zero byte leaves _Type as it was, so a fresh
            // instance ends with null, but a reused instance keeps its earlier string.
            if (reader.ReadByte() != 0) _Type = reader.ReadString();
            return this;
        }
    }

    /// <summary>
    /// Extends the DSS subscribe request with a list of SensorDefinition filters. Each override
    /// calls the base first, so the inherited subscribe fields stay ahead of the list in copies and
    /// on the wire.
    /// </summary>
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="CustomSubscribeRequestType")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    [Description("Selectivly subscribe to FENROTEC sensors and motors Subscribe by sensor type and port Possible names: Touch, Sonar, Light, Sound, Angle, Encoder, Button, Motor Possible ports: 1, 2, 3, 4")]
    public class CustomSubscribeRequestType : Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        private List<SensorDefinition> _Sensors;
        #endregion
        
        public CustomSubscribeRequestType()
        {
        }
        
        /// <summary>
        ///  The list of available sensors.
        ///  
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The list of available sensors.")]
        public List<SensorDefinition> Sensors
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
        /// Deep-copies the list: each non-null SensorDefinition goes into a new instance, and a
        /// null entry stays null at the same index, so changing the clone's sensors never touches
        /// this object's. When _Sensors is null, the target's existing list is left unchanged
        /// rather than cleared.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            CustomSubscribeRequestType targetAsT = (CustomSubscribeRequestType) target;
            if (this._Sensors != null)
            {
                int count = this._Sensors.Count;
                // Pre-sizing with count only sets capacity; entries are still appended one by one,
                // so indexes match the source.
                List<SensorDefinition> targetValue = new List<SensorDefinition>(count);
                for (int i = 0;
                    i < count;
                    i++)
                {
                    SensorDefinition item = null;
                    if (this._Sensors[i] != null)
                    {
                        SensorDefinition itemAsT = new SensorDefinition();
                        this._Sensors[i].CopyTo(itemAsT);
                        item = itemAsT;
                    }
                    targetValue.Add(item);
                }
                targetAsT._Sensors = targetValue;
            }
        }
        
        public override object Clone()
        {
            CustomSubscribeRequestType clone = new CustomSubscribeRequestType();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// After the base fields, the layout is a list presence byte, an Int32 count, and then for
        /// each entry a presence byte followed, if set, by the 12-byte SensorDefinition record. For
        /// example, the list [sensor, null] adds 1 + 4 + (1 + 12) + 1 = 19 bytes.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            if (_Sensors == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(_Sensors.Count);
                for (int index = 0;
                    index < _Sensors.Count; 
                    index++)
                {
                    if (_Sensors[index] == null)
                    {
                        writer.Write((byte)0);
                    }
                    else
                    {
                        writer.Write((byte)1);
                        _Sensors[index].Serialize(writer);
                    }
                }
            }
        }
        
        /// <summary>
        /// The count comes straight from the stream. A negative count makes the List constructor
        /// throw ArgumentOutOfRangeException, and a count larger than the data present ends in
        /// EndOfStreamException partway through the loop.
        /// </summary>
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            if (reader.ReadByte() != 0)
            {
                int count = reader.ReadInt32();
                _Sensors = new List<SensorDefinition>(count);
                for (int index = 0;
                    index < count;
                    index++)
                {
                    // Adding a null placeholder first keeps the list length equal to index + 1, so
                    // the slot can be assigned by index. Entries written as absent remain null,
                    // just as they were in the source list.
                    _Sensors.Add(null);
                    // SensorDefinition.Deserialize returns the same instance it filled, so the
                    // cast only recovers the typed reference from the object return value.
                    if (reader.ReadByte() != 0) _Sensors[index] = (SensorDefinition) ((SensorDefinition)new SensorDefinition().Deserialize(reader));
                }
            }
            return this;
        }
    }

    /// <summary>
    /// Identifies one sensor by type, port and interrupt. It is the element type of the subscribe
    /// list, and its nested SensorType is also used by PortConfigData.Type.
    /// </summary>
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="SensorDefinition")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    public class SensorDefinition : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        private SensorType _Type;
        private int _Port;
        private int _Interrupt;
        #endregion
        
        public SensorDefinition()
        {
        }
        
        /// <summary>
        ///  The sensor type (touch, sonar, light, sound, angle, encoder, button, motor).
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The sensor type (touch, sonar, light, sound, angle, encoder, button, motor).")]
        public SensorType Type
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
        ///  The input port to which the sensor is connected (1, 2, 3... 16).
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The input port to which the sensor is connected (1, 2, 3... 16).")]
        public int Port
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
        ///  The input interrupt to which the sensor is connected (1, 2, 3... 8).
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The input interrupt to which the sensor is connected (1, 2, 3... 8).")]
        public int Interrupt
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
        /// All three fields are value types, so this field-by-field assignment is a complete copy.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SensorDefinition targetAsT = (SensorDefinition) target;
            targetAsT._Type = this._Type;
            targetAsT._Port = this._Port;
            targetAsT._Interrupt = this._Interrupt;
        }
        
        public virtual object Clone()
        {
            SensorDefinition clone = new SensorDefinition();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Writes a fixed 12-byte record of three little-endian Int32 values; for example Encoder
        /// (5) on port 3, interrupt 1 becomes 05 00 00 00 03 00 00 00 01 00 00 00.
        /// CustomSubscribeRequestType nests this record unchanged.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write((Int32)_Type);
            writer.Write(_Port);
            writer.Write(_Interrupt);
        }
        
        /// <summary>
        /// No value is checked against the port and interrupt ranges given in the property
        /// descriptions, and any int becomes a SensorType, so out-of-range data is kept as read.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            _Type = (SensorDefinition.SensorType)reader.ReadInt32();
            _Port = reader.ReadInt32();
            _Interrupt = reader.ReadInt32();
            return this;
        }

        /// <summary>
        /// Sensor notification request.
        ///</summary>
        [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
        [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="PWMType")]
        [Description("Sensor notification request.")]
        public enum PWMType
        {
            /// <summary>
            /// Each member has an explicit value, so its integer stays fixed if members are
            /// reordered or inserted.
            /// </summary>
            None = 0,
            Angle = 1,
            Motor = 2,
        }

        /// <summary>
        /// Sensor notification request.
        ///</summary>
        [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
        [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="SensorType")]
        [Description("Sensor notification request.")]
        public enum SensorType
        {
            /// <summary>
            /// SensorDefinition and PortConfigData write these numbers as Int32, so they are the
            /// values on the wire. Renumbering a member changes what already-stored data means; new
            /// members need numbers not yet used.
            /// </summary>
            None = 0,
            DigitalInput = 1,
            DigitalOutput = 2,
            Button = 3,
            Limit = 4,
            Encoder = 5,
            Sonar = 6,
            AnalogInput = 7,
            LightSensor = 8,
            Potentiometer = 9,
            Gyro = 10,
            Accelerometer = 11,
        }
    }

    
    ///<summary>
    /// Represents the status of the robot connection
    ///</summary>
    [Description("Represents the status of the robot connection")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECStatusNotification")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECStatusNotification : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// The connection status enum is stored as an Int32 cast, so its numeric values make up the
        /// 4-byte serialized form of this notification.
        /// </summary>
        private FENROTECConnectionStatus _Status;
        #endregion
        
        public FENROTECStatusNotification()
        {
        }
        
        [DataMember(Order=-1)]
        public FENROTECConnectionStatus Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }
        
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            FENROTECStatusNotification targetAsT = (FENROTECStatusNotification) target;
            // The enum is a value type, so plain assignment fully copies it.
            targetAsT._Status = this._Status;
        }
        
        public virtual object Clone()
        {
            FENROTECStatusNotification clone = new FENROTECStatusNotification();
            this.CopyTo(clone);
            return clone;
        }
        
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write((Int32)_Status);
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            // Any Int32 read is cast to the enum without validation, so values the enum does not
            // define are kept.
            _Status = (FENROTECConnectionStatus)reader.ReadInt32();
            return this;
        }
    }

    
    ///<summary>
    /// The base fenrotec command format in which all commands inherit from
    ///</summary>
    [Description("The base fenrotec command format in which all commands inherit from")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECCommand")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECCommand : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Common base of the command and response types below. It has no fields, so its part of
        /// every derived message is empty.
        /// </summary>
        public FENROTECCommand()
        {
        }
        
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            // The cast is this method's only effect: a target that is not a FENROTECCommand throws
            // InvalidCastException before any derived override copies fields.
            FENROTECCommand targetAsT = (FENROTECCommand) target;
        }
        
        public virtual object Clone()
        {
            FENROTECCommand clone = new FENROTECCommand();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Writes nothing. Derived types still call it first, so any field added here would be
        /// inserted ahead of every derived command's and response's data.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            return this;
        }
    }

    
    ///<summary>
    /// Set the configuration of the controller
    ///</summary>
    [Description("Set the configuration of the controller")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECSetConfiguration")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECSetConfiguration : FENROTECCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Carries no fields of its own. Every method only delegates to FENROTECCommand, so it
        /// serializes to zero bytes.
        /// </summary>
        public FENROTECSetConfiguration()
        {
        }
        
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECSetConfiguration targetAsT = (FENROTECSetConfiguration) target;
        }
        
        public override object Clone()
        {
            FENROTECSetConfiguration clone = new FENROTECSetConfiguration();
            this.CopyTo(clone);
            return clone;
        }
        
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
        }
        
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            return this;
        }
    }

    
    ///<summary>
    /// Set one motor 
    /// Range = 0 to 255
    ///</summary>
    [Description("Set one motor Range = 0 to 255")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="SetMotor")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class SetMotor : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// Derives directly from Object rather than FENROTECCommand, so it is not part of that
        /// command hierarchy.
        /// </summary>
        private int _Motor;
        private int _Power;
        #endregion
        
        public SetMotor()
        {
        }
        
        /// <summary>
        ///  Which motor to set
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Which motor to set")]
        public int Motor
        {
            get
            {
                return _Motor;
            }
            set
            {
                _Motor = value;
            }
        }
        
        /// <summary>
        ///  The power to set the motor to. (Range -127 to 127)
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The power to set the motor to. (Range -127 to 127)")]
        public int Power
        {
            get
            {
                return _Power;
            }
            set
            {
                _Power = value;
            }
        }
        
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SetMotor targetAsT = (SetMotor) target;
            targetAsT._Motor = this._Motor;
            targetAsT._Power = this._Power;
        }
        
        public virtual object Clone()
        {
            SetMotor clone = new SetMotor();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Writes 8 bytes, Motor then Power, as little-endian Int32 values. A negative power is
        /// stored in two's complement; for example Power -127 becomes 81 FF FF FF.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(_Motor);
            writer.Write(_Power);
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            _Motor = reader.ReadInt32();
            _Power = reader.ReadInt32();
            return this;
        }
    }

    
    ///<summary>
    /// Set one motor 
    /// Range = 0 to 255
    ///</summary>
    [Description("Set one motor Range = 0 to 255")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="SetAllPorts")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class SetAllPorts : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// Derives from Object. It keeps one bool per port in an array that may be null.
        /// </summary>
        private bool[] _Bits;
        #endregion
        
        public SetAllPorts()
        {
        }
        
        /// <summary>
        ///  Bit values for the ports
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Bit values for the ports")]
        public bool[] Bits
        {
            get
            {
                return _Bits;
            }
            set
            {
                _Bits = value;
            }
        }
        
        /// <summary>
        /// BlockCopy counts bytes, and ByteLength of a bool array equals its length (one byte per
        /// bool), so 8 bits copy as 8 bytes. A null source leaves the target's array unchanged.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SetAllPorts targetAsT = (SetAllPorts) target;
            if (this._Bits != null)
            {
                int count1 = this._Bits.Length;
                bool[] value1 = new bool[count1];
                System.Buffer.BlockCopy(this._Bits, 0, value1, 0, System.Buffer.ByteLength(this._Bits));
                targetAsT._Bits = value1;
            }
        }
        
        public virtual object Clone()
        {
            SetAllPorts clone = new SetAllPorts();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// The layout is a presence byte, then a constant Int32 1, an Int32 length, and one byte
        /// per bool; for example [true, false, true] becomes 01 | 01 00 00 00 | 03 00 00 00 | 01 00
        /// 01, which is 12 bytes.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if (_Bits == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                // Deserialize reads this Int32 and discards it without checking, so both sides
                // must keep writing and skipping it or every later field shifts by 4 bytes.
                writer.Write(1);
                writer.Write(_Bits.Length);
                for (int index1 = 0;
                    index1 < _Bits.Length;
                    index1++)
                {
                    writer.Write(_Bits[index1]);
                }
            }
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                // Skips the constant Int32 that Serialize writes before the length.
                reader.ReadInt32();
                int count1 = reader.ReadInt32();
                // A negative count from the stream makes the array allocation throw
                // OverflowException, and a count of zero gives an empty, non-null array.
                _Bits = new bool[count1];
                for (int index1 = 0; index1 < count1; index1++)
                {
                    _Bits[index1] = reader.ReadBoolean();
                }
            }
            return this;
        }
    }

    
    ///<summary>
    /// Set a specific output port
    ///</summary>
    [Description("Set a specific output port")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="SetOutputPort")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class SetOutputPort : System.Object, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// Derives from Object. It addresses a single port with an on or off state and serializes
        /// to 5 bytes.
        /// </summary>
        private int _Port;
        private bool _State;
        #endregion
        
        public SetOutputPort()
        {
        }
        
        /// <summary>
        ///  Port
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Port")]
        public int Port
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
        ///  State
        ///</summary>
        [DataMember(Order=-1)]
        [Description("State")]
        public bool State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }
        
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SetOutputPort targetAsT = (SetOutputPort) target;
            targetAsT._Port = this._Port;
            targetAsT._State = this._State;
        }
        
        public virtual object Clone()
        {
            SetOutputPort clone = new SetOutputPort();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Writes Port as an Int32 and State as one byte; for example port 3 set on becomes 03 00
        /// 00 00 01.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(_Port);
            writer.Write(_State);
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            _Port = reader.ReadInt32();
            // BinaryReader treats any nonzero byte as true, so only the zero byte reads back as
            // false.
            _State = reader.ReadBoolean();
            return this;
        }
    }

    
    ///<summary>
    /// FENROTEC command return value.
    ///</summary>
    [Description("FENROTEC command return value.")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECResponse")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECResponse : FENROTECCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// Extends FENROTECCommand, so responses share the command base and its empty serialized
        /// prefix.
        /// </summary>
        private int _Status;
        private FENROTECHelper.FENROTECErrorCode _ErrorCode;
        #endregion
        
        public FENROTECResponse()
        {
        }
        
        /// <summary>
        ///  Status of the command
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Status of the command")]
        public int Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }
        
        /// <summary>
        ///  The error code returned.
        ///</summary>
        [DataMember(Order=-1)]
        [Description("The error code returned.")]
        public FENROTECHelper.FENROTECErrorCode ErrorCode
        {
            get
            {
                return _ErrorCode;
            }
            set
            {
                _ErrorCode = value;
            }
        }
        
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECResponse targetAsT = (FENROTECResponse) target;
            targetAsT._Status = this._Status;
            targetAsT._ErrorCode = this._ErrorCode;
        }
        
        public override object Clone()
        {
            FENROTECResponse clone = new FENROTECResponse();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Adds 5 bytes after the empty base, Status as an Int32 and then ErrorCode; for example
        /// Status 0 with error code 2 becomes 00 00 00 00 02.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(_Status);
            // The cast keeps only a single byte, so only error codes from 0 to 255 round-trip
            // unchanged.
            writer.Write((byte)_ErrorCode);
        }
        
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            _Status = reader.ReadInt32();
            // Deserialize reads exactly one byte here to match Serialize. Widening either side
            // alone would misalign every field that follows, including the arrays of
            // FENROTECResponseGetAllInput.
            _ErrorCode = (FENROTECHelper.FENROTECErrorCode)reader.ReadByte();
            return this;
        }
    }

    
    ///<summary>
    /// Response from setting the configuration
    ///</summary>
    [Description("Response from setting the configuration")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECResponseSetConfiguration")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECResponseSetConfiguration : FENROTECResponse, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Adds no fields, so it has the same 5-byte layout as FENROTECResponse.
        /// </summary>
        public FENROTECResponseSetConfiguration()
        {
        }
        
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECResponseSetConfiguration targetAsT = (FENROTECResponseSetConfiguration) target;
        }
        
        public override object Clone()
        {
            FENROTECResponseSetConfiguration clone = new FENROTECResponseSetConfiguration();
            this.CopyTo(clone);
            return clone;
        }
        
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
        }
        
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            return this;
        }
    }

    
    ///<summary>
    /// Set the value for all motor ports
    ///</summary>
    [Description("Set the value for all motor ports")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECSetAllMotors")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECSetAllMotors : FENROTECCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// Holds one Int32 value per motor. The array may be null, which is recorded with a
        /// presence byte when serialized.
        /// </summary>
        private int[] _Motors;
        #endregion
        
        public FENROTECSetAllMotors()
        {
        }
        
        /// <summary>
        ///  Values assigned to the motors
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Values assigned to the motors")]
        public int[] Motors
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
        
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECSetAllMotors targetAsT = (FENROTECSetAllMotors) target;
            if (this._Motors != null)
            {
                int count1 = this._Motors.Length;
                int[] value1 = new int[count1];
                // ByteLength of an int array is four times its length, so 4 motors copy as 16
                // bytes and the clone gets its own array.
                System.Buffer.BlockCopy(this._Motors, 0, value1, 0, System.Buffer.ByteLength(this._Motors));
                targetAsT._Motors = value1;
            }
        }
        
        public override object Clone()
        {
            FENROTECSetAllMotors clone = new FENROTECSetAllMotors();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Uses the same array layout as SetAllPorts but with 4-byte elements; for example [100,
        /// -50] becomes 01 | 01 00 00 00 | 02 00 00 00 | 64 00 00 00 | CE FF FF FF, which is 17
        /// bytes.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            if (_Motors == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(1);
                writer.Write(_Motors.Length);
                for (int index1 = 0;
                    index1 < _Motors.Length;
                    index1++)
                {
                    writer.Write(_Motors[index1]);
                }
            }
        }
        
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            if (reader.ReadByte() != 0)
            {
                // Discards the constant Int32 written before the length, keeping the reader
                // aligned with Serialize.
                reader.ReadInt32();
                int count1 = reader.ReadInt32();
                _Motors = new int[count1];
                for (int index1 = 0; index1 < count1; index1++)
                {
                    _Motors[index1] = reader.ReadInt32();
                }
            }
            return this;
        }
    }

    
    ///<summary>
    /// Set all of the output ports
    ///</summary>
    [Description("Set all of the output ports")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECSetAllPorts")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECSetAllPorts : FENROTECCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// Has the same bool-array data and layout as SetAllPorts, but sits in the FENROTECCommand
        /// hierarchy, so the empty base write comes first.
        /// </summary>
        private bool[] _Bits;
        #endregion
        
        public FENROTECSetAllPorts()
        {
        }
        
        /// <summary>
        ///  Bits associated with the ports
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Bits associated with the ports")]
        public bool[] Bits
        {
            get
            {
                return _Bits;
            }
            set
            {
                _Bits = value;
            }
        }
        
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECSetAllPorts targetAsT = (FENROTECSetAllPorts) target;
            if (this._Bits != null)
            {
                int count1 = this._Bits.Length;
                bool[] value1 = new bool[count1];
                // One byte per bool, so the byte count passed to BlockCopy equals the element
                // count.
                System.Buffer.BlockCopy(this._Bits, 0, value1, 0, System.Buffer.ByteLength(this._Bits));
                targetAsT._Bits = value1;
            }
        }
        
        public override object Clone()
        {
            FENROTECSetAllPorts clone = new FENROTECSetAllPorts();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Encodes the array the same way as SetAllPorts.Serialize; changing one without the other
        /// makes the two classes' binary forms differ.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            if (_Bits == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(1);
                writer.Write(_Bits.Length);
                for (int index1 = 0;
                    index1 < _Bits.Length;
                    index1++)
                {
                    writer.Write(_Bits[index1]);
                }
            }
        }
        
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            if (reader.ReadByte() != 0)
            {
                // Skips the constant Int32 written before the length, so the next read is the
                // count.
                reader.ReadInt32();
                int count1 = reader.ReadInt32();
                _Bits = new bool[count1];
                for (int index1 = 0; index1 < count1; index1++)
                {
                    _Bits[index1] = reader.ReadBoolean();
                }
            }
            return this;
        }
    }

    
    ///<summary>
    /// Get all of the data from
    ///</summary>
    [Description("Get all of the data from")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECGetAllInput")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECGetAllInput : FENROTECCommand, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// A request with no payload: every method delegates to the base, and the serialized form
        /// is empty.
        /// </summary>
        public FENROTECGetAllInput()
        {
        }
        
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECGetAllInput targetAsT = (FENROTECGetAllInput) target;
        }
        
        public override object Clone()
        {
            FENROTECGetAllInput clone = new FENROTECGetAllInput();
            this.CopyTo(clone);
            return clone;
        }
        
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
        }
        
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            return this;
        }
    }

    
    ///<summary>
    /// Response of the current input states
    ///</summary>
    [Description("Response of the current input states")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html", ElementName="FENROTECResponseGetAllInput")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/fenrotec.html")]
    
    public class FENROTECResponseGetAllInput : FENROTECResponse, Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        #region Private Members
        /// <summary>
        /// Holds one 16-bit value per IO port and one 32-bit value per interrupt. Each array may be
        /// null on its own.
        /// </summary>
        private ushort[] _Ports;
        private uint[] _Interrupts;
        #endregion
        
        public FENROTECResponseGetAllInput()
        {
        }
        
        /// <summary>
        ///  Values of the IO ports
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Values of the IO ports")]
        public ushort[] Ports
        {
            get
            {
                return _Ports;
            }
            set
            {
                _Ports = value;
            }
        }
        
        /// <summary>
        ///  Value of the interrupt ports
        ///  
        ///</summary>
        [DataMember(Order=-1)]
        [Description("Value of the interrupt ports")]
        public uint[] Interrupts
        {
            get
            {
                return _Interrupts;
            }
            set
            {
                _Interrupts = value;
            }
        }
        
        /// <summary>
        /// The base copies Status and ErrorCode first, then each array is copied into a new array
        /// on its own. ByteLength is 2 bytes per ushort and 4 per uint, so 3 ports copy 6 bytes. A
        /// null source array leaves the target's array unchanged.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECResponseGetAllInput targetAsT = (FENROTECResponseGetAllInput) target;
            if (this._Ports != null)
            {
                int count1 = this._Ports.Length;
                ushort[] value1 = new ushort[count1];
                System.Buffer.BlockCopy(this._Ports, 0, value1, 0, System.Buffer.ByteLength(this._Ports));
                targetAsT._Ports = value1;
            }
            if (this._Interrupts != null)
            {
                int count1 = this._Interrupts.Length;
                uint[] value1 = new uint[count1];
                System.Buffer.BlockCopy(this._Interrupts, 0, value1, 0, System.Buffer.ByteLength(this._Interrupts));
                targetAsT._Interrupts = value1;
            }
        }
        
        public override object Clone()
        {
            FENROTECResponseGetAllInput clone = new FENROTECResponseGetAllInput();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// After the 5-byte base, two independent array blocks follow, Ports first and then
        /// Interrupts, each with its own presence byte, constant 1 and length. For example Ports
        /// [1, 2] with Interrupts null becomes 01 | 01 00 00 00 | 02 00 00 00 | 01 00 | 02 00 | 00,
        /// which is 14 bytes.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            if (_Ports == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(1);
                writer.Write(_Ports.Length);
                for (int index1 = 0;
                    index1 < _Ports.Length;
                    index1++)
                {
                    writer.Write(_Ports[index1]);
                }
            }
            // The second presence byte is written even when Ports was null, so Deserialize can
            // always read two flags in sequence.
            if (_Interrupts == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(1);
                writer.Write(_Interrupts.Length);
                for (int index1 = 0;
                    index1 < _Interrupts.Length;
                    index1++)
                {
                    writer.Write(_Interrupts[index1]);
                }
            }
        }
        
        /// <summary>
        /// Reads the blocks in the order Serialize wrote them. Because each array has its own
        /// presence flag, one can arrive while the other stays unchanged.
        /// </summary>
        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            if (reader.ReadByte() != 0)
            {
                reader.ReadInt32();
                int count1 = reader.ReadInt32();
                _Ports = new ushort[count1];
                for (int index1 = 0;
                    index1 < count1; 
                    index1++)
                {
                    // ReadUInt16 consumes exactly the two bytes written for each ushort; reading
                    // any other width would misalign the Interrupts block after it.
                    _Ports[index1] = reader.ReadUInt16();
                }
            }
            if (reader.ReadByte() != 0)
            {
                reader.ReadInt32();
                int count1 = reader.ReadInt32();
                // A negative interrupt count throws OverflowException here, after Ports has
                // already been replaced.
                _Interrupts = new uint[count1];
                for (int index1 = 0;
                    index1 < count1; 
                    index1++)
                {
                    _Interrupts[index1] = reader.ReadUInt32();
                }
            }
            return this;
        }
    }
}
