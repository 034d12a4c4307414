// Stand-in for the runtime's service protocol (Microsoft.Dss.ServiceModel.Dssp and
// Microsoft.Dss.Core): operations with a body and a response port, the standard request and
// response types, serializable data, service info, and the in-process subscriber registry that
// carries notifications to the port a subscriber named.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;

namespace Microsoft.Dss.Core
{
    public interface IDssSerializable
    {
        void CopyTo(IDssSerializable target);
        object Clone();
        void Serialize(BinaryWriter writer);
        object Deserialize(BinaryReader reader);
    }

    public partial class DssOperationsPortMetadata
    {
        public DssOperationsPortMetadata(IPort port, string contract, string name, string alternateContract)
        {
            Port = port;
            Contract = contract;
            Name = name;
        }

        public IPort Port { get; private set; }
        public string Contract { get; private set; }
        public string Name { get; private set; }
    }

    public partial class DssCombinedOperationsPort
    {
        public DssOperationsPortMetadata[] Metadata { get; private set; }

        protected void Initialize(DssOperationsPortMetadata[] metadata)
        {
            Metadata = metadata;
        }
    }

    /// <summary>Receives notifications for a subscriber that is no plain port set (the host's bridges).</summary>
    public interface INotificationSink
    {
        void Notify(Microsoft.Dss.ServiceModel.Dssp.DsspOperation operation);
        void Notify(object body, Microsoft.Dss.ServiceModel.Dssp.DsspActions action);
    }

    /// <summary>Subscriber addresses of this process: each names the notification port it was made for.</summary>
    public static partial class Subscribers
    {
        static readonly ConcurrentDictionary<string, IPort> _ports = new ConcurrentDictionary<string, IPort>();
        static int _next;

        public static string Register(IPort port)
        {
            string address = "dssp.inproc:/subscriber/" + Interlocked.Increment(ref _next);
            _ports[address] = port;
            return address;
        }

        public static IPort Find(string address)
        {
            IPort port;
            return address != null && _ports.TryGetValue(address, out port) ? port : null;
        }

        /// <summary>Posts an operation to the subscriber: as it is where its port set has its type, else rebuilt from its body and action.</summary>
        public static void Deliver(string address, Microsoft.Dss.ServiceModel.Dssp.DsspOperation operation)
        {
            IPort port = Find(address);
            if (port is INotificationSink sink)
                sink.Notify(operation);
            else if (port != null && !port.TryPostUnknownType(operation))
                Deliver(address, operation.GetBody(), operation.Action);
        }

        public static void Deliver(string address, object body, Microsoft.Dss.ServiceModel.Dssp.DsspActions action)
        {
            IPort port = Find(address);
            if (port is INotificationSink sink)
            {
                sink.Notify(body, action);
                return;
            }
            var operation = Microsoft.Dss.ServiceModel.Dssp.DsspOperation.CreateForPort(port as IPortSet, body, action);
            if (operation != null)
                port.PostUnknownType(operation);
        }
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp
{
    using Microsoft.Dss.Core;

    public enum DsspActions
    {
        LookupRequest,
        DropRequest,
        GetRequest,
        QueryRequest,
        ReplaceRequest,
        UpdateRequest,
        InsertRequest,
        DeleteRequest,
        UpsertRequest,
        SubmitRequest,
        SubscribeRequest,
        CreateRequest,
    }

    public abstract partial class DsspOperation
    {
        IPort _notificationPort;

        public DsspActions Action { get; protected set; }

        public abstract object GetBody();
        public abstract void SetBody(object body);
        public abstract IPortSet GetResponsePort();

        /// <summary>Where the notifications of a subscription go; the body's Subscriber is its address.</summary>
        [XmlIgnore]
        public IPort NotificationPort
        {
            get { return _notificationPort; }
            set
            {
                _notificationPort = value;
                if (value != null && GetBody() is SubscribeRequestType subscribe)
                    subscribe.Subscriber = Subscribers.Register(value);
            }
        }

        /// <summary>Builds the operation of <paramref name="portSet"/> that takes this body under this action.</summary>
        public static DsspOperation CreateForPort(IPortSet portSet, object body, DsspActions action)
        {
            if (portSet == null || body == null)
                return null;
            foreach (IPort port in portSet.Ports)
            {
                Type opType = port.GetType().GetGenericArguments()[0];
                if (!typeof(DsspOperation).IsAssignableFrom(opType) || opType.IsAbstract || opType.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                Type bodyType = GetBodyType(opType);
                if (bodyType == null || !bodyType.IsInstanceOfType(body))
                    continue;
                var op = (DsspOperation)Activator.CreateInstance(opType);
                if (op.Action != action)
                    continue;
                op.SetBody(body);
                return op;
            }
            return null;
        }

        public static Type GetBodyType(Type opType)
        {
            for (Type t = opType; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(DsspOperation<,>))
                    return t.GetGenericArguments()[0];
            return null;
        }
    }

    public partial class DsspOperation<TBody, TResponse> : DsspOperation
        where TResponse : IPortSet, new()
    {
        public DsspOperation() : this(DsspActions.UpdateRequest) { }

        /// <summary>An operation with a new default body, where the body type has a parameterless constructor.</summary>
        public DsspOperation(DsspActions action)
        {
            Action = action;
            ResponsePort = new TResponse();
            Type type = typeof(TBody);
            if (!type.IsAbstract && !type.IsInterface && type.GetConstructor(Type.EmptyTypes) != null)
                Body = (TBody)Activator.CreateInstance(type);
        }

        public DsspOperation(DsspActions action, TBody body) : this(action, body, new TResponse())
        {
        }

        public DsspOperation(DsspActions action, TBody body, TResponse responsePort)
        {
            Action = action;
            Body = body;
            ResponsePort = responsePort;
        }

        public TBody Body { get; set; }

        [XmlIgnore]
        public TResponse ResponsePort { get; set; }

        public override object GetBody() { return Body; }
        public override void SetBody(object body) { Body = (TBody)body; }
        public override IPortSet GetResponsePort() { return ResponsePort; }
    }

    public partial class Lookup<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Lookup() : base(DsspActions.LookupRequest) { }
        public Lookup(TBody body) : base(DsspActions.LookupRequest, body) { }
        public Lookup(TBody body, TResponse responsePort) : base(DsspActions.LookupRequest, body, responsePort) { }
    }

    public partial class Drop<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Drop() : base(DsspActions.DropRequest) { }
        public Drop(TBody body) : base(DsspActions.DropRequest, body) { }
        public Drop(TBody body, TResponse responsePort) : base(DsspActions.DropRequest, body, responsePort) { }
    }

