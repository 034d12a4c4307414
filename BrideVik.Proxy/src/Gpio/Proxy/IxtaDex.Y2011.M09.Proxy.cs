/*
 * Defines the data contract for the state of a GPIO pin array: a list of per-pin records, each
 * holding a name, a sensor port, a direction, a signal level and a timestamp. Both classes copy
 * through CopyTo, which Clone calls on a fresh instance, and each has a hand-written binary form
 * in which Deserialize must read the same fields in the same order that Serialize wrote them. The
 * array type hands each element's copy and binary encoding to the pin type, and a zero byte marks
 * a missing list or a missing element. The Get message carries a GetRequestType and replies on a
 * port set that takes either the array state or a Fault.
 */
#pragma warning disable 1591

namespace BrideVik.Gpio.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;
    using System.Xml.Serialization;
    
    using Microsoft.Ccr.Core;
    
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    
    using anytype = IxreLix.Proxy;
    using gpiopintype = Microsoft.Robotics.Services.GpioPinArray.Proxy.GpioPinState;


    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gpio.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gpio.html", ElementName="IxtaDexPinArrayState")]
    public class IxtaDexPinArrayState : IDssSerializable, ICloneable
    {
        
        /// <summary>
        /// Null and empty are kept apart: Serialize writes a 0 flag for a null list, but a 1 flag
        /// and a count of 0 for an empty one.
        /// </summary>
        private List<IxtaDexPinState> _Pins;

        public IxtaDexPinArrayState()
        {
        }

        [DataMember(Order=-1)]
        [Description("The set of GPIO pins.")]
        public List<IxtaDexPinState> Pins
        {
            get
            {
                return this._Pins;
            }
            set
            {
                this._Pins = value;
            }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            // The cast throws InvalidCastException if target is not an IxtaDexPinArrayState;
            // despite its name, the variable holds the destination.
            IxtaDexPinArrayState sourceAsIxtaDexPinArrayState = (IxtaDexPinArrayState)target;
            // When this list is null, the target's list is not touched, so a reused target keeps
            // whatever list it had; Clone always copies into a new object.
            if (this._Pins != null)
            {
                int count0 = this._Pins.Count;
                // The new list is sized to the source count, and every non-null element is copied
                // into a new IxtaDexPinState, so no list or element is shared with the source.
                List<IxtaDexPinState> list0 = new List<IxtaDexPinState>(count0);
                for (int i0 = 0; i0 < count0; i0 = i0 + 1)
                {
                    IxtaDexPinState element0;
                    // Null entries stay null at the same index, so positions in the copy match the
                    // source.
                    if ((null != this._Pins[i0]))
                    {
                        IxtaDexPinState local0;
                        ((IDssSerializable)this._Pins[i0]).CopyTo((local0 = new IxtaDexPinState()));
                        element0 = local0;
                    }
                    else
                    {
                        element0 = null;
                    }
                    list0.Add(element0);
                }
                // The target receives the list only after every element has been copied.
                sourceAsIxtaDexPinArrayState._Pins = list0;
            }
        }

        public virtual System.Object Clone()
        {
            IxtaDexPinArrayState clambda = new IxtaDexPinArrayState();
            this.CopyTo(clambda);
            return clambda;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if ((null == this._Pins))
            {
                // A 0 flag marks a null list, and nothing further is written for it.
                writer.Write(((byte)(0)));
            }
            else
            {
                int count2 = this._Pins.Count;
                writer.Write(((byte)(1)));
                // Example: the list [pinA, null] is written as the byte 1, the Int32 2, the byte 1
                // followed by pinA's own fields, and then the byte 0.
                writer.Write(count2);
                for (int i2 = 0; (i2 < count2); i2 = (i2 + 1))
                {
                    if ((null == this._Pins[i2]))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        ((IDssSerializable)this._Pins[i2]).Serialize(writer);
                    }
                }
            }
        }

        public virtual System.Object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads in exactly the order Serialize wrote; a 0 flag leaves _Pins as it was, which
            // is null on a new instance.
            if ((0 != reader.ReadByte()))
            {
                int count2 = reader.ReadInt32();
                this._Pins = new List<IxtaDexPinState>(count2);
                for (int i2 = 0; (i2 < count2); i2 = (i2 + 1))
                {
                    // A null placeholder is added first so that index i2 exists before its flag
                    // decides whether it gets filled.
                    this._Pins.Add(((IxtaDexPinState)(null)));
                    if ((0 != reader.ReadByte()))
                    {
                        // The element reads its own fields from the same reader, which moves the
                        // reader past them for the next flag.
                        this._Pins[i2] = ((IxtaDexPinState)((IDssSerializable)(new IxtaDexPinState())).Deserialize(reader));
                    }
                }
            }
            // Returns this instance, so the caller can use the result directly after casting it.
            return this;
        }
    }

    [DataContract(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gpio.html")]
    [XmlRoot(Namespace="http://schemas.ixrelix.com/2011/09/bridevik.gpio.html", ElementName="IxtaDexPinState")]
    [Description("List of GPIO pins")]
    public class IxtaDexPinState : IDssSerializable, ICloneable
    {
        
        /// <summary>
        /// _Name is the only field that gets a presence flag in the binary form.
        /// </summary>
        private string _Name;
        
        private anytype.SensorPort _SensorPort;
        
        private gpiopintype.GpioPinDirection _PinDirection;
        
        private gpiopintype.GpioPinSignal _PinState;
        
        private DateTime _TimeStamp;

        public IxtaDexPinState()
        {
        }

        [DataMember(Order=-1)]
        [Description("Friendly identifier for the pin.")]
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
        
        [DataMember(Order=-1)]
        [Description("Location identifier for the pin.")]
        public anytype.SensorPort SensorPort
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
        
        [DataMember(Order=-1)]
        [Description("Data direction for the pin.")]
        public gpiopintype.GpioPinDirection PinDirection
        {
            get
            {
                return this._PinDirection;
            }
            set
            {
                this._PinDirection = value;
            }
        }
        
        [DataMember(Order=-1)]
        [Description("Voltage state of the pin.")]
        public gpiopintype.GpioPinSignal PinState
        {
            get
            {
                return this._PinState;
            }
            set
            {
                this._PinState = value;
            }
        }
        
        /// <summary>
        /// Left unset, the value is DateTime.MinValue (0001-01-01T00:00:00), which equals the
        /// DefaultValue given here, so XmlOmitDefaultValue drops it from XML output;
        /// Browsable(false) hides it from property grids.
        /// </summary>
        [DataMember(Order=-1, XmlOmitDefaultValue=true)]
        [Description("Indicates the timestamp of the pin state.")]
        [Browsable(false)]
        [DefaultValueAttribute(typeof(DateTime), "0001-01-01T00:00:00")]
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
        
        public virtual void CopyTo(IDssSerializable target)
        {
            IxtaDexPinState sourceAsIxtaDexPinState = (IxtaDexPinState)target;
            // Plain field assignments; the string is immutable and DateTime is a value type, so
            // changing them on the copy leaves the source unchanged.
            sourceAsIxtaDexPinState._Name = this._Name;
            sourceAsIxtaDexPinState._SensorPort = this._SensorPort;
            sourceAsIxtaDexPinState._PinDirection = this._PinDirection;
            sourceAsIxtaDexPinState._PinState = this._PinState;
            sourceAsIxtaDexPinState._TimeStamp = this._TimeStamp;
        }

        public virtual System.Object Clone()
        {
            IxtaDexPinState clambda = new IxtaDexPinState();
            this.CopyTo(clambda);
            return clambda;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // A null name writes only the 0 flag; otherwise the 1 flag is followed by the string,
            // which BinaryWriter prefixes with its length.
            if ((null == this._Name))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(this._Name);
            }
            // The port, direction and signal are each written as a 4-byte Int32, in the order that
            // Deserialize reads them back.
            writer.Write(((int)(this._SensorPort)));
            writer.Write(((int)(this._PinDirection)));
            writer.Write(((int)(this._PinState)));
            // The timestamp encoding is handled by the DSS helper, and Deserialize reads it back
            // with the matching helper.
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this._TimeStamp, writer);
        }

        public virtual System.Object Deserialize(System.IO.BinaryReader reader)
        {
            // When the flag is 0, _Name keeps its current value instead of being set to null.
            if ((0 != reader.ReadByte()))
            {
                this._Name = reader.ReadString();
            }
            // Reads the three Int32 values back in the order they were written: port, then
            // direction, then signal.
            this._SensorPort = ((anytype.SensorPort)(reader.ReadInt32()));
            this._PinDirection = ((gpiopintype.GpioPinDirection)(reader.ReadInt32()));
            this._PinState = ((gpiopintype.GpioPinSignal)(reader.ReadInt32()));
            this._TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }

    /// <summary>
    /// IXTADEX State Operation.
    /// </summary>
    [Description("Gets the current state of the VEX Digital IO Sensor.")]
    [XmlType(IncludeInSchema = false)]
    public class Get : Get<GetRequestType, PortSet<IxtaDexPinArrayState, Fault>>
    {
        /// <summary>
        /// Get Operation
        /// </summary>
        public Get()
        {
        }

        /// <summary>
        /// Get Operation
        /// </summary>
        public Get(GetRequestType body)
            : base(body)
        {
        }

        /// <summary>
        /// Get Operation
        /// </summary>
        public Get(GetRequestType body, PortSet<IxtaDexPinArrayState, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
}

#pragma warning restore 1591
