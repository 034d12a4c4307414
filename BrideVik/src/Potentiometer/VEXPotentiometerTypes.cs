using System;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Serializer;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.AnalogSensor.Proxy;
using System.IO;
using System.ComponentModel;
using IxreLix.Proxy;

namespace BrideVik.Potentiometer
{
    /// <summary>
    /// VEX Potentiometer Contract and Service Types
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// Unique Contract Identifier
        /// </summary>
        [DataMember]
        [Description( "Identifies the Unique Contract Identifier for the VEXPotentiometer service." )]
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.potentiometer.html";
    }

    /// <summary>
    /// Potentiometer State
    /// </summary>
    [DataContract]
    [Description( "Specifies the VEX Potentiometer Sensor state." )]
    public class PotentiometerState : IDssSerializable, ICloneable
    {
        ///<summary>
        /// Default Constructor
        ///</summary>
        public PotentiometerState()
        {
            // Setting the range here matters because RawMeasurement divides by it; with the
            // default range, readings map onto 0 to 1 by dividing by 1024.
            _RawMeasurementRange = 1024;
            // DateTime.MinValue matches the DefaultValue on TimeStamp, so an unread timestamp is
            // left out of XML output.
            _TimeStamp = DateTime.MinValue;
            _Pose = new Pose();
        }

        string _Name;
        SensorPort _SensorPort;
        double _RawMeasurement;
        double _RawMeasurementRange;
        double _NormalizedMeasurement;
        DateTime _TimeStamp;
        Pose _Pose;

        ///<summary>
        /// VEX Sensor Port
        ///</summary>
        [DataMember]
        [Description( "Specifies the VEX Sensor Port." )]
        public SensorPort SensorPort
        {
            get { return _SensorPort; }
            set { _SensorPort = value; }
        }

        ///<summary>
        /// Friendly Name of Potentiometer
        ///</summary>
        [DataMember]
        [Description( "Specifies a user friendly name for the VEX Potentiometer Sensor." )]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        ///<summary>
        /// Raw input measurement normalized on the range [0,1]
        ///</summary>
        [DataMember( Order = -1 )]
        [Description( "Provides the normalized input value (relative to the RawMeasurementRange property).  This value is in the range from 0 to 1." )]
        [Browsable( false )]
        public double NormalizedMeasurement
        {
            get { return _NormalizedMeasurement; }
            set { _NormalizedMeasurement = value; }
        }

        ///<summary>
        /// Current read-value from the VEX Potentiometer Sensor
        ///</summary>
        [DataMember( Order = -1 )]
        [Description( "Provides the raw input value from the sensor." )]
        [Browsable( false )]
        public double RawMeasurement
        {
            get { return _RawMeasurement; }
            set
            {
                _RawMeasurement = value;
                // A zero range is replaced with 1 before dividing, so the normalized value then
                // equals the raw reading instead of becoming infinite or NaN.
                if( 0 == _RawMeasurementRange )
                {
                    _RawMeasurementRange = 1;
                }
                // The normalized value is recomputed on every raw write, e.g. a reading of 512
                // with the default range 1024 gives 0.5.
                _NormalizedMeasurement = _RawMeasurement / _RawMeasurementRange;
            }
        }

        ///<summary>
        /// Timestamp when the VEX Potentiometer Sensor was last read
        ///</summary>
        [DataMember( Order = -1, XmlOmitDefaultValue = true )]
        [DefaultValue( typeof( DateTime ), "0001-01-01T00:00:00" )]
        [Description( "Identifies the timestamp of the sensor reading." )]
        [Browsable( false )]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        ///<summary>
        /// VEX Potentiometer Sensor Pose
        ///</summary>
        [DataMember]
        [Description( "The position and orientation of the Potentiometer sensor." )]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }

        /// <summary>
        /// Convert VEXPotentiometerState to AnalogSensorState
        /// </summary>
        public AnalogSensorState ToGenericState( AnalogSensorState genericState )
        {
            // The port enum is stored as its integer value; FromGenericState casts it back, so the
            // two must stay paired.
            genericState.HardwareIdentifier = (int)SensorPort;
            genericState.NormalizedMeasurement = NormalizedMeasurement;
            genericState.Pose = Pose;
            genericState.RawMeasurement = RawMeasurement;
            // The generic range is always reported as 1024 here, not taken from this object's own
            // range field.
            genericState.RawMeasurementRange = 1024;
            genericState.TimeStamp = TimeStamp;

            return genericState;
        }

        /// <summary>
        /// Copy AnalogSensorState state to VEXPotentiometerState
        /// </summary>
        public void FromGenericState( AnalogSensorState genericState )
        {
            SensorPort = (SensorPort)genericState.HardwareIdentifier;
            NormalizedMeasurement = genericState.NormalizedMeasurement;
            Pose = genericState.Pose;
            // RawMeasurement is assigned after NormalizedMeasurement, so the copied normalized
            // value is overwritten with one recomputed from the raw reading and this object's own
            // range; the generic RawMeasurementRange is not read.
            RawMeasurement = genericState.RawMeasurement;
            TimeStamp = genericState.TimeStamp;
        }

        ///<summary>
        /// Copy Potentiometer State
        ///</summary>
        public virtual void CopyTo( IDssSerializable target )
        {
            PotentiometerState stateTarget = target as PotentiometerState;
            if( stateTarget == null )
                throw new ArgumentException( "CopyTo({0}) requires type {0}", GetType().FullName );

            stateTarget.Name = Name;
            // The Pose reference is shared with the target rather than duplicated, so later
            // changes to one Pose object show in both states.
            stateTarget.Pose = Pose;
            // NormalizedMeasurement is not copied directly; setting RawMeasurement recomputes it
            // on the target from the target's own range.
            stateTarget.RawMeasurement = RawMeasurement;
            stateTarget.SensorPort = SensorPort;
            stateTarget.TimeStamp = TimeStamp;

        }

        ///<summary>
        /// Clone PotentiometerState object
        ///</summary>
        public virtual object Clone()
        {
            PotentiometerState target = new PotentiometerState();

            target.Name = Name;
            // As in CopyTo, the clone shares this Pose object and derives its normalized value
            // from the raw reading.
            target.Pose = Pose;
            target.RawMeasurement = RawMeasurement;
            target.SensorPort = SensorPort;
            target.TimeStamp = TimeStamp;

            return target;
        }

        ///<summary>
        /// Serialize PotentiometerState
        ///</summary>
        public virtual void Serialize( BinaryWriter writer )
        {
            // Field order here must match Deserialize exactly; the normalized value and the range
            // are not written and are rebuilt from the raw reading on read.
            writer.Write( (int)SensorPort );
            writer.Write( Name ?? string.Empty );
            writer.Write( RawMeasurement );
            // Pose must not be null here, or writing fails; the constructor always creates one.
            Pose.Serialize( writer );
            BinarySerializationHelper.SerializeDateTime( TimeStamp, writer );
        }

        ///<summary>
        /// Deserialize PotentiometerState object
        ///</summary>
        public virtual object Deserialize( BinaryReader reader )
        {
            SensorPort = (SensorPort)reader.ReadInt32();
            Name = reader.ReadString();
            // Assigning through the property recomputes the normalized value from the raw reading
            // just read.
            RawMeasurement = reader.ReadDouble();
            // Reads through the existing Pose object and stores the result, so this relies on Pose
            // having been created by the constructor or assigned beforehand.
            Pose = (Pose)Pose.Deserialize( reader );

            TimeStamp = BinarySerializationHelper.DeserializeDateTime( reader );
            // The same instance is returned after being filled in, rather than a new object.
            return this;
        }
    }

    ///<summary>
    /// VEXPotentiometer Get request
    ///</summary>
    [Description( "Gets the current state of the VEX Potentiometer Sensor." )]
    public class Get : Get<GetRequestType, PortSet<PotentiometerState, Fault>>
    {
    }

    /// <summary>
    /// VEX Potentiometer Sensor Configuration
    /// </summary>
    [DataContract]
    [Description( "Specifies the VEX Potentiometer Sensor Configuration." )]
    public class PotentiometerConfig
    {
        ///<summary>
        /// VEXPotentiometer Sensor Configuration
        ///</summary>
        public PotentiometerConfig()
        {
        }

        ///<summary>
        /// VEXPotentiometer Sensor Configuration
        ///</summary>
        public PotentiometerConfig( SensorPort sensorPort )
        {
            this.SensorPort = sensorPort;
        }

        ///<summary>
        /// VEX Sensor port
        ///</summary>
        [DataMember]
        [Description( "Specifies the VEX Sensor Port." )]
        [DataMemberConstructor]
        public SensorPort SensorPort;


        /// <summary>
        /// Friendly Name of the physical Potentiometer
        /// </summary>
        [DataMember]
        [Description( "Specifies a user friendly name for the VEX Potentiometer Sensor." )]
        public string Name;
    }

    /// <summary>
    /// VEXPotentiometer Port with all the Operations
    /// </summary>
    [ServicePort]
    public class PotentiometerOperations : PortSet<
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
}
