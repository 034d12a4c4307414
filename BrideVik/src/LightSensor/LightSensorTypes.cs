using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.AnalogSensor.Proxy;
using System;
using System.ComponentModel;
using System.IO;
using IxreLix.Proxy;
using W3C.Soap;

namespace BrideVik.LightSensor
{
    /// <summary>
    /// FENROTEC Light Sensor Contract
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// FENROTEC Sensor Contract Identifier
        /// </summary>
        [DataMember]
        [Description("Identifies the Unique Contract Identifier for the FENROTECLightSensor service.")]
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html";
    }

    /// <summary>
    /// FENROTEC Light Sensor State
    /// </summary>
    [DataContract]
    [Description("Specifies the FENROTEC Light Sensor state.")]
    public class LightSensorState : IDssSerializable, ICloneable
    {
        private string _Name;
        private SensorPort _SensorPort;
        private int _Intensity;
        /// <summary>
        /// MinValue matches the DefaultValue below, so an unset timestamp is left out of XML
        /// output.
        /// </summary>
        private DateTime _TimeStamp = DateTime.MinValue;
        private Pose _Pose = new Pose();

        [DataMember]
        [Description("Specifies the FENROTEC Sensor Port.")]
        public SensorPort SensorPort
        {
            get { return _SensorPort; }
            set { _SensorPort = value; }
        }

        [DataMember]
        [Description("Specifies a user friendly name for the FENROTEC Light Sensor.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [Browsable(false)]
        [DataMember]
        [Description("Indicates the intensity of the current light reading.")]
        public int Intensity
        {
            get { return _Intensity; }
            set { _Intensity = value; }
        }
        
        [Description("Identifies the timestamp of the sensor reading.")]
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [Browsable(false)]
        public DateTime TimeStamp
        {
            get { return this._TimeStamp; }
            set { this._TimeStamp = value; }
        }

        [DataMember]
        [Description("The position and orientation of the light sensor.")]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }

        ///<summary>
        ///Copies this state into a generic analog sensor state
        ///</summary>
        public AnalogSensorState ToGenericState(AnalogSensorState genericState)
        {
            // The port travels as its integer enum value and is cast back in FromGenericState, so
            // the enum numbering must stay stable.
            genericState.HardwareIdentifier = (int)SensorPort;
            // Intensity is passed through unscaled as both the normalized and raw measurement, so
            // NormalizedMeasurement here is not confined to 0..1. A reading of 512 gives 512.0 for
            // both.
            genericState.NormalizedMeasurement = (double)Intensity;
            // The Pose reference is shared with the generic state, not copied, so later changes to
            // one Pose show in the other.
            genericState.Pose = Pose;
            genericState.RawMeasurement = (double)Intensity;
            // The range is fixed at 1024 whatever the reading. A consumer dividing RawMeasurement
            // by it gets 512 / 1024 = 0.5 for a reading of 512.
            genericState.RawMeasurementRange = 1024.0d;
            genericState.TimeStamp = TimeStamp;
            return genericState;
        }

        ///<summary>
        ///Fills this state from a generic analog sensor state
        ///</summary>
        public void FromGenericState(AnalogSensorState genericState)
        {
            SensorPort = (SensorPort)genericState.HardwareIdentifier;
            // Overwritten two lines below by RawMeasurement, so only the raw value survives into
            // Intensity. NormalizedMeasurement has no effect on the result.
            Intensity = (int)(1024.0d * genericState.NormalizedMeasurement);
            Pose = genericState.Pose;
            // The cast truncates toward zero, so 511.9 becomes 511. A value outside the int range
            // does not convert to a meaningful reading.
            Intensity = (int)genericState.RawMeasurement;
            TimeStamp = genericState.TimeStamp;
        }

        #region Implementation of ICopyable

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            LightSensorState targetAsType = target as LightSensorState;
            if (targetAsType == null)
            {
                // The second argument is taken as the parameter name, so the {0} placeholders in
                // the message are left unfilled.
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }

            // Pose is assigned by reference, so source and target share one Pose after the copy.
            targetAsType._Intensity = this.Intensity;
            targetAsType.Name = this.Name;
            targetAsType.Pose = this.Pose;
            targetAsType.SensorPort = this.SensorPort;
            targetAsType.TimeStamp = this.TimeStamp;
        }

        #endregion

        #region Implementation of ICloneable
        /// <summary>
        /// Returns a clone of this object
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // A shallow clone: the clone shares this instance's Pose object.
            return new LightSensorState
            {
                _Intensity = this.Intensity,
                Name = this.Name,
                Pose = this.Pose,
                SensorPort = this.SensorPort,
                TimeStamp = this.TimeStamp
            };

        }
        #endregion

        #region Implementation of IDssSerializable
        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="writer"></param>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Deserialize reads the fields back in exactly this order: intensity, name, pose,
            // port, timestamp. Any change here must be mirrored there, or the stream misaligns.
            writer.Write(Intensity);
            // BinaryWriter.Write(string) throws on null, so an unset Name is written as an empty string.
            writer.Write(Name ?? string.Empty);
            Pose.Serialize(writer);
            writer.Write((Int32)SensorPort);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Intensity = reader.ReadInt32();
            Name = reader.ReadString();
            // Reads through the Pose object already held and stores the result, so a state whose
            // Pose was set to null cannot be deserialized.
            Pose = (Pose)Pose.Deserialize(reader);
            SensorPort = (SensorPort)reader.ReadInt32();
            this.TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // Fills this instance in place and returns it rather than a new object.
            return this;
        }
        #endregion

    }

    /// <summary>
    /// FENROTEC Light Sensor Configuration
    /// </summary>
    [Description("Specifies the FENROTEC Light Sensor Configuration.")]
    [DataContract]
    public class LightSensorConfig
    {
        /// <summary>
        /// Initializes a new instance of the LightSensorConfig class
        /// </summary>
        public LightSensorConfig()
        {
        }

        /// <summary>
        /// Initializes a new instance of the LightSensorConfig class
        /// </summary>
        public LightSensorConfig(SensorPort sensorPort)
        {
            // Sets only the port. Name stays null until assigned.
            this.SensorPort = sensorPort;
        }

        /// <summary>
        /// Name
        /// </summary>
        [DataMember]
        [Description("Specifies a user friendly name for the FENROTEC Light Sensor.")]
        public string Name;

        /// <summary>
        /// Sensor Port
        /// </summary>
        [DataMember]
        [DataMemberConstructor]
        [Description("Specifies the FENROTEC Sensor Port.")]
        public SensorPort SensorPort;
    }

    /// <summary>
    /// FENROTEC Light Sensor Port Operation
    /// </summary>
    [ServicePort]
    public class FENROTECLightSensorOperations : PortSet<
    DsspDefaultLookup, 
    DsspDefaultDrop, 
    HttpGet, 
    HttpPost,
    Get, 
    Microsoft.Robotics.Services.AnalogSensor.Proxy.Subscribe,
    ReliableSubscribe,
    Replace>
    {
    }

    /// <summary>
    /// Get
    /// </summary>
    [Description("Gets the current state of the FENROTEC Light Sensor.")]
    public class Get : Get<GetRequestType, PortSet<LightSensorState, Fault>>
    {
    }



}
