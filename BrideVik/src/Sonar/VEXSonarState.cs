/*
 * Holds the state of a VEX sonar sensor as a DSS data contract: one distance reading with its pose
 * and timestamp, plus the interrupt and sensor ports it uses. ToGenericState fills a generic
 * SonarState, adding fixed range, resolution and maximum distance values and a one-element
 * measurement array. FromGenericState takes back only the reading, pose and timestamp. CopyTo and
 * Clone duplicate instances, while Serialize and Deserialize must keep the same field order,
 * because the binary stream holds values only and no field names.
 */
using System;
using System.ComponentModel;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.Services.Sonar.Proxy;
using la=Microsoft.Robotics.PhysicalModel;
using dssBinSerializer = Microsoft.Dss.Services.Serializer.BinarySerializationHelper;
using Pose = Microsoft.Robotics.PhysicalModel.Proxy.Pose;

namespace BrideVik.Sonar
{
    using IxreLix = global::IxreLix.Proxy;
    /// <summary>
    /// VEX Sonar state
    /// </summary>
    [DataContract]
    [Description("Specifies the VEX Sonar state.")]
    public class VEXSonarState : IDssSerializable, ICloneable 
    {
        #region private fields

        /// <summary>
        /// The single reading, mirrored into both DistanceMeasurement and the one-element
        /// DistanceMeasurements array of the generic state.
        /// </summary>
        private double _DistanceMeasurement;
        private string _Name;
        /// <summary>
        /// Created by the constructor because Serialize and Deserialize call straight through this
        /// instance.
        /// </summary>
        private Pose _Pose;
        /// <summary>
        /// Starts at DateTime.MinValue, matching the DefaultValue attribute on TimeStamp, until a
        /// reading sets it.
        /// </summary>
        private DateTime _TimeStamp;
        /// <summary>
        /// Both port fields travel as integers in the binary form, but only the interrupt port
        /// reaches the generic state, as HardwareIdentifier.
        /// </summary>
        private IxreLix.InterruptPort _InterruptPort;
        private IxreLix.SensorPort _portIdentifier;

        #endregion

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public VEXSonarState()
        {
            _Pose = new Pose();
            _TimeStamp = DateTime.MinValue;
        }

        #endregion

        #region properties



        [DataMember(Order = -1)]
        [Description("Identifies the interrupt port of the sonar sensor.")]
        public IxreLix.InterruptPort InterruptPort
        {
            get { return _InterruptPort; }
            set { _InterruptPort = value; }
        }
        [Description("Identifies the sensor port of the sonar sensor.")]
        [DataMember(Order = -1)]
        public IxreLix.SensorPort PortIdentifier
        {
            get { return _portIdentifier; }
            set { _portIdentifier = value; }
        }

        /// <summary>
        /// Descriptive identifier
        /// </summary>
        [DataMember]
        [Description("Specifies the descriptive identifier for the sonar.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        /// <summary>
        /// Distance reading in meters
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Identifies the distance reading in meters.")]
        [System.ComponentModel.Browsable(false)]
        public double DistanceMeasurement
        {
            get { return _DistanceMeasurement; }
            set { _DistanceMeasurement = value; }
        }
        

        /// <summary>
        /// Pose of the sonar sensor
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The position and orientation of the sonar sensor.")]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }


        /// <summary>
        /// Timestamps of sensor reading
        /// </summary>
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        [Description("Identifies the timestamp for the reading of the sonar sensor.")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }


        #endregion

        #region methods

        /// <summary>
        /// Populates state from generic state
        /// </summary>
        public void FromGenericState(SonarState genericState)
        {
            // Name and both port fields are left as they were, since the generic state is not read
            // for them.
            DistanceMeasurement = genericState.DistanceMeasurement;
            Pose = genericState.Pose;
            TimeStamp = genericState.TimeStamp;
        }

        /// <summary>
        /// Copies state to generic state
        /// </summary>
        public SonarState ToGenericState(SonarState genericState)
        {
            // Angular range and resolution get the same fixed constant on every call; neither is
            // stored in this class.
            genericState.AngularRange = 0.3490658503988659;
            genericState.AngularResolution = 0.3490658503988659;
            genericState.DistanceMeasurement = DistanceMeasurement;
            // A new one-element array is allocated on each call, replacing any array the generic
            // state held, with the single reading as its only entry.
            genericState.DistanceMeasurements = new double[1];
            genericState.DistanceMeasurements[0] = this.DistanceMeasurement;
            genericState.HardwareIdentifier = (int)InterruptPort;
            // MaxDistance is a fixed value and is not compared with DistanceMeasurement here.
            genericState.MaxDistance = 2.5;
            genericState.Pose = Pose;
            genericState.TimeStamp = TimeStamp;

            return genericState;
        }
        #region ICopyable Members

        public virtual void CopyTo(IDssSerializable target)
        {
            // The as cast yields null for both a null target and one of another type, so either
            // throws.
            VEXSonarState vexSonarState = target as VEXSonarState;
            if (vexSonarState == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            // All six data fields are copied, so the target ends up matching this state field for
            // field.
            vexSonarState.DistanceMeasurement = DistanceMeasurement;
            vexSonarState.Pose = Pose;
            vexSonarState.Name = Name;
            vexSonarState.TimeStamp = TimeStamp;
            vexSonarState.InterruptPort = this.InterruptPort;
            vexSonarState.PortIdentifier= this.PortIdentifier;
        }
        #endregion

        #region IClonable Members

        public object Clone()
        {
            // The Pose the default constructor creates is replaced at once by this instance's Pose
            // through the initializer.
            return new VEXSonarState
            {
                DistanceMeasurement = this.DistanceMeasurement,
                InterruptPort = this.InterruptPort,
                Name = Name,
                PortIdentifier = this.PortIdentifier,
                Pose = Pose,
                TimeStamp = TimeStamp
            };
        }
        #endregion

        #region ISerializable Members
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Written as double, string, pose, timestamp, then the two ports as integers; this
            // order differs from the encoder's, so the two streams cannot be read as each other.
            writer.Write(DistanceMeasurement);
            // A null name is written as an empty string, so it reads back as "".
            writer.Write(Name ?? string.Empty);
            Pose.Serialize(writer);
            dssBinSerializer.SerializeDateTime(TimeStamp, writer);
            writer.Write((int)InterruptPort);
            writer.Write((int)PortIdentifier);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads in exactly the order Serialize wrote, with the two ports last.
            DistanceMeasurement = reader.ReadDouble();
            Name = reader.ReadString();
            // Pose is read through the existing instance and stored back, which relies on the
            // constructor having created it.
            Pose = (Pose)Pose.Deserialize(reader);
            TimeStamp = dssBinSerializer.DeserializeDateTime(reader);
            // Both casts accept any integer in the stream, including one that names no defined
            // port.
            InterruptPort = (IxreLix.InterruptPort)reader.ReadInt32();
            PortIdentifier = (IxreLix.SensorPort)reader.ReadInt32();

            // Returns this same instance, now filled in, rather than a new object.
            return this;
        }

        #endregion

        #endregion
    }
}
