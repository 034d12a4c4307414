using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Schema;
using System.Threading;
using System.Net;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using RoboticsCommon.Proxy;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using DsspHttp = Microsoft.Dss.Core.DsspHttp;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using VEXRI = IxreLix.Proxy;

using analogarray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using analogsensor = Microsoft.Robotics.Services.AnalogSensor.Proxy;

// This service exposes the FENROTEC Digital output as an analog sensor array.
// The raw values are 0 and 1.
// The only other deparature from the specified contract is that the
// normalized value matches the raw value.
namespace BrideVik.DigitalOutputArray
{
    /// <summary>
    /// FENROTECDigitalOutputArray Service
    /// </summary>
    [DisplayName("FENROTEC Generic Digital Output")]
    [Description("Provides access to the FENROTEC digital output.")]
    [Contract("http://schemas.ixrelix.com/2008/09/vexdigitaloutputarray.html")]
    [AlternateContract(analogarray.Contract.Identifier)]
    public class FENROTECDigitalOutputArray : DsspServiceBase
    {
        /// <summary>
        /// State
        /// </summary>
        [EmbeddedResource("BrideVik.Config.DigitalOutputArray.xslt")]
        string _transform = null;
        [InitialStatePartner(
            Optional = true,
            ServiceUri = "/mountpoint/store/FENROTEC.DigitalOutputArray.config.xml")]
        private analogarray.AnalogSensorArrayState _State = new analogarray.AnalogSensorArrayState();

        /// <summary>
        /// Main Port
        /// </summary>
        [ServicePort("/FENROTEC/DigitalOutputArray", AllowMultipleInstances = true)]
        DigitalOutputOperations _mainPort = new DigitalOutputOperations();

        /// <summary>
        /// Alternate port for the generic analog sensor array contract
        /// </summary>
        [AlternateServicePort("/analogarray",
                              AllowMultipleInstances = true,
                              AlternateContract = analogarray.Contract.Identifier)]
        analogarray.AnalogSensorOperations _genericPort = new analogarray.AnalogSensorOperations();

        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// _fenrotecPort
        /// </summary>
        [Partner("FENROTEC", 
                 Contract = IxreLix.Proxy.Contract.Identifier,
                 CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
                 Optional = false)]
        private VEXRI.FENROTECOperations _fenrotecPort = new VEXRI.FENROTECOperations();
        private VEXRI.FENROTECOperations _notificationPort = new VEXRI.FENROTECOperations();

        /// <summary>
        /// Local copy of the contract for subscription manager
        /// </summary>
        [Partner("SubMgr",
                Contract = submgr.Contract.Identifier,
                CreationPolicy = PartnerCreationPolicy.CreateAlways,
                Optional = false)]
        submgr.SubscriptionManagerPort _subMgrPort =
                new submgr.SubscriptionManagerPort();

        private bool _subscribed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="creationPort"></param>
        public FENROTECDigitalOutputArray(DsspServiceCreationPort creationPort)
            : 
            base(creationPort)
        {            
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring FENROTEC Digital Output Array... ");

            ActivateDsspOperationHandlers();

            // Publish the service to the local Node Directory
            DirectoryInsert();

            // Needed before HttpPostHandler can read form data through this port.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            Port<bool> donePort = new Port<bool>();

            // With no stored configuration a fresh empty list is made first; both branches then
            // read the controller's configuration.
            if (_State == null)
            {
                _State = new analogarray.AnalogSensorArrayState();
                _State.Sensors = new List<analogsensor.AnalogSensorState>();
                SpawnIterator(donePort, InitializeConnection);
            }
            else
            {
                SpawnIterator(donePort, InitializeKnownConnection);
            }
            // A false result drops the service, so a failed subscription stops the whole service.
            Activate(Arbiter.Receive(false, donePort, OnStartComplete));
        }

        /// <summary>
        /// Called when the start up connection sequence is done
        /// </summary>
        /// <param name="success"></param>
        private void OnStartComplete(bool success)
        {
            if (success)
            {
                LogInfo(LogGroups.Console, "Service uri: ");
            }
            else
            {
                LogError(LogGroups.Console, "FENROTEC Digital Output Array service failed to start.");
                // Dropping through the main port shuts this service down.
                _mainPort.Post(new DsspDefaultDrop());
            }
        }

        private IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            bool serviceSuccess = false;
            
