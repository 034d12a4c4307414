/*
 * Exposes one analog input of a VEX controller as a DSS service that answers both its own contract
 * and the generic AnalogSensor contract. On start it asks the IxreLix partner to configure the
 * chosen sensor port as an analog input, and only if that succeeds does it subscribe to that
 * partner's updates for the port. Update notifications rewrite the stored raw value and timestamp,
 * and changes are pushed to subscribers through the subscription manager. Get, HttpGet, HttpPost
 * and Replace all read or modify the single shared _State object, which is also saved whenever
 * configuration or a Replace changes it. If configuration or subscription fails, the service drops
 * itself.
 */
namespace BrideVik.AnalogInput
{
    using Integration = System.ComponentModel;
    using Ccr = Microsoft.Ccr.Core;
    using Dss = Microsoft.Dss.Core.Attributes;
    using Xml = System.Xml;
    using AnalogSensor = Microsoft.Robotics.Services.AnalogSensor.Proxy;

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Security;
    using System.Net;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.DsspHttpUtilities;
    using IxreLix = IxreLix.Proxy;
    using W3C.Soap;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp.Utilities;
    using Microsoft.Dss.Services.SubscriptionManager;




    /// <summary>
    /// Implementation class for BrideVik
    /// </summary>
    [Integration.DisplayName("VEX Analog Input")]
    [Integration.Description("Provides access to the VEX Analog Input.")]
    [Contract(Contract.Identifier)]
    [AlternateContract(AnalogSensor.Contract.Identifier)]
    [DssCategoryAttribute("http://schemas.robotkit.example/categories/robotics/controller/controller.html")]
    [DssServiceDescriptionAttribute("http://msdn.microsoft.com/en-us/library/dd145244.aspx")]
    public class VEXAnalogInput : DsspServiceBase
    {
        /// <summary>
        /// _state
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.AnalogInput.config.xml")]
        private AnalogInputState _State = new AnalogInputState();

        /// <summary>
        /// VEX Analog Input main service port
        /// </summary>
        [ServicePort("/VEX/AnalogInput", AllowMultipleInstances = true)]
        private VEXAnalogInputOperations _mainPort = new VEXAnalogInputOperations();

        /// <summary>
        /// Second port for the generic AnalogSensor contract; handlers tagged with PortFieldName
        /// "_genericPort" receive messages sent to this alternate address and answer them from the
        /// same _State.
        /// </summary>
        [AlternateServicePort(
            "/analogsensor",
            AllowMultipleInstances = true,
            AlternateContract = AnalogSensor.Contract.Identifier)]
        private AnalogSensor.AnalogSensorOperations _genericPort = new AnalogSensor.AnalogSensorOperations();

        /// <summary>
        /// XSLT loaded from the embedded resource and passed with the state in HTTP responses, so
        /// browsers get a formatted page for both HttpGet and a successful HttpPost.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.AnalogInput.xslt")]
        string _transform = string.Empty;

        /// <summary>
        /// VEX Partner
        /// </summary>
        [Partner("VEX", 
            Contract = IxreLix.Contract.Identifier, 
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
            Optional = false)]
        private IxreLix.FENROTECOperations _vexPort = new IxreLix.FENROTECOperations();

        /// <summary>
        /// Separate port handed to SelectiveSubscribe so partner updates arrive here, apart from
        /// request traffic on _vexPort; no receiver listens on it until the subscription has
        /// succeeded.
        /// </summary>
        private IxreLix.FENROTECOperations _vexNotificationPort = new IxreLix.FENROTECOperations();

        /// <summary>
        /// Replaced in Start by an instance bound to this service's environment; HttpPostHandler
        /// posts form-read requests to that instance.
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Subscription manager that keeps the subscriber list; every SendNotification in this
        /// class goes through it, either to all subscribers or to one named subscriber.
        /// </summary>
        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, 
            CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();



