/*
 * Defines the servo service's state and the messages that act on it. ServoState holds the angle,
 * angle range, hardware port, name and pose. It supports field-by-field copy, clone and a binary
 * round trip, and Deserialize must consume exactly what Serialize writes. SetServoAngleRequest
 * carries just a double. Get, Replace and SetServoAngle fix the body type and the response port
 * type of each operation. SetServoAngle wraps a SetServoAngleRequest, so the angle sits at
 * Body.Body.
 */
namespace BrideVik.Servo.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using W3C.Soap;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Ccr.Core;
    
    
    [Description("The FENROTEC configuration state.")]
    [DataContractAttribute(Namespace="http://schemas.ixrelix.com/2008/09/bridevik.servo.html")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/bridevik.servo.html", ElementName="ServoState")]
    public class ServoState : IDssSerializable, System.ICloneable
    {
        
        /// <summary>
        /// CopyTo, Serialize and Deserialize read and write these backing fields directly,
        /// bypassing the property setters.
        /// </summary>
        private double _CurrentAngle;
        
        private double _AngleRange;
        
        private int _HardwareIdentifier;
        
        private string _Name;
        
        private global::Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose;
        
        public ServoState()
        {
        }
        
        [DataMember(Order=-1)]
        [Description("Indicates the current angle; range is -135.0 to 135.0.")]
        public double CurrentAngle
        {
            get
            {
                return this._CurrentAngle;
            }
            // The setter stores any value; the range given in the description is not checked here.
            set
            {
                this._CurrentAngle = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("The angle that maps to full power either way.")]
        public double AngleRange
        {
            get
            {
                return this._AngleRange;
            }
            set
            {
                this._AngleRange = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("Identifies the hardware port of the servo.")]
        public int HardwareIdentifier
        {
            get
            {
                return this._HardwareIdentifier;
            }
            set
            {
                this._HardwareIdentifier = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("Specifies the descriptive identifier for the motor.")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("The position and orientation of the motor.")]
        public global::Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
        {
            get
            {
                return this._Pose;
            }
            set
            {
                this._Pose = value;
            }
        }
        
        /// <summary>
        /// Assigns each backing field onto the target. The cast throws InvalidCastException if
        /// target is not a ServoState. A new field must be added here, and Clone picks it up
        /// through this method.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ServoState typedCopy = ((ServoState)(target));
            typedCopy._CurrentAngle = this._CurrentAngle;
            typedCopy._AngleRange = this._AngleRange;
            typedCopy._HardwareIdentifier = this._HardwareIdentifier;
            typedCopy._Name = this._Name;
            typedCopy._Pose = this._Pose;
        }
        
        /// <summary>
        /// Creates an empty instance and fills it through CopyTo, so Clone copies exactly what
        /// CopyTo copies.
        /// </summary>
        public virtual object Clone()
        {
            ServoState clone = new ServoState();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// The order is angle, angle range, port, name flag, name, pose, and Deserialize must read in exactly
        /// this order.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(_CurrentAngle);
            writer.Write(_AngleRange);
            writer.Write(_HardwareIdentifier);
            // The flag byte lets a null name survive the round trip. 0 means null, and 1 means a
            // length-prefixed string follows.
            if ((_Name == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(_Name);
            }
            ((IDssSerializable)(_Pose)).Serialize(writer);
        }
        
        /// <summary>
        /// Refills this instance in Serialize's order and returns it. For example, with a null name
        /// it reads two 8-byte doubles, a 4-byte int and a 0 flag byte, which is 21 bytes, before
        /// the pose begins.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            _CurrentAngle = reader.ReadDouble();
            _AngleRange = reader.ReadDouble();
            _HardwareIdentifier = reader.ReadInt32();
            // When the flag is 0, _Name is not assigned, so an instance that already holds a name
            // keeps it.
            if ((reader.ReadByte() != 0))
            {
                _Name = reader.ReadString();
            }
            // The pose is read by deserializing into a new Pose and casting the returned object
            // back.
            _Pose = ((global::Microsoft.Robotics.PhysicalModel.Proxy.Pose)(((IDssSerializable)(new global::Microsoft.Robotics.PhysicalModel.Proxy.Pose())).Deserialize(reader)));
            return this;
        }
    }

    /// <summary>
    /// The body is a single double angle carried by the Replace base; this class adds no fields, so
    /// CopyTo, Serialize and Deserialize carry the body alone.
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.ixrelix.com/2008/09/bridevik.servo.html")]
    [XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/bridevik.servo.html", ElementName="SetServoAngleRequest")]
    public class SetServoAngleRequest : Replace<System.Double, PortSet<DefaultReplaceResponseType, Fault>>, IDssSerializable, System.ICloneable
    {
        
        public SetServoAngleRequest()
        {
        }
        
        /// <summary>
        /// Only Body is copied, since this class declares no fields of its own. The cast throws if
        /// target is not a SetServoAngleRequest.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetServoAngleRequest typedCopy = ((SetServoAngleRequest)(target));
            typedCopy.Body = this.Body;
        }
        
        public virtual object Clone()
        {
            SetServoAngleRequest clone = new SetServoAngleRequest();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Writes the body as one 8-byte double, which Deserialize reads back with ReadDouble.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(this.Body);
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.Body = reader.ReadDouble();
            return this;
        }
    }

    /// <summary>
    /// The reply port yields either the full ServoState or a Fault.
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : Get<GetRequestType, PortSet<ServoState, Fault>>
    {
        public Get()
        {
        }
        
        public Get(GetRequestType body) : 
                base(body)
        {
        }
        
        public Get(GetRequestType body, PortSet<ServoState, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// Carries a whole ServoState as the body, and the reply is either a DefaultReplaceResponseType
    /// or a Fault.
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Replace : Replace<ServoState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace()
        {
        }
        
        public Replace(ServoState body) : 
                base(body)
        {
        }
        
        public Replace(ServoState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// An Update whose body is itself a Replace message, so the requested angle is read from
    /// Body.Body. The reply is a DefaultUpdateResponseType or a Fault.
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class SetServoAngle : Update<SetServoAngleRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoAngle()
        {
        }
        
        public SetServoAngle(SetServoAngleRequest body) : 
                base(body)
        {
        }
        
        public SetServoAngle(SetServoAngleRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