            // First read the current FENROTEC configuration.
            Port<analogarray.AnalogSensorArrayState> resultPort = new Port<analogarray.AnalogSensorArrayState>();
            SpawnIterator(resultPort, GetFENROTECConfiguration);

            yield return Arbiter.Receive(false, resultPort,
                    delegate(analogarray.AnalogSensorArrayState newState)
                    {
                        _State = newState;
                    });

            // When validation fails, serviceSuccess stays false and start-up ends in a drop.
            if (ValidState(_State))
            {
                SaveState(_State);

                // Subscribe to the FENROTEC
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToFENROTEC);
                yield return Arbiter.Receive(false, successPort,
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        });
            }

            donePort.Post(serviceSuccess);
            yield break;
        }

        private IEnumerator<ITask> InitializeConnection(Port<bool> donePort)
        {
            bool serviceSuccess = false;

            // Get the current FENROTEC configuration.
            Port<analogarray.AnalogSensorArrayState> resultPort = new Port<analogarray.AnalogSensorArrayState>();
            SpawnIterator(resultPort, GetFENROTECConfiguration);
            yield return Arbiter.Receive(false, resultPort,
                    delegate(analogarray.AnalogSensorArrayState newState)
                    {
                        _State = newState;
                    });
            if (ValidState(_State))
            {
                SaveState(_State);

                // Subscribe to the FENROTEC
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToFENROTEC);
                yield return Arbiter.Receive(false, successPort, 
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        });
            }

            donePort.Post(serviceSuccess);
            yield break;
        }

        /// <summary>
        /// Gets the current FENROTEC configuration
        /// </summary>
        /// <param name="resultPort"></param>
        /// <returns></returns>
        private IEnumerator<ITask> GetFENROTECConfiguration(Port<analogarray.AnalogSensorArrayState> resultPort)
        {
            analogarray.AnalogSensorArrayState newState = new analogarray.AnalogSensorArrayState();
            VEXRI.VEXState fenrotecState = null;
            // The old state counts only when it exists and holds a non-empty Sensors list.
            bool oldValid = (_State != null) 
                            && (_State.Sensors != null) 
                            && _State.Sensors.Count > 0;
            bool ready = false;
            int readAttempts = 0;

            // After 10 attempts the loop gives up, and the !ready branch below takes the old or the
            // default sensors.
            while (!ready && readAttempts < 10)
            {
                readAttempts++;
                yield return Arbiter.Choice(
                    _fenrotecPort.Get(),
                    delegate(VEXRI.VEXState vState)
                    {
                        fenrotecState = vState;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError(fault);
                    });

                // Readiness needs a non-empty port list and a positive ComPort; until both hold
                // the loop keeps polling.
                ready =   (fenrotecState != null)
                        && (fenrotecState.PortSensors != null)
                        && (fenrotecState.PortSensors.Sensors.Length > 0)
                        && (fenrotecState.ComPort > 0);
                if (!ready)
                {
                    LogVerbose(LogGroups.Console, "Waiting for FENROTEC to be initialized");

                    //  Wait .5 seconds to allow the FENROTEC service to initialize.
                    System.Threading.Thread.Sleep(500);
                }

            }

            newState = new analogarray.AnalogSensorArrayState();
            newState.Sensors = new List<analogsensor.AnalogSensorState>();

            // The FENROTEC service may have not been able to communicate
            // with the FENROTEC.  In this case, the FENROTEC service starts a worker 
            // thread to try to communicate with the FENROTEC.  Until then,
            // either use the existing configuration or set sensors to default
            // value.
            if (!ready)
            {
                // No communication with FENROTEC, set sensors to default values

                if (oldValid)
                {
                    // Take the current state 
                    newState = _State;
                }   
            }
            else
            {
                // Create a new sensor state.
                int hardwareIndex = 1; // Hardware identifiers are not zero.
                foreach (VEXRI.PortSensorData data in fenrotecState.PortSensors.Sensors)
                {
                    // Tansfer any configuration that was already stored
                    // away.
                    if (VEXRI.SensorDefinition.SensorType.DigitalOutput
                                                == data.Type)
                    {
                        analogsensor.AnalogSensorState newSensor =
                                    new analogsensor.AnalogSensorState();
                        // SubscribeToFENROTEC sends this identifier as the port number and the
                        // notification handler uses it minus one as the index, so it must stay the
                        // 1-based port position.
                        newSensor.HardwareIdentifier = hardwareIndex;
                        newSensor.NormalizedMeasurement = 1.0;
                        if (oldValid)
                        {
                            // See if a configuration was already set 
                            analogsensor.AnalogSensorState cfg =
                                _State.Sensors.Find(
                                    delegate(analogsensor.AnalogSensorState cfg2)
                                    {
                                        return cfg2.HardwareIdentifier ==
                                            hardwareIndex;
                                    });
                            if (cfg != null)
                            {
                            }
                        }
                        newState.Sensors.Add(newSensor);
                    }
                    // The index advances for every port, not only digital outputs, so each
                    // identifier stays the controller's 1-based port position; with outputs on
                    // ports 2 and 5 the identifiers are 2 and 5, not 1 and 2.
                    hardwareIndex++;
                }
            }

            resultPort.Post(newState);

            yield break;
        }

        /// <summary>
        /// Subscribe to the FENROTEC service
        /// </summary>
        private IEnumerator<ITask> SubscribeToFENROTEC(Port<bool> successPort)
        {
            if (!_subscribed)
            {
                // Build a custom subcription message
                VEXRI.CustomSubscribeRequestType sub =
                            new VEXRI.CustomSubscribeRequestType();
                // One definition per configured sensor, all typed as digital outputs, with the
                // hardware identifier used as the port number.
                sub.Sensors = new List<VEXRI.SensorDefinition>();
                foreach (analogsensor.AnalogSensorState cfg in _State.Sensors)
                {
                    VEXRI.SensorDefinition def = new VEXRI.SensorDefinition();
                    def.Type = VEXRI.SensorDefinition.SensorType.DigitalOutput;
                    def.Port = (VEXRI.SensorPort)cfg.HardwareIdentifier;
                    sub.Sensors.Add(def);
                }

                yield return Arbiter.Choice(
                    _fenrotecPort.SelectiveSubscribe(sub, _notificationPort),
                    delegate(SubscribeResponseType Rsp)
                    {
                        _subscribed = true;
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError("Digital output subscription failed", fault);
                        // After a fault _subscribed stays false, so the post below sends false a
                        // second time; the caller takes only the first.
                        successPort.Post(false);
                    }
                );
            }

            // This also covers a second call after an earlier success, which would activate
            // another persistent receiver on the same notification port.
            if (_subscribed)
            {
                // Subscribe to sensor notifications from the FENROTEC.
                // The receiver is persistent so every notification
                // is handled.
                MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<VEXRI.Update>(true, _notificationPort,
                    SensorNotificationHandler)), new ConcurrentReceiverGroup()));
            }

            successPort.Post(_subscribed);
            yield break;
        }

        /// <summary>
        /// Called when influenced by the FENROTEC
        /// </summary>
        /// <param name="notify"></param>
        private void SensorNotificationHandler(VEXRI.Update notify)
        {
            foreach (analogsensor.AnalogSensorState aState in _State.Sensors)
            {
                // HardwareIdentifier is 1-based, so identifier 1 reads Sensors[0]; an identifier
                // past the end of the notified port list throws here and stops this notification.
                int raw = notify.Body.PortSensors.Sensors[aState.HardwareIdentifier-1].Value;
                if (VEXRI.SensorDefinition.SensorType.DigitalOutput
                            == notify.Body.PortSensors.Sensors[aState.HardwareIdentifier - 1].Type)
                {
                    // Only a changed raw value is pushed to subscribers; the time stamp is updated
                    // on every notification either way.
                    bool changed = (aState.RawMeasurement != (double)raw);
                    aState.TimeStamp = DateTime.Now;
                    aState.RawMeasurement = (double)raw;
                    // Any nonzero raw value normalizes to 1.
                    aState.NormalizedMeasurement = (raw == 0) ? 0.0: 1;

                    // Announce changes to the subscription manager
                    if (changed)
                    {
                        SendNotification<analogarray.Replace>(_subMgrPort, _State);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Get handler for the generic analog sensor array port
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(analogarray.Get get)
        {
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// HTTP Get
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(
                     new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        /// <summary>
        /// Replace handler for generic analog sensor server
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(analogarray.Replace replace)
        {
            // If already subscribed then don't allow the change.
            if (_subscribed)
            {
                
                throw new System.InvalidOperationException("Already subscribed");
            }

            // Set the new FENROTEC configuration.
            if (ValidState(replace.Body))
            {
                _State = replace.Body;
                SaveState(_State);

                // Subscribe to the FENROTEC
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToFENROTEC);
                yield return Arbiter.Receive(false, successPort,
                        delegate(bool success)
                        {
                            if (success)
                            {
                                replace.ResponsePort.Post(
                                            DefaultReplaceResponseType.Instance);
                                // No notification because no one can have subscribed
                                // by this time.  (See check above.)
                            }
                            else
                            {
                                replace.ResponsePort.Post(
                                    Fault.FromCodeSubcodeReason(
                                        FaultCodes.Receiver,
                                        DsspFaultCodes.OperationFailed,
                                        "FENROTECDigitalOutput service " +
                                            "subscription to FENROTEC failed")
                                    );
                            }
                        });
            }
            else
            {
                throw new System.InvalidOperationException("Invalid State");
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(analogarray.Subscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // The new subscriber gets the full current state once, so it has a baseline
                    // before change notifications arrive.
                    SendNotification<analogarray.Replace>(
                        _subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(analogarray.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<analogarray.Replace>(
                        _subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
            yield break;
        }

        /// <summary>
        /// Handles Http Post requests
        /// </summary>
        /// <param name="httpPost">Http request</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            ReadFormData formRetriever = new ReadFormData(httpPost);
            _httpUtilities.Post(formRetriever);
            Activate(
                Arbiter.Choice(
                    formRetriever.ResultPort,
                    delegate(NameValueCollection parameters)
                    {
                        // Only this action is handled; any other form is answered with
                        // ExpectationFailed.
                        if (!String.IsNullOrEmpty(parameters["Action"])
                                && parameters["Action"] == "FENROTECDigitalOutput")
                        {
                            FormDigitalOutput(httpPost, parameters);
                        }
                        else
                        {

                            HttpPostFailure(httpPost, "Unknown Http Post");
                        }
                    },
                    delegate(Exception fault)
                    {
                        LogError(fault.Message);
                    }
                )
            );
            yield break;
        }

        /// <summary>
        /// Forms a request for a FENROTEC digital output.
        /// </summary>
        private void FormDigitalOutput(HttpPost httpPost, 
                    NameValueCollection parameters)
        {
            bool hardwareChanged = false;
            analogarray.AnalogSensorArrayState newConfigurations =
                                new analogarray.AnalogSensorArrayState();
            newConfigurations.Sensors =
                        new List<analogsensor.AnalogSensorState>();

             for (int i = 0; i < _State.Sensors.Count;i++)
             {
                 // The HTML form specifies the button name as button_set_
                 if (parameters["button_set_" + (i + 1)] != null
                    || parameters["SetOutput"] != null)
                 {
                    analogsensor.AnalogSensorState aState =
                             new analogsensor.AnalogSensorState();
                    // aState is the live entry in _State, not a copy, so the writes below change
                    // the published state before UpdateConfig runs.
                    aState = _State.Sensors[i];
                    double newRaw = 0;
                    // A missing or unparsable value leaves newRaw at 0, which switches the output
                    // off.
                    double.TryParse(parameters["output_set_" + (i+1)], out newRaw);
                    // Any value above 0.5 counts as on, so the output is always stored as 0 or 1.
                    bool newState = (newRaw > 0.5);
                    // oldState is read after aState was bound to the same object but before the
                    // write below, so it still holds the previous value.
                    bool oldState = (_State.Sensors[i].RawMeasurement > 0.5);
                    aState.RawMeasurement = (newState) ? 1 : 0;
                    // This copies the raw value just written (0 or 1), keeping normalized equal to
                    // raw as the contract note says.
                    aState.NormalizedMeasurement = _State.Sensors[i].RawMeasurement;
                    if (newState != oldState)
                    {
                        hardwareChanged = true;
                    }
                    newConfigurations.Sensors.Add(aState);
                }
            }

            // UpdateConfig carries every processed output, changed or not, so an unchanged output
            // is posted again to the controller.
            if (hardwareChanged)
            {
                // Post the new configurations to the notification port.
                // If changes to the hardware were required then update the
                // configuration.
                UpdateConfig updateConfig =
                           new UpdateConfig(newConfigurations);
                // UpdateConfig is exclusive while this runs inside the exclusive HTTP post path,
                // so it is queued and runs after this handler's task ends; the HTTP reply is sent
                // from its response.
                _mainPort.Post(updateConfig);
                Activate(
                    Arbiter.Choice(
                        updateConfig.ResponsePort,
                        delegate(DefaultUpdateResponseType response)
                        {
                            HttpPostSuccess(httpPost);
                        },
                        delegate(Fault fault)
                        {
                            // Only the first fault reason text goes back to the browser.
                            HttpPostFailure(httpPost, fault.Reason[0].Value);
                        }
                    )
                );

                // Save the new state.
                SaveState(_State);

            }
            else
            {
                HttpPostSuccess(httpPost);
            }
        }

        /// <summary>
        /// Respond to an http post success
        /// </summary>
        /// <param name="httpPost"></param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType httpResponseType 
                    = new HttpResponseType(HttpStatusCode.OK,
                                           _State,
                                           _transform);
            httpPost.ResponsePort.Post(httpResponseType);
        }

        /// <summary>
        /// Respond to an http post failure
        /// </summary>
        /// <param name="httpPost"></param>
        /// <param name="failureReason"></param>
        private static void HttpPostFailure(HttpPost httpPost,
                                            string failureReason)
        {
            HttpResponseType httpResponseType
                = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(httpResponseType);
        }

        /// <summary>
        /// Handles Query requests
        /// </summary>
        /// <param name="query">the query</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> QueryConfigHandler(QueryConfig query)
        {
            query.ResponsePort.Post(_State);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> UpdateConfigHandler(UpdateConfig update)
        {
            // Find the configurations to update.
            foreach (analogsensor.AnalogSensorState cfg in update.Body.Sensors)
            {
                VEXRI.SetOutputPortRequest request =
                            new VEXRI.SetOutputPortRequest();
                // A sensor not in _State is not updated locally, but its request is still sent to
                // the controller.
                analogsensor.AnalogSensorState analogCfg = FindSensor(cfg.HardwareIdentifier);
                if (analogCfg != null)
                {
                    analogCfg.RawMeasurement = cfg.RawMeasurement;
                    analogCfg.NormalizedMeasurement = cfg.NormalizedMeasurement;
                    analogCfg.TimeStamp = cfg.TimeStamp;
                }

                // Send the configuration to the FENROTEC service
                request.Body.UpdatePorts = new List<VEXRI.SetOutputPort> { new VEXRI.SetOutputPort() };
                request.Body.UpdatePorts[0].Port = (VEXRI.SensorPort)cfg.HardwareIdentifier;
                // The controller gets a boolean, so any normalized value above 0.5 switches the
                // port on.
                request.Body.UpdatePorts[0].State = (cfg.NormalizedMeasurement > 0.5);
                _fenrotecPort.Post(request);
                // The state change is expected to arrive later through SensorNotificationHandler,
                // which updates _State and notifies subscribers.
                Activate(
                    Arbiter.Choice(
                        request.ResponsePort,
                        delegate(DefaultUpdateResponseType response)
                        {
                            // Do nothing.  FENROTEC should tell us we're notified
                            // of changes through the notification mechanism.
                        },
                        delegate(Fault fault)
                        {
                            LogError("Digital output update failed", fault);
                        }
                    )
                );
            }

            // The reply is posted without waiting for the controller, so success here does not
            // mean the port changed; failures only reach the log.
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Validates the state of the analog sensor array.
        /// </summary>
        /// <remarks>
        /// Checks that the state and its sensor list are not null and that
        /// each hardware identifier is between 1 and 16.
        /// </remarks>
        /// <param name="state">state to validate</param>
        /// <returns>true if the specified state is valid.</returns>
        private static bool ValidState(analogarray.AnalogSensorArrayState state)
        {
            // Perform validation of input
            if (state != null)
            {
                if (state.Sensors != null)
                {
                    foreach (analogsensor.AnalogSensorState cfg in state.Sensors)
                    {
                        // Identifiers outside 1..16 fail, and an empty list passes.
                        if (cfg.HardwareIdentifier < 1
                            || cfg.HardwareIdentifier > 16)
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Find a sensor by hardware id
        /// </summary>
        /// <param name="hardwareIdentifier"></param>
        /// <returns></returns>
        private analogsensor.AnalogSensorState FindSensor(int hardwareIdentifier)
        {
            return _State.Sensors.Find(
                        delegate(analogsensor.AnalogSensorState cfg)
                        {
                            return cfg.HardwareIdentifier == hardwareIdentifier;
                        });
        }
    }
}
