/*
 * Runs a robotics service that drives a two-wheel differential base through a VEX controller
 * partner. It answers both its own contract and the generic drive contract on two ports, and their
 * handlers share one state object. Start loads or creates that state, configures both wheel motors
 * as continuous, then activates the handlers. Speed, stop and web-form requests are turned into
 * SetDrivePower messages posted back to the generic port, so every path that moves the wheels ends
 * in SetDrivePowerHandler. That handler clamps the powers, maps them to the controller's 0–255
 * range and sends one motor list, while state changes are broadcast to subscribers through the
 * subscription manager partner.
 */
using System;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using W3C.Soap;

using xml = System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Net;

using drive = Microsoft.Robotics.Services.Drive.Proxy;
using vex = IxreLix.Proxy;

namespace BrideVik.Drive
{

    /// <summary>
    /// Implementation class for VEX two-wheel differential drive
    /// </summary>
    [Contract(Contract.Identifier)]
    [AlternateContract(Microsoft.Robotics.Services.Drive.Proxy.Contract.Identifier)]
    [DisplayName("VEX Drive")]
    [Description("Controls the VEX motor configuration as a two-wheel differential drive.")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145254.aspx")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    public class IxdeTixService : DsspServiceBase
    {
        /// <summary>
        /// XSLT stylesheet loaded from an embedded resource; it is attached to the state in HTTP
        /// GET responses and in successful HTTP POST responses.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Drive.xslt")]
        string _transform = null;

        /// <summary>
        /// Service state
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Drive.Config.xml")]
        private IxdeTixState _State = null;

        /// <summary>
        /// Main service port
        /// </summary>
        [ServicePort("/VEX/Drive", AllowMultipleInstances = true)]
        private IxdeTixOperations _mainPort = new IxdeTixOperations();
        /// <summary>
        /// Second port, for the generic drive contract; handlers marked with PortFieldName =
        /// "_genericPort" receive from it. Speed, stop and web-form requests are posted here from
        /// inside exclusive handlers, so they are processed only after the posting handler has
        /// finished.
        /// </summary>
        [AlternateServicePort(
            "/drive",
            AllowMultipleInstances = true,
            AlternateContract = Microsoft.Robotics.Services.Drive.Proxy.Contract.Identifier)]
        private drive.DriveOperations _genericPort = new drive.DriveOperations();
        /// <summary>
        /// Initial instance only; Start replaces it with the port of a newly created utilities
        /// service, which HttpPostHandler uses to parse form data.
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// _VEXPort
        /// </summary>
        [Partner("VEX", Contract = vex.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        private vex.FENROTECOperations _vexPort = new vex.FENROTECOperations();

        /// <summary>
        /// Subscription manager partner
        /// </summary>
        [Partner(
            "SubMgr", 
            Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, 
            CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Service constructor
        /// </summary>
        public IxdeTixService(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            // The state must exist before the motor ports are read from it below, and the handlers
            // are activated only after both motor configuration messages have been posted.
            LogVerbose(LogGroups.Console, "Configuring VEX Drive... ");

            // _State is still null here when the optional initial-state partner found no config
            // file at the store path.
            if (_State == null)
            {
                CreateDefaultState();
                // Persists the defaults through the initial-state partner, so the store holds a
                // config from then on.
                SaveState(_State);
            }

            // Configure both wheel motors as continuous
            vex.MotorConfigData leftMotorConfig = new vex.MotorConfigData();
            // Each motor gets its own SelectiveMotorConfigure. The variable sendRightMotorConfig
            // wraps the left motor's data and sendLeftMotorConfig wraps the right's, so go by the
            // data rather than the names.
            leftMotorConfig.Motor = _State.LeftWheel.MotorPort;
            leftMotorConfig.Type = "Continuous";
            vex.SelectiveMotorConfigure sendRightMotorConfig = 
                new vex.SelectiveMotorConfigure(leftMotorConfig);
            // Posted without waiting for a reply, so a failure from the controller is not observed
            // here.
            _vexPort.Post(sendRightMotorConfig);

            vex.MotorConfigData rightMotorConfig = new vex.MotorConfigData();
            rightMotorConfig.Motor = _State.RightWheel.MotorPort;
            rightMotorConfig.Type = "Continuous";
            vex.SelectiveMotorConfigure sendLeftMotorConfig =
                new vex.SelectiveMotorConfigure(rightMotorConfig);
            _vexPort.Post(sendLeftMotorConfig);

            // From here on, requests on both ports are dispatched to the handlers below.
            base.ActivateDsspOperationHandlers();

            DirectoryInsert();

            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            LogInfo(LogGroups.Console, "Service uri: ");
        }

        /// <summary>
        /// Creates the default state.
        /// </summary>
        private void CreateDefaultState()
        {
            // Defaults used when no config file exists: drive disabled, both powers zero, wheel
            // spacing 0.115, and the same radius with a unit gear ratio on both wheels. MotorPort
            // and ReversePolarity keep whatever the VEXWheelConfiguration constructor gives them.
            _State = new IxdeTixState();
            _State.DistanceBetweenWheels = 0.115;
            _State.TimeStamp = DateTime.Now;
            _State.IsEnabled = false;

            _State.LeftWheelPower = 0.0;
            _State.LeftWheel = new VEXWheelConfiguration();
            _State.LeftWheel.WheelRadius = 0.07006369426751592;
            _State.LeftWheel.GearRatio = 1.0;

            _State.RightWheelPower = 0.0;
            _State.RightWheel = new VEXWheelConfiguration();
            _State.RightWheel.WheelRadius = 0.07006369426751592;
            _State.RightWheel.GearRatio = 1.0;
        }

        /// <summary>
        /// Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // Concurrent handlers may run alongside each other, but never alongside the exclusive
            // handlers that change _State.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Get Handler Generic
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(drive.Get get)
        {
            // ToGenericState fills a fresh generic-contract object from _State, so callers on the
            // /drive port receive the standard two-wheel drive type.
            drive.DriveDifferentialTwoWheelState genericState = new drive.DriveDifferentialTwoWheelState();
            get.ResponsePort.Post(_State.ToGenericState(genericState));
            yield break;
        }

        /// <summary>
        /// HttpGet Handler
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Replies with status 200 and the state, with the XSLT attached.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        /// <summary>
        /// Update Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> UpdateHandler(drive.Update update)
        {
            // Overwrites local state from the generic-contract body and persists it. Unlike
            // EnableDrive and SetDrivePower, this handler sends no notification to subscribers and
            // no motor command.
            _State.FromGenericState(update.Body);

            ///////////////////////////////////////////////////
            // Reply to caller
            SaveState(_State);
            // The reply goes out only after SaveState has been called.
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Subscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(drive.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager and is given
            // the response port; Choice waits for the outcome. On success, only the new subscriber
            // gets the current state as an Update, so it starts in sync. On failure, the exception
            // is only logged.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Send the initial state to the subscriber
                    drive.DriveDifferentialTwoWheelState genericState = new drive.DriveDifferentialTwoWheelState();
                    // Addressed to subscribe.Body.Subscriber alone, unlike the broadcast
                    // notifications sent by the other handlers.
                    SendNotification<drive.Update>(_subMgrPort, subscribe.Body.Subscriber, new drive.Update(_State.ToGenericState(genericState)));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });
        }

        /// <summary>
        /// ReliableSubscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(drive.ReliableSubscribe subscribe)
        {
            // Same flow as SubscribeHandler, for the reliable variant: register, then push the
            // current state to the new subscriber only.
            yield return Arbiter.Choice(
                base.SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    drive.DriveDifferentialTwoWheelState genericState = new drive.DriveDifferentialTwoWheelState();
                    SendNotification<drive.Update>(_subMgrPort, subscribe.Body.Subscriber, new drive.Update(_State.ToGenericState(genericState)));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });
        }

        /// <summary>
        /// EnableDrive Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> EnableDriveHandler(drive.EnableDrive update)
        {
            // Only the flag and timestamp change here and no motor command is sent. The flag takes
            // effect at the next SetDrivePowerHandler call.
            _State.IsEnabled = update.Body.Enable;
            _State.TimeStamp = DateTime.Now;
            drive.DriveDifferentialTwoWheelState notification = new drive.DriveDifferentialTwoWheelState();
            // Subscribers get two notifications: a full Update with the new state, and an
            // EnableDrive carrying the request.
            SendNotification<drive.Update>(_subMgrPort, new drive.Update(_State.ToGenericState(notification)));
            // The second notification forwards the original request body unchanged.
            SendNotification<drive.EnableDrive>(_subMgrPort, update.Body);
            // Subscribers are notified before the caller gets its reply.
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// SetDrivePower Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SetDrivePowerHandler(drive.SetDrivePower update)
        {
            // clamp speeds to [-1,1]
            _State.LeftWheelPower = Math.Min(1.0, Math.Max(-1.0, update.Body.LeftWheelPower));
            _State.RightWheelPower = Math.Min(1.0, Math.Max(-1.0, update.Body.RightWheelPower));

            // When the drive is disabled, the clamped powers are still stored in the state. The
            // handler then replies at once, without commanding the motors or notifying
            // subscribers.
            if (false == _State.IsEnabled)
            {
                update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                yield break;
            }

            // Set the left wheel motor power
            vex.SetMotor leftMotor = new vex.SetMotor();
            // Maps power in [-1,1] to the controller's 0–255 value centred on 127: scale by 127
            // and truncate toward zero, flip the sign for a reversed wheel, then add 127. For
            // example, 0.5 gives (int)63.5 = 63, then 190; reversed, it gives -63, then 64. -1.0
            // gives 0 and 1.0 gives 254.
            leftMotor.Motor = _State.LeftWheel.MotorPort;
            leftMotor.Power = (int)(_State.LeftWheelPower * 127);
            if (_State.LeftWheel.ReversePolarity)
            {
                leftMotor.Power = -1 * leftMotor.Power;
            }
            leftMotor.Power = leftMotor.Power + 127;
            if (leftMotor.Power > 255) leftMotor.Power = 255;
            if (leftMotor.Power < 0) leftMotor.Power = 0;
            

            vex.SetMotor rightMotor = new vex.SetMotor();
            rightMotor.Motor = _State.RightWheel.MotorPort;
            // Same mapping as the left wheel, using the right wheel's port and polarity.
            rightMotor.Power = (int)(_State.RightWheelPower * 127);
            if (_State.RightWheel.ReversePolarity)
                rightMotor.Power = -1 * rightMotor.Power;

            rightMotor.Power = rightMotor.Power + 127;
            if (rightMotor.Power > 255) rightMotor.Power = 255;
            if (rightMotor.Power < 0) rightMotor.Power = 0;
            
            // Both wheel commands travel in a single SetMotorList request, left first, then right.
            vex.SetMotorList motorSpeedList = new vex.SetMotorList();
            motorSpeedList.Motors = new List<vex.SetMotor>();
            motorSpeedList.Motors.Add(leftMotor);
            motorSpeedList.Motors.Add(rightMotor);

            // Both outcomes of the controller's reply are ignored, and this handler does not wait
            // for it. The caller gets its reply and subscribers their notification whether or not
            // the motors were actually set.
            Activate(Arbiter.Choice(_vexPort.SetMotorRequest(motorSpeedList),
                delegate(DefaultUpdateResponseType response)
                {
                },
                delegate(Fault fault)
                {
                }
            ));

            // This ensures that the acutal time is recorded for derivative state calculations
            _State.TimeStamp = DateTime.Now;

            // Subscribers receive the clamped powers and the new timestamp in generic form.
            drive.DriveDifferentialTwoWheelState notification = new drive.DriveDifferentialTwoWheelState();
            SendNotification<drive.Update>(_subMgrPort, new drive.Update(_State.ToGenericState(notification)));

            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        /// <summary>
        /// Set Drive speed Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> SetDriveSpeedHandler(drive.SetDriveSpeed update)
        {
            // Converts linear wheel speed to power as speed × gear ratio ÷ wheel circumference
            // (2πr) × 60. With the default radius (circumference about 0.4402) and ratio 1, a
            // speed of 0.005 gives 0.005 / 0.4402 × 60 ≈ 0.68. Results beyond ±1 are clamped later
            // by SetDrivePowerHandler.
            drive.SetDrivePower setPowerRequest = new drive.SetDrivePower();
            // The zero checks keep the divisor from being zero and reject a zero gear ratio; in
            // either case the caller receives a fault instead.
            if ((_State.LeftWheel.GearRatio != 0.0) &&
                (_State.LeftWheel.WheelRadius != 0.0) &&
                (_State.RightWheel.GearRatio != 0.0) &&
                (_State.RightWheel.WheelRadius != 0.0))
            {
                setPowerRequest.LeftWheelPower = ((update.Body.LeftWheelSpeed * _State.LeftWheel.GearRatio) / (_State.LeftWheel.WheelRadius * 2.0 * Math.PI)) * 60.0;
                setPowerRequest.RightWheelPower = ((update.Body.RightWheelSpeed * _State.RightWheel.GearRatio) / (_State.RightWheel.WheelRadius * 2.0 * Math.PI)) * 60.0;
                // Posted to the generic port, so the power change is processed only after this
                // handler ends. The caller's success reply is sent before the power is applied,
                // and the response to setPowerRequest is never awaited.
                _genericPort.Post(setPowerRequest);
                update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            else
            {
                Fault fault = Fault.FromException(new NotImplementedException("Drive Speed requires gear ratio and wheel radius to be set."));
                update.ResponsePort.Post(fault);
            }
            yield break;
        }

        /// <summary>
        /// Rotate Degrees Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> RotateDegreesHandler(drive.RotateDegrees update)
        {
            // Always answers with a NotImplementedException fault and moves nothing.
            Fault fault = Fault.FromException(new NotImplementedException("Rotate Degrees not implemented."));
            update.ResponsePort.Post(fault);
            yield break;
        }

        /// <summary>
        /// Drive Distance Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> DriveDistanceHandler(drive.DriveDistance update)
        {
            // Every DriveDistance request gets a fault reply; the state and motors are untouched.
            Fault fault = Fault.FromException(new NotImplementedException("Drive distance not implemented."));
            update.ResponsePort.Post(fault);
            yield break;
        }

        /// <summary>
        /// Reset Encoders Handler
        /// </summary>
        /// <param name="resetRequest"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> ResetEncodersHandler(drive.ResetEncoders resetRequest)
        {
            // Every ResetEncoders request gets a fault reply; the state and motors are untouched.
            Fault fault = Fault.FromException(new NotImplementedException("Reset encoders request not implemented."));
            resetRequest.ResponsePort.Post(fault);
            yield break;
        }

        /// <summary>
        /// All Stop Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> AllStopHandler(drive.AllStop update)
        {
            // Stops by posting a default-constructed SetDrivePower through the generic port, so it
            // passes through the same clamp and enable check. If the drive is disabled, no motor
            // command is sent. The reply to the caller does not wait for that request.
            _genericPort.Post(new drive.SetDrivePower());
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// HttpPost Handler
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Form parsing is handed to the HTTP utilities service. The handler returns at once,
            // and the reply to httpPost is posted later from the callbacks below.
            ReadFormData readForm = new ReadFormData(httpPost);
            _httpUtilities.Post(readForm);

            Activate(Arbiter.Choice(
                readForm.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // Fields are tested in a fixed order: EnableDrive, DisableDrive, AllStop,
                    // CustomPower. If a form carries several of them, only the first one found is
                    // acted on. Each branch posts to the generic port and answers the browser once
                    // that request replies.
                    if (null != parameters["EnableDrive"])
                    {
                        drive.EnableDrive enableRequest = new drive.EnableDrive();
                        enableRequest.Body.Enable = true;
                        _genericPort.Post(enableRequest);
                        // The HTTP reply waits for the EnableDrive handler's response, so the
                        // state returned to the browser already carries the new flag.
                        Activate(Arbiter.Choice(enableRequest.ResponsePort,
                            delegate(DefaultUpdateResponseType response) {
                                HttpPostSuccess(httpPost);
                            },
                            delegate(Fault fault) {
                                HttpPostFailure(httpPost, fault.Reason[0].Value);
                            }
                        ));
                    }
                    else if (null != parameters["DisableDrive"])
                    {
                        drive.EnableDrive enableRequest = new drive.EnableDrive();
                        enableRequest.Body.Enable = false;
                        _genericPort.Post(enableRequest);
                        Activate(Arbiter.Choice(enableRequest.ResponsePort,
                            delegate(DefaultUpdateResponseType response) {
                                HttpPostSuccess(httpPost);
                            },
                            delegate(Fault fault) {
                                HttpPostFailure(httpPost, fault.Reason[0].Value);
                            }
                        ));
                    }
                    else if (parameters["AllStop"] != null)
                    {
                        drive.AllStop request = new drive.AllStop();
                        _genericPort.Post(request);
                        Activate(Arbiter.Choice(request.ResponsePort,
                            delegate(DefaultUpdateResponseType response) {
                                HttpPostSuccess(httpPost);
                            },
                            delegate(Fault fault) {
                                HttpPostFailure(httpPost, fault.Reason[0].Value);
                            }
                        ));
                    }
                    else if (null != parameters["CustomPower"])
                    {
                        // Name is written to the state directly from this callback, not through a
                        // port message.
                        if (null != parameters["Name"])
                        {
                            _State.Name = parameters["Name"];
                        }

                        // TryParse leaves 0 when the field is missing or not a number, so a blank
                        // or bad entry drives that wheel at zero power.
                        double leftPower = 0;
                        double.TryParse(parameters["LeftPower"], out leftPower);
                        double rightPower = 0;
                        double.TryParse(parameters["RightPower"], out rightPower);

                        // Values are passed through unclamped; SetDrivePowerHandler limits them to
                        // [-1,1].
                        drive.SetDrivePower setPowerRequest = new drive.SetDrivePower(new drive.SetDrivePowerRequest { LeftWheelPower = leftPower, RightWheelPower = rightPower });
                        _genericPort.Post(setPowerRequest);
                        Activate(Arbiter.Choice(setPowerRequest.ResponsePort,
                            delegate(DefaultUpdateResponseType response) {
                                HttpPostSuccess(httpPost);
                            },
                            delegate(Fault fault) {
                                HttpPostFailure(httpPost, fault.Reason[0].Value);
                            }
                        ));
                    }
                    else
                    {
                        // A form with none of the known fields gets a 417 response.
                        HttpPostFailure(httpPost, "Unknown Http Post");
                    }
                },
                delegate(Exception fault) {
                    // If the form cannot be read, the error is only logged and no response is
                    // posted to httpPost.
                    LogError(fault.Message);
                }
            ));
            yield break;
        }

        /// <summary>
        /// HttpPostSuccess
        /// </summary>
        /// <param name="httpPost"></param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // Answers with 200, the current state and the XSLT, the same content an HTTP GET
            // returns.
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.OK,
                _State,
                _transform);
            
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// HttpPostFailure
        /// </summary>
        /// <param name="httpPost"></param>
        /// <param name="failureReason"></param>
        private static void HttpPostFailure(HttpPost httpPost, String failureReason)
        {
            // Answers with 417 Expectation Failed and the reason text as the body, without the
            // state.
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.ExpectationFailed,
                failureReason);

            httpPost.ResponsePort.Post(response);
        }
    }
}