        /// <summary>
        /// Default Service Constructor
        /// </summary>
        public VEXAnalogInput(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Analog Input... ");

            // 1. load state
            if (_State == null)
            {
                // No stored configuration was found, so a default state is created and persisted
                // at once; its sensor port then decides whether initialization can succeed.
                _State = new AnalogInputState();
                SaveState(_State);
            }

            // 2. base service start
            base.Start();



            // Receives the single success flag posted by InitializeKnownConnection; the receive is
            // non-persistent because the flag is posted only once.
            Port<bool> initPort = new Port<bool>();
            SpawnIterator(initPort, InitializeKnownConnection);
            Activate(
                Arbiter.Receive(false, initPort,
                    delegate(bool success)
                    {
                        if (success)
                            LogInfo(LogGroups.Console, "Service uri: ");
                        else
                        {
                            LogError(LogGroups.Console, "VEX Analog Input service failed to start.");
                            // Posting a drop to its own main port ends the service through
                            // DropHandler instead of leaving it running with no sensor data.
                            _mainPort.Post(new DsspDefaultDrop());
                        }
                    }));

            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        /// <summary>
        /// Initialize a connection with the VEX Bridge without the Visual Programming Language initializing the connection.
        /// </summary>
        /// <param name="donePort">notification port</param>
        /// <returns>iterator</returns>
        private IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;

            // With no sensor port chosen there is nothing to configure or subscribe to, so both
            // steps are skipped and failure is reported.
            if (_State.SensorPort == IxreLix.SensorPort.SensorPort_None)
            {
                LogError(_State.Name + ": No sensor port selected");
                serviceSuccess = false;
            }
            else
            {
                // Tells the partner to treat this port as an analog input; subscribing only makes
                // sense after the partner has accepted this.
                IxreLix.SelectivePortConfigure configurePort = new IxreLix.SelectivePortConfigure();
                configurePort.Body.Port = _State.SensorPort;
                configurePort.Body.Type = IxreLix.SensorDefinition.SensorType.AnalogInput;
                _vexPort.Post(configurePort);

                // The iterator pauses here until the partner replies; a fault clears
                // serviceSuccess, which skips the subscribe step below.
                yield return Arbiter.Choice<DefaultReplaceResponseType, Fault>(
                    configurePort.ResponsePort,
                    delegate(DefaultReplaceResponseType response) { },
                    delegate(Fault fault) 
                        { 
                            serviceSuccess = false;
                            LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                        });
            }

            if (serviceSuccess)
            {
                // Cleared so that the outcome of SubscribeToVEX alone sets the final result; if no
                // reply came, the service would report failure.
                serviceSuccess = false;

                // Persists the configuration that the partner has just accepted.
                SaveState(_State);
                
                Port<bool> subscribePort = new Port<bool>();
                SpawnIterator(subscribePort, SubscribeToVEX);
                yield return Arbiter.Receive(
                        false,
                        subscribePort,
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        });
            }

            // Reached on every path, so Start's receiver always gets exactly one result.
            donePort.Post(serviceSuccess);
        }

        /// <summary>
        /// Subscribe to the VEX service port
        /// </summary>
        /// <param name="successPort">done port</param>
        /// <returns></returns>
        private IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // The request holds a single sensor definition naming this service's port as an analog
            // input, which limits the subscription to that port.
            var subscribeRequest = new IxreLix.CustomSubscribeRequestType();
            subscribeRequest.Sensors = new List<IxreLix.SensorDefinition>();
            IxreLix.SensorDefinition localSubscribeDef = new IxreLix.SensorDefinition();
            localSubscribeDef.Type = IxreLix.SensorDefinition.SensorType.AnalogInput;
            localSubscribeDef.Port = _State.SensorPort;
            subscribeRequest.Sensors.Add(localSubscribeDef);

