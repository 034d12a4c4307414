// Stand-in for the runtime's subscription manager (Microsoft.Dss.Services.SubscriptionManager):
// keeps the subscribers of one service with their query filters and hands each submitted
// notification, in order, to the subscribers it matches. Each port serves itself.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Dss.Services.SubscriptionManager
{
    public static partial class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/xw/2005/01/subscriptionmanager.html";
    }

    public partial class QueryType
    {
        public QueryType() { }
        public QueryType(string[] filters) { Filters = filters; }
        public string[] Filters { get; set; }
    }

    public partial class InsertSubscriptionMessage
    {
        public InsertSubscriptionMessage() { }
        public InsertSubscriptionMessage(string subscriber, DateTime expiration, int notificationCount)
        {
            Subscriber = subscriber;
            Expiration = expiration;
            NotificationCount = notificationCount;
        }

        public string Subscriber { get; set; }
        public DateTime Expiration { get; set; }
        public int NotificationCount { get; set; }
        public QueryType[] QueryList { get; set; }
    }

    public partial class InsertSubscription : Insert<InsertSubscriptionMessage, PortSet<SubscribeResponseType, Fault>>
    {
        public InsertSubscription() { }
        public InsertSubscription(InsertSubscriptionMessage body) : base(body) { }
    }

    public partial class SubmitRequestInfo
    {
        public DsspOperation Operation;
        public object Body;
        public DsspActions Action;
        public string[] Filters = new string[0];
    }

    /// <summary>A notification: an operation, or a body with the action it is sent under, and optional filters.</summary>
    public partial class Submit : Submit<SubmitRequestInfo, PortSet<DefaultSubmitResponseType, Fault>>
    {
        public Submit() { }

        public Submit(DsspOperation operation)
            : base(new SubmitRequestInfo { Operation = operation, Body = operation.GetBody(), Action = operation.Action })
        {
        }

        public Submit(object body, string action, params string[] filters)
            : base(new SubmitRequestInfo { Body = body, Action = ParseAction(action), Filters = filters ?? new string[0] })
        {
        }

        static DsspActions ParseAction(string action)
        {
            string name = action == null ? string.Empty : action.Substring(action.LastIndexOf(':') + 1);
            DsspActions parsed;
            return Enum.TryParse(name, out parsed) ? parsed : DsspActions.ReplaceRequest;
        }
    }

    public partial class SubscriptionManagerPort : PortSet<InsertSubscription, Submit>
    {
        readonly List<InsertSubscriptionMessage> _subscribers = new List<InsertSubscriptionMessage>();

        public SubscriptionManagerPort()
        {
            // In the runtime this port set is the partner port of a separate subscription manager
            // service; in this stub the port runs its own exclusive receivers, so inserts and
            // submits are handled here one at a time, in the order posted.
            new Interleave(
                new ExclusiveReceiverGroup(
                    Arbiter.Receive<InsertSubscription>(true, this, OnInsert),
                    Arbiter.Receive<Submit>(true, this, OnSubmit)),
                new ConcurrentReceiverGroup()).Execute();
        }

        void OnInsert(InsertSubscription insert)
        {
            _subscribers.RemoveAll(s => s.Subscriber == insert.Body.Subscriber);
            _subscribers.Add(insert.Body);
            insert.ResponsePort.Post(new SubscribeResponseType { Subscriber = insert.Body.Subscriber });
        }

        /// <summary>Without filters a notification goes to the subscribers without a query; with filters, to those whose query names one.</summary>
        void OnSubmit(Submit submit)
        {
            var info = submit.Body;
            foreach (var subscriber in _subscribers.ToArray())
            {
                bool hasQuery = subscriber.QueryList != null && subscriber.QueryList.Length > 0;
                bool match = info.Filters.Length == 0
                    ? !hasQuery
                    : hasQuery && subscriber.QueryList.Any(q => q.Filters != null && q.Filters.Intersect(info.Filters).Any());
                if (!match)
                    continue;
                if (info.Operation != null)
                    Subscribers.Deliver(subscriber.Subscriber, Copy(info.Operation));
                else
                    Subscribers.Deliver(subscriber.Subscriber, info.Body, info.Action);
            }
            submit.ResponsePort.Post(DefaultSubmitResponseType.Instance);
        }

        static DsspOperation Copy(DsspOperation operation)
        {
            if (operation.GetType().GetConstructor(Type.EmptyTypes) == null)
                return operation;
            var copy = (DsspOperation)Activator.CreateInstance(operation.GetType());
            copy.SetBody(operation.GetBody());
            return copy;
        }
    }
}
