/*
 * Exposes VEX gyro readings as a DSS service through a VEX-specific port and a generic analog
 * sensor array port, both serving one shared AnalogSensorArrayState. On start it builds or loads
 * the sensor list, then subscribes to the VEX partner for only the configured gyro ports. Each VEX
 * Update notification updates raw and scaled values, and any change is pushed to subscribers as a
 * whole-state Replace. Startup runs in a fixed order: handlers active, directory entry, an
 * initialization iterator, then a one-shot wait for its success flag. A failed start drops the
 * service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml.Serialization;
using xml = System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Exceptions;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using dssphttp = Microsoft.Dss.Core.DsspHttp;
using W3C.Soap;
using IxreLix.Proxy;
using AnalogSensorArrayState = Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState;

namespace BrideVik.GyroArray
{
    /// <summary>
    /// VEX Generic Gyro Sensor Array service
    /// </summary>
    [DisplayName("VEX Generic Gyro Sensors")]
    [Description("Provides access to the VEX gyro sensors.")]
    [Contract(Contract.Identifier)]
    [AlternateContract(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Contract.Identifier)]
    public partial class GyroSensorService : DsspServiceBase
    {
        // Embedded HTML transform resource to convert state to HTML
        [EmbeddedResource("BrideVik.Config.GyroArray.xslt")]
        string _transform = null;
        
        // Service state, uses generic AnalogSensorArrayState
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.GyroArray.config.xml")]
        AnalogSensorArrayState _State = null;

        // Custom VEX Gyro Sensor port for providing convenient VEX device information
        // and avoiding a big pill of proxy debt for unused features
        [ServicePort("/VEX/GyroSensor", AllowMultipleInstances=true)]
        GyroSensorArrayOperations _mainPort = new GyroSensorArrayOperations();

        // Generic AnalogSensor Array port,
        // provides basic AnalogSensorArray service support for legacy client support
        [AlternateServicePort("/analogarray", AllowMultipleInstances = true, AlternateContract = Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Contract.Identifier)]
        Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations _genericPort = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations();

        // VEX Service partner
        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        FENROTECOperations _vexPort = new FENROTECOperations();

        // Notification port for the VEX Service
        FENROTECOperations _notificationPort = new FENROTECOperations();

        // Subscription manager partner
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();
        /// <summary>
        /// Becomes true only when SelectiveSubscribe succeeds. It stops SubscribeToVEX from
        /// subscribing twice and makes ReplaceHandler refuse new configurations.
        /// </summary>
        bool _subscribed = false;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="creationPort">Service Creation Port</param>
        public GyroSensorService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Gyro Sensor Array... ");

            //Listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            // register the service with the directory
            DirectoryInsert();

            // Receives exactly one bool from whichever initialization iterator runs. That value
            // decides whether the service keeps running.
            Port<bool> donePort = new Port<bool>();

            // no saved configuration, start with default settings
            if (_State == null)
            {
                // Default state with an empty sensor list. InitializeConnection overwrites it with
                // the configuration read from the VEX partner.
                _State = new AnalogSensorArrayState();
                _State.Sensors = new List<Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState>();
                SpawnIterator<Port<bool>>(donePort, InitializeConnection);
            }
            else
            {
                // A saved configuration was loaded, so a different iterator starts from it and
                // reports on the same done port.
                SpawnIterator<Port<bool>>(donePort, InitializeKnownConnection);
            }

            // One-shot receive (persist false), so only the first result posted to donePort is
            // acted on.
            Activate(Arbiter.Receive(false, donePort, delegate(bool success)
            {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: " );
                }
                else
                {
                    LogError(LogGroups.Console, "VEX Gyro service failed to start.");
                    // Posting a drop to its own main port shuts the service down after a failed
                    // start.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));
        }

        #region Helpers
        /// <summary>
        /// Init Connection
        /// </summary>
        /// <returns></returns>
        IEnumerator<ITask> InitializeConnection(Port<bool> donePort)
        {
            // Remains false unless the state is valid and the VEX subscription succeeds, so
            // donePort sees false in every other case.
            bool serviceSuccess = false;
            // use the underlying setup - via an iterator for validity
            Port<AnalogSensorArrayState> vexConfiguration = new Port<AnalogSensorArrayState>();
            // Runs the VEX polling iterator, which posts a single state to vexConfiguration. The
            // receive below waits for it before continuing.
            SpawnIterator<Port<AnalogSensorArrayState>>(vexConfiguration, GetVEXConfiguration);

            yield return Arbiter.Receive(false, vexConfiguration, delegate(AnalogSensorArrayState newState)
            {
                _State = newState;
            });

            // The state is saved and subscribed only if it passes the identifier range check.
            // Otherwise false goes to donePort and Start drops the service.
            if (ValidState(_State))
            {
                SaveState(_State);
                Port<bool> success = new Port<bool>();
                SpawnIterator<Port<bool>>(success, SubscribeToVEX);
                yield return Arbiter.Receive(false, success, delegate(bool isSubscribed)
                {
                    serviceSuccess = isSubscribed;
                });
            }

            donePort.Post(serviceSuccess);
            yield break;
        }

        /// <summary>
        /// Get the VEX Configuration
        /// </summary>
        /// <param name="resultPort"></param>
        /// <returns></returns>
        IEnumerator<ITask> GetVEXConfiguration(Port<AnalogSensorArrayState> resultPort)
        {
            // create a new state
            AnalogSensorArrayState newState = new AnalogSensorArrayState();
            VEXState vexState = null;
            // True when the existing state already lists at least one sensor. With the default
            // empty list built in Start this is false.
            bool serviceSuccess = _State != null && _State.Sensors != null && _State.Sensors.Count > 0;
            bool usingGyroSensor = false;
            int retryCount = 0;

            while (usingGyroSensor == false)
            {
                retryCount++;
                // On a fault, vexState keeps its previous value, which is null until a Get has
                // succeeded. The readiness test then fails and the loop retries.
                yield return Arbiter.Choice(_vexPort.Get(),
                    delegate(VEXState vState)
                    {
                        vexState = vState;
                    },
                    delegate(Fault fault)
                    {
                        LogError(fault);
                    });

                // The VEX partner counts as ready only when it returned a state with a non-empty
                // port sensor array and a ComPort above zero. The loop repeats every 500 ms until
                // this holds.
                usingGyroSensor = vexState != null && vexState.PortSensors != null && vexState.PortSensors.Sensors.Length > 0 && vexState.ComPort > 0;
                if (usingGyroSensor == false)
                {
                    this.LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    System.Threading.Thread.Sleep(500);
                }
            }

            newState = new AnalogSensorArrayState();
            newState.Sensors = new List<Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState>();
            if (usingGyroSensor == false)
            {
                if (serviceSuccess)
                {
                    // service is already configured, use it
                    newState = _State;
                }
            }
            else
            {
                // i advances for every VEX port sensor, not only gyros, so HardwareIdentifier is
                // the 1-based position in the full array. For example, a gyro at the third entry
                // gets identifier 3.
                int i = 1;
                foreach (PortSensorData sensor in vexState.PortSensors.Sensors)
                {
                    if (SensorDefinition.SensorType.Gyro == sensor.Type)
                    {
                        // new configuration
                        Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState analogSensor = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState();
                        analogSensor.HardwareIdentifier = i;
                        // Matches the 300.0 factor that SensorNotificationHandler applies to the
                        // normalized value.
                        analogSensor.RawMeasurementRange = 300.0;
                        newState.Sensors.Add(analogSensor);
                    }
                    i++;
                }
            }

            resultPort.Post(newState);

            yield break;
        }

        /// <summary>
        /// Setup SubscribeRequestType to VEX service and subscribe to its port
        /// </summary>
        /// <returns></returns>
        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            if (_subscribed == false)
            {
                #region Subscribing SensorData
                // One gyro definition goes into the request for each configured sensor, so the VEX
                // partner only reports on those ports.
                CustomSubscribeRequestType request = new CustomSubscribeRequestType();
                // request only Gyro data
                request.Sensors = new List<SensorDefinition>();
                SensorDefinition gyroSensor;
                foreach (Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState sensor in _State.Sensors)
                {
                    gyroSensor = new SensorDefinition();
                    gyroSensor.Type = SensorDefinition.SensorType.Gyro;
                    // The 1-based identifier is cast unchanged to SensorPort.
                    gyroSensor.Port = (SensorPort)sensor.HardwareIdentifier; 
                    request.Sensors.Add(gyroSensor);
                }

                // Notifications for the subscription arrive on _notificationPort, which gets a
                // handler below only after success.
                yield return Arbiter.Choice(_vexPort.SelectiveSubscribe(request, _notificationPort),
                    delegate(SubscribeResponseType Rsp)
                    {
                        _subscribed = true;
                    },
                    delegate(Fault fault)
                    {
                        LogError("Gyro subscription failed", fault);
                        successPort.Post(false);
                    });


                if (_subscribed)
                {
                    // A persistent receiver joined to the main interleave's exclusive group. Each
                    // notification therefore runs alone, never at the same time as Replace,
                    // Subscribe or other exclusive handlers that touch _State.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<Update>(true, _notificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                }
                #endregion
            }
            // Reports the final subscription flag. If already subscribed on entry, this posts true
            // without contacting the VEX partner.
            successPort.Post(_subscribed);
            yield break;
        }

        /// <summary>
        /// Handles notifications from the VEX service
        /// </summary>
        /// <param name="notify"></param>
        void SensorNotificationHandler(Update notify)
        {
            int notifiedValue;
            bool reading;
            foreach (Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState sensor in _State.Sensors)
            {
                // HardwareIdentifier - 1 maps the 1-based identifier back to its position in the
                // VEX sensor array. This undoes the numbering from GetVEXConfiguration.
                notifiedValue = notify.Body.PortSensors.Sensors[sensor.HardwareIdentifier - 1].Value;
                // Positions that no longer hold a gyro are skipped and their stored values left
                // untouched.
                if (SensorDefinition.SensorType.Gyro != notify.Body.PortSensors.Sensors[sensor.HardwareIdentifier - 1].Type)
                    continue;

                // True only when the new raw value differs from the stored one. The timestamp
                // below is refreshed either way.
                reading = !(sensor.RawMeasurement == notifiedValue);
                sensor.TimeStamp = DateTime.Now;
                sensor.RawMeasurement = notifiedValue;
                // Centers on 512 and scales by 300. For example, raw 768 gives (768-512)/512 =
                // 0.5, then 150. Raw 512 gives 0, and raw 0 gives -300.
                sensor.NormalizedMeasurement = (notifiedValue - 512.0) / 512.0; //value is in +/- gyro range
                sensor.NormalizedMeasurement *= 300.0;
                // A notification carries the whole state and is sent once per changed sensor. If
                // two gyros change in one update, subscribers get two Replace messages.
                if (reading)
                    SendNotification<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace>(_subMgrPort, _State);
            }
        }
        #endregion

        #region Generic AnalogSensorArray handlers

        /// <summary>
        /// Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get get)
        {
            // Concurrent handler returning the live state object held in _State.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// HTTP Get handler
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Renders the current state through the embedded XSLT resource for browser viewing.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        /// <summary>
        /// Replace handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace replace)
        {
            // Decides the response. Stays false if the subscription attempt reports failure.
            bool serviceSuccess = false;

            if (_subscribed)
            {
                // Once subscribed to the VEX partner, the sensor configuration is fixed and any
                // Replace is refused.
                throw new InvalidOperationException("Already subscribed");
            }

            // The new body replaces _State and is saved only after passing the 1–16 identifier
            // check. Only then does subscription start with the new sensor list.
            if (ValidState(replace.Body))
            {
                _State = replace.Body;
                SaveState(_State);
                Port<bool> success = new Port<bool>();
                SpawnIterator<Port<bool>>(success, SubscribeToVEX);
                yield return Arbiter.Receive(false, success, delegate(bool isSubscribed)
                {
                    serviceSuccess = isSubscribed;
                });
            }
            else
            {
                throw new InvalidOperationException("Invalid State");
            }

            if (serviceSuccess)
            {
                // Success is sent only after the VEX subscription for the new configuration
                // succeeded.
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }
            else
            {
                // The state has already been replaced and saved at this point, even though the
                // subscription failed.
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                    FaultCodes.Receiver,
                    DsspFaultCodes.OperationFailed,
                    "VEXGyro service subscription to VEX failed" ));
            }
            

            yield break;
        }

        /// <summary>
        /// Subscribe handler, sends the current state to the new subscriber.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager and answers
            // the request.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // The initial Replace goes only to this new subscriber, so it starts with the
                    // current state before change notifications arrive.
                    SendNotification<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });
        }

        /// <summary>
        /// Reliable subscribe handler, sends the current state to the new subscriber.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Same as SubscribeHandler: on success the new reliable subscriber receives
                    // the current state once.
                    SendNotification<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });
        }
        #endregion 

        /// <summary>
        /// False for a null state or a null sensor list. True for an empty list. False if any
        /// HardwareIdentifier lies outside 1 to 16, for example 0 or 17.
        /// </summary>
        static bool ValidState(AnalogSensorArrayState state)
        {
            if (state != null && state.Sensors != null)
            {
                foreach (Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState sensor in state.Sensors)
                {
                    if (sensor.HardwareIdentifier < 1 || sensor.HardwareIdentifier > 16) return false;
                }

                return true;
            }
            else
                return false;
        }
    }
}
