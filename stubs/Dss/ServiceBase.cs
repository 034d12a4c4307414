// Stand-in for the runtime's service base class (Microsoft.Dss.ServiceModel.DsspServiceBase):
// handlers found by [ServiceHandler] and activated in the main port interleave, default Lookup and
// Drop, iterators, timeouts, notifications through the subscription manager, saving the state to
// its store file, and logging to the console. The host (stubs/DssHost) creates the services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

namespace Microsoft.Dss.Core
{
    /// <summary>What the host tells a service of its surroundings.</summary>
    public partial class ServiceEnvironment
    {
        /// <summary>Finds a running service's port set by its address (set by the host).</summary>
        public static Func<string, Type, IPortSet> Resolver;
        public static Microsoft.Dss.Services.Constructor.ConstructorPort Constructor = new Microsoft.Dss.Services.Constructor.ConstructorPort();
    }
}

namespace Microsoft.Dss.ServiceModel.DsspServiceBase
{
    public sealed partial class LogGroup
    {
        internal LogGroup(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public static partial class LogGroups
    {
        public static readonly LogGroup Console = new LogGroup("Console");
        public static readonly LogGroup Activation = new LogGroup("Activation");
    }

    public partial class DsspServiceBase
    {
        Interleave _mainInterleave;
        bool _handlersActive;

        public DsspServiceBase(DsspServiceCreationPort creationPort)
        {
            ServiceInfo = creationPort != null && creationPort.Info != null ? creationPort.Info : new ServiceInfoType();
            Environment = new ServiceEnvironment();
            ConstructorPort = ServiceEnvironment.Constructor;
        }

        public ServiceInfoType ServiceInfo { get; private set; }
        public ServiceEnvironment Environment { get; private set; }
        public Microsoft.Dss.Services.Constructor.ConstructorPort ConstructorPort { get; private set; }
        public DispatcherQueue TaskQueue { get; } = new DispatcherQueue();

        /// <summary>The file SaveState writes, from [InitialStatePartner] (set by the host).</summary>
        public string StoreFile { get; set; }

        /// <summary>The interleave that runs the service's handlers; others are combined into it.</summary>
        public Interleave MainPortInterleave
        {
            get
            {
                if (_mainInterleave == null)
                {
                    _mainInterleave = new Interleave(new TeardownReceiverGroup(), new ExclusiveReceiverGroup(), new ConcurrentReceiverGroup());
                    _mainInterleave.Execute();
                }
                return _mainInterleave;
            }
        }

        /// <summary>Called by the host once partners and state are set.</summary>
        public void StartService()
        {
            Start();
        }

        protected virtual void Start()
        {
            ActivateDsspOperationHandlers();
            DirectoryInsert();
            LogInfo(LogGroups.Console, "Service uri: " + ServiceInfo.Service);
        }

        public static string GetTypeFilterDescription(Type type)
        {
            return type.FullName;
        }

        IEnumerable<FieldInfo> AllFields()
        {
            for (Type t = GetType(); t != null && t != typeof(DsspServiceBase); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        /// <summary>Finds the [ServiceHandler] methods and activates them on their ports in the main interleave.</summary>
        protected void ActivateDsspOperationHandlers()
        {
            if (_handlersActive)
                return;
            _handlersActive = true;
            var fields = AllFields().ToList();
            FieldInfo mainField = fields.FirstOrDefault(f => f.GetCustomAttribute<ServicePortAttribute>() != null);
            var portSets = fields.Where(f => f.GetCustomAttribute<ServicePortAttribute>() != null || f.GetCustomAttribute<AlternateServicePortAttribute>() != null)
                .Select(f => f.GetValue(this) as PortSet).Where(p => p != null).ToList();
            PortSet main = mainField == null ? null : mainField.GetValue(this) as PortSet;

            var teardown = new List<ReceiverTask>();
            var exclusive = new List<ReceiverTask>();
            var concurrent = new List<ReceiverTask>();
            var handled = new HashSet<IPort>();
            var methods = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var method in methods)
            foreach (var attr in method.GetCustomAttributes<ServiceHandlerAttribute>(true))
            {
                var parameters = method.GetParameters();
                if (parameters.Length != 1)
                    continue;
                Type opType = parameters[0].ParameterType;
                IPort port = null;
                if (attr.PortFieldName != null)
                {
                    var field = fields.FirstOrDefault(f => f.Name == attr.PortFieldName);
                    port = FindPort(field == null ? null : field.GetValue(this) as PortSet, opType);
                }
                else
                {
                    port = FindPort(main, opType);
                    foreach (var set in portSets)
                        port = port ?? FindPort(set, opType);
                }
                if (port == null)
                {
                    LogError(LogGroups.Console, "No port for handler " + method.Name);
                    continue;
                }
                handled.Add(port);
                var receiver = MakeReceiver(port, opType, method);
                switch (attr.ServiceHandlerBehavior)
                {
                    case ServiceHandlerBehavior.Exclusive: exclusive.Add(receiver); break;
                    case ServiceHandlerBehavior.Teardown: teardown.Add(receiver); break;
                    default: concurrent.Add(receiver); break;
                }
            }
            foreach (var set in portSets)
            {
                foreach (var port in set.PortsTable)
                {
                    if (handled.Contains(port))
                        continue;
                    if (port is Port<DsspDefaultLookup> lookup)
                        concurrent.Add(Arbiter.Receive(true, lookup, op => op.ResponsePort.Post(new LookupResponse { Service = ServiceInfo.Service, Contract = ServiceInfo.Contract })));
                    else if (port is Port<DsspDefaultDrop> drop)
                        teardown.Add(Arbiter.Receive(true, drop, op => op.ResponsePort.Post(DefaultDropResponseType.Instance)));
                }
            }
            MainPortInterleave.CombineWith(new Interleave(new TeardownReceiverGroup(teardown.ToArray()), new ExclusiveReceiverGroup(exclusive.ToArray()), new ConcurrentReceiverGroup(concurrent.ToArray())));
        }

        static IPort FindPort(PortSet set, Type opType)
        {
            if (set == null)
                return null;
            foreach (var port in set.PortsTable)
                if (port.GetType().GetGenericArguments()[0] == opType)
                    return port;
            return null;
        }

        ReceiverTask MakeReceiver(IPort port, Type opType, MethodInfo method)
        {
            bool iterator = typeof(IEnumerator<ITask>).IsAssignableFrom(method.ReturnType);
            var helper = typeof(DsspServiceBase).GetMethod(iterator ? nameof(IteratorReceiver) : nameof(PlainReceiver), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(opType);
            return (ReceiverTask)helper.Invoke(this, new object[] { port, method });
        }

        ReceiverTask PlainReceiver<T>(Port<T> port, MethodInfo method)
        {
            var handler = (Handler<T>)Delegate.CreateDelegate(typeof(Handler<T>), this, method);
            return Arbiter.Receive(true, port, delegate(T operation)
            {
                try { handler(operation); }
                catch (Exception e) { Fail(operation, e); }
            });
        }

        ReceiverTask IteratorReceiver<T>(Port<T> port, MethodInfo method)
        {
            var handler = (IteratorHandler<T>)Delegate.CreateDelegate(typeof(IteratorHandler<T>), this, method);
            return Arbiter.ReceiveWithIterator(true, port, operation => Guard(operation, () => handler(operation)));
        }

        /// <summary>Runs a handler's iterator; an exception it throws answers the operation with a Fault.</summary>
        IEnumerator<ITask> Guard(object operation, Func<IEnumerator<ITask>> start)
        {
            IEnumerator<ITask> handler = null;
            while (true)
            {
                ITask current;
                try
                {
                    handler = handler ?? start();
                    if (!handler.MoveNext())
                        yield break;
                    current = handler.Current;
                }
                catch (Exception e)
                {
                    Fail(operation, e);
                    yield break;
                }
                yield return current;
            }
        }

        void Fail(object operation, Exception e)
        {
            LogError("handler failed: " + e.Message, e);
            var dssp = operation as DsspOperation;
            if (dssp != null && dssp.GetResponsePort() != null)
                dssp.GetResponsePort().TryPostUnknownType(Fault.FromException(e));
        }

        protected void Activate(params ITask[] tasks)
        {
            foreach (var task in tasks)
                task?.Execute();
        }

        protected void Spawn(Handler handler)
        {
            CcrLock.Run(() => handler());
        }

        protected void SpawnIterator(IteratorHandler handler)
        {
            CcrLock.Run(() => CcrLock.RunIterator(handler(), null));
        }

        protected void SpawnIterator<T0>(T0 parameter0, IteratorHandler<T0> handler)
        {
            CcrLock.Run(() => CcrLock.RunIterator(handler(parameter0), null));
        }

        /// <summary>A port that receives the time once the given milliseconds have passed.</summary>
        protected Port<DateTime> TimeoutPort(int milliseconds)
        {
            var port = new Port<DateTime>();
            Timer timer = null;
            timer = new Timer(_ => { port.Post(DateTime.Now); timer.Dispose(); }, null, Math.Max(0, milliseconds), Timeout.Infinite);
            return port;
        }

        /// <summary>
        /// This body is empty, so the service is never entered in any directory; in DSS,
        /// DirectoryInsert registers the running service with the node's directory service so that
        /// other services can find it.
        /// </summary>
        protected void DirectoryInsert()
        {
        }

        /// <summary>Writes the state as XML to the service's store file.</summary>
        protected PortSet<DefaultReplaceResponseType, Fault> SaveState(object state)
        {
            // In DSS, SaveState hands the state to the service's initial-state partner. This stub
            // writes it as XML straight to StoreFile and answers with a Fault when there is no
            // store file or the state is null.
            var result = new PortSet<DefaultReplaceResponseType, Fault>();
            try
            {
                if (StoreFile == null || state == null)
                    throw new InvalidOperationException("The service has no store file.");
                string dir = Path.GetDirectoryName(Path.GetFullPath(StoreFile));
                Directory.CreateDirectory(dir);
                lock (typeof(DsspServiceBase))
                    using (var stream = File.Create(StoreFile))
                        new XmlSerializer(state.GetType()).Serialize(stream, state);
                result.Post(DefaultReplaceResponseType.Instance);
            }
            catch (Exception e)
            {
                LogWarning(LogGroups.Console, "SaveState failed: " + e.Message);
                result.Post(Fault.FromException(e));
            }
            return result;
        }

        protected T ServiceForwarder<T>(string uri) where T : IPortSet, new()
        {
            // In DSS, ServiceForwarder returns a port set that sends each message to the service
            // at the given address. This stub asks the host's Resolver instead. When no resolver
            // is set, or it gives no port set of type T, the stub returns a new T that is
            // connected to nothing, so anything posted to it gets no answer.
            var resolver = ServiceEnvironment.Resolver;
            IPortSet port = resolver == null ? null : resolver(uri, typeof(T));
            return port is T typed ? typed : new T();
        }

        #region Subscriptions
        protected SuccessFailurePort SubscribeHelper(SubscriptionManagerPort subMgrPort, SubscribeRequestType request, IPort responsePort)
        {
            var result = new SuccessFailurePort();
            var insert = new InsertSubscription(new InsertSubscriptionMessage(request.Subscriber, request.Expiration, request.NotificationCount));
            subMgrPort.Post(insert);
            Activate(Arbiter.Choice(insert.ResponsePort,
                response => { responsePort.TryPostUnknownType(response); result.Post(SuccessResult.Instance); },
                fault => { responsePort.TryPostUnknownType(fault); result.Post(new Exception(fault.ToString())); }));
            return result;
        }

        static DsspOperation AsOperation<T>(object bodyOrOperation) where T : DsspOperation, new()
        {
            if (bodyOrOperation is T operation)
                return operation;
            var op = new T();
            op.SetBody(bodyOrOperation);
            return op;
        }

        protected void SendNotification<T>(SubscriptionManagerPort subMgrPort, object bodyOrOperation) where T : DsspOperation, new()
        {
            subMgrPort.Post(new Submit(AsOperation<T>(bodyOrOperation)));
        }

        protected void SendNotification<T>(SubscriptionManagerPort subMgrPort, string subscriber, object bodyOrOperation) where T : DsspOperation, new()
        {
            // The subMgrPort argument is ignored here. The operation goes straight to the named
            // subscriber through Subscribers.Deliver rather than through the subscription manager,
            // as it would in DSS.
            Subscribers.Deliver(subscriber, AsOperation<T>(bodyOrOperation));
        }

        protected void SendNotification(SubscriptionManagerPort subMgrPort, DsspOperation operation)
        {
            subMgrPort.Post(new Submit(operation));
        }

        protected void SendNotificationToTarget<T>(string subscriber, SubscriptionManagerPort subMgrPort, object bodyOrOperation) where T : DsspOperation, new()
        {
            // As in the overload above, the subscription manager port is ignored and delivery goes
            // straight to the subscriber.
            Subscribers.Deliver(subscriber, AsOperation<T>(bodyOrOperation));
        }
        #endregion

        #region Logging
        void Write(string level, LogGroup group, string message, object detail)
        {
            // The group argument is never read, so every level of message goes to standard output.
            // DSS logging sends messages to the service's trace log and prints only those in the
            // Console group on the console.
            string text = "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + level + " " + GetType().Name + ": " + message;
            if (detail != null)
                text += " (" + detail + ")";
            Console.WriteLine(text);
        }

        protected void LogInfo(string message) { Write("INFO", null, message, null); }
        protected void LogInfo(LogGroup group, string message) { Write("INFO", group, message, null); }
        protected void LogVerbose(string message) { Write("VERBOSE", null, message, null); }
        protected void LogVerbose(LogGroup group, string message) { Write("VERBOSE", group, message, null); }
        protected void LogWarning(string message) { Write("WARNING", null, message, null); }
        protected void LogWarning(LogGroup group, string message) { Write("WARNING", group, message, null); }
        protected void LogWarning(string message, Fault fault) { Write("WARNING", null, message, fault); }
        protected void LogError(string message) { Write("ERROR", null, message, null); }
        protected void LogError(Exception exception) { Write("ERROR", null, exception.Message, exception.GetType().Name); }
        protected void LogError(Fault fault) { Write("ERROR", null, fault.ToString(), null); }
        protected void LogError(string message, Fault fault) { Write("ERROR", null, message, fault); }
        protected void LogError(string message, Exception exception) { Write("ERROR", null, message, exception.Message); }
        protected void LogError(LogGroup group, string message) { Write("ERROR", group, message, null); }
        protected void LogError(LogGroup group, string message, Fault fault) { Write("ERROR", group, message, fault); }
        protected void LogError(LogGroup group, string message, Exception exception) { Write("ERROR", group, message, exception.Message); }
        protected void LogConsoleInfo(string message) { Write("INFO", LogGroups.Console, message, null); }
        protected void LogConsoleWarning(string message) { Write("WARNING", LogGroups.Console, message, null); }
        protected void LogConsoleError(string message) { Write("ERROR", LogGroups.Console, message, null); }
        #endregion
    }
}
