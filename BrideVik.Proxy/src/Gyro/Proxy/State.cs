namespace BrideVik.Gyro.Proxy
{
  using Microsoft.Dss.Core;
  using Microsoft.Dss.Core.Attributes;
  using Microsoft.Dss.Services.Serializer;
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml.Serialization;
  using System.ComponentModel;
  using pose = Microsoft.Robotics.PhysicalModel.Proxy;

  /// <summary>
  /// VEX Gyro State
  /// </summary>
  [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gyro.html")]
  [Description("Specifies the VEX Gyro Sensor state.")]
  [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gyro.html",ElementName="GyroState")]
  public class GyroState : IDssSerializable, ICloneable
  {
      [Description("Specifies the VEX Sensor Port.")]
      [DataMember(Order = -1)]
      public IxreLix.Proxy.SensorPort SensorPort
      {
          get { return _SensorPort; }
          set { _SensorPort = value; }
      }
      private IxreLix.Proxy.SensorPort _SensorPort;
      
      private string _Name;
      /// <summary>
      /// Name
      /// </summary>
      [DataMember(Order = -1)]
      [Description("Specifies a user friendly name for the VEX Gyro Sensor.")]
      public string Name
      {
          get { return _Name; }
          set { _Name = value; }
      }
      private double _NormalizedMeasurement;
      /// <summary>
      /// Normalized Measurement
      /// </summary>
      [DataMember(Order = -1)]
      [Description("Provides the normalized input value (relative to the RawMeasurementRange property).  This value is in the range from 0 to 1.")]
      [Browsable(false)]
      public double NormalizedMeasurement
      {
          get { return _NormalizedMeasurement; }
          set { _NormalizedMeasurement = value; }
      }
      private double _RawMeasurement;
      /// <summary>
      /// Measurement reported from the Sensor
      /// </summary>
      [DataMember(Order = -1)]
      [Description("Provides the raw input value from the sensor.")]
      [Browsable(false)]
      public double RawMeasurement
      {
          get { return _RawMeasurement; }
          set { _RawMeasurement = value; }
      }
      private DateTime _TimeStamp;
      /// <summary>
      /// Time the Measurement was taken
      /// </summary>
      [DataMember(Order = -1, XmlOmitDefaultValue=true)]
      [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
      [Browsable(false)]
      [Description("Identifies the timestamp of the sensor reading.")]
      public DateTime TimeStamp
      {
          get { return _TimeStamp; }
          set { _TimeStamp = value; }
      }
      private pose.Pose _Pose;
      /// <summary>
      /// Position and Orientation of the Gyro sensor.
      /// </summary>
      [DataMember(Order = -1)]
      [Description("The position and orientation of the Gyro sensor.")]
      public pose.Pose Pose
      {
        get { return _Pose; }
        set { _Pose = value; }
      }
      /// <summary>
      /// Copy contents of current instance to target
      /// </summary>
      /// <param name="target">copy to</param>
      public virtual void CopyTo(IDssSerializable target)
      {
          // The cast throws if the target is not a GyroState.
          GyroState typedTarget = (GyroState) target;
          typedTarget._SensorPort = _SensorPort;
          typedTarget._Name = _Name;
          typedTarget._NormalizedMeasurement = _NormalizedMeasurement;
          typedTarget._RawMeasurement = _RawMeasurement;
          typedTarget._TimeStamp = _TimeStamp;
          // Pose is assigned directly, so source and target refer to the same Pose value after the
          // copy.
          typedTarget._Pose = _Pose;
      }
      /// <summary>
      /// Clones instance
      /// </summary>
      /// <returns>clone of the instance</returns>
      public virtual object Clone()
      {
          // Clone copies through CopyTo, so it carries the same field-by-field semantics.
          GyroState cloneInstance = new GyroState();
          this.CopyTo(cloneInstance);
          return cloneInstance;
      }
      /// <summary>
      /// Serialize object state to the specified writer.
      /// </summary>
      /// <param name="writer">writer to serialize to</param>
      public virtual void Serialize(BinaryWriter writer)
      {
          // The field order written here must match Deserialize exactly: port, name flag and name,
          // normalized value, raw value, timestamp, pose.
          writer.Write((Int32)_SensorPort);
          // A single flag byte marks a null name, 0 for null and 1 when a string follows, so null
          // survives the round trip.
          if (_Name == null)
          {
              writer.Write((byte)0);
          }
          else
          {
              writer.Write((byte)1);
              writer.Write(_Name);
          }
          writer.Write(_NormalizedMeasurement);
          writer.Write(_RawMeasurement);
          BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
          ((IDssSerializable)_Pose).Serialize(writer);
      }
      /// <summary>
      /// Deserialize object state from a reader
      /// </summary>
      /// <param name="reader">reader to deserialize from</param>
      /// <returns>new runtime object containing the deserialized state</returns>
      public virtual object Deserialize(BinaryReader reader)
      {
          _SensorPort = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
          // When the flag byte is 0 the name is not read, so any earlier value in this instance is
          // kept rather than reset to null.
          if (reader.ReadByte() != 0)
          {
              _Name = reader.ReadString();
          }
          _NormalizedMeasurement = reader.ReadDouble();
          _RawMeasurement = reader.ReadDouble();
          _TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
          // A fresh Pose is read from the stream and replaces the existing one.
          _Pose = (pose.Pose)(new pose.Pose()).Deserialize(reader);
          // The same instance is filled and returned; no new object is created.
          return this;
      }
  }
  
  /// <summary>
  /// VEX Gyro Configuration
  /// </summary>
  [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gyro.html")]
  [Description("Specifies the VEX Gyro Sensor Configuration.")]
  [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gyro.html",ElementName="GyroConfig")]
  public class GyroConfig : IDssSerializable, ICloneable
  {
      public GyroConfig() { }
      /// <summary>
      /// Sets only the port; Name stays null until assigned.
      /// </summary>
      public GyroConfig(IxreLix.Proxy.SensorPort sensorPort) 
      { 
        _SensorPort = sensorPort;
      }


      private string _Name;
      /// <summary>
      /// Name
      /// </summary>
      [DataMember(Order = -1)]
      [Description("Specifies a user friendly name for the VEX Gyro Sensor.")]
      public string Name
      {
          get { return _Name; }
          set { _Name = value; }
      }

      private IxreLix.Proxy.SensorPort _SensorPort;
      /// <summary>
      /// PortID
      /// </summary>
      [DataMember(Order = -1)]
      [DataMemberConstructor(Order = 1)]
      [Description("Specifies the VEX Sensor Port.")]
      public IxreLix.Proxy.SensorPort SensorPort
      {
          get { return _SensorPort; }
          set { _SensorPort = value; }
      }
      /// <summary>
      /// Copy contents of current instance to target
      /// </summary>
      /// <param name="target">copy to</param>
      public virtual void CopyTo(IDssSerializable target)
      {
          // The cast throws if the target is not a GyroConfig.
          GyroConfig typedTarget = (GyroConfig) target;
          typedTarget._Name = _Name;
          typedTarget._SensorPort = _SensorPort;
      }
      /// <summary>
      /// Clones instance
      /// </summary>
      /// <returns>clone of the instance</returns>
      public virtual object Clone()
      {
          GyroConfig cloneInstance = new GyroConfig();
          this.CopyTo(cloneInstance);
          return cloneInstance;
      }
      /// <summary>
      /// Serialize object state to the specified writer.
      /// </summary>
      /// <param name="writer">writer to serialize to</param>
      public virtual void Serialize(BinaryWriter writer)
      {
          // Unlike GyroState, the name comes before the sensor port; Deserialize reads in this
          // same order.
          if (_Name == null)
          {
              writer.Write((byte)0);
          }
          else
          {
              writer.Write((byte)1);
              writer.Write(_Name);
          }
          writer.Write((Int32)_SensorPort);
      }
      /// <summary>
      /// Deserialize object state from a reader
      /// </summary>
      /// <param name="reader">reader to deserialize from</param>
      /// <returns>new runtime object containing the deserialized state</returns>
      public virtual object Deserialize(BinaryReader reader)
      {
          // A zero flag skips the read and leaves the current name unchanged.
          if (reader.ReadByte() != 0)
          {
              _Name = reader.ReadString();
          }
          _SensorPort = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
          return this;
      }
  }

  #region Operation Types
  /// <summary>
  /// Gyro Get Operation
  /// </summary>
  [XmlType(IncludeInSchema = false)]
  [Description("Gets the current state of the VEX Gyro Sensor.")]
  public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, Microsoft.Ccr.Core.PortSet<GyroState, W3C.Soap.Fault>>
  {
    /// <summary>
    /// Constructs the object
    /// </summary>
    public Get()
    {
    }
    /// <summary>
    /// Constructs the object
    /// </summary>    
    public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
      : base(body)
    {
    }
    /// <summary>
    /// Constructs the object
    /// </summary>   
    public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, Microsoft.Ccr.Core.PortSet<GyroState, W3C.Soap.Fault> responsePort)
      : base(body, responsePort)
    {
    }
  }
  #endregion
}
