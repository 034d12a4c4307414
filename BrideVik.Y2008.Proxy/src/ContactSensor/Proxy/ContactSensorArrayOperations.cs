using System;
using Microsoft.Ccr.Core;
using W3C.Soap;
using System.Xml.Serialization;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using System.Collections.Generic;

namespace BrideVik.ContactSensor.Proxy
{
    using Microsoft.Robotics.Services.ContactSensor.Proxy;

    /// <summary>
    /// ContactSensor Array Operations Port
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class ContactSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Update, ReliableSubscribe, Subscribe, UpdateConfig, QueryConfig, HttpGet>
    {
        
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // Every overload in this class follows the same order: build the body, wrap it in its
            // operation, Post it to this port set, then hand back the response port. The caller
            // reads the reply from that port, not from the return of Post.
            LookupRequestType request0 = new LookupRequestType();
            DsspDefaultLookup op0 = new DsspDefaultLookup(request0);
            this.Post(op0);
            return op0.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            LookupRequestType request1 = new LookupRequestType();
            operation = new DsspDefaultLookup(request1);
            this.Post(operation);
            // The response port is cast to Choice so the caller can branch on LookupResponse or
            // Fault. The out parameter is assigned before Post so that the caller always receives
            // the operation.
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body is swapped for a new LookupRequestType, so the operation is never built
            // around null.
            if (body == null)
            {
                body = new LookupRequestType();
            }
            DsspDefaultLookup op2 = new DsspDefaultLookup(body);
            this.Post(op2);
            return op2.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            if (body == null)
            {
                body = new LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType request4 = new DropRequestType();
            DsspDefaultDrop op4 = new DsspDefaultDrop(request4);
            this.Post(op4);
            return op4.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType request5 = new DropRequestType();
            operation = new DsspDefaultDrop(request5);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            // A null body is swapped for a new DropRequestType before the drop is posted.
            if (body == null)
            {
                body = new DropRequestType();
            }
            DsspDefaultDrop op6 = new DsspDefaultDrop(body);
            this.Post(op6);
            return op6.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            if (body == null)
            {
                body = new DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<ContactSensorArrayState, Fault> Get()
        {
            GetRequestType request8 = new GetRequestType();
            Get op8 = new Get(request8);
            this.Post(op8);
            return op8.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Get(out Get operation)
        {
            GetRequestType request9 = new GetRequestType();
            operation = new Get(request9);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<ContactSensorArrayState, Fault> Get(GetRequestType body)
        {
            // A null body is swapped for a new GetRequestType. The reply on the response port is
            // the full ContactSensorArrayState or a Fault.
            if (body == null)
            {
                body = new GetRequestType();
            }
            Get op10 = new Get(body);
            this.Post(op10);
            return op10.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Get(GetRequestType body, out Get operation)
        {
            if (body == null)
            {
                body = new GetRequestType();
            }
            operation = new Get(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // Replace with no argument posts a new, default ContactSensorArrayState as the
            // replacement state.
            ContactSensorArrayState request12 = new ContactSensorArrayState();
            Replace op12 = new Replace(request12);
            this.Post(op12);
            return op12.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Replace(out Replace operation)
        {
            ContactSensorArrayState request13 = new ContactSensorArrayState();
            operation = new Replace(request13);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(ContactSensorArrayState body)
        {
            // A null body is replaced with a default ContactSensorArrayState before it is posted.
            if (body == null)
            {
                body = new ContactSensorArrayState();
            }
            Replace op14 = new Replace(body);
            this.Post(op14);
            return op14.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Replace(ContactSensorArrayState body, out Replace operation)
        {
            if (body == null)
            {
                body = new ContactSensorArrayState();
            }
            operation = new Replace(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="hardwareIdentifier">Unique identifier for the contact sensor.</param>
        /// <param name="name">Name of the changed contact sensor.</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> Update(int hardwareIdentifier, string name)
        {
            // The hardware identifier and name are wrapped into a ContactSensor body. Callers that
            // already hold a ContactSensor can use the body overload instead.
            ContactSensor request16 = new ContactSensor(hardwareIdentifier, name);
            Update op16 = new Update(request16);
            this.Post(op16);
            return op16.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="hardwareIdentifier">Unique identifier for the contact sensor.</param>
        /// <param name="name">Name of the changed contact sensor.</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Update(int hardwareIdentifier, string name, out Update operation)
        {
            // This builds the same body as the overload above, and the Update operation is
            // returned through the out parameter before Post.
            ContactSensor request17 = new ContactSensor(hardwareIdentifier, name);
            operation = new Update(request17);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> Update(ContactSensor body)
        {
            // A null body is replaced with a default ContactSensor, so Update always receives an
            // object.
            if (body == null)
            {
                body = new ContactSensor();
            }
            Update op18 = new Update(body);
            this.Post(op18);
            return op18.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Update(ContactSensor body, out Update operation)
        {
            if (body == null)
            {
                body = new ContactSensor();
            }
            operation = new Update(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<SubscribeResponseType, Fault> ReliableSubscribe(IPort notificationPort, params Type[] types)
        {
            // Both subscribe flavours build the type filter the same way. A null array leaves
            // TypeFilter unset. A call that passes no types still gets an empty array from C#, so
            // TypeFilter becomes a zero-length array rather than staying unset.
            ReliableSubscribeRequestType request20 = new ReliableSubscribeRequestType();
            ReliableSubscribe op20 = new ReliableSubscribe(request20);
            // The notification port is attached before Post so that it travels with the subscribe
            // message. Moving this assignment below Post would send a request with no place to
            // deliver notifications.
            op20.NotificationPort = notificationPort;
            // An explicit null for types is the only way to skip the filter here. For example,
            // ReliableSubscribe(port, null) leaves TypeFilter as the request type's default.
            if (types != null)
            {
                // The filter array is sized to match types one for one. For example, passing two
                // types gives a two-element array in which slot 0 describes types[0] and slot 1
                // describes types[1].
                request20.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    // Each Type is turned into the string form that DsspServiceBase uses for
                    // filtering, because the request carries strings and not Type objects.
                    request20.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // Post comes after the filter is filled in so that the service receives the complete
            // filter.
            this.Post(op20);
            return op20.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice ReliableSubscribe(IPort notificationPort, out ReliableSubscribe operation, params Type[] types)
        {
            // This has the same steps as the overload above, except that the operation is handed
            // back through the out parameter before it is posted.
            ReliableSubscribeRequestType request21 = new ReliableSubscribeRequestType();
            operation = new ReliableSubscribe(request21);
            // The port must be set before Post for the same reason as in the plain
            // ReliableSubscribe overload.
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                request21.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    request21.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<SubscribeResponseType, Fault> ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A null body is replaced with an empty request, so the rest of the method can always
            // write TypeFilter and build the operation.
            if (body == null)
            {
                body = new ReliableSubscribeRequestType();
            }
            ReliableSubscribe op23 = new ReliableSubscribe(body);
            op23.NotificationPort = notificationPort;
            if (types != null)
            {
                // When types is not null, this overwrites any TypeFilter the caller already placed
                // on the body. A filter set on the body is kept only when types is passed as null.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op23);
            return op23.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice ReliableSubscribe(ReliableSubscribeRequestType body, IPort notificationPort, out ReliableSubscribe operation, params Type[] types)
        {
            // A null body is replaced so that the TypeFilter writes below always have an object to
            // write to.
            if (body == null)
            {
                body = new ReliableSubscribeRequestType();
            }
            operation = new ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                // This replaces any TypeFilter the caller put on the body, in the same way as the
                // overload above.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types)
        {
            // This follows the same filter rules as ReliableSubscribe. Null types leaves
            // TypeFilter unset, and no types yields an empty array.
            SubscribeRequestType request25 = new SubscribeRequestType();
            Subscribe op25 = new Subscribe(request25);
            // The notification port is attached before Post so that it goes out with the subscribe
            // request.
            op25.NotificationPort = notificationPort;
            if (types != null)
            {
                // The array length equals types.Length, and position i describes types[i].
                request25.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    request25.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op25);
            return op25.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Subscribe(IPort notificationPort, out Subscribe operation, params Type[] types)
        {
            // Here the Subscribe operation is exposed through the out parameter before Post, so
            // the caller holds it whatever response arrives.
            SubscribeRequestType request26 = new SubscribeRequestType();
            operation = new Subscribe(request26);
            // The port must be set before Post, the same as in every subscribe overload.
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                request26.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    request26.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            // A null body becomes a fresh SubscribeRequestType, so TypeFilter can always be
            // assigned below.
            if (body == null)
            {
                body = new SubscribeRequestType();
            }
            Subscribe op28 = new Subscribe(body);
            op28.NotificationPort = notificationPort;
            if (types != null)
            {
                // A non-null types argument replaces any TypeFilter the caller already set on the
                // body, including when it holds zero entries.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(op28);
            return op28.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="notificationPort">A one-time notification port of supertype Update, Insert, Delete, or Drop (whichever appropriate for this subscribe request)</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <param name="types">If provided, specifies which type of notifications you are requesting, i.e., which operations you wish to receive back on your <paramref name="notificationPort"/>. operations that derive from the operations you indicate will also be provided.</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Subscribe operation, params Type[] types)
        {
            // A null body is replaced before any field is written.
            if (body == null)
            {
                body = new SubscribeRequestType();
            }
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null)
            {
                // This overwrites any caller-supplied TypeFilter whenever types is not null.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateConfig()
        {
            // With no argument, the operation carries an empty configuration list rather than
            // null.
            List<VEXBumperConfig> request28 = new List<VEXBumperConfig>();
            UpdateConfig op30 = new UpdateConfig(request28);
            this.Post(op30);
            return op30.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice UpdateConfig(out UpdateConfig operation)
        {
            List<VEXBumperConfig> request29 = new List<VEXBumperConfig>();
            operation = new UpdateConfig(request29);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateConfig(List<VEXBumperConfig> body)
        {
            // A null list is replaced with an empty one, so UpdateConfig is never constructed with
            // a null body.
            if (body == null)
            {
                body = new List<VEXBumperConfig>();
            }
            UpdateConfig op32 = new UpdateConfig(body);
            this.Post(op32);
            return op32.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice UpdateConfig(List<VEXBumperConfig> body, out UpdateConfig operation)
        {
            if (body == null)
            {
                body = new List<VEXBumperConfig>();
            }
            operation = new UpdateConfig(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<VEXBumperState, Fault> QueryConfig()
        {
            // The query is sent with a new, default VEXBumperState as its body. The reply comes
            // back on the response port as a VEXBumperState.
            VEXBumperState request32 = new VEXBumperState();
            QueryConfig op34 = new QueryConfig(request32);
            this.Post(op34);
            return op34.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice QueryConfig(out QueryConfig operation)
        {
            VEXBumperState request33 = new VEXBumperState();
            operation = new QueryConfig(request33);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<VEXBumperState, Fault> QueryConfig(VEXBumperState body)
        {
            // A null body is replaced with a default VEXBumperState before the query is built.
            if (body == null)
            {
                body = new VEXBumperState();
            }
            QueryConfig op36 = new QueryConfig(body);
            this.Post(op36);
            return op36.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice QueryConfig(VEXBumperState body, out QueryConfig operation)
        {
            if (body == null)
            {
                body = new VEXBumperState();
            }
            operation = new QueryConfig(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            HttpGetRequestType request36 = new HttpGetRequestType();
            HttpGet op38 = new HttpGet(request36);
            this.Post(op38);
            return op38.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            HttpGetRequestType request37 = new HttpGetRequestType();
            operation = new HttpGet(request37);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <returns>A PortSet containing messages that can be returned from the call</returns>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            // A null body is swapped for a new HttpGetRequestType before posting.
            if (body == null)
            {
                body = new HttpGetRequestType();
            }
            HttpGet op40 = new HttpGet(body);
            this.Post(op40);
            return op40.ResponsePort;
        }
        
        /// <summary>
        /// Implements the Post Operation for the Misc Contract of the Microsoft.Robotics.Services.ContactSensor Service. Use this overload if you need a reference to the Operation Message or if the contained Body can be null. Otherwise, use one of the other overloads for easier argument passing
        /// </summary>
        /// <param name="body">Body of the requestion</param>
        /// <param name="operation">Operation instance to use for this request. If you do not need access to the Response Port, the Operation Status or the Operation itself you can use one of the overloads that just takes the Body for easier argument passing</param>
        /// <returns>A Choice structure that can be used to test the response of the operation and to take different code paths depending on the response received</returns>
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
        {
            if (body == null)
            {
                body = new HttpGetRequestType();
            }
            operation = new HttpGet(body);
            this.Post(operation);
            return (Choice)operation.ResponsePort;
        }
    }
}
