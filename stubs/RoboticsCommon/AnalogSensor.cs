// Stand-in for the generic analog sensor contract (its proxy namespace): the contract
// identifier, the analog sensor state, the sensor operations and their port set. Written from
// the project's callers only.
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using PhysicalProxy = Microsoft.Robotics.PhysicalModel.Proxy;

namespace Microsoft.Robotics.Services.AnalogSensor.Proxy
{
    /// <summary>The identifier of the generic analog sensor contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html";
    }

    /// <summary>One analog reading: raw, its range, and normalized.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class AnalogSensorState : IDssSerializable, ICloneable
    {
        [DataMember]
        public int HardwareIdentifier { get; set; }

        [DataMember]
        public double RawMeasurement { get; set; }

        [DataMember]
        public double RawMeasurementRange { get; set; }

        [DataMember]
        public double NormalizedMeasurement { get; set; }

        /// <summary>The reading as a percentage of its range.</summary>
        [DataMember]
        public double PercentMeasurement { get; set; }

        /// <summary>How often the sensor is read, in milliseconds.</summary>
        [DataMember]
        public double UpdateInterval { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public PhysicalProxy.Pose Pose { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (AnalogSensorState)target;
            typed.HardwareIdentifier = HardwareIdentifier;
            typed.RawMeasurement = RawMeasurement;
            typed.RawMeasurementRange = RawMeasurementRange;
            typed.NormalizedMeasurement = NormalizedMeasurement;
            typed.PercentMeasurement = PercentMeasurement;
            typed.UpdateInterval = UpdateInterval;
            typed.TimeStamp = TimeStamp;
            typed.Pose = Pose == null ? null : (PhysicalProxy.Pose)Pose.Clone();
        }

        public virtual object Clone()
        {
            var clone = new AnalogSensorState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(HardwareIdentifier);
            writer.Write(RawMeasurement);
            writer.Write(RawMeasurementRange);
            writer.Write(NormalizedMeasurement);
            writer.Write(PercentMeasurement);
            writer.Write(UpdateInterval);
            BinaryParts.WriteDateTime(writer, TimeStamp);
            BinaryParts.WriteOptional(writer, Pose);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            HardwareIdentifier = reader.ReadInt32();
            RawMeasurement = reader.ReadDouble();
            RawMeasurementRange = reader.ReadDouble();
            NormalizedMeasurement = reader.ReadDouble();
            PercentMeasurement = reader.ReadDouble();
            UpdateInterval = reader.ReadDouble();
            TimeStamp = BinaryParts.ReadDateTime(reader);
            Pose = BinaryParts.ReadOptional<PhysicalProxy.Pose>(reader);
            return this;
        }
    }

    public partial class Get : Get<GetRequestType, PortSet<AnalogSensorState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<AnalogSensorState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<AnalogSensorState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(AnalogSensorState body) : base(body) { }
        public Replace(AnalogSensorState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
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

    /// <summary>The operations of the generic analog sensor contract.</summary>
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
