using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.Services.Drive.Proxy;
using W3C.Soap;
using IxreLix.Proxy;
using System.ComponentModel;
using Microsoft.Dss.Services.Serializer;
using System.IO;
using Microsoft.Robotics.Services.Motor.Proxy;
using System;

namespace BrideVik.Drive
{
    [DataContract]
    [Description("Specifies the Drive state which controls two motors in synchronization.")]
    public class IxdeTixState : IDssSerializable, ICloneable
    {
        [DataMember]
        [Description("Name of the drive system.")]
        public string Name;

        [DataMember(IsRequired = false)]
        [Description("Indicates whether the drive is enabled.")]
        public bool IsEnabled;

        [DataMember]
        [Description("Indicates the distance between the drive wheels in meters. " + "\n" + "(Example: 11.3cm = 0.113)")]
        public double DistanceBetweenWheels;

        [DataMember]
        [Description("Specifies the Left Wheel Configuration.")]
        public VEXWheelConfiguration LeftWheel;

        [DataMember]
        [Description("Specifies the Left Wheel power.")]
        public double LeftWheelPower;

        [DataMember]
        [Description("Specifies the Right Wheel Configuration.")]
        public VEXWheelConfiguration RightWheel;

        [DataMember]
        [Description("Specifies the Right Wheel power.")]
        public double RightWheelPower;

