/*
 * Exposes the controller's port sensors as a contact-sensor array under both its own contract and
 * the generic bumper contract. Both ports are served by the same handlers and share one _State. At
 * start the state either comes from the saved configuration file, which is pushed to the
 * controller port by port, or is built by polling the controller and merging in any saved names
 * and thresholds. Either path saves the state and then subscribes to the controller, which sends
 * its updates to _notificationPort. Each update becomes a pressed or released flag per sensor, and
 * only changes are forwarded to subscribers through the subscription manager.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using W3C.Soap;

using submgr = Microsoft.Dss.Services.SubscriptionManager;
using sensor = IxreLix.Proxy;
using bumper = Microsoft.Robotics.Services.ContactSensor.Proxy;
using generic = Microsoft.Robotics.Services.Proxy;
using BrideVik.ContactSensor;

namespace BrideVik.ContactSensor
{
    
    /// <summary>
    /// Implementation class for FENROTECLabsDss
    /// </summary>
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/FENROTEC/fenrotec.html")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145249.aspx")]
    [Contract("http://schemas.ixrelix.com/2011/09/bridevik.contactsensor.html")]
    [AlternateContract("http://schemas.microsoft.com/2006/06/contactsensor.html")]
    [DisplayName("FENROTEC Contact Sensors")]
    [Description("Provides access to the FENROTEC sensors when used as a bumper or contact sensors.")]
    public class FENROTECContactSensorService : DsspServiceBase
    {
        /// <summary>
        /// Embedded XSLT transform
        /// </summary>
        [EmbeddedResource("BrideVik.Config.ContactSensor.xslt")]
        string _transform = null;

        /// <summary>
        /// State Details: Contact Sensor Array
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/FENROTEC.Bumper.config.xml")]
        VEXBumperState _State = null;

        /// <summary>
        /// The service port
        /// </summary>
        [ServicePort("/FENROTEC/ContactSensor", AllowMultipleInstances = true)]
        ContactSensorArrayOperations _mainPort = new ContactSensorArrayOperations();

        /// <summary>
        /// Generic (alternate) port
        /// </summary>
        [AlternateServicePort("/bumper", AllowMultipleInstances = true, AlternateContract = bumper.Contract.Identifier)]
        bumper.ContactSensorArrayOperations _genericPort = new bumper.ContactSensorArrayOperations();

        /// <summary>
        /// Partner with FENROTEC Server.
        /// </summary>
        [Partner("FENROTEC", Contract = "http://schemas.ixrelix.com/2011/09/fenrotec.html", CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        IxreLix.Proxy.FENROTECOperations _fenrotecPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// Receives sensor updates from the controller subscription. It is kept separate from
        /// _fenrotecPort so that requests and notifications do not share a port.
        /// </summary>
        IxreLix.Proxy.FENROTECOperations _notificationPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// Partner with the SubscriptionManager
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Default Service Constructor
        /// </summary>
        public FENROTECContactSensorService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start 
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring FENROTEC Contact Sensor Array... ");

            // listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            // publish the service to the local Node Directory
            DirectoryInsert();

            // Both startup iterators report one overall result on this port, and the receive below
            // is its only consumer.
            Port<bool> donePort = new Port<bool>();
            // _State is null only when the optional initial-state partner loaded no saved
            // configuration. In that case the sensor list is discovered from the controller;
            // otherwise the saved list is pushed to the controller.
            if (_State == null)
            {
                // Gives later code a non-null state while discovery runs;
                // InitializeBumperConnection replaces it with the discovered configuration.
                _State = new VEXBumperState();
                SpawnIterator(donePort, InitializeBumperConnection);
                
            }
            else
            {
                SpawnIterator(donePort, SetBumperConnection);            
            }

            // One-shot receive: a true result leaves the service running, and a false one shuts it
            // down.
            Activate(Arbiter.Receive(false, donePort, delegate(bool success)
            {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                    
                }
                else
                {
                    LogError(LogGroups.Console, "FENROTEC Contact Sensors service failed to start.");
                    // Posting a drop to its own main port stops this service rather than leaving
                    // it up without a controller subscription.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));
        }

        /// <summary>
        /// Pushes each saved sensor's port and type to the controller one request at a time, then
        /// subscribes for updates. It posts true on donePort only if every configure request
        /// succeeded and the subscription was accepted.
        /// </summary>
        IEnumerator<ITask> SetBumperConnection(Port<bool> donePort)
        {
           
            bool serviceSuccess = true;
            for (int i = 0; i < _State.Sensors.Count; i++)
            {
                var req = new sensor.SelectivePortConfigure();
                req.Body.Port = _State.Sensors[i].SensorPort;
                req.Body.Type = _State.Sensors[i].SensorType;

                _fenrotecPort.Post(req);

                // Yielding here keeps the configure requests strictly sequential. A fault marks
                // the start as failed, but the remaining ports are still configured.
                yield return Arbiter.Choice(
                    req.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    { 
                    },
                    delegate(Fault fault)
                    {
                        serviceSuccess = false;
                        LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", fault);
                    }
                );
            }

            if (serviceSuccess == true)
            {
                // Reset so that from here on the result reflects only the subscription outcome.
                serviceSuccess = false;
                // Persists the configuration that was just applied before subscribing to updates
                // for it.
                SaveState(_State);
                var subscription = new Port<bool>();
                SpawnIterator(subscription, SubscribeToFENROTEC);

                yield return Arbiter.Receive(false, subscription, delegate(bool success)
                {
                    serviceSuccess = success;
                });
            }
            donePort.Post(serviceSuccess);
        }

        /// <summary>
        /// Startup path used when no saved configuration exists: it discovers sensors from the
        /// controller, saves them as the new state, then subscribes. The result posted is the
        /// subscription outcome alone, because discovery keeps retrying until it has data.
        /// </summary>
        IEnumerator<ITask> InitializeBumperConnection(Port<bool> donePort)
        {
           bool serviceSuccess = false;
           var bumperConfigPort = new Port<VEXBumperState>();

            SpawnIterator(bumperConfigPort, GetFENROTECBumperConfiguration);

            // get bumper config from FENROTEC
            yield return Arbiter.Receive(false, bumperConfigPort, delegate(VEXBumperState newBumperState)
            {
                // SubscribeToFENROTEC and the notification handler both read _State, so the
                // discovered state must be in place before subscribing.
                _State = newBumperState;
            });

            // save state
            SaveState(_State);

            // subscribe to FENROTEC to get notifications
            var subscription = new Port<bool>();
            // The subscription request is built from the sensors just discovered, so only those
            // ports are reported back.
            SpawnIterator(subscription, SubscribeToFENROTEC);

            // wait for result subscribe result
            yield return Arbiter.Receive(false, subscription, delegate(bool success)
            {
                serviceSuccess = success;
            });

            donePort.Post(serviceSuccess);
        }

        /// <summary>
        /// Builds a sensor list from what the controller reports. Each entry of PortSensors.Sensors
        /// becomes a config whose port number is its 1-based position. Entries whose type has no
        /// case below, such as None, stay unnamed and are dropped. When a saved state has sensors,
        /// a saved entry on the same port supplies the name, and also its thresholds if the type
        /// still matches.
        /// </summary>
        IEnumerator<ITask> GetFENROTECBumperConfiguration(Port<VEXBumperState> resultPort)
        {
            var newBumperState = new VEXBumperState();
            sensor.VEXState fenrotecState = null;

            // Decided once, before polling, from whatever _State holds at that moment.
            bool haveBumperState = _State != null && _State.Sensors != null && _State.Sensors.Count > 0;
            bool result = false;
            int retryCount = 0;
            // Repeats the Get until the controller lists at least one port sensor and reports a
            // ComPort above zero. No attempt limit is applied.
            while (result == false)
            {
                retryCount++;
                yield return Arbiter.Choice(
                    _fenrotecPort.Get(),
                    delegate(sensor.VEXState vState)
                    {
                        fenrotecState = vState;
                    },
                    delegate(Fault fault)
                    {
                        LogError(fault);
                    }
                );

                // A faulted Get leaves fenrotecState null, so a failure counts as not ready and is
                // retried.
                result = fenrotecState != null && fenrotecState.PortSensors != null && fenrotecState.PortSensors.Sensors.Length > 0 && fenrotecState.ComPort > 0;

                if (result == false)
                {
                    // still initalizing, wait and try again.
                    LogVerbose(LogGroups.Console, "Waiting for FENROTEC to be initialized");
                    // Pauses the current thread for 500 ms before the next Get.
                    System.Threading.Thread.Sleep(500);
                }
            }

            newBumperState.Sensors = new List<BrideVik.ContactSensor.VEXBumperConfig>();

            // create new bumper state
            if(result == false)
            {

                // if invalid response from FENROTEC, then reply with saved state.
                if (haveBumperState == true)
                {
                    newBumperState.Sensors = _State.Sensors;
                }
                else
                {
                    // add sensebot left bumper as default.
                    VEXBumperConfig bumper = new VEXBumperConfig();
                    bumper.SensorPort = sensor.SensorPort.SensorPort_1;
                    bumper.SensorType = sensor.SensorDefinition.SensorType.Button;
                    bumper.Name = "Default Bumper 1";
                    bumper.ThresholdLow = 1;
                    bumper.ThresholdHigh = 65535;

                    newBumperState.Sensors.Add(bumper);
                }
            }
            else
            {
                int hardwareIdentifier = 1;

                // for all sensor ports, configure the ones that have sensors.
                //  i.e, bumpers attached to the sensebot or CortexBotX.
                foreach(sensor.PortSensorData portSensor in fenrotecState.PortSensors.Sensors)
                {
                    VEXBumperConfig bumper = new BrideVik.ContactSensor.VEXBumperConfig();
                    bumper.SensorPort = (sensor.SensorPort)hardwareIdentifier;
                    bumper.SensorType = portSensor.Type;

                    // These cases pick a display name and default thresholds per type: 1..65535
                    // for switch-like types, 0..128 for sonar, and 512..1023 for analog-style
                    // types. SensorNotificationHandler uses the thresholds only for types it does
                    // not treat as switches.
                    switch (portSensor.Type)
                    {
                        case sensor.SensorDefinition.SensorType.None:
                            {
                                // No name is set here, so the add check below skips this port.
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.DigitalInput:
                            {
                                bumper.Name = "Digital Input " + hardwareIdentifier;
                                bumper.ThresholdLow = 1;
                                bumper.ThresholdHigh = 65535;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.Button:
                            {
                                bumper.Name = "Touch Bumper " + hardwareIdentifier;
                                bumper.ThresholdLow = 1;
                                bumper.ThresholdHigh = 65535;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.Limit:
                            {
                                bumper.Name = "Limit Sensor " + hardwareIdentifier;
                                bumper.ThresholdLow = 1;
                                bumper.ThresholdHigh = 65535;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.Sonar:
                            {
                                bumper.Name = "Sonar Bumper " + hardwareIdentifier;
                                bumper.ThresholdLow = 0;
                                bumper.ThresholdHigh = 128;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.AnalogInput:
                            {
                                bumper.Name = "Analog Input " + hardwareIdentifier;
                                bumper.ThresholdLow = 512;
                                bumper.ThresholdHigh = 1023;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.LineTracker:
                            {
                                bumper.Name = "Analog Input " + hardwareIdentifier;
                                bumper.ThresholdLow = 512;
                                bumper.ThresholdHigh = 1023;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.Potentiometer:
                            {
                                bumper.Name = "Potentiometer " + hardwareIdentifier;
                                bumper.ThresholdLow = 512;
                                bumper.ThresholdHigh = 1023;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.Gyro:
                            {
                                bumper.Name = "Gyro " + hardwareIdentifier;
                                bumper.ThresholdLow = 512;
                                bumper.ThresholdHigh = 1023;
                                break;
                            }

                        case sensor.SensorDefinition.SensorType.Accelerometer:
                            {
                                bumper.Name = "Accelerometer " + hardwareIdentifier;
                                bumper.ThresholdLow = 512;
                                bumper.ThresholdHigh = 1023;
                                break;
                            }
                    }

                    // if sensor configuration was saved, retrieve user values.
                    if (haveBumperState == true)
                    {
                        // Only recognised sensors, which are the ones given a name above, are
                        // merged with saved values.
                        if (string.IsNullOrEmpty(bumper.Name) == false)
                        {
                            // Matching is by port number, so a saved entry follows its physical
                            // port whatever the order of the saved list.
                            var foundBumper = _State.Sensors.Find(delegate(VEXBumperConfig cfg) { return (int)cfg.SensorPort == hardwareIdentifier; });

                            if (foundBumper != null)
                            {
                                // use user name
                                bumper.Name = foundBumper.Name;

                                // only apply user thresholds if sensor type is unchanged.
                                if (foundBumper.SensorType == bumper.SensorType)
                                {
                                    // For example, a saved Sonar on port 2 with thresholds 10..40
                                    // keeps 10..40 if port 2 still reports Sonar. If port 2 now
                                    // reports AnalogInput, the saved name is kept but the defaults
                                    // 512..1023 apply.
                                    bumper.ThresholdLow = foundBumper.ThresholdLow;
                                    bumper.ThresholdHigh = foundBumper.ThresholdHigh;
                                }
                            }
                        }
                    }

                    // Keeps the list limited to recognised sensors, while hardwareIdentifier still
                    // advances below for skipped ports.
                    if (string.IsNullOrEmpty(bumper.Name) == false)
                    {
                        newBumperState.Sensors.Add(bumper);
                    }

                    hardwareIdentifier++;
                }
            }

            // Posted once polling has found sensors; InitializeBumperConnection waits on this
            // port.
            resultPort.Post(newBumperState);

            yield break;
        }

        /// <summary>
        /// Asks the controller to send updates for the ports and types in _State.Sensors to
        /// _notificationPort, and posts the outcome on successPort.
        /// </summary>
        IEnumerator<ITask> SubscribeToFENROTEC(Port<bool> successPort)
        {
            sensor.CustomSubscribeRequestType request = new sensor.CustomSubscribeRequestType();
            request.Sensors = new List<sensor.SensorDefinition>();

            // The request mirrors the current state, so state built after this call is not covered
            // by the subscription.
            foreach (VEXBumperConfig vcfg in _State.Sensors)
            {
                sensor.SensorDefinition sd = new sensor.SensorDefinition();

                sd.Type = vcfg.SensorType;
                sd.Port = vcfg.SensorPort;

                request.Sensors.Add(sd);
            }

            var subscribed = false;

            yield return Arbiter.Choice<SubscribeResponseType, Fault>(
                    _fenrotecPort.SelectiveSubscribe(
                    request, _notificationPort, new Type[0]
                    ),
                    response =>
                    {
                        // Adds a persistent exclusive receiver to the main interleave. This keeps
                        // SensorNotificationHandler from running alongside the exclusive Get,
                        // Replace and Update handlers that touch the same sensor objects. It is
                        // added only after the controller accepts the subscription.
                        MainPortInterleave.CombineWith(new Interleave(
                            new ExclusiveReceiverGroup(
                                Arbiter.Receive<sensor.Update>(true, _notificationPort, SensorNotificationHandler)),
                            new ConcurrentReceiverGroup()
                            ));
                        subscribed = true;
                    },
                    fault =>
                    {
                        LogError("Bumper subscription failed", fault);
                        successPort.Post(false);
                    }
                    );

            successPort.Post(subscribed);
            yield break;
        }

        /// <summary>
        /// Returns the first sensor configured on the given port, or null if there is none.
        /// </summary>
        VEXBumperConfig GetBumperConfig(IxreLix.Proxy.SensorPort sensorPort)
        {
            return _State.Sensors.Find(delegate(VEXBumperConfig cfg) { return (cfg.SensorPort == sensorPort); });
        }
        
        /// <summary>
        /// Recomputes every configured sensor's pressed flag from the readings in an update. A
        /// sensor reads the element at its port number minus one, so port 1 reads index 0. The
        /// switch uses the type reported in the update, not the configured one. Switch-like
        /// readings count as pressed when the value is 0. Other readings are pressed when the value
        /// lies within ThresholdLow..ThresholdHigh inclusive; with 512..1023, a reading of 600 is
        /// pressed and 400 is not.
        /// </summary>
        void SensorNotificationHandler(sensor.Update notify) 
        {
            for (int i = 0; i < _State.Sensors.Count; i++)
            { 
                VEXBumperConfig config = _State.Sensors[i];
                bool pressed = false;
                var bumperConfig = GetBumperConfig(config.SensorPort);
                if (bumperConfig == null)
                { 
                    // if no configuration, default to digital sensor config.
                    pressed = (notify.Body.PortSensors.Sensors[(int)config.SensorPort - 1].Value == 0 ? false : true);
                }
                else
                {
                    switch (notify.Body.PortSensors.Sensors[(int)config.SensorPort - 1].Type)
                    {
                        case sensor.SensorDefinition.SensorType.DigitalInput:
                        case sensor.SensorDefinition.SensorType.Button:
                        case sensor.SensorDefinition.SensorType.Limit:
                            {
                                var value = notify.Body.PortSensors.Sensors[(int)config.SensorPort - 1].Value;
                                pressed = (value == 0 ? true : false);
                                break;
                            }

                        default:
                            {
                                // Both bounds are inclusive; with the sonar defaults 0..128, a
                                // reading of 128 counts as pressed and 129 does not.
                                pressed = (notify.Body.PortSensors.Sensors[(int)config.SensorPort - 1].Value >= bumperConfig.ThresholdLow &&
                                    notify.Body.PortSensors.Sensors[(int)config.SensorPort - 1].Value <= bumperConfig.ThresholdHigh);
                                break;
                            }
                    }
                }
                // TimeStamp and Pressed are updated on every update, but subscribers hear only
                // about transitions, so a bumper held down produces one notification.
                var changedState = (config.Pressed == pressed ? false : true);
                config.TimeStamp = DateTime.Now;
                config.Pressed = pressed;

                // bumper state changed
                if (changedState == true)
                {
                    var state = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor();
                    // ToGenericState is given this sensor's index i, and the result is sent as an
                    // Update through the subscription manager.
                    SendNotification<bumper.Update>(_subMgrPort, _State.ToGenericState(state, i));
                }
            }
        }

        /// <summary>
        /// Use the Service Handler Attribute to service DSSP generated events:
        /// Get operation generated by all services.
        /// </summary> 
        /// <param name="get"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // Answers with the native state, including sensor types and thresholds, which the
            // generic contract does not carry.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Use the Service Handler Attribute to service DSSP generated events for an alternate contract:
        /// Alternate contract get operation
        /// </summary> 
        /// <param name="get"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(bumper.Get get)
        {
            // The generic contract uses its own state type, so the native state is converted into
            // a fresh list on each request.
            var newState = new bumper.ContactSensorArrayState { Sensors = new List<bumper.ContactSensor>() };
            get.ResponsePort.Post(_State.ToGenericState(newState));
            yield break;
        }

        /// <summary>
        /// Use the Service Handler Attribute to service DSSP generated events.
        /// HttpGet operation in the generic interface.
        /// </summary> 
        /// <param name="get"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // The embedded XSLT goes with the state so a browser can render it; the same handler
            // serves both ports.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, this._State, _transform));
            yield break;
        }

        /// <summary>
        /// Use the Service Handler Attribute to service an alternate contract:
        /// Replace Handler
        /// </summary> 
        /// <param name="replace"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(bumper.Replace replace)
        {
            // make sure the number of sensors are not changing.
            if (replace.Body.Sensors.Count != _State.Sensors.Count)
            {
                // A request that adds or removes sensors is refused before anything changes, so
                // this fault leaves the state untouched.
                var replaceFault = Fault.FromException(new InvalidOperationException("Invalid number of sensors"));
                replace.ResponsePort.Post(replaceFault);
                yield break;
            }

            // verify that the sebsor mapping using hardware identifiers did not change.
            for (int i = 0; i < replace.Body.Sensors.Count; i++)
            {
                // Positions must line up: sensor i in the request must carry the same hardware
                // identifier as sensor i in the state. For example, a state ordered as ports 1 and
                // 2 rejects a request listing identifiers 2 and 1, even though both name the same
                // ports.
                if ((int)_State.Sensors[i].SensorPort != replace.Body.Sensors[i].HardwareIdentifier)
                {
                    var replaceFault = Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
                    replace.ResponsePort.Post(replaceFault);
                    yield break;
                }
            }

            // update the service state
            _State.FromGenericState(replace.Body);

            // save the updated state
            SaveState(_State);

            // prepare notification
            var newState = new bumper.ContactSensorArrayState();
            // Subscribers receive the whole array, built from the state after it has been saved.
            newState.Sensors = new List<bumper.ContactSensor>();

            // notify subscribers about the change
            SendNotification<bumper.Replace>(_subMgrPort, _State.ToGenericState(newState));

            // send result to requestor
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

            yield break;
        }

        /// <summary>
        /// Use the Service Handler Attribute to service an alternate contract:
        /// Subscribe Handler
        /// </summary> 
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(bumper.Subscribe subscribe)
        {
            // Concurrent handler. Once the subscription manager accepts the subscriber, the
            // current array is published as a Replace, so the subscriber starts from a full
            // snapshot rather than waiting for a press.
            yield return Arbiter.Choice(
               SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
               delegate(SuccessResult success)
               {
                   var state = new bumper.ContactSensorArrayState();
                   state.Sensors = new List<bumper.ContactSensor>();

                   SendNotification<bumper.Replace>(_subMgrPort, _State.ToGenericState(state));
               },
               delegate(Exception fault)
               {
                   // A failed subscription is only logged here; the requester's response port was
                   // already passed to SubscribeHelper.
                   LogError(fault);
               }
            );
            yield break;
        }

        /// <summary>
        /// Use the Service Handler Attribute to service an alternate contract
        /// Reliabale Subscribe Handler
        /// </summary> 
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(bumper.ReliableSubscribe subscribe)
        {
            // Same sequence as SubscribeHandler, for the reliable-subscribe operation: a snapshot
            // Replace follows a successful subscription.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    var state = new bumper.ContactSensorArrayState();
                    state.Sensors = new List<bumper.ContactSensor>();

                    SendNotification<bumper.Replace>(_subMgrPort, _State.ToGenericState(state));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
            yield break;
        }

        /// <summary>
        /// Use the Service Handler Attribute to service an alternate contract
        /// Update Handler
        /// </summary> 
        /// <param name="update"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> UpdateHandler(bumper.Update update)
        {
            // Edits the name, pose, pressed flag and timestamp of each sensor whose port equals
            // HardwareIdentifier, leaving type and thresholds as they are. Nothing is saved or
            // sent to subscribers here.
            foreach (var sensor in _State.Sensors)
            {
                if ((int)sensor.SensorPort == update.Body.HardwareIdentifier)
                {
                    sensor.Name = update.Body.Name;
                    sensor.Pose = update.Body.Pose;
                    sensor.Pressed = update.Body.Pressed;
                    sensor.TimeStamp = update.Body.TimeStamp;
                }
            }

            // Replies with success even when no sensor matched the identifier.
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
    }
}
