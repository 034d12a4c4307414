/*
 * Exposes the digital-input channels of a VEX controller partner as a generic analog sensor array
 * service. Start picks one of two initialization iterators, depending on whether an initial state
 * was loaded. Both poll the controller until it reports its sensors, build one entry per digital
 * input, validate and save that state, and then selectively subscribe to the controller.
 * Controller notifications update the shared _State in place and forward a Replace to this
 * service's subscribers when a reading changes. The generic Get, HttpGet, Replace and Subscribe
 * handlers all read or swap that same _State.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.Services.AnalogSensor.Proxy;
using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Threading;
using IxreLix.Proxy;

using dssphttp = Microsoft.Dss.Core.DsspHttp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using generic = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.DigitalInputArray
{
    [DisplayName("VEX Generic Digital Input")]
    [Description("Provides access to the VEX Digital Input.")]
    [Contract(Contract.Identifier)]
    [AlternateContract(generic.Contract.Identifier)]
    public class VEXDigitalInputArray : DsspServiceBase
    {
        /// <summary>
        /// XSLT returned with every HTTP GET response so that the state XML can be rendered in a
        /// browser.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.DigitalInputArray.xslt")]
        string _transform = null;

        /// <summary>
        /// Optional: if the store file is missing or unreadable this stays null, and Start builds
        /// an empty state instead.
        /// </summary>
        [InitialStatePartner(
            Optional = true,
            ServiceUri = "/mountpoint/store/VEX.DigitalInputArray.config.xml")]
        private AnalogSensorArrayState _State = null;

        [ServicePort("/VEX/DigitalInputArray", AllowMultipleInstances = true)]
        private DigitalInputOperations _mainPort = new DigitalInputOperations();

        /// <summary>
        /// Generic analog sensor array port; the Get, Replace and Subscribe handlers bind here
        /// through PortFieldName, so generic clients see this service as an ordinary sensor array.
        /// </summary>
        [AlternateServicePort("/analogarray", AlternateContract = generic.Contract.Identifier, AllowMultipleInstances = true)]
        private generic.AnalogSensorOperations _genericPort = new generic.AnalogSensorOperations();

        /// <summary>
        /// Overwritten in Start with an instance created from the service Environment.
        /// </summary>
        private Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesPort _httpUtilities = new Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesPort();

        /// <summary>
        /// Controller partner, used both for polling its state with Get and for the selective
        /// subscription.
        /// </summary>
        [Partner("VEX",
            Contract = IxreLix.Proxy.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        private IxreLix.Proxy.FENROTECOperations _vexPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// Target port handed to SelectiveSubscribe; its receiver is activated only after the
        /// subscription succeeds.
        /// </summary>
        private FENROTECOperations _notificationPort = new FENROTECOperations();

        /// <summary>
        /// Subscription manager through which Replace notifications reach this service's own
        /// subscribers.
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier,
        CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Set once the controller subscription succeeds. It keeps SubscribeToVEX from subscribing
        /// twice and makes ReplaceHandler reject any later replace.
        /// </summary>
        private bool _subscribed = false;
        
        
        public VEXDigitalInputArray(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            LogVerbose(LogGroups.Console, "Configuring VEX Digital Input Array... ");
            // Handlers are activated before initialization, so requests can arrive while _State is
            // still null or still being built.
            ActivateDsspOperationHandlers();

            DirectoryInsert();
            _httpUtilities = Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesService.Create(Environment);
            
            // Retrieve the initial configuration from store
            // Note: service does NOT depend on this initial configuration
            // Service will assume any previously configured state is correct
            Port<bool> donePort = new Port<bool>();
            // A null _State means no stored configuration was loaded, so the sensor list must come
            // entirely from the hardware.
            if (_State == null)
            {
                // Initial configuration was unsuccessful
                _State = new AnalogSensorArrayState();

                // initialize state
                _State.Sensors = new List<AnalogSensorState>();

                // Query the hardware for initial sensor state, 
                // then subscribe to hardware events
                SpawnIterator(donePort, InitializeConnection);
            }
            else
            {
                // Initial configuration was successful.
                SpawnIterator(donePort, InitializeKnownConnection);
                
            }

            // One-shot receive on the result of whichever initialization iterator ran; on false
            // the service drops itself through its own main port.
            Activate(
            Arbiter.Receive( false,
                donePort,
                delegate(bool success)
                {
                    if (success)
                    {
                        LogInfo(LogGroups.Console, "Service uri: ");
                    }
                    else
                    {
                        // This is bad, close service
                        LogError(LogGroups.Console, "VEX Digital Input service failed to start.");
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }
            )
           );
        }
        
        
        /// <summary>
        /// Used when a stored configuration was loaded. While GetVEXConfiguration runs, that loaded
        /// _State is still in place, so its sensors count as a previous configuration; it is then
        /// replaced by the hardware-derived state.
        /// </summary>
        private IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            
            ///// 1) Query hardware for configuration details
            AnalogSensorArrayState newState = null;
            Port<AnalogSensorArrayState> resultPort = new Port<AnalogSensorArrayState>();
            SpawnIterator(resultPort, GetVEXConfiguration);

            yield return Arbiter.Receive(false, 
                resultPort,
                delegate(AnalogSensorArrayState ns)
                {
                    newState = ns;
                }
            );
            // The stored configuration is discarded here in favour of what the controller reports.
            _State = newState;
            bool serviceSuccess = false;

            // If validation fails, serviceSuccess stays false and Start drops the service.
            if (ValidState(_State))
            {
                /// Save the state to the specified partner file
                SaveState(_State);

                /// Channel Action 2. 
                /// Subscribe to the vex, using a custom subscribe object that was 
                /// created based on the sensor setup
                
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToVEX);

                yield return Arbiter.Receive(false, 
                    successPort,
                    delegate(bool success)
                    {
                        serviceSuccess = success;
                    }
                );

             }
            
            // Report to main activation handler to indicate success/failure
            donePort.Post(serviceSuccess);
            
            // Done!
            yield break;
        }

        /// <summary>
        /// Used when nothing was loaded. _State holds an empty sensor list here, so
        /// GetVEXConfiguration sees no previous configuration to import.
        /// </summary>
        private IEnumerator<ITask> InitializeConnection(Port<bool> donePort)
        {
            bool serviceSuccess = false;

            ///// 1) Query hardware for configuration details
            Port<AnalogSensorArrayState> resultPort = new Port<AnalogSensorArrayState>();
            SpawnIterator(resultPort, GetVEXConfiguration);

            yield return Arbiter.Receive(false, 
                resultPort,
                delegate(AnalogSensorArrayState newState)
                {
                    _State = newState;
                }
            );

            if (ValidState(_State))
            {
                /// Save the state to the specified partner file
                SaveState(_State);

                /// Subscribe to the vex, using a custom subscribe object that was 
                /// created based on the sensor setup
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToVEX);

                yield return Arbiter.Receive(false, 
                    successPort,
                    delegate(bool success)
                    {
                        serviceSuccess = success;
                    }
                );
            }
            
            // Report to main activation handler to indicate success/failure
            donePort.Post(serviceSuccess);
            
            // Done!
            yield break;
        }

        /// <summary>
        /// Polls the controller until it reports a usable configuration, then posts an
        /// AnalogSensorArrayState holding one entry per digital-input port.
        /// </summary>
        private IEnumerator<ITask> GetVEXConfiguration(Port<AnalogSensorArrayState> resultPort)
        {
            AnalogSensorArrayState newState = new AnalogSensorArrayState();
            IxreLix.Proxy.VEXState vexState = null;

            // True only when a non-empty previous sensor list exists in _State.
            bool attemptConfigImport = (_State != null)
                && (_State.Sensors != null)
                && (_State.Sensors.Count > 0);
            //
            // Keep trying to get the VEX Config, 
            // This is needed due to the lag between startup times.
            //
            bool gotVEXConfig = false;
            int countVEXConfig = 0;

            // There is no retry limit; the loop keeps polling until the controller reports at
            // least one port sensor and a ComPort above zero.
            while (!gotVEXConfig)
            {
                countVEXConfig++;
                yield return Arbiter.Choice(
                    _vexPort.Get(),
                    delegate(IxreLix.Proxy.VEXState vState)
                    {
                        vexState = vState;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError(fault);
                    }
               );
                // On a fault the delegate leaves vexState unchanged, so the check falls through to
                // the wait branch when nothing usable has been received.
                if ((vexState != null) && (vexState.PortSensors != null) && (vexState.PortSensors.Sensors.Length > 0) && (vexState.ComPort > 0))
                {
                    gotVEXConfig = true;
                }
                else
                {
                    LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    // Blocks the current thread for half a second before the next Get.
                    Thread.Sleep(500);
                }
            }

            #region Construct new configuration

            // clear sensor state
            newState = new AnalogSensorArrayState();
            newState.Sensors = new List<AnalogSensorState>();


            if (!gotVEXConfig)
            {
                // Querying the hardware failed: use the previous configuration or the state manifest
                if (attemptConfigImport)
                {
                    newState = _State;
                }
            }
            else
            {
                // We're good to go.  Construct configuration for each sensor 
                int hardwareIdentifier = 1; // count the index of the hardware object
                // Identifiers are 1-based positions in the controller's sensor array, counting
                // skipped sensors too. For example, types [Analog, DigitalInput, DigitalInput,
                // Analog, DigitalInput] give entries with identifiers 2, 3 and 5.
                foreach (PortSensorData sensor in vexState.PortSensors.Sensors)
                {
                    // skip non-digital input
                    if (SensorDefinition.SensorType.DigitalInput != sensor.Type)
                    {
                        // The counter still advances for non-digital sensors, which keeps
                        // identifiers aligned with array positions; SensorNotificationHandler
                        // relies on that alignment.
                        hardwareIdentifier++;
                        continue;
                    }
                    // construct the initial configuration for the sensor.
                    AnalogSensorState cfg = new AnalogSensorState();
                    cfg.HardwareIdentifier = hardwareIdentifier;

                    // normalized magnitude default
                    cfg.NormalizedMeasurement = 1.0d;

                    // if the curent service configuration exists, reuse some parameters
                    if (attemptConfigImport)
                    {
                        AnalogSensorState cfgMatch = _State.Sensors.Find(
                            delegate(AnalogSensorState cfg0)
                            {
                                return cfg0.HardwareIdentifier == hardwareIdentifier;
                            }
                        );
                    }
                    // add new DI sensor to the service state
                    newState.Sensors.Add(cfg);

                    // increase the count of digits the hardware provides, for the
                    //  HardwareIdentifier
                    hardwareIdentifier++;
                }
            }

            #endregion

            // post success
            resultPort.Post(newState);

            // done!
            yield break;
        }


        /// <summary>
        /// Use a custom subscribe for VEX
        /// </summary>
        private IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // The controller is subscribed only for the ports listed in _State, each declared as a
            // digital input, so this must run after _State has been set and validated.
            if (!_subscribed)
            {
                IxreLix.Proxy.CustomSubscribeRequestType subReq = new IxreLix.Proxy.CustomSubscribeRequestType();
                subReq.Sensors = new List<SensorDefinition>();
                SensorDefinition sensorDef;
                //Add to the Sensor Definition to our VEX Subscribe Notification
                foreach (AnalogSensorState sensor in _State.Sensors)
                {
                    sensorDef = new SensorDefinition();
                    sensorDef.Type = SensorDefinition.SensorType.DigitalInput;
                    // The numeric value of SensorPort is taken directly from the 1-based
                    // HardwareIdentifier.
                    sensorDef.Port = (SensorPort)sensor.HardwareIdentifier;
                    subReq.Sensors.Add(sensorDef);
                }

                yield return Arbiter.Choice(
                    _vexPort.SelectiveSubscribe(subReq, (IPort)_notificationPort),
                      delegate(SubscribeResponseType Rsp)
                      {
                          _subscribed = true;
                      },
                      delegate(Fault fault)
                      {
                          LogError("Digital Input subscription failed", fault);
                          successPort.Post(false);
                      }
                  );

                // The receiver is persistent, so every Update from the controller is handled; the
                // _subscribed guard above means it is activated only once.
                if (_subscribed)
                {
                    Activate(
                        Arbiter.Receive<Update>(
                            true,
                            _notificationPort,
                            SensorNotificationHandler
                        )
                   );
                }
            }

            // Reports the current flag; when already subscribed, this reports true without sending
            // a new request.
            successPort.Post(_subscribed);
            yield break;
        }

        /// <summary>
        /// Handle subscription notifiations from the VEX hardware
        /// </summary>
        /// <param name="notify"></param>
        void SensorNotificationHandler(Update notify)
        {
            // Each configured sensor reads the controller entry at HardwareIdentifier - 1; for
            // example, identifier 3 reads index 2.
            int reading;
            bool changed;
            foreach (AnalogSensorState sensor in _State.Sensors)
            {
                reading = notify.Body.PortSensors.Sensors[sensor.HardwareIdentifier - 1].Value;
                // Readings are applied only while the controller still reports that position as a
                // digital input.
                if (SensorDefinition.SensorType.DigitalInput == notify.Body.PortSensors.Sensors[sensor.HardwareIdentifier - 1].Type)
                {
                    // Compared before the overwrite below; the timestamp is refreshed even when
                    // nothing changed.
                    changed = sensor.RawMeasurement != reading;
                    sensor.TimeStamp = DateTime.Now;
                    sensor.RawMeasurement = reading;

                    // Any nonzero raw value normalizes to 1; for example, a reading of 5 gives 1
                    // and 0 gives 0. The full state is sent for each changed sensor, so two
                    // changes in one update produce two Replace notifications.
                    sensor.NormalizedMeasurement = reading == 0 ? 0 : 1;
                    // submit to partner
                    if (changed)
                    {
                        // send notification
                        SendNotification<generic.Replace>(_subMgrPort, _State);
                    }
                }
            }
        }

        /// <summary>
        /// Concurrent, so the live shared _State object is posted as it is, not a snapshot.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(generic.Get get)
        {

            get.ResponsePort.Post(_State);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(dssphttp.HttpGet httpGet)
        {
            // Returns the same shared state, paired with the embedded XSLT.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }
        
        /// <summary>
        /// Exclusive, so no notification-independent handler runs while the configuration is
        /// swapped.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(generic.Replace replace)
        {
            // validate
            if (_subscribed)
            {
                // Once the controller subscription exists, the configuration can no longer be
                // replaced.
                throw new InvalidOperationException("Already subscribed");
            }
            if (ValidState(replace.Body))
            {
                // save state
                _State = replace.Body;
                // The state is saved before the subscription attempt, so a failed subscription
                // still leaves the new configuration stored and active.
                SaveState(_State);

                Port<bool> subscribePort = new Port<bool>();
                SpawnIterator(subscribePort, SubscribeToVEX);

                yield return Arbiter.Receive(false, subscribePort,
                    delegate(bool success)
                    {
                        if (success)
                        {
                            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                        }
                        else
                        {
                            // The subscription failure is returned to the caller as an
                            // OperationFailed fault, not thrown.
                            replace.ResponsePort.Post(
                                Fault.FromCodeSubcodeReason(FaultCodes.Receiver,
                                    DsspFaultCodes.OperationFailed,
                                    "VEXDigitalInputArray service subscription to VEX failed"));
                        }
                    }
                );
            }
            else
            {
                throw new InvalidOperationException("Invalid State");
            }

            yield break;
        }

        
        /// <summary>
        /// A null state or null list is invalid. Every identifier must lie in 1 to 16; for example,
        /// a sensor with identifier 17 makes the whole state invalid.
        /// </summary>
        static bool ValidState(AnalogSensorArrayState state)
        {
            //
            // Check if hardware identifiers are valid (between 1 to 16)
            //
            if ((state != null) && (state.Sensors != null))
            {
                foreach (AnalogSensorState cfg in state.Sensors)
                {
                    // hardware identifiers outside the range
                    if ((cfg.HardwareIdentifier < 1) || (cfg.HardwareIdentifier > 16))
                        return false;
                }
                // An empty sensor list passes validation.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Return the specified sensor
        /// </summary>
        /// <param name="hardwareIdentifier">Hardware identifier of the sensor</param>
        AnalogSensorState FindSensor(int hardwareIdentifier)
        {
            // List.Find returns null when no sensor has that identifier.
            return _State.Sensors.Find(
                delegate(AnalogSensorState cfg)
                {
                    return cfg.HardwareIdentifier == hardwareIdentifier;
                }
            );
        }
        
        /// <summary>
        /// After the subscription manager accepts the subscriber, the current state is sent to that
        /// subscriber alone as a Replace, giving it a full snapshot before change notifications
        /// begin.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(generic.Subscribe subscribe)
        {

            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<generic.Replace>(
                        _subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    // On failure the error is only logged; no notification is sent.
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Same flow as SubscribeHandler, for reliable subscriptions.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(generic.ReliableSubscribe subscribe)
        {

            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<generic.Replace>(
                        _subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }
    }
}
