using System;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System.IO;

namespace DormeNia.AlleTo.Proxy
{
    /// <summary>
    /// Resets Motor Position Encoders
    /// </summary>
    [Description("Resets the Motor Encoder Position.")]
    [DataContract(Namespace = DormeNia.AlleTo.Proxy.Contract.Identifier)]
    [XmlRoot(Namespace = DormeNia.AlleTo.Proxy.Contract.Identifier, ElementName = "ResetMotorPositionRequest")]
    public class ResetMotorPositionRequest : IDssSerializable, ICloneable
    {
        bool _Relative;

        public ResetMotorPositionRequest()
        {
        }

        /// <summary>
        /// Reset Relative
        /// </summary>
        [Description("Specifies that the motor is to be reset Relative to last position (true).")]
        [DataMember(Order = -1)]
        public bool Relative
        {
            get { return _Relative; }
            set { _Relative = value; }
        }

        /// <summary>
        /// Copies this request's state into another request
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The cast throws InvalidCastException when the target is another IDssSerializable
            // type, and a null target fails on the assignment below.
            ResetMotorPositionRequest other = (ResetMotorPositionRequest)target;
            other._Relative = _Relative;
        }

        /// <summary>
        /// Creates a copy of this request
        /// </summary>
        public virtual object Clone()
        {
            // Clone goes through CopyTo, so any field added later must be copied there or clones
            // will drop it.
            ResetMotorPositionRequest copy = new ResetMotorPositionRequest();
            CopyTo(copy);
            return copy;
        }

        /// <summary>
        /// Writes this request in binary form
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            // Writes exactly one boolean; Deserialize must read the same fields in the same order
            // or the binary stream misaligns.
            writer.Write(_Relative);
        }

        /// <summary>
        /// Reads this request from binary form
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            _Relative = reader.ReadBoolean();
            // Returns this rather than a new object, so the instance it is called on is filled in
            // and handed back.
            return this;
        }
    }
}
