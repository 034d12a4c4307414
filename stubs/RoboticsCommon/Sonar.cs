// Stand-in for the generic sonar contract (its proxy namespace): the contract identifier, the
// sonar state, the sonar operations and their port set. Written from the project's callers only.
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

namespace Microsoft.Robotics.Services.Sonar.Proxy
{
    /// <summary>The identifier of the generic sonar contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/06/sonar.html";
    }

    /// <summary>A sonar's geometry and its latest distance readings.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class SonarState : IDssSerializable, ICloneable
    {
        [DataMember]
        public int HardwareIdentifier { get; set; }

        [DataMember]
        public double AngularRange { get; set; }

        [DataMember]
        public double AngularResolution { get; set; }

        [DataMember]
        public double MaxDistance { get; set; }

        /// <summary>The nearest distance measured.</summary>
        [DataMember]
        public double DistanceMeasurement { get; set; }

        /// <summary>Every distance of the last scan.</summary>
        [DataMember]
        public double[] DistanceMeasurements { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public PhysicalProxy.Pose Pose { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (SonarState)target;
            typed.HardwareIdentifier = HardwareIdentifier;
            typed.AngularRange = AngularRange;
            typed.AngularResolution = AngularResolution;
            typed.MaxDistance = MaxDistance;
            typed.DistanceMeasurement = DistanceMeasurement;
            typed.DistanceMeasurements = DistanceMeasurements == null ? null : (double[])DistanceMeasurements.Clone();
            typed.TimeStamp = TimeStamp;
            typed.Pose = Pose == null ? null : (PhysicalProxy.Pose)Pose.Clone();
        }

        public virtual object Clone()
        {
            var clone = new SonarState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(HardwareIdentifier);
            writer.Write(AngularRange);
            writer.Write(AngularResolution);
            writer.Write(MaxDistance);
            writer.Write(DistanceMeasurement);
            writer.Write(DistanceMeasurements != null);
            if (DistanceMeasurements != null)
            {
                writer.Write(DistanceMeasurements.Length);
                foreach (double distance in DistanceMeasurements)
                    writer.Write(distance);
            }
            BinaryParts.WriteDateTime(writer, TimeStamp);
            BinaryParts.WriteOptional(writer, Pose);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            HardwareIdentifier = reader.ReadInt32();
            AngularRange = reader.ReadDouble();
            AngularResolution = reader.ReadDouble();
            MaxDistance = reader.ReadDouble();
            DistanceMeasurement = reader.ReadDouble();
            DistanceMeasurements = null;
            if (reader.ReadBoolean())
            {
                DistanceMeasurements = new double[reader.ReadInt32()];
                for (int i = 0; i < DistanceMeasurements.Length; i++)
                    DistanceMeasurements[i] = reader.ReadDouble();
            }
            TimeStamp = BinaryParts.ReadDateTime(reader);
            Pose = BinaryParts.ReadOptional<PhysicalProxy.Pose>(reader);
            return this;
        }
    }

    public partial class Get : Get<GetRequestType, PortSet<SonarState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<SonarState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<SonarState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(SonarState body) : base(body) { }
        public Replace(SonarState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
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

    /// <summary>The operations of the generic sonar contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class SonarOperations : PortSet<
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
