/*
 * Gathers the sonar service's operation ports into one combined port so it can be addressed both
 * by its own contract and by the generic robotics sonar contract. The two fields have different
 * operations types and are registered together in a single metadata array.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using xml = System.Xml;
using Microsoft.Robotics.Services.Sonar.Proxy;

namespace BrideVik.Sonar.Proxy
{
	public class CombinedOperationsPort : DssCombinedOperationsPort
	{
		public FENROTECSonarOperations FENROTECSonarOperations;
		public Microsoft.Robotics.Services.Sonar.Proxy.SonarOperations SonarOperations;
		public CombinedOperationsPort()
		{
			this.FENROTECSonarOperations = new FENROTECSonarOperations();
			SonarOperations = new Microsoft.Robotics.Services.Sonar.Proxy.SonarOperations();
			// Each entry pairs a port with a contract identifier, a name and a path suffix; the
			// generic sonar port is under "/sonar".
			DssOperationsPortMetadata[] metadata = new DssOperationsPortMetadata[2];
			metadata[0] = new DssOperationsPortMetadata(this.FENROTECSonarOperations, Contract.Identifier, "FENROTECSonarOperations", "");
			metadata[1] = new DssOperationsPortMetadata(SonarOperations, "http://schemas.microsoft.com/robotics/2006/06/sonar.html", "SonarOperations", "/sonar");
			// Must follow the port assignments, because the metadata holds references to those
			// instances.
			Initialize(metadata);
		}
	}
}
