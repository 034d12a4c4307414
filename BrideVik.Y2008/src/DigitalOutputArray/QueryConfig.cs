/*
 * Defines a DSS query message typed on the analog sensor array proxy state, whose response port
 * carries either a state of that type or a SOAP fault.
 */
using BrideVik.PotentiometerArray;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace BrideVik.DigitalOutputArray
{
	[DataContract]
	public class QueryConfig :
        Query<
				Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState,
				PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, W3C.Soap.Fault>>
	{
		public QueryConfig()
		{
		}
	}
}
