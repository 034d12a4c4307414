/*
 * Wraps an array of MotorData entries and implements the DSS IDssSerializable contract for it.
 * CopyTo deep-copies the array, creating a new MotorData for each non-null element, and Clone
 * applies it to a new empty instance. The binary form is a presence byte, a constant int 1 and the
 * length. Each element then follows as a flag byte plus, when the flag is 1, that element's own
 * serialized fields. Deserialize reads the same layout back.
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
    /// MotorConfig
    /// </summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="MotorConfig")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class MotorConfig : IDssSerializable, ICloneable
    {
        
        private MotorData[] _Motors;

        public MotorConfig()
        {
        }
        
        [DataMember(Order=-1)]
        public MotorData[] Motors
        {
            get
            {
                return _Motors;
            }
            set
            {
                _Motors = value;
            }
        }
        
        #region IDssSerializable Members

        /// <summary>
        /// Throws InvalidCastException for a target of another type. When Motors is null, the
        /// target keeps whatever array it already had.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            MotorConfig casted = (MotorConfig)target;
            if (_Motors != null)
            {
                int copyLength0 = _Motors.Length;
                MotorData[] targetArr0 = new MotorData[copyLength0];
                for (int i0 = 0; (i0 < copyLength0); i0 = (i0 + 1))
                {
                    MotorData copyValue1 = null;
                    // Null entries are kept as null; each other entry is copied into a new
                    // MotorData so source and copy share no instances.
                    if ((_Motors[i0] != null))
                    {
                        MotorData value2 = new MotorData();
                        ((IDssSerializable)(_Motors[i0])).CopyTo(value2);
                        copyValue1 = value2;
                    }
                    targetArr0[i0] = copyValue1;
                }
                casted._Motors = targetArr0;
            }
        }
        
        public virtual object Clone()
        {
            MotorConfig newObj = new MotorConfig();
            this.CopyTo(newObj);
            return newObj;
        }
        
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((this._Motors == null))
            {
                writer.Write(((byte)(0)));
                // Motors is the only field, so nothing else follows in the stream and returning
                // here ends this object's bytes.
                return;
            }
            writer.Write(((byte)(1)));
            // Constant marker before the length; Deserialize reads and skips it.
            writer.Write(((int)(1)));
            writer.Write(this._Motors.Length);
            for (int i0 = 0; (i0 < this._Motors.Length); i0 = (i0 + 1))
            {
                if ((this._Motors[i0] == null))
                {
                    writer.Write(((byte)(0)));
                }
                else
                {
                    writer.Write(((byte)(1)));
                    ((IDssSerializable)(this._Motors[i0])).Serialize(writer);
                }
            }
        }
        
        /// <summary>
        /// Example: the bytes 1, int 1, int 2, then 0, then 1 followed by one MotorData give a
        /// two-slot array whose first slot is null. A leading 0 leaves Motors unchanged. A negative
        /// length makes the allocation throw.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            if ((reader.ReadByte() != 0))
            {
                int size0 = reader.ReadInt32();
                int length0 = reader.ReadInt32();
                this._Motors = new MotorData[length0];
                for (int i0 = 0; (i0 < length0); i0 = (i0 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._Motors[i0] = ((MotorData)(((IDssSerializable)(new MotorData())).Deserialize(reader)));
                    }
                }
            }
            return this;
        }
        #endregion
    }
}
