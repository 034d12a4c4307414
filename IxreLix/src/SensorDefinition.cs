/*
 * Describes one sensor attachment as a serializable record: its SensorType, the SensorPort it is
 * wired to and an InterruptPort. The constructors fill these three public fields directly, and two
 * static helpers turn a type name or a number into a SensorType. The nested enums list the sensor
 * and PWM notification kinds these records can carry.
 */
using Microsoft.Dss.Core.Attributes;
using System.ComponentModel;
using System;


namespace IxreLix
{
    /// <summary>
    /// List of available sensors
    /// </summary>
    [DataContract]
    public class SensorDefinition
    {
        /// <summary>
        /// Leaves every field at its default, so Type is None and Port and Interrupt are 0.
        /// </summary>
        public SensorDefinition()
        {
        }

        /// <summary>
        /// Sets Interrupt to 0, the same value the parameterless form leaves it at.
        /// </summary>
        public SensorDefinition(SensorType type, SensorPort port)
        {
            Type = type;
            Port = port;
            Interrupt = 0;
        }

        public SensorDefinition(SensorType type, SensorPort port, InterruptPort interrupt)
        {
            Type = type;
            Port = port;
            Interrupt = interrupt;
        }

        [DataContract]
        [Description("Sensor notification request.")]
        public enum SensorType : int
        {
            [Description("No notifications")]
            None = 0,
            [Description("Digital input")]
            DigitalInput = 1,
            [Description("Digital output")]
            DigitalOutput = 2,
            [Description("VEX button pressed")]
            Button = 3,
            [Description("VEX limit sensor")]
            Limit = 4,
            [Description("Angle encoder")]
            Encoder = 5,
            [Description("Ultrasonic sensor")]
            Sonar = 6,
            [Description("Analog input")]
            AnalogInput = 7,
            [Description("Light sensor")]
            LightSensor = 8,
            [Description("Potentiometer ")]
            Potentiometer = 9,
            [Description("Gyro sensor")]
            Gyro = 10,
            [Description("Accelerometer")]
            Accelerometer = 11,
            [Description("Line tracker")]
            LineTracker = 12
        }

        [DataContract]
        [Description("Sensor notification request.")]
        public enum PWMType : int
        {
            [Description("No notifications.")]
            None = 0,
            [Description("Motor shaft angle.")]
            Angle = 1,
            [Description("Motor power.")]
            Motor = 2
        }

        [DataMember]
        [Description("The sensor type (touch, sonar, light, sound, angle, encoder, button, motor).")]
        public SensorType Type;

        [DataMember]
        [Description("The input port to which the sensor is connected (1, 2, 3... 16).")]
        public SensorPort Port;

        [DataMember]
        [Description("The input interrupt to which the sensor is connected (1, 2, 3... 8).")]
        public InterruptPort Interrupt;

        /// <summary>
        /// Name matching ignores case, so "sonar" gives Sonar, and a numeric string such as "6" is
        /// also accepted by Enum.Parse. A null, empty or unknown name makes Parse throw, and the
        /// catch returns None.
        /// </summary>
        public static SensorType GetSensorType(string sensorType)
        {

            try
            {
                SensorType result = (SensorType)Enum.Parse(typeof(SensorType), sensorType, true);
                return result;
            }
            catch
            {
                return SensorType.None;
            }
        }

        /// <summary>
        /// Casts the number directly, so 6 gives Sonar and 0 gives None.
        /// </summary>
        public static SensorType GetNotificationType(int sensor)
        {
            try
            {
                SensorType result = (SensorType)sensor;
                return result;
            }
            catch
            {
                return SensorType.None;
            }
        }
    }
}
