namespace BrideVik.Motor
{
    /// <summary>
    /// BrideVik.Motor Contract Class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// The DSS Contract Identifier for the BrideVik.Motor partner
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.motor.html";
    }
}

namespace BrideVik.Accelerometer
{
	using System;
	using W3C.Soap;
	using xml = System.Xml;
	using ssch = System.ComponentModel;
	using spec = System.Collections.Generic;

	using Microsoft.Ccr.Core;
	using Microsoft.Dss.Core;
	using Microsoft.Dss.Core.DsspHttp;
	using Microsoft.Dss.Core.DsspHttpUtilities;
	using Microsoft.Dss.Core.Attributes;
	using Microsoft.Dss.Services.Serializer;
	using Microsoft.Dss.ServiceModel.Dssp;
	
	/// <summary>
	/// ZalsaTor Sensor Service State
	/// </summary>
	[DataContract]
	public class ZalsaTorState : IDssSerializable, ICloneable
	{
		IxreLix.Proxy.SensorPort _sensorPortX;
		IxreLix.Proxy.SensorPort _sensorPortY;
		IxreLix.Proxy.SensorPort _sensorPortZ;
		bool _rangeJumper;
		String _name;

		double _X;
		double _Y;
		double _Z;

		/// <summary>
		/// DateTime.MinValue matches the DefaultValue on TimeStamp, so a state that was never
		/// stamped is left out of XML output.
		/// </summary>
		DateTime _TimeStamp = DateTime.MinValue;
		Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose = new Microsoft.Robotics.PhysicalModel.Proxy.Pose();


		/// <summary>
		/// The sensor port in which the X axis is plugged
		/// </summary>
		[DataMember]
		[ssch::Description("The sensor port in which the X axis is plugged.")]
		public IxreLix.Proxy.SensorPort SensorPortX
		{
			get { return _sensorPortX; }
			set { _sensorPortX = value; }
		}

		/// <summary>
		/// The sensor port in which the Y axis is plugged
		/// </summary>
		[DataMember]
		[ssch::Description("The sensor port in which the Y axis is plugged.")]
		public IxreLix.Proxy.SensorPort SensorPortY
		{
			get { return _sensorPortY; }
			set { _sensorPortY = value; }
		}

		/// <summary>
		/// The sensor port in which the Z axis is plugged
		/// </summary>
		[DataMember]
		[ssch::Description("The sensor port in which the Z axis is plugged.")]
		public IxreLix.Proxy.SensorPort SensorPortZ
		{
			get { return _sensorPortZ; }
			set { _sensorPortZ = value; }
		}

		/// <summary>
		/// Whether the range jumper has been installed.
		/// </summary>
		[DataMember]
		[ssch::Description("Whether the range jumper has been installed.")]
		public bool HasRangeJumper
		{
			get { return _rangeJumper; }
			set { _rangeJumper = value; }
		}

