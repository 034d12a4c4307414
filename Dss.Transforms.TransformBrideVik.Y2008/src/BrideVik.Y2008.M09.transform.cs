/*
 * Converts data objects between the BrideVik.*.Proxy types and the matching BrideVik.* types for
 * sonar, bumper, accelerometer and servo data, and registers those converters with the DSS
 * transform base. The static constructor builds four shared message instances and then calls
 * Register, which pairs each type with a delegate for the opposite direction. Each state or config
 * converter casts its object argument, builds a new target object, copies members one by one, and
 * rebuilds arrays and lists. List elements go through the per-element converter for the same
 * direction. The UpdateStatus and SetServoAngleRequest converters copy nothing and hand back one
 * of the shared instances.
 */
namespace Dss.Transforms.TransformBrideVik
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.Runtime;
    
    /// <summary>
    /// Holds only static members, so the converters share the four cached instances below; there is
    /// no per-object state.
    /// </summary>
    public class Transforms : TransformBase
    {
        /// <summary>
        /// The four fields hold one instance of each message type whose converters copy no data;
        /// the static constructor fills them before any converter can return them.
        /// </summary>
        private static BrideVik.ContactSensor.Proxy.UpdateStatus _cachedInstance0;
        private static BrideVik.ContactSensor.UpdateStatus _cachedInstance;
        private static BrideVik.Servo.Proxy.SetServoAngleRequest _cachedInstance2;
        private static BrideVik.Servo.SetServoAngleRequest _cachedInstance1;

        /// <summary>
        /// The static constructor runs before the first use of the class, so the cached instances
        /// and all registrations exist by then. The instances are created before Register, so the
        /// cached fields are already set when the delegates are registered.
        /// </summary>
        static Transforms()
        {
            _cachedInstance0 = new BrideVik.ContactSensor.Proxy.UpdateStatus();
            _cachedInstance = new BrideVik.ContactSensor.UpdateStatus();
            _cachedInstance2 = new BrideVik.Servo.Proxy.SetServoAngleRequest();
            _cachedInstance1 = new BrideVik.Servo.SetServoAngleRequest();
            Register();
        }
                    
        /// <summary>
        /// Registers transforms
        /// </summary>
        public static void Register()
        {
		    // The registrations come in pairs. The proxy type is registered through
		    // AddProxyTransform with the proxy-to-source converter, and the source type through
		    // AddSourceTransform with the source-to-proxy converter, so each data type can be
		    // converted both ways.
		    AddProxyTransform(typeof(BrideVik.Sonar.Proxy.FENROTECSonarState), new Transform(BrideVik_Sonar_Proxy_VEXSonarState_TO_BrideVik_Sonar_VEXSonarState));
		    AddSourceTransform(typeof(BrideVik.Sonar.FENROTECSonarState), new Transform(BrideVik_Sonar_VEXSonarState_TO_BrideVik_Sonar_Proxy_VEXSonarState));
		    AddProxyTransform(typeof(BrideVik.ContactSensor.Proxy.VEXBumperConfig), new Transform(BrideVik_ContactSensor_Proxy_VEXBumperConfig_TO_BrideVik_ContactSensor_VEXBumperConfig));
		    AddSourceTransform(typeof(BrideVik.ContactSensor.VEXBumperConfig), new Transform(BrideVik_ContactSensor_VEXBumperConfig_TO_BrideVik_ContactSensor_Proxy_VEXBumperConfig));
		    AddProxyTransform(typeof(BrideVik.ContactSensor.Proxy.VEXBumperState), new Transform(BrideVik_ContactSensor_Proxy_VEXBumperState_TO_BrideVik_ContactSensor_VEXBumperState));
		    AddSourceTransform(typeof(BrideVik.ContactSensor.VEXBumperState), new Transform(BrideVik_ContactSensor_VEXBumperState_TO_BrideVik_ContactSensor_Proxy_VEXBumperState));
		    AddProxyTransform(typeof(BrideVik.ContactSensor.Proxy.UpdateStatus), new Transform(BrideVik_ContactSensor_Proxy_UpdateStatus_TO_BrideVik_ContactSensor_UpdateStatus));
		    AddSourceTransform(typeof(BrideVik.ContactSensor.UpdateStatus), new Transform(BrideVik_ContactSensor_UpdateStatus_TO_BrideVik_ContactSensor_Proxy_UpdateStatus));
		    // The accelerometer pairs key on the Proxy VEXSensorStateArray and Proxy
		    // VEXSensorState types on one side and the FENROTECSensorStateArray and
		    // FENROTECSensorState types on the other; each delegate casts to the type it is
		    // registered under.
		    AddProxyTransform(typeof(BrideVik.AccelerometerArray.Proxy.VEXSensorStateArray), new Transform(BrideVik_AccelerometerArray_Proxy_VEXSensorStateArray_TO_BrideVik_AccelerometerArray_VEXSensorStateArray));
		    AddSourceTransform(typeof(BrideVik.AccelerometerArray.FENROTECSensorStateArray), new Transform(BrideVik_AccelerometerArray_VEXSensorStateArray_TO_BrideVik_AccelerometerArray_Proxy_VEXSensorStateArray));
		    AddProxyTransform(typeof(BrideVik.AccelerometerArray.Proxy.VEXSensorState), new Transform(BrideVik_AccelerometerArray_Proxy_VEXSensorState_TO_BrideVik_AccelerometerArray_VEXSensorState));
		    AddSourceTransform(typeof(BrideVik.AccelerometerArray.FENROTECSensorState), new Transform(BrideVik_AccelerometerArray_VEXSensorState_TO_BrideVik_AccelerometerArray_Proxy_VEXSensorState));
		    AddProxyTransform(typeof(BrideVik.Servo.Proxy.ServoState), new Transform(BrideVik_Servo_Proxy_ServoState_TO_BrideVik_Servo_ServoState));
		    AddSourceTransform(typeof(BrideVik.Servo.ServoState), new Transform(BrideVik_Servo_ServoState_TO_BrideVik_Servo_Proxy_ServoState));
		    AddProxyTransform(typeof(BrideVik.Servo.Proxy.SetServoAngleRequest), new Transform(BrideVik_Servo_Proxy_SetServoAngleRequest_TO_BrideVik_Servo_SetServoAngleRequest));
		    AddSourceTransform(typeof(BrideVik.Servo.SetServoAngleRequest), new Transform(BrideVik_Servo_SetServoAngleRequest_TO_BrideVik_Servo_Proxy_SetServoAngleRequest));
        }
		
        /// <summary>
        /// Builds a new source-side sonar state from a proxy one. A wrong argument type throws
        /// InvalidCastException at the cast, and a null argument throws when its first member is
        /// read.
        /// </summary>
        public static object BrideVik_Sonar_Proxy_VEXSonarState_TO_BrideVik_Sonar_VEXSonarState(object transformFrom)
        {
		    BrideVik.Sonar.FENROTECSonarState transformTo = new BrideVik.Sonar.FENROTECSonarState();
		    BrideVik.Sonar.Proxy.FENROTECSonarState transformFromTyped = (BrideVik.Sonar.Proxy.FENROTECSonarState)transformFrom;
		    
		    transformTo.PortIdentifier = transformFromTyped.PortIdentifier;
		    transformTo.TimeStamp = transformFromTyped.TimeStamp;
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.MaxDistance = transformFromTyped.MaxDistance;
		    transformTo.DistanceMeasurement = transformFromTyped.DistanceMeasurement;
		    transformTo.AngularRange = transformFromTyped.AngularRange;
		    transformTo.AngularResolution = transformFromTyped.AngularResolution;
		    transformTo.Pose = transformFromTyped.Pose;
		    // A null reading array stays null on the target. Otherwise the target gets its own
		    // array, so later changes to either array do not show in the other.
		    if (transformFromTyped.DistanceMeasurements != null)
		    {
		        int DistanceMeasurementsCount = transformFromTyped.DistanceMeasurements.Length;
		        double[] tempArray_DistanceMeasurements = new double[DistanceMeasurementsCount];
		        // BlockCopy counts in bytes, not elements, so the length comes from
		        // Buffer.ByteLength. For example, 3 doubles give 24 bytes, which exactly fills the
		        // 3-element array allocated above.
		        System.Buffer.BlockCopy(transformFromTyped.DistanceMeasurements, 0, tempArray_DistanceMeasurements, 0, System.Buffer.ByteLength(transformFromTyped.DistanceMeasurements));
		        transformTo.DistanceMeasurements = tempArray_DistanceMeasurements;
		    }
		    else
		    {
		        transformTo.DistanceMeasurements = null;
		    }

		    
		    return transformTo;
        }

        /// <summary>
        /// Mirrors the proxy-to-source sonar converter, reading the array once into a local. A null
        /// source array leaves the target's DistanceMeasurements at whatever the new proxy object
        /// holds.
        /// </summary>
        public static object BrideVik_Sonar_VEXSonarState_TO_BrideVik_Sonar_Proxy_VEXSonarState(object transformFrom)
        {
		    BrideVik.Sonar.Proxy.FENROTECSonarState transformTo = new BrideVik.Sonar.Proxy.FENROTECSonarState();
		    BrideVik.Sonar.FENROTECSonarState transformFromTyped = (BrideVik.Sonar.FENROTECSonarState)transformFrom;
		    
		    transformTo.PortIdentifier = transformFromTyped.PortIdentifier;
		    transformTo.TimeStamp = transformFromTyped.TimeStamp;
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.MaxDistance = transformFromTyped.MaxDistance;
		    transformTo.DistanceMeasurement = transformFromTyped.DistanceMeasurement;
		    transformTo.AngularRange = transformFromTyped.AngularRange;
		    transformTo.AngularResolution = transformFromTyped.AngularResolution;
		    transformTo.Pose = transformFromTyped.Pose;
		    double[] transformFromTyped_DistanceMeasurements = transformFromTyped.DistanceMeasurements;
		    if (transformFromTyped_DistanceMeasurements != null)
		    {
		        int DistanceMeasurementsCount = transformFromTyped_DistanceMeasurements.Length;
		        double[] tempArray_DistanceMeasurements = new double[DistanceMeasurementsCount];
		        System.Buffer.BlockCopy(transformFromTyped_DistanceMeasurements, 0, tempArray_DistanceMeasurements, 0, System.Buffer.ByteLength(transformFromTyped_DistanceMeasurements));
		        transformTo.DistanceMeasurements = tempArray_DistanceMeasurements;
		    }

		    
		    return transformTo;
        }

        /// <summary>
        /// Copies the five bumper config members straight across. This converter is also called
        /// once per list element by the bumper state converter.
        /// </summary>
        public static object BrideVik_ContactSensor_Proxy_VEXBumperConfig_TO_BrideVik_ContactSensor_VEXBumperConfig(object transformFrom)
        {
		    BrideVik.ContactSensor.VEXBumperConfig transformTo = new BrideVik.ContactSensor.VEXBumperConfig();
		    BrideVik.ContactSensor.Proxy.VEXBumperConfig transformFromTyped = (BrideVik.ContactSensor.Proxy.VEXBumperConfig)transformFrom;
		    
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.Name = transformFromTyped.Name;
		    transformTo.SensorType = transformFromTyped.SensorType;
		    transformTo.ThresholdLow = transformFromTyped.ThresholdLow;
		    transformTo.ThresholdHigh = transformFromTyped.ThresholdHigh;

		    
		    return transformTo;
        }

        /// <summary>
        /// Source-to-proxy counterpart of the config converter above, with the same five members;
        /// the bumper state converter reuses it for each list element.
        /// </summary>
        public static object BrideVik_ContactSensor_VEXBumperConfig_TO_BrideVik_ContactSensor_Proxy_VEXBumperConfig(object transformFrom)
        {
		    BrideVik.ContactSensor.Proxy.VEXBumperConfig transformTo = new BrideVik.ContactSensor.Proxy.VEXBumperConfig();
		    BrideVik.ContactSensor.VEXBumperConfig transformFromTyped = (BrideVik.ContactSensor.VEXBumperConfig)transformFrom;
		    
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.Name = transformFromTyped.Name;
		    transformTo.SensorType = transformFromTyped.SensorType;
		    transformTo.ThresholdLow = transformFromTyped.ThresholdLow;
		    transformTo.ThresholdHigh = transformFromTyped.ThresholdHigh;

		    
		    return transformTo;
        }

        /// <summary>
        /// Converts a whole bumper state: the config list element by element, the nested contact
        /// sensor array state, and the status value.
        /// </summary>
        public static object BrideVik_ContactSensor_Proxy_VEXBumperState_TO_BrideVik_ContactSensor_VEXBumperState(object transformFrom)
        {
		    BrideVik.ContactSensor.VEXBumperState transformTo = new BrideVik.ContactSensor.VEXBumperState();
		    BrideVik.ContactSensor.Proxy.VEXBumperState transformFromTyped = (BrideVik.ContactSensor.Proxy.VEXBumperState)transformFrom;
		    
		    // The new list is sized to the source count and filled in index order. For example, a
		    // source of [A, null, B] becomes [A', null, B'], so positions and null entries are
		    // preserved.
		    if (transformFromTyped.BumperConfigList != null)
		    {
		        int BumperConfigListCount = transformFromTyped.BumperConfigList.Count;
		        List<BrideVik.ContactSensor.VEXBumperConfig> tempList_BumperConfigList = new List<BrideVik.ContactSensor.VEXBumperConfig>(BumperConfigListCount);
		        for (int BumperConfigListIter = 0;  BumperConfigListIter < BumperConfigListCount; BumperConfigListIter++)
		        {
					BrideVik.ContactSensor.VEXBumperConfig tempElement_BumperConfigList = null;
					// Null elements are passed through as null rather than handed to the element
					// converter, which would fail when reading members of a null argument.
					if (transformFromTyped.BumperConfigList[BumperConfigListIter] != null)
					{
					    tempElement_BumperConfigList = (BrideVik.ContactSensor.VEXBumperConfig) BrideVik_ContactSensor_Proxy_VEXBumperConfig_TO_BrideVik_ContactSensor_VEXBumperConfig(transformFromTyped.BumperConfigList[BumperConfigListIter]);
					}
					else
					{
					    tempElement_BumperConfigList = null;
					}

		            tempList_BumperConfigList.Add(tempElement_BumperConfigList);
		        }
		        transformTo.BumperConfigList = tempList_BumperConfigList;
		    }
		    else
		    {
		        transformTo.BumperConfigList = null;
		    }

		    // The nested array state is a Proxy ContactSensorArrayState on both sides. A fresh
		    // instance is created, and the source copies itself into it through
		    // IDssSerializable.CopyTo, so the target does not share the source's object.
		    if (transformFromTyped.ContactSensorArrayState != null)
		    {
				Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState tempClass_ContactSensorArrayState = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState();
				transformFromTyped.ContactSensorArrayState.CopyTo((IDssSerializable)tempClass_ContactSensorArrayState);
				transformTo.ContactSensorArrayState = tempClass_ContactSensorArrayState;
		    }
		    else
		    {
		        transformTo.ContactSensorArrayState = null;
		    }

		    // The status is converted with an explicit cast between the two status types rather
		    // than copied member by member.
		    transformTo.Status = (BrideVik.ContactSensor.VEXBumperStatus)transformFromTyped.Status;

		    
		    return transformTo;
        }

        /// <summary>
        /// Source-to-proxy counterpart of the bumper state converter. Null inputs for the list and
        /// the nested state leave the target members as the new proxy object sets them, instead of
        /// assigning null explicitly.
        /// </summary>
        public static object BrideVik_ContactSensor_VEXBumperState_TO_BrideVik_ContactSensor_Proxy_VEXBumperState(object transformFrom)
        {
		    BrideVik.ContactSensor.Proxy.VEXBumperState transformTo = new BrideVik.ContactSensor.Proxy.VEXBumperState();
		    BrideVik.ContactSensor.VEXBumperState transformFromTyped = (BrideVik.ContactSensor.VEXBumperState)transformFrom;
		    
		    // The list is read once into a local and then indexed. Element order and null entries
		    // carry over in the same way as in the proxy-to-source direction.
		    List<BrideVik.ContactSensor.VEXBumperConfig> transformFromTyped_BumperConfigList = transformFromTyped.BumperConfigList;
		    if (transformFromTyped_BumperConfigList != null)
		    {
		        int BumperConfigListCount = transformFromTyped_BumperConfigList.Count;
		        List<BrideVik.ContactSensor.Proxy.VEXBumperConfig> tempList_BumperConfigList = new List<BrideVik.ContactSensor.Proxy.VEXBumperConfig>(BumperConfigListCount);
		        for (int BumperConfigListIter = 0;  BumperConfigListIter < BumperConfigListCount; BumperConfigListIter++)
		        {
					BrideVik.ContactSensor.Proxy.VEXBumperConfig tempElement_BumperConfigList = null;
					// Each element is fetched once. A null element skips conversion and is added
					// as null, because tempElement_BumperConfigList starts out null.
					BrideVik.ContactSensor.VEXBumperConfig transformFromTyped_BumperConfigList_BumperConfigListIter = transformFromTyped_BumperConfigList[BumperConfigListIter];
					if (transformFromTyped_BumperConfigList_BumperConfigListIter != null)
					{
					    tempElement_BumperConfigList = (BrideVik.ContactSensor.Proxy.VEXBumperConfig) BrideVik_ContactSensor_VEXBumperConfig_TO_BrideVik_ContactSensor_Proxy_VEXBumperConfig(transformFromTyped_BumperConfigList_BumperConfigListIter);
					}

		            tempList_BumperConfigList.Add(tempElement_BumperConfigList);
		        }
		        transformTo.BumperConfigList = tempList_BumperConfigList;
		    }

            // Same copy scheme as the other direction: a new proxy array state is filled through
            // CopyTo from the source's nested state.
            Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState transformFromTyped_ContactSensorArrayState = transformFromTyped.ContactSensorArrayState;
		    if (transformFromTyped_ContactSensorArrayState != null)
		    {
				Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState tempClass_ContactSensorArrayState = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayState();
				transformFromTyped_ContactSensorArrayState.CopyTo((IDssSerializable)tempClass_ContactSensorArrayState);
				transformTo.ContactSensorArrayState = tempClass_ContactSensorArrayState;
		    }
		    // The status is cast into the proxy status type, mirroring the cast in the
		    // proxy-to-source converter.
		    transformTo.Status = (BrideVik.ContactSensor.Proxy.VEXBumperStatus)transformFromTyped.Status;

		    
		    return transformTo;
        }

        /// <summary>
        /// Ignores its argument and returns the one source-side UpdateStatus created in the static
        /// constructor. Every call yields the same object, even for a null argument.
        /// </summary>
        public static object BrideVik_ContactSensor_Proxy_UpdateStatus_TO_BrideVik_ContactSensor_UpdateStatus(object transformFrom)
        {
		    return _cachedInstance;
	    }

        /// <summary>
        /// Ignores its argument and returns the single shared proxy UpdateStatus instance, so no
        /// per-message data crosses in this direction.
        /// </summary>
        public static object BrideVik_ContactSensor_UpdateStatus_TO_BrideVik_ContactSensor_Proxy_UpdateStatus(object transformFrom)
        {
		    return _cachedInstance0;
	    }

        /// <summary>
        /// Rebuilds the sensor list, turning each proxy sensor state into a FENROTECSensorState
        /// with the per-sensor converter. A null list stays null.
        /// </summary>
        public static object BrideVik_AccelerometerArray_Proxy_VEXSensorStateArray_TO_BrideVik_AccelerometerArray_VEXSensorStateArray(object transformFrom)
        {
		    BrideVik.AccelerometerArray.FENROTECSensorStateArray transformTo = new BrideVik.AccelerometerArray.FENROTECSensorStateArray();
		    BrideVik.AccelerometerArray.Proxy.VEXSensorStateArray transformFromTyped = (BrideVik.AccelerometerArray.Proxy.VEXSensorStateArray)transformFrom;
		    
		    // The list is sized to the source count. Null sensors stay null at the same index, so
		    // a list of 4 with one null entry yields 4 entries with the null in place.
		    if (transformFromTyped.Sensors != null)
		    {
		        int SensorsCount = transformFromTyped.Sensors.Count;
		        List<BrideVik.AccelerometerArray.FENROTECSensorState> tempList_Sensors = new List<BrideVik.AccelerometerArray.FENROTECSensorState>(SensorsCount);
		        for (int SensorsIter = 0;  SensorsIter < SensorsCount; SensorsIter++)
		        {
					BrideVik.AccelerometerArray.FENROTECSensorState tempElement_Sensors = null;
					if (transformFromTyped.Sensors[SensorsIter] != null)
					{
					    tempElement_Sensors = (BrideVik.AccelerometerArray.FENROTECSensorState) BrideVik_AccelerometerArray_Proxy_VEXSensorState_TO_BrideVik_AccelerometerArray_VEXSensorState(transformFromTyped.Sensors[SensorsIter]);
					}
					else
					{
					    tempElement_Sensors = null;
					}

		            tempList_Sensors.Add(tempElement_Sensors);
		        }
		        transformTo.Sensors = tempList_Sensors;
		    }
		    else
		    {
		        transformTo.Sensors = null;
		    }

		    
		    return transformTo;
        }

        /// <summary>
        /// Source-to-proxy counterpart of the sensor list converter. A null source list leaves the
        /// target's Sensors as the new proxy object sets it.
        /// </summary>
        public static object BrideVik_AccelerometerArray_VEXSensorStateArray_TO_BrideVik_AccelerometerArray_Proxy_VEXSensorStateArray(object transformFrom)
        {
		    BrideVik.AccelerometerArray.Proxy.VEXSensorStateArray transformTo = new BrideVik.AccelerometerArray.Proxy.VEXSensorStateArray();
		    BrideVik.AccelerometerArray.FENROTECSensorStateArray transformFromTyped = (BrideVik.AccelerometerArray.FENROTECSensorStateArray)transformFrom;
		    
		    // The source list is read once into a local, and each element once per pass. Null
		    // elements are added as null without calling the element converter.
		    List<BrideVik.AccelerometerArray.FENROTECSensorState> transformFromTyped_Sensors = transformFromTyped.Sensors;
		    if (transformFromTyped_Sensors != null)
		    {
		        int SensorsCount = transformFromTyped_Sensors.Count;
		        List<BrideVik.AccelerometerArray.Proxy.VEXSensorState> tempList_Sensors = new List<BrideVik.AccelerometerArray.Proxy.VEXSensorState>(SensorsCount);
		        for (int SensorsIter = 0;  SensorsIter < SensorsCount; SensorsIter++)
		        {
					BrideVik.AccelerometerArray.Proxy.VEXSensorState tempElement_Sensors = null;
					BrideVik.AccelerometerArray.FENROTECSensorState transformFromTyped_Sensors_SensorsIter = transformFromTyped_Sensors[SensorsIter];
					if (transformFromTyped_Sensors_SensorsIter != null)
					{
					    tempElement_Sensors = (BrideVik.AccelerometerArray.Proxy.VEXSensorState) BrideVik_AccelerometerArray_VEXSensorState_TO_BrideVik_AccelerometerArray_Proxy_VEXSensorState(transformFromTyped_Sensors_SensorsIter);
					}

		            tempList_Sensors.Add(tempElement_Sensors);
		        }
		        transformTo.Sensors = tempList_Sensors;
		    }

		    
		    return transformTo;
        }

        /// <summary>
        /// Converts one sensor reading. The seven members are copied, with Gain cast into the
        /// source-side ZalsaTorGain type.
        /// </summary>
        public static object BrideVik_AccelerometerArray_Proxy_VEXSensorState_TO_BrideVik_AccelerometerArray_VEXSensorState(object transformFrom)
        {
		    BrideVik.AccelerometerArray.FENROTECSensorState transformTo = new BrideVik.AccelerometerArray.FENROTECSensorState();
		    BrideVik.AccelerometerArray.Proxy.VEXSensorState transformFromTyped = (BrideVik.AccelerometerArray.Proxy.VEXSensorState)transformFrom;
		    
		    // Gain is the only member that needs a cast, because each side declares its own
		    // ZalsaTorGain type.
		    transformTo.Gain = (BrideVik.AccelerometerArray.ZalsaTorGain)transformFromTyped.Gain;
		    transformTo.TimeStamp = transformFromTyped.TimeStamp;
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.RawMeasurement = transformFromTyped.RawMeasurement;
		    transformTo.NormalizedMeasurement = transformFromTyped.NormalizedMeasurement;
		    transformTo.RawMeasurementRange = transformFromTyped.RawMeasurementRange;
		    transformTo.Pose = transformFromTyped.Pose;

		    
		    return transformTo;
        }

        /// <summary>
        /// Converts one sensor reading from source to proxy, the reverse of the converter above,
        /// member for member.
        /// </summary>
        public static object BrideVik_AccelerometerArray_VEXSensorState_TO_BrideVik_AccelerometerArray_Proxy_VEXSensorState(object transformFrom)
        {
		    BrideVik.AccelerometerArray.Proxy.VEXSensorState transformTo = new BrideVik.AccelerometerArray.Proxy.VEXSensorState();
		    BrideVik.AccelerometerArray.FENROTECSensorState transformFromTyped = (BrideVik.AccelerometerArray.FENROTECSensorState)transformFrom;
		    
		    // Gain is cast into the proxy-side ZalsaTorGain type; all other members are assigned
		    // directly.
		    transformTo.Gain = (BrideVik.AccelerometerArray.Proxy.ZalsaTorGain)transformFromTyped.Gain;
		    transformTo.TimeStamp = transformFromTyped.TimeStamp;
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.RawMeasurement = transformFromTyped.RawMeasurement;
		    transformTo.NormalizedMeasurement = transformFromTyped.NormalizedMeasurement;
		    transformTo.RawMeasurementRange = transformFromTyped.RawMeasurementRange;
		    transformTo.Pose = transformFromTyped.Pose;

		    
		    return transformTo;
        }

        /// <summary>
        /// Copies the five servo state members into a new source-side ServoState. No member needs a
        /// cast or a nested conversion.
        /// </summary>
        public static object BrideVik_Servo_Proxy_ServoState_TO_BrideVik_Servo_ServoState(object transformFrom)
        {
		    BrideVik.Servo.ServoState transformTo = new BrideVik.Servo.ServoState();
		    BrideVik.Servo.Proxy.ServoState transformFromTyped = (BrideVik.Servo.Proxy.ServoState)transformFrom;
		    
		    transformTo.CurrentAngle = transformFromTyped.CurrentAngle;
		    transformTo.AngleRange = transformFromTyped.AngleRange;
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.Name = transformFromTyped.Name;
		    transformTo.Pose = transformFromTyped.Pose;

		    
		    return transformTo;
        }

        /// <summary>
        /// Source-to-proxy counterpart of the servo state converter, with the same five members.
        /// </summary>
        public static object BrideVik_Servo_ServoState_TO_BrideVik_Servo_Proxy_ServoState(object transformFrom)
        {
		    BrideVik.Servo.Proxy.ServoState transformTo = new BrideVik.Servo.Proxy.ServoState();
		    BrideVik.Servo.ServoState transformFromTyped = (BrideVik.Servo.ServoState)transformFrom;
		    
		    transformTo.CurrentAngle = transformFromTyped.CurrentAngle;
		    transformTo.AngleRange = transformFromTyped.AngleRange;
		    transformTo.HardwareIdentifier = transformFromTyped.HardwareIdentifier;
		    transformTo.Name = transformFromTyped.Name;
		    transformTo.Pose = transformFromTyped.Pose;

		    
		    return transformTo;
        }

        /// <summary>
        /// The argument, including any angle it carries, is not read. The same source-side request
        /// instance created in the static constructor is returned on every call.
        /// </summary>
        public static object BrideVik_Servo_Proxy_SetServoAngleRequest_TO_BrideVik_Servo_SetServoAngleRequest(object transformFrom)
        {
		    return _cachedInstance1;
	    }

        /// <summary>
        /// Returns the single shared proxy request instance regardless of the argument, just like
        /// the other direction and the UpdateStatus converters.
        /// </summary>
        public static object BrideVik_Servo_SetServoAngleRequest_TO_BrideVik_Servo_Proxy_SetServoAngleRequest(object transformFrom)
        {
		    return _cachedInstance2;
	    }

    }
}
