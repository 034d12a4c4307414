// Stand-in for the runtime host's joining of a partner port typed as another assembly's proxy to
// the service's own port: each proxy operation is rebuilt as the service operation of the same
// name with its body transformed (registered transforms), the response is transformed back, and
// the notifications of a subscription made through the bridge reach the subscriber as proxy
// operations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace DssHost
{
    /// <summary>Reflection helpers over ports and port sets.</summary>
    public static class PortHelpers
    {
        static readonly MethodInfo _receiverOf = typeof(PortHelpers).GetMethod(nameof(ReceiverOf), BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>The T of the Port&lt;T&gt; the port is, or null.</summary>
        public static Type ItemType(IPort port)
        {
            for (Type t = port == null ? null : port.GetType(); t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Port<>))
                    return t.GetGenericArguments()[0];
            return null;
        }

        /// <summary>The ports of a port set, or the port itself.</summary>
        public static IEnumerable<IPort> Of(IPort port)
        {
            if (port is IPortSet set)
                return set.Ports ?? new IPort[0];
            return port == null ? new IPort[0] : new[] { port };
        }

        /// <summary>The item types the port (set) takes.</summary>
        public static IEnumerable<Type> ItemTypes(IPort port)
        {
            return Of(port).Select(ItemType).Where(t => t != null);
        }

        /// <summary>True when the port (set) has a port for exactly this type.</summary>
        public static bool HasExact(IPort port, Type type)
        {
            return ItemTypes(port).Any(t => t == type);
        }

        static ReceiverTask ReceiverOf<T>(Port<T> port, bool persist, Action<object> handler)
        {
            return Arbiter.Receive<T>(persist, port, item => handler(item));
        }

        /// <summary>A receiver on a single Port&lt;T&gt; that hands the item over as an object.</summary>
        public static ReceiverTask Receiver(IPort port, bool persist, Action<object> handler)
        {
            Type item = ItemType(port);
            if (item == null)
                return null;
            return (ReceiverTask)_receiverOf.MakeGenericMethod(item).Invoke(null, new object[] { port, persist, handler });
        }

        /// <summary>Receives the first item posted to any port of the set, once.</summary>
        public static void ReceiveAny(IPort portSet, Action<object> handler)
        {
            var branches = Of(portSet).Select(p => Receiver(p, false, handler)).Where(r => r != null).ToArray();
            if (branches.Length > 0)
                new Choice(branches).Execute();
        }

        /// <summary>Receives every item posted to any port of the set, one at a time and in the order posted.</summary>
        public static void ReceiveAll(IPort portSet, Action<object> handler)
        {
            var receivers = Of(portSet).Select(p => Receiver(p, true, handler)).Where(r => r != null).ToArray();
            // An interleave of exclusive receivers runs its handlers one by one, first posted first.
            new Interleave(new TeardownReceiverGroup(), new ExclusiveReceiverGroup(receivers), new ConcurrentReceiverGroup()).Execute();
        }

        /// <summary>A new operation of the type, by its parameterless constructor.</summary>
        public static DsspOperation NewOperation(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(DsspOperation).IsAssignableFrom(type))
                return null;
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor == null ? null : (DsspOperation)ctor.Invoke(null);
        }

        /// <summary>The operation type of the port (set) with this class name (and a body type that takes the body, when one is given).</summary>
        public static Type OperationByName(IPort port, string name, object body)
        {
            foreach (Type t in ItemTypes(port))
            {
                if (t.Name != name || !typeof(DsspOperation).IsAssignableFrom(t))
                    continue;
                Type bodyType = DsspOperation.GetBodyType(t);
                if (body == null || bodyType == null || bodyType.IsInstanceOfType(body))
                    return t;
            }
            return null;
        }

        /// <summary>An operation of the port (set) that takes an HttpGet-like or Get request.</summary>
        public static Type GetOperation(IPort port)
        {
            foreach (Type t in ItemTypes(port))
            {
                if (!typeof(DsspOperation).IsAssignableFrom(t) || t.IsAbstract)
                    continue;
                if (DsspOperation.GetBodyType(t) != typeof(GetRequestType))
                    continue;
                DsspOperation op = NewOperation(t);
                if (op != null && op.Action == DsspActions.GetRequest)
                    return t;
            }
            return null;
        }
    }

    /// <summary>Converting between proxy and service types with the registered transforms.</summary>
    public static class BodyTransforms
    {
        /// <summary>Proxy → service; as it is when no transform is registered.</summary>
        public static object ToService(object proxy)
        {
            if (proxy == null)
                return null;
            Transform t = TransformBase.FindProxyTransform(proxy.GetType());
            return t == null ? proxy : t(proxy);
        }

        /// <summary>Service → proxy; as it is when no transform is registered.</summary>
        public static object ToProxy(object source)
        {
            if (source == null)
                return null;
            Transform t = TransformBase.FindSourceTransform(source.GetType());
            return t == null ? source : t(source);
        }
    }

    /// <summary>Forwards the operations posted to a proxy-typed port set to a service's port set.</summary>
    public sealed class PortBridge
    {
        readonly IPortSet _proxy;
        readonly IPortSet _target;
        readonly Action<string> _log;

        PortBridge(IPortSet proxy, IPortSet target, Action<string> log)
        {
            _proxy = proxy;
            _target = target;
            _log = log ?? (_ => { });
        }

        public IPortSet Proxy { get { return _proxy; } }
        public IPortSet Target { get { return _target; } }

        /// <summary>Activates persistent receivers on every port of <paramref name="proxy"/> that forward to <paramref name="target"/>.</summary>
        public static PortBridge Connect(IPortSet proxy, IPortSet target, Action<string> log)
        {
            var bridge = new PortBridge(proxy, target, log);
            PortHelpers.ReceiveAll(proxy, bridge.Forward);
            return bridge;
        }

        void Forward(object message)
        {
            var op = message as DsspOperation;
            if (op == null)
            {
                if (!_target.TryPostUnknownType(message))
                    _log("bridge: " + _target.GetType().Name + " takes no " + (message == null ? "null" : message.GetType().Name));
                return;
            }
            try
            {
                // The service's port set takes this very operation type (standard operations).
                if (PortHelpers.HasExact(_target, op.GetType()))
                {
                    _target.PostUnknownType(op);
                    return;
                }

                object proxyBody = op.GetBody();
                IPort subscriber = null;
                if (proxyBody is SubscribeRequestType subscribe)
                    subscriber = op.NotificationPort ?? Subscribers.Find(subscribe.Subscriber);

                object body = BodyTransforms.ToService(proxyBody);
                if (ReferenceEquals(body, proxyBody) && body is ICloneable cloneable && subscriber != null)
                    body = cloneable.Clone(); // the service-side subscriber address must not overwrite the caller's

                Type targetType = PortHelpers.OperationByName(_target, op.GetType().Name, body);
                DsspOperation serviceOp = null;
                if (targetType != null)
                {
                    serviceOp = PortHelpers.NewOperation(targetType);
                    if (serviceOp != null)
                        serviceOp.SetBody(body);
                }
                if (serviceOp == null)
                    serviceOp = DsspOperation.CreateForPort(_target, body, op.Action);
                if (serviceOp == null)
                    throw new InvalidOperationException(_target.GetType().FullName + " has no operation for " + op.GetType().FullName
                        + " (body " + (body == null ? "null" : body.GetType().FullName) + ")");

                if (subscriber != null)
                    serviceOp.NotificationPort = new NotificationBridge(subscriber, _log);

                IPortSet proxyResponse = op.GetResponsePort();
                IPortSet serviceResponse = serviceOp.GetResponsePort();
                if (serviceResponse != null)
                {
                    PortHelpers.ReceiveAny(serviceResponse, item =>
                    {
                        if (proxyResponse == null)
                            return;
                        object back;
                        try
                        {
                            back = BodyTransforms.ToProxy(item);
                        }
                        catch (Exception e)
                        {
                            _log("bridge: response transform of " + item.GetType().FullName + " failed: " + e.Message);
                            back = Fault.FromException(e);
                        }
                        if (!proxyResponse.TryPostUnknownType(back))
                        {
                            _log("bridge: the response port of " + op.GetType().FullName + " takes no " + (back == null ? "null" : back.GetType().FullName));
                            proxyResponse.TryPostUnknownType(Fault.FromException(new InvalidCastException("The response " + (back == null ? "null" : back.GetType().FullName) + " has no place on the response port of " + op.GetType().FullName)));
                        }
                    });
                }
                if (!_target.TryPostUnknownType(serviceOp))
                    throw new InvalidOperationException(_target.GetType().FullName + " takes no " + serviceOp.GetType().FullName);
            }
            catch (Exception e)
            {
                _log("bridge: " + op.GetType().FullName + " → " + _target.GetType().FullName + " failed: " + e.Message);
                op.GetResponsePort()?.TryPostUnknownType(Fault.FromException(e));
            }
        }
    }

    /// <summary>
    /// The notification port the host gives a subscription made through a bridge: each notification
    /// of the service is transformed to the proxy types and posted to the subscriber's own port.
    /// </summary>
    public sealed class NotificationBridge : IPort, INotificationSink
    {
        readonly IPort _subscriber;
        readonly Action<string> _log;

        public NotificationBridge(IPort subscriber, Action<string> log)
        {
            _subscriber = subscriber;
            _log = log ?? (_ => { });
        }

        public IPort Subscriber { get { return _subscriber; } }

        public void Notify(DsspOperation operation)
        {
            if (operation == null)
                return;
            if (_subscriber is INotificationSink sink)
            {
                sink.Notify(operation);
                return;
            }
            try
            {
                if (PortHelpers.HasExact(_subscriber, operation.GetType()))
                {
                    _subscriber.PostUnknownType(operation);
                    return;
                }
                object body = BodyTransforms.ToProxy(operation.GetBody());
                DsspOperation proxyOp = null;
                Type type = PortHelpers.OperationByName(_subscriber, operation.GetType().Name, body);
                if (type != null)
                {
                    proxyOp = PortHelpers.NewOperation(type);
                    proxyOp?.SetBody(body);
                }
                if (proxyOp == null)
                    proxyOp = Build(body, operation.Action);
                if (proxyOp == null)
                {
                    _log("notification: the subscriber takes no " + operation.GetType().FullName + " (body " + (body == null ? "null" : body.GetType().FullName) + ")");
                    return;
                }
                _subscriber.PostUnknownType(proxyOp);
            }
            catch (Exception e)
            {
                _log("notification: " + operation.GetType().FullName + " failed: " + e.Message);
            }
        }

        public void Notify(object body, DsspActions action)
        {
            if (_subscriber is INotificationSink sink)
            {
                sink.Notify(body, action);
                return;
            }
            try
            {
                object proxyBody = BodyTransforms.ToProxy(body);
                DsspOperation proxyOp = Build(proxyBody, action);
                if (proxyOp == null)
                {
                    _log("notification: the subscriber takes no " + action + " of " + (proxyBody == null ? "null" : proxyBody.GetType().FullName));
                    return;
                }
                _subscriber.PostUnknownType(proxyOp);
            }
            catch (Exception e)
            {
                _log("notification: " + action + " failed: " + e.Message);
            }
        }

        DsspOperation Build(object body, DsspActions action)
        {
            if (_subscriber is IPortSet set)
                return DsspOperation.CreateForPort(set, body, action);
            // A single Port<T> of an operation type.
            DsspOperation op = PortHelpers.NewOperation(PortHelpers.ItemType(_subscriber));
            Type bodyType = op == null ? null : DsspOperation.GetBodyType(op.GetType());
            if (op == null || op.Action != action || bodyType == null || !bodyType.IsInstanceOfType(body))
                return null;
            op.SetBody(body);
            return op;
        }

        public void PostUnknownType(object item)
        {
            if (!TryPostUnknownType(item))
                throw new InvalidCastException("A notification bridge takes operations only.");
        }

        public bool TryPostUnknownType(object item)
        {
            if (item is DsspOperation op)
            {
                Notify(op);
                return true;
            }
            return false;
        }
    }
}
