/*
 * Holds interrupt sensor readings, a uint array and a change counter, and implements the DSS
 * IDssSerializable contract for them. CopyTo makes a deep copy: it builds a fresh array and a
 * fresh InterruptSensorData for each non-null element. Clone applies CopyTo to a new empty
 * instance. Serialize and Deserialize must stay in lockstep: both handle Sensors, then Value, then
 * Changes. Each array is framed by a presence byte, a constant int 1 and a length.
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
    /// InterruptSensorBank
    /// </summary>
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/vex.html", ElementName="InterruptSensorBank")]
    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/vex.html")]
    public class InterruptSensorBank : IDssSerializable, ICloneable
    {

        /// <summary>
        /// Elements may be null; null slots survive copying and the binary form through per-element
        /// flag bytes.
        /// </summary>
        private InterruptSensorData[] _Sensors;    
        private uint[] _Value;
        private uint _Changes;

        public InterruptSensorBank()
        {
        }
        
        [DataMember(Order=-1)]
        public InterruptSensorData[] Sensors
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

		[DataMember(Order = -1)]
		public uint[] Value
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

		[DataMember(Order =-1)]
		public uint Changes
		{
			get
			{
				return _Changes;
			}

			set
			{
				_Changes = value ;
			}

		}


		#region IDssSerializable Members

		/// <summary>
		/// Throws InvalidCastException if target is not an InterruptSensorBank. A null source array
		/// leaves the target's field as it was instead of clearing it.
		/// </summary>
		public virtual void CopyTo(IDssSerializable target)
        {
            InterruptSensorBank casted = (InterruptSensorBank)target;
            if (_Sensors != null)
            {
                int copyLength0 = _Sensors.Length;
                InterruptSensorData[] targetArr0 = new InterruptSensorData[copyLength0];
                for (int i0 = 0; (i0 < copyLength0); i0 = (i0 + 1))
                {
                    InterruptSensorData copyValue1 = null;
                    // A null element stays null in the copy; any other element is copied into a
                    // new object, so the two banks share no sensor instances.
                    if ((_Sensors[i0] != null))
                    {
                        InterruptSensorData value2 = new InterruptSensorData();
                        ((IDssSerializable)(_Sensors[i0])).CopyTo(value2);
                        copyValue1 = value2;
                    }
                    targetArr0[i0] = copyValue1;
                }
                casted._Sensors = targetArr0;
            }
			if (_Value != null)
			{
				int copyLength0 = _Value.Length;
				uint[] targetArr0 = new uint[copyLength0];
				// BlockCopy counts bytes, not elements: for 3 entries ByteLength gives 12, four
				// bytes per uint.
				System.Buffer.BlockCopy(_Value, 0, targetArr0, 0, System.Buffer.ByteLength(_Value));
				casted._Value = targetArr0;
			}
			casted._Changes = _Changes;
		}
        
        public virtual object Clone()
        {
            InterruptSensorBank newObj = new InterruptSensorBank();
            this.CopyTo(newObj);
            return newObj;
        }
        
        /// <summary>
        /// Example: two sensors with the second one null and Value null. That gives 1+4+4 header
        /// bytes, 1+12 for the first sensor, 1 for the null one, 1 for the absent Value and 4 for
        /// Changes, 28 bytes in all.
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
                // Constant 1 written ahead of the length; Deserialize reads it back and skips it,
                // so both sides must keep it for the stream to line up.
                writer.Write(((int)(1)));
                writer.Write(this._Sensors.Length);
                for (int i0 = 0; (i0 < this._Sensors.Length); i0 = (i0 + 1))
                {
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
			if ((this._Value == null))
			{
				writer.Write(((byte)(0)));
			}
			else
			{
				writer.Write(((byte)(1)));
				writer.Write(((int)(1)));
				writer.Write(this._Value.Length);
				for (int i0 = 0; (i0 < this._Value.Length); i0 = (i0 + 1))
				{
					writer.Write(((uint)(this._Value[i0])));
				}
			}
			writer.Write(this._Changes);
		}

 
        /// <summary>
        /// Reads into this instance and returns it. A presence byte of 0 leaves that field
        /// untouched, so on a fresh object it stays null. A negative length makes the array
        /// allocation throw, and a short stream makes the reader throw EndOfStreamException.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            if ((reader.ReadByte() != 0))
            {
                int size0 = reader.ReadInt32();
                int length0 = reader.ReadInt32();
                this._Sensors = new InterruptSensorData[length0];
                for (int i0 = 0; (i0 < length0); i0 = (i0 + 1))
                {
                    if ((reader.ReadByte() != 0))
                    {
                        this._Sensors[i0] = ((InterruptSensorData)(((IDssSerializable)(new InterruptSensorData())).Deserialize(reader)));
                    }
                }
            }
			if ((reader.ReadByte() != 0))
			{
				int size1 = reader.ReadInt32();
				int length1 = reader.ReadInt32();
				this._Value = new uint[length1];
				for (int i1 = 0; (i1 < length1); i1 = (i1 + 1))
				{
					this._Value[i1] = reader.ReadUInt32();
				}
			}
			// Changes has no presence byte and is always read last, after both optional arrays, in
			// the order Serialize wrote them.
			this._Changes = reader.ReadUInt32();
			return this;
		}
        #endregion
    }
}
