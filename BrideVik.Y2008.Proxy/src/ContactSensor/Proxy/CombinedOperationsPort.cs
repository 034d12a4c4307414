/*
 * Builds a combined port that holds this service's own contact sensor array operations port and
 * the robotics common contact sensor array operations port, and registers both with metadata
 * giving each its contract identifier, name and path suffix.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace BrideVik.ContactSensor.Proxy
{
    /// <summary>
    /// Combined Operations Port
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    	{
        /// <summary>
        /// Forwarder port for subscribe operation on ContactSensorArrayOperations port
		/// </summary>
        public ContactSensorArrayOperations ContactSensorArrayOperations;
        /// <summary>
        /// Forwarder port for subscribe operation on RoboticsCommonContactSensorArrayOperations port
		/// </summary>
        public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations RoboticsCommonContactSensorArrayOperations;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CombinedOperationsPort()
        {
            this.ContactSensorArrayOperations = new ContactSensorArrayOperations();
            this.RoboticsCommonContactSensorArrayOperations = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations();

            // The array holds exactly two entries, one per port field; each entry pairs a port
            // with its contract identifier, a name and a suffix.
            DssOperationsPortMetadata[] ops = new DssOperationsPortMetadata[2];
            ops[0] = new DssOperationsPortMetadata(this.ContactSensorArrayOperations, BrideVik.ContactSensor.Proxy.Contract.Identifier, "ContactSensorArrayOperations", "");
            // The common contract entry gets the "/bumper" suffix, whereas this service's own
            // entry has an empty one.
            ops[1] = new DssOperationsPortMetadata(RoboticsCommonContactSensorArrayOperations, "http://schemas.microsoft.com/2006/06/contactsensor.html", "RoboticsCommonContactSensorArrayOperations", "/bumper");

            // Initialize runs last, after both ports exist and the metadata refers to those
            // instances.
            this.Initialize(ops);
        }
    }
}
