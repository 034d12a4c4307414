/*
 * Holds the state of single pins and of the whole pin array that the service exchanges, and
 * converts it to and from the generic GPIO pin array types. IxtaDexPinArrayState owns a list of
 * IxtaDexPinState entries. Its copy, clone and binary methods hand each entry to that pin's own
 * method. A new pin field therefore has to be added to the pin's CopyTo, Clone, Serialize and
 * Deserialize together. The binary form is a pin count followed by each pin's fields in a fixed
 * order, and reading has to follow that order exactly.
 */
using System;
using System.IO;
using System.ComponentModel;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Robotics.Services.GpioPinArray.Proxy;
using System.Collections.Generic;
using IxreLix.Proxy;
using Microsoft.Dss.Services.Serializer;


namespace BrideVik.Gpio
{
    /// <summary>
    /// One pin as this service stores it; its SensorPort maps to the generic pin Number by an
    /// integer cast in both directions.
    /// </summary>
    [DataContract]
    [Description("List of GPIO pins")]
    public class IxtaDexPinState : IDssSerializable, ICloneable
    {

        /// <summary>
        /// Friendly name for the pin.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Friendly identifier for the pin.")]
        public string Name;

        /// <summary>
        /// Analog/digital pin number.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Location identifier for the pin.")]
        public SensorPort SensorPort;

        /// <summary>
        /// Indicates if the pin is input or output.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Data direction for the pin.")]
        public GpioPinState.GpioPinDirection PinDirection;

        /// <summary>
        /// For digital pins, indicates if the state is High or Low.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("Voltage state of the pin.")]
        public GpioPinState.GpioPinSignal PinState;

        /// <summary>
        /// Time of the event.
        /// </summary>
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        [Browsable(false)]
        [Description("Indicates the timestamp of the pin state.")]
        public DateTime TimeStamp;

        /// <summary>
        /// Throws ArgumentException unless the target is a IxtaDexPinState; all fields are plain
        /// values or a string, so field assignment is a full copy.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            IxtaDexPinState copyTo = target as IxtaDexPinState;
            if (copyTo == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);

            copyTo.Name = Name;
            copyTo.PinDirection = PinDirection;
            copyTo.PinState = PinState;
            copyTo.SensorPort = SensorPort;
            copyTo.TimeStamp = TimeStamp;
        }

        public object Clone()
        {
            // Builds a new instance instead of calling CopyTo, so later changes to either the
            // clone or this pin do not affect the other.
            IxtaDexPinState clone = new IxtaDexPinState()
            {
                Name = this.Name,
                SensorPort = this.SensorPort,
                PinDirection = this.PinDirection,
                PinState = this.PinState,
                TimeStamp = this.TimeStamp
            };

            return clone;
        }

        /// <summary>
        /// Fills the caller's object and returns that same object, so a fresh GpioPinState can be
        /// passed inline; values already on it are overwritten field by field.
        /// </summary>
        public GpioPinState ToGenericState(GpioPinState genericState)
        {
            genericState.Name = Name;
            // The port's enum value becomes the pin number; for example, a port whose value is 3
            // gives Number 3.
            genericState.Number = (int)SensorPort;
            genericState.PinDirection = PinDirection;
            genericState.PinState = PinState;
            genericState.TimeStamp = TimeStamp;
            return genericState;
        }

        public void Serialize(BinaryWriter writer)
        {
            // BinaryWriter.Write(string) throws on a null Name, so a pin with no name is written
            // with an empty one.
            writer.Write(Name ?? string.Empty);
            // Enums are written as Int32 values in the order Deserialize reads them: direction,
            // signal, then port.
            writer.Write((int)PinDirection);
            writer.Write((int)PinState);
            writer.Write((int)SensorPort);
            BinarySerializationHelper.SerializeDateTime(TimeStamp, writer);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            // Reads the fields in exactly the order Serialize wrote them; a pin saved with a null
            // Name comes back with an empty Name, not null.
            Name = reader.ReadString();
            PinDirection = (GpioPinState.GpioPinDirection)reader.ReadInt32();
            PinState = (GpioPinState.GpioPinSignal)reader.ReadInt32();
            SensorPort = (SensorPort)reader.ReadInt32();
            TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }


