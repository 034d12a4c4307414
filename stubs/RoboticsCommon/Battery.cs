// Stand-in for the generic battery contract (its proxy namespace): the contract identifier, the
// battery state, the critical-level request, the battery operations and their port set. Written
// from the project's callers only.
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.Battery.Proxy
{
    /// <summary>The identifier of the generic battery contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/2006/06/battery.html";
    }

    /// <summary>The charge of a battery and the level below which it is critical.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class BatteryState : IDssSerializable, ICloneable
    {
        /// <summary>The full-charge value the percentages refer to.</summary>
        [DataMember]
        public double MaxBatteryPower { get; set; }

        /// <summary>The charge left, as a fraction of MaxBatteryPower.</summary>
        [DataMember]
        public double PercentBatteryPower { get; set; }

        /// <summary>The critical level, as a fraction of MaxBatteryPower.</summary>
        [DataMember]
        public double PercentCriticalBattery { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (BatteryState)target;
            typed.MaxBatteryPower = MaxBatteryPower;
            typed.PercentBatteryPower = PercentBatteryPower;
            typed.PercentCriticalBattery = PercentCriticalBattery;
        }

        public virtual object Clone()
        {
            var clone = new BatteryState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(MaxBatteryPower);
            writer.Write(PercentBatteryPower);
            writer.Write(PercentCriticalBattery);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            MaxBatteryPower = reader.ReadDouble();
            PercentBatteryPower = reader.ReadDouble();
            PercentCriticalBattery = reader.ReadDouble();
            return this;
        }
    }

    /// <summary>A critical battery level (set by a client, or reported when the charge falls below it).</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class UpdateCriticalBattery
    {
        public UpdateCriticalBattery() { }
        public UpdateCriticalBattery(double percentCriticalBattery) { PercentCriticalBattery = percentCriticalBattery; }

        [DataMember]
        public double PercentCriticalBattery { get; set; }
    }

    public partial class Get : Get<GetRequestType, PortSet<BatteryState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<BatteryState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<BatteryState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(BatteryState body) : base(body) { }
        public Replace(BatteryState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public Subscribe() { }
        public Subscribe(SubscribeRequestType body) : base(body) { }
        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class SetCriticalLevel : Update<UpdateCriticalBattery, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetCriticalLevel() { }
        public SetCriticalLevel(UpdateCriticalBattery body) : base(body) { }
        public SetCriticalLevel(UpdateCriticalBattery body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>The operations of the generic battery contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class BatteryOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        Replace,
        Subscribe,
        SetCriticalLevel>
    {
    }
}
