/*
 * Holds the state of a VEX encoder service as a DSS data contract and moves it between three
 * forms: the generic EncoderState, other instances of this class, and a binary stream.
 * ToGenericState and FromGenericState map readings to and from the generic state. CopyTo and Clone
 * duplicate instances. Serialize and Deserialize write and read the fields in one fixed order that
 * both must keep. The port set lists the messages the encoder service's main port carries, and Get
 * returns either this state or a Fault.
 */
using System;
using System.ComponentModel;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.Services.Encoder.Proxy;
using la=Microsoft.Robotics.PhysicalModel;
using dssBinSerializer = Microsoft.Dss.Services.Serializer.BinarySerializationHelper;
using Pose = Microsoft.Robotics.PhysicalModel.Proxy.Pose;

namespace BrideVik.Encoder
{
    using IxreLix = global::IxreLix.Proxy;
    /// <summary>
    /// VEX Encoder State
    /// </summary>
    [DataContract]
    [Description("The state of the encoder.")]
    public class VEXEncoderState : IDssSerializable, ICloneable
    {
        #region private fields

        /// <summary>
        /// Serialize writes a null name as an empty string, so after a binary round trip a null
        /// Name comes back as "".
        /// </summary>
        string _Name;
        private double _CurrentAngle;
        private int _CurrentReading;
        /// <summary>
        /// Travels as its integer value, both into HardwareIdentifier of the generic state and in
        /// the binary stream.
        /// </summary>
        private IxreLix.InterruptPort _InterruptPort;
        private int _TicksPerRevolution;
        private int _TicksSinceReset;
        /// <summary>
        /// Not a data member and not touched by CopyTo, Clone, Serialize or Deserialize, so a clone
        /// starts at 0 and a CopyTo or Deserialize target keeps whatever value it had.
        /// </summary>
        public int TicksLastRead;
        /// <summary>
        /// The constructor sets this to DateTime.MinValue, the same value named by the DefaultValue
        /// attribute on TimeStamp, so an encoder with no reading yet carries the default timestamp.
        /// </summary>
        private DateTime _TimeStamp;
        private Pose _Pose;

        #endregion
        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public VEXEncoderState()
        {
            _TicksPerRevolution = 90;
            TicksLastRead = 0;
            _TimeStamp = DateTime.MinValue;
            // Pose must exist before Deserialize, which reads through it.
            _Pose = new Pose();
        }

        #endregion

        #region properties

        [Description("Identifies the interrupt port.")]
        [DataMember]
        [DataMemberConstructor(Order = 1)]
        public IxreLix.InterruptPort InterruptPort
        {
            get { return _InterruptPort; }
            set { _InterruptPort = value; }
        }


        [Description("Specifies a user friendly name for the VEX Encoder.")]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [Description("Indicates the current angle reading (in radians).")]
        [System.ComponentModel.Browsable(false)]
        [DataMember(Order = -1)]
        public double CurrentAngle
        {
            get { return _CurrentAngle; }
            set { _CurrentAngle = value; }
        }

        [DataMember(Order = -1)]
        [Description("Indicates the current encoder reading (in ticks).")]
        [System.ComponentModel.Browsable(false)]
        public int CurrentReading
        {
            get { return _CurrentReading; }
            set { _CurrentReading = value; }
        }

        [DataMember(Order = -1)]
        [Description("Specifies the number of increments since last reset.")]
        [System.ComponentModel.Browsable(false)]
        public int TicksSinceReset
        {
            get { return _TicksSinceReset; }
            set { _TicksSinceReset = value; }
        }

        [Browsable(false)]
        [Description("Identifies the timestamp of the encoder reading.")]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        [DataMember]
        [Description("The position and orientation of the encoder.")]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }


        #endregion

        #region methods

        /// <summary>
        /// Copies final state to the generic state
        /// </summary>
        public EncoderState ToGenericState(EncoderState genericState)
        {
            // Only readings and the port are mapped; Name and Pose have no slot in the generic
            // state and are dropped.
            genericState.CurrentAngle = CurrentAngle;
            genericState.CurrentReading = CurrentReading;
            genericState.HardwareIdentifier = (int)InterruptPort;
            // Set to the fixed value 90 on every call, the same number the constructor stores in
            // _TicksPerRevolution.
            genericState.TicksPerRevolution = 90;
            genericState.TicksSinceReset = TicksSinceReset;
            genericState.TimeStamp = TimeStamp;

            return genericState;
        }

