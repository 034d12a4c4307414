/*
 * Defines the data contracts and messages for a bumper (contact) sensor service in DSS, the
 * distributed services runtime from Microsoft Robotics. VEXBumperConfig holds one sensor's port,
 * name, type and two thresholds. VEXBumperState groups a list of those configs, a standard
 * contact-sensor array state and a status value. Each data type supplies a deep CopyTo, a Clone
 * built on it, and a hand-written binary Serialize/Deserialize pair whose read order must match
 * the write order field for field. UpdateStatus, UpdateConfig and QueryConfig are the DSS messages
 * that carry a status, a config list or a whole state between service and caller.
 */
using BrideVik.ContactSensor.Proxy;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Transforms;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.Services.Constructor;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using IxreLix.Proxy;
using sxml = System.Xml;
using W3C.Addressing;
using Microsoft.Dss.Core.Proxy;
using Microsoft.Dss.Services.ServiceModelTransforms;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.Simulation.Physics.Proxy;
using ContactSensorService = Microsoft.Robotics.Services.ContactSensor.Proxy;

namespace BrideVik.ContactSensor.Proxy
{
    /// <summary>
    /// VEX touch sensor status - Proxy Type
    /// </summary>
    [DataContract(Namespace = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html")]
    public enum VEXBumperStatus
    {
        /// <summary>
        /// Uninitialized is the first member and so has value 0, which means a freshly constructed
        /// VEXBumperState reports it until Status is set; the binary form stores these members as
        /// their Int32 positions, so reordering them changes what stored data means.
        /// </summary>
        Uninitialized,
        NotYetConfigured,
        WaitingForVEX,
        ConnectedToVEX,
        ShuttingDown,
    }

    #region VEX Bumper Configuration

    /// <summary>
    /// VEX Bumper Configuration
    /// </summary>
    [DataContract(Namespace = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html", ElementName = "VEXBumperConfig")]
    public class VEXBumperConfig: IDssSerializable, ICloneable
    {   
        #region ctor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VEXBumperConfig()
        {
        }
        #endregion
        #region Fields
        
        private int _HardwareIdentifier;
        private string _Name;
        private IxreLix.Proxy.SensorDefinition.SensorType _SensorType;
        /// <summary>
        /// Neither threshold setter checks a range or that ThresholdLow is at most ThresholdHigh;
        /// values are stored and serialized exactly as given.
        /// </summary>
        private int _ThresholdLow;
        private int _ThresholdHigh;
        #endregion

        #region Properties
        /// <summary>
        /// The port (1-16) in which the sensor is plugged.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The port (1-16) in which the sensor is plugged.")]
        public int HardwareIdentifier
        {
            get { return _HardwareIdentifier; }
            set { _HardwareIdentifier = value; }
        }
        
        /// <summary>
        /// The descriptive name for this sensor.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The descriptive name for this sensor.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        /// <summary>
        /// The sensor types.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The sensor types.")]
        public IxreLix.Proxy.SensorDefinition.SensorType SensorType
        {
            get { return _SensorType; }
            set { _SensorType = value; }
        }
        
        /// <summary>
        /// The lowest value which will trigger a contact event.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The lowest value which will trigger a contact event.")]
        public int ThresholdLow
        {
            get { return _ThresholdLow; }
            set { _ThresholdLow = value; }
        }
        
        /// <summary>
        /// The highest value which will trigger a contact event.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The highest value which will trigger a contact event.")]
        public int ThresholdHigh
        {
            get { return _ThresholdHigh; }
            set { _ThresholdHigh = value; }
        }
        #endregion
        #region ICopyable Members

        /// <summary>
        /// Copies one instance onto another instance of the same type.
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The cast throws InvalidCastException if target is not a VEXBumperConfig or a
            // subclass; all five fields are then assigned directly, and Name ends up as the same
            // string reference.
            VEXBumperConfig typedTarget = (VEXBumperConfig)target;
            typedTarget._HardwareIdentifier = _HardwareIdentifier;
            typedTarget._Name = _Name;
            typedTarget._SensorType = _SensorType;
            typedTarget._ThresholdLow = _ThresholdLow;
            typedTarget._ThresholdHigh = _ThresholdHigh;
        }
        
        #endregion
        
        #region ICloneable Members
        /// <summary>
        /// Creates a new VEXBumperConfig based on this instance.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // Clone builds an empty instance and lets CopyTo fill it, so any field added later
            // must also be added to CopyTo to appear in clones.
            VEXBumperConfig target = new VEXBumperConfig();
            CopyTo(target);
            return target;
        }
        #endregion
        
        #region ISerializable Members
        
        /// <summary>
        /// Serializes the object to a writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Record layout is Int32 id, a null-flag byte, the name only when the flag is 1, then
            // Int32 type, low and high; for id 3 and name "A" under UTF-8 that is 4 + 1 + 2 + 4 +
            // 4 + 4 = 19 bytes, the 2 being BinaryWriter's one-byte length prefix plus the
            // character.
            writer.Write(_HardwareIdentifier);
            if(this._Name == null)
            {
                // The flag byte lets Deserialize tell a null Name from an empty string, since
                // BinaryWriter cannot write a null string.
                writer.Write((byte)0);//null
            }
            else
            {
                writer.Write((byte)1);//not-null
                writer.Write(_Name);
            }
            // The enum goes out as its Int32 value and comes back through a cast, so a number with
            // no matching member still deserializes without error.
            writer.Write((int)_SensorType);
            writer.Write(_ThresholdLow);
            writer.Write(_ThresholdHigh);
        }
        
        /// <summary>
        /// Deserializes the object from a reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads must follow Serialize's exact order; any mismatch shifts every later field and
            // corrupts the rest of the stream, including records that follow in a list.
            _HardwareIdentifier = reader.ReadInt32();
            // A zero flag means Name was null when written; the field is then not assigned at all,
            // so on a freshly created instance it stays null.
            if(reader.ReadByte() != 0)
            {
                _Name = reader.ReadString();
            }
            _SensorType = (IxreLix.Proxy.SensorDefinition.SensorType)reader.ReadInt32();
            _ThresholdLow = reader.ReadInt32();
            _ThresholdHigh = reader.ReadInt32();
            // Returning this lets callers construct, deserialize and cast in one expression, as
            // VEXBumperState.Deserialize does for each list entry.
            return this;
        }
        
        #endregion
    }
    #endregion


