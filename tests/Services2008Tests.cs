/*
 * Runs the 2008 services from bridevik2008.manifest.xml in one shared host and checks them from
 * outside. Each test reads a service's HTML page, posts its form or sends a proxy operation. It
 * then looks for the expected text in the page or for a matching line from the board. Board checks
 * read BoardMark before acting and hand it to WaitForBoard. Sensor tests drive the board with
 * typed port commands through TypeUntil until the page shows the value.
 */
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Dss.ServiceModel.Dssp;
using Xunit;
using motor = Microsoft.Robotics.Services.Motor.Proxy;

namespace Tests
{
    /// <summary>
    /// Starts the host with the 2008 manifest; as an xUnit class fixture, one instance is built and
    /// shared by every test of Services2008Tests.
    /// </summary>
    public class BrideVik2008Fixture : HostFixture
    {
        public BrideVik2008Fixture() : base("bridevik2008.manifest.xml") { }
    }

    /// <summary>The 2008 sensor and actuator services (BrideVik.Y2008) joined to the one controller.</summary>
    public class Services2008Tests : IClassFixture<BrideVik2008Fixture>
    {
        readonly BrideVik2008Fixture _f;

        public Services2008Tests(BrideVik2008Fixture fixture)
        {
            _f = fixture;
        }

        /// <summary>The value of the first element of that name in a page, or null.</summary>
        static string Field(string page, string name)
        {
            // Any tag that opens with the name matches, so a longer element name beginning with
            // the same letters would be found as well.
            int at = page.IndexOf("<" + name);
            if (at < 0)
                return null;
            // The value runs from just after the tag's '>' up to the next '<': in
            // "<RawMeasurement>65535</RawMeasurement>" that gives "65535".
            at = page.IndexOf('>', at) + 1;
            return page.Substring(at, page.IndexOf('<', at) - at);
        }

        /// <summary>The accelerometer's and the bumper's pages are read in BoardValueReachesPage.</summary>
        [Theory]
        [InlineData("/y2008/analoginputarray", 1)]
        [InlineData("/y2008/digitalinputarray", 6)]
        [InlineData("/y2008/digitaloutputarray", 8)]
        [InlineData("/y2008/drive", 3)]
        [InlineData("/y2008/encoder", 2)]
        [InlineData("/y2008/gyroarray", 4)]
        [InlineData("/y2008/lightsensorarray", 3)]
        [InlineData("/y2008/motor", 2)]
        [InlineData("/y2008/potentiometerarray", 2)]
        [InlineData("/y2008/servo", 4)]
        [InlineData("/y2008/sonar", 1)]
        public void PageShowsItsHardwareIdentifier(string path, int id)
        {
            // Initialised because it is only assigned inside the lambda, which the compiler cannot
            // prove has run before the assertion; the assertion sees the status of the last Get
            // made.
            int status = 0;
            // A service that finds its hardware on the controller has its state once that is done.
            HostFixture.Eventually(() => Regex.IsMatch(_f.Get(path, out status), @"HardwareIdentifier</td>\s*<td>" + id + "<"));
            Assert.Equal(200, status);
        }

        [Theory]
        [InlineData("/y2008/accelerometerarray", 5, "768", "RawMeasurement", "768")]
        [InlineData("/y2008/bumper", 7, "0", "Pressed", "true")]
        public void BoardValueReachesPage(string path, int port, string value, string name, string shown)
        {
            int status;
            // The page must show a table row such as RawMeasurement followed by a cell of 768. The
            // port is first set to 1 before the tested value, so the bumper's 0, which should show
            // Pressed true, arrives as a change.
            _f.TypeUntil(() => Regex.IsMatch(_f.Get(path, out status), name + @"</td>\s*<td>" + shown + "<"), "port " + port + " 1", "port " + port + " " + value);
        }

        [Fact]
        public void DigitalOutputFormReachesBoardAndDigitalInputReadsIt()
        {
            // The controller's store file for this manifest types port 6 as input, port 8 as output.
            int status, mark = _f.BoardMark;
            // The form is not posted until the output service shows hardware 8, meaning it has
            // found its port.
            HostFixture.Eventually(() => Field(_f.Get("/y2008/digitaloutputarray/analogarray", out status), "HardwareIdentifier") == "8");
            _f.Post("/y2008/digitaloutputarray", "Action=FENROTECDigitalOutput&output_set_1=1&button_set_1=Set", out status);
            Assert.Equal(200, status);
            // The second field of an outputs line is a string of characters; after output_set_1=1,
            // the character at index 16 - 8 = 8 must be '1'.
            _f.WaitForBoard(l => l.StartsWith("outputs ") && l.Split(' ')[1][16 - 8] == '1', mark);

            // Port 6 is typed as 0 and then as 1; the 1 must read as a raw measurement of 65535 on
            // the input service.
            _f.TypeUntil(() => Field(_f.Get("/y2008/digitalinputarray/analogarray", out status), "RawMeasurement") == "65535", "port 6 0", "port 6 1");
        }

        [Fact]
        public void ServoAngleFromPageReachesBoardMotor()
        {
            // The mark is read before posting, so the wait starts from the board output as it was
            // then. In a motors line, split element 0 is the word itself, so element n is motor n.
            int status, mark = _f.BoardMark;
            _f.Post("/y2008/servo", "Angle=1&SetValues=Set", out status);
            Assert.Equal(200, status);
            // Motor 4 (store/VEX.Servo.Config.xml): round(1 * 127 / AngleRange) + 128 = 182.
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[4] == "182", mark);
        }

        [Fact]
        public void DrivePowerFromPageReachesBoardMotors()
        {
            int status, mark = _f.BoardMark;
            // The drive is enabled before power is set; status is overwritten by the second post,
            // so only that one is checked.
            _f.Post("/y2008/drive", "EnableDrive=Enable", out status);
            _f.Post("/y2008/drive", "LeftPower=0.5&RightPower=0.5&CustomPower=Set", out status);
            Assert.Equal(200, status);
            // Left motor 3: 0.5 * 127 + 127 = 190; right motor 2 has reversed polarity: 64.
            _f.WaitForBoard(l => l.StartsWith("motors ") && l.Split(' ')[2] == "64" && l.Split(' ')[3] == "190", mark);
        }

        [Fact]
        public void SetMotorPowerReachesBoardMotor()
        {
            // The page answering with html shows the motor service is up before its proxy port is
            // used.
            HostFixture.Eventually(() => _f.Get("/y2008/motor", out _).Contains("<html>"));
            var port = _f.Host.GetPort<motor.MotorOperations>("/motor");
            int mark = _f.BoardMark;
            var request = new motor.SetMotorPower(new motor.SetMotorPowerRequest { TargetPower = 0.5 });
            port.Post(request);
            // A DefaultUpdateResponseType reply means the power request was accepted rather than
            // answered with a fault.
            Assert.IsType<DefaultUpdateResponseType>(HostFixture.Wait(request.ResponsePort));
            // Motor 2 (the default HardwareIdentifier): 0.5 * 127 + 128 = 192.
            _f.WaitForBoard(l => l.StartsWith("motors 127 192 "), mark);
        }
    }
}
