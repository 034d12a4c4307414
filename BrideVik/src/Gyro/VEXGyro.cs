#pragma warning disable 1591
using System;
using System.IO;
using System.ComponentModel;            //for Description attribute
using Microsoft.Dss.Core.Attributes;    //for ServicePort
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Serializer;
using Microsoft.Ccr.Core;
using W3C.Soap;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using pxi = Microsoft.Robotics.PhysicalModel.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using vex = IxreLix.Proxy;
using analog = Microsoft.Robotics.Services.AnalogSensor.Proxy;

namespace BrideVik.Gyro
{
   /// <summary>
   /// The contract identifier for VEXGyro
   /// </summary>
   public sealed class Contract
   {
      /// <summary>
      /// The DSS service contract 
      /// </summary>
      [DataMember]
      [Description("Identifies the Unique Contract Identifier for the VEXGyro service.")]
      public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.gyro.html";
   }

   /// <summary>
   /// DSS Service state
   /// </summary>
   [DataContract]
   [Description("Specifies the VEX Gyro Sensor state.")]
   public class GyroState : IDssSerializable, ICloneable
   {
      public GyroState()
      {
         // Kept for the full raw scale of 1000 that the RawMeasurement setter multiplies by;
         // ToGenericState writes 1000.0 directly rather than reading this field.
         _RawMeasurementRange = 1000.0;
         _TimeStamp = DateTime.MinValue;
         // Created here so Deserialize can read through an existing Pose instead of dereferencing
         // null.
         _Pose = new pxi.Pose();
      }

      private string _Name;
      [DataMember]
      [Description("Specifies the VEX Sensor Port.")]
      public vex.SensorPort SensorPort
      {
         get { return _SensorPort; }
         set { _SensorPort = value; }
      }
      private vex.SensorPort _SensorPort;
      [DataMember]
      [Description("Specifies a user friendly name for the VEX Gyro Sensor.")]
      public string Name
      {
         get { return _Name; }
         set { _Name = value; }
      }

      /// <summary>
      /// Normalized measurement
      /// </summary>
      [Browsable(false)]
      [DataMember(Order = -1)]
      [Description("Provides the normalized input value (relative to the RawMeasurementRange property).  This value is in the range from 0 to 1.")]
      public double NormalizedMeasurement
      {
         get { return _NormalizedMeasurement; }
         set { _NormalizedMeasurement = value; }
      }
      private double _NormalizedMeasurement;
      /// <summary>
      /// Raw sensor input value
      /// </summary>
      [DataMember(Order = -1)]
      [Description("Provides the raw input value from the sensor.")]
      [Browsable(false)]
      public double RawMeasurement
      {
         get { return _RawMeasurement; }
         // Stores a rescaled value, not the input: normalized = (value - 512) / 1024, then raw =
         // 1000 * normalized. A value of 768 gives 0.25 normalized and 250 raw; 512 gives zero,
         // and inputs below 512 go negative.
         set { _NormalizedMeasurement = (value - 512) / 1024.0; _RawMeasurement = 1000.0 * _NormalizedMeasurement; }
      }
      private double _RawMeasurement;

      /// <summary>
      /// Range of the raw measurement
      /// </summary>
      double _RawMeasurementRange;

