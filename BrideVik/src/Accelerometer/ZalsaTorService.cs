/*
 * Exposes an accelerometer wired to up to three sensor ports of a partner VEX service, as its own
 * contract and as the generic analog sensor array contract. Start runs InitializeKnownConnection,
 * which configures each selected axis port on the partner and, if all succeed, calls
 * SubscribeToVEX to receive sensor updates on a private notification port.
 * SensorNotificationHandler turns each raw reading into a scaled axis value in the shared _State
 * and pushes a Replace to generic subscribers when any axis changes. The remaining handlers read
 * the state, change the name and range jumper over HTTP, or replace it through the generic
 * contract.
 */
using System;
using Microsoft.Ccr.Core;
using System.Collections.Generic;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using AnalogSensor = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using AccelerometerArray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

using submgr = Microsoft.Dss.Services.SubscriptionManager;

using W3C.Soap;

using System.Net;
using System.Collections.Specialized;

using System.ComponentModel;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using Microsoft.Dss.Core.DsspHttpUtilities;


namespace BrideVik.Accelerometer
{
    using IxreLix = global::IxreLix.Proxy;
    /// <summary>
    /// The service answers on two ports: its own contract on _mainPort and the analog sensor array
    /// contract on _genericPort, both reading and writing the same _State.
    /// </summary>
    [DisplayName("VEX Accelerometer")]
    [Description("Provides access to the VEX Accelerometer.")]
    [Contract("http://schemas.ixrelix.com/2011/09/bridevik.accelerometer.html")]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145245.aspx")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    public class ZalsaTorService : DsspServiceBase
    {
        #region Embedded resources

        /// <summary>
        /// Mapping from resource names to resource content
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Accelerometer.xslt")]
        string _transform = null;

        #endregion

        #region Service state

        /// <summary>
        /// Service state
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Accelerometer.config.xml")]
        ZalsaTorState _State = new ZalsaTorState();

        #endregion

        #region Service ports

        /// <summary>
        /// Main service port
        /// </summary>
        [ServicePort("/VEX/Accelerometer", AllowMultipleInstances=true)]
        ZalsaTorOperations _mainPort = new ZalsaTorOperations();
        /// <summary>
        /// Second port under the alternate contract; handlers that name _genericPort in their
        /// attribute serve requests arriving here.
        /// </summary>
        [AlternateServicePort("/analogarray",
        AlternateContract = "http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html",
        AllowMultipleInstances = true)]
        AccelerometerArray.AnalogSensorOperations _genericPort =
        new AccelerometerArray.AnalogSensorOperations();
        #endregion

        #region Partner services

        /// <summary>
        /// Required partner that must already be running; it is sent the port configuration and
        /// subscribe requests.
        /// </summary>
        [Partner("VEX",
        Contract = IxreLix.Contract.Identifier,
        CreationPolicy = PartnerCreationPolicy.UseExisting,
        Optional = false)]
        private IxreLix.FENROTECOperations _vexPort = new IxreLix.FENROTECOperations();

        /// <summary>
        /// Receives the Update messages from the partner's subscription; no receiver reads it until
        /// SubscribeToVEX succeeds.
        /// </summary>
        IxreLix.FENROTECOperations _notificationPort = new IxreLix.FENROTECOperations();

        /// <summary>
        /// Replaced in Start with an instance from DsspHttpUtilitiesService.Create; HttpPostHandler
        /// uses it to parse form data.
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();
        /// <summary>
        /// Tracks subscribers to the generic contract so SendNotification can reach them.
        /// </summary>
        [Partner("SubMgr", 
        Contract = submgr.Contract.Identifier, 
        CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
        Optional = false)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Service constructor
        /// </summary>
        public ZalsaTorService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Accelerometer... ");
            // With no state available, defaults are created and saved at once so a config file
            // exists for later runs.
            if (_State == null)
            {
                _State = new ZalsaTorState();
                SaveState(_State);
            }
            base.Start();

            Port<bool> initPort = new Port<bool>();
            // Port setup and subscription run as an iterator; its single bool result arrives on
            // initPort.
            SpawnIterator(initPort, InitializeKnownConnection);

            // Non-persistent receive: the result is handled once.
            Activate(Arbiter.Receive(false, initPort,
                delegate(bool success)
                {
                    if (success)
                    {
                        LogInfo(LogGroups.Console, "Service uri: ");
                    }
                    else
                    {
                        LogError(LogGroups.Console, "VEX Accelerometer service failed to start.");
                        // A failed setup or subscription shuts the service down by posting a drop
                        // to itself.
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }));

            // initialize dssp http utilities
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        /// <summary>
        /// Initialize the known connection
        /// </summary>
        /// <returns></returns>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;
            bool aPortSetup = false;

            // Same null guard as in Start, because this iterator reads _State right away.
            if (null == _State)
            {
                _State = new ZalsaTorState();
            }
            aPortSetup = false;

            // Each axis with a port other than SensorPort_None is set up in turn as an
            // accelerometer input. A fault clears serviceSuccess but does not stop the later axes
            // from being tried.
            if (_State.SensorPortX != IxreLix.SensorPort.SensorPort_None)
            {
                IxreLix.SelectivePortConfigure config = new IxreLix.SelectivePortConfigure();
                config.Body.Port = _State.SensorPortX;
                config.Body.Type = IxreLix.SensorDefinition.SensorType.Accelerometer;
                _vexPort.Post(config);
                // Waits for the partner to reply before the next axis is configured, so the
                // requests never overlap.
                yield return Arbiter.Choice(
                    config.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                        aPortSetup = true;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        serviceSuccess = false;
                        LogError(
                            LogGroups.Console,
                            "Failed to update VEX service configuration",
                            fault
                        );
                    });
            }

            // Y axis, handled the same way as X.
            if (_State.SensorPortY != IxreLix.SensorPort.SensorPort_None)
            {
                IxreLix.SelectivePortConfigure config = new IxreLix.SelectivePortConfigure();
                config.Body.Port = _State.SensorPortY;
                config.Body.Type = IxreLix.SensorDefinition.SensorType.Accelerometer;
                _vexPort.Post(config);
                yield return Arbiter.Choice(
                    config.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                        aPortSetup = true;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        serviceSuccess = false;
                        LogError(
                            LogGroups.Console,
                            "Failed to update VEX service configuration",
                            fault
                        );
                    });
            }

            // Z axis, handled the same way as X.
            if (_State.SensorPortZ != IxreLix.SensorPort.SensorPort_None)
            {
                IxreLix.SelectivePortConfigure config = new IxreLix.SelectivePortConfigure();
                config.Body.Port = _State.SensorPortZ;
                config.Body.Type = IxreLix.SensorDefinition.SensorType.Accelerometer;
                _vexPort.Post(config);
                yield return Arbiter.Choice(
                    config.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                        aPortSetup = true;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        serviceSuccess = false;
                        LogError(
                            LogGroups.Console,
                            "Failed to update VEX service configuration",
                            fault
                        );
                    });
            }