        /// <summary>
        /// Fills in state from generic state
        /// </summary>
        public void FromGenericState(EncoderState genericState)
        {
            // Only angle, reading and timestamp are taken back; port, name, pose and ticks since
            // reset keep their current values.
            this.CurrentAngle = genericState.CurrentAngle;
            this.CurrentReading = genericState.CurrentReading;
            this.TimeStamp = genericState.TimeStamp;
        }


        #region ICopyable Members

        public virtual void CopyTo(IDssSerializable target)
        {
            // The as cast yields null both for a null target and for a target of any other type,
            // so both cases throw.
            VEXEncoderState vexEncoderState = target as VEXEncoderState;
            if (vexEncoderState == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            vexEncoderState.CurrentAngle = this.CurrentAngle;
            vexEncoderState.CurrentReading = this.CurrentReading;
            vexEncoderState.InterruptPort = this.InterruptPort;
            vexEncoderState.Name = Name;
            vexEncoderState.Pose = Pose;
            vexEncoderState.TicksSinceReset = this.TicksSinceReset;
            vexEncoderState.TimeStamp = this.TimeStamp;
        }
        #endregion

        #region IClonable Members
        public object Clone()
        {
            // Builds a new instance through the default constructor, so any field not set here
            // keeps its constructor value.
            return new VEXEncoderState
            {
                CurrentAngle = this.CurrentAngle,
                CurrentReading = this.CurrentReading,
                InterruptPort = this.InterruptPort,
                Name = this.Name,
                Pose = this.Pose,
                TicksSinceReset = this.TicksSinceReset,
                TimeStamp = TimeStamp
            };
        }
        #endregion

        #region ISerializable Members
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // This write order is the read order in Deserialize; changing one without the other
            // shifts every later field and misreads the stream.
            writer.Write(CurrentAngle);
            writer.Write(CurrentReading);
            // The enum is written as its underlying integer and cast back from it on read.
            writer.Write((int)InterruptPort);
            writer.Write(Name ?? string.Empty);
            Pose.Serialize(writer);
            writer.Write(TicksSinceReset);
            // The DSS binary helper writes the DateTime, and Deserialize reads it with the
            // matching helper.
            dssBinSerializer.SerializeDateTime(TimeStamp, writer);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Fields are read in the order Serialize wrote them: double, int, port as int, string,
            // pose, int, then timestamp.
            CurrentAngle = reader.ReadDouble();
            CurrentReading= reader.ReadInt32();
            // The cast accepts any integer in the stream, including one that names no defined
            // port.
            InterruptPort = (IxreLix.InterruptPort)reader.ReadInt32(); 
            Name = reader.ReadString();
            // Pose is read through the existing instance and stored back, which relies on it
            // being non-null.
            Pose = (Pose)Pose.Deserialize(reader);
            TicksSinceReset= reader.ReadInt32();
            TimeStamp = dssBinSerializer.DeserializeDateTime(reader);
            // Returns this same instance, now filled in, rather than a new object.
            return this;
        }

        #endregion
        #endregion
    }

    #region messages

    /// <summary>
    /// Lists every message type the encoder service's main port carries, from DSS defaults such as
    /// lookup, drop and subscribe through to HTTP get and post.
    /// </summary>
    [ServicePort]
    public class VEXEncoderOperations : PortSet<DsspDefaultLookup,
            DsspDefaultDrop,
            ReliableSubscribe,
            Subscribe,
            Get,
            Reset,
            UpdateTickCount,
            Replace,
            Microsoft.Dss.Core.DsspHttp.HttpGet,
            Microsoft.Dss.Core.DsspHttp.HttpPost>{}

    /// <summary>
    /// The response port accepts either the full VEXEncoderState or a Fault, so a caller has to
    /// handle both outcomes.
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContract()]
    public class Get : Get<GetRequestType, PortSet<VEXEncoderState, Fault>> { }
    #endregion


}
