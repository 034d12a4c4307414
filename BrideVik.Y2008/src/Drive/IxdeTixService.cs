/*
 * Exposes a VEX two-motor robot as a generic two-wheel differential drive, turning drive requests
 * into motor commands sent to a partner VEX service. Start loads or builds the drive state, posts
 * a Continuous configuration for both motors, then activates the handlers and registers the
 * service. Speed requests are converted to power and reposted; power requests update the shared
 * _State and, when the drive is enabled, send each wheel's scaled, polarity-corrected power offset
 * by 127 as its own motor request. While earlier motor requests are unanswered, new non-zero power
 * requests are acknowledged but ignored. State changes are broadcast through a subscription
 * manager, and HTTP GET and form POST replies carry the state rendered with an embedded XSLT.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.Services.SubscriptionManager;

using ixdetixcontract = BrideVik.Drive;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using motor = Microsoft.Robotics.Services.Motor.Proxy;
using encoder = Microsoft.Robotics.Services.Encoder.Proxy;
using http = Microsoft.Dss.Core.DsspHttp;
using vexcontract = IxreLix.Proxy;
using Microsoft.Robotics.PhysicalModel.Proxy;

namespace BrideVik.Drive
{
    using IxreLix = IxreLix.Proxy;

    /// <summary>
    /// IxdeTix Service
    /// </summary>
    [Contract("http://schemas.ixrelix.com/robotics/2008/09/bridevik.drive.html")]
    [AlternateContract(drive.Contract.Identifier)]
    [DisplayName("VEX Generic Drive")]
    [Description("Controls the VEX motor configuration as a two-wheel differential drive.")]
    public class IxdeTixService : DsspServiceBase
    {
        #region Constant strings
        //! Internal constant for physical model label
        const string MotorLeftName = "Left Motor";
        //! Internal constant for physical model label
        const string MotorRightName = "Right Motor";

        //! Motor type: front drive wheel
        const string WheelName = "Small Wheel";
        //! Wheel radius in meters
        const double WheelRadius = 0.07006369426751592;
        //! Distance between wheels in meters
        const double DistanceBetweenWheels = 0.115;

        /// VEX motor numbers for each wheel motor
        const byte FRONT_LEFT_MOTOR = 3;
        const byte FRONT_RIGHT_MOTOR = 2;

        /// VEX encoder map IDs for each wheel encoder
        const uint FRONT_LEFT_ENC = 6;
        const uint FRONT_RIGHT_ENC = 6;
        #endregion

        /// <summary>
        /// XSLT embedded in the assembly; it is sent with every HTTP response that carries the
        /// state (GET and successful POST) so the state renders as a page.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Drive.xslt")]
        string _transform = null;

        /// <summary>
        /// Service state.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Drive.Config.xml")]
        private drive.DriveDifferentialTwoWheelState _State = null;

        /// <summary>
        /// Primary port at the /VEX/Drive path. Handlers without a PortFieldName, here the HTTP GET
        /// and POST handlers, are bound to it, while all generic drive operations are served
        /// through _genericPort.
        /// </summary>
        [ServicePort("/VEX/Drive", AllowMultipleInstances = true)]
        drive.DriveOperations _mainPort = new drive.DriveOperations();
        /// <summary>
        /// Port for the generic drive contract named by the AlternateContract attribute, so clients
        /// written against that contract can drive this robot; every drive handler below names it
        /// in PortFieldName.
        /// </summary>
        [AlternateServicePort("/drive", AllowMultipleInstances = true, AlternateContract ="http://schemas.microsoft.com/robotics/2006/05/drive.html")]
        private drive.DriveOperations _genericPort = new drive.DriveOperations();
        /// <summary>
        /// Replaced in Start by the port returned from DsspHttpUtilitiesService.Create;
        /// HttpPostHandler posts ReadFormData to it to parse form fields.
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Required VEX hardware service, reused if one exists and created otherwise; all motor
        /// configuration and power commands go through this port.
        /// </summary>
        [Partner("VEX", Contract = vexcontract.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        private vexcontract.FENROTECOperations _vexPort = new vexcontract.FENROTECOperations();
        /// <summary>
        /// A new subscription manager is always created; it holds subscribers and fans out the
        /// Update notifications sent by the subscribe, EnableDrive and SetDrivePower handlers.
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Count of motor requests sent to the VEX partner that still await a reply or fault.
        /// SetDrivePowerHandler adds one per wheel and each reply delegate subtracts one, so a
        /// single enabled power request raises it to 2 until both wheels answer.
        /// </summary>
        int _requestPending = 0;


        public IxdeTixService(DsspServiceCreationPort creationPort)
			: base(creationPort)
		{
		}

        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Drive... ");

            // _State is null when the optional initial-state partner supplied no configuration;
            // the default state is then built and persisted through SaveState.
            if (_State == null)
            {
                CreateDefaultState();
                SaveState(_State);
            }
            // Each motor's hardware identifier from the state is cast to a VEX motor port and
            // configured as Continuous; both configure messages are posted without waiting for
            // replies, before any handler that sends power is activated.
            IxreLix.MotorConfigData md = new IxreLix.MotorConfigData();
            md.Motor = (IxreLix.MotorPort)_State.LeftWheel.MotorState.HardwareIdentifier;
            md.Type = "Continuous";
            IxreLix.SelectiveMotorConfigure smc = new IxreLix.SelectiveMotorConfigure(md);
            _vexPort.Post(smc);

            IxreLix.MotorConfigData md2 = new IxreLix.MotorConfigData();
            md2.Motor = (IxreLix.MotorPort)_State.RightWheel.MotorState.HardwareIdentifier;
            md2.Type = "Continuous";
            IxreLix.SelectiveMotorConfigure smc2 = new IxreLix.SelectiveMotorConfigure(md2);
            _vexPort.Post(smc2);

            // Handlers are activated only after _State exists, since every handler reads it.
            base.ActivateDsspOperationHandlers();

            base.DirectoryInsert();

            _httpUtilities = DsspHttpUtilitiesService.Create(base.Environment);

            LogInfo(LogGroups.Console, "Service uri: ");
        }

        private void CreateDefaultState()
        {
            // Defaults describe the wheel geometry and start with the drive disabled, so no power
            // reaches the motors until an EnableDrive request arrives.
            _State = new drive.DriveDifferentialTwoWheelState();
            _State.DistanceBetweenWheels = DistanceBetweenWheels;
            _State.TimeStamp = DateTime.Now;
            _State.IsEnabled = false;

            _State.LeftWheel = new motor.WheeledMotorState();
            _State.LeftWheel.Name = WheelName;
            _State.LeftWheel.Radius = WheelRadius;
            _State.LeftWheel.GearRatio = 1;
            // MotorState takes name, hardware identifier, power scaling factor, reverse polarity
            // and pose; the factor 127 means a power of 1.0 becomes an offset of 127 in
            // SetDrivePowerHandler, and the left motor keeps normal polarity.
            _State.LeftWheel.MotorState = new motor.MotorState(MotorLeftName, FRONT_LEFT_MOTOR, 127, false, new Pose());
            // The encoder state is tied to the same hardware identifier as its motor.
            _State.LeftWheel.EncoderState = new encoder.EncoderState(_State.LeftWheel.MotorState.HardwareIdentifier, FRONT_LEFT_ENC);

            _State.RightWheel = new motor.WheeledMotorState();
            _State.RightWheel.Name = WheelName;
            _State.RightWheel.Radius = WheelRadius;
            _State.RightWheel.GearRatio = 1;
            // The right motor is created with reversed polarity, so SetDrivePowerHandler negates
            // its power before sending it.
            _State.RightWheel.MotorState = new motor.MotorState(MotorRightName, FRONT_RIGHT_MOTOR, 127, true, new Pose());
            _State.RightWheel.EncoderState = new encoder.EncoderState(_State.RightWheel.MotorState.HardwareIdentifier, FRONT_RIGHT_ENC);
        }

        #region Generic Differential Drive handlers
        /// <summary>
        /// Concurrent handlers may run alongside each other but never alongside the Exclusive
        /// handlers that modify _State.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(drive.Get get)
        {
            get.ResponsePort.Post(_State);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(http.HttpGet httpGet)
        {
            // send unmodified state to caller
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> UpdateHandler(drive.Update update)
        {
            // Replaces the whole state with the request body and persists it; no notification is
            // sent and the motors are not reconfigured, so a changed hardware identifier is used
            // only by later power requests.
            _State = update.Body;
            SaveState(_State);
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(drive.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager and answers
            // the caller; on success only the new subscriber receives the current state as an
            // Update notification, and a failure is only logged.
            yield return Arbiter.Choice<SuccessResult, Exception>(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<drive.Update>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(drive.ReliableSubscribe subscribe)
        {
            // Same flow as SubscribeHandler for reliable subscriptions: on success only this
            // subscriber receives the current state.
            yield return Arbiter.Choice<SuccessResult, Exception>(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<drive.Update>(_subMgrPort, subscribe.Body.Subscriber, _State);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                });
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> EnableDriveHandler(drive.EnableDrive update)
        {
            // Only the enable flag and timestamp change; no motor command is sent here.
            _State.IsEnabled = update.Body.Enable;
            _State.TimeStamp = DateTime.Now;

            // Broadcasts the full state to all subscribers before acknowledging the caller.
            SendNotification<drive.Update>(_subMgrPort, _State);
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);

            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SetDrivePowerHandler(drive.SetDrivePower update)
        {
            // While motor commands from an earlier request still await a reply, a new power
            // request other than a stop (zero power on both wheels, as AllStop sends) gets a
            // success response but changes neither the state nor the motors.
            if(_requestPending > 0 && (update.Body.LeftWheelPower != 0 || update.Body.RightWheelPower != 0))
            {
                update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                yield break;
            }

            // The requested power is stored even when the drive is disabled.
            _State.LeftWheel.MotorState.CurrentPower = update.Body.LeftWheelPower; // Assuming -100:100 percentage
            // Wheel speed is power over gear ratio times wheel circumference times 100/60; with
            // radius 0.0700637 m the circumference is about 0.4402 m, so power 0.5 and gear ratio
            // 1 give 0.5 × 0.4402 × 1.6667 ≈ 0.367.
            _State.LeftWheel.WheelSpeed = (_State.LeftWheel.MotorState.CurrentPower / _State.LeftWheel.GearRatio) * (_State.LeftWheel.Radius * 2 * Math.PI) * 100.0 / 60.0; // CurrentPower - 100%, rev/min
            _State.RightWheel.MotorState.CurrentPower = update.Body.RightWheelPower; // Assuming -100:100 percentage
            _State.RightWheel.WheelSpeed = (_State.RightWheel.MotorState.CurrentPower / _State.RightWheel.GearRatio) * (_State.RightWheel.Radius * 2 * Math.PI) * 100.0 / 60.0; // CurrentPower - 100%, rev/min

            // A disabled drive acknowledges the request without sending motor commands or
            // notifications, and _requestPending stays unchanged.
            if (_State.IsEnabled == false)
            {
                update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            else
            {
                IxreLix.SetMotor leftmotor = new IxreLix.SetMotor();
                leftmotor.Motor = (IxreLix.MotorPort)_State.LeftWheel.MotorState.HardwareIdentifier;
                // The motor value is power times PowerScalingFactor truncated to int, negated for
                // reversed polarity, then offset by 127; with the default factor 127, power 0.5
                // gives (int)63.5 = 63 and a value of 190, -0.5 gives 64, and zero power gives
                // 127.
                leftmotor.Power = (int)(_State.LeftWheel.MotorState.CurrentPower * _State.LeftWheel.MotorState.PowerScalingFactor);
                if (_State.LeftWheel.MotorState.ReversePolarity == true) { leftmotor.Power = -1 * leftmotor.Power; }
                leftmotor.Power += 127;
                // Counted before the request is sent; exactly one delegate of the choice runs and
                // decrements it, whether the VEX service replies or faults.
                _requestPending++;
                Activate(Arbiter.Choice(
                    _vexPort.SetMotorRequest(new IxreLix.SetMotorList { Motors = new List<IxreLix.SetMotor> { leftmotor } }),
                    delegate(DefaultUpdateResponseType response) { _requestPending--; },
                    delegate(W3C.Soap.Fault fault) { _requestPending--; }));

                IxreLix.SetMotor rightmotor = new IxreLix.SetMotor();
                rightmotor.Motor = (IxreLix.MotorPort)_State.RightWheel.MotorState.HardwareIdentifier;
                rightmotor.Power = (int)(_State.RightWheel.MotorState.CurrentPower * _State.RightWheel.MotorState.PowerScalingFactor);
                // The right motor is reversed in the default state, so with the default factor
                // power 0.5 becomes -63 and then a value of 64.
                if (_State.RightWheel.MotorState.ReversePolarity == true) rightmotor.Power = -1 * rightmotor.Power;
                rightmotor.Power += 127;
                _requestPending++;
                Activate(Arbiter.Choice(
                    _vexPort.SetMotorRequest(new IxreLix.SetMotorList { Motors = new List<IxreLix.SetMotor> { rightmotor } }),
                    delegate(DefaultUpdateResponseType response) { _requestPending--; },
                    delegate(W3C.Soap.Fault fault) { _requestPending--; }));

                _State.TimeStamp = DateTime.Now;

                // Subscribers are notified and the caller acknowledged right after both motor
                // requests are posted, without waiting for the VEX replies.
                SendNotification<drive.Update>(_subMgrPort, new drive.Update(_State));
                update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }

            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> SetDriveSpeedHandler(drive.SetDriveSpeed update)
        {
            // calculate power from speed and call SetDrivePower
            drive.SetDrivePower setDriveSpeed = new drive.SetDrivePower();

            // Inverts the wheel-speed formula of SetDrivePowerHandler: speed times gear ratio over
            // circumference, divided by 1.6667 (100/60); a speed of 0.367 on the default wheel
            // gives 0.367 / 0.4402 / 1.6667 ≈ 0.5.
            setDriveSpeed.Body.LeftWheelPower = update.Body.LeftWheelSpeed * _State.LeftWheel.GearRatio / (_State.LeftWheel.Radius * 2 * Math.PI) / 1.6666666666666667;
            setDriveSpeed.Body.RightWheelPower = update.Body.RightWheelSpeed * _State.RightWheel.GearRatio / (_State.RightWheel.Radius * 2 * Math.PI) / 1.6666666666666667;
            // Posted to _genericPort, so the power request queues behind this exclusive handler
            // and passes the same pending-request check as any other; its own response port is not
            // observed.
            _genericPort.Post(setDriveSpeed); // SetDrivePower

            // The caller is acknowledged at once, before the power request has run.
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> RotateDegreesHandler(drive.RotateDegrees update)
        {
            throw new NotImplementedException("Rotate Degrees not implemented.");
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> DriveDistanceHandler(drive.DriveDistance update)
        {
            throw new NotImplementedException("Drive distance not implemented.");
        }

        /// <summary>
        /// AllStop Handler
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> AllStopHandler(drive.AllStop update)
        {
            // The power request is built with AllStop's response port, so the replies of
            // SetDrivePowerHandler are posted to the AllStop caller's port.
            drive.SetDrivePower setDrivePower = new drive.SetDrivePower(new drive.SetDrivePowerRequest(), update.ResponsePort);
            // SpawnIterator runs SetDrivePowerHandler directly as a new task instead of posting
            // the request to _genericPort.
            SpawnIterator<drive.SetDrivePower>(setDrivePower, SetDrivePowerHandler); // SetDrivePower

            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
        #endregion

        #region HTTP Post Handler
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(http.HttpPost httpPost)
        {
            // The form body is parsed by the HTTP utilities service; the choice waits for either
            // the parsed name/value pairs or an exception.
            ReadFormData formData = new ReadFormData(httpPost);
            _httpUtilities.Post(formData);

            Activate(Arbiter.Choice(formData.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // enable drive
                    if (parameters["EnableDrive"] != null)
                    {
                        // Only the presence of a key is tested, not its value; keys are checked in
                        // a fixed order and the first present one decides the action, so a form
                        // holding both EnableDrive and AllStop only enables the drive.
                        drive.EnableDrive enableDrive = new drive.EnableDrive();
                        enableDrive.Body.Enable = true;
                        _genericPort.Post(enableDrive);
                        // Each branch waits for one response from the posted request: success
                        // answers the HTTP caller with status 200 and the current state, a fault
                        // answers with 417 ExpectationFailed and the first reason text.
                        Activate(Arbiter.Choice(
                            Arbiter.Receive<DefaultUpdateResponseType>(false, enableDrive.ResponsePort, delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); }),
                            Arbiter.Receive<W3C.Soap.Fault>(false, enableDrive.ResponsePort, delegate(W3C.Soap.Fault fault) { HttpPostFailure(httpPost, fault.Reason[0].Value); })));
                        return;
                    }
                    else if (parameters["DisableDrive"] != null)
                    {
                        drive.EnableDrive enableDrive = new drive.EnableDrive();
                        enableDrive.Body.Enable = false;
                        _genericPort.Post(enableDrive);
                        Activate(Arbiter.Choice(
                            Arbiter.Receive<DefaultUpdateResponseType>(false, enableDrive.ResponsePort, delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); }),
                            Arbiter.Receive<W3C.Soap.Fault>(false, enableDrive.ResponsePort, delegate(W3C.Soap.Fault fault) { HttpPostFailure(httpPost, fault.Reason[0].Value); })));
                        return;
                    }
                    // all stop
                    else if (parameters["AllStop"] != null)
                    {
                        drive.AllStop stop = new drive.AllStop();
                        _genericPort.Post(stop);
                        Activate(Arbiter.Choice(
                            Arbiter.Receive<DefaultUpdateResponseType>(false, stop.ResponsePort, delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); }),
                            Arbiter.Receive<W3C.Soap.Fault>(false, stop.ResponsePort, delegate(W3C.Soap.Fault fault) { HttpPostFailure(httpPost, fault.Reason[0].Value); })));
                        return;
                    }
                    // drive power
                    else if (parameters["DrivePower"] != null)
                    {
                        // TryParse uses the current culture and leaves power at 0 when Power is
                        // missing or not a number, so a malformed value sends zero power to both
                        // wheels.
                        Double power = 0.0;
                        Double.TryParse(parameters["Power"], out power);

                        drive.SetDrivePowerRequest power_request = new drive.SetDrivePowerRequest();
                        power_request.LeftWheelPower = power;
                        power_request.RightWheelPower = power;
                        drive.SetDrivePower power_message = new drive.SetDrivePower(power_request);
                        _genericPort.Post(power_message);
                        Activate(Arbiter.Choice(
                            Arbiter.Receive<DefaultUpdateResponseType>(false, power_message.ResponsePort, delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); }),
                            Arbiter.Receive<W3C.Soap.Fault>(false, power_message.ResponsePort, delegate(W3C.Soap.Fault fault) { HttpPostFailure(httpPost, fault.Reason[0].Value); })));
                        return;
                    }
                    // drive distance
                    else if (parameters["DriveDistance"] != null)
                    {
                        // Power and Distance each fall back to 0 when missing or unparsable.
                        Double power = 0.0;
                        Double.TryParse(parameters["Power"], out power);

                        Double distance = 0.0;
                        Double.TryParse(parameters["Distance"], out distance);

                        drive.DriveDistanceRequest request = new drive.DriveDistanceRequest(distance, power);
                        drive.DriveDistance message = new drive.DriveDistance(request);
                        _genericPort.Post(message);
                        Activate(Arbiter.Choice(
                            Arbiter.Receive<DefaultUpdateResponseType>(false, message.ResponsePort, delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); }),
                            Arbiter.Receive<W3C.Soap.Fault>(false, message.ResponsePort, delegate(W3C.Soap.Fault fault) { HttpPostFailure(httpPost, fault.Reason[0].Value); })));
                        return;
                    }
                    // custom drive power
                    else if (parameters["CustomPower"] != null)
                    {
                        // Each wheel's power is parsed separately and falls back to 0 when missing
                        // or unparsable.
                        Double leftPower = 0.0;
                        Double.TryParse(parameters["LeftPower"], out leftPower);

                        Double rightPower = 0.0;
                        Double.TryParse(parameters["RightPower"], out rightPower);

                        drive.SetDrivePowerRequest power_request = new drive.SetDrivePowerRequest();
                        power_request.LeftWheelPower = leftPower;
                        power_request.RightWheelPower = rightPower;
                        drive.SetDrivePower power_message = new drive.SetDrivePower(power_request);
                        _genericPort.Post(power_message);
                        Activate(Arbiter.Choice(
                            Arbiter.Receive<DefaultUpdateResponseType>(false, power_message.ResponsePort, delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); }),
                            Arbiter.Receive<W3C.Soap.Fault>(false, power_message.ResponsePort, delegate(W3C.Soap.Fault fault) { HttpPostFailure(httpPost, fault.Reason[0].Value); })));
                        return;
                    }
                    else
                    {
                        // A form with none of the recognised keys is answered with 417
                        // ExpectationFailed.
                        HttpPostFailure(httpPost, "Unknown Http Post");
                        return;
                    }
                },
                delegate(Exception fault)
                {
                    // When the form cannot be read, the exception message is only logged.
                    LogError(fault.Message);
                }));
            yield break;
        }
        /// <summary>
        /// Answers a POST with status 200 and the state as it is when the response is built,
        /// rendered through _transform.
        /// </summary>
        private void HttpPostSuccess(http.HttpPost httpPost)
        {
            http.HttpResponseType response = new http.HttpResponseType(HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Static because it reads no service state; answers with HTTP 417 ExpectationFailed and
        /// the plain reason text.
        /// </summary>
        private static void HttpPostFailure(http.HttpPost httpPost, string failureReason)
        {
            http.HttpResponseType response = new http.HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }
        #endregion
    }
}