        /// <summary>
        /// When the value is the DateTime default, it is left out of XML output.
        /// </summary>
        [DataMember(XmlOmitDefaultValue=true)]
        [Description("Indicates the time of the last encoder readings.")]
        [Browsable(false)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        public DateTime TimeStamp;

        /// <summary>
        /// VEX Drive Constructor
        /// </summary>
        public IxdeTixState()
        {
            // Both wheels start non-null, so Serialize and the conversions work on a new instance.
            LeftWheel = new VEXWheelConfiguration();
            RightWheel = new VEXWheelConfiguration();
        }

        #region Generic Drive State Conversion

        /// <summary>
        /// Converts the VEX Drive State to the Generic Drive State
        /// </summary>
        /// <param name="genericState">The Generic Drive State to be populated</param>
        /// <returns>The Populated Generic Drive State</returns>
        public DriveDifferentialTwoWheelState ToGenericState(DriveDifferentialTwoWheelState genericState)
        {

            genericState.DistanceBetweenWheels = this.DistanceBetweenWheels;
            // Enabled is derived from the port settings, not from IsEnabled; the drive counts as
            // enabled only when both wheels have a port other than None.
            genericState.IsEnabled = LeftWheel.MotorPort != MotorPort.MotorPort_None && RightWheel.MotorPort != MotorPort.MotorPort_None; 
            genericState.TimeStamp = this.TimeStamp;

            // The caller's object is reused, and only missing wheel and motor parts are created,
            // so existing values in them survive except for the fields set below.
            if (genericState.LeftWheel == null)
                genericState.LeftWheel = new WheeledMotorState();
            if (genericState.LeftWheel.MotorState == null)
                genericState.LeftWheel.MotorState = new MotorState();

            genericState.LeftWheel.MotorState.CurrentPower = this.LeftWheelPower;
            // The MotorPort enum value becomes the hardware identifier, so the enum numbering is
            // visible to generic drive clients.
            genericState.LeftWheel.MotorState.HardwareIdentifier = (int)this.LeftWheel.MotorPort;
            // Power is passed through unscaled; a factor of 1.0 means 0.5 here is 0.5 at the
            // motor.
            genericState.LeftWheel.MotorState.PowerScalingFactor = 1.0;
            genericState.LeftWheel.MotorState.ReversePolarity = this.LeftWheel.ReversePolarity;
            genericState.LeftWheel.Radius = this.LeftWheel.WheelRadius;
            genericState.LeftWheel.GearRatio = this.LeftWheel.GearRatio;

            if (genericState.RightWheel == null)
                genericState.RightWheel = new WheeledMotorState();
            if (genericState.RightWheel.MotorState == null)
                genericState.RightWheel.MotorState = new MotorState();
            
            genericState.RightWheel.MotorState.CurrentPower = this.RightWheelPower;
            genericState.RightWheel.MotorState.HardwareIdentifier = (int)this.RightWheel.MotorPort;
            genericState.RightWheel.MotorState.PowerScalingFactor = 1.0;
            genericState.RightWheel.MotorState.ReversePolarity = this.RightWheel.ReversePolarity;
            genericState.RightWheel.Radius = this.RightWheel.WheelRadius;
            genericState.RightWheel.GearRatio = this.RightWheel.GearRatio;

            return genericState;
        }

        /// <summary>
        /// Imports the settings of the generic drive state into the VEX internal state
        /// </summary>
        /// <param name="genericState">The Generic Drive State</param>
        public void FromGenericState(DriveDifferentialTwoWheelState genericState)
        {
            // Zero or negative distances are ignored, so a partially filled generic state cannot
            // wipe a configured value.
            if (genericState.DistanceBetweenWheels > 0)
                this.DistanceBetweenWheels = genericState.DistanceBetweenWheels;

            // TimeStamp is copied as given, even the default value.
            this.TimeStamp = genericState.TimeStamp;

            if (genericState.LeftWheel != null)
            {
                // The radius has the same rule: only positive values replace the stored radius.
                if (genericState.LeftWheel.Radius > 0)
                    this.LeftWheel.WheelRadius = genericState.LeftWheel.Radius;

                // Power and polarity are taken only when a motor state exists; GearRatio, the
                // motor port and IsEnabled are never imported.
                if (genericState.LeftWheel.MotorState != null)
                {
                    this.LeftWheelPower = genericState.LeftWheel.MotorState.CurrentPower;
                    this.LeftWheel.ReversePolarity = genericState.LeftWheel.MotorState.ReversePolarity;
                }
            }

            if (genericState.RightWheel != null)
            {
                if (genericState.RightWheel.Radius > 0)
                    this.RightWheel.WheelRadius = genericState.RightWheel.Radius;

                if (genericState.RightWheel.MotorState != null)
                {
                    this.RightWheelPower = genericState.RightWheel.MotorState.CurrentPower;
                    this.RightWheel.ReversePolarity = genericState.RightWheel.MotorState.ReversePolarity;
                }
            }
        }
        #endregion

        #region ICloneable Methods

        /// <summary>
        /// Implements copying the object.
        /// </summary>
        /// <param name="target">Instance to copy to.</param>
        /// <remarks>
        /// This may not be a deep copy, but depends on the implementing class.
        /// </remarks>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Any other type, including null, fails the cast and throws rather than copying
            // partially.
            IxdeTixState castTarget = target as IxdeTixState;
            if (castTarget == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            castTarget.DistanceBetweenWheels = this.DistanceBetweenWheels;
            // Each wheel is cloned so source and target never share one configuration object; a
            // null wheel stays null.
            castTarget.LeftWheel = LeftWheel == null ? null :  (VEXWheelConfiguration)LeftWheel.Clone();
            castTarget.RightWheel = RightWheel == null ? null : (VEXWheelConfiguration)RightWheel.Clone();
            castTarget.TimeStamp = TimeStamp;
            castTarget.LeftWheelPower = LeftWheelPower;
            castTarget.RightWheelPower = RightWheelPower;
            castTarget.IsEnabled = IsEnabled;
        }

        /// <summary>
        /// Implementing copying the object.
        /// </summary>
        /// <returns>New instance that is a copy of the object.</returns>
        /// <remarks>
        /// This may not be a deep copy, but depends on the implementing class.
        /// </remarks>
        public object Clone()
        {
            // Name is not copied here or in CopyTo, so a clone always has a null Name.
            return new IxdeTixState() { DistanceBetweenWheels = this.DistanceBetweenWheels, LeftWheel = LeftWheel == null? null :(VEXWheelConfiguration)LeftWheel.Clone(), RightWheel = RightWheel == null? null: (VEXWheelConfiguration)RightWheel.Clone(), TimeStamp = TimeStamp, LeftWheelPower = LeftWheelPower, RightWheelPower = RightWheelPower, IsEnabled = IsEnabled };
        }

        #endregion
        #region Serialization Methods

        /// <summary>
        /// Implements serialization the object to a Binary Writer
        /// </summary>
        /// <param name="writer">The Binary Writer for serialization output</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // The field order here is the wire format and must match Deserialize exactly; Name is
            // not written.
            writer.Write(this.DistanceBetweenWheels);
            // This throws if either wheel is null, although Clone and CopyTo allow a null wheel.
            LeftWheel.Serialize(writer);
            RightWheel.Serialize(writer);
            BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
            writer.Write(this.LeftWheelPower);
            writer.Write(this.RightWheelPower);
            writer.Write(this.IsEnabled);
        }

        /// <summary>
        /// Implements deserialization of the object from storage
        /// </summary>
        /// <param name="reader">The Binary Reader is used to rebuild the serialized version of the object</param>
        /// <returns>
        /// A Copy of the Current Instance of the type '<see cref="IxdeTixState"/>'
        /// </returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // Reads happen in the same order Serialize writes them: distance, left, right,
            // timestamp, left power, right power, enabled.
            this.DistanceBetweenWheels = reader.ReadDouble();
            LeftWheel = new VEXWheelConfiguration();
            // Deserialize returns a new configuration, so the instance created just above is
            // replaced, not filled in.
            LeftWheel = (VEXWheelConfiguration)LeftWheel.Deserialize(reader);
            RightWheel = new VEXWheelConfiguration();
            RightWheel = (VEXWheelConfiguration)RightWheel.Deserialize(reader);
            this.TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            this.LeftWheelPower = reader.ReadDouble();
            this.RightWheelPower = reader.ReadDouble();
            this.IsEnabled = reader.ReadBoolean();
            
