/*
 * Defines the servo's data contract and the angle request body, together with the Get, Replace and
 * SetServoAngle messages that its operations port accepts alongside lookup, drop and HTTP
 * requests. Get replies with a VEXServoState or a Fault, and the other two reply with a default
 * response or a Fault.
 */
using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.PhysicalModel.Proxy;
using W3C.Soap;

namespace BrideVik.Servo
{
    /// <summary>
    /// VEX Servo State
    /// </summary>
    [DataContract]
    [Description("The VEX configuration state.")]
    public class VEXServoState
    {
        [DataMember]
        [Description("Identifies the hardware port of the servo.")]
        public IxreLix.Proxy.MotorPort MotorPort { get; set; }

        [DataMember]
        [Description("Specifies the descriptive identifier for the motor.")]
        public string Name { get; set; }

        /// <summary>
        /// The bounds 135.0/180.0*PI are about ±2.356, that is ±135 degrees written in radians.
        /// </summary>
        [DataMember]
        [Description("Indicates the current angle; range is -135.0/180.0*PI to 135.0/180.0*PI.")]
        public double CurrentAngle { get; set; }

        [DataMember]
        [Description("The position and orientation of the servo.")]
        public Pose Pose { get; set; }

        [DataMember]
        [Description("Identifies the timestamp of the servo reading.")]
        public DateTime TimeStamp { get; set; }
    }

    /// <summary>
    /// Requested servo angle
    /// </summary>
    [DataContract]
    public class SetServoAngleRequest
    {
        /// <summary>
        /// This value travels as the body of a SetServoAngle message.
        /// </summary>
        [DataMember]
        [Description("Desired angle; range is -135.0/180.0*PI to 135.0/180.0*PI.")]
        public double AngleInDegrees { get; set; }
    }

    /// <summary>
    /// VEX Servo Operations Port
    /// </summary>
    [ServicePort]
    public class VEXServoOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, SetServoAngle, HttpGet, HttpPost>
    {
    }

    /// <summary>
    /// The parameterless constructor leaves the body to the base class, and the other takes the
    /// request the caller supplies.
    /// </summary>
    [Description("Gets the current state of the VEX Servo.")]
    public class Get : Get<GetRequestType, PortSet<VEXServoState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
    }

    /// <summary>
    /// The body is a complete VEXServoState, so a Replace carries every field, not only the one
    /// that changed.
    /// </summary>
    [Description("Replaces the state of the VEX Servo.")]
    public class Replace : Replace<VEXServoState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(VEXServoState body) : base(body) { }
    }

    /// <summary>
    /// Because this is an Update, a success reply is DefaultUpdateResponseType, not the
    /// DefaultReplaceResponseType that Replace uses.
    /// </summary>
    [Description("Sets the angle of the VEX Servo.")]
    public class SetServoAngle : Update<SetServoAngleRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// The parameterless form creates a fresh request, so Body is never null, and
        /// AngleInDegrees starts at 0.
        /// </summary>
        public SetServoAngle() : base(new SetServoAngleRequest()) { }
        public SetServoAngle(SetServoAngleRequest body) : base(body) { }
    }
}
