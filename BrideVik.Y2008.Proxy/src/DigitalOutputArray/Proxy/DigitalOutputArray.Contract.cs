using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using BrideVik.DigitalOutputArray.Proxy;

namespace BrideVik.DigitalOutputArray.Proxy {
	/// <summary>
	/// Update Message
	/// </summary>
	[XmlTypeAttribute(IncludeInSchema = false)]
	public class UpdateConfig : Update<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Update Message
		/// </summary>
		public UpdateConfig()
		{
		}

		/// <summary>
		///  Update Message
		/// </summary>
		public UpdateConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body)
			: base(body)
            {
				}

		/// <summary>
		/// Update Message
		/// </summary>
		public UpdateConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
			: base(body, responsePort)
            {
            }
	}
	/// <summary>
	/// Query Message
	/// </summary>
	[XmlTypeAttribute(IncludeInSchema = false)]
	public class QueryConfig : Query<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState, PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState,Fault>>
	{
		/// <summary>
		/// Query Message
		/// </summary>
		public QueryConfig()
		{
		}

		/// <summary>
		/// Query Message
		/// </summary>
		public QueryConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body)
			: base(body)
            {
				}

		/// <summary>
		/// Query Message
		/// </summary>
		public QueryConfig(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState body, PortSet<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState,Fault> responsePort)
			: base(body, responsePort)
            {
            }
	}
}
