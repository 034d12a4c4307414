// Stand-in for the generic analog sensor array contract (its proxy namespace): the contract
// identifier, the array state (a list of analog sensor states), the array operations and their
// port set. Written from the project's callers only.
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
using AnalogProxy = Microsoft.Robotics.Services.AnalogSensor.Proxy;

namespace Microsoft.Robotics.Services.AnalogSensorArray.Proxy
{
    /// <summary>The identifier of the generic analog sensor array contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html";
    }

    /// <summary>The readings of a set of analog sensors.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class AnalogSensorArrayState : IDssSerializable, ICloneable
    {
        [DataMember]
        public List<AnalogProxy.AnalogSensorState> Sensors { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (AnalogSensorArrayState)target;
            typed.Sensors = BinaryParts.CloneList(Sensors);
        }

        public virtual object Clone()
        {
            var clone = new AnalogSensorArrayState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            BinaryParts.WriteList(writer, Sensors);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Sensors = BinaryParts.ReadList<AnalogProxy.AnalogSensorState>(reader);
            return this;
        }
    }

    public partial class Get : Get<GetRequestType, PortSet<AnalogSensorArrayState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<AnalogSensorArrayState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<AnalogSensorArrayState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(AnalogSensorArrayState body) : base(body) { }
        public Replace(AnalogSensorArrayState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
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

    /// <summary>The operations of the generic analog sensor array contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class AnalogSensorOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        Replace,
        ReliableSubscribe,
        Subscribe>
    {
    }
}
