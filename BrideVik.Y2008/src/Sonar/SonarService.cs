/*
 * Exposes a VEX sonar sensor as a DSS service, serving the same state under its own contract and
 * under the generic sonar contract. Start either reuses a persisted configuration through SetSonar
 * or, when none was loaded, polls the VEX partner through FindSonar until it is ready and adopts
 * the first sonar interrupt sensor it reports. Both paths end in SubscribeToVEX, which configures
 * the interrupt on the VEX service and subscribes to its updates. SensorNotificationHandler then
 * rewrites _State from each update and forwards it to this service's own subscribers. Get and
 * HttpGet return _State, and Replace is accepted only until the VEX subscription succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using dssphttp = Microsoft.Dss.Core.DsspHttp;
using System.Xml.Serialization;
using System.ComponentModel;

namespace BrideVik.Sonar
{
    using IxreLix = IxreLix.Proxy;

    /// <summary>
    /// Sonar Service
    /// </summary>
    [DisplayName("VEX Generic Sonar")]
    [Description("Provides access to the VEX sonar sensor.")]
    [Contract("http://schemas.ixrelix.com/2008/09/bridevik.sonar.html")]
    [AlternateContract(sonar.Contract.Identifier)]
    public class SonarService : DsspServiceBase
    {
        /// <summary>
        /// Service state
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Sonar.xslt")]
        string _transform = null;

        /// <summary>
        /// Optional initial state read from the store; Start treats null as no configuration and
        /// falls back to discovering the sonar.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Sonar.config.xml")]
        private FENROTECSonarState _State = null;

        /// <summary>
        ///  
        /// </summary>
        [ServicePort("/VEX/Sonar", AllowMultipleInstances=true)]
        FENROTECSonarOperations _mainPort = new FENROTECSonarOperations();

        /// <summary>
        /// Get, Replace and the subscribe handlers bind to this generic sonar port through
        /// PortFieldName, while HttpGet uses the main port.
        /// </summary>
        [AlternateServicePort("/sonar", AllowMultipleInstances = true, AlternateContract = sonar.Contract.Identifier)]
        sonar.SonarOperations _genericPort = new sonar.SonarOperations();

        /// <summary>
        /// VEX partner used for interrupt configuration, state queries and the selective
        /// subscription that supplies readings.
        /// </summary>
        [Partner("VEX", Contract = IxreLix.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        IxreLix.FENROTECOperations _vexPort = new IxreLix.FENROTECOperations();

        /// <summary>
        /// Holds this service's own subscribers; notifications are sent through it.
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Set only when the VEX selective subscription succeeds, and never cleared; from then on
        /// ReplaceHandler rejects every replacement.
        /// </summary>
        private bool _subscribed = false;

        /// <summary>
        /// Service Constructor
        /// </summary>
        public SonarService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Sonar Sensor... ");

            // Each iterator posts exactly one bool here when it finishes, which the receiver below
            // consumes.
            Port<bool> resultPort = new Port<bool>();

            if (_State == null)
            {
                // Assigned before discovery starts, so handlers activated below read an empty
                // state object instead of null while FindSonar runs.
                _State = new FENROTECSonarState();
                SpawnIterator<Port<bool>>(resultPort, FindSonar);
            }
            else
            {
                SpawnIterator<Port<bool>>(resultPort, SetSonar);
            }

            // One-shot receiver for the iterator's result; on failure the service drops itself by
            // posting DsspDefaultDrop to its own port.
            Activate(Arbiter.Receive(false, resultPort, delegate(bool success)
            {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    LogError(LogGroups.Console, "VEX Sonar service failed to start.");
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));

            // Listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            // Publish the service to the local Node Directory
            DirectoryInsert();
        }

        /// <summary>
        /// Uses the loaded configuration as is: it sends one interrupt configuration to VEX, waits
        /// for the reply, and subscribes only if no fault came back.
        /// </summary>
        IEnumerator<ITask> SetSonar(Port<bool> resultPort)
        {
            bool serviceSuccess = true;
            // configure VEX to listen to sonar:
            IxreLix.SelectiveInterruptConfigure configReq = new IxreLix.SelectiveInterruptConfigure();
            // The stored integer identifiers are cast directly to the VEX enum types, so their
            // numbering must match.
            configReq.Body.Interrupt = (IxreLix.InterruptPort)_State.HardwareIdentifier;
            configReq.Body.Port = (IxreLix.SensorPort)_State.PortIdentifier;
            configReq.Body.Type = IxreLix.SensorDefinition.SensorType.Sonar;

            _vexPort.Post(configReq);

            // Suspends the iterator until VEX answers with a response or a fault.
            yield return Arbiter.Choice(
                configReq.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                },
                delegate(W3C.Soap.Fault fault)
                {
                    serviceSuccess = false;
                    LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                }
            );

            if (serviceSuccess)
            {
                SubscribeToVEX();
            }

            resultPort.Post(serviceSuccess);
        }

        /// <summary>
        /// Valid state
        /// </summary>
        static bool ValidState(sonar.SonarState state)
        {
            //more cases checked at hardware binding level
            if( state != null )
            {
                // Accepts 1 to 16 inclusive, so 0 or 17 gives false, and a null state gives false.
                if (state.HardwareIdentifier >= 1 && state.HardwareIdentifier <= 16)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Discovers the sonar from the VEX service state, builds a default state for it, saves it
        /// and subscribes, then reports whether a sonar was found.
        /// </summary>
        IEnumerator<ITask> FindSonar(Port<bool> resultPort)
        {
            bool serviceSuccess = false;
            bool waiting = false;
            int counter = 0;

            Handler<IxreLix.VEXState> onSuccess = null;
            Handler<W3C.Soap.Fault> onFailure = null;
            IxreLix.VEXState vexState = null;
            // Despite its name, waiting turns true once VEX is ready, and that ends the loop.
            while (!waiting && counter < 10)
            {
                counter++;
                // get the initial VEX service state
                yield return Arbiter.Choice<IxreLix.VEXState, W3C.Soap.Fault>(
                    _vexPort.Get(),
                    onSuccess = delegate(IxreLix.VEXState vState)
                    {
                        vexState = vState;
                    },
                    onFailure = delegate(W3C.Soap.Fault fault)
                    {
                        LogError(fault);
                    }
                );

                // The VEX service counts as ready only once it has a com port and at least one
                // interrupt sensor. Until then the loop retries every 500 ms, 10 times at most, and
                // Start then reports failure.
                waiting = vexState != null && vexState.InterruptSensors != null && vexState.InterruptSensors.Sensors.Length > 0 && vexState.ComPort > 0;
                if (!waiting)
                {
                    LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    Thread.Sleep(500);
                }
            }

            if (waiting)
            {
                // c is incremented for every non-sonar entry, so it ends as the 1-based position
                // of the matched sensor; for types [bump, sonar] it is 2.
                // SensorNotificationHandler reads Sensors[HardwareIdentifier - 1], which relies on
                // this numbering.
                int c = 1;// c represents the sonar counter, starting at one
                foreach (IxreLix.InterruptSensorData iSensor in vexState.InterruptSensors.Sensors)
                {
                    if (IxreLix.SensorDefinition.SensorType.Sonar == iSensor.Type)
                    {
                        FENROTECSonarState sonar = new FENROTECSonarState();
                        // Fixed default geometry for a discovered sonar, with a range of 2.5 m.
                        sonar.AngularRange = 30;
                        sonar.AngularResolution = 30;
                        sonar.MaxDistance = 2.5;
                        sonar.HardwareIdentifier = c;
                        sonar.PortIdentifier = (int)iSensor.Port;
                        // One-element array that SensorNotificationHandler overwrites in place at
                        // index 0.
                        sonar.DistanceMeasurements = new double[] { 0.0 };

                        _State = sonar;
                        SaveState(this._State);

                        // configure VEX to listen to sonar:
                        SubscribeToVEX();

                        serviceSuccess = true;

                        // Only the first sonar in the list is used, even if several are present.
                        break;
                    }
                    else
                    {
                        c++;
                    }
                }
            }


            // Stays false if VEX never became ready within the ten tries or reported no sonar
            // sensor.
            resultPort.Post(serviceSuccess);
        }

        /// <summary>
        /// Configures the interrupt for the current _State and then requests a selective VEX
        /// subscription for that one sonar, wiring its notifications into the main interleave.
        /// </summary>
        void SubscribeToVEX()
        {
            // subscribe to the vex service
            IxreLix.CustomSubscribeRequestType request = new IxreLix.CustomSubscribeRequestType();
            

            IxreLix.InterruptPortConfigData sensorConfig = new IxreLix.InterruptPortConfigData();
            sensorConfig.Interrupt = (IxreLix.InterruptPort)_State.HardwareIdentifier;
            sensorConfig.Port = (IxreLix.SensorPort)_State.PortIdentifier;
            sensorConfig.Type = IxreLix.SensorDefinition.SensorType.Sonar;
            // The reply to this configuration request is not awaited; the subscription below is
            // requested right after posting it.
            IxreLix.SelectiveInterruptConfigure configReq = new IxreLix.SelectiveInterruptConfigure(sensorConfig);
            _vexPort.Post(configReq);

            

            request.Sensors = new List<IxreLix.SensorDefinition>();
            IxreLix.SensorDefinition sensor = new IxreLix.SensorDefinition();
            sensor.Type = IxreLix.SensorDefinition.SensorType.Sonar;
            sensor.Port = (IxreLix.SensorPort)_State.HardwareIdentifier;
            request.Sensors.Add(sensor);

            // A fresh notification port is created on each call, and VEX updates for this
            // subscription arrive on it.
            IxreLix.FENROTECOperations _notificationPort = new IxreLix.FENROTECOperations();
            Activate(Arbiter.Choice(
                _vexPort.SelectiveSubscribe(request, _notificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    _subscribed = true;

                    // This is a persistent receiver, so every notification from the VEX service
                    // updates the state and is forwarded to subscribers. It is exclusive in the
                    // main interleave, so no request handler reads the state while it changes.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(
                        Arbiter.Receive<IxreLix.Update>(
                            true, 
                            _notificationPort, 
                            this.SensorNotificationHandler 
                        )
                    ), new ConcurrentReceiverGroup()));
                },
                delegate(W3C.Soap.Fault fault)
                {
                    // Only logs the failure; _subscribed stays false, so Replace requests are
                    // still accepted.
                    LogError(sensor.Type + " " + sensor.Port + " subscription failed");
                }
            ));
        }

        /// <summary>
        /// Converts the raw interrupt reading for this sonar into metres, stamps the time, and
        /// broadcasts the new state.
        /// </summary>
        void SensorNotificationHandler(IxreLix.Update notify)
        {
            if (notify == null)
                throw new ArgumentNullException("notify");

            _State.TimeStamp = DateTime.Now;

            // Selects this sonar's entry by its 1-based HardwareIdentifier, so identifier 1 reads
            // Sensors[0].
            _State.DistanceMeasurement = notify.Body.InterruptSensors.Sensors[_State.HardwareIdentifier-1].Value;
            // Linear rescale before the division below; for a raw value of 100: 100 * 1.85185 -
            // 1.48 = 183.705, and after dividing by 100 this gives 1.83705 m.
            _State.DistanceMeasurement = _State.DistanceMeasurement * 1.85185 - 1.48;
            _State.DistanceMeasurement /= 100.0; // convert to m

            // Keeps the array form of the reading in step with the single value.
            _State.DistanceMeasurements[0] = _State.DistanceMeasurement;

            // Sent through the subscription manager to all current subscribers.
            SendNotification<sonar.Replace>(_subMgrPort, new sonar.Replace(_State));

            return;
        }

        /// <summary>
        /// Handles Get requests on the main port
        /// </summary>
        /// <param name="get">a request message</param>
        /// <returns>a response message</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(
            sonar.Get get)
        {
            // Replies with the live state object rather than a snapshot.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Handles HttpGet requests on the main port
        /// </summary>
        /// <param name="httpGet">a request message</param>
        /// <returns>a response message</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(
            dssphttp.HttpGet httpGet)
        {
            // Returns the state with the embedded XSLT so that a browser renders it.
            httpGet.ResponsePort.Post(new dssphttp.HttpResponseType(
                    System.Net.HttpStatusCode.OK,
                    _State,
                    //The initial _transform state is replaced with data
                    //from the embedded resource xslt file. This happens
                    //automatically.
                    _transform));
            yield break;
        }


        /// <summary>
        /// Replace handler
        /// </summary>
        /// <param name="replace">the replace request message</param>
        /// <returns>a response message</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(sonar.Replace replace)
        {
            // Replacement is refused once readings are flowing from VEX.
            if( _subscribed )
            {
                throw new InvalidOperationException("Already subscribed");
            }
            else if( ValidState( replace.Body ) )
            {
                // Fields are copied into the existing object, so the instance that the
                // notification handler updates stays the same.
                _State.AngularResolution = replace.Body.AngularResolution;
                _State.DistanceMeasurement = replace.Body.DistanceMeasurement;
                _State.DistanceMeasurements = replace.Body.DistanceMeasurements;
                _State.HardwareIdentifier = replace.Body.HardwareIdentifier;
                _State.MaxDistance = replace.Body.MaxDistance;
                _State.Pose = replace.Body.Pose;
                _State.TimeStamp = replace.Body.TimeStamp;

                // persist the state
                SaveState(_State);

                // Return a success response to the caller that replaces the state
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

                // Runs after the reply has been posted and configures and subscribes with the
                // newly set HardwareIdentifier.
                SubscribeToVEX();
            }
            else
            {
                // Thrown when the body is null or its HardwareIdentifier is outside 1 to 16.
                throw new InvalidOperationException("Invalid State");
            }

            yield break;
        }
        /// <summary>
        /// Subscribe handler
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(sonar.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber; on success, the current state is sent to
            // that subscriber alone so it starts from a snapshot before later updates.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<sonar.Replace>(_subMgrPort, subscribe.Body.Subscriber, new sonar.Replace(_State));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Handles reliable subscriptions the same way as SubscribeHandler, including the initial
        /// snapshot sent to the new subscriber.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(sonar.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<sonar.Replace>(_subMgrPort, subscribe.Body.Subscriber, new sonar.Replace(_State));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }
    }
}
