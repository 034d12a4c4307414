// Stand-in for the generic GPIO pin array contract (its proxy namespace): the contract
// identifier, one pin and the pin array state, the set-pin request, the pin array operations and
// their port set. Written from the project's callers only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.GpioPinArray.Proxy
{
    /// <summary>The identifier of the generic GPIO pin array contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2011/08/gpiopinarray.html";
    }

    /// <summary>The same contract identifier, under the name a service uses beside its own Contract.</summary>
    public sealed partial class GpioPinArrayServiceContract
    {
        public const string Identifier = Contract.Identifier;
    }

    /// <summary>One general purpose pin: its number, direction and level.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class GpioPinState : IDssSerializable, ICloneable
    {
        [DataContract(Namespace = Contract.Identifier)]
        public enum GpioPinDirection
        {
            Input,
            Output,
        }

        [DataContract(Namespace = Contract.Identifier)]
        public enum GpioPinSignal
        {
            Set,
            Reset,
        }

        [DataMember]
        public int Number { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public GpioPinDirection PinDirection { get; set; }

        [DataMember]
        public GpioPinSignal PinState { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (GpioPinState)target;
            typed.Number = Number;
            typed.Name = Name;
            typed.PinDirection = PinDirection;
            typed.PinState = PinState;
            typed.TimeStamp = TimeStamp;
        }

        public virtual object Clone()
        {
            var clone = new GpioPinState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(Number);
            BinaryParts.WriteString(writer, Name);
            writer.Write((int)PinDirection);
            writer.Write((int)PinState);
            BinaryParts.WriteDateTime(writer, TimeStamp);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Number = reader.ReadInt32();
            Name = BinaryParts.ReadString(reader);
            PinDirection = (GpioPinDirection)reader.ReadInt32();
            PinState = (GpioPinSignal)reader.ReadInt32();
            TimeStamp = BinaryParts.ReadDateTime(reader);
            return this;
        }
    }

    /// <summary>The pins of a device.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class GpioPinArrayState : IDssSerializable, ICloneable
    {
        [DataMember]
        public List<GpioPinState> Pins { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (GpioPinArrayState)target;
            typed.Pins = BinaryParts.CloneList(Pins);
        }

        public virtual object Clone()
        {
            var clone = new GpioPinArrayState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            BinaryParts.WriteList(writer, Pins);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Pins = BinaryParts.ReadList<GpioPinState>(reader);
            return this;
        }
    }

    /// <summary>Sets one pin (the pin named by PinState.Number).</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class SetPinRequestType
    {
        public SetPinRequestType() { }
        public SetPinRequestType(GpioPinState pinState) { PinState = pinState; }

        [DataMember]
        public GpioPinState PinState { get; set; }
    }

    public partial class Get : Get<GetRequestType, PortSet<GpioPinArrayState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<GpioPinArrayState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<GpioPinArrayState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(GpioPinArrayState body) : base(body) { }
        public Replace(GpioPinArrayState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public Subscribe() { }
        public Subscribe(SubscribeRequestType body) : base(body) { }
        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class ReliableSubscribe : ReliableSubscribe<ReliableSubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
    {
        public ReliableSubscribe() { }
        public ReliableSubscribe(ReliableSubscribeRequestType body) : base(body) { }
        public ReliableSubscribe(ReliableSubscribeRequestType body, DsspResponsePort<SubscribeResponseType> responsePort) : base(body, responsePort) { }
    }

    public partial class SetPin : Update<SetPinRequestType, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetPin() : base(new SetPinRequestType(new GpioPinState())) { }
        public SetPin(SetPinRequestType body) : base(body) { }
        public SetPin(SetPinRequestType body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>The operations of the generic GPIO pin array contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class GpioPinArrayOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        Replace,
        ReliableSubscribe,
        Subscribe,
        SetPin>
    {
    }
}
