/*
 * Holds and exchanges the state of a line tracker made of three analog sensors (right, center,
 * left) for a DSS service. VEXLineTrackerState keeps each sensor's raw reading and port, plus a
 * name, a timestamp and a pose. It converts to and from a generic AnalogSensorArrayState whose
 * sensors sit in right, center, left order, and it supplies copy, clone and binary serialization.
 * The Get message answers with this state or a Fault through the operations port set. Serialize
 * and Deserialize must handle the fields in the same order.
 */
using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Services.Serializer;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using W3C.Soap;
using AnalogSensorState = Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState;
using proxy = IxreLix.Proxy;

namespace BrideVik.LineTracker
{
    /// <summary>
    /// VEXLineTracker Operations Port
    /// </summary>
    [ServicePort()]
    public class VEXLineTrackerOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Subscribe, ReliableSubscribe, HttpGet, HttpPost>
    {
    }

    /// <summary>
    /// Gets the VEXLineTracker State
    /// </summary>
    [Description("Gets the current state of the VEX Line Tracker Sensor.")]
    public class Get : Get<GetRequestType, PortSet<VEXLineTrackerState, Fault>>
    {
    }

    /// <summary>
    /// VEXLineTracker State
    /// </summary>
    [DataContract()]
    public class VEXLineTrackerState : IDssSerializable, ICloneable
    {
        IxreLix.Proxy.SensorPort _sensorPortRight;
        IxreLix.Proxy.SensorPort _sensorPortCenter;
        IxreLix.Proxy.SensorPort _sensorPortLeft;
        string _name;
        /// <summary>
        /// Raw readings as integers; BuildSensor treats them as lying in a range of 1024 when it
        /// normalizes them.
        /// </summary>
        int _Right;
        int _Center;
        int _Left;
        DateTime _TimeStamp;
        Pose _Pose;

        public VEXLineTrackerState()
        {
            // MinValue equals the DefaultValue declared on TimeStamp, so with XmlOmitDefaultValue
            // the timestamp is left out of XML until a reading sets it.
            _TimeStamp = DateTime.MinValue;
            // Starts non-null because Serialize, Deserialize and ToGenericState all use Pose
            // without a null check.
            _Pose = new Pose();
        }

