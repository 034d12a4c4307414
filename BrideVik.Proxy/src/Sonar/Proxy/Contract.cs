/*
 * Defines the sonar proxy's state type and its Get operation. VEXSonarState holds the interrupt
 * port, sensor port, name, distance reading, pose and timestamp. It copies these field by field in
 * CopyTo and Clone, and writes and reads them in one fixed binary order in Serialize and
 * Deserialize. The two binary methods must keep the same field order and encoding, or reads will
 * misalign. Get is a DSS Get message whose response port carries either a VEXSonarState or a
 * Fault.
 */
#pragma warning disable 1591

namespace BrideVik.Sonar.Proxy
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using Microsoft.Dss.Core; 
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    using Microsoft;

    using System.Xml.Serialization;
    using System;
    using System.Linq;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using System.ComponentModel;

    using IxreLix.Proxy;
    using Microsoft.Robotics.PhysicalModel.Proxy; // for pose
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    using rxproxy = Microsoft.Robotics.PhysicalModel.Proxy;

 /// <summary>
 /// VEXSonarState
 /// </summary>
 [Description("Specifies the VEX Sonar state.")]
 [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.sonar.html")]
 [XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.sonar.html", ElementName = "VEXSonarState")]
 public class VEXSonarState : IDssSerializable, ICloneable
 {
     /// <summary>
     /// Enum-typed port identifiers; the binary form stores both as Int32 values.
     /// </summary>
     private IxreLix.Proxy.InterruptPort _InterruptPort;
     
     [Description("Identifies the interrupt port of the sonar sensor.")]
     [DataMember(Order = -1)]
     public IxreLix.Proxy.InterruptPort InterruptPort
     {
         get { return _InterruptPort; }
         set { _InterruptPort = value; }
     }
     
     private IxreLix.Proxy.SensorPort _PortIdentifier;
     
     [Description("Identifies the sensor port of the sonar sensor.")]
     [DataMember(Order = -1)]
     public IxreLix.Proxy.SensorPort PortIdentifier
     {
         get { return _PortIdentifier; }
         set { _PortIdentifier = value; }
     }
     
     private string _Name;
     
     [Description("Specifies the descriptive identifier for the sonar.")]
     [DataMember(Order = -1)]
     public string Name
     {
         get { return _Name; }
         set { _Name = value; }
     }
     
     /// <summary>
     /// Distance reading in meters, according to its description; it is hidden from property
     /// browsers.
     /// </summary>
     private double _DistanceMeasurement;
     
     [Description("Identifies the distance reading in meters.")]
     [DataMember(Order = -1)]
     [Browsable(false)]
     public double DistanceMeasurement
     {
         get { return _DistanceMeasurement; }
         set { _DistanceMeasurement = value; }
     }
     
     private rxproxy.Pose _Pose;
     
     [Description("The position and orientation of the sonar sensor.")]
     [DataMember(Order = -1)]
     public rxproxy.Pose Pose
     {
         get { return _Pose; }
         set { _Pose = value; }
     }
     
     /// <summary>
     /// With XmlOmitDefaultValue and the DefaultValue attribute below, an unset DateTime is left
     /// out of the XML form.
     /// </summary>
     private DateTime _TimeStamp;
     
     [Description("Identifies the timestamp for the reading of the sonar sensor.")]
     [Browsable(false)]
     [DataMember(Order = -1, XmlOmitDefaultValue = true)]
     [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
     public DateTime TimeStamp
     {
         get { return _TimeStamp; }
         set { _TimeStamp = value; }
     }
     

    #region ICloneable Members

    /// <summary>
    /// Copy To
    /// </summary>
    public virtual void CopyTo(IDssSerializable target)
    {
        // The cast throws InvalidCastException when the target is not a VEXSonarState, so callers
        // must pass a matching type.
        VEXSonarState typedTarget = (VEXSonarState)target;
    	typedTarget._InterruptPort = _InterruptPort;
    	typedTarget._PortIdentifier = _PortIdentifier;
    	typedTarget._Name = _Name;
    	typedTarget._DistanceMeasurement = _DistanceMeasurement;
    	// CopyTo and Clone set the same six fields; a new field has to be added to both, and to
    	// Serialize and Deserialize.
    	typedTarget._Pose = _Pose;
    	typedTarget._TimeStamp = _TimeStamp;
    }

    /// <summary>
    /// Clone
    /// </summary>
    public virtual object Clone()
    {
        VEXSonarState target = new VEXSonarState();
    	target._InterruptPort = _InterruptPort;
    	target._PortIdentifier = _PortIdentifier;
    	target._Name = _Name;
    	target._DistanceMeasurement = _DistanceMeasurement;
    	target._Pose = _Pose;
    	target._TimeStamp = _TimeStamp;
        return target;
    }

    #endregion

    #region IDssSerialize Members

    /// <summary>
    /// Serialize
    /// </summary>
    public virtual void Serialize(System.IO.BinaryWriter writer)
    {
    	// Both enums are written as 4-byte integers; Deserialize casts them back without checking
    	// the range.
    	writer.Write((int)_InterruptPort);
    	writer.Write((int)_PortIdentifier);
    	// A presence byte precedes the name: 0 means null and nothing follows, 1 means a
    	// length-prefixed string follows.
    	if (_Name == null)
    	{
    		writer.Write((byte)0);
    	}
    	else
    	{
    		writer.Write((byte)1);
    		writer.Write(_Name);
    	}
    	// The distance is written as an 8-byte double, then the pose writes its own fields through
    	// its IDssSerializable implementation.
    	writer.Write(_DistanceMeasurement);
    	((IDssSerializable)_Pose).Serialize(writer);
    	// The timestamp goes last, encoded by the DSS binary helper that DeserializeDateTime reads
    	// back.
    	Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
    }

    /// <summary>
    /// Deserialize
    /// </summary>
    public virtual object Deserialize(System.IO.BinaryReader reader)
    {
    	_InterruptPort = (global::IxreLix.Proxy.InterruptPort)reader.ReadInt32();
    	_PortIdentifier = (global::IxreLix.Proxy.SensorPort)reader.ReadInt32();
    	// Any nonzero flag means a string follows; on a zero flag _Name keeps whatever value it
    	// already had.
    	if (reader.ReadByte() != 0)
    	{
    
    		_Name = reader.ReadString();
    	}
    	_DistanceMeasurement = reader.ReadDouble();
    	// A fresh Pose is created and filled from the stream in the same position Serialize wrote
    	// it.
    	_Pose = (global::Microsoft.Robotics.PhysicalModel.Proxy.Pose)((IDssSerializable)new global::Microsoft.Robotics.PhysicalModel.Proxy.Pose()).Deserialize(reader);
    	_TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
        // Returns this same instance, now filled in, rather than a new object.
        return this;
    }
    #endregion
}

/// <summary>
/// Get operation from http://schemas.ixrelix.com/2011/09/bridevik.sonar.html#Get
/// </summary>
[XmlType(IncludeInSchema = false)]
public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, Microsoft.Ccr.Core.PortSet<VEXSonarState, W3C.Soap.Fault>>
{
    /// <summary>
    /// default constructor
    /// </summary>
    public Get() : base()
    {
    }

    /// <summary>
    /// Constructor - initialize with specified body only
    /// </summary>
    public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : base(body)
    {     
    }

    /// <summary>
    /// Constructor - initialize with specified body and responsePort
    /// </summary>
    public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, Microsoft.Ccr.Core.PortSet<VEXSonarState, W3C.Soap.Fault> responsePort) : base(body, responsePort)
    {     
    }
}
}
#pragma warning restore 1591
