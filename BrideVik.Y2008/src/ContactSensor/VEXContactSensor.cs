using Dssp = Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using xml = System.Xml;
using System.Xml.Schema;
using y2005 = Microsoft.Robotics.Services.Contract;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using System.ComponentModel;
using Microsoft.Ccr.Core;

namespace BrideVik.ContactSensor
{
	// The internal operations port
	class InternalOperations : Port<UpdateStatus> { }

	// Our update operation for the ContactSensor VEX C# Robotics Service.
	[DataContract]
	public class UpdateStatus : Update<VEXBumperStatus, 
		PortSet<DefaultUpdateResponseType, Fault>> 
	{
		/// <summary>
		/// Parameterless constructor leaves Body at the enum default, Uninitialized; DSS
		/// serialization of a DataContract type typically needs a public no-argument constructor.
		/// </summary>
		public UpdateStatus() { }
		public UpdateStatus(VEXBumperStatus status)
		{ Body = status; }
	}

	/// <summary>
	/// VEX touch sensor status
	/// </summary>
	[Description("VEX touch sensor status.")]
	[DataContract]
	public enum VEXBumperStatus
	{
		/// <summary>
		/// First member, so value zero and the default for any unset VEXBumperStatus field.
		/// </summary>
		Uninitialized,
		NotYetConfigured,
		WaitingForVEX,
		ConnectedToVEX,
		/// <summary>
		/// Members are serialized by name in DataContract types, so renaming one changes the wire
		/// contract.
		/// </summary>
		ShuttingDown,
	}
}
