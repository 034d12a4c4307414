/*
 * Defines the servo service's proxy data types: the servo state, the angle request body, and the
 * Get, Replace and SetServoAngle messages that carry them over DSS ports. Both data classes have a
 * copy path (Clone calls CopyTo) and a binary path (Serialize and Deserialize). The binary path
 * must write and read fields in the same order, so an added field needs matching edits in all four
 * methods. Get answers with a VEXServoState or a Fault, Replace sends a whole state, and
 * SetServoAngle sends only the angle request as an update.
 */
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Dss.Services.Serializer;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using W3C.Soap;
using IxreLix.Proxy;

namespace BrideVik.Servo.Proxy
{
    /// <summary>
    /// VEX Servo State
    /// </summary>
    [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.servo.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.servo.html", ElementName = "VEXServoState")]
    [Description("The VEX configuration state.")]
    public class VEXServoState : IDssSerializable, ICloneable
    {
        IxreLix.Proxy.MotorPort _MotorPort;
    
        /// <summary>
        /// Identifies the hardware port of the servo.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Identifies the hardware port of the servo.")]
        public IxreLix.Proxy.MotorPort MotorPort
        {
            get{ return _MotorPort; }
            set { _MotorPort = value; }
        }
        string _Name;
    
        /// <summary>
        /// Descriptive Identifier.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Specifies the descriptive identifier for the motor.")]
        public string Name
        {
            get{ return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// The documented range -135.0/180.0*PI to 135.0/180.0*PI works out to 0.75*PI, about
        /// -2.356 to 2.356. Nothing in this class checks or clamps the value.
        /// </summary>
        double _CurrentAngle;
    
        /// <summary>
        /// The current angle; range is -135.0/180.0*PI to 135.0/180.0*PI.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Indicates the current angle; range is -135.0/180.0*PI to 135.0/180.0*PI.")]
        public double CurrentAngle
        {
            get{ return _CurrentAngle; }
            set { _CurrentAngle = value; }
        }
        Pose _Pose;
    
        /// <summary>
        /// The Position And Orientation
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The position and orientation of the servo.")]
        public Pose Pose
        {
            get{ return _Pose; }
            set { _Pose = value; }
        }
        /// <summary>
        /// Stays at DateTime.MinValue until set, which is the value the DefaultValue attribute
        /// names. With XmlOmitDefaultValue, an unset stamp can be left out of the XML form.
        /// </summary>
        DateTime _TimeStamp;
    
        /// <summary>
        /// Time stamp
        /// </summary>
        [DataMember(Order = -1, XmlOmitDefaultValue=true)]
        [Description("Identifies the timestamp of the servo reading.")]
        [Browsable(false)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        public DateTime TimeStamp
        {
            get{ return _TimeStamp; }
            set { _TimeStamp = value; }
        }
	#region IDssSerializable Members

        /// <summary>
        /// CopyTo
        /// </summary>
		public virtual void CopyTo(IDssSerializable target)
		{
	    		// The cast throws InvalidCastException when target is not a VEXServoState or a
	    		// subclass of it.
	    		VEXServoState typedTarget = (VEXServoState)target;
	    		typedTarget._MotorPort = _MotorPort;
	    		typedTarget._Name = _Name;
	    		typedTarget._CurrentAngle = _CurrentAngle;
	    		typedTarget._Pose = _Pose;
	    		typedTarget._TimeStamp = _TimeStamp;
		}
		
        /// <summary>
        /// Clone
        /// </summary>
		public virtual object Clone()
		{
	    		// Clone builds a fresh instance and goes through CopyTo, so both paths share one
	    		// list of copied fields.
	    		VEXServoState o = new VEXServoState();
	    		CopyTo(o);
	    		return o;
		}

        /// <summary>
        /// Serialize
        /// </summary>
		public virtual void Serialize(BinaryWriter writer)
		{
	    		// The enum is written as its underlying int, 4 bytes. Deserialize casts it back,
	    		// so any int value, named or not, round-trips.
	    		writer.Write((int)_MotorPort);
            // A null name is written as a single 0 byte. A present name is written as a 1 byte
            // followed by BinaryWriter's length-prefixed string, which keeps null and empty
            // strings distinct.
            if (_Name == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(_Name);
            }
	    		writer.Write(_CurrentAngle);
            // Pose writes its own fields inline at this point, so Deserialize must read the pose
            // after the angle and before the timestamp.
            _Pose.Serialize(writer);
            BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
		}
		
        /// <summary>
        /// Deserialize
        /// </summary>
		public virtual object Deserialize(BinaryReader reader)
		{
	    		_MotorPort = (IxreLix.Proxy.MotorPort)reader.ReadInt32();
            // A string is read only on a nonzero flag. On a 0 flag, _Name keeps whatever the
            // instance already held, which is null for a fresh instance.
            if (reader.ReadByte() != 0)
	    		{_Name = reader.ReadString();}
	    		_CurrentAngle = reader.ReadDouble();
            // Reads in the order Serialize wrote: port, name flag, optional name, angle, pose,
            // timestamp.
            _Pose = (Pose)new Pose().Deserialize(reader);
            _TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            // Returns the same instance it filled, matching the object-returning shape that Clone
            // also uses.
            return this;
		}
		#endregion
    }
	#region Requests/Responses
    [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.servo.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.servo.html", ElementName = "SetServoAngleRequest")]
    public class SetServoAngleRequest : IDssSerializable, ICloneable 
    {
        /// <summary>
        /// The described range matches CurrentAngle's. This class does no unit conversion or range
        /// check on the value.
        /// </summary>
        double _AngleInDegrees;
    
        /// <summary>
        /// Requested Angle
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Desired angle; range is -135.0/180.0*PI to 135.0/180.0*PI.")]
        public double AngleInDegrees
        {
            get{ return _AngleInDegrees; }
            set { _AngleInDegrees = value; }
        }
	#region IDssSerializable Members

        /// <summary>
        /// CopyTo
        /// </summary>
		public virtual void CopyTo(IDssSerializable target)
		{
	    		SetServoAngleRequest typedTarget = (SetServoAngleRequest)target;
	    		typedTarget._AngleInDegrees = _AngleInDegrees;
		}
		
        /// <summary>
        /// Clone
        /// </summary>
		public virtual object Clone()
		{
	    		SetServoAngleRequest o = new SetServoAngleRequest();
	    		CopyTo(o);
	    		return o;
		}

        /// <summary>
        /// Serialize
        /// </summary>
		public virtual void Serialize(BinaryWriter writer)
		{
	    		// This is the only field, so the binary form is exactly one 8-byte double, which
	    		// Deserialize reads back with ReadDouble.
	    		writer.Write(_AngleInDegrees);
		}
		
        /// <summary>
        /// Deserialize
        /// </summary>
		public virtual object Deserialize(BinaryReader reader)
		{
	    		_AngleInDegrees = reader.ReadDouble();
	    		return this;
		}
		#endregion
    }

    /// <summary>
    /// Posts a GetRequestType; the response port yields either the full VEXServoState or a Fault.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, PortSet<VEXServoState, Fault>>
    {
        public Get() : base(){}
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : base(body){}
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, PortSet<VEXServoState, Fault> responsePort) : base(body, responsePort) {}
    }
    /// <summary>
    /// Sends a complete VEXServoState as the new state; success arrives as
    /// DefaultReplaceResponseType, failure as a Fault.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Replace : Microsoft.Dss.ServiceModel.Dssp.Replace<VEXServoState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace(){}
        public Replace(VEXServoState body) : base(body){}
        public Replace(VEXServoState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) {}
    }

    /// <summary>
    /// An Update message whose body holds only the requested angle; success arrives as
    /// DefaultUpdateResponseType, failure as a Fault.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetServoAngle : Microsoft.Dss.ServiceModel.Dssp.Update<SetServoAngleRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoAngle() : base(){}
        public SetServoAngle(SetServoAngleRequest body) : base(body){}
        public SetServoAngle(SetServoAngleRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) {}
    }
        #endregion
}
