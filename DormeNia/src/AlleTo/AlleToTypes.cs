/*
 * Defines the state, requests, messages and service port of a DSS drive service with six
 * WheelConfiguration entries and left and right encoders. AlleToState holds the wheel settings,
 * encoder ports, runtime statistics and three scalar settings. It converts to and from the generic
 * differential drive state so that callers of the standard drive contract can read it. Get,
 * DriveDistance and Subscribe each pair a body with a response port, and DriveOperations gathers
 * them with DSS and generic drive messages into one inbound port. State crosses DSS either through
 * the data contract or through the IDssSerializable binary form, which carries only the scalar
 * settings.
 */
using System;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Services.Serializer;
using IxreLix.Proxy;


namespace DormeNia.AlleTo
{
    /// <summary>
    /// Holds the contract identifier string that DSS attributes and proxies refer to when naming
    /// this service contract; as a constant it is compiled into every consumer.
    /// </summary>
    public sealed class Contract
    {
        [DataMember()]
        [Description("Identifies the Unique Contract Identifier for the AlleTo service.")]
        public const string Identifier = "http://schemas.ixrelix.com/2011/11/vex/roverdrive.html";
    }

    /// <summary>
    /// Each property is a plain pass-through to its backing field with no validation, so nulls and
    /// out-of-range values are stored exactly as given.
    /// </summary>
    [DataContract()]
    [Description("The rover drive state.")]
    public class AlleToState : IDssSerializable, ICloneable
    {

        double _distanceBetweenWheels;
        /// <summary>
        /// Exchanged with the generic drive state in both directions and written first in the
        /// binary form, so it must stay first in both Serialize and Deserialize.
        /// </summary>
        [DataMember()]
        [Description("Left front motor.")]
        public double DistanceBetweenWheels
        {
            get { return _distanceBetweenWheels; }
            set { _distanceBetweenWheels = value; }
        }


        bool _isEnabled;
        [DataMember()]
        [Description("Left front motor.")]
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }


