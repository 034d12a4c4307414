/*
 * Checks the 2011 sensor services hosted from bridevik2011.manifest.xml through three routes: each
 * service's own port, its generic port and its HTML form. The board is driven with typed port and
 * interrupt values. Most tests subscribe first, type a value, wait for the matching notification
 * with Next, then read the same value back with Get. Release first puts a digital port at 1 and
 * waits for the controller to poll it, so a typed 0 is a change. The local generic Send asserts a
 * successful answer of the expected type; tests that expect a Fault post and wait on the response
 * port directly. The later tests check scaling, pressed and port-assignment rules across services.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using analog = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using array = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;
using contact = Microsoft.Robotics.Services.ContactSensor.Proxy;
using encoder = Microsoft.Robotics.Services.Encoder.Proxy;
using gpio = Microsoft.Robotics.Services.GpioPinArray.Proxy;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using px = IxreLix.Proxy;
using light = BrideVik.LightSensor.Proxy;
using pot = BrideVik.Potentiometer.Proxy;
using gyro = BrideVik.Gyro.Proxy;
using input = BrideVik.AnalogInput.Proxy;
using accel = BrideVik.Accelerometer.Proxy;
using tracker = BrideVik.LineTracker.Proxy;
using bumper = BrideVik.BumperSwitch.Proxy;
using limit = BrideVik.LimitSwitch.Proxy;
using contacts = BrideVik.ContactSensor.Proxy;
using pins = BrideVik.Gpio.Proxy;
using ticks = BrideVik.Encoder.Proxy;
using echo = BrideVik.Sonar.Proxy;
using static Tests.HostFixture;

namespace Tests
{
    /// <summary>
    /// One host for the whole Sensors2011Tests class, built from the 2011 manifest.
    /// </summary>
    public class Sensors2011Fixture : HostFixture
    {
        public Sensors2011Fixture() : base("bridevik2011.manifest.xml") { }
    }

    /// <summary>
    /// The 2011 sensor services (BrideVik) on their own main ports, through their proxies (BrideVik.Proxy) and
    /// transforms (Dss.Transforms.TransformBrideVik): own state and own-contract subscriptions, each service's own operations,
    /// then the rules the jobs rest on. Ports as in the store files Y2011.*.
    /// </summary>
    public class Sensors2011Tests : IClassFixture<Sensors2011Fixture>
    {
        readonly Sensors2011Fixture _f;

        public Sensors2011Tests(Sensors2011Fixture fixture)
        {
            _f = fixture;
        }

        /// <summary>
        /// Posts the operation on whatever port set is given, waits for its response, passes it
        /// through Ok and returns it typed; an answer of another type fails Assert.IsType.
        /// </summary>
        static T Send<T>(IPortSet port, DsspOperation op)
        {
            // PostUnknownType hands the operation to the port of its runtime type, so any port set
            // can take it without naming that type at compile time.
            port.PostUnknownType(op);
            return Assert.IsType<T>(Ok(HostFixture.Wait(op.GetResponsePort())));
        }

        px.VEXState Controller()
        {
            // Reads the controller's state from /fenrotec; the tests use it to see how ports are
            // configured and what was last polled.
            return Assert.IsType<px.VEXState>(HostFixture.Wait(_f.Host.GetPort<px.FENROTECOperations>("/fenrotec").Get()));
        }

        /// <summary>Types 1 (released) on a digital port and waits until the controller has polled it.</summary>
        void Release(int port)
        {
            _f.Type("port " + port + " 1");
            // Sensors is zero-based, so port n is Sensors[n - 1].
            HostFixture.Eventually(() => Controller().PortSensors.Sensors[port - 1].Value != 0);
        }

        /// <summary>Subscribes on a service's own port to its analog notifications, types the value, then reads it on the generic port.</summary>
        void AnalogOwn(IPortSet own, string generic, int port, int value, double raw, bool reliable)
        {
            // The cast gives both branches of ?: the common type DsspOperation; without it the
            // conditional has no type to pick.
            DsspOperation sub = reliable ? new analog.ReliableSubscribe() : (DsspOperation)new analog.Subscribe();
            var seen = Subscribe<analog.Replace>(own, new analog.AnalogSensorOperations(), sub);
            _f.Type("port " + port + " " + value);
            // raw is compared rather than value because some services scale the typed counts; the
            // gyro turns 640 into 125.
            Next(seen, n => n.Body.RawMeasurement == raw);
            // The generic path of the same service must answer the same raw value.
            Assert.Equal(raw, Send<analog.AnalogSensorState>(_f.Host.GetPort<analog.AnalogSensorOperations>(generic), new analog.Get()).RawMeasurement);
        }

        [Fact]
        public void LightSensorOwnStateAndSubscriber()
        {
            var own = _f.Host.GetPort<light.FENROTECLightSensorOperations>("/bridevik/lightsensor");
            // TimeStamp is later checked against this time, read before typing, so it must come
            // from this reading.
            var before = DateTime.Now;
            AnalogOwn(own, "/analogsensor", 1, 410, 410, false);
            var state = Send<light.LightSensorState>(own, new light.Get());
            // Intensity holds the raw 410 as typed.
            Assert.Equal(410, state.Intensity);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void PotentiometerOwnStateAndReliableSubscriber()
        {
            var own = _f.Host.GetPort<pot.PotentiometerOperations>("/bridevik/potentiometer");
            var before = DateTime.Now;
            AnalogOwn(own, "/bridevik/potentiometer/analogsensor", 2, 768, 768, true);
            var state = Send<pot.PotentiometerState>(own, new pot.Get());
            Assert.Equal(768, state.RawMeasurement);
            // 768 of 1024 counts normalize to 0.75.
            Assert.Equal(0.75, state.NormalizedMeasurement);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void GyroOwnStateAndSubscriber()
        {
            var own = _f.Host.GetPort<gyro.VEXGyroOperations>("/bridevik/gyro");
            var before = DateTime.Now;
            // (640 - 512) / 1024 = 0.125 normalized, 125 raw
            AnalogOwn(own, "/bridevik/gyro/analogsensor", 3, 640, 125, false);
            var state = Send<gyro.GyroState>(own, new gyro.Get());
            Assert.Equal(125, state.RawMeasurement);
            Assert.Equal(0.125, state.NormalizedMeasurement);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void GyroAnalogReplaceReachesStateAndSubscriber()
        {
            var generic = _f.Host.GetPort<analog.AnalogSensorOperations>("/bridevik/gyro/analogsensor");
            var seen = Subscribe<analog.Replace>(generic, new analog.AnalogSensorOperations(), new analog.Subscribe());
            // The Replace on the generic path carries a negative reading, which the gyro's own
            // state takes as it is, normalized value included.
            var replace = new analog.Replace(new analog.AnalogSensorState { HardwareIdentifier = 3, RawMeasurement = -100, NormalizedMeasurement = -0.1 });
            // Sent through the local Send, so the Replace must succeed; port 3 is the gyro's own
            // port.
            Send<DefaultReplaceResponseType>(generic, replace);
            Next(seen, n => n.Body.RawMeasurement == -100);
            var state = Send<gyro.GyroState>(_f.Host.GetPort<gyro.VEXGyroOperations>("/bridevik/gyro"), new gyro.Get());
            Assert.Equal(-100, state.RawMeasurement);
            Assert.Equal(-0.1, state.NormalizedMeasurement);
        }

        [Fact]
        public void AnalogInputOwnStateAndSubscriber()
        {
            var own = _f.Host.GetPort<input.FENROTECAnalogInputOperations>("/bridevik/analoginput");
            var before = DateTime.Now;
            AnalogOwn(own, "/bridevik/analoginput/analogsensor", 4, 300, 300, false);
            var state = Send<input.AnalogInputState>(own, new input.Get());
            Assert.Equal(300, state.RawMeasurement);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void AccelerometerOwnStateAndSubscriber()
        {
            var own = _f.Host.GetPort<accel.ZalsaTorOperations>("/bridevik/accelerometer");
            // The accelerometer's own port answers array notifications with one sensor per axis, Y
            // at index 1.
            var seen = Subscribe<array.Replace>(own, new array.AnalogSensorOperations(), new array.ReliableSubscribe());
            var before = DateTime.Now;
            // Y on port 6: (256 - 512) / 512 * 2 g
            _f.Type("port 6 256");
            // (256 - 512) / 512 * 2 = -1.0 g.
            Next(seen, n => n.Body.Sensors[1].RawMeasurement == -1.0);
            var state = Send<accel.ZalsaTorState>(own, new accel.Get());
            Assert.Equal(-1.0, state.Y);
            // /analogarray is the generic view of the same axes and must show the same Y.
            Assert.Equal(-1.0, Send<array.AnalogSensorArrayState>(_f.Host.GetPort<array.AnalogSensorOperations>("/analogarray"), new array.Get()).Sensors[1].RawMeasurement);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void LineTrackerOwnStateAndSubscriber()
        {
            var own = _f.Host.GetPort<tracker.FENROTECLineTrackerOperations>("/bridevik/linetracker");
            var seen = Subscribe<array.Replace>(own, new array.AnalogSensorOperations(), new array.Subscribe());
            var before = DateTime.Now;
            // left on port 10, last in the generic order right, centre, left
            _f.Type("port 10 700");
            // The left sensor is index 2 in the generic array.
            Next(seen, n => n.Body.Sensors[2].RawMeasurement == 700);
            var state = Send<tracker.VEXLineTrackerState>(own, new tracker.Get());
            Assert.Equal(700, state.Left);
            Assert.Equal(700, Send<array.AnalogSensorArrayState>(_f.Host.GetPort<array.AnalogSensorOperations>("/bridevik/linetracker/analogarray"), new array.Get()).Sensors[2].RawMeasurement);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void LineTrackerPortsAreConfiguredAsAnalogInputs()
        {
            // light 1, potentiometer 2, gyro 3, analog input 4, accelerometer 5-7, line tracker 8-10
            HostFixture.Eventually(() => Controller().PortSensors.Sensors[7].Type == px.SensorDefinition.SensorType.LineTracker);
            int mark = _f.BoardMark;
            // the controller's interrupt form sends the configuration again
            _f.Post("/fenrotec", "Action=FENROTECInterupts", out int status);
            // The config line must list ten analog ports and inputs 1 to 10.
            _f.WaitForBoard(l => l.StartsWith("config ") && l.Contains(" analog 10 ") && l.Contains(" inputs 1,2,3,4,5,6,7,8,9,10,"), mark);
        }

        [Fact]
        public void BumperSwitchOwnStateSubscriberAndUpdate()
        {
            var own = _f.Host.GetPort<bumper.AldeRiaOperations>("/bridevik/bumperswitch");
            var seen = Subscribe<contact.Update>(own, new contact.ContactSensorArrayOperations(), new contact.Subscribe());
            // Port 11 is set to 1 and polled first, so the 0 that follows reads as a press.
            Release(11);
            var before = DateTime.Now;
            _f.Type("port 11 0");
            Next(seen, n => n.Body.Pressed);
            var state = Send<bumper.VEXContactSensor>(own, new bumper.Get());
            Assert.True(state.Pressed);
            Assert.True(state.TimeStamp >= before);

            // An Update through the generic contact contract sets both the pressed flag and the
            // name on the bumper's own state.
            Send<DefaultUpdateResponseType>(own, new contact.Update(new contact.ContactSensor(11, "front") { Pressed = false }));
            state = Send<bumper.VEXContactSensor>(own, new bumper.Get());
            Assert.False(state.Pressed);
            Assert.Equal("front", state.Name);
        }

        [Fact]
        public void LimitSwitchOwnStateAndSubscriber()
        {
            var own = _f.Host.GetPort<limit.VEXLimitSwitchOperations>("/bridevik/limitswitch");
            var seen = Subscribe<contact.Update>(own, new contact.ContactSensorArrayOperations(), new contact.ReliableSubscribe());
            Release(12);
            var before = DateTime.Now;
            _f.Type("port 12 0");
            Next(seen, n => n.Body.Pressed);
            var state = Send<limit.VEXContactSensor>(own, new limit.Get());
            Assert.True(state.Pressed);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void ContactSensorArrayOwnStateAndSubscriber()
        {
            // Only Get and Subscribe are typed on this port set, enough for the calls made here.
            var own = _f.Host.GetPort<PortSet<contacts.Get, contact.Subscribe>>("/bridevik/contactsensor");
            var seen = Subscribe<contact.Update>(own, new contact.ContactSensorArrayOperations(), new contact.Subscribe());
            Release(15);
            var before = DateTime.Now;
            _f.Type("port 15 0");
            // The notification must be for port 15; the array's first sensor is checked below.
            Next(seen, n => n.Body.Pressed && n.Body.HardwareIdentifier == 15);
            var state = Send<contacts.FENROTECBumperState>(own, new contacts.Get());
            Assert.True(state.Sensors[0].Pressed);
            Assert.True(state.Sensors[0].TimeStamp >= before);
        }

        [Fact]
        public void GpioOwnStateAndGpioGet()
        {
            var own = _f.Host.GetPort<pins.IxtaDexOperations>("/bridevik/gpio");
            var seen = Subscribe<gpio.Replace>(own, new gpio.GpioPinArrayOperations(), new gpio.ReliableSubscribe());
            var before = DateTime.Now;
            // the board reads 0 as Set
            Release(13);
            Next(seen, n => n.Body.Pins[0].PinState == gpio.GpioPinState.GpioPinSignal.Reset);
            // Typing 0 flips pin 0 to Set.
            _f.Type("port 13 0");
            Next(seen, n => n.Body.Pins[0].PinState == gpio.GpioPinState.GpioPinSignal.Set);
            var state = Send<pins.IxtaDexPinArrayState>(own, new pins.Get());
            Assert.Equal(gpio.GpioPinState.GpioPinSignal.Set, state.Pins[0].PinState);
            Assert.True(state.Pins[0].TimeStamp >= before);
            // /gpio shows the same pin state through the generic contract.
            var generic = Send<gpio.GpioPinArrayState>(_f.Host.GetPort<gpio.GpioPinArrayOperations>("/gpio"), new gpio.Get());
            Assert.Equal(gpio.GpioPinState.GpioPinSignal.Set, generic.Pins[0].PinState);
        }

        [Fact]
        public void GpioSetPinAndFormReachBoardOutputs()
        {
            var own = _f.Host.GetPort<pins.IxtaDexOperations>("/bridevik/gpio");
            int mark = _f.BoardMark;
            // Reset is written to the board as on (its levels are inverted)
            Send<DefaultUpdateResponseType>(own, new gpio.SetPin(new gpio.SetPinRequestType(new gpio.GpioPinState
            {
                Number = 0,
                PinDirection = gpio.GpioPinState.GpioPinDirection.Output,
                PinState = gpio.GpioPinState.GpioPinSignal.Reset,
            })));
            // The write for pin 0 shows on port 13 of the outputs line.
            _f.WaitForBoard(l => OutputOn(l, 13), mark);

            mark = _f.BoardMark;
            // button_set_1 without output_set_1 sets pin 1 to Set: off on the board
            _f.Post("/bridevik/gpio", "button_set_1=Set", out int status);
            Assert.Equal(200, status);
            _f.WaitForBoard(l => l.StartsWith("outputs ") && !OutputOn(l, 13), mark);
            // The own state follows the form: the first pin reads Set afterward.
            Assert.Equal(gpio.GpioPinState.GpioPinSignal.Set, Send<pins.IxtaDexPinArrayState>(own, new pins.Get()).Pins[0].PinState);
        }

        [Fact]
        public void GpioPinsEachConfigureTheirPort()
        {
            // the store's pins: input on port 13, output on port 16
            HostFixture.Eventually(() => Controller().PortSensors.Sensors[12].Type == px.SensorDefinition.SensorType.DigitalInput
                && Controller().PortSensors.Sensors[15].Type == px.SensorDefinition.SensorType.DigitalOutput);
            int mark = _f.BoardMark;
            // SetValues with output_set_2 checked sets the output pin to Reset: on on the board
            _f.Post("/bridevik/gpio", "SetValues=Set&output_set_2=on", out int status);
            Assert.Equal(200, status);
            _f.WaitForBoard(l => OutputOn(l, 16), mark);
            // the next poll reads the output back, so clearing it sends a frame with port 16 off
            _f.WaitForBoard(l => l.StartsWith("inputs ") && l.Split(' ')[17] == "1", mark);
            mark = _f.BoardMark;
            // A SetValues post without output_set_2 unchecks the output, which goes back to off on
            // the board.
            _f.Post("/bridevik/gpio", "SetValues=Set", out status);
            _f.WaitForBoard(l => l.StartsWith("outputs ") && !OutputOn(l, 16), mark);
        }

        [Fact]
        public void EncoderOwnStateUpdateTickCountAndReset()
        {
            var own = _f.Host.GetPort<ticks.FENROTECEncoderOperations>("/bridevik/encoder");
            var seen = Subscribe<encoder.UpdateTickCount>(own, new encoder.EncoderOperations(), new encoder.ReliableSubscribe());
            var before = DateTime.Now;
            // 45 ticks of 90 per turn: half a turn
            _f.Type("interrupt 1 45");
            Next(seen, n => n.Body.Count == 45);
            var state = Send<ticks.VEXEncoderState>(own, new ticks.Get());
            Assert.Equal(45, state.CurrentReading);
            Assert.Equal(45, state.TicksSinceReset);
            // CurrentAngle is 45 / 90 of a full turn: 0.5 * 2π = π radians, compared to 9 places.
            Assert.Equal(Math.PI, state.CurrentAngle, 9);
            Assert.True(state.TimeStamp >= before);

            // The reading becomes 60; Reset then zeroes the ticks but keeps that reading.
            Send<DefaultUpdateResponseType>(own, new encoder.UpdateTickCount(new encoder.UpdateTickCountRequest(DateTime.Now, 60)));
            Send<DefaultUpdateResponseType>(own, new encoder.Reset());
            state = Send<ticks.VEXEncoderState>(own, new ticks.Get());
            Assert.Equal(60, state.CurrentReading);
            Assert.Equal(0, state.TicksSinceReset);
        }

        [Fact]
        public void SonarOwnStateAndSubscriber()
        {
            var own = _f.Host.GetPort<echo.VEXSonarOperations>("/bridevik/sonar");
            var seen = Subscribe<sonar.Replace>(own, new sonar.SonarOperations(), new sonar.ReliableSubscribe());
            var before = DateTime.Now;
            _f.Type("interrupt 2 200");
            // (370.37 - 1.48) / 100 = 3.6889 m.
            double metres = (200 * 1.85185 - 1.48) / 100.0;
            // Compared within 1e-9 because the arithmetic is floating point.
            Next(seen, n => Math.Abs(n.Body.DistanceMeasurement - metres) < 1e-9);
            var state = Send<echo.VEXSonarState>(own, new echo.Get());
            Assert.Equal(metres, state.DistanceMeasurement, 9);
            Assert.True(state.TimeStamp >= before);
        }

        [Fact]
        public void FormsRenameTheSensors()
        {
            foreach (var name in new[] { "lightsensor", "potentiometer", "gyro", "analoginput", "accelerometer", "linetracker",
                "bumperswitch", "limitswitch", "encoder", "sonar" })
            {
                // The + in the form body decodes to a space, so the page must show "Renamed
                // lightsensor" and so on.
                _f.Post("/bridevik/" + name, "Name=Renamed+" + name, out int status);
                Assert.Equal(200, status);
                Assert.Contains("Renamed " + name, _f.Get("/bridevik/" + name, out status));
            }
        }

        // ---- rules ----

        [Fact]
        public void ZeroReadsPressedAndAnyOtherValueReleased()
        {
            var bumperPort = _f.Host.GetPort<bumper.AldeRiaOperations>("/bridevik/bumperswitch");
            var limitPort = _f.Host.GetPort<limit.VEXLimitSwitchOperations>("/bridevik/limitswitch");
            var arrayPort = _f.Host.GetPort<PortSet<contacts.Get, contact.Subscribe>>("/bridevik/contactsensor");
            // 1023 and 5 both read released, so any nonzero value counts, not only full scale; the
            // 0 between them checks a press and the release after it.
            foreach (var value in new[] { 1023, 0, 5 })
            {
                _f.Type("port 11 " + value);
                _f.Type("port 12 " + value);
                _f.Type("port 15 " + value);
                bool pressed = value == 0;
                // All three services must agree at each step before the next value is typed.
                HostFixture.Eventually(() => Send<bumper.VEXContactSensor>(bumperPort, new bumper.Get()).Pressed == pressed
                    && Send<limit.VEXContactSensor>(limitPort, new limit.Get()).Pressed == pressed
                    && Send<contacts.FENROTECBumperState>(arrayPort, new contacts.Get()).Sensors[0].Pressed == pressed);
            }
        }

        [Fact]
        public void AnalogScaling()
        {
            var gyroPort = _f.Host.GetPort<gyro.VEXGyroOperations>("/bridevik/gyro");
            var accelPort = _f.Host.GetPort<accel.ZalsaTorOperations>("/bridevik/accelerometer");
            var potPort = _f.Host.GetPort<pot.PotentiometerOperations>("/bridevik/potentiometer");

            // gyro: centred on 512, 1000 per 1024 counts
            _f.Type("port 3 256");
            HostFixture.Eventually(() => Send<gyro.GyroState>(gyroPort, new gyro.Get()).RawMeasurement == -250);
            // potentiometer: normalized over 1024 counts
            _f.Type("port 2 256");
            HostFixture.Eventually(() => Send<pot.PotentiometerState>(potPort, new pot.Get()).NormalizedMeasurement == 0.25);
            // accelerometer: +-2 g over 512 counts, +-6 g with the range jumper
            _f.Type("port 7 768");
            HostFixture.Eventually(() => Send<accel.ZalsaTorState>(accelPort, new accel.Get()).Z == 1.0);
            _f.Post("/bridevik/accelerometer", "HasRangeJumper=on", out int status);
            Assert.Equal(200, status);
            // With the jumper, (896 - 512) / 512 * 6 = 4.5 g.
            _f.Type("port 7 896");
            HostFixture.Eventually(() => Send<accel.ZalsaTorState>(accelPort, new accel.Get()).Z == 4.5);
            // a form without the checkbox clears the jumper
            _f.Post("/bridevik/accelerometer", "Name=accelerometer", out status);
            // 768 again gives 1.0, not the 3.0 the jumper's range would give.
            _f.Type("port 7 768");
            HostFixture.Eventually(() => Send<accel.ZalsaTorState>(accelPort, new accel.Get()).Z == 1.0);
        }

        [Fact]
        public void StateCopiesAndBinaryFormKeepTheReading()
        {
            // gyro: 768 counts are 250 raw, 0.25 normalized
            var gyroState = new BrideVik.Gyro.GyroState { RawMeasurement = 768 };
            var gyroCopy = new BrideVik.Gyro.GyroState();
            gyroState.CopyTo(gyroCopy);
            // Clone, CopyTo and a binary round trip must each keep the converted values.
            foreach (var state in new[] { (BrideVik.Gyro.GyroState)gyroState.Clone(), gyroCopy, (BrideVik.Gyro.GyroState)RoundTrip(gyroState, new BrideVik.Gyro.GyroState()) })
            {
                Assert.Equal(250, state.RawMeasurement);
                Assert.Equal(0.25, state.NormalizedMeasurement);
            }
            var inputState = new BrideVik.AnalogInput.AnalogInputState { RawMeasurement = 512, NormalizedMeasurement = 0.5 };
            // The analog input's normalized 0.5 must survive the binary form too.
            Assert.Equal(0.5, ((BrideVik.AnalogInput.AnalogInputState)RoundTrip(inputState, new BrideVik.AnalogInput.AnalogInputState())).NormalizedMeasurement);
        }

        /// <summary>
        /// Serializes from into a memory stream and deserializes it into to, returning what
        /// Deserialize answers.
        /// </summary>
        static object RoundTrip(Microsoft.Dss.Core.IDssSerializable from, Microsoft.Dss.Core.IDssSerializable to)
        {
            var stream = new System.IO.MemoryStream();
            from.Serialize(new System.IO.BinaryWriter(stream));
            // Rewinds to the start, or the reader would begin at the end of what was written.
            stream.Position = 0;
            return to.Deserialize(new System.IO.BinaryReader(stream));
        }

        [Fact]
        public void ReplaceKeepsThePortAndRefusesAnother()
        {
            var inputPort = _f.Host.GetPort<analog.AnalogSensorOperations>("/bridevik/analoginput/analogsensor");
            var moved = new analog.Replace(new analog.AnalogSensorState { HardwareIdentifier = 9, RawMeasurement = 1 });
            // Posted directly rather than through Send, which would fail the test on the expected
            // Fault.
            inputPort.Post(moved);
            Assert.Contains("Cannot reassign sensor ports", Assert.IsType<Fault>(HostFixture.Wait(moved.ResponsePort)).ToString());
            // Port 4 is the input's own port, so this Replace is taken and its reading shows in
            // the service state.
            Send<DefaultReplaceResponseType>(inputPort, new analog.Replace(new analog.AnalogSensorState { HardwareIdentifier = 4, RawMeasurement = 5 }));
            var state = Send<input.AnalogInputState>(_f.Host.GetPort<input.FENROTECAnalogInputOperations>("/bridevik/analoginput"), new input.Get());
            Assert.Equal(px.SensorPort.SensorPort_4, state.SensorPort);
            Assert.Equal(5, state.RawMeasurement);

            // the line tracker takes back its own generic state (right, centre, left)
            var trackerPort = _f.Host.GetPort<array.AnalogSensorOperations>("/bridevik/linetracker/analogarray");
            var sensors = Send<array.AnalogSensorArrayState>(trackerPort, new array.Get());
            // Index 1 is the centre sensor.
            sensors.Sensors[1].RawMeasurement = 33;
            Send<DefaultReplaceResponseType>(trackerPort, new array.Replace(sensors));
            Assert.Equal(33, Send<tracker.VEXLineTrackerState>(_f.Host.GetPort<tracker.FENROTECLineTrackerOperations>("/bridevik/linetracker"), new tracker.Get()).Center);
            // Reversing swaps right and left, moving both to other ports, so this Replace is
            // refused.
            sensors.Sensors.Reverse();
            var movedTracker = new array.Replace(sensors);
            trackerPort.Post(movedTracker);
            Assert.IsType<Fault>(HostFixture.Wait(movedTracker.ResponsePort));

            var encoderPort = _f.Host.GetPort<encoder.EncoderOperations>("/encoder");
            // The encoder reads interrupt 1 in this host, so 3 is a move and is refused.
            var movedEncoder = new encoder.Replace(new encoder.EncoderState { HardwareIdentifier = 3 });
            encoderPort.Post(movedEncoder);
            Assert.IsType<Fault>(HostFixture.Wait(movedEncoder.ResponsePort));

            var pinPort = _f.Host.GetPort<gpio.GpioPinArrayOperations>("/gpio");
            // The configured pins are ports 13 and 16; 14 and 16 moves the first one.
            var movedPin = new gpio.Replace(new gpio.GpioPinArrayState { Pins = new List<gpio.GpioPinState> { new gpio.GpioPinState { Number = 14 }, new gpio.GpioPinState { Number = 16 } } });
            pinPort.Post(movedPin);
            Assert.IsType<Fault>(HostFixture.Wait(movedPin.ResponsePort));

            // the controller keeps the configured types
            var vex = Controller();
            // After the refused Replaces, port 4 and interrupt 1 keep their configured types.
            Assert.Equal(px.SensorDefinition.SensorType.AnalogInput, vex.PortSensors.Sensors[3].Type);
            Assert.Equal(px.SensorDefinition.SensorType.Encoder, vex.InterruptSensors.Sensors[0].Type);
        }
    }
}
