/*
 * Represents a port sensor reading made of a sensor type and a 16-bit value, with the DSS
 * IDssSerializable copy, clone and binary methods. Both fields are value types, so CopyTo copies
 * them directly. Serialize writes a fixed 6 bytes: the type as a 4-byte int and the value as 2
 * bytes. SensorConfig stores these in its Sensors array and writes their presence flags.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Xml = System.Xml;


namespace IxreLix.Proxy
{
    /// <summary>
    /// PortSensorData
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="PortSensorData")]
    public class PortSensorData : IDssSerializable, ICloneable
    {
        
        /// <summary>
        /// Sensor
        /// </summary>
        private SensorDefinition.SensorType _Type;
        
        /// <summary>
        /// Value
        /// </summary>
        private ushort _Value;
        
        #region constructors

        public PortSensorData()
        {
        }
        #endregion
        
        #region property declarations
        
        [DataMember(Order=-1)]
        public SensorDefinition.SensorType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        
        [DataMember(Order=-1)]
        public ushort Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        #endregion
        
        #region IDssSerializable Members

        /// <summary>
        /// Throws InvalidCastException if target is another type.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            PortSensorData casted = (PortSensorData)target;
            casted._Type = _Type;
            casted._Value = _Value;
        }
        
        public virtual object Clone()
        {
            PortSensorData newObj = new PortSensorData();
            this.CopyTo(newObj);
            return newObj;
        }
        
        public virtual void Serialize(BinaryWriter writer)
        {
            // Field order and widths must match Deserialize: int first, then ushort.
            writer.Write(((int)(this._Type)));
            writer.Write(((ushort)(this._Value)));
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            // The int is cast back to the enum without checking that it names a defined member.
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            this._Value = reader.ReadUInt16();
            return this;
        }
        #endregion
    }
}