		[DataMember]
		[ssch::Description("The descriptive name for this sensor.")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Order -1 places the live readings ahead of the configuration members when serialized.
		/// Browsable(false) keeps them out of property editors.
		/// </summary>
		[DataMember(Order = -1)]
        [ssch::Browsable(false)]
		[ssch::Description("Current X acceleration")]
		public double X
		{
			get { return _X; }
			set { _X = value; }
		}

		[DataMember(Order = -1)]
        [ssch::Browsable(false)]
		[ssch::Description("Current Y acceleration")]
		public double Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		[DataMember(Order = -1)]
        [ssch::Browsable(false)]
		[ssch::Description("Current Z acceleration")]
		public double Z
		{
			get { return _Z; }
			set { _Z = value; }
		}

		/// <summary>
		/// XmlOmitDefaultValue drops the element whenever TimeStamp equals DateTime.MinValue.
		/// </summary>
		[DataMember(Order = -1, XmlOmitDefaultValue = true)]
		[ssch::Description("Identifies the timestamp of the accelerometer reading.")]
        [ssch::Browsable(false)]
        [ssch::DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
		public DateTime TimeStamp
		{
			get { return _TimeStamp; }
			set { _TimeStamp = value; }
		}

		/// <summary>
		/// The position and orientation of the accelerometer
		/// </summary>
		[DataMember]
		[ssch::Description("The position and orientation of the accelerometer.")]
		public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
		{
			get { return _Pose; }
			set { _Pose = value; }
		}
	
		private Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState BuildSensor(int port, double value, Microsoft.Robotics.PhysicalModel.Proxy.Pose pose)
		{
			var sensor = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState();
			sensor.HardwareIdentifier = port;
			sensor.RawMeasurement = value;
			// The range depends on HasRangeJumper at the moment of conversion, so toggling the
			// jumper later does not change arrays that were already built.
			sensor.RawMeasurementRange = HasRangeJumper ? 6d : 2d;
            // Scales the raw reading by the jumper-selected range, so NormalizedMeasurement
            // carries the same sign as RawMeasurement. For example, a raw 3.0 with the jumper
            // gives 3.0 / 6 = 0.5, and without it gives 3.0 / 2 = 1.5. A range of 0 never occurs,
            // because the range is always 6 or 2.
            sensor.NormalizedMeasurement = sensor.RawMeasurement / sensor.RawMeasurementRange;
            sensor.Pose = pose;
            sensor.TimeStamp = TimeStamp;
			return sensor;
		}
		
		/// <summary>
		/// converts to the generic sensor array state
		/// </summary>
		public Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState ToGenericState(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState genericState)
		{
			// Clears the list first so the result always holds exactly three entries, in X, Y, Z
			// order, which is the order FromGenericState reads back by index. Adding a sensor or
			// reordering these calls would shift the axes on the way back.
			genericState.Sensors.Clear();
			// All three entries share the same Pose instance and the state's single TimeStamp.
			genericState.Sensors.Add(BuildSensor((int)SensorPortX, X, Pose));
			genericState.Sensors.Add(BuildSensor((int)SensorPortY, Y, Pose));
			genericState.Sensors.Add(BuildSensor((int)SensorPortZ, Z, Pose));
			return genericState;
		}

		/// <summary>
		/// copies sensor ports and readings from the generic sensor array state
		/// </summary>
		public void FromGenericState(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState genericState)
		{
			// Requires at least three sensors in the array. Index 0 is read as X, 1 as Y and 2 as
			// Z, and a shorter list throws before any field is set. Any sensors after index 2 are
			// ignored. The timestamp and pose come from the X entry only.
			TimeStamp = genericState.Sensors[0].TimeStamp;
			// Hardware identifiers are cast straight to SensorPort without range checking, so an
			// unknown number becomes an undefined enum value.
			SensorPortX = (IxreLix.Proxy.SensorPort)genericState.Sensors[0].HardwareIdentifier;
			SensorPortY = (IxreLix.Proxy.SensorPort)genericState.Sensors[1].HardwareIdentifier;
			SensorPortZ = (IxreLix.Proxy.SensorPort)genericState.Sensors[2].HardwareIdentifier;
			X           = genericState.Sensors[0].RawMeasurement;
            Y           = genericState.Sensors[1].RawMeasurement;
            Z           = genericState.Sensors[2].RawMeasurement;
            Pose        = genericState.Sensors[0].Pose;
			TimeStamp   = genericState.Sensors[0].TimeStamp;
        }
		
		#region ICopyable Members

        /// <summary>
        /// CopyTo
        /// </summary>
		public virtual void CopyTo(IDssSerializable target)
		{
			ZalsaTorState targetState = target as ZalsaTorState;
			// Rejects any target that is not a ZalsaTorState, including null, because the as-cast
			// yields null for both cases.
			if (targetState == null) throw new ArgumentException(String.Format("CopyTo({0}) requires type {0}", GetType().FullName));

            targetState.HasRangeJumper  = HasRangeJumper;
            targetState.Name            = Name;
            // Pose is a reference, so the target shares the same Pose object as this state; later
            // changes through either state affect both.
            targetState.Pose            = Pose;
            targetState.SensorPortX     = SensorPortX;
            targetState.SensorPortY     = SensorPortY;
            targetState.SensorPortZ     = SensorPortZ;
            targetState.TimeStamp       = TimeStamp;
            targetState.X               = X;
            targetState.Y               = Y;
            targetState.Z               = Z;
		}

        /// <summary>
        /// Clone
        /// </summary>
        public object Clone() 
        { 
            // This is a shallow copy. The clone shares its Pose object with the original.
            return new ZalsaTorState() 
            { 
		        HasRangeJumper = HasRangeJumper,
                Name = Name,
                Pose = Pose,
                SensorPortX = SensorPortX,
                SensorPortY = SensorPortY,
                SensorPortZ = SensorPortZ,
                TimeStamp = TimeStamp,
                X = X,
                Y = Y,
                Z = Z
            }; 
        }
		#endregion

		#region IDssSerializable Members

        /// <summary>
        /// Serialize
        /// </summary>
		public virtual void Serialize(System.IO.BinaryWriter writer)
		{
            // The field order here must match Deserialize exactly, since the stream carries no
            // field names. A null Name is written as an empty string, as BinaryWriter rejects null.
            writer.Write(HasRangeJumper);
            writer.Write(Name ?? string.Empty);
            Pose.Serialize(writer);
			writer.Write((int)SensorPortX);
			writer.Write((int)SensorPortY);
			writer.Write((int)SensorPortZ);

			BinarySerializationHelper.SerializeDateTime(TimeStamp, writer);

            writer.Write(X);
            writer.Write(Y);
            writer.Write(Z);
		}

        /// <summary>
        /// Deserialize
        /// </summary>
		public virtual object Deserialize(System.IO.BinaryReader reader)
		{
            HasRangeJumper = reader.ReadBoolean();
            Name           = reader.ReadString();
            // Reads through the existing Pose instance and stores the result, so that instance must
            // not be null. It is non-null after construction unless a null was assigned to it.
            Pose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)Pose.Deserialize(reader);
			// Port values are read as Int32, matching the (int) casts written in Serialize.
			SensorPortX = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
			SensorPortY = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
			SensorPortZ = (IxreLix.Proxy.SensorPort)reader.ReadInt32();

            TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);

            X           = reader.ReadDouble();
            Y           = reader.ReadDouble();
            Z           = reader.ReadDouble();
			// Fills and returns this same instance rather than creating a new one.
			return this;
		}

		#endregion

	}

	#region Operations Port

	/// <summary>
	/// ServiceOperations Port
	/// </summary>
	[ServicePort()]
	public class ZalsaTorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe, HttpGet, HttpPost>
	{
	}

	/// <summary>
	/// Get Operation
	/// </summary>
	[ssch::Description("Gets the current state of the Corvid Accelerometer Sensor.")]
	public class Get : Get<GetRequestType, PortSet<ZalsaTorState, Fault>>
	{
	}

	#endregion

	/// <summary>
	/// BrideVik.Accelerometer Contract Class
	/// </summary>
	public sealed class Contract
	{
		/// <summary>
		/// The DSS Contract Identifier for the BrideVik.Accelerometer partner
		/// </summary>
		public const String Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.accelerometer.html";
	}
}
