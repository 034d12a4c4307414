/*
 * Declares message and state types for two services, each named by a contract string: a servo,
 * which has only its identifier here, and a VEX limit switch. The limit switch's port set takes
 * its own Get, whose reply is a VEXContactSensor or a Fault. Its Replace, Update and subscription
 * messages come from the generic contact sensor contract. VEXContactSensor holds one switch
 * reading and maps it to and from the generic ContactSensor and ContactSensorArrayState shapes, so
 * one reading can be offered in both forms. It also supports copying, cloning and a binary format
 * whose write and read orders must match.
 */
namespace BrideVik.Servo {
    
    
    public sealed class Contract {
        
        /// <summary>
        /// Declared const so it can be used where a compile-time constant is required, such as
        /// attribute arguments.
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.servo.html";
    }
}

namespace BrideVik.LimitSwitch {
    
    
    /// <summary>
    /// A message posted to this port set must be one of these nine types. Replace, Update and both
    /// subscribe operations carry generic contact sensor bodies, so code using them works with
    /// ContactSensor rather than VEXContactSensor.
    /// </summary>
    [Microsoft.Dss.Core.Attributes.ServicePortAttribute()]
    public class VEXLimitSwitchOperations : Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup, Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop, Microsoft.Dss.Core.DsspHttp.HttpGet, Microsoft.Dss.Core.DsspHttp.HttpPost, Get, Microsoft.Robotics.Services.ContactSensor.Proxy.Replace, Microsoft.Robotics.Services.ContactSensor.Proxy.Update, Microsoft.Robotics.Services.ContactSensor.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.ContactSensor.Proxy.Subscribe> {
    }
    
    
    /// <summary>
    /// The response port takes either the full VEXContactSensor state or a SOAP Fault, so callers
    /// must handle both branches.
    /// </summary>
    [System.ComponentModel.Description("Gets the current state of the VEX Limit Sensor.")]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, Microsoft.Ccr.Core.PortSet<VEXContactSensor, W3C.Soap.Fault>> {
    }
    
    
    [Microsoft.Dss.Core.Attributes.DataContractAttribute()]
    public class VEXContactSensor : Microsoft.Dss.Core.IDssSerializable, System.ICloneable {
        
        private System.DateTime _TimeStamp;
        
        private Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose;
        
        private IxreLix.Proxy.SensorPort _sensorPort;
        
        private string _name;
        
        private bool _pressed;
        
        /// <summary>
        /// TimeStamp starts at DateTime.MinValue, which equals the property's DefaultValue, so
        /// XmlOmitDefaultValue leaves an unset timestamp out of XML output.
        /// </summary>
        public VEXContactSensor() {
            this._TimeStamp = System.DateTime.MinValue;
            this._Pose = new Microsoft.Robotics.PhysicalModel.Proxy.Pose();
        }
        
        [System.ComponentModel.Description("The sensor port in which the switch is plugged.")]
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute()]
        public IxreLix.Proxy.SensorPort SensorPort {
            get {
                return this._sensorPort;
            }
            set {
                this._sensorPort = value;
            }
        }
        
        [System.ComponentModel.Description("The descriptive name for this sensor.")]
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute()]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Whether the button has been pressed")]
        public bool Pressed {
            get {
                return this._pressed;
            }
            set {
                this._pressed = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order=-1, XmlOmitDefaultValue=true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(typeof(System.DateTime), "0001-01-01T00:00:00")]
        [System.ComponentModel.Description("Identifies the timestamp of the limit switch reading.")]
        public System.DateTime TimeStamp {
            get {
                return this._TimeStamp;
            }
            set {
                this._TimeStamp = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute()]
        [System.ComponentModel.Description("The position and orientation of the limit switch.")]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose {
            get {
                return this._Pose;
            }
            set {
                this._Pose = value;
            }
        }
        
        /// <summary>
        /// Fills the given generic sensor in place and returns that same instance. The port enum
        /// becomes HardwareIdentifier through its integer value: a port whose enum value is 3 gives
        /// HardwareIdentifier 3, and FromGenericState casts it back.
        /// </summary>
        public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor ToGenericState(Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor genericState) {
            genericState.HardwareIdentifier = ((int)(this.SensorPort));
            genericState.Name = this.Name;
            genericState.Pose = this.Pose;
            genericState.Pressed = this.Pressed;
            genericState.TimeStamp = this.TimeStamp;
            return genericState;
        }
        
        /// <summary>
        /// Replaces any existing entries with exactly one, built from this switch on a fresh
        /// ContactSensor. An array state that held three sensors comes back holding one.
        /// </summary>
        public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState ToGenericState(Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState genericState) {
            genericState.Sensors.Clear();
            Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor tempSensor = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor();;
            genericState.Sensors.Add(this.ToGenericState(tempSensor));
            return genericState;
        }
        
        /// <summary>
        /// Reverses the single-sensor ToGenericState. The integer identifier is cast to SensorPort
        /// without a range check, so an identifier with no matching enum member still becomes an
        /// enum value.
        /// </summary>
        public void FromGenericState(Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor genericState) {
            this.Name = genericState.Name;
            this.Pose = genericState.Pose;
            this.Pressed = genericState.Pressed;
            this.SensorPort = ((IxreLix.Proxy.SensorPort)(genericState.HardwareIdentifier));
            this.TimeStamp = genericState.TimeStamp;
        }
        
        /// <summary>
        /// Throws ArgumentException for any target that is not a VEXContactSensor or a subclass of
        /// it. Otherwise it overwrites all five data members of the target.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target) {
            VEXContactSensor operationTarget = target as VEXContactSensor;
            if ((operationTarget == null)) {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            operationTarget.Name = this.Name;
            operationTarget.Pose = this.Pose;
            operationTarget.Pressed = this.Pressed;
            operationTarget.SensorPort = this.SensorPort;
            operationTarget.TimeStamp = this.TimeStamp;
        }
        
        /// <summary>
        /// Builds a new instance through the constructor and then assigns all five members, so this
        /// instance's Pose replaces the constructor's Pose.
        /// </summary>
        public object Clone() {
            VEXContactSensor clone = new VEXContactSensor();
            clone.Name = this.Name;
            clone.Pose = this.Pose;
            clone.Pressed = this.Pressed;
            clone.SensorPort = this.SensorPort;
            clone.TimeStamp = this.TimeStamp;
            return clone;
        }
        
        /// <summary>
        /// The order of these writes is the wire format. Deserialize reads Name, Pose, Pressed, the
        /// port as a 32-bit integer, then TimeStamp, so the two methods must change together.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer) {
            // BinaryWriter.Write(string) throws on null, so a null Name is written as empty.
            writer.Write(this.Name ?? string.Empty);
            this.Pose.Serialize(writer);
            writer.Write(this.Pressed);
            writer.Write(((int)(this.SensorPort)));
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }
        
        /// <summary>
        /// Fills this instance from the reader and returns it instead of creating a new object.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader) {
            this.Name = reader.ReadString();
            // Deserializes through the existing Pose instance and stores the result, so the
            // constructor's non-null Pose is needed before this call.
            this.Pose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)this.Pose.Deserialize(reader);
            this.Pressed = reader.ReadBoolean();
            this.SensorPort = ((IxreLix.Proxy.SensorPort)(reader.ReadInt32()));
            this.TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }
    
    public sealed class Contract {
        
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.limitswitch.html";
    }
}
