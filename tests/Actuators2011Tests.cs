/*
 * Drives the 2011 actuator services end to end. Each test posts to a motor, servo or drive service
 * through a generic or a service-specific proxy port, or posts an HTML form. It then waits for the
 * simulated board to print a motors line with the expected value and, where state is checked,
 * reads it back through Get. The private helpers build and post operations and block on their
 * responses, failing the test on a Fault. All tests share one host and board from the class
 * fixture, so each takes a board mark before acting and sets any polarity or enable flag it
 * depends on, since another test may have changed it.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using motor = Microsoft.Robotics.Services.Motor.Proxy;
using px = IxreLix.Proxy;
using vexdrive = BrideVik.Drive.Proxy;
using vexmotor = BrideVik.Motor.Proxy;
using vexservo = BrideVik.Servo.Proxy;
using static Tests.HostFixture;

namespace Tests
{
    /// <summary>
    /// Starts a host with only the bridevik2011 manifest for the tests of this class, on the board
    /// that HostFixture starts.
    /// </summary>
    public class Actuators2011Fixture : HostFixture
    {
        public Actuators2011Fixture() : base("bridevik2011.manifest.xml") { }
    }

    /// <summary>
    /// The 2011 actuator services (BrideVik: motor on motor 1, servo on motor 2, drive on motors 3 and 4)
    /// through their proxies (BrideVik.Proxy) and generic ports, with the controller and the simulated board:
    /// the jobs Services2011Tests does not take, then the rules they rest on.
    /// </summary>
    public class Actuators2011Tests : IClassFixture<Actuators2011Fixture>
    {
        /// <summary>
        /// Shared by all tests of the class, so state left by one test, such as motor polarity or
        /// the drive's enable flag, is seen by the next.
        /// </summary>
        readonly Actuators2011Fixture _f;

        public Actuators2011Tests(Actuators2011Fixture fixture)
        {
            _f = fixture;
        }

        /// <summary>
        /// Waits up to ten seconds for the response, fails the test if it is a Fault or never
        /// comes, and casts it to the success type.
        /// </summary>
        static T Take<T>(PortSet<T, Fault> response)
        {
            return (T)Ok(HostFixture.Wait(response));
        }

        /// <summary>A new operation of the type the port takes, with a new body (the 2008 proxies reuse the servo proxy's type names).</summary>
        static T New<T>(Port<T> port) where T : new()
        {
            // The port argument is never read; it only lets the compiler infer T, the operation
            // type, from a port such as servo.P4.
            return new T();
        }

        /// <summary>
        /// Like New, the operation only supplies TBody and TResponse by inference; the body
        /// returned is a fresh instance that the caller must assign to the operation's Body.
        /// </summary>
        static TBody NewBody<TBody, TResponse>(DsspOperation<TBody, TResponse> operation) where TBody : new() where TResponse : IPortSet, new()
        {
            return new TBody();
        }

        /// <summary>The value the board printed for motor <paramref name="number"/> (1..8) on a motors line.</summary>
        static bool Motor(string line, int number, int value)
        {
            // Splitting on spaces puts the word motors at index 0, so index number holds motor
            // number's value; for "motors 0 127", Motor(line, 1, 0) is true and Motor(line, 2, 0)
            // is false.
            return line.StartsWith("motors ") && line.Split(' ')[number] == value.ToString();
        }

        /// <summary>
        /// Posts an operation whose type the port set resolves at run time, then waits for the
        /// first item on the given response port and rejects a Fault; the result is returned
        /// untyped for the caller to cast.
        /// </summary>
        static object Post(PortSet port, DsspOperation operation, IPortSet response)
        {
            port.PostUnknownType(operation);
            return Ok(HostFixture.Wait(response));
        }

        /// <summary>
        /// Sets the target power through the generic motor port, failing on a Fault.
        /// </summary>
        void MotorPower(motor.MotorOperations generic, double power)
        {
            var set = new motor.SetMotorPower(new motor.SetMotorPowerRequest { TargetPower = power });
            Post(generic, set, set.ResponsePort);
        }

        /// <summary>
        /// Replaces the state with one that sets only ReversePolarity, leaving the other fields at
        /// their defaults; tests call it to fix a known polarity before they check board values.
        /// </summary>
        void Polarity(motor.MotorOperations generic, bool reverse)
        {
            var replace = new motor.Replace(new motor.MotorState { ReversePolarity = reverse });
            Post(generic, replace, replace.ResponsePort);
        }

        /// <summary>
        /// Posts the operation type of the port set's P4 member with the given angle to the servo
        /// service, then returns its port so the caller can read the state back.
        /// </summary>
        vexservo.VEXServoOperations Servo(double angle)
        {
            var servo = _f.Host.GetPort<vexservo.VEXServoOperations>("/bridevik/servo");
            var set = New(servo.P4);
            set.Body = NewBody(set);
            set.Body.AngleInDegrees = angle;
            Post(servo, set, set.ResponsePort);
            return servo;
        }

        /// <summary>
        /// Enables or disables the drive through its generic port and returns that port; tests that
        /// expect board output call it with true first, since a disabled drive keeps its power
        /// without sending it.
        /// </summary>
        drive.DriveOperations Drive(bool enable)
        {
            var generic = _f.Host.GetPort<drive.DriveOperations>("/drive");
            var set = new drive.EnableDrive(new drive.EnableDriveRequest { Enable = enable });
            Post(generic, set, set.ResponsePort);
            return generic;
        }

        /// <summary>
        /// Sets both wheel powers at once through the generic drive port.
        /// </summary>
        void DrivePower(drive.DriveOperations generic, double left, double right)
        {
            var set = new drive.SetDrivePower(new drive.SetDrivePowerRequest { LeftWheelPower = left, RightWheelPower = right });
            Post(generic, set, set.ResponsePort);
        }

        [Fact]
        public void MotorGetReturnsStateOnBothPorts()
        {
            var generic = _f.Host.GetPort<motor.MotorOperations>("/motor");
            var main = _f.Host.GetPort<vexmotor.VEXMotorOperations>("/bridevik/motor");
            // Clears reversal first so power -1 reaches the board as 0 rather than as its reversed
            // value.
            Polarity(generic, false);
            // Lines printed before this mark are ignored by the waits below.
            int mark = _f.BoardMark;
            Ok(HostFixture.Wait(main.SetMotorPower(new motor.SetMotorPowerRequest { TargetPower = -1 })));
            _f.WaitForBoard(l => Motor(l, 1, 0), mark);

            // the state follows the power the board reports, here the same
            HostFixture.Eventually(() => Take(main.Get()).CurrentPower == -1);
            // The service-specific state names the port, motor 1, while the generic state gives
            // the same motor as hardware identifier 1.
            Assert.Equal(px.MotorPort.MotorPort_1, Take(main.Get()).MotorPort);
            var get = new motor.Get();
            var genericState = (motor.MotorState)Post(generic, get, get.ResponsePort);
            Assert.Equal(1, genericState.HardwareIdentifier);
            Assert.Equal(-1, genericState.CurrentPower);
        }

        [Fact]
        public void MotorReplaceChangesPolarity()
        {
            var generic = _f.Host.GetPort<motor.MotorOperations>("/motor");
            var main = _f.Host.GetPort<vexmotor.VEXMotorOperations>("/bridevik/motor");
            // Set through the service-specific port; the generic MotorPower call that follows must
            // still respect the reversal.
            Ok(HostFixture.Wait(main.Replace(new motor.MotorState { ReversePolarity = true })));
            Assert.True(Take(main.Get()).ReversePolarity);

            int mark = _f.BoardMark;
            // 127 is the stop value and the board shows 127 plus the scaled power, so the reversed
            // 0.25 appears as 127 - 32 = 95.
            MotorPower(generic, 0.25);
            // -0.25 * 127 = -31.75, rounded to -32
            _f.WaitForBoard(l => Motor(l, 1, 95), mark);
            // the board's reversed value leaves the state's power unreversed
            HostFixture.Eventually(() => Take(main.Get()).CurrentPower == (159 - 127) / 127.0);
        }

        [Fact]
        public void MotorFormSetsPowerAndPolarity()
        {
            int mark = _f.BoardMark;
            // The form posts name, power and the ticked box; -0.25 reversed becomes +0.25, so
            // motor 1 shows 127 + 32 = 159.
            string page = _f.Post("/bridevik/motor", "Name=left&Power=-0.25&ReversePolarity=on", out int status);
            Assert.Equal(200, status);
            // The page returned lists the new name in a table cell.
            Assert.Contains("<td>left</td>", page);
            _f.WaitForBoard(l => Motor(l, 1, 159), mark);

            // an unticked box is not sent: the post turns reversal off
            mark = _f.BoardMark;
            _f.Post("/bridevik/motor", "Power=-0.25", out status);
            Assert.Equal(200, status);
            // Without reversal -0.25 shows as 127 - 32 = 95, so the second post did turn the box
            // off.
            _f.WaitForBoard(l => Motor(l, 1, 95), mark);
        }

        [Fact]
        public void ServoGetReturnsTheAngleTheBoardHolds()
        {
            int mark = _f.BoardMark;
            var servo = Servo(1.0);
            // 127 + round(1.0 * 127 / (pi / 2)) = 208, read back as 81 * (pi / 2) / 127
            _f.WaitForBoard(l => Motor(l, 2, 208), mark);
            // 81 * (pi / 2) / 127 is about 1.0018; the exact comparison expects the state's angle
            // at three decimal places.
            HostFixture.Eventually(() => Take(servo.Get()).CurrentAngle == 1.002);
        }

        [Fact]
        public void ServoReplaceMovesItToAnotherMotor()
        {
            var servo = _f.Host.GetPort<vexservo.VEXServoOperations>("/bridevik/servo");
            try
            {
                // Moves the servo to motor 5 and renames it; the finally block puts it back on
                // motor 2, where the other servo tests wait for it, whatever order the tests run
                // in.
                Ok(HostFixture.Wait(servo.Replace(new vexservo.VEXServoState { MotorPort = px.MotorPort.MotorPort_5, Name = "wrist" })));
                var state = Take(servo.Get());
                Assert.Equal("wrist", state.Name);
                Assert.Equal(px.MotorPort.MotorPort_5, state.MotorPort);

                int mark = _f.BoardMark;
                // Servo posts through the same service, so -1.0 now lands on motor 5: 127 - 81 =
                // 46.
                Servo(-1.0);
                _f.WaitForBoard(l => Motor(l, 5, 46), mark);
            }
            finally
            {
                servo.Replace(new vexservo.VEXServoState { MotorPort = px.MotorPort.MotorPort_2 });
            }
        }

        [Fact]
        public void DriveSpeedBecomesPower()
        {
            // Enabled first, because a disabled drive sends no power to the board.
            var generic = Drive(true);
            int mark = _f.BoardMark;
            var set = new drive.SetDriveSpeed(new drive.SetDriveSpeedRequest { LeftWheelSpeed = 0.001, RightWheelSpeed = -0.002 });
            // The board shows 127 plus the scaled power: 127 + 17 = 144 on motor 3 and 127 - 34 =
            // 93 on motor 4.
            Post(generic, set, set.ResponsePort);
            // speed / (2 pi 0.07) * 60 = 0.136 and -0.273 power, times 127 truncated: 17 and -34
            _f.WaitForBoard(l => Motor(l, 3, 144) && Motor(l, 4, 93), mark);
        }

        [Fact]
        public void DriveAllStopStopsBothWheels()
        {
            var generic = Drive(true);
            int mark = _f.BoardMark;
            DrivePower(generic, 0.3, 0.3);
            // 0.3 * 127 = 38.1, truncated to 38, so both wheels show 127 + 38 = 165.
            _f.WaitForBoard(l => Motor(l, 3, 165) && Motor(l, 4, 165), mark);
            var stop = new drive.AllStop();
            // AllStop returns both wheels to 127; the wait reuses the same mark and takes the
            // first later line with both at 127.
            Post(generic, stop, stop.ResponsePort);
            _f.WaitForBoard(l => Motor(l, 3, 127) && Motor(l, 4, 127), mark);
        }

        [Fact]
        public void DriveUpdateReachesGetOnBothPorts()
        {
            var generic = _f.Host.GetPort<drive.DriveOperations>("/drive");
            // The update sets the wheel spacing, which both Get paths must then report.
            var update = new drive.Update(new drive.DriveDifferentialTwoWheelState { DistanceBetweenWheels = 0.2 });
            Post(generic, update, update.ResponsePort);

            var main = _f.Host.GetPort<vexdrive.IxdeTixOperations>("/bridevik/drive");
            var get = new vexdrive.Get();
            var state = (vexdrive.IxdeTixState)Post(main, get, get.ResponsePort);
            Assert.Equal(0.2, state.DistanceBetweenWheels);
            // The service-specific state gives the left wheel as motor 3, and the generic state
            // the right wheel as hardware identifier 4.
            Assert.Equal(px.MotorPort.MotorPort_3, state.LeftWheel.MotorPort);
            var genericGet = new drive.Get();
            var genericState = (drive.DriveDifferentialTwoWheelState)Post(generic, genericGet, genericGet.ResponsePort);
            Assert.Equal(0.2, genericState.DistanceBetweenWheels);
            Assert.Equal(4, genericState.RightWheel.MotorState.HardwareIdentifier);
        }

        [Fact]
        public void DriveReliableSubscriberGetsStateAndChanges()
        {
            var main = _f.Host.GetPort<vexdrive.IxdeTixOperations>("/bridevik/drive");
            // A bare port set serves as the notification target; a persistent receiver on its
            // Update port copies each notification into seen.
            var notify = new drive.DriveOperations();
            var seen = new BlockingCollection<drive.Update>();
            Arbiter.Receive<drive.Update>(true, (Port<drive.Update>)notify[typeof(drive.Update)], n => seen.Add(n)).Execute();
            var subscribe = new drive.ReliableSubscribe { NotificationPort = notify };
            // Reliable subscribe on the service-specific port; the first notification carries the
            // current state, with the left wheel on hardware identifier 3.
            Post(main, subscribe, subscribe.ResponsePort);

            Assert.True(seen.TryTake(out var first, 10000), "no initial state");
            Assert.Equal(3, first.Body.LeftWheel.MotorState.HardwareIdentifier);
            // Power changes arrive as Update notifications; older ones are skipped until the left
            // wheel shows 0.2, and the same notification must show 0.1 on the right.
            DrivePower(Drive(true), 0.2, 0.1);
            drive.Update next;
            do
                Assert.True(seen.TryTake(out next, 10000), "no notification of the new power");
            while (next.Body.LeftWheel.MotorState.CurrentPower != 0.2);
            Assert.Equal(0.1, next.Body.RightWheel.MotorState.CurrentPower);
        }

        [Fact]
        public void DriveFormEnablesAndSetsPower()
        {
            // Disabled through the proxy first, so it is the form's EnableDrive that turns it on
            // again.
            Drive(false);
            _f.Post("/bridevik/drive", "EnableDrive=Enable", out int status);
            Assert.Equal(200, status);
            int mark = _f.BoardMark;
            // Custom power on the form: 0.3 gives 127 + 38 = 165 on the left, and -0.3 gives 127 -
            // 38 = 89 on the right.
            string page = _f.Post("/bridevik/drive", "Name=base&LeftPower=0.3&RightPower=-0.3&CustomPower=Set", out status);
            Assert.Equal(200, status);
            Assert.Contains("<td>base</td>", page);
            // 0.3 * 127 = 38.1, truncated to 38
            _f.WaitForBoard(l => Motor(l, 3, 165) && Motor(l, 4, 89), mark);
        }

        [Fact]
        public void PowerIsClampedAndReversed()
        {
            var generic = _f.Host.GetPort<motor.MotorOperations>("/motor");
            // Reversal off first, so 2.0 and -2.0 reach the board as its limits 255 and 0.
            Polarity(generic, false);
            int mark = _f.BoardMark;
            MotorPower(generic, 2.0);
            _f.WaitForBoard(l => Motor(l, 1, 255), mark);
            MotorPower(generic, -2.0);
            _f.WaitForBoard(l => Motor(l, 1, 0), mark);
            // reversed before it is clamped
            Polarity(generic, true);
            mark = _f.BoardMark;
            // With reversal on, 2.0 becomes -2.0 and shows as 0.
            MotorPower(generic, 2.0);
            _f.WaitForBoard(l => Motor(l, 1, 0), mark);

            // the drive clamps the wheel power to [-1, 1] first: 254 and 0
            var drivePort = Drive(true);
            mark = _f.BoardMark;
            // Clamped to 1 and -1, the wheels show 127 + 127 = 254 and 127 - 127 = 0.
            DrivePower(drivePort, 2.0, -2.0);
            _f.WaitForBoard(l => Motor(l, 3, 254) && Motor(l, 4, 0), mark);
        }

        [Fact]
        public void ServoAngleBeyondRangeSaturates()
        {
            int mark = _f.BoardMark;
            // 3.0 is beyond the servo's range and saturates the board at 255.
            var servo = Servo(3.0);
            _f.WaitForBoard(l => Motor(l, 2, 255), mark);
            // the state follows the board: 128 * (pi / 2) / 127
            HostFixture.Eventually(() => Take(servo.Get()).CurrentAngle == 1.583);
            Servo(-3.0);
            _f.WaitForBoard(l => Motor(l, 2, 0), mark);
            // Saturated low at 0, the angle reads back as (0 - 127) * (pi / 2) / 127 = -1.571.
            HostFixture.Eventually(() => Take(servo.Get()).CurrentAngle == -1.571);
        }

        [Fact]
        public void DisabledDriveKeepsPowerButSendsNothing()
        {
            // Disabled through the generic port; the power set next is still stored in the state.
            var generic = Drive(false);
            int mark = _f.BoardMark;
            DrivePower(generic, 0.6, 0.6);
            var get = new drive.Get();
            Assert.Equal(0.6, ((drive.DriveDifferentialTwoWheelState)Post(generic, get, get.ResponsePort)).LeftWheel.MotorState.CurrentPower);
            // 0.6 * 127 = 76.2 would show as 127 + 76 = 203 on motor 3; no such line may appear
            // within one second.
            Assert.Throws<TimeoutException>(() => _f.WaitForBoard(l => Motor(l, 3, 203), mark, 1000));
        }

        [Fact]
        public void UnimplementedDriveOperationsFault()
        {
            var generic = _f.Host.GetPort<drive.DriveOperations>("/drive");
            // Each operation is built with its default body and posted as an unknown type; each
            // must be answered with a Fault whose first reason text says it is not implemented.
            foreach (var operation in new DsspOperation[] { new drive.RotateDegrees(), new drive.DriveDistance(), new drive.ResetEncoders() })
            {
                generic.PostUnknownType(operation);
                var fault = Assert.IsType<Fault>(HostFixture.Wait(operation.GetResponsePort()));
                Assert.Contains("not implemented", fault.Reason[0].Value);
            }
        }
    }
}
