/*
 * Represents one motor setting, a string type and an int value, with the DSS IDssSerializable
 * copy, clone and binary methods. CopyTo assigns the same string reference to the target; strings
 * are immutable in .NET. In the binary form the string sits behind a flag byte, and the int always
 * follows it.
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
    /// MotorData
    /// </summary>
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="MotorData")]
    public class MotorData : IDssSerializable, ICloneable
    {
        
        private string _Type;
        
        private int _Value;

        public MotorData()
        {
        }
        
        [DataMember(Order=-1)]
        public string Type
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
        public int Value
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
        
        #region IDssSerializable Members

        public virtual void CopyTo(IDssSerializable target)
        {
            MotorData casted = (MotorData)target;
            casted._Type = _Type;
            casted._Value = _Value;
        }
        
        public virtual object Clone()
        {
            MotorData newObj = new MotorData();
            this.CopyTo(newObj);
            return newObj;
        }
        
        public virtual void Serialize(BinaryWriter writer)
        {
            // BinaryWriter.Write(string) does not accept null, so a 0 flag stands for a null Type.
            // A 1 flag is followed by the length-prefixed string.
            if ((this._Type == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((string)(this._Type)));
            }
            // Value is written whether or not Type is present, always as the last 4 bytes.
            writer.Write(((int)(this._Value)));
        }
        
        public virtual object Deserialize(BinaryReader reader)
        {
            // With a 0 flag Type is left as it was. Value is read in either case, from the four
            // bytes right after the optional string.
            if ((reader.ReadByte() != 0))
            {
                this._Type = reader.ReadString();
            }
            this._Value = reader.ReadInt32();
            return this;
        }
        #endregion
    }
}
