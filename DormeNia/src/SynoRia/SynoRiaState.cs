/*
 * Holds the battery service's state: its configuration (name, sensor port, Zener drop, voltage
 * thresholds) and its latest reading (percent, voltage, time stamp). ToGenericState and CopyFrom
 * convert between this state and the generic battery contract's BatteryState. CopyTo, Clone and
 * the binary Serialize/Deserialize pair each carry all nine fields, and the two binary methods
 * must keep the same field order.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Robotics.Services.Battery.Proxy;
using Microsoft.Dss.Services.Serializer;
using System;
using System.ComponentModel;
using System.IO;
using IxreLix.Proxy;

namespace DormeNia.SynoRia
{
    [DataContract]
    [Description("Specifies the battery's state.")]
    public class SynoRiaState : IDssSerializable, ICloneable
    {
        [Description( "Name of the battery" )]
        [DataMember]
        public String Name;

        [Description( "Identifies the sensor port measuring the battery voltage." )]
        [DataMember]
        public SensorPort SensorPort;

        [Description( "Voltage drop across the Zener diode" )]
        [DataMember]
        public double ZenerDrop;

        /// <summary>
        /// Identifies the power setting at which the battery is fully charged.
        /// (Suggested 7.3 volts)
        /// </summary>
        [DataMember]
        [Description("Identifies the power setting at which the battery is fully charged. \n(Suggested 7.3 volts)")]
        public double MaxVoltage;

        [Description( "Indicates the battery voltage at which operation may be impaired. \n(Suggested 6.3 volts)" )]
        [DataMember]
        public double CriticalBatteryVoltage;

        /// <summary>
        /// Indicates the minimum battery voltage.
        /// (Suggested 6.0 volts)
        /// </summary>
        [DataMember]
        [Description("Indicates the minimum battery voltage. \n(Suggested 6.0 volts)")]
        public double MinVoltage;

        [Description( "Indicates the percentage of battery power remaining. (0% - 100%)" )]
        [DataMember]
        [Browsable( false )]
        public double PercentBatteryPower;

        [Description( "Indicates the current battery voltage." )]
        [DataMember]
        [Browsable( false )]
        public double CurrentBatteryVoltage;

        [Description( "Indicates the time of the last battery reading." )]
        [DataMember]
        [Browsable( false )]
        public DateTime TimeStamp;

        /// <summary>
        /// Fills the caller's BatteryState in place and returns that same object. The critical
        /// level is sent as a fraction of MaxVoltage: 6.3 / 7.3 gives about 0.863. Because this is
        /// double division, a MaxVoltage of zero gives infinity or NaN instead of an exception.
        /// </summary>
        public BatteryState ToGenericState( BatteryState genericBattery )
        {
            genericBattery.MaxBatteryPower = MaxVoltage;
            genericBattery.PercentBatteryPower = PercentBatteryPower;
            genericBattery.PercentCriticalBattery = CriticalBatteryVoltage / MaxVoltage;
            return genericBattery;
        }

        /// <summary>
        /// Reverses ToGenericState, rebuilding voltages from the generic fractions. A
        /// MaxBatteryPower of 7.3 with PercentCriticalBattery 0.863 gives about 6.3 volts. The
        /// current voltage treats PercentBatteryPower as a fraction of MaxVoltage: 0.9 gives 6.57.
        /// Name, SensorPort, ZenerDrop, MinVoltage and TimeStamp are left unchanged.
        /// </summary>
        public void CopyFrom( BatteryState genericBattery )
        {
            MaxVoltage = genericBattery.MaxBatteryPower;
            CriticalBatteryVoltage = MaxVoltage * genericBattery.PercentCriticalBattery;
            PercentBatteryPower = genericBattery.PercentBatteryPower;
            CurrentBatteryVoltage = (MaxVoltage * PercentBatteryPower);
        }

        #region ICloneable Members

        /// <summary>
        /// Overwrites every field of the target. The as-cast accepts SynoRiaState or a subclass;
        /// any other type, or null, throws ArgumentException and leaves the target untouched.
        /// </summary>
        public virtual void CopyTo( IDssSerializable target )
        {
            SynoRiaState targetAsSame = target as SynoRiaState;
            if (targetAsSame == null)
            {
                throw new ArgumentException( "CopyTo({0}) requires type {0}", GetType().FullName );
            }
            targetAsSame.CriticalBatteryVoltage = this.CriticalBatteryVoltage;
            targetAsSame.CurrentBatteryVoltage = this.CurrentBatteryVoltage;
            targetAsSame.MaxVoltage = this.MaxVoltage;
            targetAsSame.MinVoltage = this.MinVoltage;
            targetAsSame.Name = this.Name;
            targetAsSame.PercentBatteryPower = this.PercentBatteryPower;
            targetAsSame.SensorPort = this.SensorPort;
            targetAsSame.TimeStamp = this.TimeStamp;
            targetAsSame.ZenerDrop = this.ZenerDrop;
        }

        /// <summary>
        /// Returns a new instance with the same values. Name shares the same string reference, and
        /// since strings are immutable the copies stay independent.
        /// </summary>
        public virtual object Clone(  )
        {
            return new SynoRiaState()
            {
                CriticalBatteryVoltage = this.CriticalBatteryVoltage,
                CurrentBatteryVoltage = this.CurrentBatteryVoltage,
                MaxVoltage = this.MaxVoltage,
                MinVoltage = this.MinVoltage,
                Name = this.Name,
                PercentBatteryPower = this.PercentBatteryPower,
                SensorPort = this.SensorPort,
                TimeStamp = this.TimeStamp,
                ZenerDrop = this.ZenerDrop
            };
        }

        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Field order here must match Deserialize exactly, because the reader relies only on
        /// position. SensorPort is stored as a 32-bit integer, and TimeStamp is written last
        /// through the DSS helper.
        /// </summary>
        public virtual void Serialize( BinaryWriter writer )
        {
            writer.Write( this.CriticalBatteryVoltage );
            writer.Write( this.CurrentBatteryVoltage );
            writer.Write( this.MaxVoltage );
            writer.Write( this.MinVoltage );
            // BinaryWriter throws on a null string, so a null Name is written as an empty string.
            writer.Write( this.Name ?? string.Empty );
            writer.Write( this.PercentBatteryPower );
            writer.Write( (int)this.SensorPort );
            writer.Write( this.ZenerDrop );
            BinarySerializationHelper.SerializeDateTime( this.TimeStamp, writer );
        }

        /// <summary>
        /// Reads fields in the order Serialize wrote them, fills this instance and returns it. A
        /// null Name is written as an empty string, so it reads back as an empty string, not null.
        /// </summary>
        public virtual object Deserialize( BinaryReader reader )
        {
            this.CriticalBatteryVoltage = reader.ReadDouble();
            this.CurrentBatteryVoltage = reader.ReadDouble();
            this.MaxVoltage = reader.ReadDouble();
            this.MinVoltage = reader.ReadDouble();
            this.Name = reader.ReadString();
            this.PercentBatteryPower = reader.ReadDouble();
            this.SensorPort = (SensorPort)reader.ReadInt32();
            this.ZenerDrop = reader.ReadDouble();
            this.TimeStamp = BinarySerializationHelper.DeserializeDateTime( reader );
            return this;
        }

        #endregion

    }

}
