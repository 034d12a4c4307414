/*
 * Converts BrideVik device state, configuration and request objects in both directions between
 * their proxy form and their service form. A static constructor calls Register, which stores one
 * proxy-to-service converter per proxy type with AddProxyTransform and one service-to-proxy
 * converter per service type with AddSourceTransform, so a converter can be found from the type of
 * the object to convert. Each converter casts its object argument, builds a new target and assigns
 * fields one at a time. Nested wheel configurations and list elements go through the converter for
 * their own type, and null entries stay null. The class has no fields, so calls share no state.
 */
namespace Dss.Transforms.TransformBrideVik {
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.Transforms;
    using System.Collections.Generic;
    using BrideVik.Motor.Proxy;
    using BrideVik.Accelerometer.Proxy;
    using BrideVik.Gyro.Proxy;
    using BrideVik.Gpio.Proxy;
    using BrideVik.LightSensor.Proxy;
    using BrideVik.AnalogInput.Proxy;
    using BrideVik.Potentiometer.Proxy;
    using BrideVik.LineTracker.Proxy;
    using BrideVik.ContactSensor.Proxy;
    using BrideVik.Servo.Proxy;
    using BrideVik.LimitSwitch.Proxy;
    using BrideVik.BumperSwitch.Proxy;
    using BrideVik.Sonar.Proxy;
    using BrideVik.Encoder.Proxy;
    using BrideVik.Drive.Proxy;


    /// <summary>
    /// Holds only static members. All behaviour is the registration in Register plus the converter
    /// methods, each of which takes and returns object so it fits the Transform delegate used when
    /// registering.
    /// </summary>
    public class Transforms : TransformBase {

        /// <summary>
        /// Runs once, before the class is first used, so the converters are registered without
        /// anyone calling Register directly. Register is also public, so a caller can invoke it
        /// again explicitly.
        /// </summary>
        static Transforms() {
            Register();
        }

