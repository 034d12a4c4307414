using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using AnalogSensorProxy = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using System.ComponentModel;
using Microsoft.Robotics.PhysicalModel.Proxy;
using VEXModelProxy = IxreLix.Proxy;
using System.IO;
using Microsoft.Dss.Services.Serializer;
[assembly: System.Runtime.Serialization.ContractNamespace(BrideVik.AnalogInput.Contract.Identifier,
    ClrNamespace = "BrideVik.AnalogInput")]

namespace BrideVik.AnalogInput
{
    /// <summary>
    /// VEXAnalogInput Contract
    /// </summary>
    public sealed class Contract
    {
        ///<summary>
        ///The Service Contract Identifier
        ///</summary>
        [DataMember, Description("Identifies the Unique Contract Identifier for the VEXAnalogInput service.")]
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.analoginput.html";
    } // end class Contract

    /// <summary>
    /// VEXAnalogInput State
    /// </summary>    
    [DataContract, Description("Specifies the VEX Analog Input state.")]
    public class AnalogInputState : IDssSerializable, ICloneable
    {
        private string _Name;
        private VEXModelProxy.SensorPort _SensorPort;
        private int _RawMeasurement;
        private double _NormalizedMeasurement;
        /// <summary>
        /// DateTime.MinValue matches the DefaultValue on TimeStamp, so an unset timestamp is
        /// omitted from XML output.
        /// </summary>
        private DateTime _TimeStamp = DateTime.MinValue;
        /// <summary>
        /// Pose starts as a new instance because Serialize and Deserialize call into it without a
        /// null check.
        /// </summary>
        private Pose _Pose = new Pose();

        /// <summary>
        /// VEX Analog InputPort
        /// </summary>
        [DataMember, Description("Specifies the VEX Sensor Port.")]
        public VEXModelProxy.SensorPort SensorPort
        {
            get { return _SensorPort; }
            set { _SensorPort = value; }
        }

