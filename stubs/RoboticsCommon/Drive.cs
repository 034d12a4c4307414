// Stand-in for the generic differential drive contract (its proxy namespace): the contract
// identifier, the two-wheel drive state and its requests, the drive operations and the port set
// a drive service serves them on. Written from the project's callers only.
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using MotorProxy = Microsoft.Robotics.Services.Motor.Proxy;

namespace Microsoft.Robotics.Services.Drive.Proxy
{
    /// <summary>The identifier of the generic drive contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/drive.html";
    }

    /// <summary>Where a distance or rotation request is in its run.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    public enum DriveStage
    {
        /// <summary>
        /// The contract's first stage, InitialRequest, is missing here, so a zero or default stage
        /// reads as Started in this stub rather than InitialRequest.
        /// </summary>
        Started,
        Completed,
        Canceled,
    }

    /// <summary>What the drive is doing.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    public enum DriveState
    {
        Stopped,
    }

    /// <summary>Which generic operation a drive request came from.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    public enum DriveRequestOperation
    {
        NotSpecified,
        DriveDistance,
        RotateDegrees,
        AllStop,
    }

    /// <summary>The state of a two-wheel differential drive.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class DriveDifferentialTwoWheelState : IDssSerializable, ICloneable
    {
        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public MotorProxy.WheeledMotorState LeftWheel { get; set; }

        [DataMember]
        public MotorProxy.WheeledMotorState RightWheel { get; set; }

        [DataMember]
        public double DistanceBetweenWheels { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public DriveState DriveState { get; set; }

        [DataMember]
        public DriveStage DriveDistanceStage { get; set; }

        [DataMember]
        public DriveStage RotateDegreesStage { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (DriveDifferentialTwoWheelState)target;
            typed.TimeStamp = TimeStamp;
            typed.LeftWheel = LeftWheel == null ? null : (MotorProxy.WheeledMotorState)LeftWheel.Clone();
            typed.RightWheel = RightWheel == null ? null : (MotorProxy.WheeledMotorState)RightWheel.Clone();
            typed.DistanceBetweenWheels = DistanceBetweenWheels;
            typed.IsEnabled = IsEnabled;
            typed.DriveState = DriveState;
            typed.DriveDistanceStage = DriveDistanceStage;
            typed.RotateDegreesStage = RotateDegreesStage;
        }

        public virtual object Clone()
        {
            var clone = new DriveDifferentialTwoWheelState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            BinaryParts.WriteDateTime(writer, TimeStamp);
            BinaryParts.WriteOptional(writer, LeftWheel);
            BinaryParts.WriteOptional(writer, RightWheel);
            writer.Write(DistanceBetweenWheels);
            writer.Write(IsEnabled);
            writer.Write((int)DriveState);
            writer.Write((int)DriveDistanceStage);
            writer.Write((int)RotateDegreesStage);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            TimeStamp = BinaryParts.ReadDateTime(reader);
            LeftWheel = BinaryParts.ReadOptional<MotorProxy.WheeledMotorState>(reader);
            RightWheel = BinaryParts.ReadOptional<MotorProxy.WheeledMotorState>(reader);
            DistanceBetweenWheels = reader.ReadDouble();
            IsEnabled = reader.ReadBoolean();
            DriveState = (DriveState)reader.ReadInt32();
            DriveDistanceStage = (DriveStage)reader.ReadInt32();
            RotateDegreesStage = (DriveStage)reader.ReadInt32();
            return this;
        }
    }

    /// <summary>Enables (true) or disables (false) the drive.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class EnableDriveRequest
    {
        public EnableDriveRequest() { }
        public EnableDriveRequest(bool enable) { Enable = enable; }

        [DataMember]
        public bool Enable { get; set; }
    }

    /// <summary>The power of each wheel.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class SetDrivePowerRequest
    {
        public SetDrivePowerRequest() { }
        public SetDrivePowerRequest(double leftWheelPower, double rightWheelPower)
        {
            LeftWheelPower = leftWheelPower;
            RightWheelPower = rightWheelPower;
        }

        [DataMember]
        public double LeftWheelPower { get; set; }

        [DataMember]
        public double RightWheelPower { get; set; }
    }

    /// <summary>The speed of each wheel.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class SetDriveSpeedRequest
    {
        public SetDriveSpeedRequest() { }
        public SetDriveSpeedRequest(double leftWheelSpeed, double rightWheelSpeed)
        {
            LeftWheelSpeed = leftWheelSpeed;
            RightWheelSpeed = rightWheelSpeed;
        }

        [DataMember]
        public double LeftWheelSpeed { get; set; }

        [DataMember]
        public double RightWheelSpeed { get; set; }
    }

    /// <summary>Turns the drive on the spot by the given degrees at the given power.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class RotateDegreesRequest
    {
        public RotateDegreesRequest() { }
        public RotateDegreesRequest(double degrees, double power)
        {
            Degrees = degrees;
            Power = power;
        }

        [DataMember]
        public double Degrees { get; set; }

        [DataMember]
        public double Power { get; set; }

        [DataMember]
        public DriveStage RotateDegreesStage { get; set; }
    }

    /// <summary>Drives the given distance at the given power.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class DriveDistanceRequest
    {
        public DriveDistanceRequest() { }
        public DriveDistanceRequest(double distance, double power)
        {
            Distance = distance;
            Power = power;
        }

        [DataMember]
        public double Distance { get; set; }

        [DataMember]
        public double Power { get; set; }

        [DataMember]
        public DriveStage DriveDistanceStage { get; set; }
    }

    /// <summary>Stops both wheels.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class AllStopRequest
    {
    }

    /// <summary>Resets the wheel encoders.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class ResetEncodersRequest
    {
    }

    public partial class Get : Get<GetRequestType, PortSet<DriveDifferentialTwoWheelState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<DriveDifferentialTwoWheelState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Update : Update<DriveDifferentialTwoWheelState, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public Update() { }
        public Update(DriveDifferentialTwoWheelState body) : base(body) { }
        public Update(DriveDifferentialTwoWheelState body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public Subscribe() { }
        public Subscribe(SubscribeRequestType body) : base(body) { }
        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class ReliableSubscribe : ReliableSubscribe<ReliableSubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
    {
        public ReliableSubscribe() { }
        public ReliableSubscribe(ReliableSubscribeRequestType body) : base(body) { }
        public ReliableSubscribe(ReliableSubscribeRequestType body, DsspResponsePort<SubscribeResponseType> responsePort) : base(body, responsePort) { }
    }

    public partial class EnableDrive : Update<EnableDriveRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public EnableDrive() { }
        public EnableDrive(EnableDriveRequest body) : base(body) { }
        public EnableDrive(EnableDriveRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class SetDrivePower : Update<SetDrivePowerRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetDrivePower() { }
        public SetDrivePower(SetDrivePowerRequest body) : base(body) { }
        public SetDrivePower(SetDrivePowerRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }

        /// <summary>The body's left wheel power (a caller sets it on the operation itself).</summary>
        [XmlIgnore]
        public double LeftWheelPower
        {
            get { return Body.LeftWheelPower; }
            set { Body.LeftWheelPower = value; }
        }

        /// <summary>The body's right wheel power.</summary>
        [XmlIgnore]
        public double RightWheelPower
        {
            get { return Body.RightWheelPower; }
            set { Body.RightWheelPower = value; }
        }
    }

    public partial class SetDriveSpeed : Update<SetDriveSpeedRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetDriveSpeed() { }
        public SetDriveSpeed(SetDriveSpeedRequest body) : base(body) { }
        public SetDriveSpeed(SetDriveSpeedRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class RotateDegrees : Update<RotateDegreesRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public RotateDegrees() { }
        public RotateDegrees(RotateDegreesRequest body) : base(body) { }
        public RotateDegrees(RotateDegreesRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class DriveDistance : Update<DriveDistanceRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public DriveDistance() { }
        public DriveDistance(DriveDistanceRequest body) : base(body) { }
        public DriveDistance(DriveDistanceRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class AllStop : Update<AllStopRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public AllStop() { }
        public AllStop(AllStopRequest body) : base(body) { }
        public AllStop(AllStopRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class ResetEncoders : Update<ResetEncodersRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public ResetEncoders() { }
        public ResetEncoders(ResetEncodersRequest body) : base(body) { }
        public ResetEncoders(ResetEncodersRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>The operations of the generic drive contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class DriveOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        HttpPost,
        Update,
        ReliableSubscribe,
        Subscribe,
        EnableDrive,
        SetDrivePower,
        SetDriveSpeed,
        RotateDegrees,
        DriveDistance,
        AllStop,
        ResetEncoders>
    {
    }
}
