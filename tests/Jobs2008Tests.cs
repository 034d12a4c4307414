/*
 * Drives the 2008 services hosted from bridevik2008.manifest.xml against the simulated board, one
 * service job at a time. Each test reaches a service through Port, which first checks that the
 * service's HTML page is served. The test then posts DSS operations or form posts, or sends board
 * commands such as "port 7 1" or "interrupt 2 12" through Type. It checks answered state,
 * subscriber notifications or the motor and output lines the board records. All tests share one
 * Jobs2008Fixture host, so state a test leaves behind, such as the bumper config or the drive's
 * left motor, is seen by the tests after it; the tests that change such state either restore it or
 * accept both outcomes.
 */
extern alias y2008;

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using accel = y2008::BrideVik.AccelerometerArray;
using array = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using bumper = y2008::BrideVik.ContactSensor;
using contact = Microsoft.Robotics.Services.ContactSensor.Proxy;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using encoder = Microsoft.Robotics.Services.Encoder.Proxy;
using output = y2008::BrideVik.DigitalOutputArray;
using px = IxreLix.Proxy;
using servo = y2008::BrideVik.Servo;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using static Tests.HostFixture;

namespace Tests
{
    /// <summary>
    /// Host built from the 2008 manifest; as an IClassFixture it is created once for the whole
    /// Jobs2008Tests class, so every test here talks to the same running services.
    /// </summary>
    public class Jobs2008Fixture : HostFixture
    {
        public Jobs2008Fixture() : base("bridevik2008.manifest.xml") { }
    }

    /// <summary>
    /// The jobs of the 2008 services (BrideVik.Y2008) that Services2008Tests does not take: their own
    /// operations (gain, QueryConfig, UpdateConfig, SetServoAngle) and the generic ports' other
    /// operations, with the simulated board. Ports as in the store files VEX.* and FENROTEC.*.
    /// </summary>
    public class Jobs2008Tests : IClassFixture<Jobs2008Fixture>
    {
        /// <summary>
        /// Shared host; any state a test leaves in a service stays there for the tests that follow.
        /// </summary>
        readonly Jobs2008Fixture _f;

        public Jobs2008Tests(Jobs2008Fixture fixture)
        {
            _f = fixture;
        }

        /// <summary>Waits for the service's page, then answers its port of type T, or its alternate port at <paramref name="alternate"/>.</summary>
        T Port<T>(string page, string alternate = null) where T : class, IPortSet, new()
        {
            // The page's status code is captured but not checked; only the body containing
            // "<html>" counts as the page being up.
            int status;
            HostFixture.Eventually(() => _f.Get(page, out status).Contains("<html>"));
            // With an alternate path the port is looked up by that path and cast to T, so T must
            // match what the host answers there or the cast throws InvalidCastException.
            return alternate == null ? _f.Host.GetPort<T>(page) : (T)_f.Host.GetAlternatePort(alternate);
        }

        [Fact]
        public void AccelerometerGainFormAndConfigScaleTheReading()
        {
            var main = Port<accel.AccelerometerSensorArrayOperations>("/y2008/accelerometerarray");
            // The gain form with button_set_all applies Gain1 to every sensor, and the first
            // sensor's config must then show both gain G_4 and a raw range of 4.0, so gain and
            // range move together.
            _f.Post("/y2008/accelerometerarray", "Action=VEXAccel&Gain1=4&button_set_all=Set+all", out int status);
            Assert.Equal(200, status);
            var config = (accel.FENROTECSensorStateArray)Ok(Send(main, new accel.QueryConfig()));
            Assert.Equal(accel.ZalsaTorGain.G_4, config.Sensors[0].Gain);
            Assert.Equal(4.0, config.Sensors[0].RawMeasurementRange);

            // The update names port 5 with gain G_6, so the reading below is scaled by 6; with the
            // form's gain 4 the same 768 would give (768 - 512) / 512 * 4 = 2.
            var updated = new accel.FENROTECSensorStateArray { Sensors = new List<accel.FENROTECSensorState> {
                new accel.FENROTECSensorState { HardwareIdentifier = 5, Gain = accel.ZalsaTorGain.G_6 } } };
            Ok(Send(main, new accel.UpdateConfig { Body = updated }));
            // Port 5: (768 - 512) / 512 * 6 = 3.
            _f.Type("port 5 768");
            // The updated list holds one sensor, so Sensors[0] is port 5 here.
            HostFixture.Eventually(() => ((accel.FENROTECSensorStateArray)Send(main, new accel.QueryConfig())).Sensors[0].NormalizedMeasurement == 3.0);
        }

