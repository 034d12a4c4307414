/*
 * Combines two operation ports into one port that a single service instance can expose: the
 * project's own operations and the generic drive operations. Each port is registered with its
 * contract identifier and a name. The drive operations are given the "/drive" path suffix, and the
 * project's port gets an empty suffix.
 */
namespace BrideVik.Drive.Proxy{
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Attributes;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    

public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort {
    public IxdeTixOperations IxdeTixOperations = new IxdeTixOperations();
    public Microsoft.Robotics.Services.Drive.Proxy.DriveOperations DriveOperations = new Microsoft.Robotics.Services.Drive.Proxy.DriveOperations();

    public CombinedOperationsPort() {
        // Each metadata entry pairs a port field with its contract, so both fields must be created
        // before this call.
        base.Initialize(new Microsoft.Dss.Core.DssOperationsPortMetadata[] {
        new Microsoft.Dss.Core.DssOperationsPortMetadata(IxdeTixOperations, "http://schemas.ixrelix.com/robotics/2011/09/bridevik.drive.html", "IxdeTixOperations", ""),
        new Microsoft.Dss.Core.DssOperationsPortMetadata(DriveOperations, "http://schemas.microsoft.com/robotics/2006/05/drive.html", "DriveOperations", "/drive")}
        );
    }
}
}
