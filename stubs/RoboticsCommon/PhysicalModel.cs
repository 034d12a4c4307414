// Stand-in for the generic physical model types the callers use (its proxy namespace): a pose,
// made of a position vector and an orientation quaternion, that sensor and motor states carry.
// Also the plain physical model namespace, which the callers only import.
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;

namespace Microsoft.Robotics.PhysicalModel.Proxy
{
    internal static class PhysicalModelContract
    {
        public const string Namespace = "http://schemas.robotics.example/generic/physicalmodel.html";
    }

    /// <summary>A point or direction in three dimensions.</summary>
    [DataContract(Namespace = PhysicalModelContract.Namespace)]
    [XmlType(Namespace = PhysicalModelContract.Namespace)]
    public struct Vector3
    {
        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        [DataMember]
        public float X { get; set; }

        [DataMember]
        public float Y { get; set; }

        [DataMember]
        public float Z { get; set; }
    }

    /// <summary>An orientation; (0, 0, 0, 1) is no rotation.</summary>
    [DataContract(Namespace = PhysicalModelContract.Namespace)]
    [XmlType(Namespace = PhysicalModelContract.Namespace)]
    public struct Quaternion
    {
        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        [DataMember]
        public float X { get; set; }

        [DataMember]
        public float Y { get; set; }

        [DataMember]
        public float Z { get; set; }

        [DataMember]
        public float W { get; set; }
    }

    /// <summary>Where a device sits and how it is turned.</summary>
    [DataContract(Namespace = PhysicalModelContract.Namespace)]
    [XmlType(Namespace = PhysicalModelContract.Namespace)]
    [XmlRoot(Namespace = PhysicalModelContract.Namespace)]
    public partial class Pose : IDssSerializable, ICloneable
    {
        public Pose()
        {
            Orientation = new Quaternion(0, 0, 0, 1);
        }

        public Pose(Vector3 position, Quaternion orientation)
        {
            Position = position;
            Orientation = orientation;
        }

        [DataMember]
        public Vector3 Position { get; set; }

        [DataMember]
        public Quaternion Orientation { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var typed = (Pose)target;
            typed.Position = Position;
            typed.Orientation = Orientation;
        }

        public virtual object Clone()
        {
            var clone = new Pose();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(Position.X);
            writer.Write(Position.Y);
            writer.Write(Position.Z);
            writer.Write(Orientation.X);
            writer.Write(Orientation.Y);
            writer.Write(Orientation.Z);
            writer.Write(Orientation.W);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Position = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            Orientation = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            return this;
        }
    }
}

namespace Microsoft.Robotics.PhysicalModel
{
    /// <summary>Placeholder: the callers import this namespace but use none of its types.</summary>
    public static partial class PhysicalModelPlaceholder
    {
    }
}
