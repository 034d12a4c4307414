using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.GpioPinArray.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using IxreLix.Proxy;

using dssphttputilities = Microsoft.Dss.Core.DsspHttpUtilities;


namespace BrideVik.Gpio
{
    /// <summary>
    /// Wrapper to provide Microsoft Robotics Developer Studio with access to the VEX Digital IO port.
    /// </summary>
	[DisplayName("IXTADEX")]
	[Description("Provides access to the VEX Digital IO")]
	[Contract(Contract.Identifier)]
	[DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    [AlternateContract(GpioPinArrayServiceContract.Identifier)]
	public class IxtaDex : DsspServiceBase
	{
		[EmbeddedResource("BrideVik.Config.Gpio.xslt")]
		string _transform = null;

		/// <summary>
		/// The list of GPIO pins
		/// </summary>
		[InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Gpio.config.xml")]
		private IxtaDexPinArrayState _State = new IxtaDexPinArrayState();

        /// <summary>
        /// Main service port
        /// </summary>
        [ServicePort("/VEX/Gpio", AllowMultipleInstances = true)]
        private IxtaDexOperations _mainPort = new IxtaDexOperations();

		/// <summary>
		/// 	VEX service port
		/// </summary>
		[Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
		private FENROTECOperations _vexPort = new FENROTECOperations();

		/// <summary>
		/// 	VEX sensor notification port
		/// </summary>
		private FENROTECOperations _notificationPort = new FENROTECOperations();

        /// <summary>
        /// Generic GPIO pin array service port
        /// </summary>
        [AlternateServicePort("/gpio", AllowMultipleInstances = true, AlternateContract = GpioPinArrayServiceContract.Identifier)]
        private GpioPinArrayOperations _genericPort = new GpioPinArrayOperations();

        /// <summary>
        /// DSSP HTTP utilities port
        /// </summary>
        private Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesPort _httpUtilities = new Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesPort();

		/// <summary>
		/// 	Default Subscription manager port
		/// </summary>
		[Partner(
			"SubMgr",
			Contract = Microsoft.Dss.Services.SubscriptionManager.Proxy.Contract.Identifier,
			CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
			Optional = false)]
		private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

		/// <summary>
		/// 	Service constructor
		/// </summary>
		public IxtaDex(DsspServiceCreationPort creationPort) : base(creationPort)
		{
		}

		/// <summary>
		/// 	Service start
		/// </summary>
		protected override void Start()
		{
			LogVerbose(LogGroups.Console, "Configuring IXTADEX... ");
			
			// Listen on the main port for requests and call the appropriate handler.
			ActivateDsspOperationHandlers();

			// Publish the service to the local Node Directory
			DirectoryInsert();

			// Set up the gpio connection
			var connectResultPort = new Port<bool>();
			// With no stored configuration, nothing is posted to connectResultPort, so the
			// receiver below never fires and the service runs without configuring or subscribing
			// to the VEX.
			if (_State == null)
				_State = new IxtaDexPinArrayState();
			else
                SpawnIterator(connectResultPort, SetGpioConnection);

            Activate(Arbiter.Receive(false, connectResultPort,
            delegate(bool success)
            {
                if (success)
                {
                    // Only this fixed text is logged on success.
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    LogError(LogGroups.Console, "IXTADEX service failed to start.");
                    // Dropping the service through its own port shuts it down, so a service that
                    // is only partly connected is not left running.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));

            // Init the HTTP helper port
            _httpUtilities = dssphttputilities.DsspHttpUtilitiesService.Create(Environment);
		}

		/// <summary>
		/// Sets the GPIO connection
		/// </summary>
		/// <param name="donePort">Success or failure result port</param>
		/// <returns>Enumerator</returns>
		IEnumerator<ITask> SetGpioConnection(Port<bool> donePort)
		{
			bool serviceSuccess = false;
			// Start with default settings on all ports
			foreach (IxtaDexPinState pin in _State.Pins)
			{
				// Create the request to the VEX hardware
				if (pin.SensorPort != SensorPort.SensorPort_None)
				{
					var pinRequest = new SelectivePortConfigure();
					// Create a new item in the request array, specifying the defaults
					if (pin.PinDirection == GpioPinState.GpioPinDirection.Input)
					{
						// Same one-based to zero-based conversion as in SensorNotificationHandler.
						// Pins with no VEX port are left at the request's defaults.
						pinRequest.Body.Port = pin.SensorPort; pinRequest.Body.Type = SensorDefinition.SensorType.DigitalInput;
					}
					// A direction that is neither Input nor Output leaves the slot at its default
					// configuration.
					if (pin.PinDirection == GpioPinState.GpioPinDirection.Output)
					{
						pinRequest.Body.Port = pin.SensorPort; pinRequest.Body.Type = SensorDefinition.SensorType.DigitalOutput;
					}
					// Set the request on the VEX
					_vexPort.Post(pinRequest);
					yield return Arbiter.Choice(pinRequest.ResponsePort,
						delegate(DefaultReplaceResponseType response)
						{
						},
						delegate(W3C.Soap.Fault fault)
						{
							// A configuration fault does not stop the subscription step below. Its result
							// overwrites serviceSuccess, so the reported outcome depends only on whether
							// the subscription succeeds.
							serviceSuccess = false;
							LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
						});
				}
			}

			// Subscribe to notifications from VEX sensor service
			var subscribeResultPort = new Port<bool>();
			SpawnIterator(subscribeResultPort, SubscribeToVEX);
			yield return Arbiter.Receive(false, subscribeResultPort,
				delegate(bool success)
				{
					serviceSuccess = success;
				});

			// Start waits on this single boolean. A false value makes the service drop itself.
			donePort.Post(serviceSuccess);
		}

		/// <summary>
		/// Subscribes to the VEX notification port
		/// </summary>
		/// <param name="successPort">Success/failure result</param>
		/// <returns></returns>
		IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
		{
			var vexSub = new CustomSubscribeRequestType();
			vexSub.Sensors = new List<SensorDefinition>();
			SensorDefinition def;
			foreach (IxtaDexPinState pin in _State.Pins)
			{
				def = new SensorDefinition();
				// Any direction other than Input is subscribed as a digital output. Pins with
				// SensorPort.SensorPort_None are still included in the request.
				def.Type = (pin.PinDirection == GpioPinState.GpioPinDirection.Input) ?
					SensorDefinition.SensorType.DigitalInput :
					SensorDefinition.SensorType.DigitalOutput;
				def.Port = pin.SensorPort;
				vexSub.Sensors.Add(def);
			}
			bool subscribed = false;
			// Subscribes _notificationPort to just the listed sensors.
			yield return Arbiter.Choice(_vexPort.SelectiveSubscribe(vexSub, _notificationPort),
				delegate(SubscribeResponseType Rsp)
				{
					// The notification receiver is persistent and is activated only after the
					// subscription is confirmed, so updates are not consumed before the service is
					// ready.
					Activate(
						Arbiter.Receive<IxreLix.Proxy.Update>(true, _notificationPort,
							SensorNotificationHandler));
					subscribed = true;
				},
				delegate(W3C.Soap.Fault fault)
				{
					// The fault is logged here, and the caller sees only a false result.
					LogError("GPIO subscription failed", fault);
					// On a fault, false is posted here and again after the choice completes. Only
					// the first is consumed by the single-shot receive in SetGpioConnection.
					successPort.Post(false);
				}
			);
			successPort.Post(subscribed);
		}

		/// <summary>
		/// Handles notifications from VEX sensor service
		/// </summary>
		/// <param name="notify">The notification containing VEX sensor changes</param>
		void SensorNotificationHandler(IxreLix.Proxy.Update notify)
		{
			bool stateChanged = false;
			foreach (IxtaDexPinState pin in _State.Pins)
			{
				if (pin.SensorPort != SensorPort.SensorPort_None)
				{
					// SensorPort values are one-based while the sensor array is zero-based, so
					// port N is read at index N-1. A notification whose array is shorter than the
					// highest configured port throws here.
					ushort mask = notify.Body.PortSensors.Sensors[(int)pin.SensorPort-1].Value;
					var initState = pin.PinState;
					// The VEX reports digital levels inverted: a raw value of 0 maps to Set and
					// any non-zero value maps to Reset. SetPinOnVEX applies the same inversion
					// when writing.
					if (mask == 0)
						pin.PinState = GpioPinState.GpioPinSignal.Set;
					else
						pin.PinState = GpioPinState.GpioPinSignal.Reset;
					// Subscribers are notified only when at least one pin's level flips. The
					// timestamp below is refreshed on every notification, even when nothing
					// changed.
					stateChanged |= (initState != pin.PinState);
					pin.TimeStamp = DateTime.Now;
				}
			}

			// Notify event subscribers of changes if necessary
			if (stateChanged)
			{
				var state = new GpioPinArrayState();
				state.Pins = new List<GpioPinState>();
				// The generic state starts with an empty pin list, which ToGenericState fills from
				// _State before it is broadcast as a Replace.
				SendNotification<Microsoft.Robotics.Services.GpioPinArray.Proxy.Replace>(_subMgrPort, _State.ToGenericState(state));
			}
		}

		/// <summary>
		/// 	Get Handler
		/// </summary>
		/// <param name="get"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public IEnumerator<ITask> GetHandler(Get get)
		{
			// Returns the live state object, not a copy.
			get.ResponsePort.Post(_State);
			yield break;
		}

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GpioGetHandler(Microsoft.Robotics.Services.GpioPinArray.Proxy.Get get)
        {
            // The generic view is rebuilt from _State on each request.
            var state = new GpioPinArrayState();
            state.Pins = new List<GpioPinState>();
            _State.ToGenericState(state);
            get.ResponsePort.Post(state);
            yield break;
        }


		/// <summary>
		/// HTTP Get operation
		/// </summary>
		/// <param name="httpGet">The http get</param>
		/// <returns>An asynchronous enumerator</returns>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName="_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public IEnumerator<ITask> HttpGetHandler(Microsoft.Dss.Core.DsspHttp.HttpGet httpGet)
		{
			httpGet.ResponsePort.Post(
				new HttpResponseType(HttpStatusCode.OK, _State, _transform));
			yield break;
		}
		
		/// <summary>
		/// HTTP Post
		/// </summary>
		/// <param name="httpPost">The http post</param>
		/// <returns>Iterator</returns>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
		{
			dssphttputilities.ReadFormData readFormDataRequest = new dssphttputilities.ReadFormData(httpPost);
			_httpUtilities.Post(readFormDataRequest);
			Activate(Arbiter.Choice(
				readFormDataRequest.ResultPort,
				delegate(NameValueCollection parameters)
				{
					// Form changes are applied before the response is built, so the returned page
					// shows the updated pin states.
					FormDigitalOutput(httpPost, parameters);
					HttpPostSuccess(httpPost);
				},
				delegate(Exception fault)
				{
					LogError(fault.Message);
					// A form that cannot be read is answered with 417 ExpectationFailed and the
					// error message.
					HttpPostFailure(httpPost, fault.Message);
				}
			));
			yield break;
		}

		/// <summary>
		/// Processes the form to determine if we should set the digital state
		/// </summary>
		/// <param name="httpPost">The form response</param>
		/// <param name="parameters">The form parameters</param>
		void FormDigitalOutput(
			HttpPost httpPost,
			NameValueCollection parameters
			)
		{
			for (int i = 0; i < _State.Pins.Count; i++)
			{
				if (_State.Pins[i].PinDirection == GpioPinState.GpioPinDirection.Output)
				{
					// Form fields are one-based: pin index 0 uses button_set_1 and output_set_1.
					// SetValues applies to every output pin at once.
					if ((parameters["button_set_" + (i + 1)] != null) || (parameters["SetValues"] != null))
					{
						// See if we should set or reset based on form input
						var oldState = _State.Pins[i].PinState;
						// If the output_set_N field is present (for example, a checked box), the
						// pin is set to Reset; if it is absent, the pin is set to Set.
						_State.Pins[i].PinState = (parameters["output_set_" + (i + 1)] != null) ?
							GpioPinState.GpioPinSignal.Reset : GpioPinState.GpioPinSignal.Set;
						// Do the set/reset if it is different; (optimizes away the redundant sets)
						if (_State.Pins[i].PinState != oldState)
						{
							SetPinOnVEX(_State.Pins[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Report an HTTP Post handling success
		/// </summary>
		/// <param name="httpPost">The http response</param>
		void HttpPostSuccess(
			HttpPost httpPost
			)
		{
			// Form is quite small so we handle it without the need for another activation step
			HttpResponseType rsp = new HttpResponseType(
				HttpStatusCode.OK,
				_State,
				_transform);

			// Respond with the web form
			httpPost.ResponsePort.Post(rsp);
		}

		/// <summary>
		/// Report an HTTP Post handling failure
		/// </summary>
		/// <param name="httpPost">The http response</param>
		/// <param name="failureReason">The failure reason</param>
		static void HttpPostFailure(
			HttpPost httpPost,
			string failureReason
			)
		{
			// Form is quite small so we handle it without the need for another activation step
			HttpResponseType rsp = new HttpResponseType(
				HttpStatusCode.ExpectationFailed,
				failureReason);

			// Respond with the failure reason
			httpPost.ResponsePort.Post(rsp);
		}

        /// <summary>
        /// Handles the generic replace command
        /// </summary>
        /// <param name="replace">The new item states to set</param>
        /// <returns>A result from handling the replace request</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(Microsoft.Robotics.Services.GpioPinArray.Proxy.Replace replace)
        {
            // The pin count is fixed by configuration. A replace with a different count is
            // rejected as a whole and _State is not touched.
            if (replace.Body.Pins.Count != _State.Pins.Count)
            {
                // The count of the sensor pins cannot be reassigned
                W3C.Soap.Fault fault = W3C.Soap.Fault.FromException(new InvalidOperationException("Invalid number of sensors"));
                replace.ResponsePort.Post(fault);
            }
            else
            {
                for (int ii = 0; ii < replace.Body.Pins.Count; ii++)
                {
                    // Each incoming pin's Number must match the VEX port already assigned at the
                    // same index. This keeps pin-to-port wiring fixed across replaces.
                    if (_State.Pins[ii].SensorPort != (SensorPort)replace.Body.Pins[ii].Number)
                    {
                        // The sensor cannot be reassigned to another port
                        W3C.Soap.Fault fault = W3C.Soap.Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
                        replace.ResponsePort.Post(fault);
                        yield break;
                    }
                }

                // The new state is only stored and broadcast. No request is sent to the VEX
                // hardware here, unlike SetPinHandler.
                _State.FromGenericState(replace.Body);
                // Persists the state so the next start configures the VEX from it.
                SaveState(_State);

                // Broadcast the new state to all event subscribers
                var notifyState = new GpioPinArrayState();
                notifyState.Pins = new List<GpioPinState>();
                SendNotification<Microsoft.Robotics.Services.GpioPinArray.Proxy.Replace>(_subMgrPort, _State.ToGenericState(notifyState));

                replace.ResponsePort.Post(Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType.Instance);
            }
        }

		/// <summary>
		/// 	Subscribe handler.
		/// </summary>
		/// <param name="subscribe"></param>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.GpioPinArray.Proxy.Subscribe subscribe)
		{
			yield return Arbiter.Choice(
				this.SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
					delegate(SuccessResult success)
					{
						// After a successful subscribe, the current state is pushed as a Replace
						// so the subscriber starts with a full snapshot.
						ProcessSubscribeResponse(subscribe.Body.Subscriber);
					},
					delegate(Exception fault)
					{
						LogError(fault);
					});
		}

        /// <summary>
        /// Handles a reliable subscription
        /// </summary>
        /// <param name="subscribe">The generic subscription</param>
        /// <returns>The result from subcribing</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.GpioPinArray.Proxy.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
				this.SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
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
        /// Handles the change of a GPIO pin state
        /// </summary>
        /// <param name="pinData">The new state to set</param>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> SetPinHandler(Microsoft.Robotics.Services.GpioPinArray.Proxy.SetPin pinData)
        {
            // Out-of-range pin numbers are ignored silently, and the request gets no response.
            if ((pinData.Body.PinState.Number >= 0) &&
                (pinData.Body.PinState.Number < _State.Pins.Count))
            {
                _State.Pins[pinData.Body.PinState.Number].Name = pinData.Body.PinState.Name;
                // Direction is updated only in the service state. The VEX port configuration is
                // not resent, so SetPinOnVEX sends the write only if the pin is now an output.
                _State.Pins[pinData.Body.PinState.Number].PinDirection = pinData.Body.PinState.PinDirection;
                _State.Pins[pinData.Body.PinState.Number].PinState = pinData.Body.PinState.PinState;
                _State.Pins[pinData.Body.PinState.Number].TimeStamp = pinData.Body.PinState.TimeStamp;
                SetPinOnVEX(_State.Pins[pinData.Body.PinState.Number]);
                pinData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

		/// <summary>
		/// Sets the digital IO on the VEX
		/// </summary>
		/// <param name="pin">The pin state to set</param>
		private void SetPinOnVEX(IxtaDexPinState pin)
		{
			// Pins without a VEX port, or not configured as outputs, send nothing to the VEX and
			// produce no error.
			var pinRequest = new SetOutputPortRequest();

			// Only operate if VEX controller port is defined and is an output
			if (pin.SensorPort != SensorPort.SensorPort_None && pin.PinDirection == GpioPinState.GpioPinDirection.Output)
			{
				SetOutputPort os = new SetOutputPort();
				os.Port = pin.SensorPort;
				// Reset is written as true and Set as false, the mirror of the read mapping in
				// SensorNotificationHandler, so a pin reads back the level it was set to.
				os.State = (pin.PinState == GpioPinState.GpioPinSignal.Reset); //VEX ports are reversed
				pinRequest.Body.UpdatePorts = new List<SetOutputPort>();
				pinRequest.Body.UpdatePorts.Add(os);

				_vexPort.Post(pinRequest);
				Activate(
					Arbiter.Choice(pinRequest.ResponsePort,
						delegate(DefaultUpdateResponseType response) { },
						delegate(W3C.Soap.Fault fault)
						{
							LogError("GPIO update failed", fault);
						}
					)
				);
			}
		}

        /// <summary>
        /// Processes a subscribe response
        /// </summary>
        /// <param name="subscriber">The subscriber posting port</param>
        private void ProcessSubscribeResponse(string subscriber)
        {
            // Create the notification
            var state = new GpioPinArrayState();
            state.Pins = new List<GpioPinState>();
            // ToGenericState's return value is used as the notification body.
            state = _State.ToGenericState(state);

            // Send the notification
            SendNotification<Microsoft.Robotics.Services.GpioPinArray.Proxy.Replace>(_subMgrPort, state);
        }
	}
}
