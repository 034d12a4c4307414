// Stand-in for the generic motor contract (its proxy namespace): the contract identifier, the
// motor and wheeled-motor states, the power request, the motor operations and their port set.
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
using EncoderProxy = Microsoft.Robotics.Services.Encoder.Proxy;
using PhysicalProxy = Microsoft.Robotics.PhysicalModel.Proxy;

namespace Microsoft.Robotics.Services.Motor.Proxy
{
    /// <summary>The identifier of the generic motor contract (the value the callers bind to).</summary>
    public sealed partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/motor.html";
    }

    /// <summary>The state of a motor: its identity, power and mounting.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class MotorState : IDssSerializable, ICloneable
    {
        public MotorState() { }

        public MotorState(string name, int hardwareIdentifier, double powerScalingFactor, bool reversePolarity, PhysicalProxy.Pose pose)
        {
            Name = name;
            HardwareIdentifier = hardwareIdentifier;
            PowerScalingFactor = powerScalingFactor;
            ReversePolarity = reversePolarity;
            Pose = pose;
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int HardwareIdentifier { get; set; }

        /// <summary>The power last set, -1.0 (full reverse) to 1.0 (full forward).</summary>
        [DataMember]
        public double CurrentPower { get; set; }

        /// <summary>Multiplies the power into the hardware's own units.</summary>
        [DataMember]
        public double PowerScalingFactor { get; set; }

        [DataMember]
        public bool ReversePolarity { get; set; }

        [DataMember]
        public PhysicalProxy.Pose Pose { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (MotorState)target;
            typed.Name = Name;
            typed.HardwareIdentifier = HardwareIdentifier;
            typed.CurrentPower = CurrentPower;
            typed.PowerScalingFactor = PowerScalingFactor;
            typed.ReversePolarity = ReversePolarity;
            typed.Pose = Pose == null ? null : (PhysicalProxy.Pose)Pose.Clone();
        }

        public virtual object Clone()
        {
            var clone = new MotorState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            BinaryParts.WriteString(writer, Name);
            writer.Write(HardwareIdentifier);
            writer.Write(CurrentPower);
            writer.Write(PowerScalingFactor);
            writer.Write(ReversePolarity);
            BinaryParts.WriteOptional(writer, Pose);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Name = BinaryParts.ReadString(reader);
            HardwareIdentifier = reader.ReadInt32();
            CurrentPower = reader.ReadDouble();
            PowerScalingFactor = reader.ReadDouble();
            ReversePolarity = reader.ReadBoolean();
            Pose = BinaryParts.ReadOptional<PhysicalProxy.Pose>(reader);
            return this;
        }
    }

    /// <summary>A motor that turns a wheel, with the wheel's encoder and geometry.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    [XmlRoot(Namespace = Contract.Identifier)]
    public partial class WheeledMotorState : IDssSerializable, ICloneable
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public MotorState MotorState { get; set; }

        [DataMember]
        public EncoderProxy.EncoderState EncoderState { get; set; }

        [DataMember]
        public double Radius { get; set; }

        [DataMember]
        public double GearRatio { get; set; }

        [DataMember]
        public double WheelSpeed { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (WheeledMotorState)target;
            typed.Name = Name;
            typed.MotorState = MotorState == null ? null : (MotorState)MotorState.Clone();
            typed.EncoderState = EncoderState == null ? null : (EncoderProxy.EncoderState)EncoderState.Clone();
            typed.Radius = Radius;
            typed.GearRatio = GearRatio;
            typed.WheelSpeed = WheelSpeed;
        }

        public virtual object Clone()
        {
            var clone = new WheeledMotorState();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            BinaryParts.WriteString(writer, Name);
            BinaryParts.WriteOptional(writer, MotorState);
            BinaryParts.WriteOptional(writer, EncoderState);
            writer.Write(Radius);
            writer.Write(GearRatio);
            writer.Write(WheelSpeed);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Name = BinaryParts.ReadString(reader);
            MotorState = BinaryParts.ReadOptional<MotorState>(reader);
            EncoderState = BinaryParts.ReadOptional<EncoderProxy.EncoderState>(reader);
            Radius = reader.ReadDouble();
            GearRatio = reader.ReadDouble();
            WheelSpeed = reader.ReadDouble();
            return this;
        }
    }

    /// <summary>The power to run the motor at, -1.0 to 1.0.</summary>
    [DataContract(Namespace = Contract.Identifier)]
    [XmlType(Namespace = Contract.Identifier)]
    public partial class SetMotorPowerRequest
    {
        public SetMotorPowerRequest() { }
        public SetMotorPowerRequest(double targetPower) { TargetPower = targetPower; }

        [DataMember]
        public double TargetPower { get; set; }
    }

    public partial class Get : Get<GetRequestType, PortSet<MotorState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
        public Get(GetRequestType body, PortSet<MotorState, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class Replace : Replace<MotorState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(MotorState body) : base(body) { }
        public Replace(MotorState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class SetMotorPower : Update<SetMotorPowerRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetMotorPower() { }
        public SetMotorPower(SetMotorPowerRequest body) : base(body) { }
        public SetMotorPower(SetMotorPowerRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>The operations of the generic motor contract.</summary>
    [XmlType(IncludeInSchema = false)]
    public partial class MotorOperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        HttpGet,
        Replace,
        SetMotorPower>
    {
    }
}
