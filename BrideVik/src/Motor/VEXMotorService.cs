/*
 * Exposes one motor on a VEX controller as a DSS service, under both its own contract and the
 * generic motor contract. On start it loads or creates configuration state, asks the VEX partner
 * to configure the selected port as continuous, and subscribes to the partner's Update
 * notifications. Only when both steps succeed does it add a receiver that copies the reported
 * motor values into the state and republishes them as generic Replace notifications. Power
 * commands from either port, or from the HTTP form, are mirrored for polarity, scaled to the
 * board's 0–255 range and sent as a one-entry motor list. Get handlers run concurrently; Replace,
 * SetMotorPower, HTTP Post and the notification receiver are registered as exclusive.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using Microsoft.Dss.Services.SubscriptionManager;

using IxreLix.Proxy;

using motor = Microsoft.Robotics.Services.Motor.Proxy;

namespace BrideVik.Motor
{
    /// <summary>
    /// VEX Service
    /// </summary>
    [DisplayName("VEX Motor")]
    [Description("Provides access to the VEX motor.")]
    [Contract(Contract.Identifier)]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/05/motor.html")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145255.aspx")]
    public class VEXMotorService : DsspServiceBase
    {
        /// <summary>
        /// Filled from the optional configuration file when it exists; Start creates and saves a
        /// default state when it does not.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Motor.Config.xml")]
        private VEXMotorState _State;

        /// <summary>
        /// The embedded XSLT is passed with every HTTP response that returns the state, so a
        /// browser receives a rendered page.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Motor.xslt")]
        string _transform = null;

        /// <summary>
        /// _main Port
        /// </summary>
        [ServicePort("VEX/Motor", AllowMultipleInstances = true)]
        private VEXMotorOperations _mainPort = new VEXMotorOperations();
        /// <summary>
        /// A second port for the generic motor contract; handlers marked with PortFieldName
        /// "_genericPort" serve it, and the HTTP Post handler also posts its SetMotorPower commands
        /// here.
        /// </summary>
        [AlternateServicePort("/motor", AllowMultipleInstances = true, AlternateContract = "http://schemas.microsoft.com/robotics/2006/05/motor.html")]
        private global::Microsoft.Robotics.Services.Motor.Proxy.MotorOperations _genericPort = new global::Microsoft.Robotics.Services.Motor.Proxy.MotorOperations();

        /// <summary>
        /// The VEX board service, which must already be running; it receives the port
        /// configuration, the subscription and the motor power requests.
        /// </summary>
        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExisting)]
        FENROTECOperations _vexPort = new FENROTECOperations();
        /// <summary>
        /// Receives the Update notifications from the subscription made in
        /// InitializeKnownConnection.
        /// </summary>
        FENROTECOperations _vexNotificationPort = new FENROTECOperations();

        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// SendNotification posts the generic Replace notifications through this subscription
        /// manager.
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Service constructor
        /// </summary>
        public VEXMotorService(DsspServiceCreationPort creationPort)
                : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Motor... ");
            // Initialize Service
            if (_State == null)
            {
                // A fresh state is saved at once so that a configuration file exists for the next
                // start.
                _State = new VEXMotorState();
                SaveState(_State);
            }

            // base.Start() will start base.MainPortInterleave
            base.Start();

            // InitializeKnownConnection reports overall success or failure on this port.
            Port<bool> resultPort = new Port<bool>();
            // Spawn the iterator on the initialization scheduler queue to allow the
            // execution to continue on a use thread.
            SpawnIterator(resultPort, InitializeKnownConnection);
            Activate(Arbiter.Receive(false, resultPort, delegate(bool success) 
            {  
                // Only the first result is taken, because the receiver is not persistent.
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    LogError(LogGroups.Console, "VEX Motor service failed to start.");
                    // A failed start makes the service drop itself.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));

            // The form-reading utility is created after the handlers are active; HttpPostHandler
            // relies on it.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        /// <summary>
        /// Called when all the partners are available after service
        /// start. This iterator configures the motor port
        /// specified in configuration state and subscribes to updates.
        /// </summary>
        /// <param name="resultPort"></param>
        /// <returns></returns>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> resultPort)
        {
            // Any failed step clears this flag, and every later step is skipped.
            bool serviceSuccess = true;

            // Without a port there is nothing to configure or read, so the service reports
            // failure.
            if (_State.MotorPort == MotorPort.MotorPort_None)
            {
                LogError(_State.Name + ": No motor port selected");
                serviceSuccess = false;
            }
            else
            {
                // Setup get data type
                SelectiveMotorConfigure sendData = new SelectiveMotorConfigure();
                sendData.Body.Motor = _State.MotorPort;
                // The partner is asked to treat this port as a continuous motor.
                sendData.Body.Type = "Continuous";
                _State.TimeStamp = DateTime.Now;

                // Send data
                _vexPort.Post(sendData);
                // The iterator waits here until the partner accepts or rejects the configuration.
                yield return Arbiter.Choice(sendData.ResponsePort, delegate(DefaultReplaceResponseType response) 
                {  }, delegate(W3C.Soap.Fault fault) {
                    serviceSuccess = false;
                    LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                });
            }
            if (serviceSuccess)
            {
                // Subscribes only to Update notifications; a fault clears the flag, so the
                // notification receiver is never added.
                yield return Arbiter.Choice(_vexPort.Subscribe(_vexNotificationPort, typeof(IxreLix.Proxy.Update)), EmptyHandler<SubscribeResponseType>, delegate(W3C.Soap.Fault f) { serviceSuccess = false; });
            }
            // The receiver joins the exclusive group, so state updates from notifications never
            // overlap other exclusive handlers.
            if (serviceSuccess)
                MainPortInterleave.CombineWith(new Interleave(
                    new ExclusiveReceiverGroup
                    (
                        Arbiter.Receive<IxreLix.Proxy.Update>(true, _vexNotificationPort, SensorNotificationHandler)
                    ),
                    new ConcurrentReceiverGroup()));

            // Posted exactly once, whether the steps succeeded or failed, so the handler in Start
            // always runs.
            resultPort.Post(serviceSuccess);
            yield break;
        }

        /// <summary>
        /// Converts the board value for this port back to a power between −1 and 1, and notifies
        /// subscribers only when that value differs from the one derived from the previous power.
        /// </summary>
        private void SensorNotificationHandler(IxreLix.Proxy.Update notify)
        {
            if (_State.MotorPort != MotorPort.MotorPort_None)
            {
                // The numeric value of MotorPort minus one is used as the index into the reported
                // motor list.
                int newValue = notify.Body.Motors.Motors[(int)(_State.MotorPort) - 1].Value;
                // The board holds the reversed value when polarity is reversed, so it is mirrored
                // around 127 to match the unreversed power kept in the state.
                if (_State.ReversePolarity) newValue = 254 - newValue;

                // The previous power is mapped back onto the board scale for comparison; a power
                // of 0 gives 127.
                int oldValue = (int)(_State.CurrentPower * 127.0 + 127.0);
                // For example, a previous power of 0 and a board value of 127 are equal, so the
                // state is refreshed but no notification is sent.
                bool changed = (newValue != oldValue);

                _State.TimeStamp = DateTime.Now;
                // The same value then becomes the stored power; a board value of 191 gives (191 −
                // 127) / 127 ≈ 0.504.
                _State.CurrentPower = (((double)newValue) - 127) / 127;

                if (changed)
                {
                    Microsoft.Robotics.Services.Motor.Proxy.MotorState genericState = new Microsoft.Robotics.Services.Motor.Proxy.MotorState();
                    // Subscribers receive the whole state converted to the generic motor form.
                    SendNotification<global::Microsoft.Robotics.Services.Motor.Proxy.Replace>(_subMgrPort, _State.ToGenericState(genericState));
                }
            }
        }

        #region Service Handlers

        /// <summary>
        /// VEX Get handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // The live state object is posted as the response.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Generic Get handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> MotorGetHandler(global::Microsoft.Robotics.Services.Motor.Proxy.Get get)
        {
            // Create generic state
            Microsoft.Robotics.Services.Motor.Proxy.MotorState genericState = new Microsoft.Robotics.Services.Motor.Proxy.MotorState();
            // convert to generic
            get.ResponsePort.Post(_State.ToGenericState(genericState));
            // Generic clients see the state only after conversion by ToGenericState.
            yield break;
        }

        /// <summary>
        /// HTTP Get handler
        /// </summary>
        /// <param name="httpGet">GET request message</param>
        /// <returns>Enumerator</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Returning xslt for the data
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            // The same state and transform are served on both ports.
            yield break;
        }

        /// <summary>
        /// Performs actions when requests come in via HTTP Post (from a web browser).
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The form fields are read asynchronously by the HTTP utilities service, and the reply
            // is sent from the resulting callbacks.
            ReadFormData readFormData = new ReadFormData(httpPost);
            _httpUtilities.Post(readFormData);

            Activate(Arbiter.Choice(readFormData.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // The name is updated only when the field is present.
                    if (parameters["Name"] != null)
                    {
                        _State.Name = parameters["Name"];
                    }
                    bool changed = false;
                    // An HTML checkbox sends its field only when ticked, so a missing field means
                    // the polarity is not reversed.
                    bool reversePolarity = false;
                    if (parameters["ReversePolarity"] != null)
                    {
                        reversePolarity = true;
                    }
                    if (reversePolarity != _State.ReversePolarity)
                    {
                        changed = true;
                    }
                    // The polarity is stored before the power command is built, so
                    // SetMotorPowerHandler mirrors the new power with the new setting.
                    _State.ReversePolarity = reversePolarity;
                    double power = _State.CurrentPower;
                    if (parameters["Power"] != null)
                    {
                        // If the text cannot be parsed, TryParse sets the power to 0.
                        double.TryParse(parameters["Power"], out power);
                        if (power != _State.CurrentPower)
                        {
                            changed = true;
                        }
                        // The stored power is set here, before the command below is handled.
                        _State.CurrentPower = power;
                        _State.TimeStamp = DateTime.Now;
                    }
                    if (changed)
                    {
                        // The command goes through the generic port, so the conversion and the
                        // board request happen in SetMotorPowerHandler, as they do for any other
                        // client.
                        Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower mCmd = new Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower();
                        mCmd.Body.TargetPower = power;
                        _genericPort.Post(mCmd);
                        // The browser gets its reply only after the command is acknowledged; on a
                        // fault it gets the first fault reason.
                        Activate(
                            Arbiter.Choice(
                                Arbiter.Receive(
                                    false, 
                                    mCmd.ResponsePort, 
                                    delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); }
                                ),
                                Arbiter.Receive(
                                    false, 
                                    mCmd.ResponsePort, 
                                    delegate(W3C.Soap.Fault fault) { HttpPostFailure(httpPost, fault.Reason[0].Value); }
                                )
                            )
                        );

                    }
                    else
                    {
                        // With nothing changed, no command is sent and the current state is
                        // returned.
                        HttpPostSuccess(httpPost);
                    }
                },
                delegate(System.Exception fault)
                {
                    LogError(fault.Message);
                    // A failure while reading the form is logged and returned to the browser as a
                    // failed request.
                    HttpPostFailure(httpPost, fault.Message);
                }
            ));
            yield break;
        }

        void HttpPostSuccess(HttpPost httpPost)
        {
            // Returns the updated state with the transform, as a GET does.
            HttpResponseType rsp = new HttpResponseType(HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(rsp);
        }

        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // Replies with status 417 and only the reason text, with no state or transform.
            HttpResponseType rsp = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(rsp);
        }
        /// <summary>
        /// VEX Replace handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(global::Microsoft.Robotics.Services.Motor.Proxy.Replace replace)
        {
            // convert to VEXMotorState
            _State.FromGenericState(replace.Body);
            // Persisting makes the replaced values, port and polarity included, the configuration
            // used at the next start.
            SaveState(_State);
            replace.ResponsePort.Post(Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Handles SetMotorPower operation
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SetMotorPowerHandler(global::Microsoft.Robotics.Services.Motor.Proxy.SetMotorPower setMotorPower)
        {
            // Stored unmirrored; only the value sent to the board is inverted for reversed
            // polarity.
            double power = setMotorPower.Body.TargetPower;

            // Reverse polarity if set
            if (_State.ReversePolarity) power = -1 * power;

            _State.CurrentPower = setMotorPower.Body.TargetPower;
            _State.TimeStamp = DateTime.Now;

            // Maps −1…1 onto 0…254 with 127 as stop; 0.5 gives Round(63.5) = 64, then 191, and
            // reversed −0.5 gives −64, then 63.
            int motorPower = (int)Math.Round(power*127);
            motorPower += 127;
            // Clamping affects only powers outside −1…1; 2 gives 381, which becomes 255.
            if (motorPower < 0) motorPower = 0;
            if (motorPower > 255) motorPower = 255;

            SetMotor motor = new SetMotor();
            motor.Motor = _State.MotorPort;
            motor.Power = motorPower;
                            
            SetMotorList motorList = new SetMotorList();
            motorList.Motors = new List<SetMotor>();
            motorList.Motors.Add(motor);
            
            // Both outcomes of the board request are ignored, because the caller has already been
            // answered.
            Activate(
                Arbiter.Choice(
                    _vexPort.SetMotorRequest(motorList),
                    delegate(DefaultUpdateResponseType status) { },
                    delegate(W3C.Soap.Fault fault) { }
                )
            );

            // The reply is posted without waiting for the board request to finish.
            setMotorPower.ResponsePort.Post(DefaultUpdateResponseType.Instance);

            yield break;
        }
        #endregion
    }
}
