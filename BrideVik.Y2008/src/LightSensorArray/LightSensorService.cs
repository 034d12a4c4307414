using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using W3C.Soap;

using vexp = IxreLix.Proxy;
using analogsensorarray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using analogsensor = Microsoft.Robotics.Services.AnalogSensor.Proxy;


namespace BrideVik.LightSensorArray
{
    /// <summary>
    /// Generic AnalogSensorArray service interface to allow sensors to be 
    /// subscribed to without knowledge or requirement for specific BrideVik.AnalogSensorArray.AnalogSensorArray contract.
    /// </summary>
    [DisplayName("VEX Generic Light Sensor")]
    [Description("Provides access to the VEX light sensor.")]
    [Contract(Contract.Identifier)]
    // we support the default MRS contract
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html")]
    public class LightSensorService : DsspServiceBase
    {
        /// <summary>
        /// DSS Transform for this service
        /// </summary>
        [EmbeddedResource("BrideVik.Config.LightSensorArray.xslt")]
        private string _transform = null;

        /// <summary>
        /// Service State
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.LightSensorArray.config.xml")]
        private analogsensorarray.AnalogSensorArrayState _State = null;

        /// <summary>
        /// Main service port using a BrideVik specific interface
        /// </summary>
        [ServicePort("/VEX/LightSensor", AllowMultipleInstances = true)]
        private LightSensorOperations _mainPort = new LightSensorOperations();
        
        /// <summary>
        /// Generic port for accessing light sensor array
        /// </summary>
        [AlternateServicePort("/analogarray", AllowMultipleInstances = true, AlternateContract = "http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html")]
        private analogsensorarray.AnalogSensorOperations _genericPort = new analogsensorarray.AnalogSensorOperations();

        /// <summary>
        /// VEX Partner
        /// </summary>
        [Partner("VEX", Contract = vexp.Contract.Identifier, 
            CreationPolicy = PartnerCreationPolicy.UsePartnerListEntry, Optional = false)]
        private vexp.FENROTECOperations _vexPort = new vexp.FENROTECOperations();

        /// <summary>
        /// Receives the VEX sensor updates requested in SubscribeToVEX; it is not registered as a
        /// partner or service port.
        /// </summary>
        private vexp.FENROTECOperations _notificationPort = new vexp.FENROTECOperations();


        /// <summary>
        /// Subscription Manager Partner
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Reports if service is subscribed to VEX service
        /// </summary>
        bool _subscribed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="creationPort"></param>
        public LightSensorService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        #region Service Start and Initialization methods
        /// <summary>
        /// Start method for dss service
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Light Sensor Array... ");

            // Listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            //publish service to dss node
            DirectoryInsert();

            //  State could come back null if there was a problem starting the service
            //  (ex. unable to establish serial connection) so create a default state
            // State could also come back null if the state was purged.
            Port<bool> donePort = new Port<bool>();
            // A null state means no configuration was loaded or it was purged; the port layout is
            // then built from the VEX service. Otherwise the loaded state is trusted as-is.
            if (_State == null)
            {
                // create a default state
                _State = new analogsensorarray.AnalogSensorArrayState();
                // Sensors is set here only so the default state is non-null until
                // GetVEXConfiguration replaces it.
                _State.Sensors = new List<analogsensor.AnalogSensorState>();

                // Start off by creating a new state with declared sensor
                SpawnIterator(donePort, InitializeConnection);
            }
            else
            {
                // In this scenario, we have already been configured at some point in the past and don't
                // need to re-create our port topology.
                SpawnIterator(donePort, InitializeKnownConnection);
            }

            // A one-time receive; exactly one result is expected from whichever initializer was
            // spawned.
            Activate(Arbiter.Receive(false, donePort, delegate(bool success) {
                if (success)
                {
                    // log this since it's the only way of finding out what port the
                    // service is reachable at.
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    LogError(LogGroups.Console, "VEX Light Sensor service failed to start.");
                    // On failure the service drops itself rather than staying up without a VEX
                    // subscription.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));
            
        }

        /// <summary>
        /// Initializes the connection.
        /// </summary>
        /// <param name="donePort">Port to post the start result to.</param>
        private IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            // Remains false if the stored state fails validation, so the service drops itself.
            bool serviceSuccess = false;

            // Verify the state appears valid before using
            if (ValidState(_State))
            {
                // Save service state
                SaveState(_State);

                // Now subscribe to the VEX service
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToVEX);

                yield return Arbiter.Receive(false, successPort, delegate(bool success)
                {
                    // Update state based on subscription to VEX. 
                    serviceSuccess = success;
                });
            }
            // Exactly one result is posted whether or not the state was valid, so the receiver in
            // Start always fires.
            donePort.Post(serviceSuccess);
        }


        /// <summary>
        /// Initializes the connection to AnalogSensors using a specific VEX board type
        /// and obtained configuration.
        /// </summary>
        /// <param name="donePort">Port to post the start result to.</param>
        /// <returns></returns>
        private IEnumerator<ITask> InitializeConnection(Port<bool> donePort)
        {
            bool serviceSuccess = false;

            Port<analogsensorarray.AnalogSensorArrayState> resultPort = new Port<analogsensorarray.AnalogSensorArrayState>();
            SpawnIterator(resultPort, GetVEXConfiguration);

            // The result replaces the whole state in one assignment rather than being merged.
            yield return Arbiter.Receive(false, resultPort, delegate(analogsensorarray.AnalogSensorArrayState newState)
            {
                // perform single replacement of state
                _State = newState;
            });
            
            // Revalidated because the VEX layout may yield identifiers outside 1..16.
            if (ValidState(_State))
            {
                // Save service state
                SaveState(_State);

                // Now subscribe to the VEX service
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToVEX);

                yield return Arbiter.Receive(false, successPort, delegate(bool success) {
                    // Update state based on subscription to VEX. 
                    serviceSuccess = success;
                });
            }

            donePort.Post(serviceSuccess);
        }
        