      /// <summary>
      /// Timestamp of sensor reading.
      /// </summary>
      [DataMember(Order = -1, XmlOmitDefaultValue = true)]
      [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
      [Browsable(false)]
      [Description("Identifies the timestamp of the sensor reading.")]
      public DateTime TimeStamp
      {
         get { return _TimeStamp; }
         set { _TimeStamp = value; }
      }
      DateTime _TimeStamp;
      pxi.Pose _Pose;
      [DataMember]
      [Description("The position and orientation of the Gyro sensor.")]
      public pxi.Pose Pose
      {
         get { return _Pose; }
         set { _Pose = value; }
      }


      /// <summary>
      /// Fills and returns the caller's object; RawMeasurementRange is always reported as 1000 to
      /// match the scale in the RawMeasurement setter.
      /// </summary>
      public analog.AnalogSensorState ToGenericState(analog.AnalogSensorState genericState)
      {
         genericState.HardwareIdentifier = (int)this.SensorPort;
         genericState.NormalizedMeasurement = this.NormalizedMeasurement;
         genericState.Pose = this.Pose;
         genericState.RawMeasurement = this.RawMeasurement;
         genericState.RawMeasurementRange = 1000.0;
         genericState.TimeStamp = this.TimeStamp;
         return genericState;
      }

      public void FromGenericState(analog.AnalogSensorState genericState)
      {
         // Casts the integer identifier back to the port enum without a range check;
         // ToGenericState produced it with the reverse cast.
         this.SensorPort = (vex.SensorPort)genericState.HardwareIdentifier;
         this.NormalizedMeasurement = genericState.NormalizedMeasurement;
         this.Pose = genericState.Pose;
         // The generic raw value is already scaled, so it is stored without the setter.
         this._RawMeasurement = genericState.RawMeasurement;
      }

      #region IDssSerializable Members

      /// <summary>
      /// Copies contents of this object to a target object
      /// </summary>
      /// <param name="target">target object</param>
      /// <exception cref="ArgumentException">thrown when target object is not of expected type</exception>
      public virtual void CopyTo(IDssSerializable target)
      {
          GyroState targetState = target as GyroState;
         if (targetState == null)
            throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);

         targetState.Name = this.Name;
         // The same Pose instance is assigned, so source and target share one Pose object.
         targetState.Pose = this.Pose;
         // The stored values are copied past the setter, which would scale them again.
         targetState._RawMeasurement = this._RawMeasurement;
         targetState._NormalizedMeasurement = this._NormalizedMeasurement;
         targetState.SensorPort = this.SensorPort;
         targetState.TimeStamp = this.TimeStamp;
      }

      #endregion

      #region ICloneable Members

      /// <summary>
      /// Clones the state of the sensor
      /// </summary>
      /// <returns>Clone of SensorState</returns>
      public virtual object Clone()
      {
          // The measurements are copied past the setter, which would scale them again, and Pose is
          // shared rather than copied.
          return new GyroState()
         {
            Name = this.Name,
            Pose = this.Pose,
            _RawMeasurement = this._RawMeasurement,
            _NormalizedMeasurement = this._NormalizedMeasurement,
            SensorPort = this.SensorPort,
            TimeStamp = this.TimeStamp
         };
      }

      #endregion

      #region custom serialization
      public virtual void Serialize(BinaryWriter writer)
      {
         // Field order here must match Deserialize exactly, since the binary stream carries no
         // field names. NormalizedMeasurement is not written and is rebuilt from RawMeasurement on
         // read.
         writer.Write((int)SensorPort);
         // BinaryWriter.Write(string) throws on null, so a null Name is written as an empty string.
         writer.Write(Name ?? string.Empty);
         writer.Write(RawMeasurement);
         Pose.Serialize(writer);
         Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(TimeStamp, writer);
      }

      public virtual object Deserialize(BinaryReader reader)
      {
         SensorPort = (vex.SensorPort) reader.ReadInt32();
         Name = reader.ReadString();
         // The stored raw value is restored past the setter, and the normalized value is rebuilt
         // from it.
         _RawMeasurement = reader.ReadDouble();
         _NormalizedMeasurement = _RawMeasurement / _RawMeasurementRange;
         // Reads through the existing Pose, which must not be null, and stores the result.
         Pose = (pxi.Pose)Pose.Deserialize(reader);
         TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
         return this;
      }
      #endregion
   }

   [Description("Gets the current state of the VEX Gyro Sensor.")]
   public class Get : Get<GetRequestType, PortSet<GyroState, Fault>>
   {
      public Get() { }
   }


   [DataContract]
   [Description("Specifies the VEX Gyro Sensor Configuration.")]
   public class GyroConfig
   {
      [DataMember, DataMemberConstructor]
      [Description("Specifies the VEX Sensor Port.")]
      public vex.SensorPort SensorPort;

      [DataMember]
      [Description("Specifies a user friendly name for the VEX Gyro Sensor.")]
      public String Name;

      public GyroConfig() {}
      /// <summary>
      /// Only the port is set; Name stays null unless assigned.
      /// </summary>
      public GyroConfig(vex.SensorPort sensorPort)
      {
          this.SensorPort = sensorPort;
      }
   }

   [ServicePort]
   public class VEXGyroOperations : PortSet<
         DsspDefaultLookup,
         DsspDefaultDrop,
         HttpGet,
         HttpPost,
         Get,
         analog.Subscribe,
         analog.ReliableSubscribe,
         analog.Replace>
   {
   }
}
