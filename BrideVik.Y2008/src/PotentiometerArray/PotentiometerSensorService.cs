/*
 * Exposes potentiometer readings from a VEX controller service as a standard analog sensor array
 * that other services can read and subscribe to. Start either reuses a sensor list loaded from the
 * configuration file or discovers potentiometer ports by polling the VEX partner's state. It then
 * subscribes to VEX updates for those ports. SensorNotificationHandler copies each update into the
 * shared _State and forwards the whole array to subscribers through the subscription manager. The
 * Get, HttpGet, Replace and Subscribe handlers all read or replace that same _State, and Replace
 * repeats the save-and-subscribe sequence with a caller-supplied sensor list.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Dss.Core;
using W3C.Soap;


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;

using IxreLix.Proxy;
using contractsarray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using contract = Microsoft.Robotics.Services.AnalogSensor.Proxy;


namespace BrideVik.PotentiometerArray
{
    /// <summary>
    /// VEX Generic Potentiometer Sensor
    /// </summary>
    [Contract("http://schemas.ixrelix.com/2008/09/bridevik.potentiometerarray.html")]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html")]
    [DisplayName("VEX Generic Potentiometer Sensors")]
    [Description("Provides access to the VEX Potentiometer sensors.")]
    public class PotentiometerSensorService : DsspServiceBase
    {
        /// <summary>
        /// Service state
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.PotentiometerArray.config.xml")]
        private contractsarray.AnalogSensorArrayState _State = null;

        /// <summary>
        /// Main Service port
        /// </summary>
        [ServicePort("/VEX/PotentiometerSensor", AllowMultipleInstances = true)]
        private PotentiometerSensorArrayOperations _mainPort = new PotentiometerSensorArrayOperations();

        /// <summary>
        /// Generic Analog Sensor Port
        /// </summary>
        [AlternateServicePort("/analogarray", AllowMultipleInstances = true, AlternateContract = "http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html")]
        private contractsarray.AnalogSensorOperations _genericPort = new contractsarray.AnalogSensorOperations();

        /// <summary>
        /// VEX Service Port
        /// </summary>
        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private FENROTECOperations _vexPort = new FENROTECOperations();

        /// <summary>
        /// Notification Port for VEX service
        /// </summary>
        private FENROTECOperations _notificationPort = new FENROTECOperations();

        /// <summary>
        /// Subscription manager partner
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// service transform
        /// </summary>
        [EmbeddedResource("BrideVik.Config.PotentiometerArray.xslt")]
        string _transform = null;

        /// <summary>
        /// True if service has subscribed to notification port
        /// </summary>
        private bool _subscribed = false;
        /// <summary>
        /// Service constructor
        /// </summary>
        /// <param name="creationPort"></param>
        public PotentiometerSensorService(DsspServiceCreationPort creationPort)
            : 
            base(creationPort)
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Potentiometer Sensor Array... ");
            //
            // Listen on the main port for requests and call the appropriate handler.
            //
            ActivateDsspOperationHandlers();

            // publish the service to the local Node Directory
            DirectoryInsert();

            // Both initialization iterators post exactly one bool here once they finish, so the
            // receiver below runs only after discovery or reconfiguration has completed.
            Port<bool> _configurationPort = new Port<bool>();

            // A null state means no configuration file was loaded, so the port layout must be
            // discovered from the VEX service; otherwise the stored port list is reused.
            if (_State == null)
            {
                // Sensors must be non-null because GetVEXConfiguration checks _State.Sensors.Count
                // to decide whether discovery is needed.
                _State = new contractsarray.AnalogSensorArrayState();
                _State.Sensors = new List<contract.AnalogSensorState>();
                SpawnIterator<Port<bool>>(_configurationPort, InitializeConnection);
            }
            else
            {
                SpawnIterator<Port<bool>>(_configurationPort, InitializeKnownConnection);
            }

            // Don't return until validation is done
            Activate(Arbiter.Receive(false, _configurationPort, delegate(bool success)
            {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    // On failure the service drops itself through its own main port rather than
                    // staying up with no VEX subscription.
                    LogError(LogGroups.Console, "VEX Potentiometer service failed to start.");
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));
        }

        /// <summary>
        /// Initialize connection to a known configuration
        /// </summary>
        /// <param name="donePort"></param>
        /// <returns></returns>
        private IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            // Reset state
            foreach (contract.AnalogSensorState sensor in _State.Sensors)
            {
                // Readings persisted with the configuration are cleared so the service reports
                // zero until the first VEX notification arrives.
                sensor.RawMeasurement = 0;
                sensor.NormalizedMeasurement = 0;
                sensor.PercentMeasurement = 0;
            }

            // Subscribe to new state
            bool serviceSuccess = false;
            // Each stored port is configured as a potentiometer on the controller; SubscribeToVEX
            // builds its own request from _State.
            CustomSubscribeRequestType verify = new CustomSubscribeRequestType();
            verify.Sensors = new List<SensorDefinition>();
            foreach (contract.AnalogSensorState sensor in _State.Sensors)
            {
                // Each stored HardwareIdentifier is cast straight to SensorPort, so identifiers
                // are expected to already be VEX port numbers in the 1 to 16 range that ValidState
                // enforces. These configure requests are posted without waiting for replies.
                _vexPort.Post(new SelectivePortConfigure(new PortConfigData { Port = (SensorPort)sensor.HardwareIdentifier, Type = SensorDefinition.SensorType.Potentiometer }));
                verify.Sensors.Add(
                    new SensorDefinition
                    {
                        Port = (SensorPort)sensor.HardwareIdentifier,
                        Type = SensorDefinition.SensorType.Potentiometer
                    });
            }
            Port<bool> configurationSuccessPort = new Port<bool>();
            // SubscribeToVEX reads _State.Sensors, which were just reset above, and reports
            // through configurationSuccessPort.
            SpawnIterator<Port<bool>>(configurationSuccessPort, SubscribeToVEX);
            
            Handler<bool> result = delegate(bool success)
            {
                serviceSuccess = success;
            };
            
            // The iterator pauses here until SubscribeToVEX posts its result, so donePort gets the
            // subscription outcome rather than a default.
            yield return Arbiter.Receive<bool>(false, configurationSuccessPort, result);
            donePort.Post(serviceSuccess);
            yield break;
        }

        /// <summary>
        /// Initialize connection to VEX Service
        /// </summary>
        /// <param name="donePort">signal completion of service initialization</param>
        /// <returns></returns>
        private IEnumerator<ITask> InitializeConnection(Port<bool> donePort)
        {
            // Get current sensor configuration
            Port<contractsarray.AnalogSensorArrayState> getVEXConfiguration = new Port<contractsarray.AnalogSensorArrayState>();
            // Discovery runs as its own iterator so that its polling loop can yield between VEX
            // Get requests.
            SpawnIterator<Port<contractsarray.AnalogSensorArrayState>>(getVEXConfiguration, GetVEXConfiguration);
            yield return Arbiter.Receive(false, getVEXConfiguration, delegate(contractsarray.AnalogSensorArrayState newState)
            {
                // The discovered state replaces the empty placeholder that Start created.
                _State = newState;
            });
            bool serviceSuccess = false;

            // An empty sensor list still passes ValidState, so if discovery found nothing, that
            // empty state is saved and a subscription for zero sensors is still requested.
            if (ValidState(_State))
            {
                // The discovered layout is saved so that on the next start _State is loaded and
                // InitializeKnownConnection is used instead of polling.
                SaveState(_State);
                Port<bool> configurationSuccessPort = new Port<bool>();
                SpawnIterator<Port<bool>>(configurationSuccessPort, SubscribeToVEX);
                Handler<bool> success = delegate(bool result) {
                    serviceSuccess = result;
                };
                yield return Arbiter.Receive<bool>(false, configurationSuccessPort, success);
            }
            
            // serviceSuccess stays false when the state is invalid, which makes Start drop the
            // service.
            donePort.Post(serviceSuccess);
            yield break;
        }

        /// <summary>
        /// Get Current Connection Configuration from VEX service
        /// </summary>
        /// <param name="resultPort">Results are returned on this port</param>
        /// <returns>Configuration</returns>
        private IEnumerator<ITask> GetVEXConfiguration(Port<contractsarray.AnalogSensorArrayState> resultPort)
        {
            contractsarray.AnalogSensorArrayState results = new contractsarray.AnalogSensorArrayState();
            VEXState vexState = null;

            results.Sensors = new List<contract.AnalogSensorState>();
            // Discovery is skipped when a non-empty sensor list already exists, and the current
            // state is returned unchanged.
            if ((_State != null) && (_State.Sensors != null) && _State.Sensors.Count>0)
            {
                results = _State;
            }
            else
            {
                // Get Sensor configuration
                bool vexInitialized = false;
                int retries = 0;
                // Polling allows at most 10 attempts. Each failed attempt blocks for 500 ms, so an
                // unavailable controller delays startup by about 5 seconds before an empty result
                // is returned.
                while (!vexInitialized && retries < 10)
                {
                    retries++;
                    yield return Arbiter.Choice(
                      _vexPort.Get(), 
                      delegate(VEXState vState)
                    {
                         vexState = vState;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                           LogError(fault);
                    });

                    // The VEX service counts as ready only when it has a COM port above zero and
                    // at least one port sensor entry. A fault leaves vexState as it was, so that
                    // attempt counts as not ready.
                    vexInitialized = (vexState != null) && (vexState.PortSensors != null) && (vexState.PortSensors.Sensors.Length > 0) && (vexState.ComPort > 0);
                    if (!vexInitialized)
                    {
                        LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                        // Spin for 500 milliseconds before asking again
                        // WARNING!! DO NOT USE  Thread.Sleep IN AN HTTP SERVICE
                        Thread.Sleep(500);
                    }
                }
                // Port numbers are 1-based positions in the VEX sensor array.
                // SensorNotificationHandler relies on this by indexing with HardwareIdentifier -
                // 1.
                int port = 1;
                results = new contractsarray.AnalogSensorArrayState();
                results.Sensors = new List<contract.AnalogSensorState>();

                if (vexInitialized)
                {
                    foreach (PortSensorData sensor in vexState.PortSensors.Sensors)
                    {
                        // Non-potentiometer entries still advance the counter so numbering follows
                        // array position. For example, types Touch, Potentiometer, Potentiometer
                        // give two sensors with identifiers 2 and 3.
                        if (SensorDefinition.SensorType.Potentiometer != sensor.Type)
                        {
                            port++;
                        }
                        else
                        {
                            contract.AnalogSensorState sensorState = new contract.AnalogSensorState();
                            sensorState.HardwareIdentifier = port;
                            // Not sure of range. INFO: VEX Touch Sensor is 0 to 1024
                            sensorState.RawMeasurementRange = 1024;
                            results.Sensors.Add(sensorState);
                            port++;
                        }
                    }
                }
            }

            // Exactly one result is posted on every path; it is empty when VEX never became ready.
            resultPort.Post(results);
            yield break;
        }

        /// <summary>
        /// Subscribe to the VEX Service
        /// </summary>
        /// <param name="successPort">Result is returned on this port</param>
        /// <returns>void</returns>
        private IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // Check to see if we have already subscribed to vex service
            // (MSRDS doesn't currently have an 'UnSubscribe to notifications' call!)
            if (_subscribed == false)
            {
                // Request subscription to current settings being applied to VEX sensor ports
                CustomSubscribeRequestType request = new CustomSubscribeRequestType();
                // The request asks for potentiometer updates on every port in _State. Its answer
                // goes to _notificationPort, not to this service's main port.
                request.Sensors = new List<SensorDefinition>();
                foreach (contract.AnalogSensorState compliance in _State.Sensors)
                {
                    SensorDefinition sensor = new SensorDefinition();
                    // VEX Generic Pot Sensor
                    sensor.Type = SensorDefinition.SensorType.Potentiometer;
                    sensor.Port = (SensorPort)compliance.HardwareIdentifier;
                    request.Sensors.Add(sensor);
                }
                // Only the success branch sets _subscribed, and every caller waits on successPort
                // for the outcome.
                yield return Arbiter.Choice(
                  _vexPort.SelectiveSubscribe(request, _notificationPort),
                  delegate(SubscribeResponseType Rsp) { _subscribed = true; },
                  delegate(W3C.Soap.Fault fault)
                  {
                      LogError("Potentiometer subscription failed", fault);
                      successPort.Post(false);
                  }
                );
                if (_subscribed)
                {
                    // The persistent notification receiver is joined to the main interleave as an
                    // exclusive group. Updates to _State therefore never overlap Replace or
                    // subscription handlers, and the receiver is added only once because
                    // _subscribed stays true.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<Update>(
                    true, _notificationPort,
                        SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                }
            }
            // When a subscription already exists, this reports true immediately without sending a
            // new request.
            successPort.Post(_subscribed);
        }

        /// <summary>
        /// VEX Generic Sensor Notification Handler
        /// </summary>
        /// <param name="notify">VEX Service State</param>
        void SensorNotificationHandler(Update notify)
        {
            int sensorValue;
            bool sensorValueChanged;
            foreach (contract.AnalogSensorState sensor in _State.Sensors)
            {
                // Each sensor's entry is found by position, HardwareIdentifier - 1. This assumes
                // the VEX sensor array keeps the same order that was used when identifiers were
                // assigned.
                sensorValue = notify.Body.PortSensors.Sensors[sensor.HardwareIdentifier-1].Value;
                // A port whose entry is no longer a potentiometer is skipped and keeps its
                // previous reading.
                if (SensorDefinition.SensorType.Potentiometer != notify.Body.PortSensors.Sensors[sensor.HardwareIdentifier-1].Type)
                {
                    continue;
                }
                sensorValueChanged = sensor.RawMeasurement != sensorValue;
                // Timestamp and readings are updated on every notification, even when the raw
                // value is unchanged.
                sensor.TimeStamp = System.DateTime.Now;
                sensor.RawMeasurement = sensorValue;
                // The normalized value is the raw value divided by the stored range. For example,
                // raw 512 with range 1024 gives 0.5 when the division is done in floating point.
                sensor.NormalizedMeasurement = sensorValue / sensor.RawMeasurementRange;
                if (sensorValueChanged)
                {
                    // The array is sent only when a raw value differs from the last reading, so a
                    // notification with no change produces no traffic to subscribers.
                    base.SendNotification<contractsarray.Replace>(_subMgrPort, _State);
                }
            }
        }

        #region DSSP Service Operations
        /// <summary>
        /// Handles Get on generic sensor contract
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(contractsarray.Get get)
        {
            // The live state object is posted directly, so the response reflects readings as of
            // the moment the Get is handled.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// HttpGet Handler
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // The embedded XSLT is attached so a browser can render the XML state as a page.
            httpGet.ResponsePort.Post(new HttpResponseType(
                HttpStatusCode.OK,
                _State,
                _transform));
            yield break;
        }

        /// <summary>
        /// Replace handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(contractsarray.Replace replace)
        {
            // Replace is refused after a subscription exists because SubscribeToVEX would not send
            // a new request for the replacement port list.
            if (_subscribed)
            {
                throw new InvalidOperationException("Already subscribed");
            }
            if (ValidState(replace.Body))
            {
                // Save new state
                _State = replace.Body;
                
                // The accepted state is saved before subscribing, so it is stored even if the
                // subscription then fails.
                SaveState(_State);
                Port<bool> configurationSuccessPort = new Port<bool>();
                SpawnIterator<Port<bool>>(configurationSuccessPort, SubscribeToVEX);
                // The reply to the caller waits for the VEX subscription result: success returns
                // the default replace response, failure returns a receiver fault.
                yield return Arbiter.Receive<bool>(false, configurationSuccessPort, delegate(bool success)
                {
                    if (success)
                    {
                        replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                    }
                    else
                    {
                        replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "VEXPotentiometer service subscription to VEX failed"));
                    }
                });
            }
            else
            {
                // An exception thrown from this handler is turned into a fault response for the
                // caller by the DSS runtime.
                throw new InvalidOperationException("Invalid State");
            }
            yield break;
        }
        /// <summary>
        /// Validate the new state
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        static private bool ValidState(contractsarray.AnalogSensorArrayState state)
        {
            // A null state or null sensor list is rejected. An empty list is accepted.
            if (state != null)
            {
                if (state.Sensors!=null)
                {
                    foreach (contract.AnalogSensorState analog in state.Sensors)
                    {
                        // Identifiers must lie in 1 to 16 inclusive, the range used as VEX port
                        // numbers and array positions elsewhere in this service.
                        if ( (analog.HardwareIdentifier < 1) || (analog.HardwareIdentifier > 16))
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Subscribe handler
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(contractsarray.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager and replies
            // to the requester.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // On success only the new subscriber receives the current state, as an initial
                    // snapshot before later change notifications.
                    SendNotification<contractsarray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }
        /// <summary>
        /// Reliable subscribe hanlder
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(contractsarray.ReliableSubscribe subscribe)
        {
            // This works the same way as SubscribeHandler, but for the reliable subscription
            // variant of the contract.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // The new reliable subscriber also receives the full current array once, right
                    // after registration.
                    SendNotification<contractsarray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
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
