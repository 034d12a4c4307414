/*
 * Defines a DSS update message whose body is an analog sensor array state, answered on its
 * response port by a default update response or a SOAP fault.
 */
using BrideVik.PotentiometerArray;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace BrideVik.DigitalOutputArray
{
	[DataContract]
	public class UpdateConfig :
		Update<
				Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState,
				PortSet<DefaultUpdateResponseType, W3C.Soap.Fault>>
	{
        public UpdateConfig()
        {
        }
        
        /// <summary>
        /// Stores the given state as the message body so one call builds a ready-to-post update;
        /// the parameterless constructor leaves Body unset.
        /// </summary>
        public UpdateConfig(
            Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState newState)
        {
            Body = newState;
        }

	}
}
