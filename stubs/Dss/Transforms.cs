// Stand-in for the runtime's transform registry (Microsoft.Dss.Core.Transforms): each transforms
// assembly registers, per type, the converter from a proxy type to its service type and back.
// The host uses them to join a partner's proxy port to the service's own port.
using System;
using System.Collections.Concurrent;

namespace Microsoft.Dss.Core.Transforms
{
    public delegate object Transform(object source);

    public partial class TransformBase
    {
        static readonly ConcurrentDictionary<Type, Transform> _proxyToSource = new ConcurrentDictionary<Type, Transform>();
        static readonly ConcurrentDictionary<Type, Transform> _sourceToProxy = new ConcurrentDictionary<Type, Transform>();

        /// <summary>Keyed by the proxy type; converts to the service type.</summary>
        public static void AddProxyTransform(Type proxyType, Transform transform)
        {
            _proxyToSource[proxyType] = transform;
        }

        /// <summary>Keyed by the service type; converts to the proxy type.</summary>
        public static void AddSourceTransform(Type sourceType, Transform transform)
        {
            _sourceToProxy[sourceType] = transform;
        }

        public static Transform FindProxyTransform(Type proxyType)
        {
            Transform t;
            return _proxyToSource.TryGetValue(proxyType, out t) ? t : null;
        }

        public static Transform FindSourceTransform(Type sourceType)
        {
            Transform t;
            return _sourceToProxy.TryGetValue(sourceType, out t) ? t : null;
        }
    }
}
