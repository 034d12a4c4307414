/*
 * Runs a DSS service that turns one digital input port of a partner service, reached through the
 * FENROTEC contract, into a contact sensor that is also offered under the generic contact sensor
 * contract. Start loads or creates the state, then SetLimitConnection configures the chosen port
 * as a digital input and, on success, SubscribeToVEX subscribes to that port and starts listening
 * for its update notifications. SensorNotificationHandler reads the port's value, treats zero as
 * pressed, and notifies subscribers only when the pressed flag changes. The DSS and HTTP handlers
 * all read or change the same _State: Replace refuses to change the port, and each new subscriber
 * is sent the current state.
 */
using System;
using W3C.Soap;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;

using IxreLix.Proxy;
using Microsoft.Robotics.Services.ContactSensor.Proxy;

using SubMgr = Microsoft.Dss.Services.SubscriptionManager;

namespace BrideVik.LimitSwitch
{

	/// <summary>
	/// VEX Limit Switch Service
	/// </summary>
	[DisplayName("VEX Limit Switch")]
	[Description("Provides access to the VEX Limit Switch.")]
	[Contract("http://schemas.ixrelix.com/2011/09/bridevik.limitswitch.html")]
	[AlternateContract(Microsoft.Robotics.Services.ContactSensor.Proxy.Contract.Identifier)]
	[DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145249.aspx")]
	[DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]

	public class VEXLimitSwitch : DsspServiceBase
	{
		/// <summary>
		/// Optional initial state, loaded from the store file when one exists; Start replaces a
		/// null state with a fresh one and saves it.
		/// </summary>
		[InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.LimitSwitch.config.xml")]
		private VEXContactSensor _State = new VEXContactSensor();

		[ServicePort("/VEX/LimitSwitch", AllowMultipleInstances = true)]
		private VEXLimitSwitchOperations _mainPort = new VEXLimitSwitchOperations();

		/// <summary>
		/// Partner service created at startup; the port configuration and the sensor subscription
		/// are both sent here.
		/// </summary>
		[Partner("VEX", Contract = "http://schemas.ixrelix.com/2011/09/fenrotec.html", CreationPolicy = PartnerCreationPolicy.CreateAlways)]
		private FENROTECOperations _vexPort = new FENROTECOperations();

		/// <summary>
		/// Receives the partner's Update notifications once it is handed to SelectiveSubscribe;
		/// nothing reads it until the subscription succeeds.
		/// </summary>
		private FENROTECOperations _notificationPort = new FENROTECOperations();

		/// <summary>
		/// Generic contact sensor port; handlers whose attribute names "_genericPort" serve
		/// requests arriving here.
		/// </summary>
		[AlternateServicePort("/contactsensor", AllowMultipleInstances = true, AlternateContract = Microsoft.Robotics.Services.ContactSensor.Proxy.Contract.Identifier)]
		private ContactSensorArrayOperations _genericPort = new ContactSensorArrayOperations();

		private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

		/// <summary>
		/// Subscription manager used by SubscribeHelper to register subscribers and by
		/// SendNotification to reach them.
		/// </summary>
		[Partner("SubMgr", Contract = SubMgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
		private SubMgr.SubscriptionManagerPort _subMgrPort = new SubMgr.SubscriptionManagerPort();

		/// <summary>
		/// XSLT embedded resource sent with the HTTP Get and Post responses so the state renders as
		/// a page.
		/// </summary>
		[EmbeddedResource("BrideVik.Config.LimitSwitch.xslt")]
		string _transform = null;

		/// <summary>
		/// Service Constructor
		/// </summary>
		public VEXLimitSwitch(DsspServiceCreationPort creationPort) : base(creationPort)
		{
		}

		/// <summary>
		/// Service Start
		/// </summary>
		protected override void Start()
		{

			LogVerbose(LogGroups.Console, "Configuring VEX Contact Sensor... ");

			// A missing config file leaves no state to use, so a default one is created and saved
			// right away.
			if (_State == null)
			{
				_State = new VEXContactSensor();
				SaveState(_State);
			}

			// Listen on the main port for requests and call the appropriate handler.
			base.Start();

			// Receives the single success flag from SetLimitConnection; the receiver below logs
			// the result or shuts the service down.
			Port<Boolean> connectedPort = new Port<Boolean>();
			SpawnIterator<Port<Boolean>>(connectedPort, SetLimitConnection);

			// Display HTTP service Uri
			Activate(Arbiter.Receive(false, connectedPort,
					delegate(Boolean success)
					{
						if (success == true)
						{
							LogInfo(LogGroups.Console, "Service uri: ");
						}
						else
						{
							LogError(LogGroups.Console, "VEX Limit Switch service failed to start.");
							// Posting a drop to the service's own main port ends it when the
							// sensor could not be configured or subscribed.
							_mainPort.Post(new DsspDefaultDrop());
						}
					}));

			// Replaces the field's initial port with a working HTTP utilities service, which
			// HttpPostHandler needs to read form data.
			_httpUtilities = DsspHttpUtilitiesService.Create(Environment);

		}

		/// <summary>
		/// Configures the sensor port on the partner and then subscribes to it, reporting the
		/// outcome as a Boolean on donePort; every path posts to donePort.
		/// </summary>
		IEnumerator<ITask> SetLimitConnection(Port<Boolean> donePort)
		{
			Boolean serviceSuccess = true;

			// SensorPort_None means no port was configured, so there is nothing to read and setup
			// fails at once.
			if (_State.SensorPort == SensorPort.SensorPort_None)
			{
				LogError(_State.Name + ": No sensor port selected");
				serviceSuccess = false;
				donePort.Post(serviceSuccess);
				yield break;
			}

			// Configure the sensor port as a digital input
			SelectivePortConfigure enable = new SelectivePortConfigure();
			enable.Body.Port = _State.SensorPort;
			enable.Body.Type = SensorDefinition.SensorType.DigitalInput;
			_vexPort.Post(enable);

			// Waits for the partner's reply; a fault marks setup as failed and skips the
			// subscription.
			yield return Arbiter.Choice(
				enable.ResponsePort,
				delegate(DefaultReplaceResponseType response) { },
				delegate(W3C.Soap.Fault fault)
				{
					serviceSuccess = false;
					LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
				});

			if (serviceSuccess)
			{
				// Reset so that the final result comes only from the subscription step below.
				serviceSuccess = false;
				SaveState(_State);

				// Subscribe to the VEX service sensor port
				Port<Boolean> successPort = new Port<Boolean>();
				SpawnIterator<Port<Boolean>>(successPort, SubscribeToVEX);
				yield return Arbiter.Receive(false, successPort, delegate(Boolean success) { serviceSuccess = success; });
			}
			donePort.Post(serviceSuccess);

		}

		/// <summary>
		/// Asks the partner to send notifications for the configured port only, described as a
		/// digital input, and posts whether it subscribed.
		/// </summary>
		IEnumerator<ITask> SubscribeToVEX(Port<Boolean> successPort)
		{

			Boolean subscribed = false;

			// Create new subscription data
			CustomSubscribeRequestType data = new CustomSubscribeRequestType();
			data.Sensors = new List<SensorDefinition>();
			SensorDefinition portConfig = new SensorDefinition();
			portConfig.Type = SensorDefinition.SensorType.DigitalInput;
			portConfig.Port = _State.SensorPort;
			data.Sensors.Add(portConfig);

			// Submit new subscription request
			yield return Arbiter.Choice(
				_vexPort.SelectiveSubscribe(data, _notificationPort),
				delegate(SubscribeResponseType Rsp)
				{
					// Adds a persistent exclusive receiver for notifications to the main
					// interleave, so sensor updates never run at the same time as the exclusive
					// handlers that also write _State.
					MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<IxreLix.Proxy.Update>(true, _notificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
					subscribed = true;
				},
				delegate(W3C.Soap.Fault fault)
				{
					LogError("Limit Switch subscription failed", fault);
					successPort.Post(false);
				});
			
			successPort.Post(subscribed);
		}

		void SensorNotificationHandler(IxreLix.Proxy.Update notify)
		{
			Boolean oldState = _State.Pressed;

			Boolean newState = oldState;

			// Change state only if a sensor port is configured
			if (_State.SensorPort != SensorPort.SensorPort_None)
			{
				// The port's enum value is one-based while the Sensors list is zero-based; for
				// example a port whose numeric value is 3 reads Sensors[2].
				ushort value = notify.Body.PortSensors.Sensors[(int)_State.SensorPort - 1].Value;
				// A reading of zero counts as pressed; any other value counts as released.
				newState = (value == 0);
				_State.TimeStamp = DateTime.Now;
			}

			// Send sensor state notification
			Boolean stateChange = !(_State.Pressed == newState);
			_State.Pressed = newState;
			if (stateChange == true)
			{
				// The generic sensor is filled in by ToGenericState and sent to all subscribers as
				// an Update.
				Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor state = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor((Int32)_State.SensorPort, _State.Name);
				base.SendNotification<Microsoft.Robotics.Services.ContactSensor.Proxy.Update>(_subMgrPort, _State.ToGenericState(state));
			}

		}

		#region HTTP Handlers

		/// <summary>
		/// Get Handler
		/// </summary>
		/// <param name="get">The DSS Get request</param>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public IEnumerator<ITask> GetHandler(Get get)
		{
			// Returns the service's own state type, unlike the generic Get below.
			get.ResponsePort.Post(_State);
			yield break;
		}

		/// <summary>
		/// Get handler mapped to generic operations
		/// </summary>
		/// <param name="get">The DSS Get request</param>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
		public IEnumerator<ITask> GetHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Get get)
		{
			// Return the single sensor as a sensor array
			Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState response = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState { Sensors = new List<Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor>() };
			// The generic contract expects an array, so the one sensor is converted and wrapped in
			// a one-element list.
			Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor ss = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor();
			_State.ToGenericState(ss);
			response.Sensors.Add(ss);
			get.ResponsePort.Post(response);
			yield break;
		}

		/// <summary>
		/// HTTP Get Handler
		/// </summary>
		/// <param name="httpGet">The HTTP Get request</param>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
		{
			// Returns the state with the XSLT attached so the browser gets a rendered page.
			httpGet.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform));
			yield break;
		}

		/// <summary>
		/// Reads the posted form through the HTTP utilities service; only a Name field is used, and
		/// a post without it still gets a success response with the unchanged state.
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
		{
			ReadFormData httpFormRequest = new ReadFormData(httpPost);
			_httpUtilities.Post(httpFormRequest);
			Activate(Arbiter.Choice(httpFormRequest.ResultPort,
				delegate(NameValueCollection parameters)
				{
					if (parameters["Name"] != null)
					{
						_State.Name = parameters["Name"];
					}
					HttpPostSuccess(httpPost);
				},
				delegate(Exception fault)
				{
					LogError(fault.Message);
					HttpPostFailure(httpPost, fault.Message);
				}
				));
			yield break;
		}

		/// <summary>
		/// Post response to HTTP Post handler
		/// </summary>
		/// <param name="httpPost">Post request</param>
		void HttpPostSuccess(HttpPost httpPost)
		{
			HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform);
			httpPost.ResponsePort.Post(response);
		}

		/// <summary>
		/// Post failure response to Service HTTP Post handler
		/// </summary>
		/// <param name="httpPost">request message</param>
		/// <param name="failureReason">Specify the reason for the failure</param>
		static void HttpPostFailure(HttpPost httpPost, string failureReason)
		{
			// The failure response carries only the error message, not the state.
			HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.ExpectationFailed, (object)failureReason);
			httpPost.ResponsePort.Post(response);
		}

		#endregion

		#region Generic Operations DSSP Handlers

		/// <summary>
		/// Replace Handler
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
		public IEnumerator<ITask> ReplaceHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Replace replace)
		{
			// A Replace must carry exactly one sensor whose hardware identifier, cast to
			// SensorPort, equals the configured port; otherwise a fault is returned and the state
			// is left unchanged.
			ContactSensorArrayState body = replace.Body;

			// Don't allow port reassignment
			if (body.Sensors.Count != 1)
			{
				W3C.Soap.Fault fault = W3C.Soap.Fault.FromException(new InvalidOperationException("Invalid number of sensors"));
				replace.ResponsePort.Post(fault);
			}
			else if (_State.SensorPort != (SensorPort)body.Sensors[0].HardwareIdentifier)
			{
				W3C.Soap.Fault fault = W3C.Soap.Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
				replace.ResponsePort.Post(fault);
			}
			else
			{
				// Perform state update and notification
				_State.FromGenericState(body.Sensors[0]);
				// The new state is saved first, and then all subscribers are sent the full array
				// state as a Replace notification.
				SaveState(_State);
				Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState state = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState();
				state.Sensors = new List<Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor>();
				base.SendNotification<Microsoft.Robotics.Services.ContactSensor.Proxy.Replace>(_subMgrPort, _State.ToGenericState(state));
				replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
			}
			yield break;
		}

