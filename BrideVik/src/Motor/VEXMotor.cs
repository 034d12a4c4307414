/*
 * Defines the message port, the Get operation and the serializable state for a VEX motor service
 * built on the DSS runtime. The port set takes lookup, drop, Get, the generic motor Replace and
 * SetMotorPower messages, and HTTP GET and POST. Get answers with either a VEXMotorState or a
 * Fault. VEXMotorState holds the motor's name, port, polarity, pose, power and timestamp, and maps
 * them to and from the generic motor contract's MotorState. Its CopyTo, Clone, Serialize and
 * Deserialize each handle the same six fields, and Serialize and Deserialize must keep them in the
 * same order.
 */
namespace BrideVik.Motor
{
    using W3C.Soap;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.DsspHttpUtilities;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using proxymotor = Microsoft.Robotics.Services.Motor.Proxy;
    using System;
    using System.ComponentModel;
    using System.Xml.Schema;
    using pxrobot = IxreLix.Proxy;
    
    
    /// <summary>
    /// VEX Motor Service Operations Port
    /// </summary>
    [ServicePort()]
    public class VEXMotorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get
        , Microsoft.Robotics.Services.Motor.Proxy.Replace, Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower, HttpGet, HttpPost>
    {
        
        public VEXMotorOperations()
        {
        }
    }

    /// <summary>
    /// VEX Motor Get Operation
    /// </summary>
    [DataContract()]
    public class Get : Get<GetRequestType, PortSet<VEXMotorState, W3C.Soap.Fault>>
    {
        public Get()
        {
        }
    }
    
    /// <summary>
    /// VEX Motor State
    /// </summary>
    [Description("Specifies the VEX Motor state.")]
    [DataContract()]
    public class VEXMotorState : ICloneable, IDssSerializable
    {
        private string _Name;

        private pxrobot.MotorPort _MotorPort;

        private bool _ReversePolarity;

        private Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose;

        /// <summary>
        /// The setter stores any value as given, so the -1.0 to 1.0 range in the description is not
        /// enforced here.
        /// </summary>
        private double _CurrentPower;

        private double _PowerScalingFactor;

        private DateTime _TimeStamp;
        
        /// <summary>
        /// The pose starts at its default value, and the scaling factor starts at 1 rather than the
        /// numeric default of 0.
        /// </summary>
        public VEXMotorState()
        {
            // None of CopyTo, Clone or the serialization helpers carry this field. A clone or a
            // deserialized state therefore holds only the 1 set here.
            this._PowerScalingFactor = 1;
            this._Pose = default(Microsoft.Robotics.PhysicalModel.Proxy.Pose);
        }
        
        [Description("Specifies the VEX Motor Port.")]
        [DataMember()]
        public pxrobot.MotorPort MotorPort
        {
            get
            {
                return _MotorPort;
            }
            set
            {
                _MotorPort = value;
            }
        }
        
        [Description("Specifies a user friendly name for the VEX Motor.")]
        [DataMember()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        
        [DataMember()]
        [Description("Indicates the direction (polarity) of the motor.\\n(Enabling this option (true) reverses the motor.)"
            )]
        public bool ReversePolarity
        {
            get
            {
                return _ReversePolarity;
            }
            set
            {
                _ReversePolarity = value;
            }
        }
        
        [Description("The position and orientation of the motor.")]
        [DataMember()]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
        {
            get
            {
                return _Pose;
            }
            set
            {
                _Pose = value;
            }
        }
        
        [DataMemberConstructor(Order=-1)]
        [DataMember()]
        [Description("Indicates the current power applied to the motor; range is -1.0 to 1.0.")]
        [Browsable(false)]
        public double CurrentPower
        {
            get
            {
                return _CurrentPower;
            }
            set
            {
                _CurrentPower = value;
            }
        }
        
        /// <summary>
        /// The DefaultValue is DateTime's zero value, so together with XmlOmitDefaultValue an unset
        /// timestamp is left out of the XML.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [DataMember(Order=-1, XmlOmitDefaultValue=true)]
        [Description("Identifies the timestamp of the motor reading.")]
        public DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                _TimeStamp = value;
            }
        }
        
        /// <summary>
        /// To Generic State
        /// </summary>
        /// <param name="genericState">Generic State</param>
        /// <returns>Motor State</returns>
        public proxymotor.MotorState ToGenericState(proxymotor.MotorState genericState)
        {
            // Fills the caller's object in place and returns that same instance, so a caller can
            // pass a fresh MotorState and use the result directly. Pose and TimeStamp are not
            // written to it.
            genericState.Name = Name;
            // The port enum becomes its integer value. A port whose enum value is 2 is reported as
            // HardwareIdentifier 2.
            genericState.HardwareIdentifier = (int)MotorPort;
            genericState.CurrentPower = CurrentPower;
            genericState.ReversePolarity = ReversePolarity;
            // Always reports a scaling factor of 1, whatever the private field holds.
            genericState.PowerScalingFactor = 1d;
            return genericState;
        }

        /// <summary>
        /// From Generic State
        /// </summary>
        /// <param name="genericState">Generic Sate</param>
        public void FromGenericState(proxymotor.MotorState genericState)
        {
            // Copies only power, polarity and pose. Name, port and timestamp stay as they were, so
            // a generic state cannot change which port this motor uses.
            this.CurrentPower = genericState.CurrentPower;
            this.ReversePolarity = genericState.ReversePolarity;
            this.Pose = genericState.Pose;
        }
        

        #region Copy

        public virtual void CopyTo(IDssSerializable target)
        {
            // A null target also fails this cast, so null gets the same ArgumentException as a
            // target of another type.
            VEXMotorState typedTarget = target as VEXMotorState;
            if (typedTarget == null)
            {
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            typedTarget.CurrentPower = CurrentPower;
            typedTarget.MotorPort = MotorPort;
            typedTarget.Name = Name;
            typedTarget.Pose = Pose;
            typedTarget.ReversePolarity = ReversePolarity;
            typedTarget.TimeStamp = TimeStamp;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Builds a new state through the constructor, so the copy's scaling factor is 1 again.
            return new VEXMotorState
                {
                    CurrentPower = CurrentPower,
                    MotorPort = MotorPort,
                    Name = Name,
                    Pose = Pose,
                    ReversePolarity = ReversePolarity,
                    TimeStamp = TimeStamp
                };
        }

        #endregion IClonable Members


        #region Serialization helpers

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The write order is power, port as Int32, name, pose, polarity, timestamp.
            // Deserialize reads them in exactly this order, and any change here must be made there
            // too.
            writer.Write(this.CurrentPower);
            writer.Write((int)this.MotorPort);
            // BinaryWriter.Write(string) throws on null, so a state with no Name is written with
            // an empty one.
            writer.Write(this.Name ?? string.Empty);
            this.Pose.Serialize(writer);
            writer.Write(this.ReversePolarity);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Overwrites this instance's fields from the stream and returns the same instance
            // rather than a new one.
            this.CurrentPower = reader.ReadDouble();
            // The integer is cast without a range check, so a number outside the enum comes back
            // as an undefined MotorPort value.
            this.MotorPort = (pxrobot.MotorPort)reader.ReadInt32();
            // A state that had a null Name comes back from a round trip with an empty string
            // instead.
            this.Name = reader.ReadString();
            // Deserialize is called on the backing field so the pose read here is kept in this
            // state; the call also consumes the pose bytes so the fields that follow line up.
            this._Pose.Deserialize(reader);
            this.ReversePolarity = reader.ReadBoolean();
            this.TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }

        #endregion Serialization helpers
    }
}
