/*
 * Holds a battery's settings and its latest reading, and lets the DSS runtime copy, clone and
 * binary-serialize them. Clone makes an empty instance and fills it through CopyTo, which assigns
 * every backing field. Serialize and Deserialize handle the same fields in one fixed order, so the
 * two must change together: the name behind a presence byte, the sensor port as an int, six
 * doubles, then the timestamp.
 */
using System.Collections.Generic;
using Microsoft.Dss.Core.DsspHttp;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core;
using IxreLix.Proxy;

using dssp = Microsoft.Dss.Core.DsspHttp;


namespace DormeNia.SynoRia.Proxy
{
	[Description("Specifies the battery's state.")]
	[DataContract(Namespace = "http://schemas.ixrelix.com/2011/11/dormenia.battery.html")]
	[XmlRoot("SynoRiaState", Namespace = "http://schemas.ixrelix.com/2011/11/dormenia.battery.html")]
	public class SynoRiaState : IDssSerializable, ICloneable
	{
		string _Name;
		[Description("Name of the battery"),
		DataMember(Order = -1)]
		public string Name { get { return _Name; } set { _Name = value; } }

		SensorPort _SensorPort;
		[Description("Identifies the sensor port measuring the battery voltage."),
		DataMember(Order = -1)]
		public SensorPort SensorPort { get { return _SensorPort;} set { _SensorPort = value; } }

		double _ZenerDrop;
		[DataMember(Order = -1)]
		[Description("Voltage drop across the Zener diode")]
		public double ZenerDrop { get { return _ZenerDrop; } set { _ZenerDrop = value; } }

		
		double _MaxVoltage;
		[DataMember(Order = -1)]
		[Description("Identifies the power setting at which the battery is fully charged. \n(Suggested 7.3 volts)")]
		public double MaxVoltage { get { return _MaxVoltage; } set { _MaxVoltage = value; } }

		double _CriticalBatteryVoltage;
		[DataMember(Order = -1)]
		[Description("Indicates the battery voltage at which operation may be impaired. \n(Suggested 6.3 volts)")]
		public double CriticalBatteryVoltage { get { return _CriticalBatteryVoltage; } set { _CriticalBatteryVoltage = value; } }

		double _MinVoltage;
		[DataMember(Order = -1)]
		[Description("Indicates the minimum battery voltage. \n(Suggested 6.0 volts)")]
		public double MinVoltage { get { return _MinVoltage; } set { _MinVoltage = value; } }

		/// <summary>
		/// Nothing in this class derives this percentage from the voltages; it is only stored and
		/// copied. Browsable(false) here and on the next two properties hides these readings from
		/// property editors.
		/// </summary>
		double _PercentBatteryPower;
		[DataMember(Order = -1)]
		[Description("Indicates the percentage of battery power remaining. (0% - 100%)")]
		[Browsable(false)]
		public double PercentBatteryPower  { get { return _PercentBatteryPower; } set { _PercentBatteryPower = value; } }
		
		double _CurrentBatteryVoltage;
		[DataMember(Order = -1)]
		[Description("Indicates the current battery voltage.")]
		[Browsable(false)]
		public double CurrentBatteryVoltage     { get { return _CurrentBatteryVoltage; } set { _CurrentBatteryVoltage = value; } }
		
		DateTime _TimeStamp;
		[DataMember(Order = -1)]
		[Description("Indicates the time of the last battery reading.")]
		[Browsable(false)]
		public DateTime TimeStamp  { get { return this._TimeStamp; } set { this._TimeStamp = value; } }

		public SynoRiaState()
		{
		}

		/// <summary>
		/// Copies field by field, so the target keeps its identity and only its values change; a
		/// null name is copied as null.
		/// </summary>
		public virtual void CopyTo(IDssSerializable target)
		{
			// This cast throws InvalidCastException when the target is not a SynoRiaState.
			SynoRiaState _target = (SynoRiaState)target;

			_target._Name = this._Name;
			_target._SensorPort = this._SensorPort;
			_target._ZenerDrop = this._ZenerDrop;
			_target._MaxVoltage = this._MaxVoltage;
			_target._CriticalBatteryVoltage = this._CriticalBatteryVoltage;
			_target._MinVoltage = this._MinVoltage;
			_target._CurrentBatteryVoltage = this._CurrentBatteryVoltage;
			_target._PercentBatteryPower = this._PercentBatteryPower;
			_target._TimeStamp = this._TimeStamp;
		}

		/// <summary>
		/// A subclass that overrides CopyTo but not Clone still gets back a plain SynoRiaState,
		/// because the instance is created with this exact type.
		/// </summary>
		public virtual object Clone()
		{
			SynoRiaState cloneInstance = new SynoRiaState();
			this.CopyTo(cloneInstance);

			return cloneInstance;
		}

		public virtual void Serialize(System.IO.BinaryWriter writer)
		{
			// The byte tells the reader whether a string follows: 0 means the name is null, 1
			// means the string comes next.
			if (this._Name == null) 
			{
				writer.Write((byte)0);
			} 
			else 
			{
				writer.Write((byte)1);
				writer.Write(this._Name);
			}

			// The port is written as a 4-byte int and read back with ReadInt32 followed by a cast.
			writer.Write((int)this._SensorPort);
			// Six 8-byte doubles follow in this order. Deserialize reads them by position, so
			// swapping two lines on only one side would put values in the wrong fields without any
			// error.
			writer.Write(this._ZenerDrop);
			writer.Write(this._MaxVoltage);
			writer.Write(this._CriticalBatteryVoltage);
			writer.Write(this._MinVoltage);
			writer.Write(this._PercentBatteryPower);
			writer.Write(this._CurrentBatteryVoltage);
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this._TimeStamp, writer);
		}

		public virtual object Deserialize(System.IO.BinaryReader reader)
		{
			// Any nonzero byte counts as present. When the byte is 0, _Name is left unchanged
			// rather than set to null, so a reused instance keeps its earlier name.
			if (reader.ReadByte() != 0)
			{
				this._Name = reader.ReadString();
			}

			this._SensorPort = (SensorPort)reader.ReadInt32();
			this._ZenerDrop = reader.ReadDouble();
			this._MaxVoltage = reader.ReadDouble();
			this._CriticalBatteryVoltage = reader.ReadDouble();
			this._MinVoltage = reader.ReadDouble();
			this._PercentBatteryPower = reader.ReadDouble();
			this._CurrentBatteryVoltage = reader.ReadDouble();
			// Pairs with the helper call in Serialize.
			this._TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
			// Returns this same instance after filling it, not a new object.
			return this;
		}
	}
}
