using Dss = Microsoft.Dss;
using ccr = Microsoft.Ccr;
using soap = W3C.Soap;

namespace IxreLix.Proxy {
    
    
    /// <summary>
    ///Reset the encoder count
    ///
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.controller.example/2008/09/service.html", ElementName="FENROTECResetEncoder")]
    [Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.controller.example/2008/09/service.html")]
    [global::System.ComponentModel.DescriptionAttribute("Reset the encoder count")]
    public class FENROTECResetEncoder : FENROTECCommand, Dss.Core.IDssSerializable, System.ICloneable {
        /// <summary>
        ///Sensor reference
        ///</summary>
        private SensorDefinition _Sensor;
        
        /// <summary>
        ///Value to preset the encoder to
        ///</summary>
        private uint _PresetValue;
        
        /// <summary>
        /// Sensor starts null and PresetValue starts at 0 until set.
        /// </summary>
        public FENROTECResetEncoder() {
        }

        /// <summary>
        ///Sensor reference
        ///</summary>
        [global::System.ComponentModel.DescriptionAttribute("Sensor reference")]
        [Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public SensorDefinition Sensor {
            get {
                return this._Sensor;
            }
            set {
                this._Sensor = value;
            }
        }

        /// <summary>
        ///Value to preset the encoder to
        ///</summary>
        [global::System.ComponentModel.DescriptionAttribute("Value to preset the encoder to")]
        [Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        public uint PresetValue {
            get {
                return this._PresetValue;
            }
            set {
                this._PresetValue = value;
            }
        }

        /// <summary>
        /// Deep copy: the sensor is copied into a fresh SensorDefinition so the target never shares
        /// the same SensorDefinition instance with this one. Base fields are copied first through
        /// the FENROTECCommand override.
        /// </summary>
        public override void CopyTo(Dss.Core.IDssSerializable target) {
            base.CopyTo(target);
            // Throws InvalidCastException if target is not a FENROTECResetEncoder; callers must
            // pass an instance of this type or a subclass.
            FENROTECResetEncoder _targetTyped = ((FENROTECResetEncoder)(target));
            // When this sensor is null the target's _Sensor is not touched, so copying onto a
            // populated target leaves its old sensor in place.
            if ((this._Sensor != null)) {
                SensorDefinition newlocalvar = new SensorDefinition();
                ((Dss.Core.IDssSerializable)(this._Sensor)).CopyTo(((Dss.Core.IDssSerializable)(newlocalvar)));
                _targetTyped._Sensor = newlocalvar;
            }
            _targetTyped._PresetValue = this._PresetValue;
        }

        /// <summary>
        /// Clone relies on CopyTo for every field, so a new field added to this class must also be
        /// added to CopyTo or clones will silently drop it.
        /// </summary>
        public override object Clone() {
            FENROTECResetEncoder _cloneResult = new FENROTECResetEncoder();
            this.CopyTo(_cloneResult);
            return _cloneResult;
        }

        /// <summary>
        /// Wire layout after the base fields: one byte (0 = no sensor, 1 = sensor follows), the
        /// sensor's own encoding when present, then PresetValue as a 4-byte little-endian uint.
        /// With no sensor and PresetValue 100 this adds 5 bytes: 00 64 00 00 00.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer) {
            base.Serialize(writer);
            // A null Sensor is encoded as a single zero byte so the reader knows to skip the
            // sensor payload; without the flag the reader could not tell where PresetValue begins.
            if ((this._Sensor == null)) {
                writer.Write(((byte)(0)));
            }
            else {
                writer.Write(((byte)(1)));
                ((Dss.Core.IDssSerializable)(this._Sensor)).Serialize(writer);
            }
            // Written unconditionally and last; Deserialize reads it with ReadUInt32, so the type
            // must stay a 32-bit unsigned value on both sides.
            writer.Write(this._PresetValue);
        }

        /// <summary>
        /// Reads fields in exactly the order Serialize wrote them: base fields, a presence byte for
        /// Sensor, then PresetValue. Any change to one method must be mirrored in the other or
        /// every following field is misread.
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader) {
            base.Deserialize(reader);
            // Any nonzero byte counts as present, though Serialize only writes 0 or 1. When the
            // byte is 0 the existing _Sensor is left as it was rather than set to null, so
            // deserializing into a reused instance can keep a stale sensor.
            if ((reader.ReadByte() != 0)) {
                this._Sensor = ((SensorDefinition)(((Dss.Core.IDssSerializable)(new SensorDefinition())).Deserialize(reader)));
            }
            this._PresetValue = reader.ReadUInt32();
            return this;
        }
    }
    
    /// <summary>
    /// Update message whose body is a FENROTECResponse. It declares no fields of its own, so its
    /// CopyTo, Serialize and Deserialize do nothing; the body is not carried by these methods.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.controller.example/2008/09/service.html", ElementName="UpdateResponse")]
    [Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.controller.example/2008/09/service.html")]
    [global::System.ComponentModel.DescriptionAttribute("Update response")]
    public class UpdateResponse : Dss.ServiceModel.Dssp.Update<FENROTECResponse, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> >, Dss.Core.IDssSerializable, System.ICloneable {
        
        public UpdateResponse() {
        }

        /// <summary>
        /// The cast only checks the target type; nothing is copied, so a clone is an empty
        /// UpdateResponse without the body.
        /// </summary>
        public virtual void CopyTo(Dss.Core.IDssSerializable target) {
            UpdateResponse _targetTyped = ((UpdateResponse)(target));
        }

        public virtual object Clone() {
            UpdateResponse _cloneResult = new UpdateResponse();
            this.CopyTo(_cloneResult);
            return _cloneResult;
        }

        /// <summary>
        /// Writes zero bytes; Deserialize reads zero bytes to match, and any field added here must
        /// be written and read in the same order in both.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer) {
        }

        public virtual object Deserialize(System.IO.BinaryReader reader) {
            return this;
        }
    }
    
    /// <summary>
    /// Replace message carrying a whole FENROTECState. Like UpdateResponse, its CopyTo, Serialize
    /// and Deserialize carry no data, so the state body is not part of these methods.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.controller.example/2008/09/service.html", ElementName="ReplaceState")]
    [Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.controller.example/2008/09/service.html")]
    [global::System.ComponentModel.DescriptionAttribute("Replace the state")]
    public class ReplaceState : Dss.ServiceModel.Dssp.Replace<FENROTECState, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> >, Dss.Core.IDssSerializable, System.ICloneable {
        
        public ReplaceState() {
        }

        /// <summary>
        /// Copies nothing beyond the type check; a clone does not include the state body.
        /// </summary>
        public virtual void CopyTo(Dss.Core.IDssSerializable target) {
            ReplaceState _targetTyped = ((ReplaceState)(target));
        }

        public virtual object Clone() {
            ReplaceState _cloneResult = new ReplaceState();
            this.CopyTo(_cloneResult);
            return _cloneResult;
        }

        /// <summary>
        /// Writes nothing; must stay in step with Deserialize, which also reads nothing.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer) {
        }

        public virtual object Deserialize(System.IO.BinaryReader reader) {
            return this;
        }
    }
    
    /// <summary>
    /// Update message whose body is a FENROTECResponseGetAllInput, used for sensor updates. Its
    /// serialization methods carry no fields, as with the other message wrappers here.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.controller.example/2008/09/service.html", ElementName="SensorNotify")]
    [Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.controller.example/2008/09/service.html")]
    [global::System.ComponentModel.DescriptionAttribute("Sensor state update")]
    public class SensorNotify : Dss.ServiceModel.Dssp.Update<FENROTECResponseGetAllInput, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> >, Dss.Core.IDssSerializable, System.ICloneable {
        
        public SensorNotify() {
        }

        /// <summary>
        /// Copies nothing; a clone does not include the sensor data body.
        /// </summary>
        public virtual void CopyTo(Dss.Core.IDssSerializable target) {
            SensorNotify _targetTyped = ((SensorNotify)(target));
        }

        public virtual object Clone() {
            SensorNotify _cloneResult = new SensorNotify();
            this.CopyTo(_cloneResult);
            return _cloneResult;
        }

        /// <summary>
        /// Writes nothing; kept symmetric with Deserialize.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer) {
        }

        public virtual object Deserialize(System.IO.BinaryReader reader) {
            return this;
        }
    }
    
    /// <summary>
    ///An exception was generated during communications
    ///
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.controller.example/2008/09/service.html", ElementName="FENROTECResponseException")]
    [Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.controller.example/2008/09/service.html")]
    [global::System.ComponentModel.DescriptionAttribute("An exception was generated during communications")]
    public class FENROTECResponseException : FENROTECResponse, Dss.Core.IDssSerializable, System.ICloneable {
        /// <summary>
        ///The error message text string.
        ///</summary>
        private string _ErrorMessage;
        
        public FENROTECResponseException() {
        }

        /// <summary>
        ///The error message text string.
        ///</summary>
        [Dss.Core.Attributes.DataMemberAttribute(Order=-1)]
        [global::System.ComponentModel.DescriptionAttribute("The error message text string.")]
        public string ErrorMessage {
            get {
                return this._ErrorMessage;
            }
            set {
                this._ErrorMessage = value;
            }
        }

        /// <summary>
        /// Strings are immutable, so copying the reference is enough for an independent copy.
        /// </summary>
        public override void CopyTo(Dss.Core.IDssSerializable target) {
            base.CopyTo(target);
            FENROTECResponseException _targetTyped = ((FENROTECResponseException)(target));
            _targetTyped._ErrorMessage = this._ErrorMessage;
        }

        public override object Clone() {
            FENROTECResponseException _cloneResult = new FENROTECResponseException();
            this.CopyTo(_cloneResult);
            return _cloneResult;
        }

        /// <summary>
        /// Layout after the base fields: one presence byte, then the message written by
        /// BinaryWriter.Write(string), which prefixes a 7-bit-encoded length and uses UTF-8. An
        /// empty string is sent with flag 1 and length 0, so it round-trips distinctly from null.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer) {
            base.Serialize(writer);
            // Null must be flagged separately because BinaryWriter.Write(string) throws
            // ArgumentNullException on null.
            if ((this._ErrorMessage == null)) {
                writer.Write(((byte)(0)));
            }
            else {
                writer.Write(((byte)(1)));
                writer.Write(this._ErrorMessage);
            }
        }

        /// <summary>
        /// Must mirror Serialize: base fields, presence byte, then the length-prefixed string read
        /// by ReadString.
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader) {
            base.Deserialize(reader);
            // On a zero flag _ErrorMessage keeps whatever value it already had instead of being
            // cleared.
            if ((reader.ReadByte() != 0)) {
                this._ErrorMessage = reader.ReadString();
            }
            return this;
        }
    }
    
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Get")]
    public class Get : Dss.ServiceModel.Dssp.Get<Dss.ServiceModel.Dssp.GetRequestType, ccr.Core.PortSet<FENROTECState, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of Get
        ///</summary>
        public Get() {
        }

