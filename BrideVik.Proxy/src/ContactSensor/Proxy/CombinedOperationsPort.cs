/*
 * Exposes one combined DSS operations port that carries two contracts: the service's own contact
 * sensor array operations and the Robotics Common contact sensor array operations. One service
 * instance can then answer requests on either contract.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using BrideVik.ContactSensor.Proxy;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;


namespace BrideVik.ContactSensor.Proxy
{
    /// <summary>
    /// VEX Contact Sensor Operations Port
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
    public ContactSensorArrayOperations ContactSensorArrayOperations = new ContactSensorArrayOperations();
    public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations RoboticsCommonContactSensorArrayOperations = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations();

        public CombinedOperationsPort()
        {
	    // Registers each port with its contract identifier and name. The common-contract port gets
	    // the "/bumper" path suffix, while the service's own port uses an empty suffix.
	    Initialize(new DssOperationsPortMetadata[] {  
	    new DssOperationsPortMetadata(ContactSensorArrayOperations, "http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html", "ContactSensorArrayOperations", 	""),
	    new DssOperationsPortMetadata(RoboticsCommonContactSensorArrayOperations, "http://schemas.microsoft.com/2006/06/contactsensor.html", "RoboticsCommonContactSensorArrayOperations", 	"/bumper")
	     });

        }
    }
}