    /// <summary>
    /// The pin array sent back as the Get response; the constructor creates the list, and
    /// Deserialize and CopyTo refill that list instead of replacing it.
    /// </summary>
    [DataContract]
    public class IxtaDexPinArrayState : IDssSerializable, ICloneable
    {
        /// <summary>
        /// List of individual pin states.
        /// </summary>
        /// <seealso cref="IxtaDexPinState"/>
        [DataMember(Order = -1)]
        [Description("The set of GPIO pins.")]
        public List<IxtaDexPinState> Pins;

        public IxtaDexPinArrayState()
        {
            Pins = new List<IxtaDexPinState>();
        }

        public GpioPinArrayState ToGenericState(GpioPinArrayState genericState)
        {
            // Clears the target's list first, so the result holds one entry per pin here, in the
            // same order; the target's Pins list must already exist.
            genericState.Pins.Clear();
            foreach (IxtaDexPinState pin in Pins)
            {
                GpioPinState gpioState = new GpioPinState();
                genericState.Pins.Add(pin.ToGenericState(gpioState));
            }
            return genericState;
        }

        /// <summary>
        /// Replaces this array's pins with the generic pins whose Number lies in 0 through 16
        /// inclusive, and drops the others without error; for example, Numbers 2, 17 and -1 give a
        /// single pin on port 2.
        /// </summary>
        public void FromGenericState( GpioPinArrayState genericState )
        {
            this.Pins.Clear();
            foreach (GpioPinState gpioState in genericState.Pins)
            {
                if ((gpioState.Number >= 0) && (gpioState.Number <= 16))
                {
                    IxtaDexPinState digitalPin = new IxtaDexPinState();
                    digitalPin.Name = gpioState.Name;
                    digitalPin.PinDirection = gpioState.PinDirection;
                    digitalPin.PinState = gpioState.PinState;
                    digitalPin.SensorPort = (SensorPort)gpioState.Number;
                    digitalPin.TimeStamp = gpioState.TimeStamp;
                    this.Pins.Add(digitalPin);
                }
            }
        }

        #region IDssSerializable Members

        public virtual void CopyTo(IDssSerializable target)
        {
            IxtaDexPinArrayState copyTo = target as IxtaDexPinArrayState;
            if (copyTo == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);

            // Clearing first makes the target an exact copy rather than an append, and cloning
            // each pin means the two arrays share no pin objects.
            copyTo.Pins.Clear();
            foreach (IxtaDexPinState pin in this.Pins)
            {
                copyTo.Pins.Add((IxtaDexPinState)pin.Clone());
            }
        }

        public object Clone()
        {
            IxtaDexPinArrayState clone = new IxtaDexPinArrayState();
            foreach (IxtaDexPinState pin in this.Pins)
            {
                clone.Pins.Add((IxtaDexPinState)pin.Clone());
            }
            return clone;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The count comes first as an Int32 so Deserialize knows how many pins to read; an
            // empty list writes only the count 0.
            writer.Write(Pins.Count);	//Count
            foreach (IxtaDexPinState state in this.Pins)
            {
                state.Serialize(writer);
            }
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Existing pins are discarded before reading, so deserializing into a used instance
            // does not append to it.
            Pins.Clear();
            int count = reader.ReadInt32();	//Count
            for (int i = 0; i < count; ++i)
            {
                // Each pin reads its own fields from the stream, which leaves the reader
                // positioned at the next pin.
                IxtaDexPinState element = new IxtaDexPinState();
                element.Deserialize(reader);
                Pins.Add(element);
            }
            return this;
        }
        #endregion
    }
}
