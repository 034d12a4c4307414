/*
 * Bundles the drive service's operation ports into one combined port so the service answers under
 * two contracts: its own identifier and the generic robotics drive contract. Both fields have the
 * same operations type but are separate instances, each with its own queues.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using xml = System.Xml;
using Microsoft.Robotics.Services.Drive.Proxy;

namespace BrideVik.Drive.Proxy
{
	public class CombinedOperationsPort : DssCombinedOperationsPort
	{
		public Microsoft.Robotics.Services.Drive.Proxy.DriveOperations DriveOperations;
		public Microsoft.Robotics.Services.Drive.Proxy.DriveOperations RoboticsCommonDriveOperations;
		public CombinedOperationsPort()
		{
			DriveOperations = new Microsoft.Robotics.Services.Drive.Proxy.DriveOperations();
			RoboticsCommonDriveOperations = new Microsoft.Robotics.Services.Drive.Proxy.DriveOperations();
			// Each entry pairs a port with a contract identifier, a name and a path suffix; the
			// generic port sits under "/drive".
			DssOperationsPortMetadata[] metadata = new DssOperationsPortMetadata[2];
			metadata[0] = new DssOperationsPortMetadata(DriveOperations, Contract.Identifier, "DriveOperations", "");
			metadata[1] = new DssOperationsPortMetadata(RoboticsCommonDriveOperations, "http://schemas.microsoft.com/robotics/2006/05/drive.html", "RoboticsCommonDriveOperations", "/drive");
			// Runs after both ports exist, since the metadata refers to those instances.
			Initialize(metadata);
		}
	}
}