        [Fact]
        public void BumperConfigDecidesWhatIsPressed()
        {
            var main = Port<bumper.ContactSensorArrayOperations>("/y2008/bumper");
            // The bumper starts from the store config, with a single entry for port 7.
            var config = (bumper.VEXBumperState)Ok(Send(main, new bumper.QueryConfig()));
            Assert.Equal(7, Assert.Single(config.BumperConfigList).HardwareIdentifier);

            // Without a config a port is pressed when it reads nonzero; with its Button config, at 0.
            Ok(Send(main, new bumper.UpdateConfig { Body = null }));
            Assert.Empty(((bumper.VEXBumperState)Send(main, new bumper.QueryConfig())).BumperConfigList);
            _f.Type("port 7 1");
            // The generic ContactSensor Get is posted on the same main port. The empty config
            // stays in force for later tests in the shared fixture.
            HostFixture.Eventually(() => ((Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState)Send(main, new Microsoft.Robotics.Services.ContactSensor.Proxy.Get())).Sensors[0].Pressed);
        }

        [Fact]
        public void BumperGenericPortAnswersAndNotifiesAPress()
        {
            // The generic contact port is at /bumper, beside the service's own page at
            // /y2008/bumper.
            var generic = Port<contact.ContactSensorArrayOperations>("/y2008/bumper", "/bumper");
            Assert.Contains("Pressed", _f.Get("/bumper", out int status));
            Assert.Equal(200, status);
            var seen = Subscribe<contact.Update>(generic, new contact.ContactSensorArrayOperations(), new contact.Subscribe());
            // Port 7 is pressed at 0 with its Button config, at nonzero without one (see above).
            _f.TypeUntil(() => seen.Any(n => n.Body.Pressed), "port 7 0", "port 7 1", "port 7 0");
        }

        [Fact]
        public void EncoderResetAndUpdateTickCount()
        {
            var generic = Port<encoder.EncoderOperations>("/y2008/encoder", "/encoder");
            // UpdateTickCount sets the reading to 10; Reset then zeroes the tick count but keeps
            // the reading, so the interrupt values below are measured from 10.
            Ok(Send(generic, new encoder.UpdateTickCount(new encoder.UpdateTickCountRequest(System.DateTime.Now, 10))));
            Ok(Send(generic, new encoder.Reset()));
            var state = (encoder.EncoderState)Send(generic, new encoder.Get());
            Assert.Equal(10, state.CurrentReading);
            Assert.Equal(0, state.TicksSinceReset);

            // Interrupt 2 (store/VEX.Encoder.Config.xml): 10 → 12 adds 2 ticks; a jump of more than 3 adds one.
            _f.Type("interrupt 2 12");
            HostFixture.Eventually(() => ((encoder.EncoderState)Send(generic, new encoder.Get())).TicksSinceReset == 2);
            // From 12 to 40 is a jump of 28, more than 3, so it counts as one tick: 2 + 1 = 3.
            _f.Type("interrupt 2 40");
            // Waiting on the reading of 40 first makes sure the interrupt has been taken in before
            // the tick count is read once.
            HostFixture.Eventually(() => ((encoder.EncoderState)Send(generic, new encoder.Get())).CurrentReading == 40);
            Assert.Equal(3, ((encoder.EncoderState)Send(generic, new encoder.Get())).TicksSinceReset);
        }

        [Fact]
        public void SonarChangesReachGenericSubscriber()
        {
            var generic = Port<sonar.SonarOperations>("/y2008/sonar", "/sonar");
            // The subscription is made before any value is typed, so the notifications checked
            // come from the typed interrupts.
            var seen = Subscribe<sonar.Replace>(generic, new sonar.SonarOperations(), new sonar.Subscribe());
            // Interrupt 1 (store/VEX.Sonar.config.xml): (40 * 1.85185 - 1.48) / 100 m, then 100.
            _f.TypeUntil(() => seen.Any(n => n.Body.DistanceMeasurements[0] == (40 * 1.85185 - 1.48) / 100.0), "interrupt 1 40");
            _f.Type("interrupt 1 100");
            // 100 gives (185.185 - 1.48) / 100 = 1.83705 m, a change from 40, so a new Replace
            // follows.
            Next(seen, n => n.Body.DistanceMeasurements[0] == (100 * 1.85185 - 1.48) / 100.0);
        }

