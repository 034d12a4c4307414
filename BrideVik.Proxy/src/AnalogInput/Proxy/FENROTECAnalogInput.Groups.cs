using System.ComponentModel;
using System.Xml.Serialization;

using Microsoft.Dss.Core;
using Microsoft.Ccr.Core;
using W3C.Soap;
using dssp = Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.AnalogInput.Proxy
{
    #region Get Operation

    /// <summary>
    /// Gets the current state of the FENROTEC Analog Input Sensor.
    /// </summary>
    [Description("Gets the current state of the FENROTEC Analog Input Sensor.")]
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class Get : dssp.Get<dssp.GetRequestType, PortSet<AnalogInputState, Fault>>
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public Get()
            : base()
        {
        }
        /// <summary>
        /// Public constructor, taking the body of the message as an argument
        /// </summary>
        public Get(dssp.GetRequestType body)
            : base(body)
        {
        }
        /// <summary>
        /// Public constructor, taking the body of the message and
        /// the response port as arguments
        /// </summary>
        public Get(dssp.GetRequestType body, PortSet<AnalogInputState, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }    
    #endregion
}