            // aPortSetup is true if at least one axis got a success reply.
            if (!aPortSetup)
            {
                LogError(_State.Name + ": No sensor ports selected");
            }

            // serviceSuccess is reset before the subscription, so the final result is true only
            // when every configuration step succeeded, at least one port was set up, and the
            // subscription also succeeded. For example, X set up, Y SensorPort_None and Z faulting
            // posts false and never subscribes.
            if (serviceSuccess)
            {
                serviceSuccess = false;
                if (aPortSetup)
                {
                    // State is saved only after a successful configuration.
                    SaveState(_State);
                    Port<bool> successPort = new Port<bool>();
                    SpawnIterator(successPort, SubscribeToVEX);
                    // Waits for SubscribeToVEX to report, so donePort receives the combined
                    // outcome.
                    yield return Arbiter.Receive(false, successPort,
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        });
                }
            }

            donePort.Post(serviceSuccess);
            yield break;
        }

        /// <summary>
        /// Subscribe to the port
        /// </summary>
        /// <param name="successPort">handles the success</param>
        /// <returns></returns>
        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // Asks for readings only from the same axis ports that InitializeKnownConnection
            // configured.
            IxreLix.CustomSubscribeRequestType subscribeMsg = 
                new IxreLix.CustomSubscribeRequestType();
            subscribeMsg.Sensors = new List<IxreLix.SensorDefinition>();
            if (_State.SensorPortX != IxreLix.SensorPort.SensorPort_None)
            {
                IxreLix.SensorDefinition sensor = new IxreLix.SensorDefinition();
                sensor.Type = IxreLix.SensorDefinition.SensorType.Accelerometer;
                sensor.Port = _State.SensorPortX;
                subscribeMsg.Sensors.Add(sensor);
            }

            if (_State.SensorPortY != IxreLix.SensorPort.SensorPort_None)
            {
                IxreLix.SensorDefinition sensor = new IxreLix.SensorDefinition();
                sensor.Type = IxreLix.SensorDefinition.SensorType.Accelerometer;
                sensor.Port = _State.SensorPortY;
                subscribeMsg.Sensors.Add(sensor);
            }

            if (_State.SensorPortZ != IxreLix.SensorPort.SensorPort_None)
            {
                IxreLix.SensorDefinition sensor = new IxreLix.SensorDefinition();
                sensor.Type = IxreLix.SensorDefinition.SensorType.Accelerometer;
                sensor.Port = _State.SensorPortZ;
                subscribeMsg.Sensors.Add(sensor);
            }

            // Notifications go to _notificationPort instead of the main port.
            yield return Arbiter.Choice(
                _vexPort.SelectiveSubscribe(subscribeMsg, _notificationPort),
                delegate(SubscribeResponseType Rsp) {
                    // Adds a persistent exclusive receiver for Update messages to the main
                    // interleave. Each notification then runs exclusively with the other exclusive
                    // handlers, such as Replace and HTTP POST, that also write _State.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<IxreLix.Update>(true, _notificationPort, this.SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                    // Reports the outcome back to InitializeKnownConnection.
                    successPort.Post(true);
                },
                delegate(W3C.Soap.Fault fault) {
                    successPort.Post(false);
                    LogError("Accelerometer subscription failed",fault);
                }
             );
        }

        /// <summary>
        /// Handle VEX notifications
        /// </summary>
        /// <param name="notify"></param>
        void SensorNotificationHandler(IxreLix.Update notify)
        {
            bool updated = false;
            // TimeStamp changes on every notification, even when no axis value changes.
            _State.TimeStamp = DateTime.Now;
            // The range scale is chosen each time from the current HasRangeJumper, so a change
            // made through HTTP POST applies to the next reading.
            double scale = _State.HasRangeJumper ? 6.0 : 2.0; // the VEX accel is +-2g by default, but
                                                             // can be configured to +-6g
            double val;
            if (_State.SensorPortX != IxreLix.SensorPort.SensorPort_None)
            {
                // The partner's sensor list is indexed by port number minus one, so a port whose
                // enum value is 1 reads element 0.
                val = notify.Body.PortSensors.Sensors[(int)_State.SensorPortX - 1].Value;
                // Centers the raw reading on 512 and scales it to ±scale. With scale 2.0, raw 768
                // gives (768−512)/512×2 = 1.0, raw 512 gives 0 and raw 0 gives −2.0; with the
                // jumper (scale 6.0), raw 768 gives 3.0.
                val = (val - 512) / 512.0 * scale; //To match PR
                // updated becomes true if any axis value differs from the stored one.
                updated |= (_State.X !=  val);
                _State.X =  val;					  
            }
            if (_State.SensorPortY != IxreLix.SensorPort.SensorPort_None)
            {
                val = notify.Body.PortSensors.Sensors[(int)_State.SensorPortY - 1].Value;
                val = (val - 512) / 512.0 * scale; //To match PR
                updated |= (_State.Y != val);
                _State.Y = val;
            }
            if (_State.SensorPortZ != IxreLix.SensorPort.SensorPort_None)
            {
                val = notify.Body.PortSensors.Sensors[(int)_State.SensorPortZ - 1].Value;
                val = (val - 512) / 512.0 * scale; //To match PR
                updated |= (_State.Z != val);	
                _State.Z = val;						  
            }

            // Subscribers are notified only when a value actually changed, not on every
            // notification.
            if (updated)
            {
                // Let's prepare the generic state
                AccelerometerArray.AnalogSensorArrayState gs = new AccelerometerArray.AnalogSensorArrayState();
                gs.Sensors = new List<AnalogSensor.AnalogSensorState>();

                // 
                // Send a replace to everyone who is subscribed to the generic contract
                //
                SendNotification<AccelerometerArray.Replace>(_subMgrPort, _State.ToGenericState(gs));
            }
        }
        #endregion

        #region Main Port Handlers

        /// <summary>
        /// Service handler
        ///     Returns the service state.
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // Replies with the live _State object itself.
            get.ResponsePort.Post(_State);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(AccelerometerArray.Get get)
        {
            // Builds the reply for the generic contract by passing a new array state with an empty
            // sensor list to ToGenericState.
            AccelerometerArray.AnalogSensorArrayState gs = new AccelerometerArray.AnalogSensorArrayState();
            gs.Sensors = new List<AnalogSensor.AnalogSensorState>();

            get.ResponsePort.Post(_State.ToGenericState(gs));
            yield break;
        }

        /// <summary>
        /// Serves HTTP GET on both ports with the state and the XSLT transform.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> HttpGetHandler(Microsoft.Dss.Core.DsspHttp.HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(
                HttpStatusCode.OK,
                _State,
                _transform));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost)
        {
            // The form is parsed asynchronously by the utilities service; the handler returns at
            // once, and the reply is sent later from the Choice below.
            ReadFormData formData = new ReadFormData(httpPost);
            _httpUtilities.Post(formData);

            Activate(
                Arbiter.Choice(
                formData.ResultPort,
                // Success handler
                delegate(NameValueCollection parameters)
                {
                    // Name changes only when the form includes it.
                    if (parameters["Name"] != null)
                    {
                        _State.Name = parameters["Name"];
                    }

                    // The field behaves like a checkbox: present in any form gives true, absent
                    // gives false, so a post without it clears the jumper setting.
                    bool hasRangeJumper = false;
                    if (parameters["HasRangeJumper"] != null)
                    {
                        hasRangeJumper = true;
                    }
                    _State.HasRangeJumper = hasRangeJumper;

                    // Send SOAP response
                    HttpPostSuccess(httpPost);
                },
                // Failure handler
                delegate(Exception fault)
                {
                    // A parse failure is logged and reported to the caller with its message.
                    LogError(fault.Message);
                    HttpPostFailure(httpPost, fault.Message);
                }
                ));
            yield break;
        }

        /// <summary>
        /// Replies with the same view as HTTP GET, so the caller sees the updated state.
        /// </summary>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // create response
            HttpResponseType response = new HttpResponseType(
                    HttpStatusCode.OK,
                    _State,
                    _transform);

            // post response
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Reports failure with status ExpectationFailed and the reason text.
        /// </summary>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.ExpectationFailed,
                failureReason);

            httpPost.ResponsePort.Post(response);
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Replace replace)
        {
            // The generic state must list exactly three sensors, in X, Y, Z order.
            if (replace.Body.Sensors.Count != 3)
            {
                Fault f = Fault.FromException(new InvalidOperationException("Invalid number of sensors"));
                replace.ResponsePort.Post(f);
                yield break;
            }
            // Each sensor's HardwareIdentifier must equal the numeric value of the matching
            // configured port. For example, with X=1, Y=2, Z=3, identifiers 1,2,3 pass and 2,1,3
            // fault.
            if ((int)_State.SensorPortX != replace.Body.Sensors[0].HardwareIdentifier ||
                (int)_State.SensorPortY != replace.Body.Sensors[1].HardwareIdentifier ||
                (int)_State.SensorPortZ != replace.Body.Sensors[2].HardwareIdentifier)
            {
                Fault f = Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
                replace.ResponsePort.Post(f);
                yield break;
            }
            // Only after both checks pass is the state copied from the generic body, saved, and
            // acknowledged.
            _State.FromGenericState(replace.Body);
            SaveState(_State);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager and sends the
            // response through subscribe.ResponsePort.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // On success, the new subscriber alone gets the current state as a Replace, so
                    // it starts with a snapshot before any change notification.
                    AccelerometerArray.AnalogSensorArrayState gs = new AccelerometerArray.AnalogSensorArrayState();
                    gs.Sensors = new List<AnalogSensor.AnalogSensorState>();
                    SendNotification<AccelerometerArray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State.ToGenericState(gs));
                },
                delegate(Exception fault)
                {
                    // A subscription failure is only logged here.
                    LogError(fault);
                }
                );
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.AnalogSensorArray.Proxy.ReliableSubscribe subscribe)
        {
            // Same flow as SubscribeHandler, for reliable subscriptions.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Sends the new subscriber the current state as its first Replace.
                    AccelerometerArray.AnalogSensorArrayState gs = new AccelerometerArray.AnalogSensorArrayState();
                    gs.Sensors = new List<AnalogSensor.AnalogSensorState>();
                    SendNotification<AccelerometerArray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State.ToGenericState(gs));
                },
                delegate(Exception fault)
                {
                    // A failure is logged only; no further action follows.
                    LogError(fault);
                }
                );
        }

        #endregion


    }
}
