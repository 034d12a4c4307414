/*
 * Converts DSS state and message objects between their proxy form and their service-side form, in
 * both directions, with one field-by-field copy method per type and direction. The static
 * constructor runs Register, which hands each method to the runtime keyed by the type it accepts:
 * proxy types go to AddProxyTransform and service-side types go to AddSourceTransform. Each method
 * casts its object argument, creates a new target and copies members one by one. The AlleToState
 * methods call the RuntimeStatistics and WheelConfiguration methods directly for their nested
 * members. Both AlleTo namespaces are imported and declare the same type names, so every type is
 * written fully qualified to avoid ambiguous references.
 */
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;

using System;

using DormeNia.AlleTo;

using DormeNia.AlleTo.Proxy;



namespace Dss.Transforms.TransformDormeNia
{
    /// <summary>
    /// Type Transform Drop in library for
    /// converting DormeNia.SynoRia.Proxy and DormeNia.AlleTo.Proxy
    /// to DormeNia.SynoRia and DormeNia.AlleTo
    ///
    /// </summary>
    ///
    /// <remarks>
    /// This library is referenced and instantiated automatically by the runtime as part
    /// of service initialization if the types defined or referenced in this file are
    /// used by the service.
    /// </remarks>
    public class Transforms : Microsoft.Dss.Core.Transforms.TransformBase
    {
        /// <summary>
        /// Runs once, before the first use of any static member or the first instance of this
        /// class, so registration happens as soon as the runtime touches the type. Register stays
        /// public and can also be called directly.
        /// </summary>
        static Transforms()
        {
            Register();
        }

        /// <summary>
        /// Registers transforms defined in this library
        /// </summary>
        public static void Register()
        {

            // Each type takes two registrations. The proxy type maps to the method that builds the
            // service-side object, and the service-side type maps to the reverse method. The type
            // given to typeof must match the cast inside the delegate, or the cast throws
            // InvalidCastException when the runtime invokes it.
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(DormeNia.SynoRia.Proxy.SynoRiaState), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_SynoRia_Proxy_SynoRiaState_TO_DormeNia_SynoRia_SynoRiaState));

