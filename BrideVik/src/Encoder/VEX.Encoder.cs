using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Ccr.Core;
using W3C.Soap;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

//VEX Module Definitions
using IxreLix.Proxy;

//Roboticos Services Module Definitions
using RoboticsService = Microsoft.Robotics.Services.Encoder.Proxy;

namespace BrideVik.Encoder
{
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    [Contract("http://schemas.ixrelix.com/2011/09/bridevik.encoder.html")]
    [AlternateContract(RoboticsService.Contract.Identifier)]
    [DisplayName("VEX Encoder")]
    [Description("Provides access to the VEX motor encoder.")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145252.aspx")]
    public class VEXEncoderService : DsspServiceBase
    {
        #region Attributes
        [EmbeddedResource("BrideVik.Config.Encoder.xslt")]
        string _transform = null;

        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Encoder.Config.xml")]
        VEXEncoderState _State = null;

        [ServicePort("/VEX/Encoder", AllowMultipleInstances = true)]
        VEXEncoderOperations _mainPort = new VEXEncoderOperations();

        [AlternateServicePort("/encoder", AllowMultipleInstances = true, AlternateContract = RoboticsService.Contract.Identifier)]
        RoboticsService.EncoderOperations _genericPort = new RoboticsService.EncoderOperations();

        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        IxreLix.Proxy.FENROTECOperations _vexPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// Notification port for the VEX contract
        /// </summary>
        IxreLix.Proxy.FENROTECOperations _notificationPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// Handler port for the DSSP Http utilities
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExisting, Optional = false)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs an VEX Encoder service
        /// </summary>
        /// <param name="creationPort">The creation port.</param>
        public VEXEncoderService(DsspServiceCreationPort creationPort) : base(creationPort) { }
        #endregion

        #region Start method
        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Encoder... ");
            // With no configuration file, defaults are created and saved so a state file exists
            // for later editing.
            if (_State == null)
            {
                _State = new VEXEncoderState();
                SaveState(_State);
            }

            //Start the base 
            base.Start();

            //Create a success port for some asynchronous behavior
            Port<bool> initializeDeviceSuccessPort = new Port<bool>();
            // Initialization runs as a separate iterator so Start can return. Its result arrives
            // on the success port and is handled below.
            SpawnIterator<Port<bool>>(initializeDeviceSuccessPort, InitializeKnownConnection);

            Activate(
                Arbiter.Receive(false, initializeDeviceSuccessPort, delegate(bool success)
                {
                    if (success)
                    {
                        LogInfo(LogGroups.Console, "Service uri: " );
                    }
                    else
                    {
                        // The service cannot work without the controller setup, so a failed start
                        // drops it instead of leaving it running idle.
                        LogError(LogGroups.Console, "VEX Encoder service failed to start.");
                        //Drop
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }
                )
            );
            //Start the HTTP utility service
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }
        #endregion

        #region Initialization Handlers
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> resultPort)
        {
            bool serviceSuccess = true;

            //Reset the interrupt port
            //Failing out if the port isn't set (options range from 0-8, 0 is not a valid port)
            if (_State.InterruptPort == InterruptPort.InterruptPort_None)
            {
                // No subscription is attempted when no port is set; the failure is reported to
                // Start, which drops the service.
                serviceSuccess = false;
            }
            else
            {
                //Reading the interrupt port to clear it for consistent TicksSinceReset initialization
                SelectiveInterruptConfigure resetInterruptPort = new SelectiveInterruptConfigure();
                // The interrupt port comes from saved state. None was rejected above, so only a
                // real port is sent to the controller.
                resetInterruptPort.Body.Interrupt = _State.InterruptPort;
                // Configuring the port as a counter is what makes its readings a running tick
                // value.
                resetInterruptPort.Body.Type = SensorDefinition.SensorType.Encoder;

                //Resetting the interrupt port
                _vexPort.Post(resetInterruptPort);
                // Waits for the controller's reply before subscribing. This way the counter has
                // been reset before any notification arrives and TicksSinceReset starts from a
                // known reading.
                yield return Arbiter.Choice
                (
                    resetInterruptPort.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                        //Nothing to do here, simply receiving the pending response
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError("Failed to reset interrupt port", fault);
                        serviceSuccess = false;
                    }
                );
            }

            //Finish up if we've already failed
            if (serviceSuccess)
            {
                // Cleared here so the overall result becomes true only if the subscription step
                // below reports success.
                serviceSuccess = false;

                //At this stage we're good, so save our state
                SaveState(_State);

                Port<bool> subscribeSuccess = new Port<bool>();
                SpawnIterator<Port<bool>>(subscribeSuccess, SubscribeToVEX);

                // Waits for SubscribeToVEX to finish before reporting, so Start sees the combined
                // result of the reset and the subscription.
                yield return Arbiter.Receive(false, subscribeSuccess,
                                delegate(bool subSuccess)
                                {
                                    serviceSuccess = subSuccess;
                                }
                                );
            }

