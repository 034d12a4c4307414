// Stand-in for the generic contact sensor contract (its proxy namespace): the contract
// identifier, one contact sensor and the array state, the array operations and their port set.
// Written from the project's callers only.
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
using PhysicalProxy = Microsoft.Robotics.PhysicalModel.Proxy;

namespace Microsoft.Robotics.Services.ContactSensor.Proxy
{
    /// <summary>The identifier of the generic contact sensor contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/2006/06/contactsensor.html";
    }

    /// <summary>One contact sensor (a bumper or switch) and whether it is pressed.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class ContactSensor : IDssSerializable, ICloneable
    {
        public ContactSensor() { }

        public ContactSensor(int hardwareIdentifier, string name)
        {
            HardwareIdentifier = hardwareIdentifier;
            Name = name;
        }

        [DataMember]
        public int HardwareIdentifier { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Pressed { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public PhysicalProxy.Pose Pose { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (ContactSensor)target;
            typed.HardwareIdentifier = HardwareIdentifier;
            typed.Name = Name;
            typed.Pressed = Pressed;
            typed.TimeStamp = TimeStamp;
            typed.Pose = Pose == null ? null : (PhysicalProxy.Pose)Pose.Clone();
        }

        public virtual object Clone()
        {
            var clone = new ContactSensor();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(HardwareIdentifier);
            BinaryParts.WriteString(writer, Name);
            writer.Write(Pressed);
            BinaryParts.WriteDateTime(writer, TimeStamp);
            BinaryParts.WriteOptional(writer, Pose);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            HardwareIdentifier = reader.ReadInt32();
            Name = BinaryParts.ReadString(reader);
            Pressed = reader.ReadBoolean();
            TimeStamp = BinaryParts.ReadDateTime(reader);
            Pose = BinaryParts.ReadOptional<PhysicalProxy.Pose>(reader);
            return this;
        }
    }

    /// <summary>The contact sensors of a device.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class ContactSensorArrayState : IDssSerializable, ICloneable
    {
        [DataMember]
        public List<ContactSensor> Sensors { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (ContactSensorArrayState)target;
            typed.Sensors = BinaryParts.CloneList(Sensors);
        }

        public virtual object Clone()
        {
            var clone = new ContactSensorArrayState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            BinaryParts.WriteList(writer, Sensors);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Sensors = BinaryParts.ReadList<ContactSensor>(reader);
            return this;
        }
    }

    public partial class Get : Get<GetRequestType, PortSet<ContactSensorArrayState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<ContactSensorArrayState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<ContactSensorArrayState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(ContactSensorArrayState body) : base(body) { }
        public Replace(ContactSensorArrayState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>Updates (or reports a change of) one contact sensor.</summary>
    public partial class Update : Update<ContactSensor, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public Update() { }
        public Update(ContactSensor body) : base(body) { }
        public Update(ContactSensor body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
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

    /// <summary>The operations of the generic contact sensor contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class ContactSensorArrayOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        Replace,
        Update,
        ReliableSubscribe,
        Subscribe>
    {
    }
}