        [Fact]
        public void DigitalOutputUpdateConfigReachesBoardAndState()
        {
            var main = Port<output.DigitalOutputOperations>("/y2008/digitaloutputarray");
            // Waits until the config lists its one output before changing it.
            HostFixture.Eventually(() => ((array.AnalogSensorArrayState)Send(main, new output.QueryConfig())).Sensors.Count == 1);
            // The board mark is taken before UpdateConfig and handed to WaitForBoard, so board
            // lines from before the change are not counted.
            int mark = _f.BoardMark;
            var on = new array.AnalogSensorArrayState { Sensors = new List<Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState> {
                new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState { HardwareIdentifier = 8, RawMeasurement = 1, NormalizedMeasurement = 1 } } };
            Ok(Send(main, new output.UpdateConfig(on)));
            // The second field of an outputs line is a bit string; port 8's bit is at index 16 - 8
            // = 8, and '1' there means the output is on.
            _f.WaitForBoard(l => l.StartsWith("outputs ") && l.Split(' ')[1][16 - 8] == '1', mark);

            // The new level must show both in QueryConfig and in the generic AnalogSensorArray Get
            // on the same service path.
            Assert.Equal(1, ((array.AnalogSensorArrayState)Send(main, new output.QueryConfig())).Sensors[0].RawMeasurement);
            var generic = _f.Host.GetPort<array.AnalogSensorOperations>("/y2008/digitaloutputarray");
            Assert.Equal(1, ((array.AnalogSensorArrayState)Ok(Send(generic, new array.Get()))).Sensors[0].RawMeasurement);
        }

        [Fact]
        public void DigitalOutputChangeReachesGenericSubscriber()
        {
            var main = Port<output.DigitalOutputOperations>("/y2008/digitaloutputarray");
            HostFixture.Eventually(() => ((array.AnalogSensorArrayState)Send(main, new output.QueryConfig())).Sensors.Count == 1);
            var generic = _f.Host.GetPort<array.AnalogSensorOperations>("/y2008/digitaloutputarray");
            var seen = Subscribe<array.Replace>(generic, new array.AnalogSensorOperations(), new array.Subscribe());
            // Takes the first notification, the state sent on subscribing, so the later check is
            // made against the change.
            Next(seen, n => true);
            // Another partner of the controller switches output port 8 to the other level.
            bool on = ((array.AnalogSensorArrayState)Send(generic, new array.Get())).Sensors[0].RawMeasurement == 0;
            // on is true when the output currently reads 0, so the request flips port 8 to the
            // other level, whatever level earlier tests left.
            var set = new px.SetOutputPortList { UpdatePorts = new List<px.SetOutputPort> { new px.SetOutputPort { Port = px.SensorPort.SensorPort_8, State = on } } };
            // The change goes through the /fenrotec port, not through this service, so the
            // notification shows the service following the controller.
            Ok(HostFixture.Wait(_f.Host.GetPort<px.FENROTECOperations>("/fenrotec").SetOutputPortRequest(set)));
            // Matches only a notification whose level agrees with the request: raw nonzero exactly
            // when on is true.
            Next(seen, n => (n.Body.Sensors[0].RawMeasurement != 0) == on);
        }

        /// <summary>Sensor ports as in the store files: analog input 1, potentiometer 2, light 3, gyro 4, accelerometer 5, digital input 6.</summary>
        [Theory]
        [InlineData("/y2008/analoginputarray", 1, 123, 123, false)]
        [InlineData("/y2008/potentiometerarray", 2, 234, 234, true)]
        [InlineData("/y2008/lightsensorarray", 3, 345, 345, false)]
        [InlineData("/y2008/gyroarray", 4, 456, 456, true)]
        [InlineData("/y2008/accelerometerarray", 5, 567, 567, false)]
        [InlineData("/y2008/digitalinputarray", 6, 0, 0, true)]
        public void ArrayValueReachesSubscriber(string path, int port, int value, double raw, bool reliable)
        {
            // Port waits for the page; no alternate is given, so the generic operations are posted
            // on the service's own path.
            var generic = Port<array.AnalogSensorOperations>(path);
            // The port is first set to 1 and must read nonzero, so the later value is a change;
            // for the digital input row the later 0 is then a change from 1.
            _f.Type("port " + port + " 1");
            HostFixture.Eventually(() => ((array.AnalogSensorArrayState)Send(generic, new array.Get())).Sensors.Exists(s => s.HardwareIdentifier == port && s.RawMeasurement != 0));
            // The new subscriber is told the state at once, then each change.
            var seen = Subscribe<array.Replace>(generic, new array.AnalogSensorOperations(), reliable ? new array.ReliableSubscribe() : new array.Subscribe());
            // Consumes the state sent on subscribing so the next check sees the typed value.
            Next(seen, n => true);
            _f.Type("port " + port + " " + value);
            // raw equals value in every row, so the notification must carry the typed count
            // unchanged.
            Next(seen, n => n.Body.Sensors.Exists(s => s.HardwareIdentifier == port && s.RawMeasurement == raw));
        }

