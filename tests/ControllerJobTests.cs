/*
 * Exercises the controller service through a live host and the simulated board on COM3. Tests post
 * operations to its proxy port, post HTML forms to its page and type lines into the board's
 * terminal. They then wait for the frames the board prints or for notifications on a local port
 * set. All tests share one fixture, and the tests that move the COM port or disconnect end back on
 * COM3, which the others rely on. Board marks taken before each action keep the waits to lines
 * printed afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using px = IxreLix.Proxy;
using static Tests.HostFixture;

namespace Tests
{
    /// <summary>The controller service's jobs, through the host and the simulated board.</summary>
    public class ControllerJobTests : IClassFixture<ControllerHostFixture>
    {
        /// <summary>
        /// The controller's contract identifier, used to find its proxy port on the host.
        /// </summary>
        const string Contract = "http://schemas.ixrelix.com/2011/09/fenrotec.html";
        readonly ControllerHostFixture _f;
        /// <summary>
        /// The controller's proxy port, through which the tests post operations directly.
        /// </summary>
        readonly px.FENROTECOperations _vex;

        public ControllerJobTests(ControllerHostFixture fixture)
        {
            _f = fixture;
            _vex = fixture.Host.GetPort<px.FENROTECOperations>(Contract);
        }

        /// <summary>
        /// Reads the current state, failing the test if the answer is not a VEXState, such as a
        /// Fault, or if none comes in time.
        /// </summary>
        px.VEXState State()
        {
            return Assert.IsType<px.VEXState>(HostFixture.Wait(_vex.Get()));
        }

        [Fact]
        public void ConnectsOnStartAndSendsTheConfiguration()
        {
            Assert.Equal(px.FENROTECConnectionStatus.Connected, State().Connected);
            // Searched from the board's first line, since the frame is sent at start, before any
            // mark could be taken.
            _f.WaitForBoard(l => l.StartsWith("config "), 0);
        }

        [Fact]
        public void PolledInputReachesStateAndSelectiveSubscriber()
        {
            // Configures port 3 as an analog input, matching the sensor the selective subscription
            // names.
            Ok(HostFixture.Wait(_vex.SelectivePortConfigure(new px.PortConfigData { Port = px.SensorPort.SensorPort_3, Type = px.SensorDefinition.SensorType.AnalogInput })));
            var notifications = new BlockingCollection<px.Update>();
            var notify = new px.FENROTECOperations();
            // A persistent receiver on the local port set collects every Update notification.
            Arbiter.Receive<px.Update>(true, notify, u => notifications.Add(u)).Execute();
            var request = new px.CustomSubscribeRequestType { Sensors = new List<px.SensorDefinition> { new px.SensorDefinition { Type = px.SensorDefinition.SensorType.AnalogInput, Port = px.SensorPort.SensorPort_3 } } };
            Ok(HostFixture.Wait(_vex.SelectiveSubscribe(request, notify)));

            // Typed at the board's terminal, this sets port 3's reading for the controller's poll
            // to read.
            _f.Type("port 3 512");

            px.Update update;
            // Notifications from before the poll are skipped; Sensors[2] is port 3, the list being
            // zero-based.
            do
                Assert.True(notifications.TryTake(out update, 10000), "no notification");
            while (update.Body.PortSensors.Sensors[2].Value != 512);
            Assert.Equal(512, State().PortSensors.Sensors[2].Value);
        }

        [Fact]
        public void SubscriberIsToldTheStateAtOnce()
        {
            var notifications = new BlockingCollection<px.Update>();
            var notify = new px.FENROTECOperations();
            Arbiter.Receive<px.Update>(true, notify, u => notifications.Add(u)).Execute();
            Ok(HostFixture.Wait(_vex.Subscribe(notify)));
            Assert.True(notifications.TryTake(out var first, 10000));
            // The first notification carries the whole state, whose ComPort is the 3 the fixture's
            // board uses.
            Assert.Equal(3, first.Body.ComPort);
        }

        [Fact]
        public void PageShowsStateAndForms()
        {
            string page = _f.Get("/fenrotec", out int status);
            Assert.Equal(200, status);
            // The page shows the connection status and the motor and interrupt forms.
            Assert.Contains("<span id=\"Connected\">Connected</span>", page);
            Assert.Contains("name=\"MotorSensorType1\"", page);
            Assert.Contains("value=\"FENROTECInterupts\"", page);
        }

        [Fact]
        public void PortConfigurationChangesTheStateAndTheFormSendsTheFrame()
        {
            Ok(HostFixture.Wait(_vex.SelectivePortConfigure(new px.PortConfigData { Port = px.SensorPort.SensorPort_5, Type = px.SensorDefinition.SensorType.DigitalOutput })));
            // Port 5, configured through the proxy, is stored at index 4 of the port sensors.
            Assert.Equal(px.SensorDefinition.SensorType.DigitalOutput, State().PortSensors.Sensors[4].Type);

            int mark = _f.BoardMark;
            // The form sets port 6 as a digital output, after which the board prints a new
            // configuration line.
            _f.Post("/fenrotec", "Action=VEXIOPorts&PortSensorType6=DigitalOutput&Value6=0&button_set_6=Set", out int status);
            Assert.Equal(200, status);
            // The fifth field of the config line is a comma list of input ports; wrapping it in
            // commas makes ",5," match the whole number 5 only, so a list such as "3,15" does not
            // count as holding 5.
            string inputs = _f.WaitForBoard(l => l.StartsWith("config "), mark).Split(' ')[4];
            Assert.DoesNotContain(",5,", "," + inputs + ",");
            Assert.DoesNotContain(",6,", "," + inputs + ",");
        }

        [Fact]
        public void UpdateReplacesTheStateAndRefusesComPortZero()
        {
            var state = State();
            state.VEXName = "Rover";
            // Update replaces the whole state, here with only the name changed.
            Ok(HostFixture.Wait(_vex.Update(state)));
            Assert.Equal("Rover", State().VEXName);

            state.ComPort = 0;
            // ComPort 0 is refused with a Fault, and the stored state keeps COM3.
            Assert.IsType<Fault>(HostFixture.Wait(_vex.Update(state)));
            Assert.Equal(3, State().ComPort);
        }

        [Fact]
        public void UpdateConnectsOnTheComPortItNames()
        {
            var state = State();
            state.ComPort = 9;
            // No board listens on COM9, so the update faults; the update back to 3 must succeed
            // and leaves the fixture on the board's port.
            Assert.IsType<Fault>(HostFixture.Wait(_vex.Update(state)));
            state.ComPort = 3;
            Ok(HostFixture.Wait(_vex.Update(state)));
            Assert.Equal(3, State().ComPort);
        }

        [Fact]
        public void MotorPowerIsClampedAndReachesTheBoard()
        {
            int mark = _f.BoardMark;
            // Power 300 is clamped to 255, which the board prints at index 4 of the motors line,
            // motor 4.
            var list = new px.SetMotorList { Motors = new List<px.SetMotor> { new px.SetMotor { Motor = px.MotorPort.MotorPort_4, Power = 300 } } };
            Ok(HostFixture.Wait(_vex.SetMotorRequest(list)));
            string line = _f.WaitForBoard(l => l.StartsWith("motors "), mark);
            Assert.Equal("255", line.Split(' ')[4]);
        }

        [Fact]
        public void OutputPortReachesTheBoard()
        {
            // Port 2 is configured as a digital output before its level is set.
            Ok(HostFixture.Wait(_vex.SelectivePortConfigure(new px.PortConfigData { Port = px.SensorPort.SensorPort_2, Type = px.SensorDefinition.SensorType.DigitalOutput })));
            int mark = _f.BoardMark;
            var list = new px.SetOutputPortList { UpdatePorts = new List<px.SetOutputPort> { new px.SetOutputPort { Port = px.SensorPort.SensorPort_2, State = true } } };
            Ok(HostFixture.Wait(_vex.SetOutputPortRequest(list)));
            // The outputs line lists the ports that are on after " on ".
            _f.WaitForBoard(l => l.StartsWith("outputs ") && l.Contains("on 2"), mark);
        }

        [Fact]
        public void OutputPortsSetFromThePageKeepTheirLevelThroughThePoll()
        {
            int mark = _f.BoardMark;
            _f.Post("/fenrotec", "Action=VEXIOPorts&PortSensorType9=DigitalOutput&Value9=1&button_set_9=Set", out _);
            // Port 9 is set on through the form; waiting for an inputs line with 1 at index 10 of
            // its fields ensures that level was applied before port 10 is set.
            _f.WaitForBoard(l => l.StartsWith("inputs ") && l.Split(' ')[10] == "1", mark);

            mark = _f.BoardMark;
            _f.Post("/fenrotec", "Action=VEXIOPorts&PortSensorType10=DigitalOutput&Value10=1&button_set_10=Set", out _);
            string line = _f.WaitForBoard(l => l.StartsWith("outputs "), mark);
            // Setting port 10 must keep port 9 on in the next outputs frame, and clearing 9 below
            // must keep 10 on.
            Assert.True(OutputOn(line, 9) && OutputOn(line, 10), line);

            mark = _f.BoardMark;
            _f.Post("/fenrotec", "Action=VEXIOPorts&PortSensorType9=DigitalOutput&Value9=0&button_set_9=Set", out _);
            line = _f.WaitForBoard(l => l.StartsWith("outputs "), mark);
            Assert.True(OutputOn(line, 10) && !OutputOn(line, 9), line);
        }

        [Fact]
        public void RawCommandIsAnswered()
        {
            int mark = _f.BoardMark;
            // Gives interrupt 4 the count 777 on the board, which answers with an ok line.
            _f.Type("interrupt 4 777");
            _f.WaitForBoard(l => l == "ok", mark);
            // The raw command goes through the service's own operations port rather than the
            // proxy.
            var vex = _f.Host.GetPort<IxreLix.VEXOperations>("/fenrotec");
            // The controller's poll shares the serial link, so a reply may be the one to another frame: ask again.
            HostFixture.Eventually(() =>
            {
                var response = Assert.IsAssignableFrom<IxreLix.VEXResponse>(Send(vex, new IxreLix.SendVEXCommand(new IxreLix.VEXGetAllInput())));
                // Interrupts[3] is interrupt 4; a reply that cannot be decoded as get-all-input
                // throws ArgumentException and counts as not yet.
                try { return new IxreLix.VEXResponseGetAllInput(response).Interrupts[3] == 777; }
                catch (ArgumentException) { return false; }
            });
        }

        [Fact]
        public void FormsSetMotorsAndRefuseAnUnknownAction()
        {
            int mark = _f.BoardMark;
            // Sets motor 6 to 200 through the motor form; index 6 of the motors line is motor 6.
            _f.Post("/fenrotec", "Action=FENROTECMotorOutputs&MotorSensorType6=Continuous&Value6=200&button_set_6=Set", out int status);
            Assert.Equal(200, status);
            Assert.Equal("200", _f.WaitForBoard(l => l.StartsWith("motors "), mark).Split(' ')[6]);

            _f.Post("/fenrotec", "Action=FENROTECMotorOutputs&button_stop_all=Stop", out status);
            // Stop all returns motor 6 to 127; the wait looks past lines that still show 200.
            Assert.Equal("127", _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[6] == "127", mark).Split(' ')[6]);

            _f.Post("/fenrotec", "Action=Unknown", out status);
            // An unknown action gets status 417.
            Assert.Equal(417, status);
        }

        [Fact]
        public void DisconnectThenReconnectThroughTheForm()
        {
            var notifications = new BlockingCollection<object>();
            var notify = new px.FENROTECOperations();
            // Only DisconnectFromHardware notifications are received from the local port set.
            Arbiter.Receive<px.DisconnectFromHardware>(true, notify, d => notifications.Add(d)).Execute();
            Ok(HostFixture.Wait(_vex.Subscribe(notify)));

            Ok(HostFixture.Wait(_vex.DisconnectFromHardware()));
            Assert.Equal(px.FENROTECConnectionStatus.NotConnected, State().Connected);
            Assert.True(notifications.TryTake(out _, 10000), "the subscriber was not told");

            // No board on COM7: the controller stays not connected.
            string page = _f.Post("/fenrotec", "Action=FENROTECConfig&Comport=7&buttonOk=Connect", out int status);
            Assert.Contains("NotConnected", page);

            int mark = _f.BoardMark;
            // Reconnecting on COM3 sends the configuration again, which the board prints as a new
            // config line.
            page = _f.Post("/fenrotec", "Action=FENROTECConfig&Comport=3&buttonOk=Connect", out status);
            Assert.Equal(200, status);
            _f.WaitForBoard(l => l.StartsWith("config "), mark);
            // Connected, or ConnectedFENROTECToPc when a poll's reply met the configuration's.
            Assert.NotEqual(px.FENROTECConnectionStatus.NotConnected, State().Connected);
        }
    }
}
