/*
 * Exposes the analog inputs of a partner controller as a generic analog sensor array service. At
 * start it either derives its sensor list from the port table the controller reports, or
 * reconfigures the ports listed in a stored configuration, and then subscribes to the controller
 * for just those ports. Controller Update messages arrive on a private notification port, and each
 * one is copied into the shared _State. Changes are then pushed to this service's own subscribers
 * as Replace notifications. _State is read by Get and HttpGet, swapped by Replace, and persisted
 * with SaveState, while _subscribed makes the controller subscription happen at most once.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using System.Collections.Generic;
using W3C.Soap;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using IxreLix.Proxy;
using Microsoft.Ccr.Core;
using xAnalog = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using xArray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using xSubMgr = Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Dss.ServiceModel.Dssp.Attributes;
using Microsoft.Dss.Core;
using System.ComponentModel;

// Note: if you change the namespace, you must also change the ServiceDeclaration element in the manifest
namespace BrideVik.AnalogInputArray
{
    /// <summary>
    /// VEX Generic Analog Input Service
    /// </summary>
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensorarray.html")]
    [Description("Provides access to the VEX Analog Input Sensor.")]
    [DisplayName("VEX Generic Analog Input Sensor")]
    [Contract(Contract.Identifier)]
    public class AnalogInputService : DsspServiceBase
    {

        // Service state
        [EmbeddedResource("BrideVik.Config.AnalogInputArray.xslt")]
        private string _transform = null;

        /// <summary>
        /// Loaded from the optional config file when it exists; a null value here at Start selects
        /// the path that builds the sensor list from the controller instead.
        /// </summary>
        [InitialStatePartner(
            Optional = true,
            ServiceUri = @"/mountpoint/store/VEX.AnalogInputArray.config.xml")]
        private xArray.AnalogSensorArrayState _State = null;

        #region Service Ports
        /// <summary>
        /// Instance-specific main port; HttpGet is served here, and it is the port the service
        /// posts a drop to when startup fails.
        /// </summary>
        [ServicePort("/VEX/AnalogInput", AllowMultipleInstances = true)]
        private AnalogInputOperations _mainPort = new AnalogInputOperations();

        /// <summary>
        /// Second port under the generic analog sensor array contract; Get, Replace, Subscribe and
        /// ReliableSubscribe are bound to it through PortFieldName.
        /// </summary>
        [AlternateServicePort("/analogarray",
            AllowMultipleInstances = true,
            AlternateContract = xArray.Contract.Identifier)]
        private xArray.AnalogSensorOperations _genericPort = new xArray.AnalogSensorOperations();
        #endregion

        /// <summary>
        /// Required controller partner, used to query its state, configure individual ports as
        /// analog inputs, and open the selective subscription.
        /// </summary>
        [Partner("VEX",
            Contract=IxreLix.Proxy.Contract.Identifier,
            CreationPolicy=PartnerCreationPolicy.UseExistingOrCreate,
            Optional = false)]
        private FENROTECOperations _vexPort = new FENROTECOperations();

        /// <summary>
        /// The controller posts its Update notifications to this port, not to _vexPort.
        /// SubscribeToVEX listens on it.
        /// </summary>
        private FENROTECOperations _notificationPort = new FENROTECOperations();

        /// <summary>
        /// A fresh subscription manager is created for each instance and carries every Replace
        /// notification sent to this service's subscribers.
        /// </summary>
        [Partner("SubMgr", Contract = xSubMgr.Contract.Identifier,
             CreationPolicy = PartnerCreationPolicy.CreateAlways,
             Optional = false)]
        private xSubMgr.SubscriptionManagerPort _subMgrPort = new xSubMgr.SubscriptionManagerPort();

        /// <summary>
        /// Set true only by SubscribeToVEX's success handler; once true, later subscription
        /// attempts are skipped and ReplaceHandler rejects new state.
        /// </summary>
        bool _subscribed = false;
        

        /// <summary>
        /// Service constructor
        /// </summary>
        public AnalogInputService(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Analog Input Array... ");

            // Listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            // Publish the service to the local Node Directory
            DirectoryInsert();

            // allow for configuration to set more than one motor
            Port<bool> donePort = new Port<bool>();
            // Without a stored configuration an empty state is created, but InitializeConnection
            // replaces it with whatever GetVEXConfiguration returns.
            if(_State == null)
            {
                _State = new xArray.AnalogSensorArrayState();
                _State.Sensors = new List<xAnalog.AnalogSensorState>();
                SpawnIterator<Port<bool>>(donePort, InitializeConnection);
            }
            else
            {
                // A stored configuration lists the sensors, so only those ports are configured on
                // the controller rather than reading the controller's table.
                SpawnIterator<Port<bool>>(donePort, InitializeKnownConnection);
            }

            // One-shot receiver for whichever initialization iterator ran; each of them posts
            // exactly one result to donePort.
            Activate(
                Arbiter.Receive(false,
                    donePort,
                    delegate(bool success)
                    {
                        if (success)
                        {
                            LogInfo(LogGroups.Console, "Service uri: ");
                        }
                        else
                        {
                            // On failure the service drops itself by posting a drop request to its
                            // own main port.
                            LogError(LogGroups.Console, "VEX Analog Input Array service failed to start.");
                            _mainPort.Post(new DsspDefaultDrop());
                        }
                    }));
        }

        /// <summary>
        /// Initialize Known Connection 
        /// </summary>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            // Configure the known sensors
            bool serviceSuccess = false;
            // Each sensor is configured and awaited before the next one. serviceSuccess keeps the
            // outcome of the latest response, and an empty Sensors list leaves it false, so
            // startup then fails.
            foreach (xAnalog.AnalogSensorState analogSensor in _State.Sensors)
            {
                // Use selective configure to only configure the particular sensor
                SelectivePortConfigure portConfigure = new SelectivePortConfigure();
                // The stored HardwareIdentifier number is cast straight to SensorPort, with no
                // mapping applied.
                portConfigure.Body.Port = (SensorPort)analogSensor.HardwareIdentifier;
                portConfigure.Body.Type = SensorDefinition.SensorType.AnalogInput;

                Handler<W3C.Soap.Fault> failureHandler =
                    delegate(W3C.Soap.Fault fault)
                        {
                            serviceSuccess = false;
                            LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                        };

                Handler<bool> successHandler =
                    delegate(bool success)
                        {
                            serviceSuccess = success;
                        };

                _vexPort.Post(portConfigure);

                // The iterator pauses here until the controller answers with either a replace
                // response or a fault; only one of the two handlers runs.
                yield return
                    Arbiter.Choice(
                        portConfigure.ResponsePort,
                        delegate(DefaultReplaceResponseType response)
                        {
                            successHandler(true);
                        },
                        failureHandler);
            }

            // The subscription is attempted only when the configuration result is a success;
            // otherwise false goes straight to donePort.
            if (serviceSuccess)
            {
                Port<bool> sensorSuccess = new Port<bool>();
                SpawnIterator<Port<bool>>(sensorSuccess, SubscribeToVEX);
                yield return Arbiter.Receive(false, sensorSuccess, delegate(bool success) { serviceSuccess = success; });
            }

            donePort.Post(serviceSuccess);
        }

        /// <summary>
        /// Initializes a configuration with no known sensors
        /// </summary>
        IEnumerator<ITask> InitializeConnection(Port<bool> donePort)
        {
            // Creat the service configuration
            bool serviceSuccess = false;

            // GetVEXConfiguration runs as its own iterator and hands back its single result state
            // through this port.
            Port<xArray.AnalogSensorArrayState> resultPort = new Port<xArray.AnalogSensorArrayState>();
            SpawnIterator<Port<xArray.AnalogSensorArrayState>>(resultPort, GetVEXConfiguration);

            yield return
                Arbiter.Receive(false,
                    resultPort,
                    delegate(xArray.AnalogSensorArrayState newState)
                    {
                        _State = newState;
                    });

            // ValidState accepts an empty sensor list but rejects out-of-range identifiers; when
            // rejected, the state is neither saved nor subscribed and startup reports false.
            if (ValidState(_State))
            {
                // Persists the derived sensor list through the DSS base, so it can serve as the
                // stored configuration on a later start.
                SaveState(_State);

                // Subscribe to the sensors
                Port<bool> sensorSuccess = new Port<bool>();
                SpawnIterator<Port<bool>>(sensorSuccess, SubscribeToVEX);

                yield return
                    Arbiter.Receive(false,
                        sensorSuccess,
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        });

            }

            donePort.Post(serviceSuccess);
        }

        /// <summary>
        /// Gets the current configuration set on the VEX
        /// </summary>
        /// <param name="resultPort"></param>
        IEnumerator<ITask> GetVEXConfiguration(Port<xArray.AnalogSensorArrayState> resultPort)
        {
            xArray.AnalogSensorArrayState newState = new xArray.AnalogSensorArrayState();
            VEXState vexState = null;

            // The old state counts only when it exists and holds a non-empty Sensors list.
            bool hasOldState = this._State != null && this._State.Sensors != null && this._State.Sensors.Count > 0;
            bool found = false;

            int i = 0;
            // Polls the controller until it reports a usable port table; the loop has no exit
            // other than found becoming true.
            while (!found)
            {
                i++;


                Handler<VEXState> successHandler = delegate(VEXState vState)
                {
                    vexState = vState;
                };

                Handler<W3C.Soap.Fault> failureHandler = delegate(W3C.Soap.Fault fault)
                {
                    LogError(fault);
                };

                yield return
                    Arbiter.Choice(
                        _vexPort.Get(),
                        successHandler,
                        failureHandler);

                // Usable means a state was received, it holds a non-empty sensor table, and it has
                // a positive ComPort; a fault leaves vexState unchanged.
                found =
                    vexState != null && vexState.PortSensors != null
                    && vexState.PortSensors.Sensors.Length > 0
                    && vexState.ComPort > 0;
                if(!found)
                {
                    LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    // Blocks the running thread for half a second between polls rather than
                    // yielding to the dispatcher.
                    System.Threading.Thread.Sleep(500);
                }
            }

            newState = new xArray.AnalogSensorArrayState();
            newState.Sensors = new List<Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState>();

            if(found)
            {
                // Table position maps to identifier as index plus one. Example: for a table
                // [digital, analog, analog], the digital entry advances port to 2, and the analog
                // entries get identifiers 2 and 3.
                int port = 1; // vex uri are one based we are zero based.
                foreach (PortSensorData portSensor in vexState.PortSensors.Sensors)
                {
                    if (portSensor.Type != SensorDefinition.SensorType.AnalogInput)
                    {
                        port++;
                        continue;
                    }

                    Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState state =
                        new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState();

                    state.HardwareIdentifier = port;
                    // The 1024 range matches the divisor used for NormalizedMeasurement in
                    // SensorNotificationHandler.
                    state.RawMeasurementRange = 1024;
                    newState.Sensors.Add(state);

                    port++;

                }
            }
            else
            {
                if (hasOldState)
                {
                    newState = this._State;
                }
            }

            // Return Results
            resultPort.Post(newState);

        }

        /// <summary>
        /// Subscribe to VEX sensor changes
        /// </summary>
        /// <param name="successPort"></param>
        /// <returns></returns>
        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // Builds the request only on the first successful path; after _subscribed is true,
            // later calls just report true.
            if (!_subscribed)
            {
                //Handle subscribing first
                CustomSubscribeRequestType subscription = new CustomSubscribeRequestType();
                subscription.Sensors = new List<SensorDefinition>();
                // Requests one analog input definition per sensor in _State, using the same port
                // numbers, so notifications cover exactly these ports.
                foreach (Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState analogSensor in _State.Sensors)
                {
                    SensorDefinition sensor = new SensorDefinition();
                    sensor.Type = SensorDefinition.SensorType.AnalogInput;
                    sensor.Port = (SensorPort)analogSensor.HardwareIdentifier;
                    subscription.Sensors.Add(sensor);
                }

                Handler<SubscribeResponseType> successHandler =
                    delegate(SubscribeResponseType Rsp)
                    {
                        _subscribed = true;
                    };

                Handler<W3C.Soap.Fault> failureHandler =
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError("Analog Input sensor subscription failed", fault);
                        successPort.Post(false);
                    };

                // Passing _notificationPort makes the controller deliver Update notifications
                // there, where the receiver added below picks them up.
                yield return Arbiter.Choice(
                    _vexPort.SelectiveSubscribe(subscription, _notificationPort),
                    successHandler,
                    failureHandler);
            }

            if (_subscribed)
            {
                // Listen on the notify port and call the appropriate handler.
                MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<Update>(true, _notificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));

            }

            // The caller's one-shot receiver takes this value as the overall subscription outcome.
            successPort.Post(_subscribed);

        }

        /// <summary>
        /// Handles sensor notifications from partner services
        /// </summary>
        void SensorNotificationHandler(
            Update notify)
        {
            Update configure = notify;
            int analogValue;
            bool changed;
            foreach (Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState state in _State.Sensors)
            {
                // The controller's table is zero-based while identifiers are one-based, so
                // identifier 3 reads element 2; the value is read before the type check below.
                analogValue = configure.Body.PortSensors.Sensors[state.HardwareIdentifier - 1].Value;
                if (configure.Body.PortSensors.Sensors[state.HardwareIdentifier - 1].Type !=
                    SensorDefinition.SensorType.AnalogInput)
                    continue;

                 // The change test compares against the previous reading before it is overwritten;
                 // the timestamp and measurements are refreshed even when the value is unchanged.
                 changed =
                    (state.RawMeasurement != analogValue);
                 state.TimeStamp = System.DateTime.Now;
                 state.RawMeasurement = analogValue;
                 // Normalizes against 1024; a raw reading of 512 gives 0.5, and 1023 gives just
                 // under 1.0.
                 state.NormalizedMeasurement = ((double)analogValue)/1024.0;

                // Sends the whole array state once per changed sensor, so an Update in which two
                // sensors changed produces two Replace notifications.
                if (changed)
                    SendNotification<xArray.Replace>(_subMgrPort, _State);
            }
        }

        #region DSSP Handlers

        /// <summary>
        /// Gets sensor data
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(xArray.Get get)
        {
            // Posts the live _State object itself, as the exclusive behavior keeps notifications
            // from writing it meanwhile.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Gets diagnostics information for this service
        /// </summary>
        /// <param name="httpGet"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Returns the state together with the embedded XSLT resource, so a browser can render
            // the state as a page.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        /// <summary>
        /// Updates the state of this service
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(xArray.Replace replace)
        {
            // Replacement is only allowed before the controller subscription exists, since a new
            // sensor list could not be subscribed again.
            if (_subscribed)
            {
                throw new InvalidOperationException("Already subscribed");
            }
            else if (ValidState(replace.Body))
            {
                // The new state is adopted and persisted before the subscription outcome is known.
                _State = replace.Body;
                SaveState(_State);

                // Subscribe to the sensors
                Port<bool> sensorSuccess = new Port<bool>();
                SpawnIterator<Port<bool>>(sensorSuccess, SubscribeToVEX);

                // The reply to the Replace request waits for the subscription result: success
                // returns the default response, and failure returns an operation-failed fault.
                yield return
                    Arbiter.Receive(false,
                        sensorSuccess,
                        delegate(bool success)
                        {
                            if(success)
                            {
                                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                            }
                            else
                            {
                                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "VEXAnalogInputArray service subscription to VEX failed"));
                            }
                        });
            }
            else
            {
                // Rejects a null body, a null Sensors list, or any identifier outside 1 to 16.
                throw new InvalidOperationException("Invalid State");
            }
            yield break;

        }


        /// <summary>
        /// Handles standard subscribe requests from partner services
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(xArray.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager; on success
            // that one subscriber is sent the current state as a Replace, and failures are only
            // logged.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // notify new subscriber of current state
                    SendNotification<xArray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });

            yield break;
        }

        /// <summary>
        /// Handles reliable subscribe requests from partner services
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(xArray.ReliableSubscribe subscribe)
        {
            // Same flow as SubscribeHelper above, applied to reliable subscriptions; a newly
            // registered subscriber gets the current state straight away.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // notify new subscriber of current state
                    SendNotification<xArray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });

            yield break;
        }
        #endregion

        #region helper methods
        /// <summary>
        /// True only for a non-null state with a non-null Sensors list whose identifiers all lie in
        /// 1 to 16. An empty list passes, and identifiers 0 or 17 fail.
        /// </summary>
        private static bool ValidState(xArray.AnalogSensorArrayState state)
        {
            if (state != null && state.Sensors != null)
            {
                foreach (xAnalog.AnalogSensorState sensor in state.Sensors)
                {
                    if (sensor.HardwareIdentifier < 1
                        || sensor.HardwareIdentifier > 16)
                        return false;
                }
                return true;
            }
            else
            {
                return false;
            }

        }

        #endregion


    }


}
