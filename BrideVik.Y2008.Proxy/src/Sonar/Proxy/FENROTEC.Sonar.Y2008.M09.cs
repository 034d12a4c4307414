/*
 * Extends the base sonar state with an integer port identifier and carries that value through
 * copying, cloning and binary serialization. Each operation handles the base sonar fields first
 * and the port identifier last. Serialize and Deserialize must keep that same order for a written
 * state to read back correctly.
 */
namespace BrideVik.Sonar.Proxy
{
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using System;
    using xml = System.Xml;
    

    [DataContract(Namespace="http://schemas.ixrelix.com/2008/09/bridevik.sonar.html")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.ixrelix.com/2008/09/bridevik.sonar.html", ElementName="FENROTECSonarState")]
    public class FENROTECSonarState : Microsoft.Robotics.Services.Sonar.Proxy.SonarState, Microsoft.Dss.Core.IDssSerializable, ICloneable
    {
        public FENROTECSonarState()
        {
        }

        private int _PortIdentifier;
        /// <summary>
        /// The expression evaluates to -1, which is the order value given to this data member.
        /// </summary>
        [DataMember(Order=0 - 1)]
        public int PortIdentifier
        {
            get
            {
                return this._PortIdentifier;
            }

            set
            {
                this._PortIdentifier = value;
            }
        }

        /// <summary>
        /// Base sonar fields are copied first. The cast throws InvalidCastException when the target
        /// is not a FENROTECSonarState.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            base.CopyTo(target);
            FENROTECSonarState typedTarget = (FENROTECSonarState) target;
            typedTarget._PortIdentifier = this._PortIdentifier;
        }

        public override object Clone()
        {
            FENROTECSonarState cloneInstance = new FENROTECSonarState();
            // A field that CopyTo leaves out would not appear in the clone.
            this.CopyTo(cloneInstance);
            return cloneInstance;
        }

        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            // BinaryWriter writes the int as four bytes, after everything the base class wrote.
            writer.Write(this._PortIdentifier);
        }

        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            // The four bytes are read back at the same stream position they were written, and this
            // instance is returned filled.
            this._PortIdentifier = reader.ReadInt32();
            return this;
        }
    }
}