        /// <summary>
        /// Registers entries in pairs: the proxy-type key with its proxy-to-service converter, then
        /// the service-type key with the reverse converter. A type added here needs both
        /// directions, or objects of that type can be converted only one way.
        /// </summary>
        public static void Register() {

            // Short type names such as VEXMotorState resolve through the imported Proxy
            // namespaces, because no service namespace is imported. That is why every
            // AddSourceTransform key spells out the service namespace in full.
            AddProxyTransform(typeof(VEXMotorState), new Transform(BrideVik_Motor_Proxy_FENROTECMotorState_TO_BrideVik_Motor_FENROTECMotorState));
            AddSourceTransform(typeof(BrideVik.Motor.VEXMotorState), new Transform(BrideVik_Motor_FENROTECMotorState_TO_BrideVik_Motor_Proxy_FENROTECMotorState));
            AddProxyTransform(typeof(ZalsaTorState), new Transform(BrideVik_Accelerometer_Proxy_ZalsaTorState_TO_BrideVik_Accelerometer_ZalsaTorState));
            AddSourceTransform(typeof(BrideVik.Accelerometer.ZalsaTorState), new Transform(BrideVik_Accelerometer_ZalsaTorState_TO_BrideVik_Accelerometer_Proxy_ZalsaTorState));
            AddProxyTransform(typeof(GyroState), new Transform(BrideVik_Gyro_Proxy_GyroState_TO_BrideVik_Gyro_GyroState));
            AddSourceTransform(typeof(BrideVik.Gyro.GyroState), new Transform(BrideVik_Gyro_GyroState_TO_BrideVik_Gyro_Proxy_GyroState));
            // Configuration types get their own pair of entries alongside the state types, so a
            // config object can be converted on its own as well as inside a state.
            AddProxyTransform(typeof(GyroConfig), new Transform(BrideVik_Gyro_Proxy_GyroConfig_TO_BrideVik_Gyro_GyroConfig));
            AddSourceTransform(typeof(BrideVik.Gyro.GyroConfig), new Transform(BrideVik_Gyro_GyroConfig_TO_BrideVik_Gyro_Proxy_GyroConfig));
            // The pin array converter calls the single-pin converter for each element, and the
            // single pin is also registered as its own pair on the next lines.
            AddProxyTransform(typeof(IxtaDexPinArrayState), new Transform(BrideVik_Gpio_Proxy_IxtaDexPinArrayState_TO_BrideVik_Gpio_IxtaDexPinArrayState));
            AddSourceTransform(typeof(BrideVik.Gpio.IxtaDexPinArrayState), new Transform(BrideVik_Gpio_IxtaDexPinArrayState_TO_BrideVik_Gpio_Proxy_IxtaDexPinArrayState));
            AddProxyTransform(typeof(IxtaDexPinState), new Transform(BrideVik_Gpio_Proxy_IxtaDexPinState_TO_BrideVik_Gpio_IxtaDexPinState));
            AddSourceTransform(typeof(BrideVik.Gpio.IxtaDexPinState), new Transform(BrideVik_Gpio_IxtaDexPinState_TO_BrideVik_Gpio_Proxy_IxtaDexPinState));
            AddProxyTransform(typeof(LightSensorState), new Transform(BrideVik_LightSensor_Proxy_LightSensorState_TO_BrideVik_LightSensor_LightSensorState));
            AddSourceTransform(typeof(BrideVik.LightSensor.LightSensorState), new Transform(BrideVik_LightSensor_LightSensorState_TO_BrideVik_LightSensor_Proxy_LightSensorState));
            AddProxyTransform(typeof(LightSensorConfig), new Transform(BrideVik_LightSensor_Proxy_LightSensorConfig_TO_BrideVik_LightSensor_LightSensorConfig));
            AddSourceTransform(typeof(BrideVik.LightSensor.LightSensorConfig), new Transform(BrideVik_LightSensor_LightSensorConfig_TO_BrideVik_LightSensor_Proxy_LightSensorConfig));
            AddProxyTransform(typeof(AnalogInputState), new Transform(BrideVik_AnalogInput_Proxy_AnalogInputState_TO_BrideVik_AnalogInput_AnalogInputState));
            AddSourceTransform(typeof(BrideVik.AnalogInput.AnalogInputState), new Transform(BrideVik_AnalogInput_AnalogInputState_TO_BrideVik_AnalogInput_Proxy_AnalogInputState));
            AddProxyTransform(typeof(AnalogInputConfig), new Transform(BrideVik_AnalogInput_Proxy_AnalogInputConfig_TO_BrideVik_AnalogInput_AnalogInputConfig));
            AddSourceTransform(typeof(BrideVik.AnalogInput.AnalogInputConfig), new Transform(BrideVik_AnalogInput_AnalogInputConfig_TO_BrideVik_AnalogInput_Proxy_AnalogInputConfig));
            AddProxyTransform(typeof(PotentiometerState), new Transform(BrideVik_Potentiometer_Proxy_PotentiometerState_TO_BrideVik_Potentiometer_PotentiometerState));
            AddSourceTransform(typeof(BrideVik.Potentiometer.PotentiometerState), new Transform(BrideVik_Potentiometer_PotentiometerState_TO_BrideVik_Potentiometer_Proxy_PotentiometerState));
            AddProxyTransform(typeof(PotentiometerConfig), new Transform(BrideVik_Potentiometer_Proxy_PotentiometerConfig_TO_BrideVik_Potentiometer_PotentiometerConfig));
            AddSourceTransform(typeof(BrideVik.Potentiometer.PotentiometerConfig), new Transform(BrideVik_Potentiometer_PotentiometerConfig_TO_BrideVik_Potentiometer_Proxy_PotentiometerConfig));
            AddProxyTransform(typeof(VEXLineTrackerState), new Transform(BrideVik_LineTracker_Proxy_FENROTECLineTrackerState_TO_BrideVik_LineTracker_FENROTECLineTrackerState));
            AddSourceTransform(typeof(BrideVik.LineTracker.VEXLineTrackerState), new Transform(BrideVik_LineTracker_FENROTECLineTrackerState_TO_BrideVik_LineTracker_Proxy_FENROTECLineTrackerState));
            // The bumper state's converters walk its Sensors list with the bumper config
            // converters registered on the following pair of lines.
            AddProxyTransform(typeof(FENROTECBumperState), new Transform(BrideVik_ContactSensor_Proxy_FENROTECBumperState_TO_BrideVik_ContactSensor_FENROTECBumperState));
            AddSourceTransform(typeof(BrideVik.ContactSensor.VEXBumperState), new Transform(BrideVik_ContactSensor_FENROTECBumperState_TO_BrideVik_ContactSensor_Proxy_FENROTECBumperState));
            AddProxyTransform(typeof(FENROTECBumperConfig), new Transform(BrideVik_ContactSensor_Proxy_FENROTECBumperConfig_TO_BrideVik_ContactSensor_FENROTECBumperConfig));
            AddSourceTransform(typeof(BrideVik.ContactSensor.VEXBumperConfig), new Transform(BrideVik_ContactSensor_FENROTECBumperConfig_TO_BrideVik_ContactSensor_Proxy_FENROTECBumperConfig));
            AddProxyTransform(typeof(VEXServoState), new Transform(BrideVik_Servo_Proxy_FENROTECServoState_TO_BrideVik_Servo_FENROTECServoState));
            AddSourceTransform(typeof(BrideVik.Servo.VEXServoState), new Transform(BrideVik_Servo_FENROTECServoState_TO_BrideVik_Servo_Proxy_FENROTECServoState));
            // A request type is registered too, so messages carrying a servo angle can cross
            // between proxy and service just as states do.
            AddProxyTransform(typeof(SetServoAngleRequest), new Transform(BrideVik_Servo_Proxy_SetServoAngleRequest_TO_BrideVik_Servo_SetServoAngleRequest));
            AddSourceTransform(typeof(BrideVik.Servo.SetServoAngleRequest), new Transform(BrideVik_Servo_SetServoAngleRequest_TO_BrideVik_Servo_Proxy_SetServoAngleRequest));
            // Both LimitSwitch and BumperSwitch define a type named FENROTECContactSensor, so the
            // full namespace is needed to pick the right key. The short name would not compile
            // with both proxy namespaces imported.
            AddProxyTransform(typeof(BrideVik.LimitSwitch.Proxy.VEXContactSensor), new Transform(BrideVik_LimitSwitch_Proxy_FENROTECContactSensor_TO_BrideVik_LimitSwitch_FENROTECContactSensor));
            AddSourceTransform(typeof(BrideVik.LimitSwitch.VEXContactSensor), new Transform(BrideVik_LimitSwitch_FENROTECContactSensor_TO_BrideVik_LimitSwitch_Proxy_FENROTECContactSensor));
            // The BumperSwitch proxy key is also written with its full namespace. Its service-side
            // type has a different short name from the proxy type, so the two keys below differ in
            // more than namespace.
            AddProxyTransform(typeof(BrideVik.BumperSwitch.Proxy.VEXContactSensor), new Transform(BrideVik_BumperSwitch_Proxy_FENROTECContactSensor_TO_BrideVik_BumperSwitch_FENROTECContactSensor));
            AddSourceTransform(typeof(BrideVik.BumperSwitch.FENROTECContactSensor), new Transform(BrideVik_BumperSwitch_FENROTECContactSensor_TO_BrideVik_BumperSwitch_Proxy_FENROTECContactSensor));
            AddProxyTransform(typeof(VEXSonarState), new Transform(BrideVik_Sonar_Proxy_FENROTECSonarState_TO_BrideVik_Sonar_FENROTECSonarState));
            AddSourceTransform(typeof(BrideVik.Sonar.VEXSonarState), new Transform(BrideVik_Sonar_FENROTECSonarState_TO_BrideVik_Sonar_Proxy_FENROTECSonarState));
            AddProxyTransform(typeof(VEXEncoderState), new Transform(BrideVik_Encoder_Proxy_FENROTECEncoderState_TO_BrideVik_Encoder_FENROTECEncoderState));
            AddSourceTransform(typeof(BrideVik.Encoder.VEXEncoderState), new Transform(BrideVik_Encoder_FENROTECEncoderState_TO_BrideVik_Encoder_Proxy_FENROTECEncoderState));
            // The drive state converter calls the wheel configuration converter registered on the
            // next pair for each of its two wheels.
            AddProxyTransform(typeof(IxdeTixState), new Transform(BrideVik_Drive_Proxy_IxdeTixState_TO_BrideVik_Drive_IxdeTixState));
            AddSourceTransform(typeof(BrideVik.Drive.IxdeTixState), new Transform(BrideVik_Drive_IxdeTixState_TO_BrideVik_Drive_Proxy_IxdeTixState));
            AddProxyTransform(typeof(VEXWheelConfiguration), new Transform(BrideVik_Drive_Proxy_FENROTECWheelConfiguration_TO_BrideVik_Drive_FENROTECWheelConfiguration));
            AddSourceTransform(typeof(BrideVik.Drive.VEXWheelConfiguration), new Transform(BrideVik_Drive_FENROTECWheelConfiguration_TO_BrideVik_Drive_Proxy_FENROTECWheelConfiguration));
        }


