namespace BrideVik.Drive.Proxy {
    using System.ComponentModel;
    using Microsoft.Dss.Core.Attributes;
    
    
    /// <summary>
    /// VEX Drive State
    /// </summary>
    [Description("Specifies the Drive state which controls two motors in synchronization.")]
    [DataContract(Namespace="http://schemas.ixrelix.com/robotics/2011/09/bridevik.drive.html")]
    [global::System.Xml.Serialization.XmlRoot(Namespace="http://schemas.ixrelix.com/robotics/2011/09/bridevik.drive.html", ElementName="IxdeTixState")]
    public class IxdeTixState : Microsoft.Dss.Core.IDssSerializable, System.ICloneable {
        
        private string _Name;
        
        private bool _IsEnabled;
        
        private double _DistanceBetweenWheels;
        
        private VEXWheelConfiguration _LeftWheel;
        
        private double _LeftWheelPower;
        
        private VEXWheelConfiguration _RightWheel;
        
        private double _RightWheelPower;
        
        private global::System.DateTime _TimeStamp;
        
        /// <summary>
        /// VEX Drive State Default Constructor
        /// </summary>
        public IxdeTixState() {
        }
        
        /// <summary>
        /// Name of the drive system.
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Name of the drive system.")]
        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = ((string)(value));
            }
        }
        
        /// <summary>
        /// Indicates whether the drive is enabled.
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Indicates whether the drive is enabled.")]
        public bool IsEnabled {
            get {
                return _IsEnabled;
            }
            set {
                _IsEnabled = ((bool)(value));
            }
        }
        
        /// <summary>
        /// Indicates the distance between the drive wheels in meters. 
        /// (Example: 11.3cm = 0.113)
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Indicates the distance between the drive wheels in meters. \n" +
            "(Example: 11.3cm = 0.113)")]
        public double DistanceBetweenWheels {
            get {
                return _DistanceBetweenWheels;
            }
            set {
                _DistanceBetweenWheels = ((double)(value));
            }
        }
        
        /// <summary>
        /// Specifies the Left Wheel Configuration.
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Specifies the Left Wheel Configuration.")]
        public VEXWheelConfiguration LeftWheel {
            get {
                return _LeftWheel;
            }
            set {
                _LeftWheel = ((VEXWheelConfiguration)(value));
            }
        }
        
        /// <summary>
        /// Specifies the Left Wheel power.
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Specifies the Left Wheel power.")]
        public double LeftWheelPower {
            get {
                return _LeftWheelPower;
            }
            set {
                _LeftWheelPower = ((double)(value));
            }
        }
        
        /// <summary>
        /// Specifies the Right Wheel Configuration.
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Specifies the Right Wheel Configuration.")]
        public VEXWheelConfiguration RightWheel {
            get {
                return _RightWheel;
            }
            set {
                _RightWheel = ((VEXWheelConfiguration)(value));
            }
        }
        
        /// <summary>
        /// Specifies the Right Wheel power.
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Specifies the Right Wheel power.")]
        public double RightWheelPower {
            get {
                return _RightWheelPower;
            }
            set {
                _RightWheelPower = ((double)(value));
            }
        }
        
        /// <summary>
        /// Indicates the time of the last encoder readings.
        /// </summary>
        [DataMemberAttribute(Order=-1, XmlOmitDefaultValue=true)]
        [Description("Indicates the time of the last encoder readings.")]
        [Browsable(false)]
        [DefaultValue(typeof(global::System.DateTime), "0001-01-01T00:00:00")]
        public global::System.DateTime TimeStamp {
            get {
                return _TimeStamp;
            }
            set {
                _TimeStamp = ((System.DateTime)(value));
            }
        }
        
        /// <summary>
        /// Copies the fields of the current instance into the target instance. Does a deep-copy for members under the DataMember attribute.
        /// </summary>
        /// <param name="target">an instance of the same type as this</param>
        public virtual void CopyTo(global::Microsoft.Dss.Core.IDssSerializable target) {
            // The cast throws InvalidCastException if the target is not a IxdeTixState.
            IxdeTixState typedTarget = ((IxdeTixState)(target));
            typedTarget._Name = _Name;
            typedTarget._IsEnabled = _IsEnabled;
            typedTarget._DistanceBetweenWheels = _DistanceBetweenWheels;
            // A null wheel configuration is not copied, so the target keeps whatever wheel it
            // already had rather than being cleared to null.
            if ((this._LeftWheel != null)) {
                // Each wheel is copied into a fresh object, so later edits to the copy's wheels do
                // not reach this instance.
                VEXWheelConfiguration _tempDeepCopy_2 = new VEXWheelConfiguration();
                ((global::Microsoft.Dss.Core.IDssSerializable)(_LeftWheel)).CopyTo(_tempDeepCopy_2);;
                typedTarget.LeftWheel = _tempDeepCopy_2;
            }
            typedTarget._LeftWheelPower = _LeftWheelPower;
            if ((this._RightWheel != null)) {
                VEXWheelConfiguration _tempDeepCopy_3 = new VEXWheelConfiguration();
                ((global::Microsoft.Dss.Core.IDssSerializable)(_RightWheel)).CopyTo(_tempDeepCopy_3);;
                typedTarget.RightWheel = _tempDeepCopy_3;
            }
            typedTarget._RightWheelPower = _RightWheelPower;
            typedTarget._TimeStamp = _TimeStamp;
        }
        
        /// <summary>
        /// Clone instance
        /// </summary>
        /// <returns>A clone of the instance</returns>
        public virtual object Clone() {
            // The clone starts with null wheels; CopyTo fills them only when this instance has
            // them.
            IxdeTixState typedClone = new IxdeTixState();
            CopyTo(typedClone);
            return typedClone;
        }
        
        /// <summary>
        /// Serializes the current instance to the supplied writer
        /// </summary>
        /// <param name="writer">an output object for raw binary</param>
        public virtual void Serialize(global::System.IO.BinaryWriter writer) {
            // A marker byte of 0 or 1 records whether the name is null, because BinaryWriter
            // cannot write a null string. Deserialize reads the same marker before the name.
            if ((this._Name == null)) {
                writer.Write(((byte)(0)));
            }
            else {
                writer.Write(((byte)(1)));
                writer.Write(_Name);
            }
            // The field order here must match Deserialize exactly; reordering, adding or removing
            // a write without the matching read breaks every reader.
            writer.Write(_IsEnabled);
            writer.Write(_DistanceBetweenWheels);
            // Each wheel gets the same null marker byte as the name, followed by its own fields
            // only when it is present.
            if ((this._LeftWheel == null)) {
                writer.Write(((byte)(0)));
            }
            else {
                writer.Write(((byte)(1)));
                ((global::Microsoft.Dss.Core.IDssSerializable)(_LeftWheel)).Serialize(writer);
            }
            writer.Write(_LeftWheelPower);
            if ((this._RightWheel == null)) {
                writer.Write(((byte)(0)));
            }
            else {
                writer.Write(((byte)(1)));
                ((global::Microsoft.Dss.Core.IDssSerializable)(_RightWheel)).Serialize(writer);
            }
            writer.Write(_RightWheelPower);
            // The timestamp goes through the DSS helper rather than a raw write, so Deserialize
            // must use the matching helper.
            global::Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
        }
        
        /// <summary>
        /// Deserializes the supplied reader to a new instance of the current type
        /// </summary>
        /// <param name="reader">an input object</param>
        /// <returns>deserialized instance</returns>
        public virtual object Deserialize(global::System.IO.BinaryReader reader) {
            // Any nonzero marker byte counts as present. When the marker is 0, the field is left
            // as it was, not reset to null.
            if ((reader.ReadByte() != 0)) {
                _Name = reader.ReadString();
            }
            _IsEnabled = reader.ReadBoolean();
            _DistanceBetweenWheels = reader.ReadDouble();
            if ((reader.ReadByte() != 0)) {
                // The nested wheel reads its own fields from the same stream, so its layout must
                // stay in step with VEXWheelConfiguration.Serialize.
                _LeftWheel = (VEXWheelConfiguration)(new VEXWheelConfiguration().Deserialize(reader));
            }
            _LeftWheelPower = reader.ReadDouble();
            if ((reader.ReadByte() != 0)) {
                _RightWheel = (VEXWheelConfiguration)(new VEXWheelConfiguration().Deserialize(reader));
            }
            _RightWheelPower = reader.ReadDouble();
            _TimeStamp = global::Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // This fills and returns the instance it was called on instead of a new object.
            return this;
        }
    }
    
    /// <summary>
    /// VEX Wheel Configuration
    /// </summary>
    [Description("Specifies the VEX Wheel Configuration.")]
    [global::System.Xml.Serialization.XmlRoot(Namespace="http://schemas.ixrelix.com/robotics/2011/09/bridevik.drive.html", ElementName="VEXWheelConfiguration")]
    [DataContract(Namespace="http://schemas.ixrelix.com/robotics/2011/09/bridevik.drive.html")]
    public class VEXWheelConfiguration : Microsoft.Dss.Core.IDssSerializable, System.ICloneable {
        
        private IxreLix.Proxy.MotorPort _MotorPort;
        
        private bool _ReversePolarity;
        
        private double _WheelRadius;
        
        private double _GearRatio;
        
        /// <summary>
        /// VEX Wheel Configuration Default Constructor
        /// </summary>
        public VEXWheelConfiguration() {
        }
        
        /// <summary>
        /// Specifies the Motor Port Configuration.
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Specifies the Motor Port Configuration.")]
        public IxreLix.Proxy.MotorPort MotorPort {
            get {
                return _MotorPort;
            }
            set {
                _MotorPort = ((IxreLix.Proxy.MotorPort)(value));
            }
        }
        
        /// <summary>
        /// Indicates the direction (polarity) of the motor.
        /// (Enabling this option (true) reverses the motor.)
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Indicates the direction (polarity) of the motor.\n" +
            "(Enabling this option (true) reverses the motor.)")]
        public bool ReversePolarity {
            get {
                return _ReversePolarity;
            }
            set {
                _ReversePolarity = ((bool)(value));
            }
        }
        
        /// <summary>
        /// Specifies the radius of the wheel in meters 
        /// (Example 2.6cm = 0.026)
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Specifies the radius of the wheel in meters \n" +
            "(Example 2.6cm = 0.026)")]
        public double WheelRadius {
            get {
                return _WheelRadius;
            }
            set {
                _WheelRadius = ((double)(value));
            }
        }
        
        /// <summary>
        /// Specifies the gear ratio
        /// </summary>
        [DataMemberAttribute(Order=-1)]
        [Description("Specifies the gear ratio")]
        public double GearRatio {
            get {
                return _GearRatio;
            }
            set {
                _GearRatio = ((double)(value));
            }
        }
        
        /// <summary>
        /// Copies the fields of the current instance into the target instance. Does a deep-copy for members under the DataMember attribute.
        /// </summary>
        /// <param name="target">an instance of the same type as this</param>
        public virtual void CopyTo(global::Microsoft.Dss.Core.IDssSerializable target) {
            // Every field is a value type, so plain assignment already gives an independent copy.
            VEXWheelConfiguration typedTarget = ((VEXWheelConfiguration)(target));
            typedTarget._MotorPort = _MotorPort;
            typedTarget._ReversePolarity = _ReversePolarity;
            typedTarget._WheelRadius = _WheelRadius;
            typedTarget._GearRatio = _GearRatio;
        }
        
        /// <summary>
        /// Clone instance
        /// </summary>
        /// <returns>A clone of the instance</returns>
        public virtual object Clone() {
            VEXWheelConfiguration typedClone = new VEXWheelConfiguration();
            CopyTo(typedClone);
            return typedClone;
        }
        
        /// <summary>
        /// Serializes the current instance to the supplied writer
        /// </summary>
        /// <param name="writer">an output object for raw binary</param>
        public virtual void Serialize(global::System.IO.BinaryWriter writer) {
            // The motor port is written as its underlying int value.
            writer.Write(((int)(_MotorPort)));
            writer.Write(_ReversePolarity);
            writer.Write(_WheelRadius);
            writer.Write(_GearRatio);
        }
        
        /// <summary>
        /// Deserializes the supplied reader to a new instance of the current type
        /// </summary>
        /// <param name="reader">an input object</param>
        /// <returns>deserialized instance</returns>
        public virtual object Deserialize(global::System.IO.BinaryReader reader) {
            // The int is cast back without a range check, so a value not defined in MotorPort is
            // kept as is.
            _MotorPort = ((IxreLix.Proxy.MotorPort)(reader.ReadInt32()));
            _ReversePolarity = reader.ReadBoolean();
            _WheelRadius = reader.ReadDouble();
            _GearRatio = reader.ReadDouble();
            return this;
        }
    }
    
    /// <summary>
    /// Gets the current state of the VEX Drive.
    /// </summary>
    [Description("Gets the current state of the VEX Drive.")]
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, Microsoft.Ccr.Core.PortSet<IxdeTixState, global::W3C.Soap.Fault>> {
        
        /// <summary>
        /// Uses the base constructors for the request body and the response port that carries
        /// either a IxdeTixState or a Fault.
        /// </summary>
        public Get() {
        }
        
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : 
                base(body) {
        }
        
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, Microsoft.Ccr.Core.PortSet<IxdeTixState, global::W3C.Soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
}