        DateTime _timestamp;
        /// <summary>
        /// Copied from the generic state on import; on export it becomes the left encoder's
        /// timestamp, while the generic state's own TimeStamp gets the current time instead.
        /// </summary>
        [DataMember()]
        [Description("Left front motor.")]
        public DateTime TimeStamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }


        RuntimeStatistics _runtimeStatistics;
        /// <summary>
        /// ToGenericState reads LeftEncoderCurrent from this object, so it must be non-null before
        /// that call or a NullReferenceException follows.
        /// </summary>
        [DataMember()]
        [Description("Runtime statistics.")]
        public RuntimeStatistics runtimeStatistics
        {
            get { return _runtimeStatistics; }
            set { _runtimeStatistics = value; }
        }


        WheelConfiguration _leftFront;
        /// <summary>
        /// Its MotorPort supplies the hardware identifier of the generic left wheel motor;
        /// ToGenericState dereferences it, so it must be set before that call.
        /// </summary>
        [DataMember()]
        [Description("Left front motor.")]
        public WheelConfiguration leftFront
        {
            get { return _leftFront; }
            set { _leftFront = value; }
        }


        WheelConfiguration _leftMiddle;
        [DataMember()]
        [Description("Left middle motor.")]
        public WheelConfiguration leftMiddle
        {
            get { return _leftMiddle; }
            set { _leftMiddle = value; }
        }


        WheelConfiguration _leftRear;
        [DataMember()]
        [Description("Left rear motor.")]
        public WheelConfiguration leftRear
        {
            get { return _leftRear; }
            set { _leftRear = value; }
        }


        WheelConfiguration _rightFront;
        [DataMember()]
        [Description("Right front motor.")]
        public WheelConfiguration rightFront
        {
            get { return _rightFront; }
            set { _rightFront = value; }
        }


        WheelConfiguration _rightMiddle;
        [DataMember()]
        [Description("Right middle motor.")]
        public WheelConfiguration rightMiddle
        {
            get { return _rightMiddle; }
            set { _rightMiddle = value; }
        }


        WheelConfiguration _rightRear;
        [DataMember()]
        [Description("Right rear motor.")]
        public WheelConfiguration rightRear
        {
            get { return _rightRear; }
            set { _rightRear = value; }
        }


        InterruptPort _rightEncoder;
        [DataMember()]
        [Description("Right side encoder")]
        public InterruptPort rightEncoder
        {
            get { return _rightEncoder; }
            set { _rightEncoder = value; }
        }


        /// <summary>
        /// Cast to int to form the identifier of the generic left encoder in ToGenericState.
        /// </summary>
        InterruptPort _leftEncoder;
        [DataMember()]
        [Description("Left side encoder")]

        public InterruptPort leftEncoder
        {
            get { return _leftEncoder; }
            set { _leftEncoder = value; }
        }





        /// <summary>
        /// Imports only the three scalar settings; wheels, encoders and runtime statistics keep
        /// their current values. A null genericState throws NullReferenceException on the first
        /// assignment.
        /// </summary>
        public void FromGenericState(Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState genericState)
        {
            DistanceBetweenWheels = genericState.DistanceBetweenWheels;
            IsEnabled = genericState.IsEnabled;
            TimeStamp = genericState.TimeStamp;
        }


        /// <summary>
        /// Fills the passed generic state in place and returns that same object. The drive is
        /// always reported as stopped, with both stages canceled, zero motor power and a gear ratio
        /// of one. Only LeftWheel is built here, from leftEncoder, leftFront and the left encoder
        /// count; RightWheel keeps whatever the passed object held.
        /// </summary>
        public Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState ToGenericState(Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState genericState)
        {
            genericState.DistanceBetweenWheels = DistanceBetweenWheels;
            genericState.DriveDistanceStage = Microsoft.Robotics.Services.Drive.Proxy.DriveStage.Canceled;
            genericState.DriveState = Microsoft.Robotics.Services.Drive.Proxy.DriveState.Stopped;
            genericState.IsEnabled = _isEnabled;
            genericState.LeftWheel = new Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState();
            // A fresh encoder state is created on each call, keyed by the left encoder port cast
            // to int, so nothing from an earlier export carries over.
            genericState.LeftWheel.EncoderState = new Microsoft.Robotics.Services.Encoder.Proxy.EncoderState((int)leftEncoder, 90);
            // The tick count is reduced modulo 2π as a double: for LeftEncoderCurrent = 7 the
            // angle is 7 − 6.2832 ≈ 0.7168, and for 3 it stays 3.0. A negative count gives a
            // negative remainder, because C# % keeps the sign of the dividend.
            genericState.LeftWheel.EncoderState.CurrentAngle = this.runtimeStatistics.LeftEncoderCurrent % (2 * Math.PI);
            // The long count is narrowed to int; in the default unchecked context a value outside
            // the int range keeps only its low 32 bits.
            genericState.LeftWheel.EncoderState.CurrentReading = (int)this.runtimeStatistics.LeftEncoderCurrent;
            // Mirrors the current reading rather than a separate count;
            // RuntimeStatistics.LeftTicksSinceReset is not read here.
            genericState.LeftWheel.EncoderState.TicksSinceReset = genericState.LeftWheel.EncoderState.CurrentReading;
            genericState.LeftWheel.EncoderState.TimeStamp = TimeStamp;
            genericState.LeftWheel.GearRatio = 1;
            // The motor is named after the left front wheel and identified by its port cast to
            // int; the middle and rear left wheels do not appear in the generic state.
            genericState.LeftWheel.MotorState = new Microsoft.Robotics.Services.Motor.Proxy.MotorState("Left Front", (int)leftFront.MotorPort, 1, false, new Microsoft.Robotics.PhysicalModel.Proxy.Pose());
            genericState.LeftWheel.MotorState.CurrentPower = 0;
            genericState.LeftWheel.MotorState.HardwareIdentifier = (int)leftFront.MotorPort;

            genericState.RotateDegreesStage = Microsoft.Robotics.Services.Drive.Proxy.DriveStage.Canceled;
            // Stamped with the local wall-clock time of the export, not with the state's
            // TimeStamp.
            genericState.TimeStamp = DateTime.Now;
            return genericState;
        }


        #region IDssSerializable Members

        /// <summary>
        /// Throws ArgumentException when the target is not a AlleToState. Wheel
        /// configurations are assigned by reference, so the source and the target share the same
        /// WheelConfiguration objects afterwards.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The as-cast yields null both for a null target and for a target of any other type,
            // so both cases reach the exception below.
            AlleToState typedTarget = target as AlleToState;

            if (typedTarget == null)
            {
                // The message formats this instance's runtime type name, so a subclass instance
                // reports the subclass name.
                throw new ArgumentException(string.Format("CopyTo({0}) requires type {0}", this.GetType().FullName));
            }

            typedTarget.DistanceBetweenWheels = this.DistanceBetweenWheels;
            typedTarget.IsEnabled = this.IsEnabled;
            typedTarget.leftEncoder = this.leftEncoder;
            typedTarget.leftFront = this.leftFront;
            typedTarget.leftMiddle = this.leftMiddle;
            typedTarget.leftRear = this.leftRear;
            typedTarget.rightEncoder = this.rightEncoder;
            typedTarget.rightFront = this.rightFront;
            typedTarget.rightMiddle = this.rightMiddle;
            typedTarget.rightRear = this.rightRear;
            typedTarget.TimeStamp = this.TimeStamp;
            // runtimeStatistics is also shared by reference, so later counter updates made through
            // either state are visible in both.
            typedTarget.runtimeStatistics = this.runtimeStatistics;

        }

        /// <summary>
        /// Builds a new state with the same values but, like CopyTo, assigns the wheel
        /// configurations, encoders and runtime statistics directly instead of calling their own
        /// Clone methods.
        /// </summary>
        public object Clone()
        {
            return new AlleToState
            {
                DistanceBetweenWheels = DistanceBetweenWheels,
                IsEnabled = IsEnabled,
                leftEncoder = leftEncoder,
                leftFront = leftFront,
                leftMiddle = leftMiddle,
                leftRear = leftRear,
                rightEncoder = rightEncoder,
                rightFront = rightFront,
                rightMiddle = rightMiddle,
                rightRear = rightRear,
                TimeStamp = TimeStamp,
                runtimeStatistics = runtimeStatistics
            };
        }


        /// <summary>
        /// Writes DistanceBetweenWheels, IsEnabled and TimeStamp in that order; Deserialize must
        /// read the same fields in the same order, or every later read is misaligned. Wheels,
        /// encoders and statistics are not part of this binary form.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(this.DistanceBetweenWheels);
            writer.Write(this.IsEnabled);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }

        /// <summary>
        /// Overwrites the three scalar fields on this instance and returns it, leaving every other
        /// member unchanged; a truncated stream makes BinaryReader throw EndOfStreamException.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            this.DistanceBetweenWheels = reader.ReadDouble();
            this.IsEnabled = reader.ReadBoolean();
            this.TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            return this;

        }

        #endregion
    }

    /// <summary>
    /// Mutable counters for both sides; the power fields are documented as -1.0 to 1.0, but nothing
    /// here enforces that range.
    /// </summary>
    [DataContract()]
    [Description("Provides Runtime statistics for the VEX Rover Drive.")]
    public class RuntimeStatistics : ICloneable
    {

        [DataMember()]
        [Description("Indicates the current power of the Left Motor. \n(range is -1.0 to 1.0)")]
        public double LeftPowerCurrent;


        [DataMember()]
        [Description("Indicates the desired Target Power of the Left motor. \n(range is -1.0 to 1.0)")]
        public double LeftPowerTarget;


        [DataMember()]
        [Description("Indicates the current reading of the Left Motor Encoder in tics.")]
        public long LeftEncoderCurrent;


        /// <summary>
        /// Not marked as a data member, so it is outside the data contract, and Clone does not copy
        /// it, so a clone starts with zero here.
        /// </summary>
        public long LeftTicksSinceReset;


        [DataMember()]
        [Description("Indicates the Desired Target of the Left Motor Encoder in tics.")]
        public long LeftEncoderTarget;


        [DataMember()]
        [Description("Indicates the current power of the Right Motor. \n(range is -1.0 to 1.0)")]
        public double RightPowerCurrent;


        [DataMember()]
        [Description("Indicates the desired Target Power of the Right motor. \n(range is -1.0 to 1.0)")]
        public double RightPowerTarget;

        [DataMember()]
        [Description("Indicates the current reading of the Right Motor Encoder in tics.")]
        public long RightEncoderCurrent;


        /// <summary>
        /// Like LeftTicksSinceReset, it is outside the data contract and left at zero by Clone.
        /// </summary>
        public long RightTicksSinceReset;


        [DataMember()]
        [Description("Indicates the Desired Target of the Right Motor Encoder in tics.")]
        public long RightEncoderTarget;


        [DataMember()]
        [Description("Indicates the time of the Right Encoder reading.")]
        public DateTime TimeStamp;


        #region ICloneable Members

        /// <summary>
        /// Copies the nine data-contract fields; all of them are value types, so the clone shares
        /// nothing with the original.
        /// </summary>
        public object Clone()
        {
            return new RuntimeStatistics()
            {
                LeftPowerCurrent = LeftPowerCurrent,
                RightPowerCurrent = RightPowerCurrent,
                LeftEncoderCurrent = LeftEncoderCurrent,
                RightEncoderCurrent = RightEncoderCurrent,
                TimeStamp = TimeStamp,
                LeftEncoderTarget = LeftEncoderTarget,
                RightEncoderTarget = RightEncoderTarget,
                LeftPowerTarget = LeftPowerTarget,
                RightPowerTarget = RightPowerTarget
            };
        }

        #endregion
    }


    /// <summary>
    /// The DataMemberConstructor orders 1 to 3 match the parameter order of the three-argument
    /// constructor, so keep the two in step when adding a field.
    /// </summary>
    [DataContract()]
    [Description("Specifies the VEX Wheel Configuration.")]
    public class WheelConfiguration : ICloneable
    {
        [DataMemberConstructor(Order = 1)]
        [DataMember()]
        [Description("Specifies the Motor Port Configuration.")]
        public MotorPort MotorPort;

        [DataMember()]
        [Description("Indicates the direction (polarity) of the motor.\n(Enabling this option (true) reverses the motor.)")]
        [DataMemberConstructor(Order = 2)]
        public bool ReversePolarity;



        /// <summary>
        /// No check keeps the diameter positive; zero or a negative value is stored as given.
        /// </summary>
        [DataMember()]
        [Description("Specifies the diameter of the wheel in meters \n(Example 5.2cm = 0.052)")]
        [DataMemberConstructor(Order = 3)]
        public double WheelDiameter;



        public WheelConfiguration()
        {

        }

        public WheelConfiguration(MotorPort motorPort, bool reversePolarity, double wheelDiameter)
        {
            this.MotorPort = motorPort;
            this.ReversePolarity = reversePolarity;
            this.WheelDiameter = wheelDiameter;
        }

        /// <summary>
        /// Builds the copy through the three-argument constructor, so a field added later must also
        /// be passed there to survive cloning.
        /// </summary>
        public object Clone()
        {
            WheelConfiguration clone = new WheelConfiguration(this.MotorPort, this.ReversePolarity, this.WheelDiameter);
            return clone;
        }
    }



    /// <summary>
    /// Body of a DriveDistance message: two side powers, optional per-side stop points in degrees,
    /// and bookkeeping for requests that come from the generic drive contract.
    /// </summary>
    [DataContract()]
    [Description("Specifies a VEX specific drive request which stops after the specified motor rotation degrees.")]
    public class SetDriveRequest
    {
        [DataMember()]
        [DataMemberConstructor(Order = 1)]
        [Description("Specifies the Left Motor Power (-1.0 - 1.0)")]
        public double LeftPower;


        [DataMember()]
        [DataMemberConstructor(Order = 2)]
        [Description("Specifies the Right Motor Power (-1.0 - 1.0)")]
        public double RightPower;


        [DataMember()]
        [Description("Stops the Left Motor after it has rotated the specified degrees (0-continuous).")]
        [DataMemberConstructor(Order = 3)]
        public long LeftStopAtRotationDegrees;


        [DataMember()]
        [Description("Stops the Right Motor after it has rotated the specified degrees (0-continuous).")]
        public long RightStopAtRotationDegrees;


        /// <summary>
        /// Order -1 keeps this field and the three below it out of the generated constructor, so
        /// they are set by assignment after construction.
        /// </summary>
        [DataMember()]
        [Description("Request originated from a generic operation.")]
        [DataMemberConstructor(Order = -1)]
        public bool isGenericOperation;


        [DataMember()]
        [Description("Drive distance stage.")]
        [DataMemberConstructor(Order = -1)]
        public Microsoft.Robotics.Services.Drive.Proxy.DriveStage DriveDistanceStage;


        [DataMember()]
        [Description("Rotate degrees stage.")]
        [DataMemberConstructor(Order = -1)]
        public Microsoft.Robotics.Services.Drive.Proxy.DriveStage RotateDegreesStage;


        [DataMember()]
        [Description("Drive request.")]
        [DataMemberConstructor(Order = -1)]
        public Microsoft.Robotics.Services.Drive.Proxy.DriveRequestOperation DriveRequestOperation;
    }


    [DataContract()]
    [Description("Resets the Motor Encoder Position.")]
    public class ResetMotorPositionRequest
    {
        [DataMember()]
        [Description("Specifies that the motor is to be reset Relative to last position (true).")]
        public bool Relative;
    }


    /// <summary>
    /// Request with the default body whose response port yields either the full AlleToState or a
    /// Fault.
    /// </summary>
    [Description("Gets the current state of the VEX Rover Drive.")]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, PortSet<AlleToState, Fault>>
    {
        public Get()
        {
        }

    }

    /// <summary>
    /// Update message that carries a SetDriveRequest and is answered with a default update response
    /// or a Fault; IncludeInSchema = false keeps the type out of generated XML schemas.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [Description("Runs the VEX Rover Drive at the specified left and right motor power.\nOptionally stop afer specified degrees.")]
    public class DriveDistance : Microsoft.Dss.ServiceModel.Dssp.Update<SetDriveRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        public DriveDistance() { }
        public DriveDistance(SetDriveRequest body) : base(body) { }
        /// <summary>
        /// Lets the sender supply the port on which the reply or the Fault will arrive.
        /// </summary>
        public DriveDistance(SetDriveRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>
    /// Subscription request answered with a subscribe response or a Fault.
    /// </summary>
    [Description("Subscribes to VEX notifications.")]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType, PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, Fault>>
    {
        public Subscribe()
        {
        }

    }

    /// <summary>
    /// Single inbound port of the service, holding one typed port for each message type listed in
    /// the constructor, with generic drive messages (AllStop, ResetEncoders) beside the service's
    /// own Get, DriveDistance and Subscribe.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [ServicePort()]
    public class DriveOperations : PortSet
    {
        /// <summary>
        /// The type list fixes which messages the set can hold; each implicit operator and Post
        /// overload below must name one of these types.
        /// </summary>
        public DriveOperations()
            : base(typeof(Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup),
                   typeof(Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop),
                   typeof(Get),
                   typeof(Microsoft.Dss.Core.DsspHttp.HttpGet),
                   typeof(Microsoft.Dss.Core.DsspHttp.HttpPost),
                   typeof(Microsoft.Robotics.Services.Drive.Proxy.AllStop),
                   typeof(DriveDistance),
                   typeof(Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders),
                   typeof(Subscribe))
        { }

        /// <summary>
        /// Each operator picks the typed port by indexing the set with the message type and returns
        /// null for a null set instead of throwing, so the set can be passed wherever a single
        /// Port&lt;T&gt; is expected. ResetEncoders is in the set but has no operator or Post
        /// overload here.
        /// </summary>
        public static implicit operator Port<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup>(DriveOperations portSet) { if (portSet == null) return null; return (Port<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup>)portSet[typeof(Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup)]; }
        public static implicit operator Port<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop>(DriveOperations portSet) { if (portSet == null) return null; return (Port<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop>)portSet[typeof(Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop)]; }
        public static implicit operator Port<Get>(DriveOperations portSet) { if (portSet == null) return null; return (Port<Get>)portSet[typeof(Get)]; }
        public static implicit operator Port<Microsoft.Dss.Core.DsspHttp.HttpGet>(DriveOperations portSet) { if (portSet == null) return null; return (Port<Microsoft.Dss.Core.DsspHttp.HttpGet>)portSet[typeof(Microsoft.Dss.Core.DsspHttp.HttpGet)]; }
        public static implicit operator Port<Microsoft.Dss.Core.DsspHttp.HttpPost>(DriveOperations portSet) { if (portSet == null) return null; return (Port<Microsoft.Dss.Core.DsspHttp.HttpPost>)portSet[typeof(Microsoft.Dss.Core.DsspHttp.HttpPost)]; }
        public static implicit operator Port<Microsoft.Robotics.Services.Drive.Proxy.AllStop>(DriveOperations portSet) { if (portSet == null) return null; return (Port<Microsoft.Robotics.Services.Drive.Proxy.AllStop>)portSet[typeof(Microsoft.Robotics.Services.Drive.Proxy.AllStop)]; }
        public static implicit operator Port<DriveDistance>(DriveOperations portSet) { if (portSet == null) return null; return (Port<DriveDistance>)portSet[typeof(DriveDistance)]; }
        public static implicit operator Port<Subscribe>(DriveOperations portSet) { if (portSet == null) return null; return (Port<Subscribe>)portSet[typeof(Subscribe)]; }

        /// <summary>
        /// Each overload hands the message to PostUnknownType, which routes it by its runtime type
        /// to the matching port in the set.
        /// </summary>
        public void Post(Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup item) { base.PostUnknownType(item); }
        public void Post(Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop item) { base.PostUnknownType(item); }
        public void Post(Get item) { base.PostUnknownType(item); }
        public void Post(Microsoft.Dss.Core.DsspHttp.HttpGet item) { base.PostUnknownType(item); }
        public void Post(Microsoft.Dss.Core.DsspHttp.HttpPost item) { base.PostUnknownType(item); }
        public void Post(Microsoft.Robotics.Services.Drive.Proxy.AllStop item) { base.PostUnknownType(item); }
        public void Post(DriveDistance item) { base.PostUnknownType(item); }
        public void Post(Subscribe item) { base.PostUnknownType(item); }
    }
}