        /// <summary>
        /// Casts the argument to the proxy motor state and copies its six fields into a new service
        /// object. A wrong argument type throws InvalidCastException, and a null argument fails
        /// with NullReferenceException at the first field read.
        /// </summary>
        public static object BrideVik_Motor_Proxy_FENROTECMotorState_TO_BrideVik_Motor_FENROTECMotorState(object transformFrom) {
            BrideVik.Motor.VEXMotorState toRet = new BrideVik.Motor.VEXMotorState();
            BrideVik.Motor.Proxy.VEXMotorState from = (BrideVik.Motor.Proxy.VEXMotorState)transformFrom;
            toRet.MotorPort = from.MotorPort;
            toRet.Name = from.Name;
            toRet.ReversePolarity = from.ReversePolarity;
            // Pose is assigned directly rather than passed through a registered converter, unlike
            // the wheel configurations in the drive converters.
            toRet.Pose = from.Pose;
            toRet.CurrentPower = from.CurrentPower;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Mirrors the method above field for field. A field added to the motor state must be added
        /// to both methods. A field assigned in neither keeps whatever the new object's constructor
        /// gives it, so it would be lost on a round trip.
        /// </summary>
        public static object BrideVik_Motor_FENROTECMotorState_TO_BrideVik_Motor_Proxy_FENROTECMotorState(object transformFrom) {
            BrideVik.Motor.Proxy.VEXMotorState toRet = new BrideVik.Motor.Proxy.VEXMotorState();
            BrideVik.Motor.VEXMotorState from = (BrideVik.Motor.VEXMotorState)transformFrom;
            toRet.MotorPort = from.MotorPort;
            toRet.Name = from.Name;
            toRet.ReversePolarity = from.ReversePolarity;
            toRet.Pose = from.Pose;
            toRet.CurrentPower = from.CurrentPower;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Carries three sensor ports, the range-jumper flag and the three axis readings, with the
        /// name, time stamp and pose. Each axis value goes to the same-named field, with no
        /// reordering or scaling.
        /// </summary>
        public static object BrideVik_Accelerometer_Proxy_ZalsaTorState_TO_BrideVik_Accelerometer_ZalsaTorState(object transformFrom) {
            BrideVik.Accelerometer.ZalsaTorState toRet = new BrideVik.Accelerometer.ZalsaTorState();
            BrideVik.Accelerometer.Proxy.ZalsaTorState from = (BrideVik.Accelerometer.Proxy.ZalsaTorState)transformFrom;
            toRet.SensorPortX = from.SensorPortX;
            toRet.SensorPortY = from.SensorPortY;
            toRet.SensorPortZ = from.SensorPortZ;
            toRet.HasRangeJumper = from.HasRangeJumper;
            toRet.Name = from.Name;
            toRet.X = from.X;
            toRet.Y = from.Y;
            toRet.Z = from.Z;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the accelerometer converter above, assigning the same ten fields from the
        /// service object to a new proxy object.
        /// </summary>
        public static object BrideVik_Accelerometer_ZalsaTorState_TO_BrideVik_Accelerometer_Proxy_ZalsaTorState(object transformFrom) {
            BrideVik.Accelerometer.Proxy.ZalsaTorState toRet = new BrideVik.Accelerometer.Proxy.ZalsaTorState();
            BrideVik.Accelerometer.ZalsaTorState from = (BrideVik.Accelerometer.ZalsaTorState)transformFrom;
            toRet.SensorPortX = from.SensorPortX;
            toRet.SensorPortY = from.SensorPortY;
            toRet.SensorPortZ = from.SensorPortZ;
            toRet.HasRangeJumper = from.HasRangeJumper;
            toRet.Name = from.Name;
            toRet.X = from.X;
            toRet.Y = from.Y;
            toRet.Z = from.Z;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Copies both the normalized and the raw measurement. Neither is recomputed from the
        /// other, so the two values arrive exactly as they left.
        /// </summary>
        public static object BrideVik_Gyro_Proxy_GyroState_TO_BrideVik_Gyro_GyroState(object transformFrom) {
            BrideVik.Gyro.GyroState toRet = new BrideVik.Gyro.GyroState();
            BrideVik.Gyro.Proxy.GyroState from = (BrideVik.Gyro.Proxy.GyroState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.NormalizedMeasurement = from.NormalizedMeasurement;
            toRet.RawMeasurement = from.RawMeasurement;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the gyro state converter, with the same six fields in the same order.
        /// </summary>
        public static object BrideVik_Gyro_GyroState_TO_BrideVik_Gyro_Proxy_GyroState(object transformFrom) {
            BrideVik.Gyro.Proxy.GyroState toRet = new BrideVik.Gyro.Proxy.GyroState();
            BrideVik.Gyro.GyroState from = (BrideVik.Gyro.GyroState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.NormalizedMeasurement = from.NormalizedMeasurement;
            toRet.RawMeasurement = from.RawMeasurement;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Configuration carries only the name and sensor port. Readings, time stamp and pose are
        /// not part of it.
        /// </summary>
        public static object BrideVik_Gyro_Proxy_GyroConfig_TO_BrideVik_Gyro_GyroConfig(object transformFrom) {
            BrideVik.Gyro.GyroConfig toRet = new BrideVik.Gyro.GyroConfig();
            BrideVik.Gyro.Proxy.GyroConfig from = (BrideVik.Gyro.Proxy.GyroConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Reverse of the gyro config converter: name and port only.
        /// </summary>
        public static object BrideVik_Gyro_GyroConfig_TO_BrideVik_Gyro_Proxy_GyroConfig(object transformFrom) {
            BrideVik.Gyro.Proxy.GyroConfig toRet = new BrideVik.Gyro.Proxy.GyroConfig();
            BrideVik.Gyro.GyroConfig from = (BrideVik.Gyro.GyroConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Rebuilds the Pins list element by element into a new service-side list, delegating each
        /// non-null pin to the single-pin converter.
        /// </summary>
        public static object BrideVik_Gpio_Proxy_IxtaDexPinArrayState_TO_BrideVik_Gpio_IxtaDexPinArrayState(object transformFrom) {
            BrideVik.Gpio.IxtaDexPinArrayState toRet = new BrideVik.Gpio.IxtaDexPinArrayState();
            BrideVik.Gpio.Proxy.IxtaDexPinArrayState from = (BrideVik.Gpio.Proxy.IxtaDexPinArrayState)transformFrom;
            // A null source list yields a null target list, while an empty list yields a new empty
            // list because the loop body never runs. The count is read once before the loop.
            if (from.Pins != null) { int i4 = from.Pins.Count;
                // The capacity is preset to the source count, since exactly one entry is added per
                // source element.
                List<BrideVik.Gpio.IxtaDexPinState> l4 = new List<BrideVik.Gpio.IxtaDexPinState>(i4);
                for (int j4 = 0; j4 < i4; j4++) {
                    // Starts at the type's default and is overwritten in both branches below.
                    BrideVik.Gpio.IxtaDexPinState o4 = default(BrideVik.Gpio.IxtaDexPinState);
                    // The null check keeps a null pin from reaching the single-pin converter,
                    // which would fail on its first field read. For a list of three pins with the
                    // middle one null, the result is three entries with null at index 1, so
                    // positions are preserved.
                    if ((null != (BrideVik.Gpio.Proxy.IxtaDexPinState)from.Pins[j4])) {
                        o4 = (BrideVik.Gpio.IxtaDexPinState)BrideVik_Gpio_Proxy_IxtaDexPinState_TO_BrideVik_Gpio_IxtaDexPinState(from.Pins[j4]);
                    }else {
                        // A null entry is still added, so the target list always has the same
                        // count as the source.
                        o4 = null;
                    } l4.Add(o4);
                }      toRet.Pins = l4;
            } else {
                // Assigned explicitly, so a null list in the proxy state always shows up as null
                // in the service state.
                toRet.Pins = null;
            }               return toRet;
        }


        /// <summary>
        /// Service-to-proxy direction of the pin array, built the same way element by element but
        /// with no else branch for a null list.
        /// </summary>
        public static object BrideVik_Gpio_IxtaDexPinArrayState_TO_BrideVik_Gpio_Proxy_IxtaDexPinArrayState(object transformFrom) {
            BrideVik.Gpio.Proxy.IxtaDexPinArrayState toRet = new BrideVik.Gpio.Proxy.IxtaDexPinArrayState();
            BrideVik.Gpio.IxtaDexPinArrayState from = (BrideVik.Gpio.IxtaDexPinArrayState)transformFrom;
            // Reads the list into a local once, so the null test and the loop use the same list
            // object.
            List<BrideVik.Gpio.IxtaDexPinState> fromList_Pins = from.Pins;
            if( fromList_Pins != null){ int i5 = fromList_Pins.Count;
                List<BrideVik.Gpio.Proxy.IxtaDexPinState> l5 = new List<BrideVik.Gpio.Proxy.IxtaDexPinState>(i5);
                for(int j5 = 0; j5 < i5; j5++) {
                    BrideVik.Gpio.Proxy.IxtaDexPinState o5 = default(BrideVik.Gpio.Proxy.IxtaDexPinState);
                    // Takes each element into a local once so that the null test and the
                    // conversion see the same reference.
                    BrideVik.Gpio.IxtaDexPinState fromList_Pins_element = fromList_Pins[j5];
                    if(fromList_Pins_element != null ){
                        o5 = (BrideVik.Gpio.Proxy.IxtaDexPinState)BrideVik_Gpio_IxtaDexPinState_TO_BrideVik_Gpio_Proxy_IxtaDexPinState(fromList_Pins_element);
                    }else {
                        o5 = null;
                    } l5.Add(o5);
                }toRet.Pins = l5;
            }
            // When the service list is null, Pins on the new proxy object is never assigned and
            // keeps whatever its constructor set.
            return toRet;
        }


        /// <summary>
        /// Copies name, port, direction, pin state and time stamp. It is called directly by the pin
        /// array converter as well as through registration.
        /// </summary>
        public static object BrideVik_Gpio_Proxy_IxtaDexPinState_TO_BrideVik_Gpio_IxtaDexPinState(object transformFrom) {
            BrideVik.Gpio.IxtaDexPinState toRet = new BrideVik.Gpio.IxtaDexPinState();
            BrideVik.Gpio.Proxy.IxtaDexPinState from = (BrideVik.Gpio.Proxy.IxtaDexPinState)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            toRet.PinDirection = from.PinDirection;
            toRet.PinState = from.PinState;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Reverse single-pin converter. The pin array converter calls it for each non-null
        /// element.
        /// </summary>
        public static object BrideVik_Gpio_IxtaDexPinState_TO_BrideVik_Gpio_Proxy_IxtaDexPinState(object transformFrom) {
            BrideVik.Gpio.Proxy.IxtaDexPinState toRet = new BrideVik.Gpio.Proxy.IxtaDexPinState();
            BrideVik.Gpio.IxtaDexPinState from = (BrideVik.Gpio.IxtaDexPinState)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            toRet.PinDirection = from.PinDirection;
            toRet.PinState = from.PinState;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Copies the intensity reading with the port, name, time stamp and pose. The intensity
        /// passes through unchanged.
        /// </summary>
        public static object BrideVik_LightSensor_Proxy_LightSensorState_TO_BrideVik_LightSensor_LightSensorState(object transformFrom) {
            BrideVik.LightSensor.LightSensorState toRet = new BrideVik.LightSensor.LightSensorState();
            BrideVik.LightSensor.Proxy.LightSensorState from = (BrideVik.LightSensor.Proxy.LightSensorState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.Intensity = from.Intensity;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the light sensor state converter, with the same five fields.
        /// </summary>
        public static object BrideVik_LightSensor_LightSensorState_TO_BrideVik_LightSensor_Proxy_LightSensorState(object transformFrom) {
            BrideVik.LightSensor.Proxy.LightSensorState toRet = new BrideVik.LightSensor.Proxy.LightSensorState();
            BrideVik.LightSensor.LightSensorState from = (BrideVik.LightSensor.LightSensorState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.Intensity = from.Intensity;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Light sensor configuration: name and port only.
        /// </summary>
        public static object BrideVik_LightSensor_Proxy_LightSensorConfig_TO_BrideVik_LightSensor_LightSensorConfig(object transformFrom) {
            BrideVik.LightSensor.LightSensorConfig toRet = new BrideVik.LightSensor.LightSensorConfig();
            BrideVik.LightSensor.Proxy.LightSensorConfig from = (BrideVik.LightSensor.Proxy.LightSensorConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Reverse of the light sensor config converter.
        /// </summary>
        public static object BrideVik_LightSensor_LightSensorConfig_TO_BrideVik_LightSensor_Proxy_LightSensorConfig(object transformFrom) {
            BrideVik.LightSensor.Proxy.LightSensorConfig toRet = new BrideVik.LightSensor.Proxy.LightSensorConfig();
            BrideVik.LightSensor.LightSensorConfig from = (BrideVik.LightSensor.LightSensorConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Same field set as the gyro state: port, name, normalized and raw measurements, time
        /// stamp and pose, all copied directly.
        /// </summary>
        public static object BrideVik_AnalogInput_Proxy_AnalogInputState_TO_BrideVik_AnalogInput_AnalogInputState(object transformFrom) {
            BrideVik.AnalogInput.AnalogInputState toRet = new BrideVik.AnalogInput.AnalogInputState();
            BrideVik.AnalogInput.Proxy.AnalogInputState from = (BrideVik.AnalogInput.Proxy.AnalogInputState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.NormalizedMeasurement = from.NormalizedMeasurement;
            toRet.RawMeasurement = from.RawMeasurement;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the analog input state converter.
        /// </summary>
        public static object BrideVik_AnalogInput_AnalogInputState_TO_BrideVik_AnalogInput_Proxy_AnalogInputState(object transformFrom) {
            BrideVik.AnalogInput.Proxy.AnalogInputState toRet = new BrideVik.AnalogInput.Proxy.AnalogInputState();
            BrideVik.AnalogInput.AnalogInputState from = (BrideVik.AnalogInput.AnalogInputState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.NormalizedMeasurement = from.NormalizedMeasurement;
            toRet.RawMeasurement = from.RawMeasurement;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Analog input configuration: name and port only.
        /// </summary>
        public static object BrideVik_AnalogInput_Proxy_AnalogInputConfig_TO_BrideVik_AnalogInput_AnalogInputConfig(object transformFrom) {
            BrideVik.AnalogInput.AnalogInputConfig toRet = new BrideVik.AnalogInput.AnalogInputConfig();
            BrideVik.AnalogInput.Proxy.AnalogInputConfig from = (BrideVik.AnalogInput.Proxy.AnalogInputConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Reverse of the analog input config converter.
        /// </summary>
        public static object BrideVik_AnalogInput_AnalogInputConfig_TO_BrideVik_AnalogInput_Proxy_AnalogInputConfig(object transformFrom) {
            BrideVik.AnalogInput.Proxy.AnalogInputConfig toRet = new BrideVik.AnalogInput.Proxy.AnalogInputConfig();
            BrideVik.AnalogInput.AnalogInputConfig from = (BrideVik.AnalogInput.AnalogInputConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Potentiometer state, with the same six fields as the gyro and analog input states, each
        /// copied as is.
        /// </summary>
        public static object BrideVik_Potentiometer_Proxy_PotentiometerState_TO_BrideVik_Potentiometer_PotentiometerState(object transformFrom) {
            BrideVik.Potentiometer.PotentiometerState toRet = new BrideVik.Potentiometer.PotentiometerState();
            BrideVik.Potentiometer.Proxy.PotentiometerState from = (BrideVik.Potentiometer.Proxy.PotentiometerState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.NormalizedMeasurement = from.NormalizedMeasurement;
            toRet.RawMeasurement = from.RawMeasurement;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the potentiometer state converter.
        /// </summary>
        public static object BrideVik_Potentiometer_PotentiometerState_TO_BrideVik_Potentiometer_Proxy_PotentiometerState(object transformFrom) {
            BrideVik.Potentiometer.Proxy.PotentiometerState toRet = new BrideVik.Potentiometer.Proxy.PotentiometerState();
            BrideVik.Potentiometer.PotentiometerState from = (BrideVik.Potentiometer.PotentiometerState)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.NormalizedMeasurement = from.NormalizedMeasurement;
            toRet.RawMeasurement = from.RawMeasurement;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Potentiometer configuration: name and port only.
        /// </summary>
        public static object BrideVik_Potentiometer_Proxy_PotentiometerConfig_TO_BrideVik_Potentiometer_PotentiometerConfig(object transformFrom) {
            BrideVik.Potentiometer.PotentiometerConfig toRet = new BrideVik.Potentiometer.PotentiometerConfig();
            BrideVik.Potentiometer.Proxy.PotentiometerConfig from = (BrideVik.Potentiometer.Proxy.PotentiometerConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Reverse of the potentiometer config converter.
        /// </summary>
        public static object BrideVik_Potentiometer_PotentiometerConfig_TO_BrideVik_Potentiometer_Proxy_PotentiometerConfig(object transformFrom) {
            BrideVik.Potentiometer.Proxy.PotentiometerConfig toRet = new BrideVik.Potentiometer.Proxy.PotentiometerConfig();
            BrideVik.Potentiometer.PotentiometerConfig from = (BrideVik.Potentiometer.PotentiometerConfig)transformFrom;
            toRet.Name = from.Name;
            toRet.SensorPort = from.SensorPort;
            return toRet;
        }


        /// <summary>
        /// Carries three port numbers and three readings, with right, center and left each kept in
        /// its own field, then name, time stamp and pose.
        /// </summary>
        public static object BrideVik_LineTracker_Proxy_FENROTECLineTrackerState_TO_BrideVik_LineTracker_FENROTECLineTrackerState(object transformFrom) {
            BrideVik.LineTracker.VEXLineTrackerState toRet = new BrideVik.LineTracker.VEXLineTrackerState();
            BrideVik.LineTracker.Proxy.VEXLineTrackerState from = (BrideVik.LineTracker.Proxy.VEXLineTrackerState)transformFrom;
            toRet.SensorPortRight = from.SensorPortRight;
            toRet.SensorPortCenter = from.SensorPortCenter;
            toRet.SensorPortLeft = from.SensorPortLeft;
            toRet.Name = from.Name;
            toRet.Right = from.Right;
            toRet.Center = from.Center;
            toRet.Left = from.Left;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the line tracker converter, using the same right, center and left pairing.
        /// </summary>
        public static object BrideVik_LineTracker_FENROTECLineTrackerState_TO_BrideVik_LineTracker_Proxy_FENROTECLineTrackerState(object transformFrom) {
            BrideVik.LineTracker.Proxy.VEXLineTrackerState toRet = new BrideVik.LineTracker.Proxy.VEXLineTrackerState();
            BrideVik.LineTracker.VEXLineTrackerState from = (BrideVik.LineTracker.VEXLineTrackerState)transformFrom;
            toRet.SensorPortRight = from.SensorPortRight;
            toRet.SensorPortCenter = from.SensorPortCenter;
            toRet.SensorPortLeft = from.SensorPortLeft;
            toRet.Name = from.Name;
            toRet.Right = from.Right;
            toRet.Center = from.Center;
            toRet.Left = from.Left;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Converts the bumper state, whose Sensors list holds FENROTECBumperConfig entries, each
        /// with its own thresholds, Pressed flag and TimeStamp.
        /// </summary>
        public static object BrideVik_ContactSensor_Proxy_FENROTECBumperState_TO_BrideVik_ContactSensor_FENROTECBumperState(object transformFrom) {
            BrideVik.ContactSensor.VEXBumperState toRet = new BrideVik.ContactSensor.VEXBumperState();
            BrideVik.ContactSensor.Proxy.FENROTECBumperState from = (BrideVik.ContactSensor.Proxy.FENROTECBumperState)transformFrom;
            // A null Sensors list becomes null and an empty list becomes a new empty list.
            // Otherwise the new list has one entry per source entry, in the same order.
            if (from.Sensors != null) { int i3 = from.Sensors.Count;
                List<BrideVik.ContactSensor.VEXBumperConfig> l3 = new List<BrideVik.ContactSensor.VEXBumperConfig>(i3);
                for (int j3 = 0; j3 < i3; j3++) {
                    BrideVik.ContactSensor.VEXBumperConfig o3 = default(BrideVik.ContactSensor.VEXBumperConfig);
                    // Every element is converted with the FENROTECBumperConfig transform, so the
                    // Pressed and TimeStamp readings travel inside each config entry rather than
                    // on the bumper state itself.
                    if ((null != (BrideVik.ContactSensor.Proxy.FENROTECBumperConfig)from.Sensors[j3])) {
                        o3 = (BrideVik.ContactSensor.VEXBumperConfig)BrideVik_ContactSensor_Proxy_FENROTECBumperConfig_TO_BrideVik_ContactSensor_FENROTECBumperConfig(from.Sensors[j3]);
                    }else {
                        // Null entries are kept in place, so an index in the service list matches
                        // the same index in the proxy list.
                        o3 = null;
                    } l3.Add(o3);
                }      toRet.Sensors = l3;
            } else {
                // Assigned explicitly so that null carries over rather than whatever the new
                // state's constructor sets.
                toRet.Sensors = null;
            }               return toRet;
        }


        /// <summary>
        /// Service-to-proxy bumper state. It walks the Sensors list and calls the config converter
        /// for each non-null entry.
        /// </summary>
        public static object BrideVik_ContactSensor_FENROTECBumperState_TO_BrideVik_ContactSensor_Proxy_FENROTECBumperState(object transformFrom) {
            BrideVik.ContactSensor.Proxy.FENROTECBumperState toRet = new BrideVik.ContactSensor.Proxy.FENROTECBumperState();
            BrideVik.ContactSensor.VEXBumperState from = (BrideVik.ContactSensor.VEXBumperState)transformFrom;
            List<BrideVik.ContactSensor.VEXBumperConfig> fromList_Sensors = from.Sensors;
            // When the service list is null this block is skipped, and the proxy's Sensors keeps
            // its constructor value.
            if( fromList_Sensors != null){ int i4 = fromList_Sensors.Count;
                List<BrideVik.ContactSensor.Proxy.FENROTECBumperConfig> l4 = new List<BrideVik.ContactSensor.Proxy.FENROTECBumperConfig>(i4);
                for(int j4 = 0; j4 < i4; j4++) {
                    BrideVik.ContactSensor.Proxy.FENROTECBumperConfig o4 = default(BrideVik.ContactSensor.Proxy.FENROTECBumperConfig);
                    BrideVik.ContactSensor.VEXBumperConfig fromList_Sensors_element = fromList_Sensors[j4];
                    if(fromList_Sensors_element != null ){
                        o4 = (BrideVik.ContactSensor.Proxy.FENROTECBumperConfig)BrideVik_ContactSensor_FENROTECBumperConfig_TO_BrideVik_ContactSensor_Proxy_FENROTECBumperConfig(fromList_Sensors_element);
                    }else {
                        // A null element stays null in the same position of the new list.
                        o4 = null;
                    } l4.Add(o4);
                }toRet.Sensors = l4;
            }
            return toRet;
        }


        /// <summary>
        /// Copies all eight bumper config fields, including both thresholds and the Pressed
        /// reading. It is used on its own through registration and per element by the bumper state
        /// converter.
        /// </summary>
        public static object BrideVik_ContactSensor_Proxy_FENROTECBumperConfig_TO_BrideVik_ContactSensor_FENROTECBumperConfig(object transformFrom) {
            BrideVik.ContactSensor.VEXBumperConfig toRet = new BrideVik.ContactSensor.VEXBumperConfig();
            BrideVik.ContactSensor.Proxy.FENROTECBumperConfig from = (BrideVik.ContactSensor.Proxy.FENROTECBumperConfig)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.SensorType = from.SensorType;
            toRet.ThresholdLow = from.ThresholdLow;
            toRet.ThresholdHigh = from.ThresholdHigh;
            toRet.Pose = from.Pose;
            toRet.Pressed = from.Pressed;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Reverse of the bumper config converter with the same eight fields. The bumper state
        /// converter calls it for each non-null sensor.
        /// </summary>
        public static object BrideVik_ContactSensor_FENROTECBumperConfig_TO_BrideVik_ContactSensor_Proxy_FENROTECBumperConfig(object transformFrom) {
            BrideVik.ContactSensor.Proxy.FENROTECBumperConfig toRet = new BrideVik.ContactSensor.Proxy.FENROTECBumperConfig();
            BrideVik.ContactSensor.VEXBumperConfig from = (BrideVik.ContactSensor.VEXBumperConfig)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.SensorType = from.SensorType;
            toRet.ThresholdLow = from.ThresholdLow;
            toRet.ThresholdHigh = from.ThresholdHigh;
            toRet.Pose = from.Pose;
            toRet.Pressed = from.Pressed;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Copies the servo's motor port, name, current angle, pose and time stamp. The angle is
        /// assigned as is, with no unit conversion.
        /// </summary>
        public static object BrideVik_Servo_Proxy_FENROTECServoState_TO_BrideVik_Servo_FENROTECServoState(object transformFrom) {
            BrideVik.Servo.VEXServoState toRet = new BrideVik.Servo.VEXServoState();
            BrideVik.Servo.Proxy.VEXServoState from = (BrideVik.Servo.Proxy.VEXServoState)transformFrom;
            toRet.MotorPort = from.MotorPort;
            toRet.Name = from.Name;
            toRet.CurrentAngle = from.CurrentAngle;
            toRet.Pose = from.Pose;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Reverse of the servo state converter.
        /// </summary>
        public static object BrideVik_Servo_FENROTECServoState_TO_BrideVik_Servo_Proxy_FENROTECServoState(object transformFrom) {
            BrideVik.Servo.Proxy.VEXServoState toRet = new BrideVik.Servo.Proxy.VEXServoState();
            BrideVik.Servo.VEXServoState from = (BrideVik.Servo.VEXServoState)transformFrom;
            toRet.MotorPort = from.MotorPort;
            toRet.Name = from.Name;
            toRet.CurrentAngle = from.CurrentAngle;
            toRet.Pose = from.Pose;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// The request carries a single field, so the converted request holds only AngleInDegrees.
        /// </summary>
        public static object BrideVik_Servo_Proxy_SetServoAngleRequest_TO_BrideVik_Servo_SetServoAngleRequest(object transformFrom) {
            BrideVik.Servo.SetServoAngleRequest toRet = new BrideVik.Servo.SetServoAngleRequest();
            BrideVik.Servo.Proxy.SetServoAngleRequest from = (BrideVik.Servo.Proxy.SetServoAngleRequest)transformFrom;
            toRet.AngleInDegrees = from.AngleInDegrees;
            return toRet;
        }


        /// <summary>
        /// Reverse of the servo angle request converter: AngleInDegrees only.
        /// </summary>
        public static object BrideVik_Servo_SetServoAngleRequest_TO_BrideVik_Servo_Proxy_SetServoAngleRequest(object transformFrom) {
            BrideVik.Servo.Proxy.SetServoAngleRequest toRet = new BrideVik.Servo.Proxy.SetServoAngleRequest();
            BrideVik.Servo.SetServoAngleRequest from = (BrideVik.Servo.SetServoAngleRequest)transformFrom;
            toRet.AngleInDegrees = from.AngleInDegrees;
            return toRet;
        }


        /// <summary>
        /// Both limit switch types are written with full namespaces because the BumperSwitch
        /// namespaces declare types with the same short name. It copies port, name, Pressed, time
        /// stamp and pose.
        /// </summary>
        public static object BrideVik_LimitSwitch_Proxy_FENROTECContactSensor_TO_BrideVik_LimitSwitch_FENROTECContactSensor(object transformFrom) {
            BrideVik.LimitSwitch.VEXContactSensor toRet = new BrideVik.LimitSwitch.VEXContactSensor();
            BrideVik.LimitSwitch.Proxy.VEXContactSensor from = (BrideVik.LimitSwitch.Proxy.VEXContactSensor)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.Pressed = from.Pressed;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the limit switch converter, with the same five fields.
        /// </summary>
        public static object BrideVik_LimitSwitch_FENROTECContactSensor_TO_BrideVik_LimitSwitch_Proxy_FENROTECContactSensor(object transformFrom) {
            BrideVik.LimitSwitch.Proxy.VEXContactSensor toRet = new BrideVik.LimitSwitch.Proxy.VEXContactSensor();
            BrideVik.LimitSwitch.VEXContactSensor from = (BrideVik.LimitSwitch.VEXContactSensor)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.Pressed = from.Pressed;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// The proxy and service types here have different short names but the same five fields:
        /// port, name, Pressed, time stamp and pose.
        /// </summary>
        public static object BrideVik_BumperSwitch_Proxy_FENROTECContactSensor_TO_BrideVik_BumperSwitch_FENROTECContactSensor(object transformFrom) {
            BrideVik.BumperSwitch.FENROTECContactSensor toRet = new BrideVik.BumperSwitch.FENROTECContactSensor();
            BrideVik.BumperSwitch.Proxy.VEXContactSensor from = (BrideVik.BumperSwitch.Proxy.VEXContactSensor)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.Pressed = from.Pressed;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the bumper switch converter. Its cast expects the service-side type named in
        /// the matching AddSourceTransform key.
        /// </summary>
        public static object BrideVik_BumperSwitch_FENROTECContactSensor_TO_BrideVik_BumperSwitch_Proxy_FENROTECContactSensor(object transformFrom) {
            BrideVik.BumperSwitch.Proxy.VEXContactSensor toRet = new BrideVik.BumperSwitch.Proxy.VEXContactSensor();
            BrideVik.BumperSwitch.FENROTECContactSensor from = (BrideVik.BumperSwitch.FENROTECContactSensor)transformFrom;
            toRet.SensorPort = from.SensorPort;
            toRet.Name = from.Name;
            toRet.Pressed = from.Pressed;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Copies the interrupt port, port identifier, name, distance reading, pose and time stamp.
        /// The distance is not converted or scaled.
        /// </summary>
        public static object BrideVik_Sonar_Proxy_FENROTECSonarState_TO_BrideVik_Sonar_FENROTECSonarState(object transformFrom) {
            BrideVik.Sonar.VEXSonarState toRet = new BrideVik.Sonar.VEXSonarState();
            BrideVik.Sonar.Proxy.VEXSonarState from = (BrideVik.Sonar.Proxy.VEXSonarState)transformFrom;
            toRet.InterruptPort = from.InterruptPort;
            toRet.PortIdentifier = from.PortIdentifier;
            toRet.Name = from.Name;
            toRet.DistanceMeasurement = from.DistanceMeasurement;
            toRet.Pose = from.Pose;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Reverse of the sonar state converter.
        /// </summary>
        public static object BrideVik_Sonar_FENROTECSonarState_TO_BrideVik_Sonar_Proxy_FENROTECSonarState(object transformFrom) {
            BrideVik.Sonar.Proxy.VEXSonarState toRet = new BrideVik.Sonar.Proxy.VEXSonarState();
            BrideVik.Sonar.VEXSonarState from = (BrideVik.Sonar.VEXSonarState)transformFrom;
            toRet.InterruptPort = from.InterruptPort;
            toRet.PortIdentifier = from.PortIdentifier;
            toRet.Name = from.Name;
            toRet.DistanceMeasurement = from.DistanceMeasurement;
            toRet.Pose = from.Pose;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Copies the angle, the current reading and the tick count as separate fields. None is
        /// derived from another, so each arrives exactly as sent.
        /// </summary>
        public static object BrideVik_Encoder_Proxy_FENROTECEncoderState_TO_BrideVik_Encoder_FENROTECEncoderState(object transformFrom) {
            BrideVik.Encoder.VEXEncoderState toRet = new BrideVik.Encoder.VEXEncoderState();
            BrideVik.Encoder.Proxy.VEXEncoderState from = (BrideVik.Encoder.Proxy.VEXEncoderState)transformFrom;
            toRet.InterruptPort = from.InterruptPort;
            toRet.Name = from.Name;
            toRet.CurrentAngle = from.CurrentAngle;
            toRet.CurrentReading = from.CurrentReading;
            toRet.TicksSinceReset = from.TicksSinceReset;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Reverse of the encoder state converter, with the same seven fields.
        /// </summary>
        public static object BrideVik_Encoder_FENROTECEncoderState_TO_BrideVik_Encoder_Proxy_FENROTECEncoderState(object transformFrom) {
            BrideVik.Encoder.Proxy.VEXEncoderState toRet = new BrideVik.Encoder.Proxy.VEXEncoderState();
            BrideVik.Encoder.VEXEncoderState from = (BrideVik.Encoder.VEXEncoderState)transformFrom;
            toRet.InterruptPort = from.InterruptPort;
            toRet.Name = from.Name;
            toRet.CurrentAngle = from.CurrentAngle;
            toRet.CurrentReading = from.CurrentReading;
            toRet.TicksSinceReset = from.TicksSinceReset;
            toRet.TimeStamp = from.TimeStamp;
            toRet.Pose = from.Pose;
            return toRet;
        }


        /// <summary>
        /// Copies the scalar drive fields directly and converts each wheel configuration through
        /// the wheel converter, so the nested wheels become service-side objects rather than proxy
        /// ones.
        /// </summary>
        public static object BrideVik_Drive_Proxy_IxdeTixState_TO_BrideVik_Drive_IxdeTixState(object transformFrom) {
            BrideVik.Drive.IxdeTixState toRet = new BrideVik.Drive.IxdeTixState();
            BrideVik.Drive.Proxy.IxdeTixState from = (BrideVik.Drive.Proxy.IxdeTixState)transformFrom;
            toRet.Name = from.Name;
            toRet.IsEnabled = from.IsEnabled;
            toRet.DistanceBetweenWheels = from.DistanceBetweenWheels;
            // A null left wheel becomes an explicit null, and a present one is replaced by a new
            // converted configuration.
            if( from.LeftWheel != null ){
                toRet.LeftWheel = (BrideVik.Drive.VEXWheelConfiguration)BrideVik_Drive_Proxy_FENROTECWheelConfiguration_TO_BrideVik_Drive_FENROTECWheelConfiguration(from.LeftWheel);
            }else {
                toRet.LeftWheel = null;
            }            toRet.LeftWheelPower = from.LeftWheelPower;
            // Handled the same way as the left wheel. The two wheels are converted independently,
            // so one may be null while the other is set.
            if( from.RightWheel != null ){
                toRet.RightWheel = (BrideVik.Drive.VEXWheelConfiguration)BrideVik_Drive_Proxy_FENROTECWheelConfiguration_TO_BrideVik_Drive_FENROTECWheelConfiguration(from.RightWheel);
            }else {
                toRet.RightWheel = null;
            }            toRet.RightWheelPower = from.RightWheelPower;
            // The time stamp is assigned after both wheels, but every assignment here is
            // independent of the others.
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Service-to-proxy drive state. A wheel is converted only when present, and there is no
        /// else branch.
        /// </summary>
        public static object BrideVik_Drive_IxdeTixState_TO_BrideVik_Drive_Proxy_IxdeTixState(object transformFrom) {
            BrideVik.Drive.Proxy.IxdeTixState toRet = new BrideVik.Drive.Proxy.IxdeTixState();
            BrideVik.Drive.IxdeTixState from = (BrideVik.Drive.IxdeTixState)transformFrom;
            toRet.Name = from.Name;
            toRet.IsEnabled = from.IsEnabled;
            toRet.DistanceBetweenWheels = from.DistanceBetweenWheels;
            // Read into a local so the null test and the conversion use the same reference.
            BrideVik.Drive.VEXWheelConfiguration tempLeftWheel = from.LeftWheel;
            if( tempLeftWheel != null){
                toRet.LeftWheel = (BrideVik.Drive.Proxy.VEXWheelConfiguration)BrideVik_Drive_FENROTECWheelConfiguration_TO_BrideVik_Drive_Proxy_FENROTECWheelConfiguration(tempLeftWheel);
            }
            // The power values are copied whether or not the matching wheel configuration is
            // present.
            toRet.LeftWheelPower = from.LeftWheelPower;
            BrideVik.Drive.VEXWheelConfiguration tempRightWheel = from.RightWheel;
            // When the right wheel is null, RightWheel on the new proxy keeps its constructor
            // value, as the left wheel does above.
            if( tempRightWheel != null){
                toRet.RightWheel = (BrideVik.Drive.Proxy.VEXWheelConfiguration)BrideVik_Drive_FENROTECWheelConfiguration_TO_BrideVik_Drive_Proxy_FENROTECWheelConfiguration(tempRightWheel);
            }
            toRet.RightWheelPower = from.RightWheelPower;
            toRet.TimeStamp = from.TimeStamp;
            return toRet;
        }


        /// <summary>
        /// Copies motor port, polarity flag, wheel radius and gear ratio. It is called directly by
        /// the drive converter for each non-null wheel as well as through registration.
        /// </summary>
        public static object BrideVik_Drive_Proxy_FENROTECWheelConfiguration_TO_BrideVik_Drive_FENROTECWheelConfiguration(object transformFrom) {
            BrideVik.Drive.VEXWheelConfiguration toRet = new BrideVik.Drive.VEXWheelConfiguration();
            BrideVik.Drive.Proxy.VEXWheelConfiguration from = (BrideVik.Drive.Proxy.VEXWheelConfiguration)transformFrom;
            toRet.MotorPort = from.MotorPort;
            toRet.ReversePolarity = from.ReversePolarity;
            toRet.WheelRadius = from.WheelRadius;
            toRet.GearRatio = from.GearRatio;
            return toRet;
        }


        /// <summary>
        /// Reverse of the wheel converter, with the same four fields. The service-to-proxy drive
        /// converter calls it for each wheel that is present.
        /// </summary>
        public static object BrideVik_Drive_FENROTECWheelConfiguration_TO_BrideVik_Drive_Proxy_FENROTECWheelConfiguration(object transformFrom) {
            BrideVik.Drive.Proxy.VEXWheelConfiguration toRet = new BrideVik.Drive.Proxy.VEXWheelConfiguration();
            BrideVik.Drive.VEXWheelConfiguration from = (BrideVik.Drive.VEXWheelConfiguration)transformFrom;
            toRet.MotorPort = from.MotorPort;
            toRet.ReversePolarity = from.ReversePolarity;
            toRet.WheelRadius = from.WheelRadius;
            toRet.GearRatio = from.GearRatio;
            return toRet;
        }

    }
}
