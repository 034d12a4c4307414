using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Dss.Core.Attributes;

namespace BrideVik.ContactSensor.Proxy
{
	/// <summary>
	/// The sensor state
	/// </summary>
	[Description("The sensor state.")]
	[DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html")]
	[XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html", ElementName="FENROTECBumperState")]
	public class FENROTECBumperState : Microsoft.Dss.Core.IDssSerializable, ICloneable
	{
		/// <summary>
		/// The sensor configuration list
		/// </summary>
		private System.Collections.Generic.List<BrideVik.ContactSensor.Proxy.FENROTECBumperConfig> _Sensors;
		
		/// <summary>
		/// Constructor for type BrideVik.ContactSensor.Proxy.FENROTECBumperState
		/// </summary>
		public FENROTECBumperState()
		{
		}
		
		/// <summary>
		/// Sensors Property
		/// </summary>
		/// <value>The sensor configuration list</value>
		[DataMemberAttribute(Order = -1)]
		[Description("The sensor configuration list.")]
		public System.Collections.Generic.List<BrideVik.ContactSensor.Proxy.FENROTECBumperConfig> Sensors
		{
			get
			{
				return _Sensors;
			}
			set 
			{
				_Sensors = value;
			}
		}
		
		/// <summary>
		/// Copies the current instance to the target we provide
		/// </summary>
		public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
		{
			// Throws InvalidCastException if target is not a FENROTECBumperState, so only
			// same-type targets can be passed.
			FENROTECBumperState targetObject = (FENROTECBumperState)target;
			
			// When the source list is null the target keeps whatever list it already had, so
			// copying onto a reused target does not clear it.
			if (_Sensors != null)
			{
				int targetListCount = _Sensors.Count;
				// A new list is built so source and target never share the same list object; each
				// element is copied into a fresh config below.
				System.Collections.Generic.List<BrideVik.ContactSensor.Proxy.FENROTECBumperConfig> targetList = new System.Collections.Generic.List<BrideVik.ContactSensor.Proxy.FENROTECBumperConfig>(targetListCount);
				for (int i = 0; i < targetListCount; i++)
				{
					BrideVik.ContactSensor.Proxy.FENROTECBumperConfig targetField = null;
					// Null entries stay null at the same index, so the copy keeps the source count
					// and positions, e.g. [a, null, b] copies to [a', null, b'].
					if (_Sensors[i] != null)
					{
						BrideVik.ContactSensor.Proxy.FENROTECBumperConfig sourceField = _Sensors[i];
						BrideVik.ContactSensor.Proxy.FENROTECBumperConfig targetFieldIn = new BrideVik.ContactSensor.Proxy.FENROTECBumperConfig();
						// This second null check repeats the one above and cannot be false here.
						if (sourceField != null)
						{
							((Microsoft.Dss.Core.IDssSerializable)(sourceField)).CopyTo(targetFieldIn);
						}
						else
						{
							targetFieldIn = null;
						}
						targetField = targetFieldIn;
					}
					targetList.Add(targetField);
				}
				// Assigned only after every element is copied, so the target never sees a
				// half-filled list.
				targetObject._Sensors = targetList;
			}
		}
		
		/// <summary>
		/// Clone this instance
		/// </summary>
		public virtual object Clone()
		{
			ContactSensor.Proxy.FENROTECBumperState target = new ContactSensor.Proxy.FENROTECBumperState();
			this.CopyTo(target);
			return target;
		}
		
		/// <summary>
		/// Serializes this object instance to a binary stream
		/// </summary>
		public virtual void Serialize(System.IO.BinaryWriter writer)
		{
			// Wire format: a presence byte, then an Int32 count, then for each entry a presence
			// byte followed by the config's own bytes. Deserialize reads in exactly this order.
			if (_Sensors != null)
			{
				writer.Write((byte)(1));
				// An empty list writes flag 1 and count 0, which reads back as an empty list
				// rather than null.
				writer.Write(_Sensors.Count);
				for (int i = 0; i < _Sensors.Count; i++)
				{
					if (_Sensors[i] != null)
					{
						writer.Write((byte)(1));
						((Microsoft.Dss.Core.IDssSerializable)_Sensors[i]).Serialize(writer);
					}
					else
					{
						writer.Write((byte)(0));
					}
				}
			}
			else
			{
				writer.Write((byte)(0));
			}
		}
		
		/// <summary>
		/// Deserializes this object instance from a binary stream
		/// </summary>
		public virtual object Deserialize(System.IO.BinaryReader reader)
		{
			// A zero flag leaves _Sensors unchanged instead of setting it to null, so a reused
			// instance keeps its old list.
			if (reader.ReadByte() != 0)
			{
				int targetListCount = reader.ReadInt32();
				// The count comes straight from the stream; the capacity is reserved before any
				// entries are read.
				_Sensors = new System.Collections.Generic.List<BrideVik.ContactSensor.Proxy.FENROTECBumperConfig>(targetListCount);
				for (int i = 0; i < targetListCount; i++)
				{
					// A placeholder is added first so index i exists for the assignment below; an
					// entry flagged 0 stays null.
					_Sensors.Add(null);
					if (reader.ReadByte() != 0)
					{
						Microsoft.Dss.Core.IDssSerializable _SensorsTemp = new BrideVik.ContactSensor.Proxy.FENROTECBumperConfig();
						_Sensors[i] = ((BrideVik.ContactSensor.Proxy.FENROTECBumperConfig)(((Microsoft.Dss.Core.IDssSerializable)_SensorsTemp).Deserialize(reader)));
					}
				}
			}
			
			// Returns this same instance, filled in place, to match the interface's return-object
			// pattern.
			return this;
		}
	}
	
	/// <summary>
	/// The configuration of a FENROTEC Bumper sensor.
	/// </summary>
	[XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html", ElementName="FENROTECBumperConfig")]
	[DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html")]
	public class FENROTECBumperConfig : Microsoft.Dss.Core.IDssSerializable, ICloneable
	{
		/// <summary>
		/// The port (1-16) in which the sensor is plugged
		/// </summary>
		private IxreLix.Proxy.SensorPort _SensorPort;
		
		/// <summary>
		/// The descriptive name for this sensor
		/// </summary>
		private System.String _Name;
		
		/// <summary>
		/// The sensor types
		/// </summary>
		private IxreLix.Proxy.SensorDefinition.SensorType _SensorType;
		
		/// <summary>
		/// The lowest value which will trigger a contact event
		/// </summary>
		private System.Int32 _ThresholdLow;
		
		/// <summary>
		/// The highest value which will trigger a contact event
		/// </summary>
		private System.Int32 _ThresholdHigh;
		
		/// <summary>
		/// The position and orientation of the light sensor
		/// </summary>
		private Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose;
		
		/// <summary>
		/// Whether the button has been pressed
		/// </summary>
		private System.Boolean _Pressed;
		
		/// <summary>
		/// Identifies the timestamp of the sensor reading
		/// </summary>
		private System.DateTime _TimeStamp;
		
		/// <summary>
		/// Constructor for type BrideVik.ContactSensor.Proxy.FENROTECBumperConfig
		/// </summary>
		public FENROTECBumperConfig()
		{
		}
		
		/// <summary>
		/// SensorPort Property
		/// </summary>
		/// <value>The port (1-16) in which the sensor is plugged</value>
		[DataMemberAttribute(Order = -1)]
		[Description("The port (1-16) in which the sensor is plugged.")]
		public IxreLix.Proxy.SensorPort SensorPort
		{
			get
			{
				return _SensorPort;
			}
			set 
			{
				_SensorPort = value;
			}
		}
		
		/// <summary>
		/// Name Property
		/// </summary>
		/// <value>The descriptive name for this sensor</value>
		[DataMemberAttribute(Order = -1)]
		[Description("The descriptive name for this sensor.")]
		public System.String Name
		{
			get
			{
				return _Name;
			}
			set 
			{
				_Name = value;
			}
		}
		
		/// <summary>
		/// SensorType Property
		/// </summary>
		/// <value>The sensor types</value>
		[DataMemberAttribute(Order = -1)]
		[Description("The sensor types.")]
		public IxreLix.Proxy.SensorDefinition.SensorType SensorType
		{
			get
			{
				return _SensorType;
			}
			set 
			{
				_SensorType = value;
			}
		}
		
		/// <summary>
		/// ThresholdLow Property
		/// </summary>
		/// <value>The lowest value which will trigger a contact event</value>
		[DataMemberAttribute(Order = -1)]
		[Description("The lowest value which will trigger a contact event.")]
		public System.Int32 ThresholdLow
		{
			get
			{
				return _ThresholdLow;
			}
			set 
			{
				_ThresholdLow = value;
			}
		}
		
		/// <summary>
		/// ThresholdHigh Property
		/// </summary>
		/// <value>The highest value which will trigger a contact event</value>
		[DataMemberAttribute(Order = -1)]
		[Description("The highest value which will trigger a contact event.")]
		public System.Int32 ThresholdHigh
		{
			get
			{
				return _ThresholdHigh;
			}
			set 
			{
				_ThresholdHigh = value;
			}
		}
		
		/// <summary>
		/// Pose Property
		/// </summary>
		/// <value>The position and orientation of the light sensor</value>
		[DataMemberAttribute(Order = -1)]
		[Description("The position and orientation of the light sensor.")]
		public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
		{
			get
			{
				return _Pose;
			}
			set 
			{
				_Pose = value;
			}
		}
		
		/// <summary>
		/// Pressed Property
		/// </summary>
		/// <value>Whether the button has been pressed</value>
		[DataMemberAttribute(Order = -1)]
		[Browsable(false)]
		[Description("Whether the button has been pressed")]
		public System.Boolean Pressed
		{
			get
			{
				return _Pressed;
			}
			set 
			{
				_Pressed = value;
			}
		}
		
		/// <summary>
		/// TimeStamp Property
		/// </summary>
		/// <value>Identifies the timestamp of the sensor reading</value>
		[DataMemberAttribute(Order = -1, XmlOmitDefaultValue = true)]
		[Browsable(false)]
		[Description("Identifies the timestamp of the sensor reading.")]
		[DefaultValue(typeof(System.DateTime), "0001-01-01T00:00:00")]
		public System.DateTime TimeStamp
		{
			get
			{
				return _TimeStamp;
			}
			set 
			{
				_TimeStamp = value;
			}
		}
		
		/// <summary>
		/// Copies the current instance to the target we provide
		/// </summary>
		public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
		{
			// Throws InvalidCastException if target is not a FENROTECBumperConfig.
			FENROTECBumperConfig targetObject = (FENROTECBumperConfig)target;
			
			targetObject._SensorPort = this._SensorPort;
			// The string is immutable, so sharing the reference is the same as copying the value.
			targetObject._Name = this._Name;
			targetObject._SensorType = this._SensorType;
			targetObject._ThresholdLow = this._ThresholdLow;
			targetObject._ThresholdHigh = this._ThresholdHigh;
			// The pose is assigned directly, not copied through CopyTo like the list entries in
			// the state.
			targetObject._Pose = this._Pose;
			targetObject._Pressed = this._Pressed;
			targetObject._TimeStamp = this._TimeStamp;
		}
		
		/// <summary>
		/// Clone this instance
		/// </summary>
		public virtual object Clone()
		{
			ContactSensor.Proxy.FENROTECBumperConfig target = new ContactSensor.Proxy.FENROTECBumperConfig();
			this.CopyTo(target);
			return target;
		}
		
		/// <summary>
		/// Serializes this object instance to a binary stream
		/// </summary>
		public virtual void Serialize(System.IO.BinaryWriter writer)
		{
			// Field order here is the wire format. Deserialize must read the same fields in the
			// same order, or every later field is misread.
			writer.Write((Int32)_SensorPort);
			// A flag byte separates null from a present name, since BinaryWriter.Write(string)
			// does not accept null. An empty name writes flag 1 and a zero length.
			if (_Name != null)
			{
				writer.Write((byte)(1));
				writer.Write(_Name);
			}
			else
			{
				writer.Write((byte)(0));
			}
			// Enums go on the wire as their Int32 values. Reordering or renumbering enum members
			// changes what older streams decode to.
			writer.Write((Int32)_SensorType);
			writer.Write(_ThresholdLow);
			writer.Write(_ThresholdHigh);
			((Microsoft.Dss.Core.IDssSerializable)(_Pose)).Serialize(writer);
			// BinaryWriter writes a bool as a single byte.
			writer.Write(_Pressed);
			// The DSS helper writes the DateTime so that the paired DeserializeDateTime can read
			// it back.
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
		}
		
		/// <summary>
		/// Deserializes this object instance from a binary stream
		/// </summary>
		public virtual object Deserialize(System.IO.BinaryReader reader)
		{
			// Casting an Int32 to an enum does not check the value, so numbers that are not
			// defined members still pass through.
			_SensorPort = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
			if (reader.ReadByte() != 0)
			{
				_Name = reader.ReadString();
			}
			else
			{
				_Name = null;
			}
			_SensorType = (IxreLix.Proxy.SensorDefinition.SensorType)reader.ReadInt32();
			_ThresholdLow = reader.ReadInt32();
			_ThresholdHigh = reader.ReadInt32();
			// Pose has no presence flag and is always read, so Serialize must always write it.
			_Pose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)(((Microsoft.Dss.Core.IDssSerializable)(new Microsoft.Robotics.PhysicalModel.Proxy.Pose())).Deserialize(reader));
			_Pressed = reader.ReadBoolean();
			_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
			
			return this;
		}
	}
	
	/// <summary>
	/// Get returns either the whole bumper state or a SOAP fault on its response port.
	/// </summary>
	[Description("Gets the current state of the FENROTEC Contact Sensor.")]
	[XmlType(IncludeInSchema=false)]
	public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, Microsoft.Ccr.Core.PortSet<BrideVik.ContactSensor.Proxy.FENROTECBumperState, W3C.Soap.Fault>>
	{
		/// <summary>
		/// Default Get Constructor
		/// </summary>
		public Get(): 
				base()
		{
		}
		
		/// <summary>
		/// Get Constructor that takes only body
		/// </summary>
		public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body): 
				base(body)
		{
		}
		
		/// <summary>
		/// Get Constructor that takes body and response port
		/// </summary>
		public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, Microsoft.Ccr.Core.PortSet<BrideVik.ContactSensor.Proxy.FENROTECBumperState, W3C.Soap.Fault> responsePort): 
				base(body, responsePort)
		{
		}
	}
}
