/*
 * Holds the per-sensor configuration list that forms the service state and converts it to and from
 * the generic contact-sensor array state. ToGenericState produces one generic sensor per list
 * entry through its indexed overload. FromGenericState rebuilds the list from generic sensors and
 * fills the fields the generic form lacks with fixed values. CopyTo, Clone, Serialize and
 * Deserialize meet the ICloneable and IDssSerializable contracts. Deserialize reads the count and
 * the entries in the order Serialize writes them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core;
using System.Xml.Serialization;
using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Dss.ServiceModel.Dssp;
using System.ComponentModel;
using gproxy = Microsoft.Robotics.Services.ContactSensor.Proxy;

namespace BrideVik.ContactSensor
{
    /// <summary>
    /// Main state class that goes on port[0]
    /// </summary>
    [DataContract]
    [Description("The sensor state.")]
    public class VEXBumperState : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VEXBumperState()
        {
            // The list starts empty, so Count, Serialize and the conversions can be used on a new
            // state.
            Sensors = new List<VEXBumperConfig>();
        }

        /// <summary>
        /// Order -1 places the list ahead of default-ordered data members.
        /// </summary>
        [DataMember(Order = -1)]
        [Description("The sensor configuration list.")]
        public List<VEXBumperConfig> Sensors;

        public gproxy.ContactSensorArrayState ToGenericState(gproxy.ContactSensorArrayState genericState)
        {
            // Replaces, rather than appends to, the generic sensors. For each index i it creates a
            // fresh generic sensor and fills it from Sensors[i].
            genericState.Sensors.Clear();
            for (int i = 0; i < Sensors.Count; i++)
            {
                gproxy.ContactSensor genericSensor = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor();
                genericState.Sensors.Add(ToGenericState(genericSensor, i));
            }
            return genericState;
        }

        public gproxy.ContactSensor ToGenericState(gproxy.ContactSensor genericSensor, int sensorIndex)
        {
            // An index outside 0..Count-1 returns null without touching genericSensor. The array
            // overload only passes valid indexes.
            if (sensorIndex < 0 || sensorIndex >= Sensors.Count) return null;
            
            // The port enum becomes the generic hardware identifier as its int value. SensorType
            // and the thresholds have no generic counterpart and are dropped.
            genericSensor.HardwareIdentifier = (int)Sensors[sensorIndex].SensorPort;
            genericSensor.Name = Sensors[sensorIndex].Name;
            genericSensor.Pose = Sensors[sensorIndex].Pose;
            genericSensor.Pressed = Sensors[sensorIndex].Pressed;
            genericSensor.TimeStamp = Sensors[sensorIndex].TimeStamp;

            return genericSensor;
        }

        public void FromGenericState(gproxy.ContactSensorArrayState genericState)
        {
            // Discards the current entries, so afterwards the list holds exactly one config per
            // generic sensor, in the same order.
            Sensors.Clear();
            VEXBumperConfig config;

            foreach (gproxy.ContactSensor genericSensor in genericState.Sensors)
            {
                config = new VEXBumperConfig();
                config.Name = genericSensor.Name;
                config.Pose = genericSensor.Pose;
                config.Pressed = genericSensor.Pressed;

                // Only identifiers in the inclusive range SensorPort_None through SensorPort_16
                // are cast to a port. Any other value maps to SensorPort_None instead of becoming
                // an undefined enum value.
                if (genericSensor.HardwareIdentifier >= (int)IxreLix.Proxy.SensorPort.SensorPort_None && genericSensor.HardwareIdentifier <= (int)IxreLix.Proxy.SensorPort.SensorPort_16)
                    config.SensorPort = (IxreLix.Proxy.SensorPort)genericSensor.HardwareIdentifier;
                else
                    config.SensorPort = IxreLix.Proxy.SensorPort.SensorPort_None;

                // The generic sensor carries no type or thresholds, so every rebuilt config
                // becomes a Button with a low of 0 and a high of 1. A ToGenericState and
                // FromGenericState round trip therefore resets these three fields.
                config.SensorType = IxreLix.Proxy.SensorDefinition.SensorType.Button;
                config.ThresholdHigh = 1;
                config.ThresholdLow = 0;

                config.TimeStamp = genericSensor.TimeStamp;
                Sensors.Add(config);
            }
        }

        /// <summary>
        /// IDssSerializable copy interface
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            VEXBumperState typedTarget = target as VEXBumperState;
            if (typedTarget == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            // The target's list is cleared and then given the same config objects, so both states
            // share those entries afterwards. Clone, by contrast, clones each entry.
            typedTarget.Sensors.Clear();
            foreach (VEXBumperConfig config in Sensors)
            {
                typedTarget.Sensors.Add(config);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Clone method required because contact sensor array state is complex type
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // Each entry is cloned with VEXBumperConfig.Clone, so the clone's list and its configs
            // are separate objects from this state's.
            VEXBumperState cloned = new VEXBumperState();
            foreach (VEXBumperConfig config in Sensors)
            {
                cloned.Sensors.Add((VEXBumperConfig)config.Clone());
            }
            return cloned;
        }

        #endregion

        #region IDssSerializable Members

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The count goes first so Deserialize knows how many configs follow. For example, two
            // sensors are written as 2 followed by two config records.
            writer.Write(Sensors.Count);
            foreach (VEXBumperConfig config in this.Sensors)
            {
                config.Serialize(writer);
            }
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Sensors.Clear();
            // nSensors comes from the stream. A count of zero or less skips the loop and leaves
            // the list empty.
            int nSensors = reader.ReadInt32();
            for (int i = 0; i < nSensors; i++)
            {
                VEXBumperConfig config = new VEXBumperConfig();
                // A new config is filled in place from the reader, which advances past exactly one
                // config record.
                config.Deserialize(reader);
                this.Sensors.Add(config);
            }
            return this;
        }
        
        #endregion
    }
}
