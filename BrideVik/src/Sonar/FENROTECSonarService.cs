using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using fenrotec = IxreLix.Proxy;
using pxsonar = Microsoft.Robotics.Services.Sonar.Proxy;

namespace BrideVik.Sonar
{
	/// <summary>
	/// Exposes one sonar sensor attached to a FENROTEC controller interrupt port, both under its
	/// own contract and under the generic sonar contract, and keeps the last reading in meters.
	/// </summary>
	[AlternateContract(pxsonar.Contract.Identifier)]
	[Contract(Contract.Identifier)]
	[DisplayName("FENROTEC Sonar")]
	[Description("Provides access to the FENROTEC sonar sensor.")]
	[DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145256.aspx")]
	[DssCategory("http://schemas.robokit.example/categories/robotics/FENROTEC/fenrotec.html")]
	public class FENROTECSonarService : DsspServiceBase
	{
		/// <summary>
		/// XSLT transform for the HTTP view
		/// </summary>
		[EmbeddedResource("BrideVik.Config.Sonar.xslt")]
		string _transform = null;

		/// <summary>
		/// State
		/// </summary>
		[InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/FENROTEC.Sonar.config.xml")]
		private VEXSonarState _State = null;

		/// <summary>
		/// Main Service Port
		/// </summary>
		[ServicePort("/FENROTEC/Sonar", AllowMultipleInstances=true)]
		private VEXSonarOperations _mainPort = new VEXSonarOperations();
		
		/// <summary>
		/// Generic Sonar Port
		/// </summary>
		[AlternateServicePort("/sonar", AllowMultipleInstances=true, AlternateContract=pxsonar.Contract.Identifier)]
		private pxsonar.SonarOperations _genericPort = new pxsonar.SonarOperations();
		
		/// <summary>
		/// FENROTEC Partner
		/// </summary>	
		[Partner("FENROTEC", 
		         Contract = fenrotec.Contract.Identifier, 
		         CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, 
		         Optional = false)]
		fenrotec.FENROTECOperations _fenrotecPort = new fenrotec.FENROTECOperations();

		/// <summary>
		/// FENROTEC Notification Port
		/// </summary>
		fenrotec.FENROTECOperations _notificationPort = new fenrotec.FENROTECOperations();

		/// <summary>
		/// DSSP HTTP Utilities Port
		/// </summary>
		private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

		/// <summary>
		/// Subscription Manager partner
		/// </summary>
		[Partner("SubMgr", 
		         Contract = "http://schemas.microsoft.com/xw/2005/01/subscriptionmanager.html", 
		         CreationPolicy = PartnerCreationPolicy.CreateAlways, 
		         Optional = false)]
        private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();
		
		/// <summary>
		/// Service constructor
		/// </summary>
		/// <param name="creationPort"></param>
		public FENROTECSonarService(DsspServiceCreationPort creationPort) : base(creationPort)
		{
		}

		/// <summary>
		/// Service Start
		/// </summary>
		protected override void Start()
		{
			LogVerbose(LogGroups.Console, "Configuring FENROTEC Sonar Sensor... ");
			
			// With no stored configuration a default state is created and saved at once, so the
			// config file exists and can be edited for the next start.
			if (_State == null)
			{
				_State = new VEXSonarState();	/// create default state if none was loaded ...
				SaveState(_State);				/// ... and save it
			}
			
			// The state must be non-null before base.Start, because the handlers activated there
			// read _State straight away.
			base.Start();

			//
			// Attempt to establish a service contract with the fenrotec service
			//
			Port<bool> initializeResult = new Port<bool>();
			SpawnIterator(initializeResult, InitializeKnownConnection);
			
			// A one-shot receive, because the initialization iterator posts its result exactly
			// once.
			Activate(Arbiter.Receive(false, initializeResult, 
			                         success =>
			                         {
				if (success == true)
					LogInfo(LogGroups.Console, "Service uri: ");
				else
				{
					LogError(LogGroups.Console, "FENROTEC Sonar service failed to start.");
					// On failed setup the service drops itself instead of running with no sensor
					// subscription.
					_mainPort.Post( new DsspDefaultDrop() );
				}
			}));
			
			// This replaces the port created by the field initializer; a form post handled before
			// this line would go to that earlier port.
			_httpUtilities = DsspHttpUtilitiesService.Create(Environment);
		}
		
		/// <summary>
		/// Initializes the sensor connection
		/// </summary>
		/// <param name="resultPort"></param>
		/// <returns></returns>
		IEnumerator<ITask> InitializeKnownConnection(Port<bool> resultPort)
		{
			bool serviceSuccess = true;
			
			// Both ports must be chosen; the sensor port is used to configure the controller and
			// the interrupt port to subscribe and to index readings.
			if ( _State.PortIdentifier == fenrotec.SensorPort.SensorPort_None ||
			    _State.InterruptPort == fenrotec.InterruptPort.InterruptPort_None)
			{
				LogError(_State.Name + ": No sensor/interrupt port selected");
				serviceSuccess = false;
			}
			else
			{
				/// Issue the selective interrupt request
				fenrotec.SelectiveInterruptConfigure request = new fenrotec.SelectiveInterruptConfigure();
				request.Body.Interrupt = _State.InterruptPort;
				request.Body.Port = _State.PortIdentifier;
				request.Body.Type = fenrotec.SensorDefinition.SensorType.Sonar;
				
				// The controller is configured for a sonar on this interrupt before subscribing,
				// so that notifications for that interrupt carry sonar values.
				_fenrotecPort.Post( request );
				
				/// Handle a response
				yield return Arbiter.Choice(request.ResponsePort,
				                            response =>
				            {
				            },
				            failure =>
				            {
					serviceSuccess = false;
					LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", failure);
				});
			} /// end if valid configuration
			
			/// Subscribe to the event handler
			if (serviceSuccess == true)
			{
				// Reset so that the overall result is decided only by the outcome of the
				// subscription.
				serviceSuccess = false; /// check again in the subscribe interrupt
				
				/// Save the detection settings
				SaveState(_State);
				
				Port<bool> subscribeResult = new Port<bool>();
				SpawnIterator(subscribeResult, SubscribeToFENROTEC);
				yield return Arbiter.Receive(false, subscribeResult,
				                                     s =>
				            {
					serviceSuccess = s;
				});
			} /// end if valid interrupt request was sent
			
			/// Report the overall task status
			resultPort.Post( serviceSuccess );
		}
		
		
		/// <summary>
		/// Subscribes to the FENROTEC service
		/// </summary>
		/// <param name="successPort"></param>
		/// <returns></returns>
		IEnumerator<ITask> SubscribeToFENROTEC(Port<bool> successPort)
		{
			fenrotec.CustomSubscribeRequestType request = new fenrotec.CustomSubscribeRequestType();
			request.Sensors = new List<fenrotec.SensorDefinition>();
			
			fenrotec.SensorDefinition sensor = new fenrotec.SensorDefinition();
			sensor.Type = fenrotec.SensorDefinition.SensorType.Sonar;
			// The subscription is keyed by the interrupt port, not the sensor port.
			sensor.Port = (fenrotec.SensorPort)_State.InterruptPort;
			request.Sensors.Add(sensor);
			
			yield return Arbiter.Choice( _fenrotecPort.SelectiveSubscribe(request, _notificationPort),
			                            response =>
			            {
				// A persistent receiver, so every controller update is handled, not just the
				// first.
				MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive( true, 
				                          (Port<fenrotec.Update>)_notificationPort, 
				                          SensorNotificationHandler )), new ConcurrentReceiverGroup()));
				successPort.Post( true );
			},
			    fault =>
			    {
				LogError("Sonar subscription failed", fault);
				successPort.Post( false );
			});
		}
		
		
		/// <summary>
		/// Processes a FENROTEC Sensor Notification
		/// </summary>
		/// <param name="notify"></param>
		void SensorNotificationHandler(fenrotec.Update notify)
		{
			/// validate the sensor notification
			if (_State.InterruptPort != fenrotec.InterruptPort.InterruptPort_None &&
			    _State.PortIdentifier != fenrotec.SensorPort.SensorPort_None)
			{
				_State.TimeStamp = DateTime.Now;
				
				// The interrupt port value minus one is the zero-based index into the sensor list,
				// so the list must hold an entry for that port; a port of None is excluded by the
				// check above.
				uint measurement = notify.Body.InterruptSensors.Sensors[(int)(_State.InterruptPort)-1].Value;
				// uint.MaxValue marks a missing echo and is stored as NaN rather than converted.
				if (uint.MaxValue != measurement)
				{
					_State.DistanceMeasurement = notify.Body.InterruptSensors.Sensors[(int)(_State.InterruptPort)-1].Value;
					// Linear scale from raw echo to centimeters; for example a raw value of 100
					// gives 100 * 1.85185 - 1.48 = 183.705 cm, which is 1.83705 m after the next
					// line.
					_State.DistanceMeasurement = ((_State.DistanceMeasurement * 1.85185) - 1.48); // convert to cm
					_State.DistanceMeasurement = _State.DistanceMeasurement/100.0;	/// Convert to meters
				}
				else
					_State.DistanceMeasurement = double.NaN;
				
				/// Send a notification regardless of response from the FENROTEC service
				/// This is done so that other services can have full access to the
				/// "FENROTEC" sensor state
				var genericState = new pxsonar.SonarState();
				// Subscribers receive a full state replace on every update, including NaN
				// readings.
				SendNotification(_subMgrPort, new pxsonar.Replace( _State.ToGenericState(genericState) ) );
			} /// if valid port info
		}
		
		
		/// Services Handlers ...
		///------------------------------------------------------------------
		