    public partial class Get<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Get() : base(DsspActions.GetRequest) { }
        public Get(TBody body) : base(DsspActions.GetRequest, body) { }
        public Get(TBody body, TResponse responsePort) : base(DsspActions.GetRequest, body, responsePort) { }
    }

    public partial class Query<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Query() : base(DsspActions.QueryRequest) { }
        public Query(TBody body) : base(DsspActions.QueryRequest, body) { }
        public Query(TBody body, TResponse responsePort) : base(DsspActions.QueryRequest, body, responsePort) { }
    }

    public partial class Replace<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Replace() : base(DsspActions.ReplaceRequest) { }
        public Replace(TBody body) : base(DsspActions.ReplaceRequest, body) { }
        public Replace(TBody body, TResponse responsePort) : base(DsspActions.ReplaceRequest, body, responsePort) { }
    }

    public partial class Update<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Update() : base(DsspActions.UpdateRequest) { }
        public Update(TBody body) : base(DsspActions.UpdateRequest, body) { }
        public Update(TBody body, TResponse responsePort) : base(DsspActions.UpdateRequest, body, responsePort) { }
    }

    public partial class Insert<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Insert() : base(DsspActions.InsertRequest) { }
        public Insert(TBody body) : base(DsspActions.InsertRequest, body) { }
        public Insert(TBody body, TResponse responsePort) : base(DsspActions.InsertRequest, body, responsePort) { }
    }

    public partial class Delete<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Delete() : base(DsspActions.DeleteRequest) { }
        public Delete(TBody body) : base(DsspActions.DeleteRequest, body) { }
        public Delete(TBody body, TResponse responsePort) : base(DsspActions.DeleteRequest, body, responsePort) { }
    }

    public partial class Upsert<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Upsert() : base(DsspActions.UpsertRequest) { }
        public Upsert(TBody body) : base(DsspActions.UpsertRequest, body) { }
        public Upsert(TBody body, TResponse responsePort) : base(DsspActions.UpsertRequest, body, responsePort) { }
    }

    public partial class Submit<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Submit() : base(DsspActions.SubmitRequest) { }
        public Submit(TBody body) : base(DsspActions.SubmitRequest, body) { }
        public Submit(TBody body, TResponse responsePort) : base(DsspActions.SubmitRequest, body, responsePort) { }
    }

    public partial class Subscribe<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Subscribe() : base(DsspActions.SubscribeRequest) { }
        public Subscribe(TBody body) : base(DsspActions.SubscribeRequest, body) { }
        public Subscribe(TBody body, TResponse responsePort) : base(DsspActions.SubscribeRequest, body, responsePort) { }
    }

    public partial class Create<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public Create() : base(DsspActions.CreateRequest) { }
        public Create(TBody body) : base(DsspActions.CreateRequest, body) { }
        public Create(TBody body, TResponse responsePort) : base(DsspActions.CreateRequest, body, responsePort) { }
    }

    public partial class DsspResponsePort<T> : PortSet<T, Fault>
    {
    }

    public partial class LookupRequestType { }

    public partial class LookupResponse
    {
        public string Service;
        public string Contract;
    }

    public partial class DropRequestType { }

    public partial class DefaultDropResponseType
    {
        public static readonly DefaultDropResponseType Instance = new DefaultDropResponseType();
    }

    public partial class GetRequestType { }

    public partial class DefaultUpdateResponseType
    {
        public static readonly DefaultUpdateResponseType Instance = new DefaultUpdateResponseType();
    }

    public partial class DefaultReplaceResponseType
    {
        public static readonly DefaultReplaceResponseType Instance = new DefaultReplaceResponseType();
    }

    public partial class DefaultSubmitResponseType
    {
        public static readonly DefaultSubmitResponseType Instance = new DefaultSubmitResponseType();
    }

    public partial class DefaultInsertResponseType
    {
        public static readonly DefaultInsertResponseType Instance = new DefaultInsertResponseType();
    }

    public partial class DefaultDeleteResponseType
    {
        public static readonly DefaultDeleteResponseType Instance = new DefaultDeleteResponseType();
    }

    public partial class DefaultUpsertResponseType
    {
        public static readonly DefaultUpsertResponseType Instance = new DefaultUpsertResponseType();
    }

    public partial class SubscribeRequestType : IDssSerializable, ICloneable
    {
        public string Subscriber { get; set; }
        public DateTime Expiration { get; set; }
        public int NotificationCount { get; set; }
        public string[] TypeFilter { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            var other = (SubscribeRequestType)target;
            other.Subscriber = Subscriber;
            other.Expiration = Expiration;
            other.NotificationCount = NotificationCount;
            other.TypeFilter = TypeFilter == null ? null : (string[])TypeFilter.Clone();
        }

        public virtual object Clone()
        {
            var clone = new SubscribeRequestType();
            CopyTo(clone);
            return clone;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(Subscriber ?? string.Empty);
            writer.Write(Expiration.Ticks);
            writer.Write(NotificationCount);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            Subscriber = reader.ReadString();
            Expiration = new DateTime(reader.ReadInt64());
            NotificationCount = reader.ReadInt32();
            return this;
        }
    }

    public partial class SubscribeResponseType
    {
        public string Subscriber;
        public string SubscriptionManager;
    }

    public partial class ReliableSubscribeRequestType : SubscribeRequestType
    {
        public override object Clone()
        {
            var clone = new ReliableSubscribeRequestType();
            CopyTo(clone);
            return clone;
        }
    }

    public partial class ReliableSubscribe<TBody, TResponse> : Subscribe<TBody, TResponse> where TResponse : IPortSet, new()
    {
        public ReliableSubscribe() { }
        public ReliableSubscribe(TBody body) : base(body) { }
        public ReliableSubscribe(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public partial class DsspDefaultLookup : Lookup<LookupRequestType, PortSet<LookupResponse, Fault>>
    {
        public DsspDefaultLookup() { }
        public DsspDefaultLookup(LookupRequestType body) : base(body) { }
        public DsspDefaultLookup(LookupRequestType body, PortSet<LookupResponse, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class DsspDefaultDrop : Drop<DropRequestType, PortSet<DefaultDropResponseType, Fault>>
    {
        public DsspDefaultDrop() { }
        public DsspDefaultDrop(DropRequestType body) : base(body) { }
        public DsspDefaultDrop(DropRequestType body, PortSet<DefaultDropResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    public partial class PartnerType
    {
        public PartnerType() { }
        public PartnerType(string name, string contract) { Name = name; Contract = contract; }
        public string Name { get; set; }
        public string Contract { get; set; }
        public string Service { get; set; }
    }

    public partial class ServiceInfoType
    {
        public ServiceInfoType() { }
        public ServiceInfoType(string contract) { Contract = contract; }
        public ServiceInfoType(string contract, string service) { Contract = contract; Service = service; }
        public string Contract { get; set; }
        public string Service { get; set; }
        public List<PartnerType> PartnerList { get; set; } = new List<PartnerType>();
    }

    public partial class CreateResponse
    {
        public string Service;
    }

    /// <summary>What the host hands to a service constructor.</summary>
    public partial class DsspServiceCreationPort : PortSet<ServiceInfoType, Fault>
    {
        public ServiceInfoType Info { get; set; } = new ServiceInfoType();
    }
}

namespace Microsoft.Dss.Services.Constructor
{
    using Microsoft.Dss.ServiceModel.Dssp;

    public partial class Create : Create<ServiceInfoType, DsspResponsePort<CreateResponse>>
    {
        public Create() { }
        public Create(ServiceInfoType body) : base(body) { }
        public Create(ServiceInfoType body, DsspResponsePort<CreateResponse> responsePort) : base(body, responsePort) { }
    }

    public partial class ConstructorPort : PortSet<Create>
    {
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp
{
    public static partial class DsspFaultCodes
    {
        public static readonly System.Xml.XmlQualifiedName OperationFailed = new System.Xml.XmlQualifiedName("OperationFailed", "http://schemas.microsoft.com/xw/2004/10/dssp.html");
        public static readonly System.Xml.XmlQualifiedName UnknownEntry = new System.Xml.XmlQualifiedName("UnknownEntry", "http://schemas.microsoft.com/xw/2004/10/dssp.html");
    }
}