    #region VEX Bumper State

    /// <summary>
    /// VEX Bumper State
    /// </summary>
    [DataContract(Namespace = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html", ElementName = "VEXBumperState")]
    [Description("The sensor state.")]
    public class VEXBumperState: IDssSerializable, ICloneable
    {   
        #region ctor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VEXBumperState()
        {
        }
        #endregion
        #region Fields
        
        /// <summary>
        /// Any of the three fields may be null or empty; CopyTo, Serialize and Deserialize each
        /// handle a null list and a null array state separately.
        /// </summary>
        private List<VEXBumperConfig> _BumperConfigList;
        private ContactSensorService.ContactSensorArrayState _ContactSensorArrayState;
        private VEXBumperStatus _Status;
        #endregion

        #region Properties
        /// <summary>
        /// The sensor configuration list.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The sensor configuration list.")]
        public List<VEXBumperConfig> BumperConfigList
        {
            get { return _BumperConfigList; }
            set { _BumperConfigList = value; }
        }
        
        /// <summary>
        /// The state of the set of sensors.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The state of the set of sensors.")]
        public ContactSensorService.ContactSensorArrayState ContactSensorArrayState
        {
            get { return _ContactSensorArrayState; }
            set { _ContactSensorArrayState = value; }
        }
        
        /// <summary>
        /// The current sensor status.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The current sensor status.")]
        public VEXBumperStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        #endregion
        #region ICopyable Members

        /// <summary>
        /// Copies one instance onto another instance of the same type.
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXBumperState typedTarget = (VEXBumperState)target;
            // A null source list leaves the target's list as it was rather than clearing it;
            // otherwise the target gets a new list with a fresh copy of every config, so later
            // edits to either side do not leak across.
            if(_BumperConfigList != null)
            {
                int count = _BumperConfigList.Count;
                List<VEXBumperConfig> newList = new List<VEXBumperConfig>(count);
                for(int i = 0; i < count; ++i)
                {
                    // Null entries are kept as null at the same index, so positions in the copied
                    // list match the source.
                    VEXBumperConfig arrayItem = null;
                    if(_BumperConfigList[i] != null)
                    {
                        VEXBumperConfig arrayItemTmp = new VEXBumperConfig();
                        _BumperConfigList[i].CopyTo(arrayItemTmp);
                        arrayItem = arrayItemTmp;
                    }
                    newList.Add(arrayItem);
                }
                typedTarget._BumperConfigList = newList;
            }
            // The array state is copied into a new instance through its own CopyTo, keeping the
            // copy deep; a null source again leaves the target's value alone.
            if(_ContactSensorArrayState != null)
            {
                ContactSensorService.ContactSensorArrayState contactSensorArrayState_tmp = new ContactSensorService.ContactSensorArrayState();
                _ContactSensorArrayState.CopyTo(contactSensorArrayState_tmp);
                typedTarget._ContactSensorArrayState = contactSensorArrayState_tmp;
            }
            // Status is a value type and is copied in every case, unlike the two reference fields
            // above.
            typedTarget._Status = _Status;
        }
        
        #endregion
        
        #region ICloneable Members
        /// <summary>
        /// Creates a new VEXBumperState based on this instance.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            VEXBumperState target = new VEXBumperState();
            CopyTo(target);
            return target;
        }
        #endregion
        
        #region ISerializable Members
        
        /// <summary>
        /// Serializes the object to a writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Layout is a list flag, then Int32 count and per-entry flag plus config record, then
            // an array-state flag and its data, then Int32 status; a list [config, null] writes 1,
            // 2, 1, the config's bytes, 0.
            if(this._BumperConfigList == null)
            {
                writer.Write((byte)0);//null
            }
            else
            {
                writer.Write((byte)1);//not-null
                // The count goes first so Deserialize knows how many flag/record pairs to read
                // before reaching the array state.
                writer.Write(this._BumperConfigList.Count);
                for(int i = 0; i < _BumperConfigList.Count; ++i)
                {
                    if(_BumperConfigList[i] == null)
                    {
                        writer.Write((byte)0);//null
                    }
                    else
                    {
                        writer.Write((byte)1);//not-null
                        ((IDssSerializable)_BumperConfigList[i]).Serialize(writer);
                    }
                }
            }
            // The array state's own Serialize writes its bytes here, and its matching Deserialize
            // must consume exactly those bytes for the status read that follows to line up.
            if(this._ContactSensorArrayState == null)
            {
                writer.Write((byte)0);//null
            }
            else
            {
                writer.Write((byte)1);//not-null
                _ContactSensorArrayState.Serialize(writer);
            }
            // Status is last, written as its Int32 member value.
            writer.Write((int)_Status);
        }
        
