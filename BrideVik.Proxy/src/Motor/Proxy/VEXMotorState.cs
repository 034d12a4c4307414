/*
 * Holds the reported state of one VEX motor: port, name, polarity, pose, current power and
 * timestamp. It supports a member-wise copy into another instance, a clone built on that copy, and
 * a compact binary form. Serialize and Deserialize must stay in the same field order with matching
 * widths (int port, optional name, bool, pose, double, timestamp), since neither stream carries
 * field names or a version.
 */
using System;
using System.ComponentModel;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using IxreLix.Proxy;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Dss.Services.Serializer;
using System.IO;
using System.Xml.Serialization;


namespace BrideVik.Motor.Proxy
{
    /// <summary>
    /// Motor State structure used to initialize the service
    /// </summary>
    [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.motor.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.motor.html", ElementName = "VEXMotorState")]
    [Description("Specifies the VEX Motor state.")]
    public class VEXMotorState : IDssSerializable, ICloneable
    {  
        /// <summary>
        /// Backing fields are plain storage; the properties add no validation, so values outside
        /// the described ranges are kept as given.
        /// </summary>
        private IxreLix.Proxy.MotorPort _MotorPort;
        private string _Name;
        private bool _ReversePolarity;
        private Pose _Pose;
        private double _CurrentPower;
        private DateTime _TimeStamp;

        /// <summary>
        /// VEX Motor Port
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Specifies the VEX Motor Port.")]
        public IxreLix.Proxy.MotorPort MotorPort
        {
            get { return _MotorPort; }
            set { _MotorPort = value; }
        }

        /// <summary>
        /// User friendly name of the Motor
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Specifies a user friendly name for the VEX Motor.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// True if motor polarity has been reversed
        /// </summary>
        [DataMember(Order = -1)]
        [Description(@"Indicates the direction (polarity) of the motor.\n(Enabling this option (true) reverses the motor.)")]
        public bool ReversePolarity
        {
            get { return _ReversePolarity; }
            set { _ReversePolarity = value; }
        }

        /// <summary>
        /// Pose of motor in robot coordinate frame
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The position and orientation of the motor.")]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }

        /// <summary>
        /// Current power level of the motor
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Indicates the current power applied to the motor; range is -1.0 to 1.0.")]
        [Browsable(false)]
        public double CurrentPower
        {
            // Nothing here clamps to the described -1.0 to 1.0 range; a value such as 1.5 is
            // stored and serialized unchanged.
            get { return _CurrentPower; }
            set { _CurrentPower = value; }
        }

        /// <summary>
        /// Timestamp of motor power
        /// </summary>
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        [Browsable(false)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [Description("Identifies the timestamp of the motor reading.")]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }



        #region IDssSerializable Members
        /// <summary>
        /// Implement Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // A target of another type throws InvalidCastException here; a null target throws at
            // the first assignment below.
            VEXMotorState targetType = (VEXMotorState)target;

            targetType.MotorPort = MotorPort;
            targetType.Name = Name;
            targetType.ReversePolarity = ReversePolarity;
            // The Pose is assigned as-is, so whether the target shares or copies it depends on the
            // Pose type.
            targetType.Pose = Pose;
            targetType.CurrentPower = CurrentPower;
            targetType.TimeStamp = TimeStamp;
        }

        /// <summary>
        /// Builds the clone through CopyTo, so any field added to the class must also be added
        /// there to appear in clones.
        /// </summary>
        public virtual object Clone()
        {
            VEXMotorState thisClone = new VEXMotorState();
            CopyTo(thisClone);
            return thisClone;
        }

        /// <summary>
        /// Custom Serializer (for faster transport)
        /// </summary>
        /// <param name="writer"></param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // The enum travels as a four-byte integer; Deserialize casts it back without checking
            // that the value is a defined MotorPort member.
            writer.Write((int)MotorPort);

            // A marker byte of 0 or 1 lets a null Name round-trip, because
            // BinaryWriter.Write(string) cannot write null.
            if (Name == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(Name);
            }

            writer.Write(ReversePolarity);

            ((IDssSerializable)Pose).Serialize(writer);
            
            writer.Write(CurrentPower);
            BinarySerializationHelper.SerializeDateTime(TimeStamp, writer);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            MotorPort = (MotorPort) reader.ReadInt32();

            // Any non-zero marker reads a string; on 0 Name is not assigned and keeps whatever
            // value this instance already had.
            if (reader.ReadByte() != 0)
            {                
                Name = reader.ReadString();
            }
            ReversePolarity = reader.ReadBoolean();
            // Deserialization starts from default(Pose) through its IDssSerializable
            // implementation and takes the returned object as the pose.
            Pose = (Pose)((IDssSerializable)default(Pose)).Deserialize(reader);
            CurrentPower = reader.ReadDouble();
            // Must use the same helper as Serialize so the timestamp bytes are read in the layout
            // they were written.
            TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);           
            // Returns this same instance, filled in place, rather than a new object.
            return this;
        }
                       
        #endregion        

    }
}