		/// <summary>
		/// Get Handler
		/// </summary>
		/// <param name="get"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public IEnumerator<ITask> GetHandler(Get get)
		{
			get.ResponsePort.Post(_State);
			yield break;
		}
		
		/// <summary>
		/// Generic Get Handler
		/// </summary>
		/// <param name="get"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName="_genericPort")]
		public IEnumerator<ITask> GenericGetHandler(pxsonar.Get get)
		{
			var genericState = new pxsonar.SonarState();
			get.ResponsePort.Post(_State.ToGenericState(genericState));
			yield break;
		}
		
		/// <summary>
		/// Http Get handler
		/// </summary>
		/// <param name="httpGet"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName="_genericPort")]
		public IEnumerator<ITask> HttpGetHandler(Microsoft.Dss.Core.DsspHttp.HttpGet httpGet)
		{
			// The embedded XSLT is sent with the state so a browser renders the web view.
			httpGet.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform));
			yield break;
		}

		/// <summary>
		/// HTTP Post handler, runs concurrently with the other service handlers.
		/// </summary>
		/// <param name="httpPost"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
		{
			var readRequest = new ReadFormData(httpPost);
			_httpUtilities.Post(readRequest);
			
			// The handler returns before the form is read; the response is posted later from
			// whichever branch of the choice fires.
			Activate(
				Arbiter.Choice(
					readRequest.ResultPort,
					delegate(System.Collections.Specialized.NameValueCollection parameters)
					{
						/// Handle changes to service state form
						if ( (parameters["Name"] != null) )
						{
							// Only the in-memory name changes here; nothing is saved, so the new
							// name is lost on restart unless a later save writes it.
							_State.Name = parameters["Name"];
						}
						HttpPostSuccess(httpPost);
					},
					delegate(Exception fault)
					{
						LogError(fault.Message);
						HttpPostFailure(httpPost, fault.Message);
					}
				)
			);	
			
			yield break;
		}
		
		/// <summary>
		/// HTTP Post Success
		/// </summary>
		/// <param name="httpPost"></param>
		private void HttpPostSuccess(HttpPost httpPost)
		{
			HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform);
			httpPost.ResponsePort.Post(response);
		}

		/// <summary>
		/// HTTP Post Failure
		/// </summary>
		/// <param name="httpPost"></param>
		/// <param name="failureReason"></param>
		static void HttpPostFailure(HttpPost httpPost, String failureReason)
		{
			// Form read failures are reported with status 417 and the exception message as the
			// body.
			HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.ExpectationFailed, failureReason);
        	httpPost.ResponsePort.Post(response);
		}
		
		/// <summary>
		/// Replace Handler
		/// </summary>
		/// <param name="replace"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		[ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName="_genericPort")]
		public IEnumerator<ITask> ReplaceHandler(pxsonar.Replace replace)
		{
			// A replace is accepted only when its hardware identifier equals the numeric interrupt
			// port of this sensor; otherwise a fault is returned and the state is left as it was.
			if ( (int)_State.InterruptPort != replace.Body.HardwareIdentifier )
			{
				W3C.Soap.Fault fault = W3C.Soap.Fault.FromException( new InvalidOperationException("Invalid number of sensors") );
				replace.ResponsePort.Post(fault);
			}
			else
			{
				_State.FromGenericState( replace.Body );
				// The accepted state is saved before subscribers are notified, so the stored file
				// matches what they see.
				SaveState (_State);
				
				//send out the notification
				var genericState = new pxsonar.SonarState();
				SendNotification<pxsonar.Replace>(_subMgrPort, _State.ToGenericState (genericState));
				replace.ResponsePort.Post( DefaultReplaceResponseType.Instance );
			} //end else (valid replace directive)
			yield break;
        }
		
		/// <summary>
		/// Subscribe Handler
		/// </summary>
		/// <param name="subscribe"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		[ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName="_genericPort")]
		public IEnumerator<ITask> SubscribeHandler(pxsonar.Subscribe subscribe)
		{
			yield return Arbiter.Choice(
				SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
				delegate(SuccessResult success)
				{
					var genericState = new pxsonar.SonarState();
					// The new subscriber alone is sent the current state right away, so it does
					// not wait for the next reading.
					SendNotification<pxsonar.Replace>(_subMgrPort, subscribe.Body.Subscriber, new pxsonar.Replace(_State.ToGenericState(genericState)));
				},
				delegate(Exception fault)
				{
					LogError(fault);
				}
			);
		}
		
		/// <summary>
		/// Reliable Subscribe Handler
		/// </summary>
		/// <param name="subscribe"></param>
		/// <returns></returns>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		[ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName="_genericPort")]
		public IEnumerator<ITask> ReliableSubscribeHandler(pxsonar.ReliableSubscribe subscribe)
		{
			yield return Arbiter.Choice(
				SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
				delegate(SuccessResult success)
				{
					var genericState = new pxsonar.SonarState();
					// As with a plain subscription, only the new subscriber is sent the current
					// state.
					SendNotification<pxsonar.Replace>(_subMgrPort, subscribe.Body.Subscriber, new pxsonar.Replace(_State.ToGenericState(genericState)));
				},
				delegate(Exception fault)
				{
					LogError(fault);
				}
			);
		}
		
	}
}
