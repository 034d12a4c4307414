/*
 * Checks two of the controller's frame types in memory, with no host or board: decoding a
 * get-all-input reply from raw bytes, and building a configuration frame from a state.
 */
using System;
using IxreLix;
using Xunit;

namespace Tests
{
    /// <summary>The controller service's own frames, built and decoded without a board.</summary>
    public class ControllerFrameTests
    {
        [Fact]
        public void GetAllInputReplyDecodesPortsThenInterrupts()
        {
            // The 56-byte payload holds 16 two-byte port readings from offset 0, then 6 four-byte
            // interrupt counts from offset 32; port n sits at 2 * (n - 1) and interrupt k at 32 +
            // 4 * (k - 1), in BitConverter's byte order.
            var data = new byte[56];
            BitConverter.GetBytes((ushort)512).CopyTo(data, 2 * 2);      // port 3
            BitConverter.GetBytes((ushort)65535).CopyTo(data, 2 * 15);   // port 16
            BitConverter.GetBytes(40u).CopyTo(data, 32);                  // interrupt 1
            BitConverter.GetBytes(7u).CopyTo(data, 32 + 4 * 5);           // interrupt 6

            var reply = new VEXResponseGetAllInput(new VEXCommand(VEXHelper.VEXCommandCode.GetAllInputCmd, 56, data));

            Assert.Equal(16, reply.Ports.Length);
            Assert.Equal(512, reply.Ports[2]);
            Assert.Equal(65535, reply.Ports[15]);
            // A port that was never written reads zero.
            Assert.Equal(0, reply.Ports[0]);
            Assert.Equal(6, reply.Interrupts.Length);
            Assert.Equal(40u, reply.Interrupts[0]);
            Assert.Equal(7u, reply.Interrupts[5]);
        }

        [Fact]
        public void ConfigurationFrameMarksInputsAnalogsEncodersAndSonars()
        {
            var state = new VEXState();
            state.PortSensors.Sensors[0].Type = SensorDefinition.SensorType.AnalogInput;
            state.PortSensors.Sensors[1].Type = SensorDefinition.SensorType.DigitalOutput;
            state.PortSensors.Sensors[2].Type = SensorDefinition.SensorType.Potentiometer;
            state.InterruptSensors.Sensors[0].Type = SensorDefinition.SensorType.Encoder;
            state.InterruptSensors.Sensors[1].Type = SensorDefinition.SensorType.Sonar;
            state.InterruptSensors.Sensors[1].Port = SensorPort.SensorPort_5;

            // The asserts read the frame by GetBit, with first argument 0 for the port sensors, 3
            // for encoders and 4 for sonars, and the second as the zero-based sensor index.
            var frame = new VEXSetConfiguration(state);

            Assert.True(frame.GetBit(0, 0));   // analog input is an input
            Assert.False(frame.GetBit(0, 1));  // digital output is not
            Assert.True(frame.GetBit(0, 2));
            // Only the analog input and the potentiometer count as analog, giving 2.
            Assert.Equal(2, VEXSetConfiguration.CalcAnalog(state));
            Assert.True(frame.GetBit(3, 0));   // encoder on interrupt 1
            Assert.False(frame.GetBit(3, 1));
            Assert.True(frame.GetBit(4, 1));   // sonar on interrupt 2
        }
    }
}
