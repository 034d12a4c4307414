using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.PhysicalModel.Proxy;
using W3C.Soap;
namespace BrideVik.Servo
{
    /// <summary>
    /// Describes the state for a single motor.
    /// </summary>
    [Description("The FENROTEC configuration state.")]
    [DataContract]
    public class ServoState
    {
        private double _CurrentAngle;
        private double _Range;
        private int _HardwareIdentifier;
        private String _Name;
        private Pose _Pose;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ServoState() { }

        /// <summary>
        /// Constructs a new servo state instance matching
        /// the specified parameters.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="hardwareIdentifier">The hardware identifier.</param>
        /// <param name="pose">The pose.</param>
        public ServoState(string name, int hardwareIdentifier, Pose pose)
        {
            _Name = name;
            _HardwareIdentifier = hardwareIdentifier;
            _Pose = pose;
            // A new servo starts at zero radians, the middle of the described -135° to 135° span.
            _CurrentAngle = 0;
            // 135/180*PI, about 2.3562 radians; it matches the bound named in the CurrentAngle
            // description.
            _Range = 2.356194490192345;
        }

        /// <summary>
        /// Gets or sets the current angle.
        /// </summary>
        /// <value>The current angle.</value>
        [DataMember]
        [Description("Indicates the current angle; range is -135.0/180.0*PI to 135.0/180.0*PI.")]
        public double CurrentAngle
        {
            get { return _CurrentAngle; }
            // The value is stored as given; nothing in this class holds it within AngleRange.
            set { _CurrentAngle = value; }
        }

        [DataMember]
        [Description("Range of movement")]
        public double AngleRange
        {
            get { return _Range; }
            set { _Range = value; }
        }

        /// <summary>
        /// Gets or sets the hardware identifier.
        /// </summary>
        /// <value>The hardware identifier.</value>
        [DataMember]
        [Description("Identifies the hardware port of the servo.")]
        public Int32 HardwareIdentifier
        {
            get { return _HardwareIdentifier; }
            set { _HardwareIdentifier = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        [Description("Specifies the descriptive identifier for the motor.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the pose.
        /// </summary>
        /// <value>The pose.</value>
        [DataMember]
        [Description("The position and orientation of the motor.")]
        public Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }
    }    
    /// <summary>
    /// The reply is either the whole ServoState or a Fault, never both.
    /// </summary>
    [DataContract]
    public class Get : Get<GetRequestType, PortSet<ServoState, Fault>>
    {
        /// <summary>
        /// The parameterless constructor leaves Body unset.
        /// </summary>
        public Get()
        {
        }
    }

    /// <summary>
    /// Sends a full ServoState; the reply is either DefaultReplaceResponseType or a Fault.
    /// </summary>
    [DataContract]
    public class Replace : Replace<ServoState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace()
        {
        }
        /// <summary>
        /// The given state becomes the message Body as is; a null config gives a Replace with no
        /// body.
        /// </summary>
        public Replace(ServoState config)
        {
            Body = config;
        }
    }

    /// <summary>
    /// The new angle travels as this request's Body, a bare Double in radians. The type is not
    /// posted on its own: it is wrapped as the body of SetServoAngle.
    /// </summary>
    [DataContract]
    public class SetServoAngleRequest : Replace<Double, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public SetServoAngleRequest() { }
        public SetServoAngleRequest(Double angle) { Body = angle; }
    }


    /// <summary>
    /// An update carrying a SetServoAngleRequest; it answers with either a
    /// DefaultUpdateResponseType or a Fault on the same port set.
    /// </summary>
    [DataContract()]
    public class SetServoAngle : Update<SetServoAngleRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoAngle() { }
        public SetServoAngle(SetServoAngleRequest body) { Body = body; }
    }

    /// <summary>
    /// Service operations port.
    /// Defines the messages that this service will handle.
    /// The namespace URIs indicate how the messages are handled and
    /// combined into an interface for other services to use.
    /// </summary>
    [ServicePort]
    public class ServoOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, SetServoAngle, HttpGet, HttpPost>
    {
    }
}
