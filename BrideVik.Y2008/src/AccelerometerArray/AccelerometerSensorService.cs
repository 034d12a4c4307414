/*
 * Exposes the VEX accelerometers attached to a VEX controller service as an analog sensor array,
 * through both its own contract and the generic analog sensor array contract. Start either builds
 * a configuration from the accelerometer entries the VEX service reports or pushes a stored
 * configuration to VEX. Either path then saves the state and subscribes once to VEX for those
 * ports. Each VEX update then rescales the raw readings into the shared _State and notifies
 * generic subscribers. HTTP GET shows the state through the embedded transform, and a form POST
 * changes the per-sensor gain.
 */
namespace BrideVik.AccelerometerArray
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.DsspHttpUtilities;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Robotics.Services.AnalogSensor.Proxy;
    using Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Net;
    using W3C.Soap;
    using xIxreLix = IxreLix.Proxy;
    using xVEX = IxreLix.Proxy;

    /// <summary>
    /// Generic VEX Analog Sensor Service.
    /// </summary>
    [Contract(Contract.Identifier)]
    [AlternateContract(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Contract.Identifier)]
    [DisplayName("VEX Generic Accelerometer Sensors")]
    [Description("Provides access to the VEX Accelerometer sensors.")]
    public class AccelerometerSensorService : DsspServiceBase
    {
        /// <summary>
        /// Initial State
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.AccelerometerArray.config.xml")]
        private FENROTECSensorStateArray _State = null;

        #region Members

        /// <summary>
        /// Embedded XSLT transform used for the HTTP view of the state.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.AccelerometerArray.xslt")]
        private string _transform = null;

        /// <summary>
        /// Main Service Port
        /// </summary>
        [ServicePort("/VEX/AccelerometerArray", AllowMultipleInstances = true)]
        private AccelerometerSensorArrayOperations _mainPort = new AccelerometerSensorArrayOperations();

        /// <summary>
        /// The generic analog sensor array port
        /// </summary>
        [AlternateServicePort(
            "/analogarray", 
            AllowMultipleInstances = true, 
            AlternateContract = Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Contract.Identifier)]
        private Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations _genericPort = new Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorOperations();

        /// <summary>
        /// VEX Port for communicating with VEX Service
        /// </summary>
        [Partner("VEX", Contract = xIxreLix.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UsePartnerListEntry, Optional = false)]
        private xIxreLix.FENROTECOperations _vexPort = new xIxreLix.FENROTECOperations();

        /// <summary>
        /// Notification port for passing VEX Sensor Information
        /// </summary>
        private xIxreLix.FENROTECOperations _notificationPort = new xIxreLix.FENROTECOperations();

        /// <summary>
        /// Subscription Manager Port
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Http Utilities port for reading raw data from HTTP posts
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Set only by a successful VEX selective subscription and never cleared. SubscribeToVEX
        /// skips the subscription once it is set, and ReplaceHandler refuses to run once it is set.
        /// </summary>
        private bool _subscribed = false;

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Creates the VEX Accelerometer Sensor Service
        /// </summary>
        /// <param name="creationPort">Service Port to message with</param>
        public AccelerometerSensorService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            LogVerbose(LogGroups.Console, "Configuring VEX Accelerometer Sensor Array... ");

            // Handlers are activated before the VEX handshake finishes, so requests can arrive
            // while _State is still empty or being replaced.
            ActivateDsspOperationHandlers();

            // publish the service to the local Node Directory
            DirectoryInsert();

            // Overwrites the port made in the field initializer with one bound to a running HTTP
            // utilities service, which HttpPostHandler needs for ReadFormData.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            // Each initialization iterator posts exactly one bool here to report whether
            // configuration and subscription succeeded.
            Port<bool> initializePort = new Port<bool>();
            // Null means no stored configuration was loaded, so the sensor list is discovered from
            // VEX. Otherwise the stored sensors are pushed to VEX.
            if (_State == null)
            {
                // Fresh State, no config and no partnership
                _State = new FENROTECSensorStateArray();
                _State.Sensors = new List<FENROTECSensorState>();
                SpawnIterator(initializePort, InitializeConnection);
            }
            else
            {
                // Use the current state
                SpawnIterator(initializePort, InitializeKnownConnection);
            }

            // A one-time receive, since only a single start-up result is ever expected.
            Activate(Arbiter.Receive(false, initializePort, delegate(bool success)
            {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    LogError(LogGroups.Console, "VEX Accelerometer service failed to start.");
                    // On failure the service drops itself instead of running without a VEX
                    // subscription.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));

        }

        /// <summary>
        /// Initializes the connection.
        /// </summary>
        /// <param name="donePort">The done port.</param>
        /// <returns></returns>
        private IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            // Stays true unless some configure request faults. Every sensor is still sent even
            // after a fault.
            bool serviceSuccess = true;
            foreach (FENROTECSensorState sensorCofig in _State.Sensors)
            {
                xIxreLix.SelectivePortConfigure requestBody = new xIxreLix.SelectivePortConfigure();
                // Maps the stored 1-based hardware identifier directly onto the VEX port
                // enumeration, so stored identifiers must match VEX port numbering.
                requestBody.Body.Port = (xVEX.SensorPort)sensorCofig.HardwareIdentifier;
                requestBody.Body.Type = xIxreLix.SensorDefinition.SensorType.Accelerometer;
                _vexPort.Post(requestBody);

                // Waits for each configure reply before sending the next one, so the ports are set
                // up one at a time in list order.
                yield return Arbiter.Choice<DefaultReplaceResponseType, W3C.Soap.Fault>(
                    requestBody.ResponsePort,
                    delegate (DefaultReplaceResponseType response)
                    {
                        LogInfo(LogGroups.Console, "Updated configuration");
                    },
                    delegate (W3C.Soap.Fault fault)
                    {
                        serviceSuccess = false;
                        LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                    });
            }
            if (serviceSuccess)
            {
                // Reset so that the final result reflects only whether the subscription succeeded.
                serviceSuccess = false;

                // Save the State
                SaveState(_State);



                Port<bool> subscribeDonePort = new Port<bool>();
                SpawnIterator(subscribeDonePort, SubscribeToVEX);
                yield return Arbiter.Receive(false, subscribeDonePort, delegate(bool success)
                {
                    serviceSuccess = success;
                });
            }

            // Reports false without subscribing if any port configuration faulted.
            donePort.Post(serviceSuccess);

            yield break;
        }


        /// <summary>
        /// Initializes the connection.
        /// </summary>
        /// <param name="donePort">The done port.</param>
        /// <returns></returns>
        private IEnumerator<ITask> InitializeConnection(Port<bool> donePort)
        {
            // Helper function to stay in the happy path, Initialize failure are not necessarily fatal
            bool serviceSuccess = false;

            // Get proper Configuration, either from VEX, or from current state
            Port<FENROTECSensorStateArray> newConfigPort = new Port<FENROTECSensorStateArray>();
            // GetVEXConfiguration posts exactly one state array, which replaces _State below.
            SpawnIterator(newConfigPort, GetVEXConfiguration);
            yield return Arbiter.Receive(false, newConfigPort, delegate(FENROTECSensorStateArray newState) { _State = newState; });

            // The check only requires a non-null list with identifiers from 1 to 16. An empty list
            // (VEX has no accelerometers) still passes and leads to a subscription with no
            // sensors.
            if (ValidState(_State))
            {
                // Save the State
                SaveState(_State);

                Port<bool> subscribeDonePort = new Port<bool>();
                SpawnIterator(subscribeDonePort, SubscribeToVEX);
                yield return Arbiter.Receive(false, subscribeDonePort, delegate(bool success)
                {
                    serviceSuccess = success;
                });
            }
            // Stays false if the discovered state was invalid, so Start drops the service.
            donePort.Post(serviceSuccess);

            yield break;
        }

        /// <summary>
        /// Helper function to get the sensor configuration
        /// </summary>
        /// <param name="resultPort">The result port.</param>
        /// <returns></returns>
        private IEnumerator<ITask> GetVEXConfiguration(Port<FENROTECSensorStateArray> resultPort)
        {
            FENROTECSensorStateArray values = new FENROTECSensorStateArray();

            // Currently VEX is required
            xIxreLix.VEXState vexState = null;
            // Computed once before the loop. When called from InitializeConnection, _State was
            // just created with an empty list, so this is false there.
            bool haveConfig = (null != _State) && (null != _State.Sensors) && (_State.Sensors.Count > 0);

            // Wait (forever) until we initialize with VEX
            bool readyToInitialize = false;
            int retries = 0;
            // Blocks until VEX returns a state with at least one port sensor and a positive COM
            // port. A faulted Get leaves vexState null and simply causes another round.
            while (!readyToInitialize) 
            {
                retries++;

                yield return Arbiter.Choice(
                    _vexPort.Get(),
                    delegate(xIxreLix.VEXState vState)
                    {
                        vexState = vState;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError(fault);
                    });

                readyToInitialize = (vexState != null) &&
                   (vexState.PortSensors != null) &&
                   (vexState.PortSensors.Sensors.Length > 0) &&
                   (vexState.ComPort > 0);

                if (!readyToInitialize)
                {
                    LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    // Pauses the CCR thread for half a second between polls.
                    System.Threading.Thread.Sleep(500);
                }
            }


            values = new FENROTECSensorStateArray();
            values.Sensors = new List<FENROTECSensorState>();

            if (false == readyToInitialize)
            {
                if (haveConfig)
                {
                    values = _State;
                }
            }
            else
            {
                // Tracks the 1-based position in VEX's sensor list. It is incremented for every
                // entry, including non-accelerometers, so an accelerometer in the third slot gets
                // identifier 3. SensorNotificationHandler relies on this when it indexes by
                // HardwareIdentifier - 1.
                int hId = 1;
                foreach (xIxreLix.PortSensorData config in vexState.PortSensors.Sensors)
                {
                    if (xVEX.SensorDefinition.SensorType.Accelerometer == config.Type)
                    {
                        FENROTECSensorState newSensorConfiguration = new FENROTECSensorState();
                        newSensorConfiguration.HardwareIdentifier = hId;
                        // Starting value before any reading arrives; the first VEX update
                        // overwrites it.
                        newSensorConfiguration.NormalizedMeasurement = 1.5;
                        newSensorConfiguration.Gain = ZalsaTorGain.G_15;

                        // Keeps a previously chosen gain for the same identifier so rediscovery
                        // does not reset it to the default.
                        if (haveConfig)
                        {
                            FENROTECSensorState existingConfig = _State.Sensors.Find(cfg => cfg.HardwareIdentifier == hId);
                            if (null != existingConfig)
                            {
                                newSensorConfiguration.Gain = existingConfig.Gain;
                            }
                        }

                        // Range follows gain, so a kept G_4 yields RawMeasurementRange 4.0. A gain
                        // outside these four cases leaves the range at its default.
                        switch (newSensorConfiguration.Gain)
                        {
                            case ZalsaTorGain.G_15:
                                newSensorConfiguration.RawMeasurementRange = 1.5;
                                break;
                            case ZalsaTorGain.G_2:
                                newSensorConfiguration.RawMeasurementRange = 2.0;
                                break;
                            case ZalsaTorGain.G_4:
                                newSensorConfiguration.RawMeasurementRange = 4.0;
                                break;
                            case ZalsaTorGain.G_6:
                                newSensorConfiguration.RawMeasurementRange = 6.0;
                                break;
                        }

                        values.Sensors.Add(newSensorConfiguration);
                    }
                    hId++;
                }
            }
            resultPort.Post(values);

            yield break;
        }

        /// <summary>
        /// Subscribes to VEX.
        /// </summary>
        /// <param name="successPort">The success port.</param>
        /// <returns></returns>
        private IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // Subscribes only once. Later calls (for example from ReplaceHandler) skip straight to
            // reporting the existing flag.
            if (!_subscribed)
            {
                // Subscribe to VEX
                xIxreLix.CustomSubscribeRequestType subscribe = new xIxreLix.CustomSubscribeRequestType();
                subscribe.Sensors = new List<xIxreLix.SensorDefinition>();
                // Builds one accelerometer definition per configured sensor, so VEX sends updates
                // for exactly these ports.
                foreach (FENROTECSensorState cfg in _State.Sensors)
                {
                    xIxreLix.SensorDefinition sensor = new xIxreLix.SensorDefinition();
                    sensor.Type = xIxreLix.SensorDefinition.SensorType.Accelerometer;
                    sensor.Port = (xVEX.SensorPort)cfg.HardwareIdentifier;
                    subscribe.Sensors.Add(sensor);
                }

                // Updates are delivered to the private _notificationPort, not to the main port.
                yield return Arbiter.Choice(
                    _vexPort.SelectiveSubscribe(subscribe, _notificationPort),
                    delegate(SubscribeResponseType Rsp) { _subscribed = true; },
                    delegate(W3C.Soap.Fault fault) 
                    { 
                        LogError("Accelerometer subscription failed", fault);
                        successPort.Post(false);
                    });
                // Adds a persistent receiver in an exclusive group, so SensorNotificationHandler
                // never runs alongside the exclusive handlers that replace or edit _State.
                if (_subscribed)
                {
                    // Start listening for VEX updates
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive(
                        true, 
                        _notificationPort,
                        new Handler<xVEX.Update>(SensorNotificationHandler))), new ConcurrentReceiverGroup()));
                }
            }
            successPort.Post(_subscribed);
        }

        /// <summary>
        /// Sensors the notification handler.
        /// </summary>
        /// <param name="notify">The notify.</param>
        private void SensorNotificationHandler(xVEX.Update notify)
        {

            int rawReading;
            foreach (FENROTECSensorState config in _State.Sensors)
            {
                // Uses HardwareIdentifier - 1 as an index into the VEX sensor array, matching the
                // 1-based numbering set in GetVEXConfiguration.
                rawReading = notify.Body.PortSensors.Sensors[config.HardwareIdentifier - 1].Value;

                // Entries that VEX reports as a different type are left untouched.
                if (xVEX.SensorDefinition.SensorType.Accelerometer != notify.Body.PortSensors.Sensors[config.HardwareIdentifier - 1].Type)
                    continue;

                // Compared before RawMeasurement is overwritten, so this detects a change from the
                // previous update.
                bool sendNotification = (config.RawMeasurement != rawReading);

                // Timestamp and measurements are refreshed on every update, even when the reading
                // is unchanged.
                config.TimeStamp = DateTime.Now;
                config.RawMeasurement = rawReading;

                // Centres the reading and scales it by 512, for example raw 768 gives
                // (768-512)/512 = 0.5, and raw 0 gives -1.0.
                config.NormalizedMeasurement = (rawReading - 512) / 512.0;

                // Multiplies by the gain's range, so raw 768 at G_15 ends as 0.75 and at G_6 as
                // 3.0. Any other gain value leaves the unscaled figure.
                switch (config.Gain)
                {
                    case ZalsaTorGain.G_15:
                        config.NormalizedMeasurement *= 1.5;
                        break;
                    case ZalsaTorGain.G_2:
                        config.NormalizedMeasurement *= 2.0;
                        break;
                    case ZalsaTorGain.G_4:
                        config.NormalizedMeasurement *= 4.0;
                        break;
                    case ZalsaTorGain.G_6:
                        config.NormalizedMeasurement *= 6.0;
                        break;
                }


                // One notification is sent per changed sensor, each carrying the whole array. Two
                // changed sensors in one update therefore produce two Replace notifications.
                if (sendNotification)
                {
                    // Only send notification if the reading changed
                    SendNotification<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace>(_subMgrPort, BuildAnalogArray());
                }
            }
        }
        #endregion

        #region Generic Port Handlers

        /// <summary>
        /// Handles the Get generic analog sensor array operation
        /// </summary>
        /// <param name="get">The get request message</param>
        /// <returns>Array of sensor states</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Get get)
        {
            // Post the current state
            get.ResponsePort.Post(BuildAnalogArray());

            // Concurrent handler that only reads _State through BuildAnalogArray.
            yield break;
        }

        #endregion


        #region HTTP Handlers


        /// <summary>
        /// HTTP Get Handler
        /// </summary>
        /// <param name="httpGet">Get request message</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // issue the http response
            httpGet.ResponsePort.Post(new HttpResponseType(
                HttpStatusCode.OK,
                _State,
                _transform));

            // Renders the current _State through the embedded XSLT transform.
            yield break;
        }

        /// <summary>
        /// Generic Replace Sensor State
        /// </summary>
        /// <param name="replace">Update request message</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace replace)
        {
            // Once subscribed to VEX, every Replace throws. The sensor set can only be replaced
            // before the subscription exists.
            if (_subscribed)
            {
                throw new System.InvalidOperationException("Already subscribed");
            }

            // Accepts only identifiers 1 to 16. An invalid body throws instead of returning a
            // fault message.
            if (ValidState(replace.Body))
            {
                // Update the service state to the newly received state
                List<FENROTECSensorState> newSensors = new List<FENROTECSensorState>();
                FENROTECSensorState existingSensor;
                foreach (AnalogSensorState newState in replace.Body.Sensors)
                {
                    // Reusing the existing object keeps its gain. Sensors new to the list start at
                    // G_15.
                    existingSensor = FindSensor(newState.HardwareIdentifier);
                    if (null == existingSensor)
                    {
                        existingSensor = new FENROTECSensorState();
                        existingSensor.Gain = ZalsaTorGain.G_15;
                    }
                    
                    existingSensor.HardwareIdentifier = newState.HardwareIdentifier;
                    existingSensor.NormalizedMeasurement = newState.NormalizedMeasurement;
                    existingSensor.Pose = newState.Pose;
                    existingSensor.RawMeasurement = newState.RawMeasurement;
                    existingSensor.RawMeasurementRange = newState.RawMeasurementRange;
                    existingSensor.TimeStamp = newState.TimeStamp;

                    newSensors.Add(existingSensor);
                }
                // Sensors absent from the request are dropped from the state.
                _State.Sensors = newSensors;
                // The new list is saved before subscribing, so it persists even if the
                // subscription then fails.
                SaveState(_State);

                // The replace reply is sent only after the subscription result is known.
                Port<bool> subscribeDonePort = new Port<bool>();
                SpawnIterator(subscribeDonePort, SubscribeToVEX);
                yield return Arbiter.Receive(false, subscribeDonePort, delegate(bool success)
                {
                    if (success)
                    {
                        replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                    }
                    else
                    {
                        replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                            FaultCodes.Receiver,
                            DsspFaultCodes.OperationFailed,
                            "ZalsaTor service subscription to VEX failed"));
                    }
                });
            }
            else
            {
                // An invalid body is reported by throwing rather than by posting a fault to the
                // response port.
                throw new System.InvalidOperationException("Invalid State");
            }

            yield break;
        }

        /// <summary>
        /// Handles the subscribe request.
        /// </summary>
        /// <param name="subscribe">The subscribe request</param>
        /// <returns>Subscribe response type</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe subscribe)
        {
            // On success the new subscriber alone receives the current array at once, instead of
            // waiting for the next changed reading.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace>(_subMgrPort, subscribe.Body.Subscriber, BuildAnalogArray());
                },
                delegate(Exception fault) { LogError(fault); });
        }

        /// <summary>
        /// Reliable Subscribe Handler
        /// </summary>
        /// <param name="subscribe">Subscribe request</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe subscribe)
        {
            // Same as SubscribeHandler but for reliable subscriptions, with the same initial
            // snapshot sent to the new subscriber.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace>(_subMgrPort, subscribe.Body.Subscriber, BuildAnalogArray());
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });
        }

        /// <summary>
        /// HTTP Post Handler
        /// </summary>
        /// <param name="httpPost">HTTP Post request</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost)
        {
            // Form parsing is delegated to the HTTP utilities service. The reply to the client is
            // posted later from the activated choice.
            ReadFormData formRead = new ReadFormData(httpPost);
            _httpUtilities.Post(formRead);

            // Not yielded, so the handler returns at once. The form handling and the _State edits
            // then run outside this exclusive handler's scope.
            Activate(Arbiter.Choice(
                formRead.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // Only the form action with this value is processed. Any other POST gets an
                    // ExpectationFailed response.
                    if (!string.IsNullOrEmpty(parameters["Action"]) && (parameters["Action"] == "VEXAccel"))
                    {
                        FormAccelGain(httpPost, parameters);
                    }
                    else
                    {
                         HttpPostFailure(httpPost, "Unknown Http Post");
                    }
                },
                delegate(Exception fault) { LogError(fault.Message); }));
            yield break;
        }

        /// <summary>
        /// Form the accel gain.
        /// </summary>
        /// <param name="httpPost">The HTTP post.</param>
        /// <param name="parameters">The parameters.</param>
        private void FormAccelGain(HttpPost httpPost, NameValueCollection parameters)
        {
            // Tracks whether any gain actually changed, so SaveState runs only when needed.
            bool configChanged = false;
            for (int i = 0; i < _State.Sensors.Count; i++)
            {
                // Checked per sensor, but the value does not depend on i. Without the set-all
                // button nothing changes, yet success is still returned.
                if (parameters["button_set_all"] != null)
                {
                    double d = 0;
                    // Reads fields Gain1, Gain2 and so on by 1-based list position. A missing or
                    // unparsable field leaves d at 0 and selects G_15.
                    double.TryParse(parameters["Gain" + (i + 1)], out d);
                    ZalsaTorGain newGain = ZalsaTorGain.G_15;

                    // Recomputes the normalized value from the last raw reading so it matches the
                    // new gain at once, without waiting for a VEX update.
                    _State.Sensors[i].NormalizedMeasurement = (_State.Sensors[i].RawMeasurement - 512) / 512.0;
                    // Thresholds sit just above each nominal gain: d=2 gives G_2, d=4 gives G_4,
                    // and d=5 gives G_6.
                    if (d < 1.6)
                    {
                        newGain = ZalsaTorGain.G_15;
                        _State.Sensors[i].RawMeasurementRange = 1.5;
                        _State.Sensors[i].NormalizedMeasurement *= 1.5;
                    }
                    else if (d < 2.1)
                    {
                        newGain = ZalsaTorGain.G_2;
                        _State.Sensors[i].RawMeasurementRange = 2.0;
                        _State.Sensors[i].NormalizedMeasurement *= 2.0;
                    }
                    else if (d < 4.1)
                    {
                        newGain = ZalsaTorGain.G_4;
                        _State.Sensors[i].RawMeasurementRange = 4.0;
                        _State.Sensors[i].NormalizedMeasurement *= 4.0;
                    }
                    else
                    {
                        newGain = ZalsaTorGain.G_6;
                        _State.Sensors[i].RawMeasurementRange = 6.0;
                        _State.Sensors[i].NormalizedMeasurement *= 6.0;
                    }

                    // Range and measurement are always rewritten, but only a real gain change
                    // marks the configuration for saving.
                    if ( _State.Sensors[i].Gain != newGain)
                    {
                        _State.Sensors[i].Gain = newGain;
                        configChanged = true;
                    }
                }
            }

            if (configChanged)
            {
                SaveState(_State);
            }

            // The response is always success and shows the state after the edits.
            HttpPostSuccess(httpPost);
        }

        /// <summary>
        /// Common code to issue successful HTTP response
        /// </summary>
        /// <param name="httpPost">HTTP request message</param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.OK,
                _State,
                _transform);

            // post the response back to the client
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Common code to issue failure HTTP response
        /// </summary>
        /// <param name="httpPost">HTTP request message</param>
        /// <param name="failureReason">Reason for failing</param>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // A reason-only response with status ExpectationFailed.
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.ExpectationFailed,
                failureReason);

            // post the response back to the client
            httpPost.ResponsePort.Post(response);
        }
        #endregion

        #region ZalsaTorArray Service Handlers

        /// <summary>
        /// Handles QueryConfig messages
        /// </summary>
        /// <param name="query">the QueryConfig request message</param>
        /// <returns>the service state</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> QueryConfigHandler(QueryConfig query)
        {
            // Returns the live state object itself, not a copy.
            query.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Handles UpdateConfig messages
        /// </summary>
        /// <param name="update">The update state message</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> UpdateConfigHandler(UpdateConfig update)
        {
            // Replaces the whole state without validation, saving or resubscribing to VEX. Sensors
            // added here are not part of the existing VEX subscription.
            _State = update.Body;
            // post the response back to the client
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Valids the state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        private static bool ValidState(FENROTECSensorStateArray state)
        {
            // A null state or list is invalid. An empty list is valid.
            if ((null != state) && (null != state.Sensors))
            {
                foreach (FENROTECSensorState config in state.Sensors)
                {
                    // Identifiers must be 1 to 16 inclusive. The first out-of-range entry rejects
                    // the whole state.
                    if ((config.HardwareIdentifier < 1) || (config.HardwareIdentifier > 16))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Valids the state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        private static bool ValidState(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.AnalogSensorArrayState state)
        {
            // Same rule as the overload above, applied to the generic array state received by
            // ReplaceHandler.
            if ((null != state) && (null != state.Sensors))
            {
                foreach (AnalogSensorState config in state.Sensors)
                {
                    if ((config.HardwareIdentifier < 1) || (config.HardwareIdentifier > 16))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the sensor.
        /// </summary>
        /// <param name="hardwareIdentifier">The hardware identifier.</param>
        /// <returns></returns>
        private FENROTECSensorState FindSensor(int hardwareIdentifier)
        {
            // Null-guarded so a state without a list yields no match instead of throwing.
            if (null == _State.Sensors)
            {
                return null;
            }
            // Returns the first sensor with that identifier, or null when none matches.
            return _State.Sensors.Find(cfg => cfg.HardwareIdentifier == hardwareIdentifier);
        }


        /// <summary>
        /// Builds an array of analog sensor state
        /// </summary>
        /// <returns>array of sensors</returns>
        private AnalogSensorArrayState BuildAnalogArray()
        {
            // A fresh list is built, but it holds the same sensor objects as _State, so later
            // updates to those objects are visible through it.
            AnalogSensorArrayState result = new AnalogSensorArrayState();
            result.Sensors = new List<AnalogSensorState>();
            foreach (FENROTECSensorState s in _State.Sensors)
            {
                // FENROTECSensorState entries are added directly, so they must be usable as
                // AnalogSensorState.
                result.Sensors.Add(s);
            }

            return result;
        }

        #endregion
    }
}