        #endregion

        #region VEX Interaction methods

        /// <summary>
        /// Gets the VEX service configuration.
        /// </summary>
        /// <param name="resultPort">Port to post results to.</param>
        /// <returns></returns>
        IEnumerator<ITask> GetVEXConfiguration(Port<analogsensorarray.AnalogSensorArrayState> resultPort)
        {
            analogsensorarray.AnalogSensorArrayState state = new analogsensorarray.AnalogSensorArrayState();

            // This indicates whether or not to use the Old state in the event 
            // the check for BrideVik initialization fails.
            bool useState = _State != null && _State.Sensors != null && _State.Sensors.Count > 0;
            bool success = false;
            vexp.VEXState vexState = null;
            int counter = 0;

            // Check to see if vex service is already set up to connect to and configure
            while (!success && counter < 10)
            {
                // Give time for other processes to support this check
                ++counter;

                // A fault leaves vexState as it was from the previous pass (initially null), so
                // the check below decides whether to retry.
                yield return Arbiter.Choice(_vexPort.Get(), delegate(vexp.VEXState vState)
                {
                    vexState = vState;
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogError(fault);
                });

                // looking for a valid service state and a valid vex port state
                success = (vexState != null && vexState.PortSensors != null && vexState.PortSensors.Sensors.Length > 0 && vexState.ComPort > 0);

                if (!success)
                {
                    LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    // Wait half a second between polls without blocking the CCR worker thread.
                    yield return Arbiter.Receive(false, TimeoutPort(500), delegate(DateTime t) { });
                }
            }

            // This state will serve as the initial state
            state = new analogsensorarray.AnalogSensorArrayState();
            state.Sensors = new List<analogsensor.AnalogSensorState>();
            if (!success)
            {
                // VEX service was never initialized, use the old state if available
                if (useState)
                {
                    // Use old state
                    state = _State;
                }
            }
            else
            {
                // BrideVik is up, use its configuration to setup a new configuration
                int index = 1;
                foreach (vexp.PortSensorData pState in vexState.PortSensors.Sensors)
                {
                    // Only ports the VEX service reports as analog become light sensors.
                    if (vexp.SensorDefinition.SensorType.AnalogInput != pState.Type)
                    {
                        // The index still advances for non-analog entries, so each sensor keeps
                        // its physical port number (1-based position in the VEX array) rather than
                        // a packed position.
                        ++index;
                        continue;
                    }

                    analogsensor.AnalogSensorState sState = new analogsensor.AnalogSensorState();
                    sState.HardwareIdentifier = index;
                    // The raw range is fixed at 1024 for every analog port, matching the divisor
                    // used when normalizing in SensorNotificationHandler.
                    sState.RawMeasurementRange = 1024;
                    state.Sensors.Add(sState);
                    ++index;
                }
            }

            // Post results to port
            resultPort.Post(state);

        }

         /// <summary>
        /// Subscribes to VEX service.
        /// </summary>
        /// <param name="successPort">Port to post success results</param>
        /// <returns></returns>
        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            if (!_subscribed)
            {
                // Create a subscription request for all the sensors on this board and any other supported ports
                vexp.CustomSubscribeRequestType subscribeRequest = new vexp.CustomSubscribeRequestType();
                subscribeRequest.Sensors = new List<vexp.SensorDefinition>();

                // One analog port entry is requested per configured sensor, using its
                // HardwareIdentifier as the VEX port number.
                foreach (analogsensor.AnalogSensorState lightState in _State.Sensors)
                {
                    vexp.SensorDefinition sensor = new vexp.SensorDefinition();
                    sensor.Type = vexp.SensorDefinition.SensorType.AnalogInput;
                    sensor.Port = (vexp.SensorPort)lightState.HardwareIdentifier;
                    subscribeRequest.Sensors.Add(sensor);
                }

                // On a fault, false is posted here and again after the if below, because
                // _subscribed stays false; the receivers only take the first message.
                yield return Arbiter.Choice(
                    _vexPort.SelectiveSubscribe(subscribeRequest, _notificationPort),
                    delegate(SubscribeResponseType Rsp) {
                        _subscribed = true;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError("Light sensor subscription failed", fault);
                        successPort.Post(false);
                    }
                    );
            }