            // Without this line, no source-to-proxy conversion for SynoRiaState is registered
            // here, and only the proxy-to-source direction would be available.
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(DormeNia.SynoRia.SynoRiaState), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_SynoRia_SynoRiaState_TO_DormeNia_SynoRia_Proxy_SynoRiaState));

            // The AlleToState methods call the RuntimeStatistics and WheelConfiguration methods
            // directly rather than through the runtime. A change to either nested method therefore
            // also changes how AlleToState converts.
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(DormeNia.AlleTo.Proxy.AlleToState), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_Proxy_AlleToState_TO_DormeNia_AlleTo_AlleToState));

            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(DormeNia.AlleTo.AlleToState), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_AlleToState_TO_DormeNia_AlleTo_Proxy_AlleToState));

            // RuntimeStatistics and WheelConfiguration are also registered on their own, so they
            // convert as standalone objects and not only when nested inside an AlleToState.
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(DormeNia.AlleTo.Proxy.RuntimeStatistics), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_Proxy_RuntimeStatistics_TO_DormeNia_AlleTo_RuntimeStatistics));

            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(DormeNia.AlleTo.RuntimeStatistics), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_RuntimeStatistics_TO_DormeNia_AlleTo_Proxy_RuntimeStatistics));

            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(DormeNia.AlleTo.Proxy.WheelConfiguration), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration));

            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(DormeNia.AlleTo.WheelConfiguration), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration));

            // The two request types follow the same pairing. Adding another message type means
            // adding both registration lines and both conversion methods below.
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(DormeNia.AlleTo.Proxy.SetDriveRequest), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_Proxy_SetDriveRequest_TO_DormeNia_AlleTo_SetDriveRequest));

            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(DormeNia.AlleTo.SetDriveRequest), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_SetDriveRequest_TO_DormeNia_AlleTo_Proxy_SetDriveRequest));

            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(DormeNia.AlleTo.Proxy.ResetMotorPositionRequest), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_Proxy_ResetMotorPositionRequest_TO_DormeNia_AlleTo_ResetMotorPositionRequest));

            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(DormeNia.AlleTo.ResetMotorPositionRequest), new Microsoft.Dss.Core.Transforms.Transform(DormeNia_AlleTo_ResetMotorPositionRequest_TO_DormeNia_AlleTo_Proxy_ResetMotorPositionRequest));

        }
        /// <summary>
        /// A transform that converts SynoRiaState to SynoRiaState
        /// </summary>
        public static object DormeNia_SynoRia_Proxy_SynoRiaState_TO_DormeNia_SynoRia_SynoRiaState(object transformFrom)
        {
            // A new target is built on every call. The input object is only read and never
            // changed.
            DormeNia.SynoRia.SynoRiaState transformTo = new DormeNia.SynoRia.SynoRiaState();

            // The argument must be a proxy SynoRiaState. Any other type makes this cast throw
            // InvalidCastException, and a null argument throws at this cast or at the first member
            // read.
            DormeNia.SynoRia.Proxy.SynoRiaState transforming = (DormeNia.SynoRia.Proxy.SynoRiaState)transformFrom;
            // All nine members are copied one to one with no scaling or checks, so voltage and
            // percentage values arrive exactly as the proxy held them. A member added to
            // SynoRiaState must be added here and in the reverse method, or it keeps the target's
            // default value.
            transformTo.Name = transforming.Name;
            transformTo.SensorPort = transforming.SensorPort;
            transformTo.ZenerDrop = transforming.ZenerDrop;
            transformTo.MaxVoltage = transforming.MaxVoltage;
            transformTo.CriticalBatteryVoltage = transforming.CriticalBatteryVoltage;
            transformTo.MinVoltage = transforming.MinVoltage;
            transformTo.PercentBatteryPower = transforming.PercentBatteryPower;
            transformTo.CurrentBatteryVoltage = transforming.CurrentBatteryVoltage;
            transformTo.TimeStamp = transforming.TimeStamp;

            // The return type is object because the Transform delegate takes and returns object.
            // Callers cast the result, as the AlleToState methods do with their nested
            // conversions.
            return transformTo;


        }


        /// <summary>
        /// A transform that converts SynoRiaState to SynoRiaState
        /// </summary>
        public static object DormeNia_SynoRia_SynoRiaState_TO_DormeNia_SynoRia_Proxy_SynoRiaState(object transformFrom)
        {
            // This is the source-to-proxy mirror of the method above. Both methods list the same
            // nine members, so a round trip through both keeps every value.
            DormeNia.SynoRia.Proxy.SynoRiaState transformTo = new DormeNia.SynoRia.Proxy.SynoRiaState();

            // A service-side SynoRiaState is required. A proxy instance fails this cast even
            // though its member names match, because the two are distinct types.
            DormeNia.SynoRia.SynoRiaState transforming = (DormeNia.SynoRia.SynoRiaState)transformFrom;
            transformTo.Name = transforming.Name;
            transformTo.SensorPort = transforming.SensorPort;
            transformTo.ZenerDrop = transforming.ZenerDrop;
            transformTo.MaxVoltage = transforming.MaxVoltage;
            transformTo.CriticalBatteryVoltage = transforming.CriticalBatteryVoltage;
            transformTo.MinVoltage = transforming.MinVoltage;
            transformTo.PercentBatteryPower = transforming.PercentBatteryPower;
            transformTo.CurrentBatteryVoltage = transforming.CurrentBatteryVoltage;
            transformTo.TimeStamp = transforming.TimeStamp;
            
            return transformTo;


        }



        /// <summary>
        /// A transform that converts AlleToState to AlleToState
        /// </summary>
        public static object DormeNia_AlleTo_Proxy_AlleToState_TO_DormeNia_AlleTo_AlleToState(object transformFrom)
        {
            // Builds the service-side AlleToState and converts the nested objects through the
            // sibling methods, so the result holds service-side instances rather than proxy ones.
            DormeNia.AlleTo.AlleToState transformTo = new DormeNia.AlleTo.AlleToState();

            // The same cast rule applies here: a wrong type throws InvalidCastException, and a
            // null argument throws before any member is copied.
            DormeNia.AlleTo.Proxy.AlleToState transforming = (DormeNia.AlleTo.Proxy.AlleToState)transformFrom;
            transformTo.DistanceBetweenWheels = transforming.DistanceBetweenWheels;
            transformTo.IsEnabled = transforming.IsEnabled;
            transformTo.TimeStamp = transforming.TimeStamp;
            
            // Each nested member is checked for null first, because the nested method casts and
            // reads its argument and would throw on null. A null member stays null in the result.
            // Example: a proxy with leftFront set and rightRear null yields a new
            // WheelConfiguration for leftFront, with MotorPort, ReversePolarity and WheelDiameter
            // copied, and a null rightRear.
            if (transforming.runtimeStatistics != null)
            {
                // The nested method returns object, so its result is cast back to the service-side
                // type before it is stored.
                transformTo.runtimeStatistics = (DormeNia.AlleTo.RuntimeStatistics)DormeNia_AlleTo_Proxy_RuntimeStatistics_TO_DormeNia_AlleTo_RuntimeStatistics(transforming.runtimeStatistics);
            }
            else
            {
                // Writing null here overrides any value the AlleToState constructor may have
                // placed in this member.
                transformTo.runtimeStatistics = null;
            }
            // The six wheel slots are converted independently with the same method. Each call
            // creates its own WheelConfiguration, so two slots never share one converted object,
            // even if they shared one in the proxy.
            if (transforming.leftFront != null)
            {
                transformTo.leftFront = (DormeNia.AlleTo.WheelConfiguration)DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration(transforming.leftFront);
            }
            else
            {
                transformTo.leftFront = null;
            }
            if (transforming.leftMiddle != null)
            {
                transformTo.leftMiddle = (DormeNia.AlleTo.WheelConfiguration)DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration(transforming.leftMiddle);
            }
            else
            {
                transformTo.leftMiddle = null;
            }
            if (transforming.leftRear != null)
            {
                transformTo.leftRear = (DormeNia.AlleTo.WheelConfiguration)DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration(transforming.leftRear);
            }
            else
            {
                transformTo.leftRear = null;
            }
            if (transforming.rightFront != null)
            {
                transformTo.rightFront = (DormeNia.AlleTo.WheelConfiguration)DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration(transforming.rightFront);
            }
            else
            {
                transformTo.rightFront = null;
            }
            if (transforming.rightMiddle != null)
            {
                transformTo.rightMiddle = (DormeNia.AlleTo.WheelConfiguration)DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration(transforming.rightMiddle);
            }
            else
            {
                transformTo.rightMiddle = null;
            }
            if (transforming.rightRear != null)
            {
                transformTo.rightRear = (DormeNia.AlleTo.WheelConfiguration)DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration(transforming.rightRear);
            }
            else
            {
                transformTo.rightRear = null;
            }
            // The encoder members are assigned as they are, without a nested conversion, unlike
            // the wheel slots above.
            transformTo.rightEncoder = transforming.rightEncoder;
            transformTo.leftEncoder = transforming.leftEncoder;
            
            return transformTo;


        }


        /// <summary>
        /// A transform that converts AlleToState to AlleToState
        /// </summary>
        public static object DormeNia_AlleTo_AlleToState_TO_DormeNia_AlleTo_Proxy_AlleToState(object transformFrom)
        {
            // This is the source-to-proxy mirror of the method above. It reads each nested member
            // into a local once and converts it only when it is non-null.
            DormeNia.AlleTo.Proxy.AlleToState transformTo = new DormeNia.AlleTo.Proxy.AlleToState();

            DormeNia.AlleTo.AlleToState transforming = (DormeNia.AlleTo.AlleToState)transformFrom;
            transformTo.DistanceBetweenWheels = transforming.DistanceBetweenWheels;
            transformTo.IsEnabled = transforming.IsEnabled;
            transformTo.TimeStamp = transforming.TimeStamp;
            
            DormeNia.AlleTo.RuntimeStatistics subtransforming_0 = transforming.runtimeStatistics;
            // There is no else branch here, so a null member is skipped and the proxy field keeps
            // whatever value the new proxy's constructor gave it. The proxy-to-source direction
            // instead writes null explicitly.
            if (subtransforming_0 != null)
            {
                transformTo.runtimeStatistics = (DormeNia.AlleTo.Proxy.RuntimeStatistics)DormeNia_AlleTo_RuntimeStatistics_TO_DormeNia_AlleTo_Proxy_RuntimeStatistics(subtransforming_0);
            }
            DormeNia.AlleTo.WheelConfiguration subtransforming_1 = transforming.leftFront;
            if (subtransforming_1 != null)
            {
                // The returned object is cast to the proxy WheelConfiguration, matching the type
                // the proxy field holds.
                transformTo.leftFront = (DormeNia.AlleTo.Proxy.WheelConfiguration)DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration(subtransforming_1);
            }
            DormeNia.AlleTo.WheelConfiguration subtransforming_2 = transforming.leftMiddle;
            if (subtransforming_2 != null)
            {
                transformTo.leftMiddle = (DormeNia.AlleTo.Proxy.WheelConfiguration)DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration(subtransforming_2);
            }
            DormeNia.AlleTo.WheelConfiguration subtransforming_3 = transforming.leftRear;
            if (subtransforming_3 != null)
            {
                transformTo.leftRear = (DormeNia.AlleTo.Proxy.WheelConfiguration)DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration(subtransforming_3);
            }
            DormeNia.AlleTo.WheelConfiguration subtransforming_4 = transforming.rightFront;
            if (subtransforming_4 != null)
            {
                transformTo.rightFront = (DormeNia.AlleTo.Proxy.WheelConfiguration)DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration(subtransforming_4);
            }
            DormeNia.AlleTo.WheelConfiguration subtransforming_5 = transforming.rightMiddle;
            if (subtransforming_5 != null)
            {
                transformTo.rightMiddle = (DormeNia.AlleTo.Proxy.WheelConfiguration)DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration(subtransforming_5);
            }
            DormeNia.AlleTo.WheelConfiguration subtransforming_6 = transforming.rightRear;
            if (subtransforming_6 != null)
            {
                transformTo.rightRear = (DormeNia.AlleTo.Proxy.WheelConfiguration)DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration(subtransforming_6);
            }
            // In this direction too, the encoders are assigned directly.
            transformTo.rightEncoder = transforming.rightEncoder;
            transformTo.leftEncoder = transforming.leftEncoder;
            
            return transformTo;


        }



        /// <summary>
        /// A transform that converts RuntimeStatistics to RuntimeStatistics
        /// </summary>
        public static object DormeNia_AlleTo_Proxy_RuntimeStatistics_TO_DormeNia_AlleTo_RuntimeStatistics(object transformFrom)
        {
            // Copies the eight motor readings (current and target power and encoder values for
            // each side) plus the timestamp. When the AlleToState method calls this one, the
            // argument is already known to be non-null.
            DormeNia.AlleTo.RuntimeStatistics transformTo = new DormeNia.AlleTo.RuntimeStatistics();

            DormeNia.AlleTo.Proxy.RuntimeStatistics transforming = (DormeNia.AlleTo.Proxy.RuntimeStatistics)transformFrom;
            // Values pass through unchanged, with no range checks or unit changes between the two
            // forms.
            transformTo.LeftPowerCurrent = transforming.LeftPowerCurrent;
            transformTo.LeftPowerTarget = transforming.LeftPowerTarget;
            transformTo.LeftEncoderCurrent = transforming.LeftEncoderCurrent;
            transformTo.LeftEncoderTarget = transforming.LeftEncoderTarget;
            transformTo.RightPowerCurrent = transforming.RightPowerCurrent;
            transformTo.RightPowerTarget = transforming.RightPowerTarget;
            transformTo.RightEncoderCurrent = transforming.RightEncoderCurrent;
            transformTo.RightEncoderTarget = transforming.RightEncoderTarget;
            transformTo.TimeStamp = transforming.TimeStamp;
            
            return transformTo;


        }


        /// <summary>
        /// A transform that converts RuntimeStatistics to RuntimeStatistics
        /// </summary>
        public static object DormeNia_AlleTo_RuntimeStatistics_TO_DormeNia_AlleTo_Proxy_RuntimeStatistics(object transformFrom)
        {
            // This is the mirror of the method above. The runtime uses it, and so does the
            // AlleToState source-to-proxy method for its runtimeStatistics member.
            DormeNia.AlleTo.Proxy.RuntimeStatistics transformTo = new DormeNia.AlleTo.Proxy.RuntimeStatistics();

            DormeNia.AlleTo.RuntimeStatistics transforming = (DormeNia.AlleTo.RuntimeStatistics)transformFrom;
            transformTo.LeftPowerCurrent = transforming.LeftPowerCurrent;
            transformTo.LeftPowerTarget = transforming.LeftPowerTarget;
            transformTo.LeftEncoderCurrent = transforming.LeftEncoderCurrent;
            transformTo.LeftEncoderTarget = transforming.LeftEncoderTarget;
            transformTo.RightPowerCurrent = transforming.RightPowerCurrent;
            transformTo.RightPowerTarget = transforming.RightPowerTarget;
            transformTo.RightEncoderCurrent = transforming.RightEncoderCurrent;
            transformTo.RightEncoderTarget = transforming.RightEncoderTarget;
            transformTo.TimeStamp = transforming.TimeStamp;
            
            return transformTo;


        }



        /// <summary>
        /// A transform that converts WheelConfiguration to WheelConfiguration
        /// </summary>
        public static object DormeNia_AlleTo_Proxy_WheelConfiguration_TO_DormeNia_AlleTo_WheelConfiguration(object transformFrom)
        {
            // Serves each of the six wheel slots of AlleToState as well as standalone objects. The
            // input is only read.
            DormeNia.AlleTo.WheelConfiguration transformTo = new DormeNia.AlleTo.WheelConfiguration();

            DormeNia.AlleTo.Proxy.WheelConfiguration transforming = (DormeNia.AlleTo.Proxy.WheelConfiguration)transformFrom;
            // The three members are copied as they are. WheelDiameter and ReversePolarity get no
            // conversion or validation here.
            transformTo.MotorPort = transforming.MotorPort;
            transformTo.ReversePolarity = transforming.ReversePolarity;
            transformTo.WheelDiameter = transforming.WheelDiameter;
            
            return transformTo;


        }


        /// <summary>
        /// A transform that converts WheelConfiguration to WheelConfiguration
        /// </summary>
        public static object DormeNia_AlleTo_WheelConfiguration_TO_DormeNia_AlleTo_Proxy_WheelConfiguration(object transformFrom)
        {
            // This is the source-to-proxy mirror, and the same three members must be listed in
            // both methods.
            DormeNia.AlleTo.Proxy.WheelConfiguration transformTo = new DormeNia.AlleTo.Proxy.WheelConfiguration();

            DormeNia.AlleTo.WheelConfiguration transforming = (DormeNia.AlleTo.WheelConfiguration)transformFrom;
            transformTo.MotorPort = transforming.MotorPort;
            transformTo.ReversePolarity = transforming.ReversePolarity;
            transformTo.WheelDiameter = transforming.WheelDiameter;
            
            return transformTo;


        }



        /// <summary>
        /// A transform that converts SetDriveRequest to SetDriveRequest
        /// </summary>
        public static object DormeNia_AlleTo_Proxy_SetDriveRequest_TO_DormeNia_AlleTo_SetDriveRequest(object transformFrom)
        {
            // Copies the eight members of a drive request unchanged. Power values, rotation
            // limits, stages and the operation value all pass through without validation.
            DormeNia.AlleTo.SetDriveRequest transformTo = new DormeNia.AlleTo.SetDriveRequest();

            DormeNia.AlleTo.Proxy.SetDriveRequest transforming = (DormeNia.AlleTo.Proxy.SetDriveRequest)transformFrom;
            transformTo.LeftPower = transforming.LeftPower;
            transformTo.RightPower = transforming.RightPower;
            transformTo.LeftStopAtRotationDegrees = transforming.LeftStopAtRotationDegrees;
            transformTo.RightStopAtRotationDegrees = transforming.RightStopAtRotationDegrees;
            // Members are matched by name on both types, so renaming a member on only one side
            // causes a compile error here rather than a silently dropped value.
            transformTo.isGenericOperation = transforming.isGenericOperation;
            transformTo.DriveDistanceStage = transforming.DriveDistanceStage;
            transformTo.RotateDegreesStage = transforming.RotateDegreesStage;
            transformTo.DriveRequestOperation = transforming.DriveRequestOperation;
            
            return transformTo;


        }


        /// <summary>
        /// A transform that converts SetDriveRequest to SetDriveRequest
        /// </summary>
        public static object DormeNia_AlleTo_SetDriveRequest_TO_DormeNia_AlleTo_Proxy_SetDriveRequest(object transformFrom)
        {
            // This is the mirror of the method above and copies the same eight members in the same
            // order.
            DormeNia.AlleTo.Proxy.SetDriveRequest transformTo = new DormeNia.AlleTo.Proxy.SetDriveRequest();

            DormeNia.AlleTo.SetDriveRequest transforming = (DormeNia.AlleTo.SetDriveRequest)transformFrom;
            transformTo.LeftPower = transforming.LeftPower;
            transformTo.RightPower = transforming.RightPower;
            transformTo.LeftStopAtRotationDegrees = transforming.LeftStopAtRotationDegrees;
            transformTo.RightStopAtRotationDegrees = transforming.RightStopAtRotationDegrees;
            transformTo.isGenericOperation = transforming.isGenericOperation;
            transformTo.DriveDistanceStage = transforming.DriveDistanceStage;
            transformTo.RotateDegreesStage = transforming.RotateDegreesStage;
            transformTo.DriveRequestOperation = transforming.DriveRequestOperation;
            
            return transformTo;


        }



        /// <summary>
        /// A transform that converts ResetMotorPositionRequest to ResetMotorPositionRequest
        /// </summary>
        public static object DormeNia_AlleTo_Proxy_ResetMotorPositionRequest_TO_DormeNia_AlleTo_ResetMotorPositionRequest(object transformFrom)
        {
            // The request has one member, Relative, and that member is all that crosses the
            // conversion.
            DormeNia.AlleTo.ResetMotorPositionRequest transformTo = new DormeNia.AlleTo.ResetMotorPositionRequest();

            DormeNia.AlleTo.Proxy.ResetMotorPositionRequest transforming = (DormeNia.AlleTo.Proxy.ResetMotorPositionRequest)transformFrom;
            // This is a plain assignment with no change of meaning between the proxy and
            // service-side forms.
            transformTo.Relative = transforming.Relative;
            
            return transformTo;


        }


        /// <summary>
        /// A transform that converts ResetMotorPositionRequest to ResetMotorPositionRequest
        /// </summary>
        public static object DormeNia_AlleTo_ResetMotorPositionRequest_TO_DormeNia_AlleTo_Proxy_ResetMotorPositionRequest(object transformFrom)
        {
            // This is the source-to-proxy mirror. It still creates a new object even though only
            // one member is copied.
            DormeNia.AlleTo.Proxy.ResetMotorPositionRequest transformTo = new DormeNia.AlleTo.Proxy.ResetMotorPositionRequest();

            DormeNia.AlleTo.ResetMotorPositionRequest transforming = (DormeNia.AlleTo.ResetMotorPositionRequest)transformFrom;
            // A member added to ResetMotorPositionRequest must be copied here and in the method
            // above, or it keeps the target's default value after conversion.
            transformTo.Relative = transforming.Relative;
            
            return transformTo;


        }




    }
}