            // This instance is filled in place and returned, so the caller gets the same object.
            return this;
        }

        #endregion
    }

    [DataContract]
    [Description("Specifies the VEX Wheel Configuration.")]
    public class VEXWheelConfiguration : IDssSerializable, ICloneable
    {
        [DataMember]
        [Description("Specifies the Motor Port Configuration.")]
        public MotorPort MotorPort;

        [DataMember]
        [Description("Indicates the direction (polarity) of the motor." + "\n" + "(Enabling this option (true) reverses the motor.)")]
        public bool ReversePolarity;

        [DataMember]
        [Description("Specifies the radius of the wheel in meters " + "\n" + "(Example 2.6cm = 0.026)")]
        public double WheelRadius;

        [DataMember]
        [Description("Specifies the gear ratio")]
        public double GearRatio;

        /// <summary>
        /// VEX Wheel Configuration Constructor
        /// </summary>
        public VEXWheelConfiguration() { }

        /// <summary>
        /// VEX Wheel Configuration Constructor
        /// </summary>
        /// <param name="motorPort">The Motor Port Configuration</param>
        /// <param name="reversePolarity">Indicates the direction of the motor</param>
        /// <param name="wheelRadius">The radius of the wheel in meters</param>
        /// <param name="gearRatio">The gear ratio</param>
        public VEXWheelConfiguration(MotorPort motorPort, bool reversePolarity, double wheelRadius, double gearRatio)
        {
            MotorPort = motorPort;
            ReversePolarity = reversePolarity;
            WheelRadius = wheelRadius;
            GearRatio = gearRatio;
        }

        #region Cloning Methods

        /// <summary>
        /// Implementing copying the object.
        /// </summary>
        /// <returns>New instance that is a copy of the object.</returns>
        /// <remarks>
        /// This may not be a deep copy, but depends on the implementing class.
        /// </remarks>
        public object Clone()
        {
            // All four fields are value types, so this copy shares nothing with the source.
            VEXWheelConfiguration clone = new VEXWheelConfiguration(MotorPort, ReversePolarity, WheelRadius, GearRatio);

            return clone;
        }

        #endregion

        #region Serialization Methods

        /// <summary>
        /// Implements serialization the object to a Binary Writer
        /// </summary>
        /// <param name="writer">The Binary Writer for serialization output</param>
        public void Serialize(BinaryWriter writer)
        {
            // The order is gear ratio, port as Int32, polarity, radius; it must match Deserialize.
            writer.Write(this.GearRatio);
            writer.Write((int)this.MotorPort);
            writer.Write(this.ReversePolarity);
            writer.Write(this.WheelRadius);
        }

        /// <summary>
        /// Implements deserialization of the object from storage
        /// </summary>
        /// <param name="reader">The Binary Reader is used to rebuild the serialized version of the object</param>
        /// <returns>
        /// A Copy of the Current Instance of the type '<see cref="VEXWheelConfiguration"/>'
        /// </returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // Object-initializer assignments run in source order, which keeps the reads in the
            // written order.
            return new VEXWheelConfiguration() { GearRatio = reader.ReadDouble(), MotorPort = (MotorPort)reader.ReadInt32() , ReversePolarity = reader.ReadBoolean(), WheelRadius = reader.ReadDouble() };
        }

        /// <summary>
        /// Implements copying the object.
        /// </summary>
        /// <param name="target">Instance to copy to.</param>
        /// <remarks>
        /// This may not be a deep copy, but depends on the implementing class.
        /// </remarks>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXWheelConfiguration castTarget = target as VEXWheelConfiguration;
            // The same type check as the drive state; null or a foreign type throws.
            if (castTarget == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            castTarget.GearRatio = GearRatio;
            castTarget.MotorPort = MotorPort;
            castTarget.ReversePolarity = ReversePolarity;
            castTarget.WheelRadius = WheelRadius;
        }

        #endregion
    }

    #region Operations

    [Description("Gets the current state of the VEX Drive.")]
    public class Get : Get<GetRequestType, PortSet<IxdeTixState, Fault>>
    {
    }

    #endregion

    #region PortSet

    /// <summary>
    /// Lookup, drop, get, HTTP access, generic drive subscriptions and drive commands arrive on
    /// this one port set; handlers dispatch by message type.
    /// </summary>
    [ServicePort]
    public class IxdeTixOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        HttpPost,
        Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe,
        Microsoft.Robotics.Services.Drive.Proxy.Subscribe,
        Microsoft.Robotics.Services.Drive.Proxy.Update,
        EnableDrive,
        SetDrivePower,
        SetDriveSpeed,
        RotateDegrees,
        DriveDistance,
        ResetEncoders,
        AllStop>
    {
    }

    #endregion
}