            if (_subscribed)
            {
                // The notification handler is registered persistently only once a subscription
                // succeeds; _subscribed guards against a second SelectiveSubscribe from a later
                // call.
                MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<vexp.Update>(true, _notificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
            }
            successPort.Post(_subscribed);

            yield break;
        }

        /// <summary>
        /// Light sensor Notification Handler for incoming sensor data
        /// </summary>
        /// <param name="notify">Sensor data</param>
        void SensorNotificationHandler(vexp.Update notify)
        {
            int newMeasurement;

            // Update the values for all the light sensors
            foreach (analogsensor.AnalogSensorState lightState in _State.Sensors)
            {
                // HardwareIdentifier is 1-based while the VEX PortSensors array is 0-based, so
                // identifier 1 reads element 0. ValidState only checks the range 1..16, so an
                // identifier past the length of the notified array throws here.
                newMeasurement = notify.Body.PortSensors.Sensors[lightState.HardwareIdentifier - 1].Value;
                // Verify the designated port has a light sensor
                if (vexp.SensorDefinition.SensorType.AnalogInput != notify.Body.PortSensors.Sensors[lightState.HardwareIdentifier - 1].Type)
                {
                    continue;
                }

                // This compares against the stored raw value before it is overwritten below; the
                // timestamp and values are refreshed on every notification, but subscribers hear
                // only of a change.
                bool measurementChanged = lightState.RawMeasurement != newMeasurement;

                lightState.TimeStamp = DateTime.Now;
                lightState.RawMeasurement = (double)newMeasurement;
                // Normalized against the same 1024 used as RawMeasurementRange, e.g. a raw 512
                // gives 0.5.
                lightState.NormalizedMeasurement = ((double)newMeasurement / 1024d);

                // Verify the measurement changed before notifying subscribers
                if (measurementChanged)
                {
                    //notify our handler services of the update to the light sensor, pass the resulting state to the handler
                    SendNotification<analogsensorarray.Replace>(_subMgrPort, _State);
                }
            }
        }
               

        #endregion

        #region BrideVik specific Handler methods

        
        /// <summary>
        /// Handles Get requests in the generic AnalogSensorArray namespace.
        /// </summary>
        /// <param name="get">the Get request message</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(analogsensorarray.Get get)
        {
            // respond with the service state, which is that of a AnalogSensorArray
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Handles HttpGet requests
        /// </summary>
        /// <param name="httpGet">the HttpGet request message</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // respond with the service state, which is that of an AnalogSensorArray, and the service transform
            httpGet.ResponsePort.Post(new HttpResponseType(
                    HttpStatusCode.OK,
                    _State,
                    _transform));
            yield break;
        }

        /// <summary>
        /// Generic Replace request handler used to update service state when the service is started
        /// in a configuration of connections different that what would be called for at startup.
        /// </summary>
        /// <param name="replace">Replace message to handle</param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(analogsensorarray.Replace replace)
        {
            // State cannot be replaced once notifications are flowing, since the notification
            // handler is already bound to the current sensor list.
            if (_subscribed)
            {
                throw new InvalidOperationException("Already subscribed");
            }

            if (ValidState(replace.Body))
            {
                // The new state is stored and saved before subscribing, so SubscribeToVEX builds
                // its request from these sensors.
                _State = replace.Body;
                SaveState(_State);

                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToVEX);

                yield return Arbiter.Receive(false, successPort, delegate(bool success)
                {
                    if (success)
                    {
                        replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                    }
                    else
                    {
                        replace.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(FaultCodes.Receiver,
                                DsspFaultCodes.OperationFailed, "VEXLightSensor service subscription to VEX failed"));
                    }
                });
            }
            else
            {
                throw new InvalidOperationException("Invalid State");
            }
        }

        /// <summary>
        /// Helper method to determine state integrity
        /// </summary>
        /// <param name="state">AnalogSensorArray state to evaluate</param>
        /// <returns></returns>
        static bool ValidState(analogsensorarray.AnalogSensorArrayState state)
        {
            // verify the port set is valid since we can't perform connections with an invalid one
            if (state != null)
            {
                if (state.Sensors != null)
                {
                    foreach (analogsensor.AnalogSensorState lightState in state.Sensors)
                    {
                        // Identifiers must lie in 1..16, since notifications index the VEX array
                        // with HardwareIdentifier - 1; an empty sensor list still counts as valid.
                        if (lightState.HardwareIdentifier < 1 || lightState.HardwareIdentifier > 16)
                        {
                            // if out of range, port is invalid
                            return false;
                        }
                    }
                    return true;
                }            
            }
            // A null state or a null Sensors list is invalid.
            return false;
        }

        /// <summary>
        /// Subscribe handler for light sensor
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(analogsensorarray.Subscribe subscribe)
        {
            yield return Arbiter.Choice(SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // The new subscriber is sent the full current state right away, so it does not
                    // have to wait for the next change.
                    SendNotification<analogsensorarray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );               
        }

        /// <summary>
        /// Handles ReliableSubscribe requests
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(analogsensorarray.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // As with Subscribe, the full current state is sent to the new subscriber.
                    SendNotification<analogsensorarray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }

        #endregion
    }
}
