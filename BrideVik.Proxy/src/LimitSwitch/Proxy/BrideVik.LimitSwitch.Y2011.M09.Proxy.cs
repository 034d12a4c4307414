/*
 * Holds the state record for a VEX contact (limit) sensor and the Get message that asks a service
 * for it. VEXContactSensor carries the sensor port, name, pressed flag, reading time and pose. It
 * can copy its fields into another instance, clone itself through that copy, and write itself to
 * or read itself back from a binary stream in one fixed field order. Get pairs a GetRequestType
 * body with a response port on which either a VEXContactSensor or a Fault arrives.
 */
namespace BrideVik.LimitSwitch.Proxy
{
    using W3C.Soap;
    using System;
    using System.Collections.Generic;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.ServiceModel.Dssp;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    /// <summary>
    /// VEXContactSensor Class
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.limitswitch.html")]
    [XmlRoot(ElementName="VEXContactSensor", Namespace="http://schemas.ixrelix.com/2011/09/bridevik.limitswitch.html")]
    public class VEXContactSensor : IDssSerializable, ICloneable
    {
        
        /// <summary>
        /// Written to the binary stream as its Int32 value and cast back on read, so the stored
        /// form depends on the numeric values of the SensorPort members, and any integer read back
        /// becomes a SensorPort even if no member has that value.
        /// </summary>
        private IxreLix.Proxy.SensorPort _SensorPort;
        
        private string _Name;
        
        private bool _Pressed;
        
        /// <summary>
        /// A new instance holds the DateTime default (0001-01-01T00:00:00), the same value the
        /// TimeStamp property declares as its DefaultValue.
        /// </summary>
        private System.DateTime _TimeStamp;
        
        private Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose;
        
        public VEXContactSensor()
        {
        }
        
        /// <summary>
        /// Gets or sets the sensor port.
        /// </summary>
        [Description("The sensor port in which the switch is plugged.")]
        [DataMember(Order=-1)]
        public IxreLix.Proxy.SensorPort SensorPort
        {
            get
            {
                return this._SensorPort;
            }
            set
            {
                this._SensorPort = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Description("The descriptive name for this sensor.")]
        [DataMember(Order=-1)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether the limit switch has been pressed.
        /// </summary>
        [Browsable(false)]
        [Description("Whether the button has been pressed")]
        [DataMember(Order=-1)]
        public bool Pressed
        {
            get
            {
                return this._Pressed;
            }
            set
            {
                this._Pressed = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        [Browsable(false)]
        [Description("Identifies the timestamp of the limit switch reading.")]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [DataMember(Order=-1, XmlOmitDefaultValue = true)]
        public DateTime TimeStamp
        {
            get
            {
                return this._TimeStamp;
            }
            set
            {
                this._TimeStamp = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the pose.
        /// </summary>
        [Description("The position and orientation of the limit switch.")]
        [DataMember(Order=-1)]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
        {
            get
            {
                return this._Pose;
            }
            set
            {
                this._Pose = value;
            }
        }
        
        /// <summary>
        /// Assigns every field straight across to the target, so the target ends up equal field by
        /// field. The cast throws InvalidCastException when the target is another IDssSerializable
        /// type, and a null target passes the cast but fails on the first field assignment.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXContactSensor targetCast = ((VEXContactSensor)(target));
            targetCast._SensorPort = this._SensorPort;
            targetCast._Name = this._Name;
            targetCast._Pressed = this._Pressed;
            targetCast._TimeStamp = this._TimeStamp;
            targetCast._Pose = this._Pose;
        }
        
        /// <summary>
        /// Builds an empty instance and fills it through CopyTo, so the clone is exactly as deep as
        /// CopyTo makes it; a subclass that overrides CopyTo changes what Clone copies.
        /// </summary>
        public virtual object Clone()
        {
            VEXContactSensor clone = new VEXContactSensor();
            this.CopyTo(clone);
            return clone;
        }
        
        /// <summary>
        /// Writes fields in the order port, name-presence byte with optional name, pressed flag,
        /// timestamp, pose; Deserialize reads them back in that same order, so reordering or adding
        /// a field on one side alone misaligns every field read after it.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write((int)this._SensorPort);
            // A presence byte stands in for the name because BinaryWriter cannot write a null
            // string: a null name writes only byte 0, while a name such as "Left" writes byte 1
            // and then the string.
            if ((this._Name == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(this._Name);
            }
            writer.Write(this._Pressed);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this._TimeStamp, writer);
            ((IDssSerializable)(this._Pose)).Serialize(writer);
        }
        
        /// <summary>
        /// Overwrites this instance's fields from the stream instead of building a new object, and
        /// returns this so a caller can use either the instance or the return value.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._SensorPort = ((IxreLix.Proxy.SensorPort)(reader.ReadInt32()));
            byte Name_present = reader.ReadByte();
            // Any nonzero presence byte means a string follows; on 0 nothing more is read for the
            // name, and the next byte is taken as the pressed flag.
            if ((Name_present != 0))
            {
                this._Name = reader.ReadString();
            }
            this._Pressed = reader.ReadBoolean();
            this._TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // A fresh Pose is created and filled from the stream, and its own Deserialize result
            // is what gets stored, keeping the pose bytes last to match Serialize.
            this._Pose = ((Microsoft.Robotics.PhysicalModel.Proxy.Pose)(((Microsoft.Robotics.PhysicalModel.Proxy.Pose)(((IDssSerializable)(new Microsoft.Robotics.PhysicalModel.Proxy.Pose())).Deserialize(reader)))));
            return this;
        }
    }
    
    /// <summary>
    /// Request message for reading the sensor state; a reply arrives on its response port as either
    /// a VEXContactSensor or a Fault.
    /// </summary>
    [Description("Gets the current state of the VEX Limit Sensor.")]
    [XmlType(IncludeInSchema=false)]
    public class Get : Get<GetRequestType, PortSet<VEXContactSensor, Fault>>
    {
        
        public Get()
        {
        }
        
        /// <summary>
        /// Takes the request body only and lets the base class provide the response port.
        /// </summary>
        public Get(GetRequestType body) : 
                base(body)
        {
        }
        
        /// <summary>
        /// Lets the caller supply the response port, so a reply can be routed to a port the caller
        /// is already listening on.
        /// </summary>
        public Get(GetRequestType body, PortSet<VEXContactSensor, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
