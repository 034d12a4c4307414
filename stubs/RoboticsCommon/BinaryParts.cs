// Part of the stand-in for the generic robotics contracts: the binary form shared by their data
// types (IDssSerializable.Serialize/Deserialize). Internal; not a contract of its own.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Dss.Core;

namespace Microsoft.Robotics
{
    internal static class BinaryParts
    {
        public static void WriteString(BinaryWriter writer, string value)
        {
            writer.Write(value != null);
            if (value != null)
                writer.Write(value);
        }

        public static string ReadString(BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }

        public static void WriteDateTime(BinaryWriter writer, DateTime value)
        {
            writer.Write(value.ToBinary());
        }

        public static DateTime ReadDateTime(BinaryReader reader)
        {
            return DateTime.FromBinary(reader.ReadInt64());
        }

        /// <summary>Writes a presence flag, then the item when there is one.</summary>
        public static void WriteOptional(BinaryWriter writer, IDssSerializable item)
        {
            writer.Write(item != null);
            if (item != null)
                item.Serialize(writer);
        }

        public static T ReadOptional<T>(BinaryReader reader) where T : IDssSerializable, new()
        {
            if (!reader.ReadBoolean())
                return default(T);
            return (T)new T().Deserialize(reader);
        }

        /// <summary>Writes a presence flag and count, then each item.</summary>
        public static void WriteList<T>(BinaryWriter writer, List<T> items) where T : IDssSerializable
        {
            writer.Write(items != null);
            if (items == null)
                return;
            writer.Write(items.Count);
            foreach (T item in items)
                WriteOptional(writer, item);
        }

        public static List<T> ReadList<T>(BinaryReader reader) where T : IDssSerializable, new()
        {
            if (!reader.ReadBoolean())
                return null;
            int count = reader.ReadInt32();
            var items = new List<T>(count);
            for (int i = 0; i < count; i++)
                items.Add(ReadOptional<T>(reader));
            return items;
        }

        /// <summary>A deep copy of a list: each item cloned.</summary>
        public static List<T> CloneList<T>(List<T> items) where T : class, ICloneable
        {
            if (items == null)
                return null;
            var copy = new List<T>(items.Count);
            foreach (T item in items)
                copy.Add(item == null ? null : (T)item.Clone());
            return copy;
        }
    }
}
