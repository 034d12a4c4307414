/*
 * Groups the accelerometer's own operations port and an analog sensor array operations port into
 * one combined port, so one proxy object can post messages under either contract. The constructor
 * describes each port with its contract identifier, a name and a path suffix, then hands the whole
 * array to the base class in a single Initialize call.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using BrideVik.Accelerometer.Proxy;
using bumpArray = Microsoft.Robotics.Services.ContactSensor.Proxy;
using analogArray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using pxKeyBoard = Microsoft.Robotics.Common.Proxy;
using W3C.Soap;

namespace BrideVik.Accelerometer.Proxy
{
    /// <summary>
    /// Accelerometer combined port proxy
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        /// <summary>
        /// ZalsaTorOperations port
        /// </summary>
        public ZalsaTorOperations ZalsaTorOperations = new ZalsaTorOperations();

        #region Added through Patching of Proxy - DO NOT DELETE!!

        public analogArray.AnalogSensorOperations AnalogSensorOperations = new analogArray.AnalogSensorOperations();

        #endregion
        /// <summary>
        /// Combined ports constructor
        /// </summary>
        public CombinedOperationsPort()
        {
            // Field initializers have already run at this point, so both port references passed
            // here are non-null; the first contract string is the same value as
            // Contract.Identifier.
            DssOperationsPortMetadata[] alldataports = 
                new DssOperationsPortMetadata[2] {
                    new DssOperationsPortMetadata(this.ZalsaTorOperations,"http://schemas.ixrelix.com/2011/09/bridevik.accelerometer.html","ZalsaTorOperations",""), 
                    new DssOperationsPortMetadata(this.AnalogSensorOperations,"http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html","AnalogSensorOperations","/analogarray"), 
                };
            this.Initialize(alldataports);
        }

    }
}
