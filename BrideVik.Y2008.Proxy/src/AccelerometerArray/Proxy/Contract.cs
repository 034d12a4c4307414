using System;
using System.Collections.Generic;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.Attributes;
using BrideVik.AccelerometerArray.Proxy;
using W3C.Soap;
using IxreLix.Proxy;
using Microsoft.Dss.Core;
using Microsoft.Ccr.Core;

namespace BrideVik.AccelerometerArray.Proxy
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Accelerometer gain (range in g) - Proxy Type
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.robotics.example/2008/09/sensorservice.accelerometerarray.html")]
    public enum ZalsaTorGain
    {
        G_15,
        G_2,
        G_4,
        G_6
    }

    /// <summary>
    /// VEXSensorStateArray Serializable class
    /// </summary>
    /// <remarks>
    /// </remarks>
	[XmlRoot(ElementName="VEXSensorStateArray", Namespace="http://schemas.robotics.example/2008/09/sensorservice.accelerometerarray.html")]
    [DataContractAttribute(Namespace="http://schemas.robotics.example/2008/09/sensorservice.accelerometerarray.html")]
    public class VEXSensorStateArray : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Sensors
        /// </summary>
        /// <remarks>
        /// </remarks>
        private List<VEXSensorState> _Sensors;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VEXSensorStateArray()
        {
        }

        /// <summary>
        /// Sensors
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// </remarks>
        [Description("Sensors")]
        [DataMemberAttribute(Order=-1)]
        public List<VEXSensorState> Sensors
        {
            get
            {
                return _Sensors;
            }
            set
            {
                _Sensors = value;
            }
        }
        
        /// <summary>
        ///  Deep copy the class VEXSensorStateArray
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws InvalidCastException unless the target is a VEXSensorStateArray or a subclass
            // of it.
            VEXSensorStateArray typedTarget = (VEXSensorStateArray) target;
            // When the source list is null the target's list is left as it was, so copying onto a
            // reused target does not clear its sensors.
            if (_Sensors != null)
            {
                {
                    int count = _Sensors.Count;
                    // The new list is sized to the source count so the loop never regrows it, and
                    // the target never shares the source list.
                    List<VEXSensorState> targetList = new List<VEXSensorState>(count);
                    for (int i = 0; i < count; i++)
                    {
                        // Null entries stay null in the copy, so indexes in the copy still match
                        // the source.
                        VEXSensorState newField = null;
                        if (null != _Sensors[i])
                        {
                            newField = new VEXSensorState();
                            // Each element is copied through VEXSensorState.CopyTo, which also
                            // copies the base analog-sensor fields as well as Gain.
                            _Sensors[i].CopyTo(newField);
                        }
                        targetList.Add(newField);
                    }
                    typedTarget._Sensors = targetList;
                }
            }
        }
        
        /// <summary>
        /// Clone the class VEXSensorStateArray
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual object Clone()
        {
            VEXSensorStateArray typedClone = new VEXSensorStateArray();
            // Clone always gives a new list when Sensors is set, and leaves Sensors null in the
            // clone when it is null.
            CopyTo(typedClone);
            return typedClone;
        }
        
        /// <summary>
        /// Serialize the class VEXSensorStateArray in to binary writer
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (null == _Sensors)
            {
                // Binary layout: a presence byte (0 = null list, 1 = list), then an Int32 count,
                // then for each entry a presence byte followed by the sensor data when it is 1.
                // Deserialize reads in exactly this order, so the two must change together.
                writer.Write((byte) 0);
            }
            else
            {
                writer.Write((byte) 1);
                {
                    int count = _Sensors.Count;
                    // The count is written even when it is zero, so an empty list comes back empty
                    // rather than null.
                    writer.Write(count);
                    for (int i = 0; i < count; i++)
                    {
                        if (null == _Sensors[i])
                        {
                            // A null entry is written as a single 0 byte with no payload. For two
                            // entries where the second is null the stream is 1, count 2, 1, sensor
                            // data, 0.
                            writer.Write((byte) 0);
                        }
                        else
                        {
                            writer.Write((byte) 1);
                            _Sensors[i].Serialize(writer);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Deserialize the class VEXSensorStateArray using binary reader
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Any nonzero byte counts as present; a 0 byte leaves _Sensors untouched rather than
            // setting it to null.
            if (0 != reader.ReadByte())
            {
                // The count comes straight from the stream. A negative value makes the List
                // constructor throw, and a huge value allocates that much capacity before any
                // entries are read.
                int count = reader.ReadInt32();
                _Sensors = new List<VEXSensorState>(count);
                for (int i = 0; i < count; i++)
                {
                    // A null is added first so index i exists before it is assigned; entries
                    // marked absent stay null.
                    _Sensors.Add(null);
                    if (0 != reader.ReadByte())
                    {
                        // The cast to IDssSerializable calls the interface method, which runs
                        // VEXSensorState.Deserialize with base fields first and Gain last.
                        _Sensors[i] = (VEXSensorState)((IDssSerializable)new VEXSensorState()).Deserialize(reader);
                    }
                }
            }
            return this;
        }
    }
    
	/// <summary>
    /// VEXSensorState portable Type - Proxy Type
    /// </summary>
	[XmlRoot(ElementName="VEXSensorState", Namespace="http://schemas.robotics.example/2008/09/sensorservice.accelerometerarray.html")]
    [DataContractAttribute(Namespace="http://schemas.robotics.example/2008/09/sensorservice.accelerometerarray.html")]
    public class VEXSensorState : global::Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState, global::Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// Gain setting
        /// </summary>
        /// <remarks>
        /// </remarks>
        private ZalsaTorGain _Gain;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VEXSensorState()
            : base()
        {
        }

        /// <summary>
        /// Gain setting
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// </remarks>
        [Description("Gain setting")]
        [DataMemberAttribute(Order=-1)]
        public ZalsaTorGain Gain
        {
            get
            {
                return _Gain;
            }
            set
            {
                _Gain = value;
            }
        }
        
        /// <summary>
        ///  Deep copy the class VEXSensorState
        /// </summary>
        /// <remarks>
        /// </remarks>
        public override void CopyTo(IDssSerializable target)
        {
            // The base class copies the analog-sensor fields first, and Gain is copied after them;
            // Gain is an enum, so plain assignment is enough.
            base.CopyTo(target);
            VEXSensorState typedTarget = (VEXSensorState) target;
            typedTarget._Gain = _Gain;
        }
        
        /// <summary>
        /// Clone the class VEXSensorState
        /// </summary>
        /// <remarks>
        /// </remarks>
        public override object Clone()
        {
            VEXSensorState typedClone = new VEXSensorState();
            CopyTo(typedClone);
            return typedClone;
        }
        
        /// <summary>
        /// Serialize the class VEXSensorState in to binary writer
        /// </summary>
        /// <remarks>
        /// </remarks>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            // The base fields must come before Gain, because Deserialize reads them in the same
            // order; changing either side breaks the format.
            base.Serialize(writer);
            // Gain is stored as its Int32 value, so renumbering ZalsaTorGain changes how
            // older streams decode.
            writer.Write((int) _Gain);
        }
        
        /// <summary>
        /// Deserialize the class VEXSensorState using binary reader
        /// </summary>
        /// <remarks>
        /// </remarks>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            // The cast does not check the value, so an Int32 with no matching ZalsaTorGain
            // member is kept as it is.
            _Gain = (ZalsaTorGain) reader.ReadInt32();
            return this;
        }
    }
    
    /// <summary>
    /// Update Class
    /// </summary>
    /// <remarks>
    /// <para>For the data contract for this port, see <see cref="Contract"/></para>
    /// </remarks>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class UpdateConfig : Update<VEXSensorStateArray, PortSet<DefaultUpdateResponseType, Fault>>
    {

    	/// <summary>
        /// Construct a new UpdateConfig operation with an empty body
		/// </summary>
        /// <remarks>Creates the response port but no body.</remarks>
        public UpdateConfig() : 
                base()
        {
        }

		/// <summary>
        /// Construct a new UpdateConfig operation using the supplied body.
		/// </summary>
		/// <param name="body">the body to initialize the message with</param>
        public UpdateConfig(
            VEXSensorStateArray body) : 
                base(body)
        {
        }

		/// <summary>
        /// Construct a new UpdateConfig operation, targeting the response or failure port specified and
        /// using the supplied body.
		/// </summary>
        /// <remarks>For use in the internal implementation of an service only</remarks>
        /// <param name="body">the body to initialize the message with</param>
        /// <param name="responsePort">the response port for the message</param>
        public UpdateConfig(
            VEXSensorStateArray body,
            PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    /// <summary>
    /// Query Class
    /// </summary>
    /// <remarks>
    /// <para>For the data contract for this port, see <see cref="Contract"/></para>
    /// </remarks>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class QueryConfig : Query<VEXSensorStateArray, PortSet<VEXSensorStateArray, Fault>>
    {

    	/// <summary>
        /// Construct a new QueryConfig operation with an empty body
		/// </summary>
        /// <remarks>Creates the response port but no body.</remarks>
        public QueryConfig() : 
                base()
        {
        }

		/// <summary>
        /// Construct a new QueryConfig operation using the supplied body.
		/// </summary>
		/// <param name="body">the body to initialize the message with</param>
        public QueryConfig(
            VEXSensorStateArray body) : 
                base(body)
        {
        }

		/// <summary>
        /// Construct a new QueryConfig operation, targeting the response or failure port specified and
        /// using the supplied body.
		/// </summary>
        /// <remarks>For use in the internal implementation of an service only</remarks>
        /// <param name="body">the body to initialize the message with</param>
        /// <param name="responsePort">the response port for the message</param>
        public QueryConfig(
            VEXSensorStateArray body,
            PortSet<VEXSensorStateArray, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
