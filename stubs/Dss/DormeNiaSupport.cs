// Stand-in for the runtime members the rover drive and battery services (DormeNia and its proxy) use: the
// service description and service constructor attributes, and an empty placeholder type in
// Microsoft.Dss.Core.Serializer, which the proxy imports but takes no type from; and the untyped
// PortSet built from a list of message types (Microsoft.Ccr.Core), with its port-by-type indexer.
using System;
using System.Linq;

namespace Microsoft.Ccr.Core
{
    public partial class PortSet
    {
        public PortSet() { }

        /// <summary>One Port&lt;T&gt; for each of the given message types.</summary>
        public PortSet(params Type[] types)
        {
            PortsTable = types.Select(t => (IPort)Activator.CreateInstance(typeof(Port<>).MakeGenericType(t))).ToArray();
        }

        /// <summary>The port of the given message type, or null.</summary>
        public IPort this[Type portType]
        {
            get { return PortsTable.FirstOrDefault(p => p.GetType().GetGenericArguments()[0] == portType); }
        }
    }
}

namespace Microsoft.Dss.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public partial class DssServiceDescriptionAttribute : Attribute
    {
        public DssServiceDescriptionAttribute(string url) { Url = url; }
        public string Url { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Constructor)]
    public partial class ServiceConstructorAttribute : Attribute
    {
    }
}

namespace Microsoft.Dss.Core.Serializer
{
    public static partial class SerializerPlaceholder { }
}