        /// <summary>
        ///Creates new instance of Get with specified body
        ///</summary>
        public Get(Dss.ServiceModel.Dssp.GetRequestType body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of Get with specified body and response port
        ///</summary>
        public Get(Dss.ServiceModel.Dssp.GetRequestType body, ccr.Core.PortSet<FENROTECState, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///Configures (or indicates a change to) the entire state of the FENROTEC.
    ///</summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Configures (or indicates a change to) the entire state of the FENROTEC.")]
    public class Configure : Dss.ServiceModel.Dssp.Replace<FENROTECState, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of Configure
        ///</summary>
        public Configure() {
        }

        /// <summary>
        ///Creates new instance of Configure with specified body
        ///</summary>
        public Configure(FENROTECState body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of Configure with specified body and response port
        ///</summary>
        public Configure(FENROTECState body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///Configures a single interrupt port.
    ///</summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Configures a single interrupt port.")]
    public class SelectiveInterruptConfigure : Dss.ServiceModel.Dssp.Replace<InterruptPortConfigData, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SelectiveInterruptConfigure
        ///</summary>
        public SelectiveInterruptConfigure() {
        }

        /// <summary>
        ///Creates new instance of SelectiveInterruptConfigure with specified body
        ///</summary>
        public SelectiveInterruptConfigure(InterruptPortConfigData body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SelectiveInterruptConfigure with specified body and response port
        ///</summary>
        public SelectiveInterruptConfigure(InterruptPortConfigData body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///Configures (or indicates a change to) the entire state of the FENROTEC.
    ///</summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Configures (or indicates a change to) the entire state of the FENROTEC.")]
    public class SelectivePortConfigure : Dss.ServiceModel.Dssp.Replace<PortConfigData, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SelectivePortConfigure
        ///</summary>
        public SelectivePortConfigure() {
        }

        /// <summary>
        ///Creates new instance of SelectivePortConfigure with specified body
        ///</summary>
        public SelectivePortConfigure(PortConfigData body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SelectivePortConfigure with specified body and response port
        ///</summary>
        public SelectivePortConfigure(PortConfigData body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///Configures (or indicates a change to) the entire state of the FENROTEC.
    ///</summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Configures (or indicates a change to) the entire state of the FENROTEC.")]
    public class SelectiveMotorConfigure : Dss.ServiceModel.Dssp.Replace<MotorConfigData, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SelectiveMotorConfigure
        ///</summary>
        public SelectiveMotorConfigure() {
        }

        /// <summary>
        ///Creates new instance of SelectiveMotorConfigure with specified body
        ///</summary>
        public SelectiveMotorConfigure(MotorConfigData body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SelectiveMotorConfigure with specified body and response port
        ///</summary>
        public SelectiveMotorConfigure(MotorConfigData body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultReplaceResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Subscribe request using CustomSubscribeRequestType rather than the standard
    /// SubscribeRequestType, so a subscriber can pass extra selection data; the standard form is
    /// Subscribe below.
    /// </summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class SelectiveSubscribe : Dss.ServiceModel.Dssp.Subscribe<CustomSubscribeRequestType, ccr.Core.PortSet<Dss.ServiceModel.Dssp.SubscribeResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SelectiveSubscribe
        ///</summary>
        public SelectiveSubscribe() {
        }

        /// <summary>
        ///Creates new instance of SelectiveSubscribe with specified body
        ///</summary>
        public SelectiveSubscribe(CustomSubscribeRequestType body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SelectiveSubscribe with specified body and response port
        ///</summary>
        public SelectiveSubscribe(CustomSubscribeRequestType body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.SubscribeResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Plain subscription with the standard request body; replies arrive on a SubscribeResponseType
    /// or Fault port.
    /// </summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class Subscribe : Dss.ServiceModel.Dssp.Subscribe<Dss.ServiceModel.Dssp.SubscribeRequestType, ccr.Core.PortSet<Dss.ServiceModel.Dssp.SubscribeResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of Subscribe
        ///</summary>
        public Subscribe() {
        }

        /// <summary>
        ///Creates new instance of Subscribe with specified body
        ///</summary>
        public Subscribe(Dss.ServiceModel.Dssp.SubscribeRequestType body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of Subscribe with specified body and response port
        ///</summary>
        public Subscribe(Dss.ServiceModel.Dssp.SubscribeRequestType body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.SubscribeResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///Update the status
    ///</summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Update the status")]
    public class UpdateStatus : Dss.ServiceModel.Dssp.Update<FENROTECStatusNotification, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of UpdateStatus
        ///</summary>
        public UpdateStatus() {
        }

        /// <summary>
        ///Creates new instance of UpdateStatus with specified body
        ///</summary>
        public UpdateStatus(FENROTECStatusNotification body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of UpdateStatus with specified body and response port
        ///</summary>
        public UpdateStatus(FENROTECStatusNotification body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///Set the configuration of the controller
    ///</summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Set the configuration of the controller")]
    public class ConfigureRequest : Dss.ServiceModel.Dssp.Update<FENROTECSetConfiguration, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of ConfigureRequest
        ///</summary>
        public ConfigureRequest() {
        }

        /// <summary>
        ///Creates new instance of ConfigureRequest with specified body
        ///</summary>
        public ConfigureRequest(FENROTECSetConfiguration body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of ConfigureRequest with specified body and response port
        ///</summary>
        public ConfigureRequest(FENROTECSetConfiguration body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///Set all motor control values on the controller
    ///</summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    [global::System.ComponentModel.DescriptionAttribute("Set all motor control values on the controller")]
    public class SetAllMotorsRequest : Dss.ServiceModel.Dssp.Update<MotorConfig, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SetAllMotorsRequest
        ///</summary>
        public SetAllMotorsRequest() {
        }

        /// <summary>
        ///Creates new instance of SetAllMotorsRequest with specified body
        ///</summary>
        public SetAllMotorsRequest(MotorConfig body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SetAllMotorsRequest with specified body and response port
        ///</summary>
        public SetAllMotorsRequest(MotorConfig body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Update carrying a SetMotor body, one motor at a time; SetAllMotorsRequest sets every motor
    /// at once from a MotorConfig.
    /// </summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class SetMotorRequest : Dss.ServiceModel.Dssp.Update<SetMotor, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SetMotorRequest
        ///</summary>
        public SetMotorRequest() {
        }

        /// <summary>
        ///Creates new instance of SetMotorRequest with specified body
        ///</summary>
        public SetMotorRequest(SetMotor body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SetMotorRequest with specified body and response port
        ///</summary>
        public SetMotorRequest(SetMotor body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Update carrying a SetAllPorts body; replies with DefaultUpdateResponseType on success or a
    /// Fault.
    /// </summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class SetAllPortsRequest : Dss.ServiceModel.Dssp.Update<SetAllPorts, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SetAllPortsRequest
        ///</summary>
        public SetAllPortsRequest() {
        }

        /// <summary>
        ///Creates new instance of SetAllPortsRequest with specified body
        ///</summary>
        public SetAllPortsRequest(SetAllPorts body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SetAllPortsRequest with specified body and response port
        ///</summary>
        public SetAllPortsRequest(SetAllPorts body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Update carrying a SetOutputPort body; replies with DefaultUpdateResponseType on success or a
    /// Fault.
    /// </summary>
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class SetOutputPortRequest : Dss.ServiceModel.Dssp.Update<SetOutputPort, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SetOutputPortRequest
        ///</summary>
        public SetOutputPortRequest() {
        }

        /// <summary>
        ///Creates new instance of SetOutputPortRequest with specified body
        ///</summary>
        public SetOutputPortRequest(SetOutputPort body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SetOutputPortRequest with specified body and response port
        ///</summary>
        public SetOutputPortRequest(SetOutputPort body, ccr.Core.PortSet<Dss.ServiceModel.Dssp.DefaultUpdateResponseType, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    ///use to submit a FENROTEC command
    ///</summary>
    [global::System.ComponentModel.DescriptionAttribute("internal port for sending commands")]
    [global::System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class SendFENROTECCommand : Dss.ServiceModel.Dssp.Submit<FENROTECCommand, ccr.Core.PortSet<FENROTECResponse, soap.Fault> > {
        
        /// <summary>
        ///Creates new instance of SendFENROTECCommand
        ///</summary>
        public SendFENROTECCommand() {
        }

        /// <summary>
        ///Creates new instance of SendFENROTECCommand with specified body
        ///</summary>
        public SendFENROTECCommand(FENROTECCommand body) : 
                base(body) {
        }

        /// <summary>
        ///Creates new instance of SendFENROTECCommand with specified body and response port
        ///</summary>
        public SendFENROTECCommand(FENROTECCommand body, ccr.Core.PortSet<FENROTECResponse, soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
}