        [DataMember()]
        [Description("The sensor port in which the Right sensor is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortRight
        {
            get { return _sensorPortRight; }
            set { _sensorPortRight = value; }
        }

        [DataMember()]
        [Description("The sensor port in which the Center sensor is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortCenter
        {
            get { return _sensorPortCenter; }
            set { _sensorPortCenter = value; }
        }

        [DataMember()]
        [Description("The sensor port in which the Left sensor is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortLeft
        {
            get { return _sensorPortLeft; }
            set { _sensorPortLeft = value; }
        }

        /// <summary>
        /// The descriptive name for this sensor.
        /// </summary>
        [DataMember()]
        [Description("The descriptive name for this sensor.")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Raw Right value
        /// </summary>
        [DataMember(Order = -1)]
        [Browsable(false)]
        [Description("Current Right value")]
        public int Right
        {
            get { return _Right; }
            set { _Right = value; }
        }

        /// <summary>
        /// Raw Center value
        /// </summary>
        [DataMember(Order = -1)]
        [Browsable(false)]
        [Description("Current Center value")]
        public int Center
        {
            get { return _Center; }
            set { _Center = value; }
        }

        /// <summary>
        /// Raw Left value
        /// </summary>
        [DataMember(Order = -1)]
        [Browsable(false)]
        [Description("Current Left value")]
        public int Left
        {
            get { return _Left; }
            set { _Left = value; }
        }

        /// <summary>
        /// The TimeStamp of the readings
        /// </summary>
        [DataMember(XmlOmitDefaultValue = true, Order = -1)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [Browsable(false)]
        [Description("Identifies the timestamp of the accelerometer reading.")]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        /// <summary>
        /// The position and orientation
        /// </summary>
        [DataMember()]
        [Description("The position and orientation of the accelerometer.")]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }

        /// <summary>
        /// Normalized value is raw divided by 1024 in floating point, so a raw 512 gives 0.5 and a
        /// raw 1023 gives about 0.999. Every sensor built here gets the state's single TimeStamp,
        /// and its HardwareIdentifier is the port enum's integer value.
        /// </summary>
        private AnalogSensorState BuildSensor(int port, double value, Pose pose)
        {
            AnalogSensorState sensor = new AnalogSensorState();
            sensor.HardwareIdentifier = port;
            sensor.RawMeasurement = value;
            sensor.RawMeasurementRange = 1024;
            sensor.NormalizedMeasurement = (sensor.RawMeasurement / sensor.RawMeasurementRange);
            sensor.Pose = pose;
            sensor.TimeStamp = this.TimeStamp;
            return sensor;
        }

        /// <summary>
        /// Fills and returns the caller's object rather than a new one. Clearing first keeps
        /// repeated calls from piling up entries. Right, center and left land at indexes 0, 1 and
        /// 2, the order FromGenericState reads back, and all three receive the same Pose.
        /// </summary>
        public AnalogSensorArrayState ToGenericState(AnalogSensorArrayState genericState)
        {
            genericState.Sensors.Clear();
            genericState.Sensors.Add(BuildSensor((int)SensorPortRight, Right, Pose));
            genericState.Sensors.Add(BuildSensor((int)SensorPortCenter, Center, Pose));
            genericState.Sensors.Add(BuildSensor((int)SensorPortLeft, Left, Pose));
            return genericState;
        }

        /// <summary>
        /// Expects at least three sensors in right, center, left order; with fewer, the indexing
        /// fails. Only the first sensor's timestamp is kept. Ports, Name and Pose are left
        /// unchanged.
        /// </summary>
        public void FromGenericState(AnalogSensorArrayState genericState)
        {
            this.TimeStamp = genericState.Sensors[0].TimeStamp;
            // The cast truncates toward zero, so a measurement of 511.9 becomes 511.
            this.Right = (int)genericState.Sensors[0].RawMeasurement;
            this.Center = (int)genericState.Sensors[1].RawMeasurement;
            this.Left = (int)genericState.Sensors[2].RawMeasurement;
        }

        /// <summary>
        /// Copies the object
        /// </summary>
        /// <param name="target">target must be an object of type <This></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXLineTrackerState targetAsSelf = target as VEXLineTrackerState;
            // Any target that is not a VEXLineTrackerState, including null, is rejected before a
            // field is written.
            if (targetAsSelf == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            targetAsSelf.Center = this.Center;
            targetAsSelf.Left = this.Left;
            targetAsSelf.Name = this.Name;
            // Pose is assigned as is, not serialized into a new instance.
            targetAsSelf.Pose = this.Pose;
            targetAsSelf.Right = this.Right;
            targetAsSelf.SensorPortCenter = this.SensorPortCenter;
            targetAsSelf.SensorPortLeft = this.SensorPortLeft;
            targetAsSelf.SensorPortRight = this.SensorPortRight;
            targetAsSelf.TimeStamp = this.TimeStamp;
        }
        public object Clone()
        {
            // Sets the same nine properties as CopyTo; the Pose made by the constructor is
            // replaced by this state's Pose.
            return new VEXLineTrackerState { Center = Center, Left = Left, Name = Name, Pose = Pose, Right = Right, SensorPortCenter = SensorPortCenter, SensorPortLeft = SensorPortLeft, SensorPortRight = SensorPortRight, TimeStamp = TimeStamp, };
        }

        #region Custom Serialization/Deserialization methods

        /// <summary>
        /// BinaryWriter serialization.
        /// </summary>
        /// <param name="writer">BinaryWriter</param>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Writes Center, Left, Name, Pose, Right, the three ports and TimeStamp in that order.
            // Deserialize reads them back in exactly this order, so a change here needs the same
            // change there.
            writer.Write((int)Center);
            writer.Write((int)Left);
            // BinaryWriter.Write(string) throws on null, so a null Name is written as an empty string.
            writer.Write(Name ?? string.Empty);
            Pose.Serialize(writer);
            writer.Write((int)Right);
            // Ports are written as their integer enum values.
            writer.Write((int)SensorPortCenter);
            writer.Write((int)SensorPortLeft);
            writer.Write((int)SensorPortRight);
            // The DateTime goes through the DSS helper, and Deserialize reads it back through the
            // matching helper.
            BinarySerializationHelper.SerializeDateTime(TimeStamp, writer);
        }
        /// <summary>
        /// BinaryReader deserialization.
        /// </summary>
        /// <param name="reader">BinaryReader</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads fields in the order Serialize wrote them; any mismatch shifts every later
            // value.
            Center = (int)reader.ReadInt32();
            Left = (int)reader.ReadInt32();
            // A Name that was null when serialized comes back as an empty string, not null.
            Name = reader.ReadString();
            // Pose is read through the existing instance and stored back, so it must already be
            // non-null; the constructor ensures that for new instances.
            Pose = (Pose)Pose.Deserialize(reader);
            Right = (int)reader.ReadInt32();
            // Any integer is cast to the enum without a range check.
            SensorPortCenter = (proxy.SensorPort)reader.ReadInt32();
            SensorPortLeft = (proxy.SensorPort)reader.ReadInt32();
            SensorPortRight = (proxy.SensorPort)reader.ReadInt32();
            TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            // Fills this instance in place and returns it.
            return this;
        }

        #endregion

    }

    /// <summary>
    /// VEXLineTracker Contract type
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// Service Contract
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.linetracker.html";
    }

}
