/*
 * Presents VEX port sensors as a generic contact sensor array that is served on both its own
 * contract and the standard contact sensor contract. At start it either builds a sensor list by
 * polling the VEX partner or pushes a saved list back to it, and then subscribes to VEX for those
 * ports. Start picks SetBumperConnection when a saved VEXBumperState was loaded and
 * InitializeBumperConnection otherwise. Both paths end in SubscribeToVEX and report on a bool port
 * whose false value makes the service drop itself. VEX updates are turned into pressed flags, and
 * only changed flags are forwarded to subscribers. _bumperConfigState is the shared state that the
 * handlers read and that Replace and UpdateConfig rewrite.
 */
using W3C.Soap;
using IxreLix.Proxy;
using BrideVik.ContactSensor;
using RC = Microsoft.Robotics.Services.ContactSensor.Proxy;
using VEX = IxreLix.Proxy;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrideVik.ContactSensor
{
    [DisplayName("VEX Generic Contact Sensors")]
    [Description("Provides access to the VEX touch or sonar sensors when used as a bumper or contact sensors.")]
    [Contract("http://schemas.ixrelix.com/2008/09/bridevik.bumper.html")]
    [AlternateContract(RC.Contract.Identifier)]
    public class ContactSensorService : DsspServiceBase
    {
        [EmbeddedResource("BrideVik.Config.Bumper.xslt")]
        string _transform = null;
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Bumper.config.xml")]
        private VEXBumperState _bumperConfigState = null;

        [ServicePort("/VEX/ContactSensor", AllowMultipleInstances = true)]
        private ContactSensorArrayOperations _mainPort = new ContactSensorArrayOperations();

        [AlternateServicePort("/bumper", AllowMultipleInstances = true, AlternateContract = RC.Contract.Identifier)]
        private RC.ContactSensorArrayOperations _genericPort = new RC.ContactSensorArrayOperations();

        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        private FENROTECOperations _vexPort = new FENROTECOperations();
        /// <summary>
        /// Has no partner attribute and is only passed to SelectiveSubscribe as the target for VEX
        /// updates, which SubscribeToVEX then routes to SensorNotificationHandler.
        /// </summary>
        private FENROTECOperations _notificationPort = new FENROTECOperations();

        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();
        /// <summary>
        /// Set only after a successful SelectiveSubscribe. It stops a second VEX subscription and
        /// makes ReplaceHandler refuse any later change.
        /// </summary>
        bool _subscribed = false;

        public ContactSensorService(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }

        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Contact Sensor Array... ");

            ActivateDsspOperationHandlers();

            DirectoryInsert();

            // Both startup iterators post exactly one bool here: true only when the VEX
            // subscription succeeded.
            Port<bool> donePort = new Port<bool>();
            if (_bumperConfigState == null)
            {
                // BumperConfigList is left null on purpose, so GetVEXBumperConfiguration finds no
                // prior state and builds its list from VEX or from the default sensor.
                _bumperConfigState = new VEXBumperState();
                _bumperConfigState.ContactSensorArrayState = new RC.ContactSensorArrayState();
                SpawnIterator<Port<bool>>(donePort, InitializeBumperConnection);
            }
            else
            {
                SpawnIterator<Port<bool>>(donePort, SetBumperConnection);
            }

            Activate(Arbiter.Receive(false, donePort,
                        delegate(bool success)
                        {
                            if (success)
                            {
                                LogInfo(LogGroups.Console, "Service uri: ");
                            }
                            else
                            {
                                LogError(LogGroups.Console, "VEX Contact Sensors service failed to start.");
                                // Dropping the service stops it, instead of leaving a contact
                                // sensor service running with no VEX feed.
                                _mainPort.Post(new DsspDefaultDrop());
                            }
                        }
                    ));
        }

        IEnumerator<ITask> SetBumperConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;
            Handler<W3C.Soap.Fault> failure = null;

            // Each saved sensor is sent to VEX as a port configuration and the response is awaited
            // before the next one is sent. A fault is logged and marks the run as failed, but the
            // loop still configures the remaining ports.
            for (int i = 0; i < _bumperConfigState.BumperConfigList.Count; i++)
            {
                SelectivePortConfigure sensorConfig = new SelectivePortConfigure();
                // HardwareIdentifier is the 1-based port number that SensorNotificationHandler
                // also uses to index the VEX sensor array.
                sensorConfig.Body.Port = (SensorPort)_bumperConfigState.BumperConfigList[i].HardwareIdentifier;
                sensorConfig.Body.Type = _bumperConfigState.BumperConfigList[i].SensorType;
                _vexPort.Post(sensorConfig);

                yield return Arbiter.Choice<DefaultReplaceResponseType, W3C.Soap.Fault>(
                    sensorConfig.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    failure = delegate(W3C.Soap.Fault fault)
                    {
                        serviceSuccess = false;
                        LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                    }
                );
            }

            if (serviceSuccess)
            {
                // Reset so that the final result reflects only whether the subscription succeeded.
                serviceSuccess = false;
                // Stores the configuration through DSS, which allows a later start to load it into
                // _bumperConfigState.
                SaveState(_bumperConfigState);
                
                //re-subscribe to update any sensor configuration changes
                Port<bool> subscribePort = new Port<bool>();
                // When _subscribed is already true, SubscribeToVEX sends no new request and just
                // reports true.
                SpawnIterator<Port<bool>>(subscribePort, SubscribeToVEX);
                
                yield return Arbiter.Receive(false, subscribePort,
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        });
            }

            donePort.Post(serviceSuccess);
        }
        
        IEnumerator<ITask> InitializeBumperConnection(Port<bool> donePort)
        {
            bool serviceSuccess = false;

            Port<VEXBumperState> getConfig = new Port<VEXBumperState>();
            SpawnIterator<Port<VEXBumperState>>(getConfig, GetVEXBumperConfiguration);
            yield return Arbiter.Receive(false, getConfig,
                delegate(VEXBumperState newBumperState)
                {
                    // Replaces the placeholder state that Start created, so every handler from
                    // here on sees the list that was built from VEX.
                    _bumperConfigState = newBumperState;
                });

            // An invalid array, such as a port outside 1 to 16, is neither saved nor subscribed,
            // and the service then fails to start.
            if (ValidState(_bumperConfigState.ContactSensorArrayState))
            {
                SaveState(_bumperConfigState);

                //subscribe here, partnership with BrideVik is already established
                Port<bool> subscribePort = new Port<bool>();
                SpawnIterator<Port<bool>>(subscribePort, SubscribeToVEX);

                yield return Arbiter.Receive(false, subscribePort,
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        });
            }

            donePort.Post(serviceSuccess);
        }

        private IEnumerator<ITask> GetVEXBumperConfiguration(Port<VEXBumperState> resultPort)
        {
            VEXBumperState vexBumperState = new VEXBumperState();

            VEXState vexState = null;
            // True only when a loaded configuration has at least one sensor. Only then can saved
            // names and thresholds override the defaults built below.
            bool priorSaveState = _bumperConfigState != null && 
                                  _bumperConfigState.BumperConfigList != null && _bumperConfigState.BumperConfigList.Count > 0;
            
            bool vexInitialized = false;
            int vexInitializeAttempts = 0;
            // After 10 attempts the loop gives up, and the "not initialized" branch below takes the
            // saved or the default sensors.
            while (!vexInitialized && vexInitializeAttempts < 10)
            {
                vexInitializeAttempts++;
                yield return Arbiter.Choice<VEXState, W3C.Soap.Fault>(
                        _vexPort.Get(),
                        delegate(VEXState vState) { vexState = vState; },
                        delegate(W3C.Soap.Fault fault) { LogError(fault); }
                    );

                // VEX counts as ready only when it reports at least one port sensor and a COM port
                // number above zero. A fault leaves vexState as it was after the previous attempt.
                vexInitialized = vexState != null &&
                                 vexState.PortSensors != null && vexState.PortSensors.Sensors.Length > 0 &&
                                 vexState.ComPort > 0;
                if (!vexInitialized)
                {
                    LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    // This blocks the current thread. Ten failed attempts sleep 10 × 500 ms, so
                    // there can be about 5 s of waiting on top of the Get round trips.
                    System.Threading.Thread.Sleep(500);
                }
            }

            vexBumperState.ContactSensorArrayState = new RC.ContactSensorArrayState();
            vexBumperState.ContactSensorArrayState.Sensors = new List<RC.ContactSensor>();
            vexBumperState.BumperConfigList = new List<VEXBumperConfig>();
            VEXBumperConfig sensor;
            if (!vexInitialized)
            {
                if (priorSaveState)
                {
                    // The new state shares the prior list objects instead of copies, so later
                    // changes through either reference are seen by both.
                    vexBumperState.BumperConfigList = _bumperConfigState.BumperConfigList;
                    vexBumperState.ContactSensorArrayState = _bumperConfigState.ContactSensorArrayState;
                }
                else
                {
                    //BrideVik wasn't running so no sensors are found return a default sensor config for demo purposes
                    sensor = new VEXBumperConfig();
                    sensor.HardwareIdentifier = 1; //assume a touch sensor # 1
                    sensor.SensorType = SensorDefinition.SensorType.Button;
                    sensor.Name = "Default Bumper 1";
                    sensor.ThresholdLow = 1;
                    sensor.ThresholdHigh = 65535;
                    vexBumperState.BumperConfigList.Add(sensor);
                    RC.ContactSensor contactSensor = new RC.ContactSensor();
                    contactSensor.HardwareIdentifier = sensor.HardwareIdentifier;
                    contactSensor.Name = sensor.Name;
                    vexBumperState.ContactSensorArrayState.Sensors.Add(contactSensor);
                }
            }
            else
            {
                // Identifiers are assigned by position in the VEX array starting at 1, which
                // matches the Sensors[HardwareIdentifier - 1] indexing in
                // SensorNotificationHandler.
                int hardwareIdentifier = 1;
                foreach (PortSensorData pd in vexState.PortSensors.Sensors)
                {
                    sensor = new VEXBumperConfig();
                    sensor.HardwareIdentifier = hardwareIdentifier;
                    sensor.SensorType = pd.Type;

                    switch (pd.Type)
                    {
                        // A None type, or any type not listed here, leaves Name null. The port is
                        // then skipped below but still uses up its identifier.
                        case SensorDefinition.SensorType.None:
                            break;
                        case SensorDefinition.SensorType.Button:
                            sensor.Name = "Touch Bumper " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 1;
                            sensor.ThresholdHigh = 65535;
                            break;
                        case SensorDefinition.SensorType.Limit:
                            sensor.Name = "Limit Sensor " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 1;
                            sensor.ThresholdHigh = 65535;
                            break;
                        // This branch gives an encoder the same "Analog Input" name and the 512 to
                        // 1023 thresholds that AnalogInput gets.
                        case SensorDefinition.SensorType.Encoder:
                            sensor.Name = "Analog Input " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 512;
                            sensor.ThresholdHigh = 1023;
                            break;
                        case SensorDefinition.SensorType.Sonar:
                            sensor.Name = "Sonar Bumper " + hardwareIdentifier.ToString();
                            // The sonar range 0 to 128 is inclusive on both ends. A reading of 100
                            // counts as pressed and a reading of 200 does not.
                            sensor.ThresholdLow = 0;
                            sensor.ThresholdHigh = 128;
                            break;
                        case SensorDefinition.SensorType.AnalogInput:
                            sensor.Name = "Analog Input " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 512;
                            sensor.ThresholdHigh = 1023;
                            break;
                        case SensorDefinition.SensorType.DigitalInput:
                            sensor.Name = "Digital Input " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 1;
                            sensor.ThresholdHigh = 65535;
                            break;
                        case SensorDefinition.SensorType.Potentiometer:
                            sensor.Name = "Potentiometer " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 512;
                            sensor.ThresholdHigh = 1023;
                            break;
                        case SensorDefinition.SensorType.Gyro:
                            sensor.Name = "Gyro " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 512;
                            sensor.ThresholdHigh = 1023;
                            break;
                        case SensorDefinition.SensorType.Accelerometer:
                            sensor.Name = "Accelerometer " + hardwareIdentifier.ToString();
                            sensor.ThresholdLow = 512;
                            sensor.ThresholdHigh = 1023;
                            break;
                        default:
                            break;
                    }
                    
                    if (priorSaveState)
                    {
                        // Only ports that received a default name are matched with saved entries,
                        // so a saved entry for a None port is dropped.
                        if (!String.IsNullOrEmpty(sensor.Name))
                        {
                            VEXBumperConfig priorStateSensor = _bumperConfigState.BumperConfigList.Find(
                                delegate(VEXBumperConfig cfg) { return cfg.HardwareIdentifier == hardwareIdentifier; });

                            if (priorStateSensor != null)
                            {
                                // The saved name always wins. Saved thresholds are kept only when
                                // the sensor type is the same. For example, a saved Button entry
                                // "Front" on a port that now reports Sonar keeps the name "Front"
                                // but takes the sonar range 0 to 128.
                                sensor.Name = priorStateSensor.Name;
                                if (priorStateSensor.SensorType == sensor.SensorType)
                                {
                                    sensor.ThresholdLow = priorStateSensor.ThresholdLow;
                                    sensor.ThresholdHigh = priorStateSensor.ThresholdHigh;
                                }
                            }
                        }
                    }

                    // A port appears in BumperConfigList and in the array state only when it has a
                    // name, so the two lists hold the same identifiers in the same order.
                    if (!String.IsNullOrEmpty(sensor.Name))
                    {
                        vexBumperState.BumperConfigList.Add(sensor);
                        vexBumperState.ContactSensorArrayState.Sensors.Add(new RC.ContactSensor(hardwareIdentifier, sensor.Name));
                    }

                    hardwareIdentifier++;
                }
            }

            //return the bumper state
            resultPort.Post(vexBumperState);
        }

        private IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            //check it's already subscribed to BrideVik
            if (!_subscribed)
            {
                // The request lists every configured port with its type, so VEX reports only on
                // those ports.
                CustomSubscribeRequestType sub = new CustomSubscribeRequestType();
                sub.Sensors = new List<SensorDefinition>();
                SensorDefinition sensor;
                foreach (VEXBumperConfig vexSensor in _bumperConfigState.BumperConfigList)
                {
                    sensor = new SensorDefinition();
                    sensor.Type = vexSensor.SensorType;
                    sensor.Port = (SensorPort)vexSensor.HardwareIdentifier;
                    sub.Sensors.Add(sensor);
                }
                yield return Arbiter.Choice<SubscribeResponseType, W3C.Soap.Fault>(
                        _vexPort.SelectiveSubscribe(sub, _notificationPort),
                        delegate(SubscribeResponseType Rsp)
                        {
                            _subscribed = true;
                        },
                        delegate(W3C.Soap.Fault fault) 
                        {
                            LogError("Bumper subscription failed", fault); 
                            // On a fault _subscribed stays false, so the final post also reports
                            // false.
                            successPort.Post(false);
                        }
                    );

                //configure the notification handler
                if (_subscribed)
                {
                    // A persistent receiver in an exclusive group is added to the main interleave.
                    // Notification handling therefore never overlaps with Replace, Subscribe or
                    // UpdateConfig, while the concurrent Get handlers are kept out during it.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<VEX.Update>(true, _notificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                }
            }

            successPort.Post(_subscribed);
        }

        /// <summary>
        /// Retrieve a configuration given the hardware identifier (port location)
        /// </summary>
        /// <param name="hardwareIdentifier"> port location </param>
        /// <returns> port configuration </returns>
        private VEXBumperConfig GetBumperConfig(int hardwareIdentifier)
        {
            // Returns the first entry with a matching port, or null when there is none.
            VEXBumperConfig bumperConfig = _bumperConfigState.BumperConfigList.Find(
                delegate(VEXBumperConfig cfg) { return cfg.HardwareIdentifier == hardwareIdentifier; }
            );

            return bumperConfig;
        }
        
        void SensorNotificationHandler(VEX.Update notify)
        {
            bool sensorPressed;
            VEXBumperConfig bumperConfig = null;
            // Walks the published sensors, not the config list. Each one reads the VEX entry at
            // index HardwareIdentifier - 1, so identifier 1 reads Sensors[0].
            foreach (Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor contactSensor in _bumperConfigState.ContactSensorArrayState.Sensors)
            {
                bumperConfig = GetBumperConfig(contactSensor.HardwareIdentifier);
                if (bumperConfig == null)
                {
                    // With no config entry, any nonzero value counts as pressed.
                    sensorPressed = notify.Body.PortSensors.Sensors[contactSensor.HardwareIdentifier - 1].Value == 0 ? false : true;
                }
                else
                {
                    // The switch uses the type reported in the notification, while the thresholds
                    // come from the stored config.
                    switch (notify.Body.PortSensors.Sensors[contactSensor.HardwareIdentifier - 1].Type)
                    {
                        case SensorDefinition.SensorType.Button:
                        case SensorDefinition.SensorType.Limit:
                            // For buttons and limit switches a value of 0 counts as pressed.
                            sensorPressed = notify.Body.PortSensors.Sensors[contactSensor.HardwareIdentifier - 1].Value == 0;
                            break;
                        default:
                            // Other types count as pressed when the value lies inside the
                            // inclusive range. With 512 to 1023, a value of 600 is pressed and 400
                            // is not.
                            sensorPressed = notify.Body.PortSensors.Sensors[contactSensor.HardwareIdentifier - 1].Value >= bumperConfig.ThresholdLow &&
                                notify.Body.PortSensors.Sensors[contactSensor.HardwareIdentifier - 1].Value <= bumperConfig.ThresholdHigh;
                            break;
                    }
                }

                bool sensorChanged = contactSensor.Pressed != sensorPressed;

                // The timestamp and the flag are updated on every notification, even when the
                // state has not changed.
                contactSensor.TimeStamp = DateTime.Now;
                contactSensor.Pressed = sensorPressed;

                //only send when changed
                if (sensorChanged)
                {
                    SendNotification<RC.Update>(_subMgrPort, contactSensor);
                }
            }
        }
        
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(RC.Get get)
        {
            // Shares the handler between the native port and the generic contact sensor port, and
            // returns only the array part of the state.
            get.ResponsePort.Post(_bumperConfigState.ContactSensorArrayState);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _bumperConfigState.ContactSensorArrayState, _transform));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> QueryConfigHandler(QueryConfig query)
        {
            // Unlike Get, this returns the full state including thresholds, and it is served only
            // on the native port.
            query.ResponsePort.Post(_bumperConfigState);
            yield break;
        }
        
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(RC.Replace replace)
        {
            // Once SubscribeToVEX has succeeded, every Replace is refused. A new array can be
            // applied only while no VEX subscription exists.
            if (_subscribed)
            {
                throw new InvalidOperationException("Already subscribed");
            }

            if (ValidState(replace.Body))
            {
                // The array state is swapped but BumperConfigList is not. The VEX subscription is
                // still built from the config list.
                _bumperConfigState.ContactSensorArrayState = replace.Body;
                SaveState(_bumperConfigState);
                Port<bool> subscribePort = new Port<bool>();
                SpawnIterator<Port<bool>>(subscribePort, SubscribeToVEX);

                yield return Arbiter.Receive(false, subscribePort,
                    delegate(bool success)
                    {
                        if (success)
                        {
                            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                        }
                        else
                        {
                            replace.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Receiver,
                                    DsspFaultCodes.OperationFailed, "VEXBumper service subscription to VEX failed"));
                        }
                    }
                );

            }
            else
            {
                throw new InvalidOperationException("Invalid State");
            }
        }
        /// <summary>
        /// Requires a non-null state and sensor list, with every identifier in the range 1 to 16.
        /// An empty sensor list passes.
        /// </summary>
        private static bool ValidState(RC.ContactSensorArrayState state)
        {
            //mandatory fields
            if (state != null && state.Sensors != null)
            {
                //VEX supports 16 ports
                foreach (RC.ContactSensor sensor in state.Sensors)
                {
                    if (sensor.HardwareIdentifier < 1 || sensor.HardwareIdentifier > 16)
                        return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(RC.Subscribe subscribe)
        {
            yield return Arbiter.Choice(
                    SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                    delegate(SuccessResult success)
                    {
                        // A new subscriber is sent the whole current array once, and after that it
                        // receives only the changed sensors from SensorNotificationHandler.
                        ProcessSubscribeResponse(subscribe.Body.Subscriber);
                    },
                    delegate(Exception fault)
                    {
                        LogError(fault);
                    }
            );
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(RC.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                    SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                    delegate(SuccessResult success)
                    {
                        ProcessSubscribeResponse(subscribe.Body.Subscriber);
                    },
                    delegate(Exception fault)
                    {
                        LogError(fault);
                    }
            );
        }

        private void ProcessSubscribeResponse(string subscriber)
        {
            // The Replace goes only to the named subscriber, not to everyone subscribed.
            SendNotification<RC.Replace>(_subMgrPort, subscriber, _bumperConfigState.ContactSensorArrayState);
        }
        
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> UpdateConfigHandler(UpdateConfig update)
        {
            // Only the config list changes. The array state, the saved copy and the VEX
            // subscription stay as they are. New thresholds take effect on the next notification
            // through GetBumperConfig.
            _bumperConfigState.BumperConfigList = update.Body;
            if (_bumperConfigState.BumperConfigList == null)
                _bumperConfigState.BumperConfigList = new List<VEXBumperConfig>();

            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);

            yield break;
        }
    }
}
