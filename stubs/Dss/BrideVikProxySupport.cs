// Stand-in for the runtime members the 2011 sensor and actuator proxies (BrideVik.Proxy) call: the binary
// serialization helper (Microsoft.Dss.Services.Serializer), and the combined operations port's
// Initialize taking the port metadata one by one (Microsoft.Dss.Core).
using System;
using System.IO;

namespace Microsoft.Dss.Services.Serializer
{
    public static partial class BinarySerializationHelper
    {
        public static void SerializeDateTime(DateTime value, BinaryWriter writer)
        {
            writer.Write(value.ToBinary());
        }

        public static DateTime DeserializeDateTime(BinaryReader reader)
        {
            return DateTime.FromBinary(reader.ReadInt64());
        }
    }
}

namespace Microsoft.Dss.Core
{
    public partial class DssCombinedOperationsPort
    {
        protected void Initialize(DssOperationsPortMetadata first, params DssOperationsPortMetadata[] more)
        {
            var all = new DssOperationsPortMetadata[more.Length + 1];
            all[0] = first;
            more.CopyTo(all, 1);
            Initialize(all);
        }
    }
}