		/// <summary>
		/// Process the subscription response for sending the inital state to the subscriber
		/// </summary>
		void ProcessSubscribeResponse(string subscriber)
		{
			// Sends the current state as a one-element array to the named subscriber only, so it
			// starts in step with the sensor.
			Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState initialState = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState();
			initialState.Sensors = new List<Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor>();
			base.SendNotification<Microsoft.Robotics.Services.ContactSensor.Proxy.Replace>(_subMgrPort, subscriber, _State.ToGenericState(initialState));
		}

		/// <summary>
		/// Subscribe Handler
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Subscribe subscribe)
		{

			// SubscribeHelper registers the subscriber with the subscription manager and replies
			// on the response port; only after success is the initial state sent.
			yield return Arbiter.Choice(
				SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
				delegate(SuccessResult success)
				{
					ProcessSubscribeResponse(subscribe.Body.Subscriber);
				},
				delegate(Exception fault)
				{
					LogError(fault);
				});
		}

		/// <summary>
		/// Reliable Subscribe Handler
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.ReliableSubscribe subscribe)
		{

			// Same flow as SubscribeHandler, for reliable subscriptions.
			yield return Arbiter.Choice(
				SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
				delegate(SuccessResult success)
				{
					ProcessSubscribeResponse(subscribe.Body.Subscriber);
				},
				delegate(Exception fault)
				{
					LogError(fault);
				});
		}

		/// <summary>
		/// Update handler
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public IEnumerator<ITask> UpdateHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Update update)
		{
			// Applies the generic sensor body to the state directly; unlike Replace, this handler
			// neither saves the state nor notifies subscribers.
			_State.FromGenericState(update.Body);
			update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
			yield break;
		}
		#endregion
	}
}