            // This is the only result Start waits for. False makes Start drop the service.
            resultPort.Post(serviceSuccess);
            yield break;
        }

        /// <summary>
        /// Subscribe to the encoder
        /// </summary>
        /// <param name="successPort"></param>
        /// <returns></returns>
        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            CustomSubscribeRequestType subscription = new CustomSubscribeRequestType();
            SensorDefinition digital = null;
            bool subscribed = false;

            digital = new SensorDefinition();

            subscription.Sensors = new List<SensorDefinition>();

            digital.Type = SensorDefinition.SensorType.Encoder;
            digital.Port = SensorPort.SensorPort_1;  //always use digital port 1 to avoid OS errors
            // The subscription watches the same interrupt port that was configured as a counter
            // during initialization.
            digital.Interrupt = _State.InterruptPort;
            subscription.Sensors.Add(digital);

            yield return Arbiter.Choice(
                _vexPort.SelectiveSubscribe(subscription, _notificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    //Subscription successful - setup a handler for the result notifications
                    MainPortInterleave.CombineWith(
                        new Interleave(
                            new ExclusiveReceiverGroup(
                                Arbiter.Receive(true, (Port<Update>)_notificationPort, SensorNotificationHandler)),
                            new ConcurrentReceiverGroup()));
                    subscribed = true;
                },

                delegate(W3C.Soap.Fault fault)
                {
                    LogError("Digital output subscription failed", fault);
                    successPort.Post(false);
                }
            );

            //Return the result of this service's subscription
            successPort.Post(subscribed);
        }

        /// <summary>
        /// Handler for VEX sensor packet notifications
        /// </summary>
        /// <param name="notify"></param>
        public void SensorNotificationHandler(IxreLix.Proxy.Update notify)
        {
            //Quit if for some reason the interrupt port isn't defined - this should never happen.
            if (_State.InterruptPort == InterruptPort.InterruptPort_None)
            {
                LogError(_State.Name + ": No interrupt port selected");
                // The notification is answered with a fault rather than left pending, and no state
                // is changed.
                notify.ResponsePort.Post(W3C.Soap.Fault.FromException(new ArgumentException(string.Format("Invalid Interrupt Port: {0}", notify.Body.InterruptSensors))));
                return;
            }

            //Update timestamp
            _State.TimeStamp = DateTime.Now;

            //Update the current reading
            int tick = (int)notify.Body.InterruptSensors.Sensors[(int)_State.InterruptPort - 1].Value;
            // The tick value is a running raw count, so the change is measured against the last
            // value read. For example, a last read of 10 and a new value of 7 gives -3.
            int tickCount = tick - _State.TicksLastRead;

            // The absolute value makes movement in either direction add to TicksSinceReset. In the
            // example above, 3 is added, so this total never decreases between resets.
            _State.TicksSinceReset += Math.Abs(tickCount);
            // Stores the raw value so the next notification's change is measured from here. Reset
            // leaves this alone, so counting continues smoothly after a reset.
            _State.TicksLastRead = tick;
            _State.CurrentReading = tick;

            // The reading is folded into 90 ticks per turn. For example, 135 becomes 45. In C#, %
            // keeps the sign of the dividend, so a negative reading gives a negative remainder.
            _State.CurrentAngle = _State.CurrentReading % 90;
            // Converts the folded ticks to radians over a full turn. For example, 45 gives
            // 2π·45/90 = π, and 0 gives 0.
            _State.CurrentAngle = (2 * Math.PI * _State.CurrentAngle) / 90.0;

            //Sending a notification for the sensor reading reset
            RoboticsService.UpdateTickCount tickNotification = new RoboticsService.UpdateTickCount(new RoboticsService.UpdateTickCountRequest(DateTime.Now, _State.TicksSinceReset));
            SendNotification<RoboticsService.UpdateTickCount>(_subMgrPort, tickNotification);
        }
        #endregion

        #region Service Handlers
        /// <summary>
        /// Update handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> UpdateTickCountHandler(RoboticsService.UpdateTickCount updateTickCount)
        {
            // Only CurrentReading is set here. TicksSinceReset, TicksLastRead and the angle keep
            // their values until the next sensor notification.
            _State.CurrentReading = updateTickCount.Body.Count;
            updateTickCount.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Handles Get requests
        /// </summary>
        /// <param name="get">the get request</param>
        /// <returns>
        /// an enumerator over a sequence of ITask objects that can yield back
        /// the control flow to the CCR scheduler.
        /// </returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Handles Get requests
        /// </summary>
        /// <param name="get">the get request</param>
        /// <returns>
        /// an enumerator over a sequence of ITask objects that can yield back
        /// the control flow to the CCR scheduler.
        /// </returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(RoboticsService.Get get)
        {
            RoboticsService.EncoderState currentState = new RoboticsService.EncoderState();

            // A fresh generic state is filled from current state for each request, so callers of
            // the generic contract get a separate object.
            get.ResponsePort.Post(_State.ToGenericState(currentState));
            yield break;
        }

        /// <summary>
        /// Handles HTTP Get requests
        /// </summary>
        /// <param name="get">the get request</param>
        /// <returns>
        /// an enumerator over a sequence of ITask objects that can yield back
        /// the control flow to the CCR scheduler.
        /// </returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        /// <summary>
        /// Http Post Handler
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            //Using helper object DSPHttpUtility to read query strings
            ReadFormData helper = new ReadFormData(httpPost);
            _httpUtilities.Post(helper);
            // The response is posted from these delegates once the form data has been read, not
            // when this handler returns.
            Activate(
                    Arbiter.Choice(
                    helper.ResultPort,
                    delegate(System.Collections.Specialized.NameValueCollection parameters)
                    {
                        // Only Name can be changed by a form post; an absent field leaves it
                        // unchanged and other fields are ignored.
                        if (parameters["Name"] != null)
                        {
                            _State.Name = parameters["Name"];
                        }
                        HttpPostSuccess(httpPost);
                    },
                    delegate(Exception fault)
                    {
                        LogError(fault.Message);
                        HttpPostFailure(httpPost, fault.Message);
                    }
                )
            );
            yield break;
        }

        /// <summary>
        /// returns boiler plate confirmation page
        /// </summary>
        /// <param name="httpPost"></param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// returns boiler plate failure page
        /// </summary>
        /// <param name="httpPost"></param>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // The failure page carries only the reason text, not the state.
            HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Handles Reset requests
        /// </summary>
        /// <param name="reset">the reset request</param>
        /// <returns>
        /// an enumerator over a sequence of ITask objects that can yield back
        /// the control flow to the CCR scheduler.
        /// </returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ResetHandler(RoboticsService.Reset reset)
        {
            // Only the count since reset is cleared. The raw reading and the last value read are
            // kept, so the next change is still measured correctly.
            _State.TicksSinceReset = 0;
            reset.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Handles Replace requests
        /// </summary>
        /// <param name="replace">the replace request</param>
        /// <returns>
        /// an enumerator over a sequence of ITask objects that can yield back
        /// the control flow to the CCR scheduler.
        /// </returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(RoboticsService.Replace replace)
        {
            W3C.Soap.Fault replaceError;

            // The hardware identifier must equal the configured interrupt port number. A replace
            // cannot move the encoder to a different port.
            if ((int)_State.InterruptPort != replace.Body.HardwareIdentifier)
            {
                replaceError = W3C.Soap.Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
                replace.ResponsePort.Post(replaceError);
            }else{
                // State is replaced, then saved, then sent to subscribers, so stored state and
                // notifications agree.
                _State.FromGenericState(replace.Body);
                SaveState(_State);

                RoboticsService.EncoderState currentState = new RoboticsService.EncoderState();
                SendNotification<RoboticsService.Replace>(_subMgrPort, _State.ToGenericState(currentState));
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }

            yield break;
        }

        /// <summary>
        /// Handles Subscribe requests
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        /// <returns>
        /// an enumerator over a sequence of ITask objects that can yield back
        /// the control flow to the CCR scheduler.
        /// </returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(RoboticsService.Subscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    RoboticsService.EncoderState currentState = new RoboticsService.EncoderState();
                    _State.ToGenericState(currentState);

                    // The current state is sent only to the new subscriber, so it starts with a
                    // full snapshot before tick updates arrive.
                    SendNotification<RoboticsService.Replace>(_subMgrPort, subscribe.Body.Subscriber, new RoboticsService.Replace(currentState));
                },
                delegate(Exception fault)
                {
                    // On failure the error is only logged; SubscribeHelper is given the response
                    // port and state is unchanged.
                    LogError(fault);
                }
            );
        }


        /// <summary>
        /// Handles ReliableSubscribe requests
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        /// <returns>
        /// an enumerator over a sequence of ITask objects that can yield back
        /// the control flow to the CCR scheduler.
        /// </returns>
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(Microsoft.Dss.Core.Attributes.ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(RoboticsService.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    RoboticsService.EncoderState currentState = new RoboticsService.EncoderState();
                    _State.ToGenericState(currentState);

                    // The reliable subscriber also gets an initial snapshot of state, sent only to
                    // it.
                    SendNotification<RoboticsService.Replace>(_subMgrPort, subscribe.Body.Subscriber, new RoboticsService.Replace(currentState));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }
        #endregion
    }
}
