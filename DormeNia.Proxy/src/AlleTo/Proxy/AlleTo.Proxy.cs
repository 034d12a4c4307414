/*
 * Defines the data contracts for a rover drive service: a drive state holding six per-wheel
 * configurations, two encoder ports and nested runtime statistics, plus a drive request carrying
 * per-side power and stop angles. Each type wraps private fields in plain properties and
 * implements the same contract. CopyTo fills an existing instance, Clone builds a fresh one
 * through CopyTo, and Serialize/Deserialize write and read a fixed binary layout. AlleToState
 * hands its nested objects to their own CopyTo, Serialize and Deserialize, so any change to a
 * nested type's layout also changes the parent's byte stream. All four types declare the same XML
 * and data-contract namespace.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;

namespace DormeNia.AlleTo.Proxy
{
    
    
    /// <summary>
    /// AlleTo State
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [XmlRoot(ElementName="AlleToState", Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [Description("The rover drive state.")]
    public class AlleToState : ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// First value in the binary stream, written as an 8-byte double. Neither the setter nor
        /// the serializer checks its unit or sign.
        /// </summary>
        private double _DistanceBetweenWheels;
        
        /// <summary>
        /// Written as a single byte directly after the distance.
        /// </summary>
        private bool _IsEnabled;
        
        /// <summary>
        /// Encoded by the DSS binary helper rather than BinaryWriter, so that helper decides how
        /// many bytes it takes in the stream.
        /// </summary>
        private DateTime _TimeStamp;
        
        /// <summary>
        /// May be null; copying skips it and serialization writes a presence flag instead of
        /// failing.
        /// </summary>
        private RuntimeStatistics _runtimeStatistics;
        
        /// <summary>
        /// Each of the six wheel fields may independently be null. CopyTo, Serialize and
        /// Deserialize all handle them in the order left front, middle, rear, then right front,
        /// middle, rear, and that order is part of the binary layout.
        /// </summary>
        private WheelConfiguration _leftFront;
        
        private WheelConfiguration _leftMiddle;
        
        private WheelConfiguration _leftRear;
        
        private WheelConfiguration _rightFront;
        
        private WheelConfiguration _rightMiddle;
        
        private WheelConfiguration _rightRear;
        
        /// <summary>
        /// The two encoder ports convert to and from a 32-bit integer. They have no presence flag
        /// in the stream and are copied by plain assignment.
        /// </summary>
        private IxreLix.Proxy.InterruptPort _rightEncoder;
        
        private IxreLix.Proxy.InterruptPort _leftEncoder;
        
        /// <summary>
        /// Leaves every field at its default: 0.0 distance, false, DateTime.MinValue, null
        /// statistics and wheels, and zero-valued encoder ports.
        /// </summary>
        public AlleToState()
        {
        }
        
        /// <summary>
        /// The setter stores any double, including negative values or NaN, without checking.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Left front motor.")]
        public double DistanceBetweenWheels
        {
            get
            {
                return this._DistanceBetweenWheels;
            }
            set
            {
                this._DistanceBetweenWheels = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("Left front motor.")]
        public bool IsEnabled
        {
            get
            {
                return this._IsEnabled;
            }
            set
            {
                this._IsEnabled = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("Left front motor.")]
        public DateTime TimeStamp
        {
            get
            {
                return this._TimeStamp;
            }
            set
            {
                this._TimeStamp = value;
            }
        }
        
        /// <summary>
        /// Runtime statistics.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Runtime statistics.")]
        public RuntimeStatistics runtimeStatistics
        {
            get
            {
                return this._runtimeStatistics;
            }
            set
            {
                this._runtimeStatistics = value;
            }
        }
        
        /// <summary>
        /// Left front motor.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Left front motor.")]
        public WheelConfiguration leftFront
        {
            get
            {
                return this._leftFront;
            }
            set
            {
                this._leftFront = value;
            }
        }
        
        /// <summary>
        /// Left middle motor.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Left middle motor.")]
        public WheelConfiguration leftMiddle
        {
            get
            {
                return this._leftMiddle;
            }
            set
            {
                this._leftMiddle = value;
            }
        }
        
        /// <summary>
        /// Left rear motor.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Left rear motor.")]
        public WheelConfiguration leftRear
        {
            get
            {
                return this._leftRear;
            }
            set
            {
                this._leftRear = value;
            }
        }
        
        /// <summary>
        /// Right front motor.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Right front motor.")]
        public WheelConfiguration rightFront
        {
            get
            {
                return this._rightFront;
            }
            set
            {
                this._rightFront = value;
            }
        }
        
        /// <summary>
        /// Right middle motor.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Right middle motor.")]
        public WheelConfiguration rightMiddle
        {
            get
            {
                return this._rightMiddle;
            }
            set
            {
                this._rightMiddle = value;
            }
        }
        
        /// <summary>
        /// Right rear motor.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Right rear motor.")]
        public WheelConfiguration rightRear
        {
            get
            {
                return this._rightRear;
            }
            set
            {
                this._rightRear = value;
            }
        }
        
        /// <summary>
        /// Right side encoder
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Right side encoder")]
        public IxreLix.Proxy.InterruptPort rightEncoder
        {
            get
            {
                return this._rightEncoder;
            }
            set
            {
                this._rightEncoder = value;
            }
        }
        
        /// <summary>
        /// Left side encoder
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Left side encoder")]
        public IxreLix.Proxy.InterruptPort leftEncoder
        {
            get
            {
                return this._leftEncoder;
            }
            set
            {
                this._leftEncoder = value;
            }
        }
        
        /// <summary>
        /// Copies this state into an existing instance. Scalars and encoder ports are assigned
        /// directly, and each non-null nested object is copied into a newly allocated instance, so
        /// source and target end up with separate RuntimeStatistics and WheelConfiguration objects.
        /// A target of another type throws InvalidCastException at the cast. A null target passes
        /// the cast and then fails at the first field write.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            AlleToState targetTyped = ((AlleToState)(target));
            // These scalar assignments can run in any order, unlike the writes in Serialize.
            targetTyped._DistanceBetweenWheels = this._DistanceBetweenWheels;
            targetTyped._IsEnabled = this._IsEnabled;
            targetTyped._TimeStamp = this._TimeStamp;
            // If the source field is null the branch is skipped, so the target keeps whatever it
            // already held. Copying into a fresh instance, as Clone does, therefore leaves null
            // there.
            if ((null != this._runtimeStatistics))
            {
                // A new instance is filled through the nested CopyTo instead of sharing the
                // reference. This makes the copy deep, so later edits to the target's statistics
                // do not reach this object.
                RuntimeStatistics runtimeStatisticsTemp = new RuntimeStatistics();
                ((IDssSerializable)(this._runtimeStatistics)).CopyTo(runtimeStatisticsTemp);
                targetTyped._runtimeStatistics = runtimeStatisticsTemp;
            }
            if ((null != this._leftFront))
            {
                // The same deep-copy step used for the statistics, repeated for each of the six
                // wheels.
                WheelConfiguration leftFrontTemp = new WheelConfiguration();
                ((IDssSerializable)(this._leftFront)).CopyTo(leftFrontTemp);
                targetTyped._leftFront = leftFrontTemp;
            }
            if ((null != this._leftMiddle))
            {
                WheelConfiguration leftMiddleTemp = new WheelConfiguration();
                ((IDssSerializable)(this._leftMiddle)).CopyTo(leftMiddleTemp);
                targetTyped._leftMiddle = leftMiddleTemp;
            }
            if ((null != this._leftRear))
            {
                WheelConfiguration leftRearTemp = new WheelConfiguration();
                ((IDssSerializable)(this._leftRear)).CopyTo(leftRearTemp);
                targetTyped._leftRear = leftRearTemp;
            }
            if ((null != this._rightFront))
            {
                WheelConfiguration rightFrontTemp = new WheelConfiguration();
                ((IDssSerializable)(this._rightFront)).CopyTo(rightFrontTemp);
                targetTyped._rightFront = rightFrontTemp;
            }
            if ((null != this._rightMiddle))
            {
                WheelConfiguration rightMiddleTemp = new WheelConfiguration();
                ((IDssSerializable)(this._rightMiddle)).CopyTo(rightMiddleTemp);
                targetTyped._rightMiddle = rightMiddleTemp;
            }
            if ((null != this._rightRear))
            {
                WheelConfiguration rightRearTemp = new WheelConfiguration();
                ((IDssSerializable)(this._rightRear)).CopyTo(rightRearTemp);
                targetTyped._rightRear = rightRearTemp;
            }
            // Encoder ports hold no nested state, so direct assignment is enough.
            targetTyped._rightEncoder = this._rightEncoder;
            targetTyped._leftEncoder = this._leftEncoder;
        }
        
        /// <summary>
        /// Returns a deep copy by running CopyTo into a default-constructed instance. Because that
        /// instance starts with null nested fields, a null in this object stays null in the clone.
        /// </summary>
        public virtual object Clone()
        {
            AlleToState target = new AlleToState();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Writes the fixed layout in this order: 8-byte distance, 1-byte enabled flag, then the
        /// timestamp through the DSS helper. Next come seven optional objects, each as a flag byte
        /// (0 absent, 1 present) followed by the object's own payload when present. Two 4-byte
        /// encoder ports finish the stream. Example: with statistics null and all six wheels set,
        /// everything after the timestamp is 1 + 6 × (1 + 13) + 8 = 93 bytes.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
			// The first 8 bytes are the distance as an IEEE double.
			writer.Write(_DistanceBetweenWheels);
			// BinaryWriter writes a bool as one byte.
			writer.Write(_IsEnabled);
			// Deserialize must read this with the matching helper at the same position, or every
			// later field shifts.
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
            // The flag byte tells Deserialize whether a payload follows. Without it the reader
            // could not tell an absent object from the next field's bytes.
            if ((null == _runtimeStatistics))
            {
                writer.Write((byte)0);
            }
            else
            {
                // A present object is followed immediately by its own payload. Statistics take 64
                // bytes plus the helper's timestamp.
                writer.Write((byte)1);
				((IDssSerializable)_runtimeStatistics).Serialize(writer);
            }
            // Each wheel costs 1 byte when null and 14 bytes when set: the flag plus its fixed
            // 13-byte payload.
            if ((null == _leftFront))
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
				((IDssSerializable)_leftFront).Serialize(writer);
            }
            if ((null == _leftMiddle))
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
				((IDssSerializable)_leftMiddle).Serialize(writer);
            }
            if ((null == _leftRear))
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
				((IDssSerializable)_leftRear).Serialize(writer);
            }
            if ((null == _rightFront))
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
				((IDssSerializable)_rightFront).Serialize(writer);
            }
            if ((null == _rightMiddle))
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
				((IDssSerializable)_rightMiddle).Serialize(writer);
            }
            if ((null == _rightRear))
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
				((IDssSerializable)_rightRear).Serialize(writer);
            }
			// Ports are cast to Int32 and take exactly 4 bytes each, with no flag.
			writer.Write((System.Int32)_rightEncoder);
			writer.Write((System.Int32)_leftEncoder);
        }
        
        /// <summary>
        /// Reads fields in exactly the order Serialize wrote them, overwrites this instance and
        /// returns it. Changing the order in either method without the other misreads every field
        /// after the change. If the stream ends early, the reader throws partway through and leaves
        /// this object partly updated.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
			// The three scalars come back in write order: double, bool, then the DateTime through
			// the matching helper.
			_DistanceBetweenWheels = reader.ReadDouble();
			_IsEnabled = reader.ReadBoolean();
			_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // Any nonzero flag counts as present, though Serialize only writes 1. On 0 the field
            // is left as it was, so deserializing into a reused instance keeps an older nested
            // object instead of setting it to null.
            if ((reader.ReadByte() != 0))
            {
				// The nested type reads its own payload from the same reader, moving the stream
				// past it before the next flag is read.
				this._runtimeStatistics = ((RuntimeStatistics)(new RuntimeStatistics().Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
				// Wheels are read in the same six-step order they were written, each one through a
				// newly created instance.
				this._leftFront = ((WheelConfiguration)(new WheelConfiguration().Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
				this._leftMiddle = ((WheelConfiguration)(new WheelConfiguration().Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
				this._leftRear = ((WheelConfiguration)(new WheelConfiguration().Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
				this._rightFront = ((WheelConfiguration)(new WheelConfiguration().Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
				this._rightMiddle = ((WheelConfiguration)(new WheelConfiguration().Deserialize(reader)));
            }
            if ((reader.ReadByte() != 0))
            {
				this._rightRear = ((WheelConfiguration)(new WheelConfiguration().Deserialize(reader)));
            }
			// The raw 32-bit value is cast back to the port type with no check here.
			this._rightEncoder = ((IxreLix.Proxy.InterruptPort)(reader.ReadInt32()));
			this._leftEncoder = ((IxreLix.Proxy.InterruptPort)(reader.ReadInt32()));
            // Returning this supports the pattern new T().Deserialize(reader) followed by a cast,
            // which the nested reads above use.
            return this;
        }
    }
    
    /// <summary>
    /// RuntimeStatistics
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [XmlRoot(ElementName="RuntimeStatistics", Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [Description("Provides Runtime statistics for the Kestrel Rover Drive.")]
    public class RuntimeStatistics : ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Power values are documented as -1.0 to 1.0, but this class stores any double.
        /// </summary>
        private double _LeftPowerCurrent;
        
        private double _LeftPowerTarget;
        
        /// <summary>
        /// Encoder counts are 64-bit and are written as 8-byte values, unlike the 4-byte ports in
        /// AlleToState.
        /// </summary>
        private long _LeftEncoderCurrent;
        
        private long _LeftEncoderTarget;
        
        private double _RightPowerCurrent;
        
        private double _RightPowerTarget;
        
        private long _RightEncoderCurrent;
        
        private long _RightEncoderTarget;
        
        private DateTime _TimeStamp;
        
        /// <summary>
        /// All readings start at zero and the timestamp at DateTime.MinValue.
        /// </summary>
        public RuntimeStatistics()
        {
        }
        
        /// <summary>
        /// Indicates the current power of the Left Motor. 
        ///            (range is -1.0 to 1.0)
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the current power of the Left Motor. \n(range is -1.0 to 1.0)")]
        public double LeftPowerCurrent
        {
            get
            {
                return this._LeftPowerCurrent;
            }
            set
            {
                this._LeftPowerCurrent = value;
            }
        }
        
        /// <summary>
        /// Indicates the desired Target Power of the Left motor. 
        ///            (range is -1.0 to 1.0)
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the desired Target Power of the Left motor. \n(range is -1.0 to 1.0)")]
        public double LeftPowerTarget
        {
            get
            {
                return this._LeftPowerTarget;
            }
            set
            {
                this._LeftPowerTarget = value;
            }
        }
        
        /// <summary>
        /// Indicates the current reading of the Left Motor Encoder in tics.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the current reading of the Left Motor Encoder in tics.")]
        public long LeftEncoderCurrent
        {
            get
            {
                return this._LeftEncoderCurrent;
            }
            set
            {
                this._LeftEncoderCurrent = value;
            }
        }
        
        /// <summary>
        /// Indicates the Desired Target of the Left Motor Encoder in tics.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the Desired Target of the Left Motor Encoder in tics.")]
        public long LeftEncoderTarget
        {
            get
            {
                return this._LeftEncoderTarget;
            }
            set
            {
                this._LeftEncoderTarget = value;
            }
        }
        
        /// <summary>
        /// Indicates the current power of the Right Motor. 
        ///            (range is -1.0 to 1.0)
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the current power of the Right Motor. \n(range is -1.0 to 1.0)")]
        public double RightPowerCurrent
        {
            get
            {
                return this._RightPowerCurrent;
            }
            set
            {
                this._RightPowerCurrent = value;
            }
        }
        
        /// <summary>
        /// Indicates the desired Target Power of the Right motor. 
        ///            (range is -1.0 to 1.0)
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the desired Target Power of the Right motor. \n(range is -1.0 to 1.0)")]
        public double RightPowerTarget
        {
            get
            {
                return this._RightPowerTarget;
            }
            set
            {
                this._RightPowerTarget = value;
            }
        }
        
        /// <summary>
        /// Indicates the current reading of the Right Motor Encoder in tics.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the current reading of the Right Motor Encoder in tics.")]
        public long RightEncoderCurrent
        {
            get
            {
                return this._RightEncoderCurrent;
            }
            set
            {
                this._RightEncoderCurrent = value;
            }
        }
        
        /// <summary>
        /// Indicates the Desired Target of the Right Motor Encoder in tics.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the Desired Target of the Right Motor Encoder in tics.")]
        public long RightEncoderTarget
        {
            get
            {
                return this._RightEncoderTarget;
            }
            set
            {
                this._RightEncoderTarget = value;
            }
        }
        
        /// <summary>
        /// Indicates the time of the Right Encoder reading.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Indicates the time of the Right Encoder reading.")]
        public DateTime TimeStamp
        {
            get
            {
                return this._TimeStamp;
            }
            set
            {
                this._TimeStamp = value;
            }
        }
        
        /// <summary>
        /// Every field is a value type, so plain assignment gives a full copy with nothing shared.
        /// A target of another type throws InvalidCastException at the cast.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            RuntimeStatistics targetTyped = ((RuntimeStatistics)(target));
            targetTyped._LeftPowerCurrent = this._LeftPowerCurrent;
            targetTyped._LeftPowerTarget = this._LeftPowerTarget;
            targetTyped._LeftEncoderCurrent = this._LeftEncoderCurrent;
            targetTyped._LeftEncoderTarget = this._LeftEncoderTarget;
            targetTyped._RightPowerCurrent = this._RightPowerCurrent;
            targetTyped._RightPowerTarget = this._RightPowerTarget;
            targetTyped._RightEncoderCurrent = this._RightEncoderCurrent;
            targetTyped._RightEncoderTarget = this._RightEncoderTarget;
            targetTyped._TimeStamp = this._TimeStamp;
        }
        
        /// <summary>
        /// Fills a new instance through CopyTo; the result shares no state with this one.
        /// </summary>
        public virtual object Clone()
        {
            RuntimeStatistics target = new RuntimeStatistics();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Writes the left block (current and target power, then current and target encoder count)
        /// and then the same for the right. That is four doubles and four longs, 64 bytes, followed
        /// by the timestamp through the DSS helper. AlleToState embeds these bytes unchanged after
        /// its presence flag.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
			writer.Write(_LeftPowerCurrent);
			writer.Write(_LeftPowerTarget);
			writer.Write(_LeftEncoderCurrent);
			writer.Write(_LeftEncoderTarget);
			writer.Write(_RightPowerCurrent);
			writer.Write(_RightPowerTarget);
			writer.Write(_RightEncoderCurrent);
			writer.Write(_RightEncoderTarget);
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
        }
        
        /// <summary>
        /// Mirrors Serialize field by field. Reading a long where a double was written, or the
        /// reverse, returns a wrong value with no error, so the double/long pattern must match
        /// exactly.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
			_LeftPowerCurrent = reader.ReadDouble();
			_LeftPowerTarget = reader.ReadDouble();
			_LeftEncoderCurrent = reader.ReadInt64();
			_LeftEncoderTarget = reader.ReadInt64();
			_RightPowerCurrent = reader.ReadDouble();
			_RightPowerTarget = reader.ReadDouble();
			_RightEncoderCurrent = reader.ReadInt64();
			_RightEncoderTarget = reader.ReadInt64();
			_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }
    
    /// <summary>
    /// WheelConfiguration
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [XmlRoot(ElementName="WheelConfiguration", Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [Description("Specifies the Kestrel Wheel Configuration.")]
    public class WheelConfiguration : ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Stored in the stream as a 32-bit integer.
        /// </summary>
        private IxreLix.Proxy.MotorPort _MotorPort;
        
        private bool _ReversePolarity;
        
        /// <summary>
        /// No check rejects zero or negative diameters; the value is stored as given.
        /// </summary>
        private double _WheelDiameter;
        
        /// <summary>
        /// Used by CopyTo callers, Clone and AlleToState's Deserialize to create an empty instance
        /// before filling it.
        /// </summary>
        public WheelConfiguration()
        {
        }
        
        /// <summary>
        /// The parameter order matches the DataMemberConstructor orders 1 to 3 on MotorPort,
        /// ReversePolarity and WheelDiameter.
        /// </summary>
        public WheelConfiguration(IxreLix.Proxy.MotorPort motorPort, bool reversePolarity, double wheelDiameter)
        {
            this._MotorPort = motorPort;
            this._ReversePolarity = reversePolarity;
            this._WheelDiameter = wheelDiameter;
        }
        
        /// <summary>
        /// Specifies the Motor Port Configuration.
        /// </summary>
        [DataMember(Order=-1)]
        [DataMemberConstructor(Order=1)]
        [Description("Specifies the Motor Port Configuration.")]
        public IxreLix.Proxy.MotorPort MotorPort
        {
            get
            {
                return this._MotorPort;
            }
            set
            {
                this._MotorPort = value;
            }
        }
        
        /// <summary>
        /// Indicates the direction (polarity) of the motor.
        ///(Enabling this option (true) reverses the motor.)
        /// </summary>
        [DataMember(Order=-1)]
        [DataMemberConstructor(Order=2)]
        [Description("Indicates the direction (polarity) of the motor.\n(Enabling this option (true) rev" +
            "erses the motor.)")]
        public bool ReversePolarity
        {
            get
            {
                return this._ReversePolarity;
            }
            set
            {
                this._ReversePolarity = value;
            }
        }
        
        /// <summary>
        /// Specifies the diameter of the wheel in meters 
        ///(Example 5.2cm = 0.052)
        /// </summary>
        [DataMember(Order=-1)]
        [DataMemberConstructor(Order=3)]
        [Description("Specifies the diameter of the wheel in meters \n(Example 5.2cm = 0.052)")]
        public double WheelDiameter
        {
            get
            {
                return this._WheelDiameter;
            }
            set
            {
                this._WheelDiameter = value;
            }
        }
        
        /// <summary>
        /// All three fields are value types, so assignment copies them fully. A target of another
        /// type throws InvalidCastException.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            WheelConfiguration targetTyped = ((WheelConfiguration)(target));
            targetTyped._MotorPort = this._MotorPort;
            targetTyped._ReversePolarity = this._ReversePolarity;
            targetTyped._WheelDiameter = this._WheelDiameter;
        }
        
        public virtual object Clone()
        {
            WheelConfiguration target = new WheelConfiguration();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Always 13 bytes whatever the values: 4-byte port, 1-byte polarity flag, 8-byte diameter.
        /// AlleToState relies on this fixed size when it embeds wheels after their flags.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
			writer.Write((System.Int32)_MotorPort);
			writer.Write(_ReversePolarity);
			writer.Write(_WheelDiameter);
        }
        
        /// <summary>
        /// Reads the same 13 bytes in write order. The port value is cast back with no check here.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
			_MotorPort = ((IxreLix.Proxy.MotorPort)(reader.ReadInt32()));
			_ReversePolarity = reader.ReadBoolean();
			_WheelDiameter = reader.ReadDouble();
            return this;
        }
    }
    
    /// <summary>
    /// SetDriveRequest
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [XmlRoot(ElementName="SetDriveRequest", Namespace="http://schemas.ixrelix.example/2011/11/kestrel/roverdrive.html")]
    [Description("Specifies a Kestrel specific drive request which stops after the specified motor rotation" +
        " degrees.")]
    public class SetDriveRequest : ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Powers are documented as -1.0 to 1.0, but this class stores any double.
        /// </summary>
        private double _LeftPower;
        
        private double _RightPower;
        
        /// <summary>
        /// Stop angles are in degrees, and 0 is documented to mean run continuously. Both are
        /// 64-bit and take 8 bytes each in the stream.
        /// </summary>
        private long _LeftStopAtRotationDegrees;
        
        private long _RightStopAtRotationDegrees;
        
        private bool _isGenericOperation;
        
        /// <summary>
        /// The two stage values and the operation value are written to the stream as 32-bit
        /// integers.
        /// </summary>
        private Microsoft.Robotics.Services.Drive.Proxy.DriveStage _DriveDistanceStage;
        
        private Microsoft.Robotics.Services.Drive.Proxy.DriveStage _RotateDegreesStage;
        
        private Microsoft.Robotics.Services.Drive.Proxy.DriveRequestOperation _DriveRequestOperation;
        
        public SetDriveRequest()
        {
        }
        
        /// <summary>
        /// Sets only the two powers and the left stop angle. RightStopAtRotationDegrees has no
        /// constructor parameter, matching its lack of a DataMemberConstructor attribute, so it
        /// stays 0. The flag and stage fields also keep their defaults.
        /// </summary>
        public SetDriveRequest(double leftPower, double rightPower, long leftStopAtRotationDegrees)
        {
            this._LeftPower = leftPower;
            this._RightPower = rightPower;
            this._LeftStopAtRotationDegrees = leftStopAtRotationDegrees;
        }
        
        /// <summary>
        /// Specifies the Left Motor Power (-1.0 - 1.0)
        /// </summary>
        [DataMember(Order=-1)]
        [DataMemberConstructor(Order=1)]
        [Description("Specifies the Left Motor Power (-1.0 - 1.0)")]
        public double LeftPower
        {
            get
            {
                return this._LeftPower;
            }
            set
            {
                this._LeftPower = value;
            }
        }
        
        /// <summary>
        /// Specifies the Right Motor Power (-1.0 - 1.0)
        /// </summary>
        [DataMember(Order=-1)]
        [DataMemberConstructor(Order=2)]
        [Description("Specifies the Right Motor Power (-1.0 - 1.0)")]
        public double RightPower
        {
            get
            {
                return this._RightPower;
            }
            set
            {
                this._RightPower = value;
            }
        }
        
        /// <summary>
        /// Stops the Left Motor after it has rotated the specified degrees (0-continuous).
        /// </summary>
        [DataMember(Order=-1)]
        [DataMemberConstructor(Order=3)]
        [Description("Stops the Left Motor after it has rotated the specified degrees (0-continuous).")]
        public long LeftStopAtRotationDegrees
        {
            get
            {
                return this._LeftStopAtRotationDegrees;
            }
            set
            {
                this._LeftStopAtRotationDegrees = value;
            }
        }
        
        /// <summary>
        /// Stops the Right Motor after it has rotated the specified degrees (0-continuous).
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Stops the Right Motor after it has rotated the specified degrees (0-continuous).")]
        public long RightStopAtRotationDegrees
        {
            get
            {
                return this._RightStopAtRotationDegrees;
            }
            set
            {
                this._RightStopAtRotationDegrees = value;
            }
        }
        
        /// <summary>
        /// Request originated from a generic operation.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Request originated from a generic operation.")]
        public bool isGenericOperation
        {
            get
            {
                return this._isGenericOperation;
            }
            set
            {
                this._isGenericOperation = value;
            }
        }
        
        /// <summary>
        /// Drive distance stage.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Drive distance stage.")]
        public Microsoft.Robotics.Services.Drive.Proxy.DriveStage DriveDistanceStage
        {
            get
            {
                return this._DriveDistanceStage;
            }
            set
            {
                this._DriveDistanceStage = value;
            }
        }
        
        /// <summary>
        /// Rotate degrees stage.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Rotate degrees stage.")]
        public Microsoft.Robotics.Services.Drive.Proxy.DriveStage RotateDegreesStage
        {
            get
            {
                return this._RotateDegreesStage;
            }
            set
            {
                this._RotateDegreesStage = value;
            }
        }
        
        /// <summary>
        /// Drive request.
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Drive request.")]
        public Microsoft.Robotics.Services.Drive.Proxy.DriveRequestOperation DriveRequestOperation
        {
            get
            {
                return this._DriveRequestOperation;
            }
            set
            {
                this._DriveRequestOperation = value;
            }
        }
        
        /// <summary>
        /// All fields are value types, so assignment gives a full copy. A target of another type
        /// throws InvalidCastException at the cast.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetDriveRequest targetTyped = ((SetDriveRequest)(target));
            targetTyped._LeftPower = this._LeftPower;
            targetTyped._RightPower = this._RightPower;
            targetTyped._LeftStopAtRotationDegrees = this._LeftStopAtRotationDegrees;
            targetTyped._RightStopAtRotationDegrees = this._RightStopAtRotationDegrees;
            targetTyped._isGenericOperation = this._isGenericOperation;
            targetTyped._DriveDistanceStage = this._DriveDistanceStage;
            targetTyped._RotateDegreesStage = this._RotateDegreesStage;
            targetTyped._DriveRequestOperation = this._DriveRequestOperation;
        }
        
        /// <summary>
        /// Builds a new request through CopyTo, so the result shares nothing with this one.
        /// </summary>
        public virtual object Clone()
        {
            SetDriveRequest target = new SetDriveRequest();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Fixed 45-byte layout: two 8-byte powers, two 8-byte stop angles, a 1-byte flag and three
        /// 4-byte enum values, giving 8 × 4 + 1 + 4 × 3 = 45.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
			writer.Write(_LeftPower);
			writer.Write(_RightPower);
			writer.Write(_LeftStopAtRotationDegrees);
			writer.Write(_RightStopAtRotationDegrees);
			writer.Write(_isGenericOperation);
			writer.Write((System.Int32)_DriveDistanceStage);
			writer.Write((System.Int32)_RotateDegreesStage);
			writer.Write((System.Int32)_DriveRequestOperation);
        }
        
        /// <summary>
        /// Reads the same 45 bytes in write order. The three enum values are cast back from Int32
        /// without checking that they name defined members.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
			_LeftPower = reader.ReadDouble();
			_RightPower = reader.ReadDouble();
			_LeftStopAtRotationDegrees = reader.ReadInt64();
			_RightStopAtRotationDegrees = reader.ReadInt64();
			_isGenericOperation = reader.ReadBoolean();
			_DriveDistanceStage = ((Microsoft.Robotics.Services.Drive.Proxy.DriveStage)(reader.ReadInt32()));
			_RotateDegreesStage = ((Microsoft.Robotics.Services.Drive.Proxy.DriveStage)(reader.ReadInt32()));
			_DriveRequestOperation = ((Microsoft.Robotics.Services.Drive.Proxy.DriveRequestOperation)(reader.ReadInt32()));
            return this;
        }
    }
}
