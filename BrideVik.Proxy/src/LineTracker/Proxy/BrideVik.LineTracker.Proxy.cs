/*
 * Defines the line tracker's state as a DSS data contract: three sensor port assignments, a name,
 * the latest right, center and left readings, a timestamp and a pose. It also defines a Get
 * operation whose reply is either that state or a SOAP fault. CopyTo copies the state field by
 * field, and Clone builds on it. Serialize and Deserialize write and read the same fields to and
 * from a binary stream. Those two must handle the fields in exactly the same order and encoding,
 * because the stream carries no field names or markers.
 */
using Microsoft.Dss.ServiceModel.Dssp;
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using xml = System.Xml;

using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

namespace BrideVik.LineTracker.Proxy
{
    /// <summary>
    /// BrideVik.LineTracker State
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.linetracker.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.linetracker.html", ElementName="VEXLineTrackerState")]
    public class VEXLineTrackerState : ICloneable, IDssSerializable
    {
        #region Properties
        
        /// <summary>
        /// Backing field for SensorPortRight; CopyTo, Serialize and Deserialize work on these
        /// fields directly rather than going through the properties.
        /// </summary>
        IxreLix.Proxy.SensorPort _SensorPortRight;
        /// <summary>
        /// Sensor Port Right
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The sensor port in which the Right sensor is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortRight
        {
            get { return _SensorPortRight; }
            set { _SensorPortRight = value; }
        }
        
        IxreLix.Proxy.SensorPort _SensorPortCenter;
        /// <summary>
        /// Sensor Port Center
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The sensor port in which the Center sensor is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortCenter
        {
            get { return _SensorPortCenter; }
            set { _SensorPortCenter = value; }
        }
        
        IxreLix.Proxy.SensorPort _SensorPortLeft;
        /// <summary>
        /// Sensor Port Left
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The sensor port in which the Left sensor is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortLeft
        {
            get { return _SensorPortLeft; }
            set { _SensorPortLeft = value; }
        }
        
        string _Name;
        /// <summary>
        /// Name
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The descriptive name for this sensor.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        /// <summary>
        /// Latest right sensor reading; Browsable(false) hides it from property-grid editing, yet
        /// it is still serialized as a DataMember.
        /// </summary>
        int _Right;
        /// <summary>
        /// Right
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Current Right value")]
        [Browsable(false)]
        public int Right
        {
            get { return _Right; }
            set { _Right = value; }
        }
        
        int _Center;
        /// <summary>
        /// Center
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Current Center value")]
        [Browsable(false)]
        public int Center
        {
            get { return _Center; }
            set { _Center = value; }
        }
        
        int _Left;
        /// <summary>
        /// Left
        /// </summary>
        [DataMember(Order=-1)]
        [Description("Current Left value")]
        [Browsable(false)]
        public int Left
        {
            get { return _Left; }
            set { _Left = value; }
        }
        
        /// <summary>
        /// XmlOmitDefaultValue together with DefaultValue leaves this element out of XML while it
        /// still holds the default DateTime value.
        /// </summary>
        System.DateTime _TimeStamp;
        /// <summary>
        /// TimeStamp
        /// </summary>
        [DataMember(Order=-1, XmlOmitDefaultValue=true)]
        [Description("Identifies the timestamp of the accelerometer reading.")]
        [Browsable(false)]
        [DefaultValue(typeof(System.DateTime), "0001-01-01T00:00:00")]
        public System.DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }
        
        /// <summary>
        /// Written last in the binary form, by delegating to the Pose's own IDssSerializable
        /// implementation.
        /// </summary>
        Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose;
        /// <summary>
        /// Pose
        /// </summary>
        [DataMember(Order=-1)]
        [Description("The position and orientation of the accelerometer.")]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }
        #endregion Properties

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target">target</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // A target of any other type throws InvalidCastException here; a null target passes
            // the cast and then fails on the first assignment with NullReferenceException.
            VEXLineTrackerState targetT = (VEXLineTrackerState)target;
            targetT._SensorPortRight = this._SensorPortRight;
            targetT._SensorPortCenter = this._SensorPortCenter;
            targetT._SensorPortLeft = this._SensorPortLeft;
            targetT._Name = this._Name;
            targetT._Right = this._Right;
            targetT._Center = this._Center;
            targetT._Left = this._Left;
            targetT._TimeStamp = this._TimeStamp;
            targetT._Pose = this._Pose;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // Clone copies exactly what CopyTo copies, since it only creates an empty instance and
            // hands it to CopyTo.
            VEXLineTrackerState retVal = new VEXLineTrackerState();
            CopyTo(retVal);
            return retVal;
        }

        #region IDssSerializable Members

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="writer">writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // Each sensor port goes out as its Int32 enum value, 4 bytes, in right, center, left
            // order, which Deserialize reads back in the same order.
            writer.Write((Int32)_SensorPortRight);
            writer.Write((Int32)_SensorPortCenter);
            writer.Write((Int32)_SensorPortLeft);
            // A boolean flag comes before the name because BinaryWriter.Write(string) throws on
            // null; a null name costs one false byte and no string.
            if (_Name == null)
            {
                writer.Write(false);
            }
            else
            {
                // A true flag is followed by a length-prefixed string; for example, a 4-character
                // ASCII name takes 1 flag byte, 1 length byte and 4 character bytes, 6 bytes in
                // all.
                writer.Write(true);
                writer.Write(_Name);
            }
            // The three readings follow as 4-byte integers, again in right, center, left order.
            writer.Write((Int32)_Right);
            writer.Write((Int32)_Center);
            writer.Write((Int32)_Left);
            // The timestamp is encoded by the DSS helper, so Deserialize must use the matching
            // DeserializeDateTime for the bytes to line up.
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(_TimeStamp, writer);
            ((IDssSerializable)_Pose).Serialize(writer);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        /// <param name="reader">reader</param>
        /// <returns></returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // The reads mirror Serialize field for field; changing the order or width on one side
            // without the other makes every later field read wrong bytes.
            _SensorPortRight = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
            _SensorPortCenter = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
            _SensorPortLeft = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
            // A false flag means no string follows, so nothing more is read for the name.
            if (reader.ReadBoolean())
            {
                _Name = reader.ReadString();
            }
            _Right = (Int32)reader.ReadInt32();
            _Center = (Int32)reader.ReadInt32();
            _Left = (Int32)reader.ReadInt32();
            _TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // Deserialize is called on the current Pose value, and its returned object is cast and
            // stored back into _Pose.
            _Pose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((IDssSerializable)_Pose).Deserialize(reader);
            // Returns this same instance, filled in place, rather than a new object.
            return this;
        }

        #endregion

    }

    #region Operations Ports

    /// <summary>
    /// Get  
    /// </summary>
    [Description("Gets the current state of the VEX Line Tracker Sensor.")]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : Get<GetRequestType, Microsoft.Ccr.Core.PortSet<VEXLineTrackerState, W3C.Soap.Fault>>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Get() : 
                base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="body">Body</param>
        public Get(GetRequestType body) : 
                base(body)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="body">Body</param>
        /// <param name="responsePort">Response port</param>
        public Get(GetRequestType body, Microsoft.Ccr.Core.PortSet<VEXLineTrackerState, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    #endregion
}
