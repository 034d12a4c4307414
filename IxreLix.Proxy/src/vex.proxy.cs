/*
 * Defines the data and message types that a DSS service and its clients exchange about sensors,
 * motors, output ports and command results. Each class supports deep copying and a compact binary
 * form. Clone creates an empty instance of the same class and fills it through CopyTo. Serialize
 * and Deserialize must write and read the same fields in the same order and width. Lists are
 * written as a presence byte, then an Int32 count, then a presence byte before each element, and
 * each element handles its own bytes. Classes that override base serialization run the base step
 * first, so base fields always lead both the copy and the stream.
 */
namespace IxreLix.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Xml.Serialization;
    using W3C.Soap;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;

    /// <summary>
    /// Subscription request that carries a list of sensor definitions in addition to the standard
    /// subscribe fields. Those fields are handled by SubscribeRequestType and always come before
    /// the list in copies and on the wire.
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="CustomSubscribeRequestType")]
    public class CustomSubscribeRequestType : Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType, IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// May be null, and null is kept distinct from an empty list by the presence byte in
        /// Serialize. Individual elements may also be null, and they keep their index through
        /// copying and round trips.
        /// </summary>
        private List<SensorDefinition> _Sensors;
        
        public CustomSubscribeRequestType()
        {
        }
        
        [DataMember(Order=-0x1)]
        [Description("The list of available sensors.")]
        public List<SensorDefinition> Sensors
        {
            get
            {
                return this._Sensors;
            }
            set
            {
                this._Sensors = value;
            }
        }
        
        /// <summary>
        /// Deep-copies the sensor list. A new list is built and each non-null element is copied
        /// into a fresh SensorDefinition, so editing an element on one object never changes the
        /// other. A null element stays null at the same index, so positions are preserved.
        /// </summary>
        public override void CopyTo(IDssSerializable target)
        {
            // The base fields are copied first, which matches the order used by Serialize and
            // Deserialize.
            base.CopyTo(target);
            // The cast throws InvalidCastException if the target is not a
            // CustomSubscribeRequestType, so callers must pass an instance of this class or a
            // subclass.
            CustomSubscribeRequestType targetDerived = (CustomSubscribeRequestType)target;
            if ((this._Sensors != null))
            {
                // The count is read once and used to size the new list, so the copy allocates its
                // storage a single time.
                int _SensorsCount = this._Sensors.Count;
                List<SensorDefinition> _SensorsLocal = new List<SensorDefinition>(_SensorsCount);
                for (int _SensorsIndex = 0; (_SensorsIndex < _SensorsCount); _SensorsIndex = (_SensorsIndex + 0x1))
                {
                    SensorDefinition _SensorsItemLocal = null;
                    // A null source element is not dereferenced. The null placeholder assigned
                    // above is added instead.
                    if ((this._Sensors[_SensorsIndex] != null))
                    {
                        SensorDefinition _SensorsItemLocalVar = new SensorDefinition();
                        ((IDssSerializable)(this._Sensors[_SensorsIndex])).CopyTo(((IDssSerializable)(_SensorsItemLocalVar)));
                        _SensorsItemLocal = _SensorsItemLocalVar;
                    }
                    _SensorsLocal.Add(_SensorsItemLocal);
                }
                // The target's list is replaced only after every element has been copied, so the
                // target never holds a half-built list.
                targetDerived._Sensors = _SensorsLocal;
            }
        }
        
        /// <summary>
        /// A new CustomSubscribeRequestType is constructed here, not obtained from the base, so the
        /// cast inside CopyTo succeeds and the clone has this exact class.
        /// </summary>
        public override object Clone()
        {
            CustomSubscribeRequestType cloneInstance = new CustomSubscribeRequestType();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Writes the base fields, then the list. For example, two sensors where the second is null
        /// produce 1 presence byte + 4 count bytes + 1 presence byte + 12 bytes for the first
        /// SensorDefinition + 1 presence byte, which is 19 bytes after the base data.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            // The base data must come first because Deserialize reads the base portion before the
            // list.
            base.Serialize(writer);
            // A null list writes only the byte 0. An empty list writes 1 followed by a count of 0,
            // so a reader can tell the two cases apart.
            if ((this._Sensors == null))
            {
                writer.Write(((byte)(0x0)));
            }
            else
            {
                writer.Write(((byte)(0x1)));
                // The count is a 4-byte little-endian Int32, as BinaryWriter always writes it.
                // Deserialize reads it back with ReadInt32.
                writer.Write(this._Sensors.Count);
                for (int _SensorsIndex = 0; (_SensorsIndex < this._Sensors.Count); _SensorsIndex = (_SensorsIndex + 0x1))
                {
                    // Each element gets its own presence byte, so a null element costs 1 byte and
                    // no element data follows it.
                    if ((this._Sensors[_SensorsIndex] == null))
                    {
                        writer.Write(((byte)(0x0)));
                    }
                    else
                    {
                        writer.Write(((byte)(0x1)));
                        ((IDssSerializable)(this._Sensors[_SensorsIndex])).Serialize(writer);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads exactly what Serialize wrote, in the same order: base data, list presence byte,
        /// count, then a presence byte and optional element data for each entry.
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            // Any non-zero byte counts as present, not only the 1 that Serialize writes.
            if ((reader.ReadByte() != 0x0))
            {
                int _SensorsCount = reader.ReadInt32();
                // A count of 0 yields an empty, non-null list, which matches what Serialize wrote
                // for an empty list.
                this._Sensors = new List<SensorDefinition>(_SensorsCount);
                for (int _SensorsIndex = 0; (_SensorsIndex < _SensorsCount); _SensorsIndex = (_SensorsIndex + 0x1))
                {
                    // A null placeholder is appended first so the index assignment below has a
                    // slot to fill. When the element is absent, the slot simply stays null.
                    this._Sensors.Add(((SensorDefinition)(null)));
                    if ((reader.ReadByte() != 0x0))
                    {
                        // The nested Deserialize returns its own instance, which is cast back to
                        // SensorDefinition and stored at the current index.
                        this._Sensors[_SensorsIndex] = ((SensorDefinition)(new SensorDefinition().Deserialize(reader)));
                    }
                }
            }
            // Returns the same instance so callers can cast the result directly. On a freshly
            // constructed object, a zero presence byte leaves the list null.
            return this;
        }
    }
    
    /// <summary>
    /// Describes one sensor as a type plus the input port and interrupt it uses. In binary form it
    /// always takes exactly 12 bytes: three Int32 values.
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SensorDefinition")]
    public class SensorDefinition : IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// SensorType members have no explicit values, so they number from 0 in declaration order.
        /// For example, None is 0, DigitalInput is 1, and Sonar is 6. Inserting or reordering
        /// members changes the numbers that Serialize writes.
        /// </summary>
        private SensorDefinition.SensorType _Type;
        private SensorPort _Port;
        private InterruptPort _Interrupt;
        
        public SensorDefinition()
        {
        }
        
        /// <summary>The sensor type (touch, sonar, light, sound, angle, encoder, button, motor).</summary>
        [DataMember(Order=-0x1)]
        [Description("The sensor type (touch, sonar, light, sound, angle, encoder, button, motor).")]
        public SensorDefinition.SensorType Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        [Description("The input port to which the sensor is connected (1, 2, 3... 16).")]
        public SensorPort Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                this._Port = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        [Description("The input interrupt to which the sensor is connected (1, 2, 3... 8).")]
        public InterruptPort Interrupt
        {
            get
            {
                return this._Interrupt;
            }
            set
            {
                this._Interrupt = value;
            }
        }
        
        /// <summary>The sensor notification request type.</summary>
        [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
        [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SensorType")]
        [Description("Sensor notification request.")]
        public enum SensorType
        {
            /// <summary>None</summary>
            None,
            /// <summary>Digital Input</summary>
            DigitalInput,
            /// <summary>Digital Output</summary>
            DigitalOutput,
            /// <summary>Button</summary>
            Button,
            /// <summary>Limit</summary>
            Limit,
            /// <summary>Encoder</summary>
            Encoder,
            /// <summary>Sonar</summary>
            Sonar,
            /// <summary>Analog Input</summary>
            AnalogInput,
            /// <summary>Light Sensor</summary>
            LightSensor,
            /// <summary>Potentiometer</summary>
            Potentiometer,
            /// <summary>Gyro</summary>
            Gyro,
            /// <summary>Accelerometer</summary>
            Accelerometer,
            /// <summary>LineTracker</summary>
            LineTracker,
        }
        
        /// <summary>The VEX PWM type.</summary>
        [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
        [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="PWMType")]
        [Description("Sensor notification request.")]
        public enum PWMType
        {
            /// <summary>None</summary>
            None,
            /// <summary>Angle</summary>
            Angle,
            /// <summary>Motor</summary>
            Motor,
        }
        
        /// <summary>
        /// Each of the three fields is copied by assignment. The cast throws InvalidCastException
        /// when the target is not a SensorDefinition.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorDefinition targetDerived = ((SensorDefinition)(target));
            targetDerived._Type = this._Type;
            targetDerived._Port = this._Port;
            targetDerived._Interrupt = this._Interrupt;
        }
        
        /// <summary>
        /// Builds a new SensorDefinition and fills it through CopyTo, so a clone and its source
        /// have equal Type, Port and Interrupt.
        /// </summary>
        public virtual object Clone()
        {
            SensorDefinition cloneInstance = new SensorDefinition();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Writes Type, Port and Interrupt in that order, each as a 4-byte Int32. For example, a
        /// Sonar sensor writes the integer 6 first. This order differs from
        /// InterruptPortConfigData, which writes Port, Interrupt, Type.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(((int)(this._Type)));
            writer.Write(((int)(this._Port)));
            writer.Write(((int)(this._Interrupt)));
        }
        
        /// <summary>
        /// Reads three Int32 values in the order they were written. An enum cast accepts any
        /// integer, so an unknown number becomes an unnamed enum value rather than raising an
        /// error.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            this._Port = ((SensorPort)(reader.ReadInt32()));
            this._Interrupt = ((InterruptPort)(reader.ReadInt32()));
            return this;
        }
    }
    
    /// <summary>Simple attributed class that acts as a place holder</summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="DisconnectRequest")]
    [Description("Disconnects from the VEX Hardware.")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class DisconnectRequest : IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Has no fields. Serialize writes zero bytes and Deserialize reads none, so the message is
        /// defined entirely by its type.
        /// </summary>
        public DisconnectRequest()
        {
        }
        
        /// <summary>
        /// Copies nothing, but the cast still throws InvalidCastException for a target of another
        /// class.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            DisconnectRequest targetDerived = ((DisconnectRequest)(target));
        }
        
        public virtual object Clone()
        {
            DisconnectRequest cloneInstance = new DisconnectRequest();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    /// <summary>
    /// Pairs an input port and an interrupt with a sensor type. It holds the same three values as
    /// SensorDefinition but uses a different wire order, so its bytes are not interchangeable with
    /// SensorDefinition's.
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="InterruptPortConfigData")]
    public class InterruptPortConfigData : IDssSerializable, System.ICloneable
    {
        private SensorPort _Port;
        private InterruptPort _Interrupt;
        private SensorDefinition.SensorType _Type;
        
        public InterruptPortConfigData()
        {
        }
        
        [DataMember(Order=-0x1)]
        public SensorPort Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                this._Port = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        public InterruptPort Interrupt
        {
            get
            {
                return this._Interrupt;
            }
            set
            {
                this._Interrupt = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        public SensorDefinition.SensorType Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }
        
        /// <summary>
        /// Each of the three fields is copied by assignment into the target.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            InterruptPortConfigData targetDerived = ((InterruptPortConfigData)(target));
            targetDerived._Port = this._Port;
            targetDerived._Interrupt = this._Interrupt;
            targetDerived._Type = this._Type;
        }
        
        public virtual object Clone()
        {
            InterruptPortConfigData cloneInstance = new InterruptPortConfigData();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Writes Port, Interrupt, Type as three Int32 values, 12 bytes in total. Deserialize must
        /// keep this exact order.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(((int)(this._Port)));
            writer.Write(((int)(this._Interrupt)));
            writer.Write(((int)(this._Type)));
        }
        
        /// <summary>
        /// Reads back the 12 bytes in the same Port, Interrupt, Type order that Serialize used.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._Port = ((SensorPort)(reader.ReadInt32()));
            this._Interrupt = ((InterruptPort)(reader.ReadInt32()));
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            return this;
        }
    }
    
    /// <summary>
    /// Assigns a sensor type to a single port. Its binary form is a fixed 8 bytes: Port, then Type,
    /// each as an Int32.
    /// </summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="PortConfigData")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class PortConfigData : IDssSerializable, System.ICloneable
    {
        private SensorPort _Port;
        private SensorDefinition.SensorType _Type;
        
        public PortConfigData()
        {
        }
        
        [DataMember(Order=-0x1)]
        public SensorPort Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                this._Port = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        public SensorDefinition.SensorType Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }
        
        /// <summary>
        /// Both fields are copied by assignment.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            PortConfigData targetDerived = ((PortConfigData)(target));
            targetDerived._Port = this._Port;
            targetDerived._Type = this._Type;
        }
        
        public virtual object Clone()
        {
            PortConfigData cloneInstance = new PortConfigData();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Port is written first and Type second. Deserialize relies on this order.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(((int)(this._Port)));
            writer.Write(((int)(this._Type)));
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._Port = ((SensorPort)(reader.ReadInt32()));
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            return this;
        }
    }
    
    /// <summary>
    /// Associates a motor port with a free-form type string. The string is optional, so its length
    /// on the wire varies.
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="MotorConfigData")]
    public class MotorConfigData : IDssSerializable, System.ICloneable
    {
        private MotorPort _Motor;
        /// <summary>
        /// May be null. Serialize writes a presence byte before it so that null round-trips as
        /// null.
        /// </summary>
        private string _Type;
        
        public MotorConfigData()
        {
        }
        
        [DataMember(Order=-0x1)]
        public MotorPort Motor
        {
            get
            {
                return this._Motor;
            }
            set
            {
                this._Motor = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }
        
        /// <summary>
        /// Sharing the string reference is enough because .NET strings are immutable, so neither
        /// copy can change the other's text.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            MotorConfigData targetDerived = ((MotorConfigData)(target));
            targetDerived._Motor = this._Motor;
            targetDerived._Type = this._Type;
        }
        
        public virtual object Clone()
        {
            MotorConfigData cloneInstance = new MotorConfigData();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Writes the motor as an Int32, then a presence byte, then the string, which BinaryWriter
        /// prefixes with its byte length using the writer's encoding (UTF-8 by default). For
        /// example, Motor = 1 with Type "ab" takes 4 + 1 + 1 + 2 = 8 bytes. A null Type takes only
        /// 5 bytes.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(((int)(this._Motor)));
            if ((this._Type == null))
            {
                writer.Write(((byte)(0x0)));
            }
            else
            {
                writer.Write(((byte)(0x1)));
                writer.Write(this._Type);
            }
        }
        
        /// <summary>
        /// The string is read only when the presence byte is non-zero. Otherwise _Type is not
        /// assigned, so on a fresh instance it remains null.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._Motor = ((MotorPort)(reader.ReadInt32()));
            if ((reader.ReadByte() != 0x0))
            {
                this._Type = reader.ReadString();
            }
            return this;
        }
    }
    
    /// <summary>The VEX body is a simple attributed class that acts as a place holder</summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXCommand")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class VEXCommand : IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Base class of VEXSetConfiguration and VEXResponse. It has no fields, and its copy and
        /// serialization steps contribute nothing, yet subclasses still call them first.
        /// </summary>
        public VEXCommand()
        {
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXCommand targetDerived = ((VEXCommand)(target));
        }
        
        public virtual object Clone()
        {
            VEXCommand cloneInstance = new VEXCommand();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Writes zero bytes, so a subclass's own fields begin at the very start of its data.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    /// <summary>The VEX body is a simple attributed class that acts as a place holder</summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXSetConfiguration")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class VEXSetConfiguration : VEXCommand, IDssSerializable, System.ICloneable
    {
        
        public VEXSetConfiguration()
        {
        }
        
        /// <summary>
        /// Runs the base copy and adds no fields of its own.
        /// </summary>
        public override void CopyTo(IDssSerializable target)
        {
            base.CopyTo(target);
            VEXSetConfiguration targetDerived = ((VEXSetConfiguration)(target));
        }
        
        /// <summary>
        /// Creates a VEXSetConfiguration rather than a VEXCommand, so the cast in CopyTo succeeds.
        /// </summary>
        public override object Clone()
        {
            VEXSetConfiguration cloneInstance = new VEXSetConfiguration();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Only the base step runs, so this message serializes to zero bytes.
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
    
    /// <summary>The SetMotor body is a simple attributed class that specifies the new motor state for the specified port.</summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SetMotorList")]
    public class SetMotorList : IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// List of per-motor settings. It uses the same null, count and per-element presence
        /// encoding as the sensor list.
        /// </summary>
        private List<SetMotor> _Motors;
        
        public SetMotorList()
        {
        }
        
        [DataMember(Order=-0x1)]
        public List<SetMotor> Motors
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
        /// Deep-copies the list. Each non-null SetMotor is copied into a new instance, and null
        /// entries stay null at the same index.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetMotorList targetDerived = ((SetMotorList)(target));
            if ((this._Motors != null))
            {
                int _MotorsCount = this._Motors.Count;
                List<SetMotor> _MotorsLocal = new List<SetMotor>(_MotorsCount);
                for (int _MotorsIndex = 0; (_MotorsIndex < _MotorsCount); _MotorsIndex = (_MotorsIndex + 0x1))
                {
                    SetMotor _MotorsItemLocal = null;
                    if ((this._Motors[_MotorsIndex] != null))
                    {
                        SetMotor _MotorsItemLocalVar = new SetMotor();
                        ((IDssSerializable)(this._Motors[_MotorsIndex])).CopyTo(((IDssSerializable)(_MotorsItemLocalVar)));
                        _MotorsItemLocal = _MotorsItemLocalVar;
                    }
                    _MotorsLocal.Add(_MotorsItemLocal);
                }
                targetDerived._Motors = _MotorsLocal;
            }
        }
        
        public virtual object Clone()
        {
            SetMotorList cloneInstance = new SetMotorList();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// For example, two non-null motors produce 1 presence byte + 4 count bytes + (1 presence
        /// byte + 8 bytes) for each motor, which is 23 bytes. A null list produces the single byte
        /// 0.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if ((this._Motors == null))
            {
                writer.Write(((byte)(0x0)));
            }
            else
            {
                writer.Write(((byte)(0x1)));
                writer.Write(this._Motors.Count);
                for (int _MotorsIndex = 0; (_MotorsIndex < this._Motors.Count); _MotorsIndex = (_MotorsIndex + 0x1))
                {
                    if ((this._Motors[_MotorsIndex] == null))
                    {
                        writer.Write(((byte)(0x0)));
                    }
                    else
                    {
                        writer.Write(((byte)(0x1)));
                        ((IDssSerializable)(this._Motors[_MotorsIndex])).Serialize(writer);
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors Serialize. Any non-zero presence byte counts as present, and each slot is filled
        /// in place after its null placeholder is added.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if ((reader.ReadByte() != 0x0))
            {
                int _MotorsCount = reader.ReadInt32();
                this._Motors = new List<SetMotor>(_MotorsCount);
                for (int _MotorsIndex = 0; (_MotorsIndex < _MotorsCount); _MotorsIndex = (_MotorsIndex + 0x1))
                {
                    // Adding the placeholder first keeps each index aligned with its stream
                    // position, even when the element is absent.
                    this._Motors.Add(((SetMotor)(null)));
                    if ((reader.ReadByte() != 0x0))
                    {
                        this._Motors[_MotorsIndex] = ((SetMotor)(new SetMotor().Deserialize(reader)));
                    }
                }
            }
            return this;
        }
    }
    
    /// <summary>The SetMotor body is a simple attributed class that specifies the new motor state for the specified port.</summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SetMotor")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class SetMotor : IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// The motor port to drive. It is written first in the binary form.
        /// </summary>
        private MotorPort _Motor;
        /// <summary>
        /// The requested power, stored as a plain Int32. No range is applied here, so any integer
        /// is copied and serialized unchanged.
        /// </summary>
        private int _Power;
        
        public SetMotor()
        {
        }
        
        /// <summary>The VEX motor or output port</summary>
        [DataMember(Order=-0x1)]
        public MotorPort Motor
        {
            get
            {
                return this._Motor;
            }
            set
            {
                this._Motor = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        public int Power
        {
            get
            {
                return this._Power;
            }
            set
            {
                this._Power = value;
            }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            SetMotor targetDerived = ((SetMotor)(target));
            targetDerived._Motor = this._Motor;
            targetDerived._Power = this._Power;
        }
        
        public virtual object Clone()
        {
            SetMotor cloneInstance = new SetMotor();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Writes Motor then Power as two Int32 values, 8 bytes in total.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(((int)(this._Motor)));
            writer.Write(this._Power);
        }
        
        /// <summary>
        /// Reads the two Int32 values in the order Serialize wrote them.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._Motor = ((MotorPort)(reader.ReadInt32()));
            this._Power = reader.ReadInt32();
            return this;
        }
    }
    
    /// <summary>The SetOutputPort packet is a simple attributed class that specifies the port to update.</summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SetOutputPortList")]
    public class SetOutputPortList : IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// List of output-port updates. It uses the same presence-byte and count encoding as the
        /// other lists in this namespace.
        /// </summary>
        private List<SetOutputPort> _UpdatePorts;
        
        public SetOutputPortList()
        {
        }
        
        [DataMember(Order=-0x1)]
        public List<SetOutputPort> UpdatePorts
        {
            get
            {
                return this._UpdatePorts;
            }
            set
            {
                this._UpdatePorts = value;
            }
        }
        
        /// <summary>
        /// Deep-copies the list. Each non-null SetOutputPort is copied into a new instance, and
        /// null entries keep their index.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetOutputPortList targetDerived = ((SetOutputPortList)(target));
            if ((this._UpdatePorts != null))
            {
                int _UpdatePortsCount = this._UpdatePorts.Count;
                List<SetOutputPort> _UpdatePortsLocal = new List<SetOutputPort>(_UpdatePortsCount);
                for (int _UpdatePortsIndex = 0; (_UpdatePortsIndex < _UpdatePortsCount); _UpdatePortsIndex = (_UpdatePortsIndex + 0x1))
                {
                    SetOutputPort _UpdatePortsItemLocal = null;
                    if ((this._UpdatePorts[_UpdatePortsIndex] != null))
                    {
                        SetOutputPort _UpdatePortsItemLocalVar = new SetOutputPort();
                        ((IDssSerializable)(this._UpdatePorts[_UpdatePortsIndex])).CopyTo(((IDssSerializable)(_UpdatePortsItemLocalVar)));
                        _UpdatePortsItemLocal = _UpdatePortsItemLocalVar;
                    }
                    _UpdatePortsLocal.Add(_UpdatePortsItemLocal);
                }
                targetDerived._UpdatePorts = _UpdatePortsLocal;
            }
        }
        
        public virtual object Clone()
        {
            SetOutputPortList cloneInstance = new SetOutputPortList();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// For example, a list with one entry produces 1 presence byte + 4 count bytes + 1 presence
        /// byte + 5 bytes for the SetOutputPort, which is 11 bytes.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if ((this._UpdatePorts == null))
            {
                writer.Write(((byte)(0x0)));
            }
            else
            {
                writer.Write(((byte)(0x1)));
                writer.Write(this._UpdatePorts.Count);
                for (int _UpdatePortsIndex = 0; (_UpdatePortsIndex < this._UpdatePorts.Count); _UpdatePortsIndex = (_UpdatePortsIndex + 0x1))
                {
                    if ((this._UpdatePorts[_UpdatePortsIndex] == null))
                    {
                        writer.Write(((byte)(0x0)));
                    }
                    else
                    {
                        writer.Write(((byte)(0x1)));
                        ((IDssSerializable)(this._UpdatePorts[_UpdatePortsIndex])).Serialize(writer);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the presence byte and count, then one presence byte and an optional SetOutputPort
        /// for each slot.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if ((reader.ReadByte() != 0x0))
            {
                int _UpdatePortsCount = reader.ReadInt32();
                this._UpdatePorts = new List<SetOutputPort>(_UpdatePortsCount);
                for (int _UpdatePortsIndex = 0; (_UpdatePortsIndex < _UpdatePortsCount); _UpdatePortsIndex = (_UpdatePortsIndex + 0x1))
                {
                    this._UpdatePorts.Add(((SetOutputPort)(null)));
                    if ((reader.ReadByte() != 0x0))
                    {
                        this._UpdatePorts[_UpdatePortsIndex] = ((SetOutputPort)(new SetOutputPort().Deserialize(reader)));
                    }
                }
            }
            return this;
        }
    }
    
    /// <summary>The SetOutputPort packet is a simple attributed class that specifies the port to update.</summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SetOutputPort")]
    public class SetOutputPort : IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// Port whose state is set. It is written as an Int32 before the state.
        /// </summary>
        private SensorPort _Port;
        /// <summary>
        /// Target state for the port. BinaryWriter writes it as a single byte.
        /// </summary>
        private bool _State;
        
        public SetOutputPort()
        {
        }

        [DataMember(Order=-0x1)]
        public SensorPort Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                this._Port = value;
            }
        }
        
        [DataMember(Order=-0x1)]
        public bool State
        {
            get
            {
                return this._State;
            }
            set
            {
                this._State = value;
            }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            SetOutputPort targetDerived = ((SetOutputPort)(target));
            targetDerived._Port = this._Port;
            targetDerived._State = this._State;
        }
        
        public virtual object Clone()
        {
            SetOutputPort cloneInstance = new SetOutputPort();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// Writes Port as 4 bytes and State as 1 byte, 5 bytes in total.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(((int)(this._Port)));
            writer.Write(this._State);
        }
        
        /// <summary>
        /// ReadBoolean treats any non-zero byte as true, so only a 0 byte gives false.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._Port = ((SensorPort)(reader.ReadInt32()));
            this._State = reader.ReadBoolean();
            return this;
        }
    }
    
    /// <summary>VEX command return value.</summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXResponse")]
    [Description("VEX command return value.")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class VEXResponse : VEXCommand, IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// Status value returned by a command. It is carried as a full Int32.
        /// </summary>
        private int _Status;
        /// <summary>
        /// Error code stored in a byte-based enum, which keeps it to a single byte on the wire.
        /// </summary>
        private VEXResponse.VEXErrorCode _ErrorCode;
        
        public VEXResponse()
        {
        }
        
        /// <summary>The status return value.</summary>
        [DataMember(Order=-0x1)]
        public int Status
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
        
        /// <summary>The error code.</summary>
        [DataMember(Order=-0x1)]
        [Description("The error code returned.")]
        public VEXResponse.VEXErrorCode ErrorCode
        {
            get
            {
                return this._ErrorCode;
            }
            set
            {
                this._ErrorCode = value;
            }
        }
        
        /// <summary>
        /// The base copy runs first and contributes nothing. Status and ErrorCode are then copied
        /// by assignment.
        /// </summary>
        public override void CopyTo(IDssSerializable target)
        {
            base.CopyTo(target);
            VEXResponse targetDerived = ((VEXResponse)(target));
            targetDerived._Status = this._Status;
            targetDerived._ErrorCode = this._ErrorCode;
        }
        
        public override object Clone()
        {
            VEXResponse cloneInstance = new VEXResponse();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        /// <summary>
        /// The base writes nothing, so the body is Status as 4 bytes followed by ErrorCode as 1
        /// byte. For example, UnknownStatus is written as the single byte 0x80. The cast to byte
        /// loses nothing because the enum's underlying type is byte.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(this._Status);
            writer.Write(((byte)(this._ErrorCode)));
        }
        
        /// <summary>
        /// Reads the Int32 status, then one byte for the code. A byte other than 0x00, 0x80 or 0x81
        /// becomes an unnamed VEXErrorCode value.
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            this._Status = reader.ReadInt32();
            this._ErrorCode = ((VEXResponse.VEXErrorCode)(reader.ReadByte()));
            return this;
        }
        
        /// <summary>VEX Error Code</summary>
        [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
        [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXErrorCode")]
        [Description("VEX Error Code")]
        public enum VEXErrorCode : byte
        {
            /// <summary>Success</summary>
            Success = 0x0,
            /// <summary>Unknown Status</summary>
            UnknownStatus = 0x80,
            /// <summary>UndefinedError</summary>
            UndefinedError = 0x81,
        }
    }
    
    /// <summary>Simple attributed class that acts as a place holder</summary>
    [Description("Set the specified outputs to the value(s) given.")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="InternalSetOutputsRequest")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class InternalSetOutputsRequest : IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// Has no fields. Its copy and binary form are empty, so the message carries only its type.
        /// </summary>
        public InternalSetOutputsRequest()
        {
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            InternalSetOutputsRequest targetDerived = ((InternalSetOutputsRequest)(target));
        }
        
        public virtual object Clone()
        {
            InternalSetOutputsRequest cloneInstance = new InternalSetOutputsRequest();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    /// <summary>Identifies Categories to group VEX services together.</summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXCategories")]
    [Description("Identifies Categories to group VEX services together.")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class VEXCategories : IDssSerializable, System.ICloneable
    {
        
        /// <summary>Categorizes services by the core VEX service, and its extensions.</summary>
        [Description("Indicates that the service works specifically with the VEX Controller service.")]
        [DataMember(Order=-0x1)]
        public const string VEX = "http://schemas.ixrelix.com/categories/robotics/VEX/vex.html";
        
        /// <summary>
        /// The category constant is a compile-time const, not instance data. CopyTo, Serialize and
        /// Deserialize therefore have nothing to carry.
        /// </summary>
        public VEXCategories()
        {
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXCategories targetDerived = ((VEXCategories)(target));
        }
        
        public virtual object Clone()
        {
            VEXCategories cloneInstance = new VEXCategories();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    //** Contract Port definition **

    
    /// <summary>VEX Controller Response Port Type</summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="VEXControllerResponse")]
    public class VEXControllerResponse : Microsoft.Dss.ServiceModel.Dssp.Update<VEXResponse, PortSet<DefaultUpdateResponseType, Fault>>, IDssSerializable, ICloneable
    {
        /// <summary>Initializes an instance of the VEXControllerResponse class.</summary>
        public VEXControllerResponse()
        {
        }

        /// <summary>
        /// Operation message built on DSS Update, with a VEXResponse body and a response port set
        /// that carries DefaultUpdateResponseType or Fault. Its own CopyTo, Serialize and
        /// Deserialize add no data beyond the cast.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXControllerResponse targetDerived = ((VEXControllerResponse)(target));
        }
        
        public virtual object Clone()
        {
            VEXControllerResponse cloneInstance = new VEXControllerResponse();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    /// <summary>Replace State Port Type</summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="ReplaceState")]
    public class ReplaceState : Microsoft.Dss.ServiceModel.Dssp.Replace<VEXState, PortSet<DefaultReplaceResponseType, Fault>>, IDssSerializable, ICloneable
    {
        /// <summary>Initializes an instance of the ReplaceState class.</summary>
        public ReplaceState()
        {
        }
        
        /// <summary>
        /// Operation message built on DSS Replace, with a VEXState body and a response port set
        /// that carries DefaultReplaceResponseType or Fault. The copy and serialization steps shown
        /// here write and read nothing.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ReplaceState targetDerived = ((ReplaceState)(target));
        }
        
        public virtual object Clone()
        {
            ReplaceState cloneInstance = new ReplaceState();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    /// <summary>VEX Sensor Notify Port Type</summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SensorNotify")]
    public class SensorNotify : Microsoft.Dss.ServiceModel.Dssp.Update<VEXResponseGetAllInput, PortSet<DefaultUpdateResponseType, Fault>>, IDssSerializable, ICloneable
    {
        /// <summary>Initializes an instance of the SensorNotify class.</summary>
        public SensorNotify()
        {
        }
        
        /// <summary>
        /// Operation message built on DSS Update, with a VEXResponseGetAllInput body and a response
        /// port set that carries DefaultUpdateResponseType or Fault. The copy and serialization
        /// steps shown here write and read nothing.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorNotify targetDerived = ((SensorNotify)(target));
        }
        
        public virtual object Clone()
        {
            SensorNotify cloneInstance = new SensorNotify();
            this.CopyTo(((IDssSerializable)(cloneInstance)));
            return cloneInstance;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
}
