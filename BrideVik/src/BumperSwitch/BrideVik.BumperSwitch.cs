/*
 * Defines the message contract and state for a bumper contact-switch service. The port set lists
 * the operations the service accepts, and Get answers with either the sensor state or a Fault. The
 * state type holds five fields: name, pose, pressed flag, sensor port and timestamp. It converts
 * them to and from the generic contact-sensor proxy types, copies and clones them, and writes and
 * reads them in binary. Serialize and Deserialize share one fixed field order, so changing either
 * one means changing the other.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using Microsoft.Ccr.Core;
using System.ComponentModel;

using submgr = Microsoft.Dss.Services.SubscriptionManager;

using Microsoft.Dss;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using System.IO;

using W3C.Soap;

using VRP = IxreLix.Proxy;


using xml = System.Xml;
using dssp = Microsoft.Dss.ServiceModel.Dssp;
using dsspp = Microsoft.Dss.ServiceModel.DsspServiceBase;

using Microsoft.Robotics.Services.ContactSensor.Proxy;
using generic = Microsoft.Robotics.Services.ContactSensor.Proxy;

namespace BrideVik.BumperSwitch
{
    /// <summary>
    /// Only the message types listed in this port set can be posted to the service, so a new
    /// operation must be added here as well as declared.
    /// </summary>
    [ServicePort()]
    public class AldeRiaOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, HttpGet, HttpPost, Get, Replace, Update, ReliableSubscribe, Subscribe>
    {
    }

    /// <summary>
    /// Gets the state of a contact sensor
    /// </summary>
    [Description("Gets the current state of the FENROTEC Bumper Sensor.")]
    public class Get : Get<GetRequestType, PortSet<FENROTECContactSensor, Fault>>
    {
    }

    [DataContract]
    public class FENROTECContactSensor : IDssSerializable, ICloneable
    {
        #region State Variables

        /// <summary>
        /// The port enum travels as its integer value: it becomes HardwareIdentifier in the generic
        /// state and is written with Write(int) in binary form.
        /// </summary>
        private VRP.SensorPort _sensorPort;
        [Description("The sensor port in which the switch is plugged.")]
        [DataMember()]
        public VRP.SensorPort SensorPort
        {
            get { return _sensorPort; }
            set { _sensorPort = value; }
        }

        [Description("The descriptive name for this sensor.")]
        [DataMember()]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name;

        [Description("Whether the button has been pressed")]
        [DataMember(Order = -1)]
        [Browsable(false)]
        public bool Pressed
        {
            get { return _pressed; }
            set { _pressed = value; }
        }
        private bool _pressed;

        [Description("Identifies the timestamp of the bumper reading.")]
        [DataMember(Order = -1, XmlOmitDefaultValue = true)]
        [Browsable(false)]
        [DefaultValue(typeof(DateTime), "0001-01-01T00:00:00")]
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }
        /// <summary>
        /// The initial value DateTime.MinValue equals the declared DefaultValue of
        /// 0001-01-01T00:00:00, so XmlOmitDefaultValue leaves an unset timestamp out of the XML.
        /// </summary>
        private DateTime _TimeStamp = DateTime.MinValue;

        /// <summary>
        /// Deserialize calls Deserialize on the current Pose and stores the result, so this initial
        /// instance is what the first binary read starts from.
        /// </summary>
        Microsoft.Robotics.PhysicalModel.Proxy.Pose _Pose = new Microsoft.Robotics.PhysicalModel.Proxy.Pose();
        [Description("The position and orientation of the bumper.")]
        [DataMember()]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
        {
            get { return _Pose; }
            set { _Pose = value; }
        }

        #endregion State Variables

        #region Conversion methods

        /// <summary>
        /// Updates all values in the generic state to the 
        /// corresponding state values in the local state
        /// </summary>
        public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor ToGenericState(
                Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor genericState)
        {
            // The enum is cast to its integer here, and FromGenericState casts that integer back,
            // so a round trip through the generic type restores the same port value.
            genericState.HardwareIdentifier = (int)this.SensorPort;
            genericState.Name = this.Name;
            genericState.Pose = this.Pose;
            genericState.Pressed = this.Pressed;
            genericState.TimeStamp = this.TimeStamp;
            return genericState;
        }

        public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState ToGenericState(
                Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState genericState)
        {
            // Clearing first means the array state always ends with exactly one entry, this
            // sensor, whatever it held before.
            genericState.Sensors.Clear();
            Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor updated_bumper = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor();
            genericState.Sensors.Add(this.ToGenericState(updated_bumper));
            return genericState;
        }

        /// <summary>
        /// Updates all values in the local state to reflect the
        /// corresponding state values in the generic state
        /// </summary>
        public void FromGenericState(Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor genericState)
        {
            this.Name = genericState.Name;
            this.Pose = genericState.Pose;
            this.Pressed = genericState.Pressed;
            // Any integer casts to the enum without a check, so an identifier that matches no
            // named port is kept as a raw numeric value.
            this.SensorPort = (VRP.SensorPort)genericState.HardwareIdentifier;
            this.TimeStamp = genericState.TimeStamp;
        }

        #endregion Conversion methods

        #region Serialization Methods

        /// <summary>
        /// Copies serialized entry to target.
        /// </summary>
       
        public virtual void CopyTo(IDssSerializable target)
        {
            

            // The as-cast yields null for any target that is not this type, and that case throws
            // instead of copying.
            FENROTECContactSensor _bumperSwitchEntry = target as FENROTECContactSensor;
            if (_bumperSwitchEntry == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // These are the same five fields that Clone sets, so a field added to the state must
            // be added to CopyTo, Clone and both serialization methods.
            _bumperSwitchEntry.Name = Name;
            _bumperSwitchEntry.Pose = Pose;  
            _bumperSwitchEntry.Pressed = Pressed;
            _bumperSwitchEntry.SensorPort = SensorPort;
            _bumperSwitchEntry.TimeStamp = TimeStamp;
        }

        public object Clone()
        {
            return new FENROTECContactSensor()
            {
                Name = this.Name,
                Pose = this.Pose,
                Pressed = this.Pressed,
                SensorPort = this.SensorPort,
                TimeStamp = this.TimeStamp
            };
        }


        /// <summary>
        /// The write order is Name, Pose, Pressed, SensorPort as a 32-bit int, then TimeStamp, and
        /// Deserialize reads them back in this exact order.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            #region string

            // BinaryWriter.Write(string) throws on null, so a null Name is written as an empty
            // string.
            writer.Write(Name ?? string.Empty);

            #endregion string

            #region Pose

            Pose.Serialize(writer);

            #endregion Pose

            writer.Write(this.Pressed);
            // The port is written as its int value to match ReadInt32 followed by the enum cast in
            // Deserialize.
            writer.Write((int)this.SensorPort);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }

        // Deserializes this state from the reader MUST return this cast to relevant type
        public virtual object Deserialize(BinaryReader reader)
        {
            #region string

            // A null Name was written as an empty string, so after a round trip Name comes back as
            // "" rather than null.
            Name = reader.ReadString();

            #endregion string

            #region Pose

            Pose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)Pose.Deserialize(reader);

            #endregion Pose

            Pressed = reader.ReadBoolean();
            SensorPort = (VRP.SensorPort)reader.ReadInt32();
            // The timestamp goes through the same DSS helper pair on both sides, so its binary
            // layout is whatever SerializeDateTime writes.
            TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);

            return this;
        }

        #endregion Serialization methods
    }

    public sealed class Contract
    {
        /// <summary>
        /// This URI names the service contract, and it must stay the same for clients and proxies
        /// to keep matching this contract.
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.bumperswitch.html";
    }

}
