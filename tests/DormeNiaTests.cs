/*
 * Tests the rover drive and the battery monitor in a DSS host started from dormenia.manifest.xml,
 * reaching each service both through its generic contract and through its own service port. Drive
 * tests post an operation, then read the motor values the simulated board prints. BoardMark is
 * taken before each operation so that WaitForBoard only matches lines printed after it. Encoder
 * and analog input is fed to the board with Type, and checks on state that follows from it poll
 * with Eventually. All tests share one fixture and so one host: tests read current encoder counts
 * before adding to them, and restore the enable flag and wheel spacing they change.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using battery = Microsoft.Robotics.Services.Battery.Proxy;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using px = IxreLix.Proxy;
using static Tests.HostFixture;

namespace Tests
{
    /// <summary>
    /// xUnit builds one instance of this fixture for the DormeNiaTests class, so the host, the
    /// board and the service state carry over from test to test in whatever order they run.
    /// </summary>
    public class DormeNiaFixture : HostFixture
    {
        public DormeNiaFixture() : base("dormenia.manifest.xml") { }
    }

    /// <summary>The rover drive and the battery monitor (DormeNia), on the controller and the simulated board.</summary>
    public class DormeNiaTests : IClassFixture<DormeNiaFixture>
    {
        readonly DormeNiaFixture _f;
        readonly drive.DriveOperations _drive;
        readonly battery.BatteryOperations _battery;

        public DormeNiaTests(DormeNiaFixture fixture)
        {
            _f = fixture;
            _drive = fixture.Host.GetPort<drive.DriveOperations>("/generic");
            _battery = fixture.Host.GetPort<battery.BatteryOperations>("/battery");
        }

        /// <summary>
        /// PostUnknownType lets any drive operation be posted without naming its port in the set.
        /// The reply is whatever arrives on the operation's own response port, a success type or a
        /// Fault, and callers check it with Ok or IsType.
        /// </summary>
        object Send(DsspOperation op)
        {
            ((IPort)_drive).PostUnknownType(op);
            return HostFixture.Wait(op.GetResponsePort());
        }

        /// <summary>The six rover motors (ports 1 to 6) of the next motors line the board prints.</summary>
        string Motors(int mark)
        {
            string line = _f.WaitForBoard(l => l.StartsWith("motors "), mark);
            // The range 1..7 takes tokens 1 to 6, skipping the word "motors" and anything after
            // the sixth value; "motors 190 190 190 64 64 64 x" gives "190 190 190 64 64 64".
            return string.Join(" ", line.Split(' ')[1..7]);
        }

        uint Interrupt(int i)
        {
            var vex = _f.Host.GetPort<px.FENROTECOperations>("/fenrotec");
            // The tests pair index 0 with board "interrupt 1" (left encoder) and index 1 with
            // "interrupt 2" (right). The value is the board's raw count, so typed counts are this
            // value plus the wanted ticks.
            return Assert.IsType<px.VEXState>(HostFixture.Wait(vex.Get())).InterruptSensors.Sensors[i].Value;
        }

        DormeNia.AlleTo.Proxy.AlleToState RoverState()
        {
            // The rover drive's own state, as opposed to the generic drive view; the tests read
            // encoder counts and wheel spacing from it.
            var main = _f.Host.GetPort<DormeNia.AlleTo.Proxy.DriveOperations>("/vex/roverdrive");
            return Assert.IsType<DormeNia.AlleTo.Proxy.AlleToState>(HostFixture.Wait(main.Get()));
        }

        battery.BatteryState BatteryGet()
        {
            var get = new battery.Get();
            _battery.Post(get);
            return Assert.IsType<battery.BatteryState>(HostFixture.Wait(get.ResponsePort));
        }

        /// <summary>
        /// The battery monitor's own state (voltages, name). BatteryGet above gives the generic
        /// battery contract's view of the same service.
        /// </summary>
        DormeNia.SynoRia.Proxy.SynoRiaState BatteryState()
        {
            var main = _f.Host.GetPort<DormeNia.SynoRia.Proxy.SynoRiaOperations>("/VEX/battery");
            return Assert.IsType<DormeNia.SynoRia.Proxy.SynoRiaState>(HostFixture.Wait(main.Get()));
        }

        BlockingCollection<object> SubscribeToDrive(bool reliable)
        {
            var notifications = new BlockingCollection<object>();
            var notify = new drive.DriveOperations();
            // Every message posted to the notification port, whatever its type, lands in the
            // collection; Next then filters by type and content.
            DssHost.PortHelpers.ReceiveAll(notify, n => notifications.Add(n));
            // The address registered here is what the drive sends notifications to, given as
            // Subscriber in the subscribe request.
            string address = Subscribers.Register(notify);
            Ok(reliable
                ? Send(new drive.ReliableSubscribe(new ReliableSubscribeRequestType { Subscriber = address }))
                : Send(new drive.Subscribe(new SubscribeRequestType { Subscriber = address })));
            return notifications;
        }

        static T Next<T>(BlockingCollection<object> notifications, Func<T, bool> match)
        {
            var until = DateTime.UtcNow.AddSeconds(10);
            // The remaining time is clamped at zero because TryTake rejects a negative timeout;
            // non-matching notifications taken on the way are dropped, not put back.
            while (notifications.TryTake(out object n, until - DateTime.UtcNow > TimeSpan.Zero ? until - DateTime.UtcNow : TimeSpan.Zero))
                if (n is T t && match(t))
                    return t;
            throw new TimeoutException("no " + typeof(T).Name + " notification");
        }

        [Fact]
        public void EnableAndSetDrivePowerReachTheSixMotors()
        {
            // Enabled first, because a test sharing this host may have left it disabled.
            Ok(Send(new drive.EnableDrive(new drive.EnableDriveRequest(true))));
            int mark = _f.BoardMark;
            Ok(Send(new drive.SetDrivePower(new drive.SetDrivePowerRequest(0.5, 0.5))));
            // The right side is reversed: 127 + 63 on the left, 127 - 63 on the right.
            Assert.Equal("190 190 190 64 64 64", Motors(mark));
        }

        [Fact]
        public void SetDriveSpeedIsSentAsPowerAndAllStopStops()
        {
            int mark = _f.BoardMark;
            // Speed is passed through as power: -0.5 gives 127 - 63 = 64 on the left and,
            // reversed, 127 + 63 = 190 on the right.
            Ok(Send(new drive.SetDriveSpeed(new drive.SetDriveSpeedRequest(-0.5, -0.5))));
            Assert.Equal("64 64 64 190 190 190", Motors(mark));
            mark = _f.BoardMark;
            // AllStop puts every motor at 127, the neutral value.
            Ok(Send(new drive.AllStop()));
            Assert.Equal("127 127 127 127 127 127", Motors(mark));
        }

        [Fact]
        public void DriveDistanceFollowsTheEncodersToItsEnd()
        {
            var notifications = SubscribeToDrive(false);
            // Read before posting, so the target counts below are relative to wherever earlier
            // tests left the encoders.
            uint left = Interrupt(0), right = Interrupt(1);
            int mark = _f.BoardMark;
            // Posted without waiting: the response port only answers when the drive has finished.
            var op = new drive.DriveDistance(new drive.DriveDistanceRequest(0.1, 0.5));
            ((IPort)_drive).PostUnknownType(op);
            // 0.1 m on a 0.07 m wheel is 164 degrees, 41 ticks: slow power near the target.
            Assert.Equal("132 132 132 122 122 122", Motors(mark));
            Next<drive.DriveDistance>(notifications, n => n.Body.DriveDistanceStage == drive.DriveStage.Started);

            mark = _f.BoardMark;
            _f.Type("interrupt 1 " + (left + 41));
            _f.Type("interrupt 2 " + (right + 41));
            // Both sides have now reached their 41 ticks, so the operation answers with success.
            Ok(HostFixture.Wait(op.ResponsePort));
            Next<drive.DriveDistance>(notifications, n => n.Body.DriveDistanceStage == drive.DriveStage.Completed);
            // Each side stops as it arrives.
            _f.WaitForBoard(l => l.StartsWith("motors 127 127 127 127 127 127 "), mark);
        }

        [Fact]
        public void RotateDegreesStopsWhenOneSideArrives()
        {
            var notifications = SubscribeToDrive(true);
            uint left = Interrupt(0);
            int mark = _f.BoardMark;
            // Positive degrees drive the left side at -0.5 (127 - 63 = 64) and the right side at
            // +0.5, which after its reversal is also 64.
            var op = new drive.RotateDegrees(new drive.RotateDegreesRequest(90, 0.5));
            ((IPort)_drive).PostUnknownType(op);
            // 90 degrees with 0.34 m between the wheels is 437 wheel degrees, 109 ticks.
            Assert.Equal("64 64 64 64 64 64", Motors(mark));
            Next<drive.RotateDegrees>(notifications, n => n.Body.RotateDegreesStage == drive.DriveStage.Started);

            mark = _f.BoardMark;
            // Only the left encoder is moved; completion follows from that side alone.
            _f.Type("interrupt 1 " + (left + 109));
            Ok(HostFixture.Wait(op.ResponsePort));
            Next<drive.RotateDegrees>(notifications, n => n.Body.RotateDegreesStage == drive.DriveStage.Completed);
            Assert.Equal("127 127 127 127 127 127", Motors(mark));
        }

        [Fact]
        public void ANewerCommandCancelsAPendingDrive()
        {
            int mark = _f.BoardMark;
            var op = new drive.DriveDistance(new drive.DriveDistanceRequest(1, 0.5));
            ((IPort)_drive).PostUnknownType(op);
            // The drive takes only the newest of the requests queued at once: let this one start first.
            Motors(mark);
            Ok(Send(new drive.AllStop()));
            // The cancelled drive answers with a Fault, not a success.
            Assert.IsType<Fault>(HostFixture.Wait(op.ResponsePort));
            // A request skipped for a newer one queued with it is canceled too.
            var skipped = new drive.DriveDistance(new drive.DriveDistanceRequest(1, 0.5));
            ((IPort)_drive).PostUnknownType(skipped);
            Ok(Send(new drive.AllStop()));
            Assert.IsType<Fault>(HostFixture.Wait(skipped.ResponsePort));
        }

        [Fact]
        public void ADisabledDriveRefusesPower()
        {
            Ok(Send(new drive.EnableDrive(new drive.EnableDriveRequest(false))));
            // A disabled drive answers power requests with a Fault.
            Assert.IsType<Fault>(Send(new drive.SetDrivePower(new drive.SetDrivePowerRequest(0.5, 0.5))));
            // Re-enabled so that later tests on the shared host can drive.
            Ok(Send(new drive.EnableDrive(new drive.EnableDriveRequest(true))));
        }

        [Fact]
        public void ResetEncodersZeroesTheCounts()
        {
            _f.Type("interrupt 1 " + (Interrupt(0) + 10));
            // Polled, because the board input reaches the rover state asynchronously.
            HostFixture.Eventually(() => RoverState().runtimeStatistics.LeftEncoderCurrent != 0);
            Ok(Send(new drive.ResetEncoders()));
            Assert.Equal(0, RoverState().runtimeStatistics.LeftEncoderCurrent);
        }

        [Fact]
        public void ADriveAfterResetEncodersCountsFromTheReset()
        {
            // Reset first, so the counts checked below start from zero.
            Ok(Send(new drive.ResetEncoders()));
            uint left = Interrupt(0) + 100, right = Interrupt(1) + 100;
            _f.Type("interrupt 1 " + left);
            _f.Type("interrupt 2 " + right);
            // Both raw counts rose by 100, but the right count reads -100: the right encoder's
            // count is negated like its motors.
            HostFixture.Eventually(() => RoverState().runtimeStatistics.LeftEncoderCurrent == 100 && RoverState().runtimeStatistics.RightEncoderCurrent == -100);
            // A second reset makes the drive's targets count from here, although the raw counts
            // now sit 100 above where they started.
            Ok(Send(new drive.ResetEncoders()));
            int mark = _f.BoardMark;
            var op = new drive.DriveDistance(new drive.DriveDistanceRequest(0.1, 0.5));
            ((IPort)_drive).PostUnknownType(op);
            Assert.Equal("132 132 132 122 122 122", Motors(mark));

            // One tick since the reset is short of the left target; 41 reach the right one.
            mark = _f.BoardMark;
            _f.Type("interrupt 1 " + (left + 1));
            _f.Type("interrupt 2 " + (right + 41));
            // The right side drops to neutral on its own while the left keeps its slow power.
            Assert.Equal("132 132 132 127 127 127", Motors(mark));
            mark = _f.BoardMark;
            _f.Type("interrupt 1 " + (left + 41));
            Ok(HostFixture.Wait(op.ResponsePort));
            Assert.Equal("127 127 127 127 127 127", Motors(mark));
        }

        [Fact]
        public void GetOnBothPortsAndUpdate()
        {
            var generic = Assert.IsType<drive.DriveDifferentialTwoWheelState>(Send(new drive.Get()));
            Assert.Equal(0.34, generic.DistanceBetweenWheels);
            Assert.Equal(0.34, RoverState().DistanceBetweenWheels);

            Ok(Send(new drive.Update(new drive.DriveDifferentialTwoWheelState { DistanceBetweenWheels = 0.3, IsEnabled = true })));
            Assert.Equal(0.3, RoverState().DistanceBetweenWheels);
            // Puts back 0.34, which RotateDegreesStopsWhenOneSideArrives relies on for its
            // 109-tick target.
            Ok(Send(new drive.Update(new drive.DriveDifferentialTwoWheelState { DistanceBetweenWheels = 0.34, IsEnabled = true })));
        }

        [Fact]
        public void RoverPageAndForm()
        {
            string page = _f.Get("/vex/roverdrive", out int status);
            Assert.Equal(200, status);
            Assert.Contains("name=\"CustomPower\"", page);

            int mark = _f.BoardMark;
            _f.Post("/vex/roverdrive", "LeftPower=0.25&RightPower=0.25&CustomPower=Set", out status);
            Assert.Equal(200, status);
            // 0.25 × 127 = 31.75, taken as 31: 127 + 31 = 158 on the left, 127 - 31 = 96 on the
            // right.
            Assert.Equal("158 158 158 96 96 96", Motors(mark));
            mark = _f.BoardMark;
            // The Stop button of the form does what AllStop does.
            _f.Post("/vex/roverdrive", "AllStop=Stop", out status);
            Assert.Equal(200, status);
            Assert.Equal("127 127 127 127 127 127", Motors(mark));
        }

        [Fact]
        public void AnalogValueBecomesVoltageAndPercent()
        {
            // 512 of 1024 on 5 V is 2.5 V, plus the 4.3 V Zener drop is 6.8 V, the voltage awaited
            // next.
            _f.Type("port 1 512");
            HostFixture.Eventually(() => Math.Abs(BatteryState().CurrentBatteryVoltage - 6.8) < 1e-9);
            var state = BatteryState();
            double percent = 100.0 * (6.8 - state.MinVoltage) / (state.MaxVoltage - state.MinVoltage);
            Assert.Equal(percent, state.PercentBatteryPower, 6);
            var generic = BatteryGet();
            // The generic battery port reports the same percentage as the monitor's own state.
            Assert.Equal(percent, generic.PercentBatteryPower, 6);
        }

        [Fact]
        public void BelowTheCriticalLevelSubscribersAreTold()
        {
            var notifications = new BlockingCollection<object>();
            var notify = new battery.BatteryOperations();
            DssHost.PortHelpers.ReceiveAll(notify, n => notifications.Add(n));
            var subscribe = new battery.Subscribe(new SubscribeRequestType { Subscriber = Subscribers.Register(notify) });
            _battery.Post(subscribe);
            Ok(HostFixture.Wait(subscribe.ResponsePort));
            // The subscription first delivers a Replace, taken here so that it is not mistaken for
            // the notification below.
            Next<battery.Replace>(notifications, r => true);

            // 300 of 1024 on 5 V plus the 4.3 V Zener drop is 5.76 V: under 6.3 V.
            _f.Type("port 1 300");
            // The fall below the critical voltage arrives as a SetCriticalLevel notification whose
            // fraction is 0.
            Next<battery.SetCriticalLevel>(notifications, c => c.Body.PercentCriticalBattery == 0);
            Assert.True(BatteryState().CurrentBatteryVoltage < BatteryState().CriticalBatteryVoltage);
        }

        [Fact]
        public void SetCriticalLevelAndReplace()
        {
            var set = new battery.SetCriticalLevel(new battery.UpdateCriticalBattery(0.9));
            _battery.Post(set);
            Ok(HostFixture.Wait(set.ResponsePort));
            // The fraction applies to 7.3 V: 0.9 gives a critical voltage of 6.57 V.
            Assert.Equal(7.3 * 0.9, BatteryState().CriticalBatteryVoltage, 6);

            // 6.3 / 7.3 maps back to a 6.3 V critical voltage, the value checked below and the one
            // the form test posts.
            var replace = new battery.Replace(new battery.BatteryState { MaxBatteryPower = 7.3, PercentCriticalBattery = 6.3 / 7.3, PercentBatteryPower = 0.5 });
            _battery.Post(replace);
            Ok(HostFixture.Wait(replace.ResponsePort));
            var generic = BatteryGet();
            Assert.Equal(6.3 / 7.3, generic.PercentCriticalBattery, 6);
            Assert.Equal(6.3, BatteryState().CriticalBatteryVoltage, 6);
        }

        [Fact]
        public void BatteryPageAndForm()
        {
            string page = _f.Get("/VEX/battery", out int status);
            Assert.Equal(200, status);
            Assert.Contains("name=\"ZenerDrop\"", page);

            // The posted values are the same 4.3 V drop, 7.3 V full and 6.3 V critical level that
            // the other battery tests work with.
            page = _f.Post("/VEX/battery", "Name=Rover&ZenerDrop=4.3&MaxVoltage=7.3&CriticalBatteryVoltage=6.3&MinVoltage=6&SetValues=Set", out status);
            Assert.Equal(200, status);
            // The page sent back after the post shows the new name in its form.
            Assert.Contains("value=\"Rover\"", page);
            Assert.Equal("Rover", BatteryState().Name);
        }
    }
}