        [Fact]
        public void PotentiometerReadingIsNormalizedByItsRange()
        {
            var generic = Port<array.AnalogSensorOperations>("/y2008/potentiometerarray");
            // The check expects 512 to normalize to 0.5, half the potentiometer's range.
            _f.Type("port 2 512");
            HostFixture.Eventually(() => ((array.AnalogSensorArrayState)Send(generic, new array.Get())).Sensors.Exists(s => s.HardwareIdentifier == 2 && s.NormalizedMeasurement == 0.5));
        }

        /// <summary>Each array subscribes to the controller as it starts; after that a Replace leaves the sensors as they are.</summary>
        [Theory]
        [InlineData("/y2008/analoginputarray", 1)]
        [InlineData("/y2008/potentiometerarray", 2)]
        [InlineData("/y2008/lightsensorarray", 3)]
        [InlineData("/y2008/gyroarray", 4)]
        [InlineData("/y2008/accelerometerarray", 5)]
        [InlineData("/y2008/digitalinputarray", 6)]
        public void ArrayReplaceIsRefusedOnceSubscribedToTheController(string path, int port)
        {
            var generic = Port<array.AnalogSensorOperations>(path);
            // A nonzero reading shows the array is taking values from the controller before the
            // Replace is tried.
            _f.Type("port " + port + " 2");
            HostFixture.Eventually(() => ((array.AnalogSensorArrayState)Send(generic, new array.Get())).Sensors[0].RawMeasurement != 0);
            var other = new array.AnalogSensorArrayState { Sensors = new List<Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState> {
                new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState { HardwareIdentifier = 9 } } };
            // Port 9 is none of the array's ports; the Replace is answered with a Fault.
            Assert.IsType<Fault>(Send(generic, new array.Replace(other)));
            // The array still holds one sensor, at its own port.
            Assert.Equal(port, Assert.Single(((array.AnalogSensorArrayState)Send(generic, new array.Get())).Sensors).HardwareIdentifier);
        }

        [Fact]
        public void MotorFormSetsPowerWithPolarity()
        {
            // Only the wait for the page is needed; the motor is driven through its form.
            Port<Microsoft.Robotics.Services.Motor.Proxy.MotorOperations>("/y2008/motor");
            int mark = _f.BoardMark;
            // Reverse polarity turns power 0.25 into -0.25 on motor 2; the line check also expects
            // the first motor field at 127.
            _f.Post("/y2008/motor", "Power=0.25&ReversePolarity=true&SetValues=Set", out int status);
            Assert.Equal(200, status);
            // Motor 2: -0.25 * 127 + 128 = 96.
            _f.WaitForBoard(l => l.StartsWith("motors 127 96 "), mark);

            // Without the SetValues field the form is answered 417 (Expectation Failed) instead of
            // being applied.
            _f.Post("/y2008/motor", "Power=0.25", out status);
            Assert.Equal(417, status);
        }

