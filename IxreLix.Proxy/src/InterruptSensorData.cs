/*
 * Represents one interrupt sensor reading: a sensor type, a uint value and a port, with the DSS
 * IDssSerializable copy, clone and binary methods. Every field is a value type, so CopyTo is a
 * plain field copy. Serialize always writes a fixed 12 bytes: the type as an int, the value, and
 * the port as an int.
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
    /// InterruptSensorData
    /// </summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="InterruptSensorData")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class InterruptSensorData : IDssSerializable, ICloneable
    {

        private SensorDefinition.SensorType _Type;    
        private uint _Value;
        private SensorPort _Port;

        public InterruptSensorData()
        {
        }
        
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
        public uint Value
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

		[DataMember(Order = -1)]
		public SensorPort Port
		{
			get
			{
				return _Port;
			}
			set
			{
				_Port = value;
			}
		}

		#region IDssSerializable Members

		public virtual void CopyTo(IDssSerializable target)
        {
            InterruptSensorData casted = (InterruptSensorData)target;
            casted._Type = _Type;
            casted._Value = _Value;
			casted._Port = _Port;
		}
        
        public virtual object Clone()
        {
            InterruptSensorData newObj = new InterruptSensorData();
            this.CopyTo(newObj);
            return newObj;
        }
        
        /// <summary>
        /// No presence byte is written here; InterruptSensorBank writes the flag for each element
        /// before calling this.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(((int)(this._Type)));
            writer.Write(((uint)(this._Value)));
			writer.Write((int)this._Port);
		}
         
        public virtual object Deserialize(BinaryReader reader)
        {
            // Read order must match Serialize: type, value, port. Integers are cast back to the
            // enums without range checks, so an unknown number yields a value outside the named
            // members.
            this._Type = ((SensorDefinition.SensorType)(reader.ReadInt32()));
            this._Value = reader.ReadUInt32();
			this._Port = (SensorPort)reader.ReadInt32();
			return this;
        }
        #endregion
    }
}
