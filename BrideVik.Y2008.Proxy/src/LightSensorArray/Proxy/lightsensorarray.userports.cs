/*
 * Gathers the light sensor operations and the analog sensor array operations into one port, so a
 * client reaches both contracts through a single proxy; the constructor creates both ports and
 * then registers each one with its contract identifier.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;

using Microsoft.Dss.Services.Constructor;
using AnalogSensorArray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.LightSensorArray.Proxy
{
    /// <summary>
    /// User port for sending operations to the light sensor array service
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        public LightSensorOperations LightSensorOperations;
        public AnalogSensorArray.AnalogSensorOperations AnalogSensorOperations;

        /// <summary>
        /// Default Service Constructor
        /// </summary>
        public CombinedOperationsPort()
        {
            // Both ports are created before Initialize, because Initialize receives them inside
            // the metadata.
            this.LightSensorOperations = new LightSensorOperations();
            this.AnalogSensorOperations = new AnalogSensorArray.AnalogSensorOperations();
            // The light sensor port gets an empty path suffix, and the analog port is registered
            // under "/analogarray".
            Initialize(new DssOperationsPortMetadata(this.LightSensorOperations, Contract.Identifier, "LightSensorOperations", ""),
                       new DssOperationsPortMetadata(this.AnalogSensorOperations, AnalogSensorArray.Contract.Identifier, "AnalogSensorOperations", "/analogarray"));
        }
    }
}
