// Stand-in for the generic encoder contract (its proxy namespace): the contract identifier, the
// encoder state, the tick-count and reset requests, the encoder operations and their port set.
// Written from the project's callers only.
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.Encoder.Proxy
{
    /// <summary>The identifier of the generic encoder contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/encoder.html";
    }

    /// <summary>The state of a rotary encoder.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class EncoderState : IDssSerializable, ICloneable
    {
        public EncoderState() { }

        public EncoderState(int hardwareIdentifier, int ticksPerRevolution)
        {
            HardwareIdentifier = hardwareIdentifier;
            TicksPerRevolution = ticksPerRevolution;
        }

        /// <summary>The same, for a caller that holds the count as an unsigned constant.</summary>
        public EncoderState(int hardwareIdentifier, uint ticksPerRevolution)
            : this(hardwareIdentifier, checked((int)ticksPerRevolution))
        {
        }

        [DataMember]
        public int HardwareIdentifier { get; set; }

        [DataMember]
        public int TicksPerRevolution { get; set; }

        /// <summary>The shaft angle in radians.</summary>
        [DataMember]
        public double CurrentAngle { get; set; }

        /// <summary>The raw count last read from the hardware.</summary>
        [DataMember]
        public int CurrentReading { get; set; }

        [DataMember]
        public int TicksSinceReset { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (EncoderState)target;
            typed.HardwareIdentifier = HardwareIdentifier;
            typed.TicksPerRevolution = TicksPerRevolution;
            typed.CurrentAngle = CurrentAngle;
            typed.CurrentReading = CurrentReading;
            typed.TicksSinceReset = TicksSinceReset;
            typed.TimeStamp = TimeStamp;
        }

        public virtual object Clone()
        {
            var clone = new EncoderState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(HardwareIdentifier);
            writer.Write(TicksPerRevolution);
            writer.Write(CurrentAngle);
            writer.Write(CurrentReading);
            writer.Write(TicksSinceReset);
            BinaryParts.WriteDateTime(writer, TimeStamp);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            HardwareIdentifier = reader.ReadInt32();
            TicksPerRevolution = reader.ReadInt32();
            CurrentAngle = reader.ReadDouble();
            CurrentReading = reader.ReadInt32();
            TicksSinceReset = reader.ReadInt32();
            TimeStamp = BinaryParts.ReadDateTime(reader);
            return this;
        }
    }

    /// <summary>A new tick count and when it was read.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class UpdateTickCountRequest
    {
        public UpdateTickCountRequest() { }

        public UpdateTickCountRequest(DateTime timeStamp, int count)
        {
            TimeStamp = timeStamp;
            Count = count;
        }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public int Count { get; set; }
    }

    /// <summary>Resets the tick count.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class ResetCounter
    {
    }

    public partial class Get : Get<GetRequestType, PortSet<EncoderState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<EncoderState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<EncoderState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(EncoderState body) : base(body) { }
        public Replace(EncoderState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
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

    public partial class Reset : Update<ResetCounter, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public Reset() { }
        public Reset(ResetCounter body) : base(body) { }
        public Reset(ResetCounter body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class UpdateTickCount : Update<UpdateTickCountRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public UpdateTickCount() { }
        public UpdateTickCount(UpdateTickCountRequest body) : base(body) { }
        public UpdateTickCount(UpdateTickCountRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>The operations of the generic encoder contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class EncoderOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        Replace,
        ReliableSubscribe,
        Subscribe,
        Reset,
        UpdateTickCount>
    {
    }
}
