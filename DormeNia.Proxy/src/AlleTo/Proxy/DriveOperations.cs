/*
 * Defines the port set through which callers send requests to the AlleTo service: nine message
 * types, including the drive proxy's AllStop and ResetEncoders next to a local DriveDistance
 * operation. Each helper builds a request body, wraps it in the matching operation message, posts
 * it to this port set and returns that operation's response port. The call therefore returns at
 * once, and the reply or Fault arrives later on that port. Most operations come in four overloads:
 * a default body or a caller's body, each returning either the typed response port or a Choice
 * plus the posted operation through an out parameter. Overloads that take a body replace a null
 * body with a new default one instead of posting null.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using W3C.Soap;
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DormeNia.AlleTo.Proxy
{
	/// <summary>
	/// Operations Port
	/// </summary>
	[XmlType(IncludeInSchema=false)]
	public class DriveOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, drive.AllStop, DriveDistance, drive.ResetEncoders, Subscribe>
	{
		/// <summary>
		/// Nothing is set up here; the PortSet base class supplies one port for each of the nine
		/// message types listed in the class declaration.
		/// </summary>
		public DriveOperations()
		{
		}
        
		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,W3C.Soap.Fault] operation
		/// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.LookupResponse,W3C.Soap.Fault]</returns>
		public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup()
		{
            // A new LookupRequestType is made on every call, so no request body is shared between
            // two posted operations.
            LookupRequestType body = new LookupRequestType();
			DsspDefaultLookup op = new DsspDefaultLookup(body);
			// Post picks the port inside this set whose type matches the message and returns
			// without waiting; the caller must receive on the returned port to learn whether the
			// lookup succeeded or faulted.
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
		{
            // Same as the overload above, except the caller also gets the operation message back
            // through the out parameter.
            LookupRequestType body = new LookupRequestType();
			operation = new DsspDefaultLookup(body);
			this.Post(operation);
			// The response port set is returned as a Choice, the form the caller can wait on with
			// one handler for LookupResponse and one for Fault.
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.LookupResponse,W3C.Soap.Fault]</returns>
		public virtual PortSet<LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(LookupRequestType body)
		{
            // The cast to object makes this a plain reference check, so any equality operator the
            // request type defines is not called; a null body is swapped for a default one before
            // posting.
            if ((object)body == null)
            {
                body = new LookupRequestType();
            }
			DsspDefaultLookup op = new DsspDefaultLookup(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
		{
            // The same null substitution as the overload above, so passing null still posts a
            // well-formed lookup and fills the out parameter.
            if ((object)body == null)
            {
                body = new LookupRequestType();
            }
			operation = new DsspDefaultLookup(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DropRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop()
		{
            // A drop request is built the same way as a lookup; the reply on the returned port is
            // either DefaultDropResponseType or Fault.
            DropRequestType body = new DropRequestType();
			DsspDefaultDrop op = new DsspDefaultDrop(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DropRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
		{
            // The out parameter is assigned before Post, so the caller holds the very message that
            // was posted.
            DropRequestType body = new DropRequestType();
			operation = new DsspDefaultDrop(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DropRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(DropRequestType body)
		{
            // A null drop body is replaced rather than posted, using the same reference check as
            // the lookup overloads.
            if ((object)body == null)
            {
                body = new DropRequestType();
            }
			DsspDefaultDrop op = new DsspDefaultDrop(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DropRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
		{
            // Combines the null substitution with the out parameter; the Choice returned wraps the
            // drop response port.
            if ((object)body == null)
            {
                body = new DropRequestType();
            }
			operation = new DsspDefaultDrop(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.GetRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[AlleToState,W3C.Soap.Fault]</returns>
		public virtual PortSet<AlleToState, W3C.Soap.Fault> Get()
		{
            // Get replies with the AlleToState itself, not a wrapper type, or with a Fault.
            GetRequestType body = new GetRequestType();
			Get op = new Get(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.GetRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice Get(out Get operation)
		{
            // Returns the Get operation through the out parameter and its response port as a
            // Choice.
            GetRequestType body = new GetRequestType();
			operation = new Get(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.GetRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[AlleToState,W3C.Soap.Fault]</returns>
		public virtual PortSet<AlleToState, W3C.Soap.Fault> Get(GetRequestType body)
		{
            // A null GetRequestType is replaced by a new default one before the Get message is
            // posted.
            if ((object)body == null)
            {
                body = new GetRequestType();
            }
			Get op = new Get(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.GetRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice Get(GetRequestType body, out Get operation)
		{
            // Null substitution as above, then the operation is handed out and posted.
            if ((object)body == null)
            {
                body = new GetRequestType();
            }
			operation = new Get(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet()
		{
            // HttpGet and HttpPost both reply with HttpResponseType, so callers handle the same
            // response type for either.
            HttpGetRequestType body = new HttpGetRequestType();
			HttpGet op = new HttpGet(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice HttpGet(out HttpGet operation)
		{
            HttpGetRequestType body = new HttpGetRequestType();
			operation = new HttpGet(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpGet(HttpGetRequestType body)
		{
            if ((object)body == null)
            {
                body = new HttpGetRequestType();
            }
			HttpGet op = new HttpGet(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
		{
            // A null HttpGetRequestType becomes a default one; the Choice returned wraps
            // HttpResponseType or Fault.
            if ((object)body == null)
            {
                body = new HttpGetRequestType();
            }
			operation = new HttpGet(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpPost()
		{
            // Builds an empty HttpPostRequestType; any form content must come from the overloads
            // that accept a body.
            HttpPostRequestType body = new HttpPostRequestType();
			HttpPost op = new HttpPost(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice HttpPost(out HttpPost operation)
		{
            // As above, also handing the posted HttpPost back through the out parameter.
            HttpPostRequestType body = new HttpPostRequestType();
			operation = new HttpPost(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<HttpResponseType, W3C.Soap.Fault> HttpPost(HttpPostRequestType body)
		{
            // A null body is replaced by an empty HttpPostRequestType, so the posted message
            // always carries a body.
            if ((object)body == null)
            {
                body = new HttpPostRequestType();
            }
			HttpPost op = new HttpPost(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice HttpPost(HttpPostRequestType body, out HttpPost operation)
		{
            // Null substitution, then the operation is exposed through the out parameter before it
            // is posted.
            if ((object)body == null)
            {
                body = new HttpPostRequestType();
            }
			operation = new HttpPost(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> AllStop()
		{
            // AllStop and ResetEncoders use the drive proxy's own request and operation types,
            // which are the types this port set accepts for them; their replies are
            // DefaultUpdateResponseType or Fault.
            Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
			Microsoft.Robotics.Services.Drive.Proxy.AllStop op = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice AllStop(out Microsoft.Robotics.Services.Drive.Proxy.AllStop operation)
		{
            // The drive proxy's AllStop message is posted here, and the caller keeps it through
            // the out parameter.
            Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
			operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> AllStop(Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body)
		{
            // A null AllStopRequest is replaced with a default one before the drive proxy's
            // AllStop message is built.
            if ((object)body == null)
            {
                body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            }
			Microsoft.Robotics.Services.Drive.Proxy.AllStop op = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice AllStop(Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body, out Microsoft.Robotics.Services.Drive.Proxy.AllStop operation)
		{
            // Same null handling as the previous overload, returning a Choice and the posted
            // operation.
            if ((object)body == null)
            {
                body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            }
			operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Invokes the Microsoft.Ccr.Core.PortSet`2[SetDriveRequest,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> DriveDistance(double leftPower, double rightPower, long leftStopAtRotationDegrees)
		{
			// The three arguments pass unchanged into the SetDriveRequest constructor; nothing
			// here checks their ranges, so a call such as (0.5, 0.5, 360) is posted exactly as
			// given.
			SetDriveRequest body = new SetDriveRequest(leftPower, rightPower, leftStopAtRotationDegrees);
			DriveDistance op = new DriveDistance(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[SetDriveRequest,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice DriveDistance(double leftPower, double rightPower, long leftStopAtRotationDegrees, out DriveDistance operation)
		{
			// Same construction as above, also handing back the DriveDistance operation through
			// the out parameter.
			SetDriveRequest body = new SetDriveRequest(leftPower, rightPower, leftStopAtRotationDegrees);
			operation = new DriveDistance(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Invokes the Microsoft.Ccr.Core.PortSet`2[SetDriveRequest,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> DriveDistance(SetDriveRequest body)
		{
            // This check uses the == operator on SetDriveRequest rather than a cast to object; a
            // null body becomes one made by the parameterless constructor, carrying whatever
            // values that constructor sets.
            if (body == null)
            {
                body = new SetDriveRequest();
            }
			DriveDistance op = new DriveDistance(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[SetDriveRequest,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice DriveDistance(SetDriveRequest body, out DriveDistance operation)
		{
            // Same null handling as the previous DriveDistance overload, then the operation is
            // exposed through the out parameter and posted.
            if (body == null)
            {
                body = new SetDriveRequest();
            }
			operation = new DriveDistance(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> ResetEncoders()
		{
            // Builds a default ResetEncodersRequest of the drive proxy type; the reply is
            // DefaultUpdateResponseType or Fault.
            Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest body = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest();
			Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders op = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice ResetEncoders(out Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders operation)
		{
            // As above, with the posted ResetEncoders operation returned through the out
            // parameter.
            Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest body = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest();
			operation = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault]</returns>
		public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> ResetEncoders(Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest body)
		{
            // A null ResetEncodersRequest is replaced by a default one, using the reference-only
            // null check.
            if ((object)body == null)
            {
                body = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest();
            }
			Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders op = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders(body);
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice ResetEncoders(Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest body, out Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders operation)
		{
            // Null substitution followed by posting; the Choice wraps the update response port.
            if ((object)body == null)
            {
                body = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncodersRequest();
            }
			operation = new Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders(body);
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType,W3C.Soap.Fault]</returns>
        /// <param name="notificationPort">Notification port.</param>
        /// <param name="types">List of types we want notifications for.  If none specified all notifications are sent to port.</param>
		public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(IPort notificationPort, params System.Type[] types)
		{
            // A fresh SubscribeRequestType is used, so its TypeFilter is set only by the loop
            // below.
            SubscribeRequestType body = new SubscribeRequestType();
			Subscribe op = new Subscribe(body);
            // The notification port is stored on the operation, not on the request body, and is
            // set before posting so the receiver sees it with the request.
            op.NotificationPort = notificationPort;
			// Called with no types, params passes an empty array, not null, so TypeFilter becomes
			// a zero-length array; only an explicit null skips this block and leaves TypeFilter as
			// the body had it.
			if (types != null)
			{
				body.TypeFilter = new string[types.Length];
				for (int i = 0; i < types.Length; i++)
				{
					// Each type is turned into its filter description in the same order; with
					// types = { typeof(DriveDistance) } the filter has one entry, the description
					// of DriveDistance.
					body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
				}
			}
			// The filter and notification port are both in place before Post hands the message
			// off.
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice Subscribe(IPort notificationPort, out Subscribe operation, params System.Type[] types)
		{
            // Same steps as the previous overload, also returning the Subscribe operation through
            // the out parameter.
            SubscribeRequestType body = new SubscribeRequestType();
			operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
			// As above, an empty params array still yields an empty TypeFilter; only null leaves
			// it unset.
			if (types != null)
			{
				body.TypeFilter = new string[types.Length];
				for (int i = 0; i < types.Length; i++)
				{
					body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
				}
			}
			this.Post(operation);
			return operation.ResponsePort;
		}

        /// <summary>
        /// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType,W3C.Soap.Fault] operation
        /// </summary>
        /// <returns>Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType,W3C.Soap.Fault]</returns>
        /// <param name="notificationPort">Notification port.</param>
        /// <param name="types">List of types we want notifications for.  If none specified all notifications are sent to port.</param>
		public virtual PortSet<SubscribeResponseType, W3C.Soap.Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params System.Type[] types)
		{
            // A null subscribe body is replaced by a default one so TypeFilter can be written
            // below without a null dereference.
            if ((object)body == null)
            {
                body = new SubscribeRequestType();
            }
			Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
			if (types != null)
			{
				// With a body from the caller, a non-null types array overwrites any TypeFilter
				// already on it; passing null keeps the caller's own filter.
				body.TypeFilter = new string[types.Length];
				for (int i = 0; i < types.Length; i++)
				{
					body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
				}
			}
			this.Post(op);
			return op.ResponsePort;
		}

		/// <summary>
		/// Implements the Microsoft.Ccr.Core.PortSet`2[Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType,W3C.Soap.Fault] operation
		/// </summary>
		public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Subscribe operation, params System.Type[] types)
		{
            // Null substitution as in the previous overload, before the operation is created and
            // handed out.
            if ((object)body == null)
            {
                body = new SubscribeRequestType();
            }
			operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
			if (types != null)
			{
				// A non-null types array replaces the caller's TypeFilter here as well, one
				// description per type in order.
				body.TypeFilter = new string[types.Length];
				for (int i = 0; i < types.Length; i++)
				{
					body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
				}
			}
			// The operation already carries its notification port and filter when it is posted.
			this.Post(operation);
			return operation.ResponsePort;
		}

	}
    

}