        /// <summary>
        /// Name for VEX Analog Input
        /// </summary>
        [DataMember, Description("Specifies a user friendly name for the VEX Analog Input.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Normalized input
        /// </summary>
        [DataMember(Order=-1), Browsable(false), Description("Provides the normalized input value (relative to the RawMeasurementRange property).  This value is in the range from 0 to 1.")]
        public double NormalizedMeasurement
        {
            get { return _NormalizedMeasurement; }
            set { _NormalizedMeasurement = value; }
        }

        /// <summary>
        /// Raw Input Value from Sensor device
        /// </summary>
        [DataMember(Order=-1), Browsable(false), Description("Provides the raw input value from the sensor.")]
        public int RawMeasurement
        {
            get { return _RawMeasurement; }
            set { _RawMeasurement = value; }
        }

        /// <summary>
        /// Sensor Timestamp
        /// </summary>
        [DataMember(Order=-1,XmlOmitDefaultValue = true), Browsable(false), 
        DefaultValue(typeof(DateTime), "0001-01-01T00:00:00"), Description("Identifies the timestamp of the sensor reading.")]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        /// <summary>
        /// Pose/Orientation of sensor in physical model
        /// </summary>
        [DataMember, Description("The position and orientation of the Analog Input sensor.")]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }
        
        /// <summary>
        /// Converts Sensor state to DssSensor standardised state.
        /// </summary>
        /// <param name="genericState">Instance of the Standard Sensor state.</param>
        /// <returns>Standard SensorState created from the analog input specific sensor state.</returns>
        public AnalogSensorProxy.AnalogSensorState ToGenericState(AnalogSensorProxy.AnalogSensorState genericState)
        {
            // The port enum travels as its integer value in HardwareIdentifier; FromGenericState
            // casts it back the same way.
            genericState.HardwareIdentifier = (int)this.SensorPort;
            genericState.NormalizedMeasurement = this.NormalizedMeasurement;
            genericState.Pose = this.Pose;
            genericState.RawMeasurement = this.RawMeasurement;
            // The raw range is fixed at 1024, so a raw reading of 512 corresponds to a normalized
            // value of about 0.5. This range is not carried back by FromGenericState.
            genericState.RawMeasurementRange = 1024.0;
            genericState.TimeStamp = this.TimeStamp;
            return genericState;
        }
        /// <summary>
        /// Copies the DssSensorState into the analog input specific state.
        /// </summary>
        /// <param name="genericState">Instance of the Standard Sensor state</param>
        public void FromGenericState(AnalogSensorProxy.AnalogSensorState genericState)
        {
            // Any integer in HardwareIdentifier is cast to SensorPort without a range check, so an
            // unknown identifier yields an enum value with no named member.
            this.SensorPort = (VEXModelProxy.SensorPort)genericState.HardwareIdentifier;
            this.NormalizedMeasurement = genericState.NormalizedMeasurement;
            this.Pose = genericState.Pose;
            // The generic raw reading is cast to int, which drops any fractional part (for example
            // 511.7 becomes 511).
            this.RawMeasurement = (int)genericState.RawMeasurement;
            this.TimeStamp = genericState.TimeStamp;
        }

        #region IDssSerialisable
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            AnalogInputState typedTarget = target as AnalogInputState;
            if (typedTarget == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);

            typedTarget.Name = this._Name;
            typedTarget.NormalizedMeasurement = this._NormalizedMeasurement;
            // The Pose reference is shared, not copied, so later changes to the source's Pose are
            // visible through the target.
            typedTarget.Pose = this._Pose;
            typedTarget.RawMeasurement = this._RawMeasurement;
            typedTarget.SensorPort = this._SensorPort;
            typedTarget.TimeStamp = this._TimeStamp;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            return new AnalogInputState
            {
                Name = this._Name,
                NormalizedMeasurement = this._NormalizedMeasurement,
                Pose = this._Pose,
                RawMeasurement = this._RawMeasurement,
                SensorPort = this._SensorPort,
                TimeStamp = this._TimeStamp
            };
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            // The field order written here must match Deserialize exactly: port, name, raw
            // reading, normalized reading, pose, timestamp. Reordering or adding a field on one
            // side only misreads every later field.
            writer.Write((int)SensorPort);
            // BinaryWriter.Write(string) throws on null, so a null Name is written as an empty
            // string.
            writer.Write(Name ?? string.Empty);
            writer.Write(RawMeasurement);
            writer.Write(NormalizedMeasurement);
            Pose.Serialize(writer);
            BinarySerializationHelper.SerializeDateTime(TimeStamp, writer);
        }

        /// <summary>
        /// Desrialize
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            this.SensorPort = (VEXModelProxy.SensorPort)reader.ReadInt32();
            this.Name = reader.ReadString();
            this.RawMeasurement = reader.ReadInt32();
            this.NormalizedMeasurement = reader.ReadDouble();
            // Pose is filled from the existing instance and stored back, so a state whose Pose was
            // set to null fails here before TimeStamp is read.
            this.Pose = (Pose)this.Pose.Deserialize(reader);
            this.TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
        #endregion
    } // end class AnalogInputState

    /// <summary>
    /// Analog input Configuration 
    /// </summary>
    [DataContract, Description("Specifies the VEX Analog Input Configuration.")]
    public class AnalogInputConfig
    {
        /// <summary>
        /// Device name
        /// </summary>
        [DataMember, Description("Specifies a user friendly name for the VEX Analog Input.")]
        public string Name;

        /// <summary>
        /// VEX AnalogInput port
        /// </summary>
        [DataMember, DataMemberConstructor, Description("Specifies the VEX Sensor Port.")]
        public VEXModelProxy.SensorPort SensorPort;

        /// <summary>
        /// AnalogInputConfig constructor
        /// </summary>
        public AnalogInputConfig()
        {
        }

        /// <summary>
        /// AnalogInputConfig constructor
        /// </summary>
        /// <param name="sensorPort"></param>
        public AnalogInputConfig(VEXModelProxy.SensorPort sensorPort)
        {
            // Only the port is set; Name stays null unless assigned separately.
            SensorPort = sensorPort;
        }

    } // end class AnalogInputConfig
} // end namespace BrideVik.AnalogInput
