/*
 * Drives a six-motor base, three motors per side, through the partner port _vexPort, and serves
 * both its own DriveOperations contract and the generic drive contract on _drivePort. Every motion
 * request, whether from either contract or from a form post, becomes an internal DriveDistance
 * message on _internalDrivePowerPort. InternalDrivePowerHandler turns that message into motor
 * powers on a 0 to 254 scale, where 127 means stop, plus absolute encoder targets. Encoder Update
 * notifications reach NotificationHandler, which stops a side once it is within 5 ticks of its
 * target and signals _targetEncoderReachedPort, where the waiting request is then answered. Both
 * handlers sit in an exclusive receiver group joined to the main interleave, so they never run
 * alongside each other or alongside the exclusive handlers.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Robotics.Services.Drive.Proxy;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using W3C.Soap;

namespace DormeNia.AlleTo
{
    /// <summary>
    /// A DSS service that acts as a shim for AlleTo.
    /// </summary>
    [DisplayName("VEX 6 Wheel Drive")]
    [Description("Provides access to the VEX 6 Wheel Drive.")]
    [Contract("http://schemas.ixrelix.com/2011/11/vex/roverdrive.html")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    [DssServiceDescription("http://msdn.microsoft.com/library/bb870567.aspx")]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/05/drive.html")]
    public class AlleTo : DsspServiceBase
    {
        /// <summary>
        /// State partnered with the service.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.RoverDrive.config.xml")]
        private AlleToState _state = new AlleToState();

        /// <summary>
        /// Drive Main Port
        /// </summary>
        [ServicePort("/vex/roverdrive", AllowMultipleInstances = true)]
        private DriveOperations _internalMainPort = new DriveOperations();
        /// <summary>
        /// Replaced in Start by a forwarder to this service's own main port.
        /// </summary>
        private DriveOperations _reliableMainPort = new DriveOperations();

        /// <summary>
        /// The XSLT transform doc.
        /// </summary>
        [EmbeddedResource("DormeNia.AlleTo.xslt")]
        private string _transform = string.Empty;

        /// <summary>
        /// VEX partner.
        /// </summary>
        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        private IxreLix.Proxy.FENROTECOperations _vexPort = new IxreLix.Proxy.FENROTECOperations();
        /// <summary>
        /// Receives the Update notifications that InitializeState subscribes to on _vexPort; Start
        /// attaches NotificationHandler to it as a persistent receiver.
        /// </summary>
        private IxreLix.Proxy.FENROTECOperations _vexNotificationPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// Http utilities for handling HTTP operations.
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Subscription manager partner.
        /// </summary>
        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Submgr for the generic operation
        /// </summary>
        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager/genericdrive", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private SubscriptionManagerPort _genericSubMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// A port for generic alternate drive requests
        /// </summary>
        [AlternateServicePort("/generic", AlternateContract = "http://schemas.microsoft.com/robotics/2006/05/drive.html")]
        private Microsoft.Robotics.Services.Drive.Proxy.DriveOperations _drivePort = new Microsoft.Robotics.Services.Drive.Proxy.DriveOperations();

        /// <summary>
        /// Port for incoming internal drive power requests.
        /// </summary>
        private Port<DriveDistance> _internalDrivePowerPort = new Port<DriveDistance>();
        /// <summary>
        /// Ports signalled when the left or right wheel of a Drive Distance or Rotate Degrees command
        /// reaches its target encoder value (true) or the command is superseded (false).
        /// </summary>
        private Port<bool>[] _targetEncoderReachedPort = new Port<bool>[2];
        /// <summary>
        /// Flags indicating that the left or right wheel hasn't reached its target encoder value yet.
        /// </summary>
        private bool[] _targetEncoderPending = new bool[2];

        /// <summary>
        /// Indexes into the two-element _targetEncoderReachedPort and _targetEncoderPending arrays,
        /// which hold exactly two slots.
        /// </summary>
        private const int LEFT = 0;
        private const int RIGHT = 1;

        /// <summary>
        /// Operation kind of the latest generic distance or rotation request. It is set when that
        /// request is queued, read by NotificationHandler to stop both sides of a rotation
        /// together, and reset to NotSpecified after a successful Completed notification.
        /// </summary>
        private DriveRequestOperation _internalPendingDriveOperation;

        /// <summary>
        /// Constructor for the service framework.
        /// </summary>
        /// <param name="creationPort">port for construction</param>
        public AlleTo(DsspServiceCreationPort creationPort) : base(creationPort) { }

        /// <summary>
        /// Service start.
        /// </summary>
        protected override void Start()
        {
            // Runs before base.Start, so the encoder signal ports exist, the motors and encoders
            // are configured and the Update subscription is made before the handlers are
            // activated. Notifications that arrive earlier stay queued on _vexNotificationPort
            // until the receiver below is attached.
            InitializeState();

            base.Start(); // Required

            // Combine the VEX notification port with the internal drive power port to do 
            // blocking drive maneuvers.
            MainPortInterleave.CombineWith(new Interleave(
                new ExclusiveReceiverGroup(
                    Arbiter.ReceiveWithIterator<IxreLix.Proxy.Update>(true,
                        _vexNotificationPort, NotificationHandler),
                    Arbiter.ReceiveWithIterator(false, _internalDrivePowerPort, 
                        InternalDrivePowerHandler)),
                new ConcurrentReceiverGroup()));

            _reliableMainPort = ServiceForwarder<DriveOperations>(ServiceInfo.Service);
            // HttpPostHandler reads posted form fields through this utilities port.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        /// <summary>
        /// The notification processing loop for wheel encoder runtime statistics.
        /// </summary>
        /// <param name="update">The update from the VEX</param>
        /// <returns>Iterator</returns>
        private IEnumerator<ITask> NotificationHandler(IxreLix.Proxy.Update update)
        {
            // Works from a clone, so the polarity flags, targets and reset offsets read below stay
            // fixed for this notification, while the counts and powers are written straight into
            // _state.
            var v = (AlleToState)_state.Clone();

            bool leftWheelReversePolarity = v.leftFront.ReversePolarity;
            bool rightWheelReversePolarity = v.rightFront.ReversePolarity;

            _state.TimeStamp = DateTime.Now;

            // The numeric value of the configured encoder interrupt port, minus one, indexes the
            // Sensors list. The raw count is negated for a reversed wheel and the reset offset is
            // then subtracted. Nothing changes unless that adjusted count differs from the stored
            // one.
            long newLeftEncoderCurrent = update.Body.InterruptSensors.Sensors[(int)_state.leftEncoder - 1].Value;
            if (leftWheelReversePolarity)
                newLeftEncoderCurrent = newLeftEncoderCurrent * -1;
            if (v.runtimeStatistics.LeftEncoderCurrent != newLeftEncoderCurrent - v.runtimeStatistics.LeftTicksSinceReset)
            {
                v.runtimeStatistics.LeftEncoderCurrent = newLeftEncoderCurrent - v.runtimeStatistics.LeftTicksSinceReset;
                _state.runtimeStatistics.LeftEncoderCurrent = v.runtimeStatistics.LeftEncoderCurrent;
                _state.runtimeStatistics.TimeStamp = v.runtimeStatistics.TimeStamp = DateTime.Now;

                // Distance still to go, negated for a reversed wheel. Example: target 200 and
                // current 196 give 4; on a reversed wheel, target -200 and current -196 give -4,
                // negated to 4. Both are within 5, so the side is stopped. A count that has passed
                // its target also gives a value of 5 or less.
                double remaining = v.runtimeStatistics.LeftEncoderTarget - v.runtimeStatistics.LeftEncoderCurrent;
                remaining = remaining * (_state.leftFront.ReversePolarity ? -1 : 1);
                // A zero target means no distance was requested, which is why
                // InternalDrivePowerHandler bumps a computed zero target to 1. The pending flag
                // makes the stop and the signal happen only once per command.
                if (v.runtimeStatistics.LeftEncoderTarget != 0 && remaining <= 5 && _targetEncoderPending[LEFT])
                {
                    _state.runtimeStatistics.LeftPowerCurrent = 0.0;
                    _state.runtimeStatistics.LeftPowerTarget = 0.0;
                    // Power 127 is the stop value on this motor scale, the centre that
                    // InternalDrivePowerHandler offsets signed powers around; all three motors on
                    // this side get it.
                    var stop = new List<IxreLix.Proxy.SetMotor> { SetupMotor(v.leftFront.MotorPort, 127), SetupMotor(v.leftMiddle.MotorPort, 127), SetupMotor(v.leftRear.MotorPort, 127) };

                    // Posting true lets the receiver armed in InternalDrivePowerHandler answer the
                    // waiting request. Clearing the flag keeps later notifications past the target
                    // from signalling again.
                    _targetEncoderReachedPort[LEFT].Post(true);
                    _targetEncoderPending[LEFT] = false;

                    // If this is a Rotate Degrees command then stop the right motor as well.
                    // This is accounting for small CCR race conditions where the 2nd control loop
                    // notification comes in on the wire by the time the first one is complete,
                    // but we haven't actually gotten the notification but the encoder value
                    // says its close enough.
                    if (_internalPendingDriveOperation == DriveRequestOperation.RotateDegrees)
                    {
                        _state.runtimeStatistics.RightPowerCurrent = 0.0;
                        _state.runtimeStatistics.RightPowerTarget = 0.0;
                        stop.AddRange(new[] { SetupMotor(v.rightFront.MotorPort, 127), SetupMotor(v.rightMiddle.MotorPort, 127), SetupMotor(v.rightRear.MotorPort, 127) });
                        _targetEncoderReachedPort[RIGHT].Post(true);
                        _targetEncoderPending[RIGHT] = false;
                    }
                    // The stop list goes out in a single SetMotorRequest, and its reply is not
                    // awaited.
                    _vexPort.SetMotorRequest(new IxreLix.Proxy.SetMotorList { Motors = stop });
                }
            }

            // Same steps as the left side, using the right encoder, the right front wheel's
            // polarity and the right reset offset.
            long newRightEncoderCurrent = update.Body.InterruptSensors.Sensors[(int)_state.rightEncoder - 1].Value;
            if (rightWheelReversePolarity)
                newRightEncoderCurrent = newRightEncoderCurrent * -1;
            if (v.runtimeStatistics.RightEncoderCurrent != newRightEncoderCurrent - v.runtimeStatistics.RightTicksSinceReset)
            {
                v.runtimeStatistics.RightEncoderCurrent = newRightEncoderCurrent - v.runtimeStatistics.RightTicksSinceReset;
                _state.runtimeStatistics.RightEncoderCurrent = v.runtimeStatistics.RightEncoderCurrent;

                double remaining = v.runtimeStatistics.RightEncoderTarget - v.runtimeStatistics.RightEncoderCurrent;
                remaining = remaining * (_state.rightFront.ReversePolarity ? -1 : 1);
                if (v.runtimeStatistics.RightEncoderTarget != 0 && remaining <= 5 && _targetEncoderPending[RIGHT])
                {
                    _state.runtimeStatistics.RightPowerCurrent = 0.0;
                    _state.runtimeStatistics.RightPowerTarget = 0.0;
                    var stop = new List<IxreLix.Proxy.SetMotor> { SetupMotor(v.rightFront.MotorPort, 127), SetupMotor(v.rightMiddle.MotorPort, 127), SetupMotor(v.rightRear.MotorPort, 127) };

                    _targetEncoderReachedPort[RIGHT].Post(true);
                    _targetEncoderPending[RIGHT] = false;

                    // If this is a Rotate Degrees command then stop the left motor as well.
                    // This is accounting for small CCR race conditions where the 2nd control loop
                    // notification comes in on the wire by the time the first one is complete,
                    // but we haven't actually gotten the notification but the encoder value
                    // says its close enough.
                    if (_internalPendingDriveOperation == DriveRequestOperation.RotateDegrees)
                    {
                        _state.runtimeStatistics.LeftPowerCurrent = 0.0;
                        _state.runtimeStatistics.LeftPowerTarget = 0.0;
                        stop.AddRange(new[] { SetupMotor(v.leftFront.MotorPort, 127), SetupMotor(v.leftMiddle.MotorPort, 127), SetupMotor(v.leftRear.MotorPort, 127) });
                        _targetEncoderReachedPort[LEFT].Post(true);
                        _targetEncoderPending[LEFT] = false;
                    }
                    _vexPort.SetMotorRequest(new IxreLix.Proxy.SetMotorList { Motors = stop });
                }
            }
            yield break;
        }

        /// <summary>
        /// Builds one SetMotorList entry. Power is on the unsigned motor scale, where the signed
        /// range -127 to 127 is shifted up by 127 to give 0 to 254, with 127 meaning stop.
        /// </summary>
        private IxreLix.Proxy.SetMotor SetupMotor(IxreLix.Proxy.MotorPort motorPort, int power)
        {
            IxreLix.Proxy.SetMotor sm = new IxreLix.Proxy.SetMotor();
            sm.Motor = motorPort;
            sm.Power = power;
            return sm;
        }

        /// <summary>
        /// The handler for internal drive distance/power requests.
        /// </summary>
        /// <param name="driveDistance">drive distance request</param>
        /// <returns>iterator</returns>
        public virtual IEnumerator<ITask> InternalDrivePowerHandler(DriveDistance driveDistance)
        {
            try
            {
                // Only the newest queued drive request is acted on. Every request already waiting
                // on the port is drained here and the last one replaces the one this handler was
                // called with; each one replaced is answered as canceled by a newer command.
                for (int count = _internalDrivePowerPort.ItemCount; count > 0; count--)
                {
                    DriveDistance newDD;
                    if (_internalDrivePowerPort.Test(out newDD))
                    {
                        // The request being replaced gets the cancellation fault from
                        // HandleDriveResponse, because no fault is passed. Example: if the handler
                        // is called with A while B and C wait, A and B are canceled and only C
                        // runs.
                        HandleDriveResponse(driveDistance, false, null);
                        driveDistance = newDD;
                    }
                }

                // The clone keeps the encoder counts from before this command; they are used below
                // to turn relative tick counts into absolute targets.
                var v = (AlleToState)_state.Clone();

                // Clear any pending requests
                if (_targetEncoderPending[LEFT] || _targetEncoderPending[RIGHT])
                {
                    // Posting false fires the receiver armed by the previous command, which
                    // answers that request as canceled. The targets are zeroed so
                    // NotificationHandler does not stop a side for the old command.
                    lock (_targetEncoderPending)
                    {
                        if (_targetEncoderPending[LEFT])
                        {
                            _targetEncoderReachedPort[LEFT].Post(false);
                            _targetEncoderPending[LEFT] = false;
                        }
                        if (_targetEncoderPending[RIGHT])
                        {
                            _targetEncoderReachedPort[RIGHT].Post(false);
                            _targetEncoderPending[RIGHT] = false;
                        }

                        _state.runtimeStatistics.LeftEncoderTarget = 0;
                        _state.runtimeStatistics.RightEncoderTarget = 0;
                    }
                }

                int leftMotorPower;
                int rightMotorPower;
                long leftTargetTics;
                long rightTargetTics;
                // Produces offset motor powers between 0 and 254 and encoder tick targets equal to
                // a quarter of the requested rotation degrees.
                CalculatePowerAndTargetDegrees(driveDistance.Body, v,
                                               out leftMotorPower,
                                               out rightMotorPower,
                                               out leftTargetTics,
                                               out rightTargetTics);
                // Converts the offset power back to the -1 to 1 range for the statistics; for
                // example, 190 gives (190 - 127) / 127 ≈ 0.496. The target fields keep the
                // requested power unchanged.
                _state.runtimeStatistics.LeftPowerCurrent = (leftMotorPower - 127) / 127.0;
                _state.runtimeStatistics.LeftPowerTarget = driveDistance.Body.LeftPower;
                _state.runtimeStatistics.RightPowerCurrent = (rightMotorPower - 127) / 127.0;
                _state.runtimeStatistics.RightPowerTarget = driveDistance.Body.RightPower;

                if (leftTargetTics != 0)
                {
                    // The relative tick count gets the wheel's polarity sign and is added to the
                    // count from before the command. This gives an absolute target in the same
                    // adjusted units that NotificationHandler compares against. Example: 109 ticks
                    // on a reversed wheel at count -40 gives -149.
                    leftTargetTics = leftTargetTics * (_state.leftFront.ReversePolarity ? -1 : 1) + v.runtimeStatistics.LeftEncoderCurrent;

                    // There's possibility for error here on rounding, so make sure the target
                    // is non-zero if we want to do this, otherwise we'll never get response.
                    if (leftTargetTics == 0)
                        leftTargetTics++;

                    // Marks that a reached signal is owed for this side; both NotificationHandler
                    // and the clearing step above test this flag.
                    _targetEncoderPending[LEFT] = true;
                }
                _state.runtimeStatistics.LeftEncoderTarget = leftTargetTics;

                if (rightTargetTics != 0)
                {
                    rightTargetTics = rightTargetTics * (_state.rightFront.ReversePolarity ? -1 : 1) + v.runtimeStatistics.RightEncoderCurrent;

                    // There's possibility for error here on rounding, so make sure the target
                    // is non-zero if we want to do this, otherwise we'll never get a response.
                    if (rightTargetTics == 0)
                        rightTargetTics++;

                    _targetEncoderPending[RIGHT] = true;
                }
                _state.runtimeStatistics.RightEncoderTarget = rightTargetTics;

                _state.TimeStamp = DateTime.Now;

                // All six motors are set in one request, three per side at the same power, so a
                // side with no target still gets its power (127 when it is stopped).
                var setMotorList = new IxreLix.Proxy.SetMotorList();
                setMotorList.Motors = new System.Collections.Generic.List<IxreLix.Proxy.SetMotor>();
                setMotorList.Motors.Add(SetupMotor(v.leftFront.MotorPort, leftMotorPower));
                setMotorList.Motors.Add(SetupMotor(v.leftMiddle.MotorPort, leftMotorPower));
                setMotorList.Motors.Add(SetupMotor(v.leftRear.MotorPort, leftMotorPower));
                setMotorList.Motors.Add(SetupMotor(v.rightFront.MotorPort, rightMotorPower));
                setMotorList.Motors.Add(SetupMotor(v.rightMiddle.MotorPort, rightMotorPower));
                setMotorList.Motors.Add(SetupMotor(v.rightRear.MotorPort, rightMotorPower));
                W3C.Soap.Fault fault = null;
                // The handler waits for the controller's reply to the motor command, so a fault is
                // known before a plain power command is answered below.
                yield return Arbiter.Choice(_vexPort.SetMotorRequest(setMotorList),
                    delegate(DefaultUpdateResponseType response) { },
                    delegate(W3C.Soap.Fault aFault)
                    { 
                        fault = aFault;
                    });

                // With targets on both sides, the request waits for one signal on each reached
                // port and succeeds only if both are true; a false posted by a newer command
                // cancels it. In both target cases the motor reply's fault is not passed on.
                if (leftTargetTics != 0 && rightTargetTics != 0)
                {
                    Activate(Arbiter.MultiplePortReceive(false, _targetEncoderReachedPort,
                        delegate(bool[] finished) {
                            HandleDriveResponse(driveDistance, finished[0] && finished[1], null);
                        }));
                }
                else if (leftTargetTics != 0 || rightTargetTics != 0)
                {
                    // With a target on only one side, only that side's reached port is waited on.
                    int idx =  leftTargetTics != 0 ? LEFT : RIGHT;
                    Activate(Arbiter.Receive(false, _targetEncoderReachedPort[idx],
                        delegate(bool success)
                        {
                            HandleDriveResponse(driveDistance, success, null);
                        }));
                }
                else
                {
                    // A plain power command with no targets is answered at once, and it fails with
                    // the motor reply's fault if there was one.
                    bool success = fault == null ? true : false;
                    HandleDriveResponse(driveDistance, success, fault);
                }
            }
            finally
            {
                // The receiver on the internal port is one-shot, so it is re-armed here even when
                // the body throws. This keeps internal drive requests handled one at a time, in
                // order, and exclusive of the encoder notifications.
                MainPortInterleave.CombineWith(new Interleave(
                    new ExclusiveReceiverGroup(
                        Arbiter.ReceiveWithIterator(false, _internalDrivePowerPort, 
                            InternalDrivePowerHandler)),
                    new ConcurrentReceiverGroup()));
            }
            yield break;
        }

        #region Main-level Handlers and Helpers
        /// <summary>
        /// The Main Get handler.
        /// </summary>
        /// <param name="get">request to process</param>
        /// <returns>iterator that processes the request</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> MainGetHandler(Get get)
        {
            // Answers with this service's own state type, including runtime statistics; the
            // generic Get returns a converted state instead.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// The Main Http Get handler.
        /// </summary>
        /// <param name="get">request to process</param>
        /// <returns>iterator that processes the request</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> MainHttpGetHandler(HttpGet get)
        {
            // Renders the state through the embedded XSLT transform.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _state, _transform);
            get.ResponsePort.Post(response);
            yield break;
        }

        /// <summary>
        /// Handle an HttpPost to set various state on this service.
        /// </summary>
        /// <param name="httpPost">the request</param>
        /// <returns>iterator that processes the request/response</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The HTTP utilities service reads the form, and the handler yields until ReadFormData
            // answers with either the field collection or an exception.
            ReadFormData form = new ReadFormData(httpPost);
            _httpUtilities.Post(form);
            yield return (Choice)form.ResultPort;

            Exception readException = (Exception)form.ResultPort;
            if (readException != null)
            {
                LogError(readException);
                // A read failure is logged and still answered with status OK, carrying the fault
                // as the body.
                httpPost.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, Fault.FromException(readException)));
            }
            else
            {
                NameValueCollection @params = (NameValueCollection)form.ResultPort;
                // Only the first of EnableDrive, DisableDrive, AllStop and CustomPower found in
                // the form is acted on, tested in that order. Each is posted to this service's own
                // generic drive port and goes through the same handlers as an external generic
                // request. The HTTP reply waits for that request's answer.
                if (@params["EnableDrive"] != null)
                {
                    Microsoft.Robotics.Services.Drive.Proxy.EnableDrive enableDrive = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive();
                    enableDrive.Body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest();
                    enableDrive.Body.Enable = true;
                    _drivePort.Post(enableDrive);
                    Activate(Arbiter.Choice(enableDrive.ResponsePort,
                        delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); },
                        delegate(Fault fault) { HttpPostFailure(httpPost, fault.ToString()); }));
                }
                else if (@params["DisableDrive"] != null)
                {
                    Microsoft.Robotics.Services.Drive.Proxy.EnableDrive disableDrive = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive();
                    disableDrive.Body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest();
                    disableDrive.Body.Enable = false;
                    _drivePort.Post(disableDrive);
                    Activate(Arbiter.Choice(disableDrive.ResponsePort,
                        delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); },
                        delegate(Fault fault) { HttpPostFailure(httpPost, fault.ToString()); }));
                }
                else if (@params["AllStop"] != null)
                {
                    Microsoft.Robotics.Services.Drive.Proxy.AllStop allStop = new Microsoft.Robotics.Services.Drive.Proxy.AllStop();
                    allStop.Body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
                    _drivePort.Post(allStop);
                    Activate(Arbiter.Choice(allStop.ResponsePort,
                        delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); },
                        delegate(Fault fault) { HttpPostFailure(httpPost, fault.ToString()); }));
                }
                else if (@params["CustomPower"] != null)
                {
                    double leftWheelPower = 0.0;
                    // Double.TryParse leaves the value at 0 when the field is missing or is not a
                    // number, so a bad entry means zero power for that side.
                    Double.TryParse(@params["LeftPower"], out leftWheelPower);
                    double rightWheelPower = 0.0;
                    Double.TryParse(@params["RightPower"], out rightWheelPower);
                    Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower setPower = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower();
                    setPower.Body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest();
                    setPower.Body.LeftWheelPower = leftWheelPower;
                    setPower.Body.RightWheelPower = rightWheelPower;
                    _drivePort.Post(setPower);
                    Activate(Arbiter.Choice(setPower.ResponsePort,
                        delegate(DefaultUpdateResponseType response) { HttpPostSuccess(httpPost); },
                        delegate(Fault fault) { HttpPostFailure(httpPost, fault.ToString()); }));
                }
            }
        }

        /// <summary>
        /// Handle a fault during a post request.
        /// </summary>
        /// <param name="httpPost">the posted request</param>
        /// <param name="failureReason">a reason for the failure</param>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // Answers with ExpectationFailed and the fault text as the body.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Send http response after successfully posting a request.
        /// </summary>
        /// <param name="httpPost">the response to send</param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // Returns the same rendered page as an HTTP GET, so the page shows the state after the
            // posted action.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _state, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Handler for All Stop.
        /// </summary>
        /// <param name="allStop">the request</param>
        /// <returns>an iterator to process the request</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> MainAllStopHandler(Microsoft.Robotics.Services.Drive.Proxy.AllStop allStop)
        {
            // Queues a zero-power request with no targets. InternalDrivePowerHandler maps power 0
            // to the stop value 127, cancels any waiting distance or rotation, and answers the
            // caller only after the motor command's reply.
            DriveDistance driveDistance = new DriveDistance(new SetDriveRequest());
            driveDistance.Body.LeftPower = 0.0;
            driveDistance.Body.RightPower = 0.0;
            driveDistance.Body.LeftStopAtRotationDegrees = 0;
            driveDistance.Body.RightStopAtRotationDegrees = 0;
            driveDistance.ResponsePort = allStop.ResponsePort;
            driveDistance.Body.isGenericOperation = true;
            driveDistance.Body.DriveRequestOperation = DriveRequestOperation.AllStop;
            _internalDrivePowerPort.Post(driveDistance);
            yield break;
        }

        /// <summary>
        /// Handles encoder reset requests
        /// </summary>
        /// <param name="resetEncoders">the request</param>
        /// <returns>an iterator to process the request</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_drivePort")]
        public IEnumerator<ITask> ResetEncodersHandler(Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders resetEncoders)
        {
            // Moving each target down by the current count keeps the remaining distance of a
            // pending command. Example: current 150, target 200 and offset 0 become target 50,
            // offset 150 and current 0; a later raw reading of 160 is stored as 10, which is 40
            // short of the target.
            _state.runtimeStatistics.LeftEncoderTarget -= _state.runtimeStatistics.LeftEncoderCurrent;
            _state.runtimeStatistics.RightEncoderTarget -= _state.runtimeStatistics.RightEncoderCurrent;
            // The current count is added to the reset offset, and the counts are then zeroed.
            // Later notifications subtract this offset.
            _state.runtimeStatistics.LeftTicksSinceReset += _state.runtimeStatistics.LeftEncoderCurrent;
            _state.runtimeStatistics.RightTicksSinceReset += _state.runtimeStatistics.RightEncoderCurrent;
            _state.runtimeStatistics.LeftEncoderCurrent = 0;
            _state.runtimeStatistics.RightEncoderCurrent = 0;
            // The reset is sent to main-contract subscribers on _subMgrPort only.
            SendNotification<Microsoft.Robotics.Services.Drive.Proxy.ResetEncoders>(_subMgrPort, resetEncoders.Body);
            resetEncoders.ResponsePort.Post(new DefaultUpdateResponseType());
            yield break;
        }

        /// <summary>
        /// Queues the request as given, so its own powers, StopAtRotationDegrees values and
        /// operation kind decide what happens; InternalDrivePowerHandler answers it.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> MainDriveDistanceHandler(DriveDistance driveDistance)
        {
            _internalDrivePowerPort.Post(driveDistance);
            yield break;
        }

        /// <summary>
        /// Main-contract subscribers are kept by _subMgrPort, separate from the generic
        /// subscribers.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> MainSubscribeHandler(Subscribe subscribe)
        {
            SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }
        #endregion

        #region Generic drive operations
        /// <summary>
        /// Answers with a new generic two-wheel state that ToGenericState fills from this service's
        /// state.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericGetHandler(Microsoft.Robotics.Services.Drive.Proxy.Get get)
        {
            DriveDifferentialTwoWheelState state =  new DriveDifferentialTwoWheelState();
            get.ResponsePort.Post(_state.ToGenericState(state));
            yield break;
        }

        /// <summary>
        /// The HTTP GET on the generic port returns the same rendered page as the main port.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet get)
        {
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _state, _transform);
            get.ResponsePort.Post(response);
            yield break;
        }

        /// <summary>
        /// Generic subscribers are kept by _genericSubMgrPort, which receives the Started and
        /// Completed stage notifications and the enable changes.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericSubscribeHandler(Microsoft.Robotics.Services.Drive.Proxy.Subscribe subscribe)
        {
            SubscribeHelper(_genericSubMgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }

        /// <summary>
        /// Reliable subscriptions share _genericSubMgrPort with plain ones.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericReliableSubscribeHandler(Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe subscribe)
        {
            SubscribeHelper(_genericSubMgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }

        /// <summary>
        /// Applies the incoming generic state through FromGenericState and acknowledges it; no
        /// motor command is sent.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericUpdateHandler(Microsoft.Robotics.Services.Drive.Proxy.Update updateGenericDrive)
        {
            _state.FromGenericState(updateGenericDrive.Body);
            updateGenericDrive.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// ValidateDriveEnabledAndRespondHelper checks the IsEnabled value set here before power,
        /// speed, rotation and distance requests. The change is also sent to generic subscribers.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericEnableDriveHandler(Microsoft.Robotics.Services.Drive.Proxy.EnableDrive enableDrive)
        {
            _state.IsEnabled = enableDrive.Body.Enable;
            _state.TimeStamp = DateTime.Now;
            SendNotification<Microsoft.Robotics.Services.Drive.Proxy.EnableDrive>(_genericSubMgrPort, enableDrive);
            enableDrive.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Converted into an internal request with no targets, so it runs until replaced and is
        /// answered after the motor command's reply. When the drive is disabled, the helper has
        /// already answered with a fault.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericSetDrivePowerHandler(Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower drivePower)
        {
            if (ValidateDriveEnabledAndRespondHelper(drivePower.ResponsePort))
            {
                DriveDistance driveDistance = new DriveDistance(new SetDriveRequest());
                driveDistance.Body.LeftPower = drivePower.Body.LeftWheelPower;
                driveDistance.Body.RightPower = drivePower.Body.RightWheelPower;
                driveDistance.Body.LeftStopAtRotationDegrees = 0;
                driveDistance.Body.RightStopAtRotationDegrees = 0;
                driveDistance.Body.isGenericOperation = true;
                driveDistance.ResponsePort = drivePower.ResponsePort;
                _internalDrivePowerPort.Post(driveDistance);
            }
            yield break;
        }

        /// <summary>
        /// Wheel speeds are copied straight into the power fields with no scaling; values beyond ±1
        /// end up at full power through the clamp in CalculateMaxMotorPower.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericSetDriveSpeedHandler(Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed driveSpeed)
        {
            if (ValidateDriveEnabledAndRespondHelper(driveSpeed.ResponsePort))
            {
                DriveDistance driveDistance = new DriveDistance(new SetDriveRequest());
                driveDistance.Body.LeftPower = driveSpeed.Body.LeftWheelSpeed;
                driveDistance.Body.RightPower = driveSpeed.Body.RightWheelSpeed;
                driveDistance.Body.LeftStopAtRotationDegrees = 0;
                driveDistance.Body.RightStopAtRotationDegrees = 0;
                driveDistance.Body.isGenericOperation = true;
                driveDistance.ResponsePort = driveSpeed.ResponsePort;
                _internalDrivePowerPort.Post(driveDistance);
            }
            yield break;
        }

        /// <summary>
        /// Turns in place by driving the two sides in opposite directions until the encoders reach
        /// a tick target derived from the arc each wheel travels.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericRotateDegreesHandler(Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees rotateDegrees)
        {
            // A zero or negative track width would give no arc, so the request is refused with a
            // fault before the enabled check.
            if (_state.DistanceBetweenWheels <= 0)
            {
                rotateDegrees.ResponsePort.Post(Fault.FromException(
                    new ArgumentOutOfRangeException("DistanceBetweenWheels must be specified in the Drive Configuration.")));
            }
            else if (ValidateDriveEnabledAndRespondHelper(rotateDegrees.ResponsePort))
            {
                // The arc for one wheel is pi × track × degrees / 360, and the axle degrees are
                // that arc divided by the wheel circumference, times 360. Example: 90 degrees on
                // the 0.34 track with 0.07 wheels gives an arc of about 0.267 and 437 axle
                // degrees, which CalculatePowerAndTargetDegrees divides by 4 into 109 ticks.
                double wheelDistance = Math.PI * _state.DistanceBetweenWheels * rotateDegrees.Body.Degrees / 360.0;
                long ticks = (long)Math.Round(Math.Abs(wheelDistance) / (Math.PI * _state.leftFront.WheelDiameter) * 360.0);
                LogInfo("RotateDegrees: Wheel Distance: " + wheelDistance + "  Axle Rotation Degrees: " + ticks);

                double leftDriveVelocity = 1;
                double rightDriveVelocity = 1;
                
                // Positive degrees run the left side backward and the right side forward, and
                // negative degrees do the reverse. The size of the turn comes from ticks, so only
                // the sign of Degrees sets the direction.
                if (rotateDegrees.Body.Degrees > 0)
                    leftDriveVelocity = -1.0;
                else
                    rightDriveVelocity = -1.0;

                // Setup Drive
                DriveDistance driveDistance = new DriveDistance(new SetDriveRequest());
                // Math.Abs in CalculatePowerAndTargetDegrees drops the polarity sign applied here.
                // The polarity that takes effect is applied to the power there and to the absolute
                // target in InternalDrivePowerHandler.
                driveDistance.Body.LeftStopAtRotationDegrees = ((ticks) * (_state.leftFront.ReversePolarity ? -1 : 1));
                driveDistance.Body.RightStopAtRotationDegrees = ((ticks) * (_state.rightFront.ReversePolarity ? -1 : 1));
                driveDistance.Body.isGenericOperation = true;
                driveDistance.Body.DriveRequestOperation = DriveRequestOperation.RotateDegrees;
                // Set when the request is queued, before InternalDrivePowerHandler runs, so
                // NotificationHandler stops both sides as soon as either one reaches its target.
                _internalPendingDriveOperation = DriveRequestOperation.RotateDegrees;

                driveDistance.Body.LeftPower = (rotateDegrees.Body.Power) * leftDriveVelocity;
                driveDistance.Body.RightPower = (rotateDegrees.Body.Power) * rightDriveVelocity;

                driveDistance.ResponsePort = rotateDegrees.ResponsePort;

                // Subscribers get a Started notification carrying the caller's request body;
                // Completed comes later from HandleDriveResponseForGenericOperationsNotifications.
                rotateDegrees.Body.RotateDegreesStage = DriveStage.Started;
                Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees ntf = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(rotateDegrees.Body);
                SendNotification<Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees>(_genericSubMgrPort, ntf);

                // Post to drive that we are starting the operation
                _internalDrivePowerPort.Post(driveDistance);
            }
            yield break;
        }

        /// <summary>
        /// Drives both sides at the same power until each encoder covers the distance, converted to
        /// axle degrees using that side's front wheel diameter.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericDriveDistanceHandler(Microsoft.Robotics.Services.Drive.Proxy.DriveDistance driveDistance)
        {
            double distance = driveDistance.Body.Distance;
            if (ValidateDriveEnabledAndRespondHelper(driveDistance.ResponsePort))
            {
                // Example: distance 1.0 with 0.07 wheels gives 1.0 / (pi × 0.07) × 360 ≈ 1637
                // degrees, or 409 ticks after the division by 4. Math.Abs drops the sign of the
                // distance, so the direction comes only from the sign of Power.
                double leftDegrees = Math.Round(Math.Abs(distance) / (Math.PI * _state.leftFront.WheelDiameter) * 360.0);
                double rightDegrees = Math.Round(Math.Abs(distance) / (Math.PI * _state.rightFront.WheelDiameter) * 360.0);

                // Setup Drive
                DriveDistance internalDriveDistance = new DriveDistance(new SetDriveRequest());
                internalDriveDistance.Body.LeftPower = driveDistance.Body.Power;
                internalDriveDistance.Body.RightPower = driveDistance.Body.Power;
                internalDriveDistance.Body.LeftStopAtRotationDegrees = (long)leftDegrees;
                internalDriveDistance.Body.RightStopAtRotationDegrees = (long)rightDegrees;
                internalDriveDistance.Body.isGenericOperation = true;
                internalDriveDistance.Body.DriveRequestOperation = DriveRequestOperation.DriveDistance;
                // Unlike a rotation, a distance drive lets each side stop on its own target.
                _internalPendingDriveOperation = DriveRequestOperation.DriveDistance;

                internalDriveDistance.ResponsePort = driveDistance.ResponsePort;

                driveDistance.Body.DriveDistanceStage = DriveStage.Started;
                Microsoft.Robotics.Services.Drive.Proxy.DriveDistance ntf 
                    = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(driveDistance.Body);
                SendNotification<Microsoft.Robotics.Services.Drive.Proxy.DriveDistance>(_genericSubMgrPort, ntf);

                // Post to drive that we are starting the operation
                _internalDrivePowerPort.Post(internalDriveDistance);
            }
            yield break;
        }

        /// <summary>
        /// Queues the same stop as MainAllStopHandler; the AllStop kind has no case in the
        /// Completed switch, so no stage notification follows.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_drivePort")]
        public virtual IEnumerator<ITask> GenericAllStopHandler(Microsoft.Robotics.Services.Drive.Proxy.AllStop allStop)
        {
            DriveDistance driveDistance = new DriveDistance(new SetDriveRequest());
            driveDistance.Body.LeftPower = 0.0;
            driveDistance.Body.RightPower = 0.0;
            driveDistance.Body.LeftStopAtRotationDegrees = 0;
            driveDistance.Body.RightStopAtRotationDegrees = 0;
            driveDistance.ResponsePort = allStop.ResponsePort;
            driveDistance.Body.DriveRequestOperation = DriveRequestOperation.AllStop;
            driveDistance.Body.isGenericOperation = true;
            _internalDrivePowerPort.Post(driveDistance);
            // Respond to the caller right away.
            allStop.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
        #endregion

        /// <summary>
        /// Generates a wheel configuration entry.
        /// </summary>
        /// <param name="name">the name of the wheel (for diagnostic purposes)</param>
        /// <param name="motorPort">the motor port this wheel is connected to</param>
        /// <param name="reverse">whether or not to treat this wheel's polarity as reversed</param>
        /// <returns>a wheel configuration entry</returns>
        private WheelConfiguration SetupWheel(string name, IxreLix.Proxy.MotorPort motorPort, bool reverse)
        {
            // Every wheel gets a 0.07 diameter, in the same units as DistanceBetweenWheels.
            WheelConfiguration wheel = new WheelConfiguration();
            wheel.MotorPort = motorPort;
            wheel.ReversePolarity = reverse;
            wheel.WheelDiameter = 0.07;
            return wheel;
        }

        /// <summary>
        /// Builds the fixed drive layout and replaces whatever state the initial-state partner
        /// supplied. It then configures the six motors and two encoders on _vexPort and subscribes
        /// to its Update notifications. The configure requests are posted without waiting for
        /// replies.
        /// </summary>
        private void InitializeState()
        {
            // Both NotificationHandler and InternalDrivePowerHandler post to these signal ports,
            // so they must exist before either runs.
            _targetEncoderReachedPort[LEFT] = new Port<bool>();
            _targetEncoderReachedPort[RIGHT] = new Port<bool>();

            _internalPendingDriveOperation = DriveRequestOperation.NotSpecified;

            _state = new AlleToState();
            _state.DistanceBetweenWheels = 0.34; // Set in meters
            _state.TimeStamp = DateTime.Now;
            _state.IsEnabled = true;

            // The right-side wheels are marked reversed, so their power and encoder values are
            // negated throughout the handlers. Only each side's front wheel flag is read, so the
            // middle and rear flags have no effect.
            _state.leftFront  = SetupWheel("Left Front", IxreLix.Proxy.MotorPort.MotorPort_1, reverse:false);
            _state.leftMiddle = SetupWheel("Left Middle", IxreLix.Proxy.MotorPort.MotorPort_2, reverse:false);
            _state.leftRear   = SetupWheel("Left Rear", IxreLix.Proxy.MotorPort.MotorPort_3, reverse:false);
            _state.rightFront = SetupWheel("Right Front", IxreLix.Proxy.MotorPort.MotorPort_4, reverse:true);
            _state.rightMiddle = SetupWheel("Right Middle", IxreLix.Proxy.MotorPort.MotorPort_5, reverse:true);
            _state.rightRear  = SetupWheel("Right Rear", IxreLix.Proxy.MotorPort.MotorPort_6, reverse:true);
            // These interrupt ports determine which entries of the Sensors list
            // NotificationHandler reads.
            _state.leftEncoder = IxreLix.Proxy.InterruptPort.InterruptPort_1;
            _state.rightEncoder = IxreLix.Proxy.InterruptPort.InterruptPort_2;

            _state.runtimeStatistics = new RuntimeStatistics();

            // Configure the motors
            IxreLix.Proxy.MotorConfigData config = new IxreLix.Proxy.MotorConfigData();
            // Each of the six motor ports is configured as Continuous, each with a fresh config
            // object.
            config.Motor = _state.leftFront.MotorPort;
            config.Type = "Continuous";
            _vexPort.Post(new IxreLix.Proxy.SelectiveMotorConfigure(config));
            config = new IxreLix.Proxy.MotorConfigData();
            config.Motor = _state.leftMiddle.MotorPort;
            config.Type = "Continuous";
            _vexPort.Post(new IxreLix.Proxy.SelectiveMotorConfigure(config));
            config = new IxreLix.Proxy.MotorConfigData();
            config.Motor = _state.leftRear.MotorPort;
            config.Type = "Continuous";
            _vexPort.Post(new IxreLix.Proxy.SelectiveMotorConfigure(config));
            config = new IxreLix.Proxy.MotorConfigData();
            config.Motor = _state.rightFront.MotorPort;
            config.Type = "Continuous";
            _vexPort.Post(new IxreLix.Proxy.SelectiveMotorConfigure(config));
            config = new IxreLix.Proxy.MotorConfigData();
            config.Motor = _state.rightMiddle.MotorPort;
            config.Type = "Continuous";
            _vexPort.Post(new IxreLix.Proxy.SelectiveMotorConfigure(config));
            config = new IxreLix.Proxy.MotorConfigData();
            config.Motor = _state.rightRear.MotorPort;
            config.Type = "Continuous";
            _vexPort.Post(new IxreLix.Proxy.SelectiveMotorConfigure(config));

            // Both encoder interrupt ports are configured with the Encoder sensor type.
            IxreLix.Proxy.InterruptPortConfigData iconfig = new IxreLix.Proxy.InterruptPortConfigData();
            iconfig.Interrupt = _state.leftEncoder;
            iconfig.Type = IxreLix.Proxy.SensorDefinition.SensorType.Encoder;
            _vexPort.Post(new IxreLix.Proxy.SelectiveInterruptConfigure(iconfig));
            iconfig = new IxreLix.Proxy.InterruptPortConfigData();
            iconfig.Interrupt = _state.rightEncoder;
            iconfig.Type = IxreLix.Proxy.SensorDefinition.SensorType.Encoder;
            _vexPort.Post(new IxreLix.Proxy.SelectiveInterruptConfigure(iconfig));

            // Subscribe for the notification
            _vexPort.Subscribe(_vexNotificationPort, typeof(IxreLix.Proxy.Update));

            base.SaveState(_state);
        }

        /// <summary>
        /// Failures always post a fault to the requester. With no fault given, the failure is
        /// treated as cancellation by a newer command. Successes answer the requester and send
        /// generic completion notifications.
        /// </summary>
        private void HandleDriveResponse(DriveDistance driveDistance, bool success, W3C.Soap.Fault fault)
        {
            // On success the requester is answered first, and then the Completed notification is
            // sent for generic requests.
            if (success)
            {
                driveDistance.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                if (driveDistance.Body.isGenericOperation)
                {
                    HandleDriveResponseForGenericOperationsNotifications(driveDistance, success, fault);
                }
            }
            else
            {
                string logMsg;
                if (fault == null)
                {
                    logMsg = "The Drive operation was canceled due to a newer drive command.";
                    fault = Fault.FromException(new System.OperationCanceledException(logMsg));
                }
                else
                {
                    logMsg = fault.ToString();
                }

                driveDistance.ResponsePort.Post(fault);
                // Cancellations and faults are logged only at verbose level, on the console log
                // group.
                LogVerbose(Microsoft.Dss.ServiceModel.DsspServiceBase.LogGroups.Console, logMsg);
            }
        }

        /// <summary>
        /// Sends the generic Completed notification that matches the operation kind, then clears
        /// _internalPendingDriveOperation. Only DriveDistance and RotateDegrees have a
        /// notification, so AllStop and unset kinds send nothing. Nothing at all happens when a
        /// fault is passed.
        /// </summary>
        public void HandleDriveResponseForGenericOperationsNotifications(DriveDistance driveDistance, bool success, W3C.Soap.Fault fault)
        {
            if (fault == null)
            {
                if (driveDistance.Body.isGenericOperation)
                {
                    switch (driveDistance.Body.DriveRequestOperation)
                    {
                        case DriveRequestOperation.DriveDistance:
                            // The Completed notification carries a new request that holds only the
                            // stage, not the original distance or power.
                            var ntfDriveDistance = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest();
                            ntfDriveDistance.DriveDistanceStage = DriveStage.Completed;
                            Microsoft.Robotics.Services.Drive.Proxy.DriveDistance driveDistanceNotification
                                = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(ntfDriveDistance);
                            SendNotification<Microsoft.Robotics.Services.Drive.Proxy.DriveDistance>(_genericSubMgrPort, driveDistanceNotification);
                            break;
                        case DriveRequestOperation.RotateDegrees:
                            var ntf = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest();
                            ntf.RotateDegreesStage = DriveStage.Completed;
                            Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees rotateDegreesNotification
                                = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(ntf);
                            SendNotification<Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees>(_genericSubMgrPort, rotateDegreesNotification);
                            break;
                    }
                }
                else
                {
                    driveDistance.Body.DriveDistanceStage = DriveStage.Canceled;
                    SendNotification<Microsoft.Robotics.Services.Drive.Proxy.DriveDistance>(_genericSubMgrPort, new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest { DriveDistanceStage = driveDistance.Body.DriveDistanceStage });
                }
                _internalPendingDriveOperation = DriveRequestOperation.NotSpecified;
            }
        }

        // Bounds the motor power to the valid range and scales it down near the target.
        internal static int CalculateMaxMotorPower(long ticsRemaining, double targetPower, double rpm, double degreesAtNextNotification)
        {
            // Scales the -1 to 1 range to -127 to 127 and clamps it; for example, 0.5 gives
            // (int)63.5 = 63, and 1.5 gives 127.
            int maxMotorPower = Math.Min(127, Math.Max(-127, (int)(targetPower * 127)));

            // If there's no decel to target, just go
            if (ticsRemaining == 0)
                return maxMotorPower;

            // Are we past the target?
            if (ticsRemaining < 0)
                return 0;

            // Short targets get low power, computed as ticks divided by a step factor and keeping
            // the sign of targetPower. Example: 40 ticks at -0.5 gives min(63, 40/7 = 5) × -1 =
            // -5; 60 ticks at 1.0 gives min(127, 60/6 = 10) = 10; 100 ticks at 1.0 falls into the
            // next branch and gives min(127, 100/5 = 20) = 20.
            if (ticsRemaining <= 45)
                return (Math.Min(Math.Abs(maxMotorPower), (int)ticsRemaining / 7)) * Math.Sign(targetPower);

            if (ticsRemaining <= 68)
                return (Math.Min(Math.Abs(maxMotorPower), (int)ticsRemaining / 6)) * Math.Sign(targetPower);

            if (ticsRemaining < Math.Abs(maxMotorPower))
                return (Math.Min(Math.Abs(maxMotorPower), (int)ticsRemaining / 5)) * Math.Sign(targetPower);

            // we're looking to see if the next notification will push past the target.
            if (degreesAtNextNotification != 0 && ticsRemaining < degreesAtNextNotification)
                return (Math.Min(Math.Abs(maxMotorPower / 3), (int)((10 * maxMotorPower) / degreesAtNextNotification))) * Math.Sign(targetPower);

            // Reached when the ticks exceed 68 and are at least the magnitude of the power.
            // CalculatePowerAndTargetDegrees passes 0 for degreesAtNextNotification, so the branch
            // above is skipped there and the full clamped power is used.
            return maxMotorPower;
        }

        /// <summary>
        /// Receives the full requested rotation, so the tick count passed to CalculateMaxMotorPower
        /// is the whole move, and any reduced power it picks applies from the start.
        /// </summary>
        private void CalculatePowerAndTargetDegrees(SetDriveRequest drive, AlleToState currentState,
                                                    out int leftMotorPower, out int rightMotorPower,
                                                    out long leftTargetEncoderTics, out long rightTargetEncoderTics)
        {
            // Rotation degrees become encoder ticks through integer division by 4, dropping the
            // sign: 437 becomes 109, and 3 becomes 0, which means no target.
            leftTargetEncoderTics = Math.Abs(drive.LeftStopAtRotationDegrees) / 4;
            rightTargetEncoderTics = Math.Abs(drive.RightStopAtRotationDegrees) / 4;

            // The power gets the wheel's polarity sign before scaling, and the 127 offset then
            // moves it onto the unsigned motor scale. Example: 0.5 with no reversal gives 63 + 127
            // = 190; on the reversed right side it gives -63 + 127 = 64.
            leftMotorPower =
                CalculateMaxMotorPower(leftTargetEncoderTics, drive.LeftPower * (currentState.leftFront.ReversePolarity ? -1 : 1), 0, 0);
            leftMotorPower += 127;

            rightMotorPower =
                CalculateMaxMotorPower(rightTargetEncoderTics, drive.RightPower * (currentState.rightFront.ReversePolarity ? -1 : 1), 0, 0);
            rightMotorPower += 127;

            // The offset power is never below 0 and the ticks are never negative, so the signs
            // differ only when exactly one of them is zero. For example, full reverse power -1.0
            // gives 0 after the offset, so a positive tick target is negated.
            if (Math.Sign(leftMotorPower) != Math.Sign(leftTargetEncoderTics))
            {
                leftTargetEncoderTics = leftTargetEncoderTics * -1;
            }
            if (Math.Sign(rightMotorPower) != Math.Sign(rightTargetEncoderTics))
            {
                rightTargetEncoderTics = rightTargetEncoderTics * -1;
            }
        }

        /// <summary>
        /// When the drive is disabled, this answers the request with an InvalidOperationException
        /// fault and returns false, so callers must post nothing further. When the drive is
        /// enabled, it posts nothing and returns true.
        /// </summary>
        private bool ValidateDriveEnabledAndRespondHelper(PortSet<DefaultUpdateResponseType, Fault> responsePort)
        {
            Fault fault = null;
            if (!_state.IsEnabled)
            {
                // Got a motor request while we're disabled.
                fault = Fault.FromException(new InvalidOperationException("Attempting to process a drive operation, but the differential drive is not enabled"));
                responsePort.Post(fault);
            }
            return _state.IsEnabled;
        }
    }
}
