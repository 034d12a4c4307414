/*
 * Defines the message types for an accelerometer array service. Each sensor's state extends the
 * analog sensor state with a gain setting, and a wrapper holds one such state per sensor.
 * UpdateConfig sends that wrapper and is answered with a default response or a fault, while
 * QueryConfig is answered with the wrapper or a fault.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;

using submgr = Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using BrideVik.AccelerometerArray;

namespace BrideVik.AccelerometerArray
{   
    /// <summary>
    /// Accelerometer gain (range in g)
    /// </summary>
    [DataContract()]
    public enum ZalsaTorGain
    {
        /// <summary>
        /// No member has an explicit value, so each takes its declaration position from 0;
        /// inserting or reordering members shifts those numbers.
        /// </summary>
        G_15,
        G_2,
        G_4,
        G_6
    }

    /// <summary>
    /// Class that defines types/details for the service state
    /// </summary>
    [DataContract()]
    public class FENROTECSensorState : Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState
    {
        /// <summary>
        /// Unset, this holds the enum's zero value, which is G_15.
        /// </summary>
        ZalsaTorGain _gain;
        /// <summary>
        /// Gain
        /// </summary>
        [DataMember, Description("Gain setting")]
        public ZalsaTorGain Gain
        {
            get { return _gain; }
            set { _gain = value; }
        }
    }

    [DataContract()]
    public class FENROTECSensorStateArray
    {
        /// <summary>
        /// Nothing initializes this list, so it stays null until a caller or deserializer assigns
        /// it.
        /// </summary>
        [DataMember, Description("Sensors")]
        public List<FENROTECSensorState> Sensors;
    }

    /// <summary>
    /// Update Config Type
    /// </summary>
    [DataContract()]
    public class UpdateConfig : Microsoft.Dss.ServiceModel.Dssp.Update<FENROTECSensorStateArray, PortSet<DefaultUpdateResponseType, Fault>>
    {
    }

    /// <summary>
    /// Query Config Type
    /// </summary>
    [DataContract()]
    public class QueryConfig : Query<FENROTECSensorStateArray, PortSet<FENROTECSensorStateArray, Fault>>
    {
    }
}
