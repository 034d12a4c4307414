/*
 * Collects port sensor entries, an array of ushort analog readings, an array of bool binary
 * readings and a change counter, and implements the DSS IDssSerializable contract for them. CopyTo
 * builds new arrays, so the copy shares no array or PortSensorData instance with the source, and
 * Clone applies it to a fresh object. Serialize writes Sensors, AnalogValues, BinaryValues and
 * then Changes. Deserialize must read in exactly that order, since nothing in the stream names the
 * fields.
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
    /// SensorConfig
    /// </summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="SensorConfig")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class SensorConfig : IDssSerializable, ICloneable
    {
        
        /// <summary>
        /// Null slots are allowed and kept as null through CopyTo and the binary form.
        /// </summary>
        private PortSensorData[] _Sensors;
        
        /// <summary>
        /// AnalogValues
        /// </summary>
        private ushort[] _AnalogValues;
        
        private bool[] _BinaryValues;
        
        private uint _Changes;

        public SensorConfig()
        {
        }
        
        [DataMember(Order=-1)]
        public PortSensorData[] Sensors
        {
            get
            {
                return _Sensors;
            }
            set
            {
                _Sensors = value;
            }
        }
        
        [DataMember(Order=-1)]
        public ushort[] AnalogValues
        {
            get
            {
                return _AnalogValues;
            }
            set
            {
                _AnalogValues = value;
            }
        }
        
        [DataMember(Order=-1)]
        public bool[] BinaryValues
        {
            get
            {
                return _BinaryValues;
            }
            set
            {
                _BinaryValues = value;
            }
        }
        
        [DataMember(Order=-1)]
        public uint Changes
        {
            get
            {
                return _Changes;
            }
            set
            {
                _Changes = value;
            }
        }
        
        #region IDssSerializable Members

        /// <summary>
        /// Throws InvalidCastException for a target of another type. A null source array leaves the
        /// matching target array untouched; only non-null arrays replace the target's.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorConfig casted = (SensorConfig)target;
            if (_Sensors != null)
            {
                int copyLength0 = _Sensors.Length;
                PortSensorData[] targetArr0 = new PortSensorData[copyLength0];
                for (int i0 = 0; (i0 < copyLength0); i0 = (i0 + 1))
                {
                    PortSensorData copyValue1 = null;
                    // Each non-null entry gets a new PortSensorData filled by that entry's own
                    // CopyTo.
                    if ((_Sensors[i0] != null))
                    {
                        PortSensorData value2 = new PortSensorData();
                        ((IDssSerializable)(_Sensors[i0])).CopyTo(value2);
                        copyValue1 = value2;
                    }
                    targetArr0[i0] = copyValue1;
                }
                casted._Sensors = targetArr0;
            }
            if (_AnalogValues != null)
            {
                int copyLength0 = _AnalogValues.Length;
                ushort[] targetArr0 = new ushort[copyLength0];
                // ByteLength returns the size in bytes, two per ushort, so 5 readings copy 10
                // bytes.
                System.Buffer.BlockCopy(_AnalogValues, 0, targetArr0, 0, System.Buffer.ByteLength(_AnalogValues));
                casted._AnalogValues = targetArr0;
            }
            if (_BinaryValues != null)
            {
                int copyLength0 = _BinaryValues.Length;
                bool[] targetArr0 = new bool[copyLength0];
                // A bool takes one byte in the array, so ByteLength equals the element count here.
                System.Buffer.BlockCopy(_BinaryValues, 0, targetArr0, 0, System.Buffer.ByteLength(_BinaryValues));
                casted._BinaryValues = targetArr0;
            }
            casted._Changes = _Changes;
        }
        
        public virtual object Clone()
        {
            SensorConfig newObj = new SensorConfig();
            this.CopyTo(newObj);
            return newObj;
        }
        
        /// <summary>
        /// Each array is framed by a presence byte, a constant int 1 and its length. Example:
        /// AnalogValues with 3 readings takes 1+4+4+3*2 = 15 bytes, and BinaryValues with 4 flags
        /// takes 1+4+4+4 = 13 bytes.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            if ((this._Sensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._Sensors.Length);
                for (int i0 = 0; (i0 < this._Sensors.Length); i0 = (i0 + 1))
                {
                    // The per-entry flag lets a null element round-trip; a 1 is followed by that
                    // entry's 6 bytes.
                    if ((this._Sensors[i0] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        ((IDssSerializable)(this._Sensors[i0])).Serialize(writer);
                    }
                }
            }
            if ((this._AnalogValues == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._AnalogValues.Length);
                for (int i0 = 0; (i0 < this._AnalogValues.Length); i0 = (i0 + 1))
                {
                    writer.Write(((ushort)(this._AnalogValues[i0])));
                }
            }
            if ((this._BinaryValues == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(((int)(1)));
                writer.Write(this._BinaryValues.Length);
                for (int i0 = 0; (i0 < this._BinaryValues.Length); i0 = (i0 + 1))
                {
                    // BinaryWriter writes each bool as one byte, which ReadBoolean reads back.
                    writer.Write(((bool)(this._BinaryValues[i0])));
                }
            }
            // Changes has no presence byte; it is always the last 4 bytes of this object.
            writer.Write(((uint)(this._Changes)));
        }

 
        /// <summary>
        /// Reads into this instance and returns it, and an array whose presence byte is 0 keeps its
        /// previous value. Each size value is the constant written by Serialize and is skipped. The
        /// length after it sizes the new array, and a negative length makes the allocation throw.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            if ((reader.ReadByte() != 0))
            {
                int size0 = reader.ReadInt32();
                int length0 = reader.ReadInt32();
                this._Sensors = new PortSensorData[length0];
                for (int i0 = 0; (i0 < length0); i0 = (i0 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._Sensors[i0] = ((PortSensorData)(((IDssSerializable)(new PortSensorData())).Deserialize(reader)));
                    }
                }
            }
            if ((reader.ReadByte() != 0))
            {
                int size1 = reader.ReadInt32();
                int length1 = reader.ReadInt32();
                this._AnalogValues = new ushort[length1];
                for (int i1 = 0; (i1 < length1); i1 = (i1 + 1))
                {
                    this._AnalogValues[i1] = reader.ReadUInt16();
                }
            }
            if ((reader.ReadByte() != 0))
            {
                int size2 = reader.ReadInt32();
                int length2 = reader.ReadInt32();
                this._BinaryValues = new bool[length2];
                for (int i2 = 0; (i2 < length2); i2 = (i2 + 1))
                {
                    this._BinaryValues[i2] = reader.ReadBoolean();
                }
            }
            // Read unconditionally, after all three optional arrays.
            this._Changes = reader.ReadUInt32();
            return this;
        }
        #endregion
    }
}
