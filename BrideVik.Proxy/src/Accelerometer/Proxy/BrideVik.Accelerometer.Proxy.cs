/*
 * Defines the data contract for an accelerometer reading and the DSS message that requests it.
 * ZalsaTorState holds three axis sensor ports, a range jumper flag, a name, X, Y and Z
 * acceleration values, a timestamp and a pose. Its attributes shape the DSS XML form, while
 * Serialize and Deserialize handle the binary form and must read and write the fields in the same
 * order. Clone builds a fresh instance and fills it through CopyTo, which assigns field by field.
 * Get is a DSSP Get operation whose response port receives either a ZalsaTorState or a SOAP fault.
 */
namespace BrideVik.Accelerometer.Proxy
{
    
    
    /// <summary>
    /// Both attributes use the same namespace, so the DSS data contract and the XML root element
    /// named ZalsaTorState stay in one namespace.
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContractAttribute(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.accelerometer.html")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.accelerometer.html", ElementName="ZalsaTorState")]
    public class ZalsaTorState : Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {

        /// <summary>
        /// CopyTo, Serialize and Deserialize read and write these backing fields directly rather
        /// than the properties, so any logic later added to a setter is bypassed on those paths.
        /// </summary>
        private IxreLix.Proxy.SensorPort _SensorPortX;

        private IxreLix.Proxy.SensorPort _SensorPortY;

        private IxreLix.Proxy.SensorPort _SensorPortZ;

        private bool _HasRangeJumper;

        private string _Name;

        /// <summary>
        /// Acceleration values are stored as given; nothing in this class scales them or checks
        /// their range, and the range jumper flag does not change how they are kept.
        /// </summary>
        private double _X;

        private double _Y;

        private double _Z;

        /// <summary>
        /// A new instance starts at 0001-01-01T00:00:00, the same value named in the DefaultValue
        /// attribute on TimeStamp, so with XmlOmitDefaultValue an unset timestamp is left out of
        /// the XML.
        /// </summary>
        private System.DateTime _TimeStamp;

        private Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose;

        /// <summary>
        /// All fields keep their type defaults, and Name stays null, which Serialize covers with
        /// its presence marker byte.
        /// </summary>
        public ZalsaTorState()
        {
        }

        /// <summary>
        ///The sensor port in which the X axis is plugged.
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Description("The sensor port in which the X axis is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortX
        {
            get
            {
                return this._SensorPortX;
            }
            set
            {
                this._SensorPortX = value;
            }
        }

        /// <summary>
        ///The sensor port in which the Y axis is plugged.
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Description("The sensor port in which the Y axis is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortY
        {
            get
            {
                return this._SensorPortY;
            }
            set
            {
                this._SensorPortY = value;
            }
        }

        /// <summary>
        ///The sensor port in which the Z axis is plugged.
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Description("The sensor port in which the Z axis is plugged.")]
        public IxreLix.Proxy.SensorPort SensorPortZ
        {
            get
            {
                return this._SensorPortZ;
            }
            set
            {
                this._SensorPortZ = value;
            }
        }

        /// <summary>
        ///Whether the range jumper has been installed.
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Description("Whether the range jumper has been installed.")]
        public bool HasRangeJumper
        {
            get
            {
                return this._HasRangeJumper;
            }
            set
            {
                this._HasRangeJumper = value;
            }
        }

        /// <summary>
        ///The descriptive name for this sensor.
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Description("The descriptive name for this sensor.")]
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
        ///Current X acceleration
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Current X acceleration")]
        public double X
        {
            // Browsable(false) keeps X, Y, Z and TimeStamp out of property grids, while DataMember
            // still includes them in serialization.
            get
            {
                return this._X;
            }
            set
            {
                this._X = value;
            }
        }

        /// <summary>
        ///Current Y acceleration
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Current Y acceleration")]
        public double Y
        {
            get
            {
                return this._Y;
            }
            set
            {
                this._Y = value;
            }
        }

        /// <summary>
        ///Current Z acceleration
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Current Z acceleration")]
        public double Z
        {
            get
            {
                return this._Z;
            }
            set
            {
                this._Z = value;
            }
        }

        /// <summary>
        ///Identifies the timestamp of the accelerometer reading.
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1, XmlOmitDefaultValue = true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Identifies the timestamp of the accelerometer reading.")]
        [System.ComponentModel.DefaultValue(typeof(System.DateTime), "0001-01-01T00:00:00")]
        public System.DateTime TimeStamp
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
        ///The position and orientation of the accelerometer.
        ///</summary>
        [Microsoft.Dss.Core.Attributes.DataMemberAttribute(Order = -1)]
        [System.ComponentModel.Description("The position and orientation of the accelerometer.")]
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
        /// Overwrites each field of the target with this instance's value by plain assignment, so
        /// Name and Pose are passed on as assigned values rather than rebuilt. A target of another
        /// type makes the cast throw InvalidCastException, and a null target passes the cast but
        /// fails at the first field write.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            BrideVik.Accelerometer.Proxy.ZalsaTorState typedTarget = (BrideVik.Accelerometer.Proxy.ZalsaTorState)(target);
            typedTarget._SensorPortX = this._SensorPortX;
            typedTarget._SensorPortY = this._SensorPortY;
            typedTarget._SensorPortZ = this._SensorPortZ;
            typedTarget._HasRangeJumper = this._HasRangeJumper;
            typedTarget._Name = this._Name;
            typedTarget._X = this._X;
            typedTarget._Y = this._Y;
            typedTarget._Z = this._Z;
            typedTarget._TimeStamp = this._TimeStamp;
            typedTarget._Pose = this._Pose;
        }

        /// <summary>
        /// Returns a new ZalsaTorState filled through CopyTo, so it follows the same copy rules;
        /// callers get an object and must cast it back.
        /// </summary>
        public virtual object Clone()
        {
            BrideVik.Accelerometer.Proxy.ZalsaTorState clone = new BrideVik.Accelerometer.Proxy.ZalsaTorState();
            this.CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// The fixed write order is three ports as 4-byte ints, a 1-byte bool, the name with its
        /// marker, three 8-byte doubles, the timestamp, then the pose. Deserialize reads in exactly
        /// this order, so reordering or adding a field here without the same change there misreads
        /// every field after it.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(((int)(this._SensorPortX)));
            writer.Write(((int)(this._SensorPortY)));
            writer.Write(((int)(this._SensorPortZ)));
            writer.Write(this._HasRangeJumper);
            // BinaryWriter cannot write a null string, so a marker byte records whether a name is
            // present. A null name writes only the byte 0, while the name "Ab" writes 1, a length
            // prefix of 2 and the two characters, four bytes in all.
            if ((this._Name == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(this._Name);
            }
            writer.Write(this._X);
            writer.Write(this._Y);
            writer.Write(this._Z);
            // The DSS helper writes the DateTime so that its DeserializeDateTime counterpart in
            // Deserialize reads back the same layout.
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this._TimeStamp, writer);
            ((Microsoft.Dss.Core.IDssSerializable)(this._Pose)).Serialize(writer);
        }

        /// <summary>
        /// Fills this instance from the reader in the order Serialize used and returns this same
        /// instance rather than a new one. If the data ends early, the reader throws partway
        /// through, and the fields read before that point are already overwritten.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this._SensorPortX = ((IxreLix.Proxy.SensorPort)(reader.ReadInt32()));
            this._SensorPortY = ((IxreLix.Proxy.SensorPort)(reader.ReadInt32()));
            this._SensorPortZ = ((IxreLix.Proxy.SensorPort)(reader.ReadInt32()));
            this._HasRangeJumper = reader.ReadBoolean();
            // A nonzero marker means a length-prefixed string follows; when the marker is 0, no
            // string is read.
            if ((reader.ReadByte() != 0))
            {
                this._Name = reader.ReadString();
            }
            this._X = reader.ReadDouble();
            this._Y = reader.ReadDouble();
            this._Z = reader.ReadDouble();
            this._TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // The pose is read by calling Deserialize through the DSS interface on a default Pose
            // value and casting the returned object back to Pose.
            this._Pose = ((Microsoft.Robotics.PhysicalModel.Proxy.Pose)(((Microsoft.Dss.Core.IDssSerializable)(default(Microsoft.Robotics.PhysicalModel.Proxy.Pose))).Deserialize(reader)));
            return this;
        }
    }

    /// <summary>
    ///Gets the current state of the FENROTEC Accelerometer Sensor.
    ///</summary>
    [System.ComponentModel.Description("Gets the current state of the FENROTEC Accelerometer Sensor.")]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, Microsoft.Ccr.Core.PortSet<BrideVik.Accelerometer.Proxy.ZalsaTorState, W3C.Soap.Fault>>
    {
        
        /// <summary>
        ///Constructor
        ///</summary>
        public Get() : 
                base()
        {
        }
        
        /// <summary>
        ///Constructor
        ///</summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : 
                base(body)
        {
        }
        
        /// <summary>
        ///Constructor
        ///</summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, Microsoft.Ccr.Core.PortSet<BrideVik.Accelerometer.Proxy.ZalsaTorState, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