        [Fact]
        public void ServoAngleOperationReachesBoardClamped()
        {
            var main = Port<servo.ServoOperations>("/y2008/servo");
            int mark = _f.BoardMark;
            // Motor 4: round(-1 * 127 / AngleRange) + 128 = 74.
            Ok(Send(main, new servo.SetServoAngle { Body = new servo.SetServoAngleRequest(-1) }));
            // Field 4 of the motors line is motor 4, since field 0 is the word motors.
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[4] == "74", mark);
            // A new angle while the last one is unanswered is dropped.
            Thread.Sleep(300);
            mark = _f.BoardMark;
            // An angle of 10 lands far above the top of the scale and is clamped to 255.
            Ok(Send(main, new servo.SetServoAngle { Body = new servo.SetServoAngleRequest(10) }));
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[4] == "255", mark);
        }

        [Fact]
        public void DriveSpeedAndAllStopReachBoardMotors()
        {
            var generic = Port<drive.DriveOperations>("/y2008/drive", "/drive");
            // Speed commands below are sent with the drive enabled.
            Ok(Send(generic, new drive.EnableDrive(new drive.EnableDriveRequest { Enable = true })));
            int mark = _f.BoardMark;
            // 0.44 m/s over a 0.0700637 m wheel is power 0.5997: left motor 3 gets 76 + 127, reversed right motor 2 gets -76 + 127.
            Ok(Send(generic, new drive.SetDriveSpeed(new drive.SetDriveSpeedRequest { LeftWheelSpeed = 0.44, RightWheelSpeed = 0.44 })));
            // Fields 2 and 3 are motors 2 and 3: right 51, left 203.
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[2] == "51" && l.Split(' ')[3] == "203", mark);
            mark = _f.BoardMark;
            // AllStop puts both drive motors back to 127, the value written for zero power.
            Ok(Send(generic, new drive.AllStop()));
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[2] == "127" && l.Split(' ')[3] == "127", mark);
            // A stop that comes at once, while the motor commands for the speed may still await the controller's reply, stops too.
            mark = _f.BoardMark;
            // The speed and the stop are sent back to back; a motors line with 127 for both must
            // still follow, not one left at 51 and 203.
            Ok(Send(generic, new drive.SetDriveSpeed(new drive.SetDriveSpeedRequest { LeftWheelSpeed = 0.44, RightWheelSpeed = 0.44 })));
            Ok(Send(generic, new drive.AllStop()));
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[2] == "127" && l.Split(' ')[3] == "127", mark);
        }

        [Fact]
        public void DriveUpdateReplacesTheStateThePowerUses()
        {
            var generic = Port<drive.DriveOperations>("/y2008/drive", "/drive");
            // The answered state is cloned and the clone is edited and sent back.
            var state = (drive.DriveDifferentialTwoWheelState)((drive.DriveDifferentialTwoWheelState)Ok(Send(generic, new drive.Get()))).Clone();
            int left = state.LeftWheel.MotorState.HardwareIdentifier;
            // Moving the left wheel to motor 5 makes the next power command show up in field 5 of
            // the motors line.
            state.LeftWheel.MotorState.HardwareIdentifier = 5;
            // IsEnabled is set in the same Update so the power is applied to the board.
            state.IsEnabled = true;
            Ok(Send(generic, new drive.Update(state)));
            int mark = _f.BoardMark;
            Ok(Send(generic, new drive.SetDrivePower(new drive.SetDrivePowerRequest { LeftWheelPower = 0.5, RightWheelPower = 0 })));
            // Power 0.5 on motor 5 is written as 190.
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[5] == "190", mark);
            // The left wheel's motor is put back so later tests in the shared fixture drive the
            // usual motors.
            state.LeftWheel.MotorState.HardwareIdentifier = left;
            Ok(Send(generic, new drive.Update(state)));
        }

        [Fact]
        public void RotateDegreesAndDriveDistanceAnswerNotImplemented()
        {
            var generic = Port<drive.DriveOperations>("/y2008/drive", "/drive");
            // Each operation must be answered with a Fault whose first reason text contains "not
            // implemented".
            foreach (var operation in new DsspOperation[] { new drive.RotateDegrees(), new drive.DriveDistance() })
                Assert.Contains("not implemented", Assert.IsType<W3C.Soap.Fault>(Send(generic, operation)).Reason[0].Value);
        }

        [Fact]
        public void DisabledDriveKeepsThePowerRequested()
        {
            var generic = Port<drive.DriveOperations>("/y2008/drive", "/drive");
            // With the drive disabled, SetDrivePower is still answered with success.
            Ok(Send(generic, new drive.EnableDrive(new drive.EnableDriveRequest { Enable = false })));
            Ok(Send(generic, new drive.SetDrivePower(new drive.SetDrivePowerRequest { LeftWheelPower = 0.3, RightWheelPower = 0.3 })));
            var state = (drive.DriveDifferentialTwoWheelState)Send(generic, new drive.Get());
            Assert.False(state.IsEnabled);
            // The requested power is kept in the state even though the drive is off.
            Assert.Equal(0.3, state.LeftWheel.MotorState.CurrentPower);
        }
    }
}
