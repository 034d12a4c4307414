using Microsoft.Robotics.Services.Sonar.Proxy;

namespace BrideVik.Sonar
{
    /// <summary>
    /// FENROTECSonarState represents the state of a FENROTEC Sonar Sensor
    /// </summary>
    [Microsoft.Dss.Core.Attributes.DataContract()]
    public class FENROTECSonarState : SonarState
    {
        /// <summary>
        /// Any int is stored as given; no range check ties this value to a real controller port.
        /// </summary>
        private int _portIdentifier;
        /// <summary>
        /// Port Identifier of the Sensor
        /// </summary>
        [Microsoft.Dss.Core.Attributes.DataMember]
        public int PortIdentifier
        {
            // DataMember makes this property part of the serialized DSS contract state.
            get { return _portIdentifier; }
            set { _portIdentifier = value; }
        }
    }
}
