using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using W3C.Soap;
using dsscore = global::Microsoft.Dss.Core;
using analog = global::Microsoft.Robotics.Services.AnalogSensor.Proxy;

namespace BrideVik.Potentiometer
{
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]	
    [Description("Provides access to the VEX Potentiometer.")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145244.aspx")]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensor.html")]
    [Contract(Contract.Identifier)]
    [DisplayName("VEX Potentiometer")]
    public class VEXPotentiometer:
        DsspServiceBase
    {
        #region State
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Potentiometer.config.xml")]
		private PotentiometerState _State = new PotentiometerState();
        
        #endregion

        #region Service Ports
        /// <summary>
        /// AllowMultipleInstances permits one service per potentiometer, each configured with its
        /// own sensor port.
        /// </summary>
        [ServicePort("/VEX/Potentiometer", AllowMultipleInstances = true)]
		private PotentiometerOperations _mainPort = new PotentiometerOperations();
        
        [AlternateServicePort("/analogsensor",
            AllowMultipleInstances = true,
            AlternateContract = "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html")]
        private analog::AnalogSensorOperations _genericPort = new analog::AnalogSensorOperations();

        #endregion

        [EmbeddedResource("BrideVik.Config.Potentiometer.xslt")]
        string _transform = string.Empty;

        /// <summary>
		/// VEX Port for this service
        /// </summary>
        [Partner("VEX",
        Contract = IxreLix.Proxy.Contract.Identifier,
        CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
        Optional = false)]
        IxreLix.Proxy.FENROTECOperations _vexPort = new IxreLix.Proxy.FENROTECOperations();
        /// <summary>
        /// This is kept separate from _vexPort so that incoming notifications do not mix with
        /// requests sent to the partner.
        /// </summary>
        IxreLix.Proxy.FENROTECOperations _vexNotificationPort = new IxreLix.Proxy.FENROTECOperations();

        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Subscription manager partner
        /// </summary>
        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Default Service Constructor
        /// </summary>
        public VEXPotentiometer(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
			LogVerbose(LogGroups.Console, "Configuring VEX Potentiometer Sensor... ");

            // We now have last saved configuration information
            // Now we need to reestablish the linkage with the VEX service
            if (_State == null)
            {
                _State = new PotentiometerState();

                // save the state
                this.SaveState(_State);
            }

            // base.Start activates the handlers, so requests can be served while the VEX
            // connection is still being established below.
            base.Start();

            // Listen on our main port for requests and dispatch them to the appropriate handler
            // There are quite a few things we need to do before we're ready for normal operation
            // 1) Make contact with the VEX service and request a connection to the configured sensor port
            // 2) Register as a subscriber to the VEX service to receive updates on selected sensor ports

            Port<bool> connectionStartedPort = new Port<bool>();
            SpawnIterator<Port<bool>>(connectionStartedPort, InitializeKnownConnection);

            // wait for the Done portset to opertunistically establish our initial connection
            Activate(Arbiter.Receive<bool>(false, connectionStartedPort,
                delegate(bool success)
                {
                    if (success)
                    {
						LogInfo(LogGroups.Console, "Service uri: ");
                    }
                    else
                    {
						LogError(LogGroups.Console, "VEX Potentiometer Sensor service failed to start.");
                        // A failed connection shuts the service down by posting a drop to its own
                        // main port.
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }
            ));
            
            // This is assigned after base.Start, so an HTTP POST arriving before this line would
            // use the field-initializer port instead.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
		{
		    {
		        bool serviceSuccess = true;
		    
		        // With no sensor port configured, configuration and subscription are both skipped
		        // and the service reports failure. That failure leads Start to drop the service.
		        if (_State.SensorPort == IxreLix.Proxy.SensorPort.SensorPort_None)
		        {
		            LogError(_State.Name + ": No sensor port selected");
		            serviceSuccess = false;
		        }
		        else
		        {
		            // Step 1.
		            // Select the sensor port 
		            IxreLix.Proxy.SelectivePortConfigure req1 = new IxreLix.Proxy.SelectivePortConfigure();
		            req1.Body.Port = _State.SensorPort;
		            req1.Body.Type = IxreLix.Proxy.SensorDefinition.SensorType.Potentiometer;
		            _vexPort.Post(req1);

		            // Steps are sequential: subscribing is attempted only after the VEX service
		            // has acknowledged the port configuration.
		            yield return Arbiter.Choice(
		                req1.ResponsePort,
		                delegate(DefaultReplaceResponseType response)
						{
						},
		                delegate(W3C.Soap.Fault fault)
		                {
		                    serviceSuccess = false;
		                    LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
		                });
		        }
		        
		        // exit if configuration steps failed
		        if (serviceSuccess == true)
		        {
		            // Step 2a.
		            // persist the new configuration
		            serviceSuccess = false;
		            // The state is saved only after the port was configured without a fault.
		            SaveState(_State);

                    // Step 2b.
                    // Establish a connection to the VEX port.
                    Port<bool> vexSubscribed = new Port<bool>();
                    SpawnIterator<Port<bool>>(vexSubscribed, SubscribeToVEX);
                    
		            yield return Arbiter.Receive(false, vexSubscribed, delegate(bool success)
		            {
		                serviceSuccess = success;
		            });
		        }
				
		        // This is posted exactly once per run of the iterator, and Start waits on it with
		        // a one-shot receive.
		        donePort.Post(serviceSuccess);
		    }
		}

        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            bool subscribed = false;
        
            IxreLix.Proxy.CustomSubscribeRequestType req = new IxreLix.Proxy.CustomSubscribeRequestType();
            req.Sensors = new List<IxreLix.Proxy.SensorDefinition>();
            
            IxreLix.Proxy.SensorDefinition sd = new IxreLix.Proxy.SensorDefinition();
            sd.Type = IxreLix.Proxy.SensorDefinition.SensorType.Potentiometer;
            sd.Port = _State.SensorPort;
            req.Sensors.Add(sd);

            // We may now have a notificationPort for this object
            // We need to re-establish our linkage with it.
            yield return Arbiter.Choice(
                _vexPort.SelectiveSubscribe(req, _vexNotificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    // The receiver is persistent, so every later Update posted to the notification
                    // port reaches the handler. Only the Update type of the port set is listened
                    // on.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive(true,
                        (Port<IxreLix.Proxy.Update>) _vexNotificationPort,
                        SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                    subscribed = true;
                },
                
                delegate(W3C.Soap.Fault fault)
                {
                    LogError("Potentiometer sensor subscription failed", fault);
                    // A fault posts false here. Because subscribed is still false, the post after
                    // the Choice sends a second false, so successPort can receive two values on
                    // failure.
                    successPort.Post(false);
                }
            );

            // The waiting caller receives with a one-shot receive, so only the first value posted
            // to successPort is consumed.
            successPort.Post(subscribed);

            yield break;
        }

        /// <summary>
        /// Handler for Sensor updates from the VEX service
        /// </summary>
        /// <remarks>
        /// Note that we've used some shorthand, i.e., some fields in the PortSet are not 
        /// set/populated. We're taking advantage of the fact that all we're using in this handler
        /// is the body of the Update message.
        /// </remarks>
        /// <param name="notify"></param>
        void SensorNotificationHandler(IxreLix.Proxy.Update notify)
        {
            if (_State.SensorPort != IxreLix.Proxy.SensorPort.SensorPort_None)
            {
                // SensorPort values are one-based with None excluded, so port N reads element N-1
                // of the Sensors array. The array must hold at least as many entries as the
                // highest configured port.
                int NewRawVal = notify.Body.PortSensors.Sensors[(int)_State.SensorPort - 1].Value;
            
                // Readings whose slot is not reported as analog are ignored entirely. They update
                // neither the raw value nor the timestamp.
                if (IxreLix.Proxy.SensorDefinition.SensorType.Potentiometer ==
                    notify.Body.PortSensors.Sensors[(int)_State.SensorPort - 1].Type)
                {
                    // This comparison must happen before RawMeasurement is overwritten below, or
                    // it would always be false.
                    bool NotifyNeeded = (NewRawVal != _State.RawMeasurement);
                    
                    // Update this state
                    _State.TimeStamp = DateTime.Now;
                    // The timestamp and raw value are refreshed on every analog update, even when
                    // unchanged, but subscribers hear only of changes.
                    _State.RawMeasurement = NewRawVal;

                    // tell subscribers a change has happened
                    if (NotifyNeeded)
                    {
                        // notify subscribers
                        // convert to the generic AnalogSensor service state object
                        analog::AnalogSensorState agss = new analog::AnalogSensorState();
                        // Subscribers receive the generic analog sensor Replace, not the
                        // VEX-specific state. This lets clients of the alternate contract consume
                        // it directly.
                        SendNotification<analog::Replace>(_subMgrPort, _State.ToGenericState(agss));
                    }
                }
            }
        }

        /// <summary>
        /// Specialized Get method to handle requests for the main service port
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // This posts the live state object rather than a copy, under a concurrent handler.
            get.ResponsePort.Post(_State);
            yield break;
        }
        
        /// <summary>
        /// Specialized Get method to handle requests for the General Service port
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> GetHandler(analog::Get get)
        {
            analog::AnalogSensorState agss = new analog::AnalogSensorState();
            // Each request gets a fresh generic state object filled from the current state.
            get.ResponsePort.Post(_State.ToGenericState(agss));
            yield break;
        }
        
        /// <summary>
        /// Generic HttpGet method returning the service state
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> HttpGetHandler(dsscore::DsspHttp.HttpGet get)
        {
            get.ResponsePort.Post(new dsscore::DsspHttp.HttpResponseType(System.Net.HttpStatusCode.OK, this._State, _transform));
            yield break;
        }

        /// <summary>
        /// Generic HttpPost method for providing a service endpoint for the browser based user interface 
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(dsscore::DsspHttp.HttpPost httpPost)
        {
			// The form is read asynchronously. The Exclusive handler returns immediately, so the
			// state update in the callback runs outside the exclusive section.
			ReadFormData fd = new ReadFormData(httpPost);
			_httpUtilities.Post(fd);
			
			Activate(
				Arbiter.Choice(fd.ResultPort,
				delegate(System.Collections.Specialized.NameValueCollection parameters)
				{
					// Only the Name field is applied. A missing Name leaves the state untouched
					// but still returns success.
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
				}));
			yield break;
        }
        
        /// <summary>
        /// Success replies with the current state rendered through the embedded XSLT, the same view
        /// as HttpGet.
        /// </summary>
        void HttpPostSuccess(dsscore::DsspHttp.HttpPost httpPost)
        {
            // Send back the home page
            dsscore::DsspHttp.HttpResponseType response = new dsscore::DsspHttp.HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }

        static void HttpPostFailure(dsscore::DsspHttp.HttpPost httpPost, string failureReason)
        {
            // Send back to use an http response
            dsscore::DsspHttp.HttpResponseType response = new dsscore::DsspHttp.HttpResponseType(System.Net.HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }
        
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> ReplaceHandler(analog::Replace replace)
        {
            // The generic state is copied into the VEX-specific state first, so the notification
            // built next reflects the replaced values.
            _State.FromGenericState(replace.Body);
            analog::AnalogSensorState agss = new analog::AnalogSensorState();
            
            // handle notification first
            SendNotification<analog::Replace>(_subMgrPort, _State.ToGenericState(agss));
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }
        
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> SubscribeHandler(analog::Subscribe subscribe)
        {
            // After a successful subscription, only the new subscriber is sent the full current
            // state, so it starts with a baseline before receiving change notifications. A null
            // fault handler means failures are left to SubscribeHelper's reply on the response
            // port.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, 
                                subscribe.Body, 
                                subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    analog::AnalogSensorState agss = new analog::AnalogSensorState();
                    SendNotification<analog::Replace>(
                        _subMgrPort, 
                        subscribe.Body.Subscriber,
                        new analog::Replace(_State.ToGenericState(agss))
                    );
                },
                null
            );
            yield break;
        }
        
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReliableSubscribeHandler(analog::ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, 
                                subscribe.Body, 
                                subscribe.ResponsePort), 
                delegate(SuccessResult success)
                {
                    analog::AnalogSensorState agss = new analog::AnalogSensorState();
                    SendNotification<analog::Replace>(
                        _subMgrPort, 
                        subscribe.Body.Subscriber,
                        new analog::Replace(_State.ToGenericState(agss))
                    );
                },
                null
            );
            yield break;
        }
        
        /// <summary>
        /// Drop Handler override
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        [ServiceHandler(ServiceHandlerBehavior.Teardown, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            // Let the base handle it.
            DefaultDropHandler(drop);
            yield break;
        }
    }
}