        /// <summary>
        /// Deserializes the object from a reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // A zero flag skips the list entirely and leaves _BumperConfigList unassigned,
            // mirroring the null case in Serialize.
            if(reader.ReadByte() != 0)
            {
                // The count read from the stream becomes the list capacity; a negative value makes
                // the List constructor throw ArgumentOutOfRangeException.
                int bumperConfigListLength = reader.ReadInt32();
                _BumperConfigList = new List<VEXBumperConfig>(bumperConfigListLength);
                for(int i = 0; i < bumperConfigListLength; ++i)
                {
                    // A null placeholder is added first so index i exists; it is replaced only
                    // when the entry's flag is nonzero, keeping null entries in their original
                    // positions.
                    _BumperConfigList.Add(null);
                    if(reader.ReadByte() != 0)
                    {
                        _BumperConfigList[i] = (VEXBumperConfig)(new VEXBumperConfig().Deserialize(reader));
                    }
                }

            }
            // This flag pairs with the one written before the array state in Serialize; zero
            // leaves the field unassigned.
            if(reader.ReadByte() != 0)
            {
                _ContactSensorArrayState = (ContactSensorService.ContactSensorArrayState)(new ContactSensorService.ContactSensorArrayState().Deserialize(reader));
            }
            // Status is read last, matching the write order; any Int32 is accepted by the cast.
            _Status = (VEXBumperStatus)reader.ReadInt32();
            return this;
        }
        
        #endregion
    }
    #endregion


    #region Operations Ports

    #region Update Messages

    /// <summary>
    /// VEX Bumper UpdateStatus Operation
    /// </summary>
    [DataContract(Namespace = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html")]
    [XmlRoot(Namespace = "http://schemas.ixrelix.com/2008/09/bridevik.bumper.html", ElementName = "UpdateStatus")]
    public class UpdateStatus: Update< VEXBumperStatus, PortSet<DefaultUpdateResponseType, Fault> >, IDssSerializable, ICloneable
    {
        #region ICloneable Members
        /// <summary>
        /// Creates a new UpdateStatus based on this instance.
        /// </summary>
        /// <returns></returns>
        public virtual new object Clone()
        {
            UpdateStatus target = new UpdateStatus();
            CopyTo(target);
            return target;
        }
        #endregion
        #region ICopyable Members
        /// <summary>
        /// Copies one instance onto another instance of the same type.
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            _ = (UpdateStatus)target;
        }
        #endregion
        #region ISerializable Members
        /// <summary>
        /// Serializes the object to a writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        /// <summary>
        /// Deserializes the object from a reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual new object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
        #endregion
    }

    /// <summary>
    /// UpdateConfig carries a replacement config list; IncludeInSchema = false keeps the message
    /// class out of generated XML schemas, and the response port receives either a default update
    /// response or a Fault.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class UpdateConfig : Update<List<VEXBumperConfig>, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public UpdateConfig() : base() { }

        /// <summary>
        /// Passes the list through as the message body; the list itself is not copied here.
        /// </summary>
        public UpdateConfig(List<VEXBumperConfig> body) : base(body) { }

        public UpdateConfig(List<VEXBumperConfig> body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort) { }
    }
    #endregion

    #region Query Message

    /// <summary>
    /// VEX Bumper QueryConfig Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class QueryConfig : Query< VEXBumperState, PortSet<VEXBumperState, Fault> >
    {
        /// <summary>
        /// QueryConfig sends a VEXBumperState as its body and expects either a VEXBumperState or a
        /// Fault on the response port; the three constructors only forward to the base Query
        /// constructors.
        /// </summary>
        public QueryConfig() : base() { }

        public QueryConfig(VEXBumperState body) : base(body) { }

        public QueryConfig(VEXBumperState body, PortSet<VEXBumperState, Fault> responsePort) : base(body, responsePort) { }
    }
    #endregion

    #endregion
}
