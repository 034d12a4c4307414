/*
 * Holds the configuration for one analog input, a name and a sensor port, as data-contract
 * members, and gives it field-by-field copying, cloning built on that copy, and a binary form.
 * Serialize and Deserialize must agree on field order and on the presence flag written before the
 * name.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using Microsoft.Dss.Core;
using ssm = Microsoft.Dss.Services.SubscriptionManager;
using System.Xml.Serialization;
using Microsoft.Dss.Core.Attributes;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using Microsoft.Dss.Core.DsspHttp;
using System;
using description = System.ComponentModel.DescriptionAttribute;

namespace BrideVik.AnalogInput.Proxy
{
    [DataContract(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.analoginput.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2011/09/bridevik.analoginput.html", ElementName = "AnalogInputConfig")]
    [description("Specifies the FENROTEC Analog Input Configuration.")]
    public class AnalogInputConfig : IDssSerializable, ICloneable
    {
        string _Name;
        /// <summary>
        /// Specifies a user friendly name for the FENROTEC Analog Input.
        /// </summary>
        [DataMember(Order = -1)]
        [description("Specifies a user friendly name for the FENROTEC Analog Input.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        IxreLix.Proxy.SensorPort _SensorPort;
        /// <summary>
        /// Specifies the FENROTEC Sensor Port.
        /// </summary>
        [DataMember(Order = -1)]
        [DataMemberConstructor(Order = 1)]
        [description("Specifies the FENROTEC Sensor Port.")]
        public IxreLix.Proxy.SensorPort SensorPort
        {
            get { return _SensorPort; }
            set { _SensorPort = value; }
        }
        /// <summary>
        /// Parameterless constructor; Clone relies on it to create the blank copy it then fills.
        /// </summary>
        public AnalogInputConfig()
        {}

        public AnalogInputConfig(IxreLix.Proxy.SensorPort sensorPort)
        {
            _SensorPort = sensorPort;
        }

        /// <summary>
        /// Casts the target, so passing anything other than an AnalogInputConfig throws
        /// InvalidCastException; both fields are assigned straight onto the target's backing
        /// fields.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            AnalogInputConfig casted_target = (AnalogInputConfig)target;
            casted_target._Name = _Name;
            casted_target._SensorPort = _SensorPort;        
        }

        public virtual object Clone()
        {
            AnalogInputConfig target = new AnalogInputConfig();
            this.CopyTo(target);

            return target;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // A one-byte flag marks whether a name follows, since BinaryWriter cannot write a null
            // string: null gives byte 0 and nothing more, otherwise byte 1 followed by the
            // length-prefixed string.
            if (_Name == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(_Name);
            }
            // The port enum is written as its Int32 value and cast back on read.
            writer.Write((Int32)_SensorPort);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Any nonzero flag is read as name present; on 0 no string is read and _Name keeps its
            // current value.
            if (reader.ReadByte() != 0)
            {
                _Name = reader.ReadString();
            }
            _SensorPort = (IxreLix.Proxy.SensorPort)reader.ReadInt32();
            return this;        
        }
    }
}
