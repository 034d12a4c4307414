/*
 * Checks the 2011 services from bridevik2011.manifest.xml through their generic proxy contracts in
 * one shared host. Sensor tests subscribe first, type port or interrupt commands into the board,
 * wait with Next for a matching notification and then Get the state. Actuator tests post an
 * operation or a form and wait with WaitForBoard for the expected motors line after a BoardMark
 * taken beforehand. The three contact tests share ContactJob, which uses Release to put a port
 * into the released state before pressing it.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using analog = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using array = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using contact = Microsoft.Robotics.Services.ContactSensor.Proxy;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using encoder = Microsoft.Robotics.Services.Encoder.Proxy;
using gpio = Microsoft.Robotics.Services.GpioPinArray.Proxy;
using motor = Microsoft.Robotics.Services.Motor.Proxy;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using px = IxreLix.Proxy;
using static Tests.HostFixture;

namespace Tests
{
    /// <summary>
    /// Starts the host with the 2011 manifest; as an xUnit class fixture, one instance is shared by
    /// all tests of Services2011Tests.
    /// </summary>
    public class Services2011Fixture : HostFixture
    {
        public Services2011Fixture() : base("bridevik2011.manifest.xml") { }
    }

    /// <summary>
    /// The 2011 sensor and actuator services (BrideVik) with the controller and the simulated board:
    /// each sensor's value typed into the board reaches its state and a subscriber of its generic
    /// port; each actuator's command reaches the board. Ports as in the store files Y2011.*.
    /// </summary>
    public class Services2011Tests : IClassFixture<Services2011Fixture>
    {
        readonly Services2011Fixture _f;

        public Services2011Tests(Services2011Fixture fixture)
        {
            _f = fixture;
        }

        /// <summary>
        /// Posts an operation of any contract through PostUnknownType and waits on the response
        /// port passed with it. The reply goes through Ok and must be of the expected state type,
        /// so get and response have to come from the same request.
        /// </summary>
        static TState Get<TState>(PortSet service, DsspOperation get, IPortSet response)
        {
            service.PostUnknownType(get);
            return Assert.IsType<TState>(Ok(HostFixture.Wait(response)));
        }

        /// <summary>Types 1 (released) on a digital port and waits until the controller has polled it.</summary>
        void Release(int port)
        {
            // Reads the controller's own state through the fenrotec proxy rather than the tested
            // service.
            var vex = _f.Host.GetPort<px.FENROTECOperations>("/fenrotec");
            _f.Type("port " + port + " 1");
            // Ports count from 1 and Sensors from 0, so port 11 is Sensors[10]; waiting for a
            // non-zero reading ensures the 1 was polled, and the 0 typed next is a real change.
            HostFixture.Eventually(() => ((px.VEXState)HostFixture.Wait(vex.Get())).PortSensors.Sensors[port - 1].Value != 0);
        }

        void ContactJob(string path, int port)
        {
            var generic = _f.Host.GetPort<contact.ContactSensorArrayOperations>(path);
            var sub = new contact.Subscribe();
            // Subscribing before any typing means the press notification is not lost to the order
            // of events.
            var seen = Subscribe<contact.Update>(generic, new contact.ContactSensorArrayOperations(), sub);
            // A reading of 0 is pressed; the board starts at 0 and the state at released.
            Release(port);
            _f.Type("port " + port + " 0");
            // The notification must be a press on this very port, not on another sensor of the
            // array.
            Next(seen, n => n.Body.Pressed && n.Body.HardwareIdentifier == port);
            var get = new contact.Get();
            // After the notification the state read by Get must also list this port as pressed.
            Assert.Contains(Get<contact.ContactSensorArrayState>(generic, get, get.ResponsePort).Sensors, s => s.HardwareIdentifier == port && s.Pressed);
        }

        [Fact]
        public void BumperSwitchPressReachesStateAndSubscriber()
        {
            ContactJob("/contactsensor", 11);
        }

        [Fact]
        public void LimitSwitchPressReachesStateAndSubscriber()
        {
            ContactJob("/bridevik/limitswitch/contactsensor", 12);
        }

        [Fact]
        public void ContactSensorArrayPressReachesStateAndSubscriber()
        {
            ContactJob("/bumper", 15);
        }

        [Fact]
        public void GpioInputReachesStateAndSubscriber()
        {
            var generic = _f.Host.GetPort<gpio.GpioPinArrayOperations>("/gpio");
            var sub = new gpio.Subscribe();
            var seen = Subscribe<gpio.Replace>(generic, new gpio.GpioPinArrayOperations(), sub);
            // Typing 1 is expected to show Reset and 0 then Set, so each reading is a change from
            // the one before.
            _f.Type("port 13 1");
            Next(seen, n => n.Body.Pins[0].PinState == gpio.GpioPinState.GpioPinSignal.Reset);
            _f.Type("port 13 0");
            Next(seen, n => n.Body.Pins[0].PinState == gpio.GpioPinState.GpioPinSignal.Set);
        }

        [Fact]
        public void EncoderTicksReachStateAndSubscriber()
        {
            var generic = _f.Host.GetPort<encoder.EncoderOperations>("/encoder");
            var sub = new encoder.Subscribe();
            var seen = Subscribe<encoder.UpdateTickCount>(generic, new encoder.EncoderOperations(), sub);
            // Typing 40 on interrupt 1 must show as a count of 40 in the notification and as
            // CurrentReading 40 in the state.
            _f.Type("interrupt 1 40");
            Next(seen, n => n.Body.Count == 40);
            var get = new encoder.Get();
            Assert.Equal(40, Get<encoder.EncoderState>(generic, get, get.ResponsePort).CurrentReading);
        }

        [Fact]
        public void SonarEchoReachesStateAndSubscriber()
        {
            var generic = _f.Host.GetPort<sonar.SonarOperations>("/sonar");
            var sub = new sonar.Subscribe();
            var seen = Subscribe<sonar.Replace>(generic, new sonar.SonarOperations(), sub);
            _f.Type("interrupt 2 100");
            // (100 * 1.85185 - 1.48) / 100 = (185.185 - 1.48) / 100 = 1.83705 metres; it is
            // compared within 1e-9 and to 9 decimal places.
            double metres = (100 * 1.85185 - 1.48) / 100.0;
            Next(seen, n => Math.Abs(n.Body.DistanceMeasurement - metres) < 1e-9);
            var get = new sonar.Get();
            Assert.Equal(metres, Get<sonar.SonarState>(generic, get, get.ResponsePort).DistanceMeasurement, 9);
        }

        [Fact]
        public void MotorPowerReachesBoard()
        {
            var generic = _f.Host.GetPort<motor.MotorOperations>("/motor");
            int mark = _f.BoardMark;
            // A target power of 0.5 is expected to show as 191 in the first motor field of a later
            // motors line.
            var set = new motor.SetMotorPower(new motor.SetMotorPowerRequest { TargetPower = 0.5 });
            generic.Post(set);
            Ok(HostFixture.Wait(set.ResponsePort));
            _f.WaitForBoard(l => l.StartsWith("motors 191 "), mark);
        }

        [Fact]
        public void ServoAngleReachesBoard()
        {
            // 0.5 * 127 / (pi / 2) is about 40.4, which rounds to 40; split element 2 is motor 2,
            // since element 0 is the word motors.
            int mark = _f.BoardMark;
            // 0.5 rad: 127 + round(0.5 * 127 / (pi / 2)) = 167 on motor 2
            _f.Post("/bridevik/servo", "Angle=0.5", out int status);
            Assert.Equal(200, status);
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[2] == "167", mark);
        }

        [Fact]
        public void DriveEnableAndPowerReachBoardAndSubscriber()
        {
            var generic = _f.Host.GetPort<drive.DriveOperations>("/drive");
            var sub = new drive.Subscribe();
            // Subscribing before enabling means the EnableDrive notification cannot pass unseen.
            var seen = Subscribe<drive.EnableDrive>(generic, new drive.DriveOperations(), sub);
            var enable = new drive.EnableDrive(new drive.EnableDriveRequest { Enable = true });
            generic.Post(enable);
            Ok(HostFixture.Wait(enable.ResponsePort));
            // Next with an always-true test takes the first EnableDrive notification, which must
            // carry Enable true.
            Assert.True(Next(seen, n => true).Body.Enable);

            // The mark is read after enabling, so the wait starts from the board output as it
            // stood before the power request.
            int mark = _f.BoardMark;
            // Opposite powers: left 0.5 is expected as 190 and right -0.5 as 64.
            var power = new drive.SetDrivePower(new drive.SetDrivePowerRequest { LeftWheelPower = 0.5, RightWheelPower = -0.5 });
            generic.Post(power);
            Ok(HostFixture.Wait(power.ResponsePort));
            // left wheel on motor 3, right on motor 4
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[3] == "190" && l.Split(' ')[4] == "64", mark);
        }

        [Fact]
        public void PagesShowTheirPort()
        {
            // the sensors' pages are read in Sensors2011Tests.FormsRenameTheSensors, the motor's and the drive's in Actuators2011Tests
            foreach (var (name, port) in new[] { ("contactsensor", "SensorPort_15"), ("gpio", "SensorPort_13"), ("servo", "MotorPort_2") })
            {
                // Each page must hold its port as a whole table cell, such as
                // <td>SensorPort_15</td> on /bridevik/contactsensor.
                Assert.Contains("<td>" + port + "</td>", _f.Get("/bridevik/" + name, out int status));
                Assert.Equal(200, status);
            }
        }
    }
}