            // On success, a persistent exclusive receiver for Update messages is merged into the
            // main interleave, so SensorNotificationHandler never runs at the same time as
            // exclusive handlers such as Get or Replace; posting true then completes
            // initialization.
            yield return Arbiter.Choice(
                _vexPort.SelectiveSubscribe(subscribeRequest, _vexNotificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    // activate the arbiter for the VEX update notifications
                    MainPortInterleave.CombineWith(
                        new Interleave(
                            new ExclusiveReceiverGroup
                            (
                                Arbiter.Receive<IxreLix.Update>(
                                    true,
                                    _vexNotificationPort,
                                    SensorNotificationHandler)
                            ),
                            new ConcurrentReceiverGroup()
                            )
                    );
                    successPort.Post(true);

                },
                delegate(Fault fault)
                {
                    LogError("Analog Input subscription failed", fault);
                    successPort.Post(false);
                });
        }

        /// <summary>
        /// Updates the sensor state on notification that the VEX service data has been updated
        /// </summary>
        /// <param name="notify">notify</param>
        private void SensorNotificationHandler(IxreLix.Update notify)
        {
            if (_State.SensorPort == IxreLix.SensorPort.SensorPort_None)
                return;

            // Sensor ports are numbered from one while the Sensors list is indexed from zero, so a
            // port whose numeric value is 3 reads Sensors[2].
            Int32 newValue = notify.Body.PortSensors.Sensors[(int)_State.SensorPort - 1].Value;

            // The comparison must happen before the assignment below overwrites the old value.
            bool changed =  !(_State.RawMeasurement == newValue);

            // The timestamp is refreshed on every notification, even when the value is the same;
            // only a changed value triggers a notification.
            _State.TimeStamp = DateTime.Now;
            _State.RawMeasurement = newValue;

            // If the value changed, send update notifications to any subscribers.
            if (changed)
            {
                // A fresh generic state is filled from _State for each notification, so
                // subscribers receive a snapshot rather than the live object.
                var genericState = new AnalogSensor.AnalogSensorState();
                SendNotification<AnalogSensor.Replace>(_subMgrPort, _State.ToGenericState(genericState));
            }
        }

        /// <summary>
        /// Handle VEXAnalogInput messages
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Replies with the live state object; the exclusive behavior keeps notifications and
            // Replace from writing to it while the reply is posted.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Handle VEXAnalogInput messages
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> GetHandler(AnalogSensor.Get get)
        {
            // Callers of the generic contract get an AnalogSensorState built from _State instead
            // of the native state type.
            var genericState = new AnalogSensor.AnalogSensorState();
            get.ResponsePort.Post(_State.ToGenericState(genericState));
            yield break;
        }

        /// <summary>
        /// Handle Http Get messages to the Default port or the AnalogSensor port.
        /// </summary>
        /// <param name="get">Standard Http Get request</param>
        /// <returns>A stream of asynchronous operation classes</returns>
        /// <remarks>This higher order service supports multiple Http interfaces and alternate 
        /// XSLT transforms</remarks>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet get)
        {
            // Requests on either port get the native state, not the generic form, together with
            // the XSLT transform.
            get.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;

        }

        /// <summary>
        /// HttpPost handler
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Reading the form is delegated to the HTTP utilities service; the handler returns at
            // once and the reply is posted later by whichever branch of the choice runs.
            ReadFormData form = new ReadFormData(httpPost);
            _httpUtilities.Post(form);
            Activate(
                Arbiter.Choice(
                    form.ResultPort,
                    delegate(NameValueCollection parameters)
                    {
                        // Name is the only form field used; when it is absent, the current name
                        // stays unchanged.
                        if (parameters["Name"] != null)
                            _State.Name = parameters["Name"];
                        HttpPostSuccess(httpPost);
                    },
                    delegate(Exception fault)
                    {
                        LogError(fault.Message);
                        HttpPostFailure(httpPost, fault.Message);
                    }));
            yield break;
        }

        /// <summary>
        /// Handles a successful Http POST
        /// </summary>
        /// <param name="httpPost">the original operation message</param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // The reply shows the state after the update, rendered with the same transform as
            // HttpGet.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _State, _transform);

            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Handles a failed Http POST
        /// </summary>
        /// <param name="httpPost">the original operation message</param>
        /// <param name="failureReason">the reason that the Post failed</param>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // The failure reply carries only the reason text and no state.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }


        /// <summary>
        /// Handle replace messages to the AnalogSensor port
        /// </summary>
        /// <param name="replace"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(AnalogSensor.Replace replace)
        {
            // The body's HardwareIdentifier must equal the numeric value of the configured port,
            // so the port cannot be changed through Replace; a mismatch gets a fault and the state
            // is left as it was.
            if (!((int)_State.SensorPort == replace.Body.HardwareIdentifier))
            {
                Fault fault = Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
                replace.ResponsePort.Post(fault);
            }
            else
            {
                // Applies the new values, persists them and notifies all subscribers before
                // replying, so the caller's success reply comes after subscribers have been sent
                // the new state.
                _State.FromGenericState(replace.Body); 
                SaveState(_State);
                var genericState = new AnalogSensor.AnalogSensorState();
                SendNotification<AnalogSensor.Replace>(_subMgrPort, _State.ToGenericState(genericState));
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }

            yield break;
        }


        /// <summary>
        /// Handle subscribe messages to the AnalogSensor port
        /// </summary>
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> SubscribeHandler(AnalogSensor.Subscribe subscribe)
        {

            // SubscribeHelper registers the subscriber with the subscription manager and replies
            // to the caller; on success, the current state is sent to that subscriber alone so it
            // starts with a value instead of waiting for the next change.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    var genericState = new AnalogSensor.AnalogSensorState();
                    SendNotification<AnalogSensor.Replace>(_subMgrPort, subscribe.Body.Subscriber, 
                        new AnalogSensor.Replace(_State.ToGenericState(genericState)));
                },
                null 
                );
            yield break;
        }

        /// <summary>
        /// Handle reliable subscribe messages to the AnalogSensor port
        /// </summary>
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> ReliableSubscribeHandler(AnalogSensor.ReliableSubscribe subscribe)
        {

            // Same flow as SubscribeHandler for reliable subscriptions: register, then send the
            // current generic state to the new subscriber only.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    var genericState = new AnalogSensor.AnalogSensorState();
                    SendNotification<AnalogSensor.Replace>(_subMgrPort, subscribe.Body.Subscriber, 
                        new AnalogSensor.Replace(_State.ToGenericState(genericState)));
                },
                null 
                );
            yield break;
        }


        /// <summary>
        /// Drop Handler
        /// </summary>
        /// <param name="drop"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        [ServiceHandler(ServiceHandlerBehavior.Teardown, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            // since this is a higher-order service, the base class code should execute last
            base.DefaultDropHandler(drop);
            // Teardown runs on a drop from either port, including the self-drop that Start posts
            // when initialization fails.
            yield break;
        }
    }
}
