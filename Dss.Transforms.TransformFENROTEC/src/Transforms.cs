/*
 * Converts the IxreLix message and state types registered below between their IxreLix.Proxy form
 * and their IxreLix form, with one static method for each direction of each type. The static
 * constructor calls Register, which passes each method to TransformBase as a Transform delegate,
 * keyed by the type that method accepts. Composite types are converted by calling the converters
 * of their parts directly: VEXState reaches InterruptSensorBank, SensorConfig and MotorConfig, and
 * those reach their element converters. Arrays and lists are copied into new containers, enums are
 * cast by numeric value, and types with no copied fields map to one shared static instance per
 * direction.
 */
using System;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;

namespace Dss.Transforms.TransformFENROTEC {
    /// <summary>
    /// Transforms
    /// </summary>
    public class Transforms : Microsoft.Dss.Core.Transforms.TransformBase {
        /// <summary>
        /// Runs once, before Transforms is first used, so the converters are registered as soon as
        /// anything touches the class. C# runs the static field initializers further down before
        /// this body, so every shared instance already exists when Register is called.
        /// </summary>
        static Transforms() {
            Register();
        }
    
        /// <summary>
        /// Pairs each type with two converters. The AddProxyTransform call is keyed by the
        /// IxreLix.Proxy type and gets the method that builds the IxreLix object. The
        /// AddSourceTransform call is keyed by the IxreLix type and gets the method that builds the
        /// Proxy object. Method names use the FENROTEC spelling while the keyed types use VEX, so
        /// match a call to its method by the typeof argument. A type has a converter only if it is
        /// registered here, so each new type needs both calls and both methods.
        /// </summary>
        public static void Register() {
            // Worked pairing: a Proxy.VEXState is handed to the method on this line and comes back
            // as an IxreLix.VEXState. An IxreLix.VEXState goes through the method on the next line
            // and comes back as a Proxy.VEXState. Every later pair of lines follows the same
            // Proxy-then-source order.
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXState), new Transform(Transforms.IxreLix_Proxy_FENROTECState_TO_IxreLix_FENROTECState ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXState), new Transform(Transforms.IxreLix_FENROTECState_TO_IxreLix_Proxy_FENROTECState ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.InterruptSensorBank), new Transform(Transforms.IxreLix_Proxy_InterruptSensorBank_TO_IxreLix_InterruptSensorBank ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.InterruptSensorBank), new Transform(Transforms.IxreLix_InterruptSensorBank_TO_IxreLix_Proxy_InterruptSensorBank ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.InterruptSensorData), new Transform(Transforms.IxreLix_Proxy_InterruptSensorData_TO_IxreLix_InterruptSensorData ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.InterruptSensorData), new Transform(Transforms.IxreLix_InterruptSensorData_TO_IxreLix_Proxy_InterruptSensorData ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.SensorConfig), new Transform(Transforms.IxreLix_Proxy_SensorConfig_TO_IxreLix_SensorConfig ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.SensorConfig), new Transform(Transforms.IxreLix_SensorConfig_TO_IxreLix_Proxy_SensorConfig ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.PortSensorData), new Transform(Transforms.IxreLix_Proxy_PortSensorData_TO_IxreLix_PortSensorData ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.PortSensorData), new Transform(Transforms.IxreLix_PortSensorData_TO_IxreLix_Proxy_PortSensorData ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.MotorConfig), new Transform(Transforms.IxreLix_Proxy_MotorConfig_TO_IxreLix_MotorConfig ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.MotorConfig), new Transform(Transforms.IxreLix_MotorConfig_TO_IxreLix_Proxy_MotorConfig ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.MotorData), new Transform(Transforms.IxreLix_Proxy_MotorData_TO_IxreLix_MotorData ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.MotorData), new Transform(Transforms.IxreLix_MotorData_TO_IxreLix_Proxy_MotorData ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.CustomSubscribeRequestType), new Transform(Transforms.IxreLix_Proxy_CustomSubscribeRequestType_TO_IxreLix_CustomSubscribeRequestType ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.CustomSubscribeRequestType), new Transform(Transforms.IxreLix_CustomSubscribeRequestType_TO_IxreLix_Proxy_CustomSubscribeRequestType ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.SensorDefinition), new Transform(Transforms.IxreLix_Proxy_SensorDefinition_TO_IxreLix_SensorDefinition ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.SensorDefinition), new Transform(Transforms.IxreLix_SensorDefinition_TO_IxreLix_Proxy_SensorDefinition ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.DisconnectRequest), new Transform(Transforms.IxreLix_Proxy_DisconnectRequest_TO_IxreLix_DisconnectRequest ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.DisconnectRequest), new Transform(Transforms.IxreLix_DisconnectRequest_TO_IxreLix_Proxy_DisconnectRequest ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.InterruptPortConfigData), new Transform(Transforms.IxreLix_Proxy_InterruptPortConfigData_TO_IxreLix_InterruptPortConfigData ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.InterruptPortConfigData), new Transform(Transforms.IxreLix_InterruptPortConfigData_TO_IxreLix_Proxy_InterruptPortConfigData ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.PortConfigData), new Transform(Transforms.IxreLix_Proxy_PortConfigData_TO_IxreLix_PortConfigData ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.PortConfigData), new Transform(Transforms.IxreLix_PortConfigData_TO_IxreLix_Proxy_PortConfigData ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.MotorConfigData), new Transform(Transforms.IxreLix_Proxy_MotorConfigData_TO_IxreLix_MotorConfigData ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.MotorConfigData), new Transform(Transforms.IxreLix_MotorConfigData_TO_IxreLix_Proxy_MotorConfigData ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXSetConfiguration), new Transform(Transforms.IxreLix_Proxy_FENROTECSetConfiguration_TO_IxreLix_FENROTECSetConfiguration ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXSetConfiguration), new Transform(Transforms.IxreLix_FENROTECSetConfiguration_TO_IxreLix_Proxy_FENROTECSetConfiguration ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXCommand), new Transform(Transforms.IxreLix_Proxy_FENROTECCommand_TO_IxreLix_FENROTECCommand ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXCommand), new Transform(Transforms.IxreLix_FENROTECCommand_TO_IxreLix_Proxy_FENROTECCommand ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.SetMotorList), new Transform(Transforms.IxreLix_Proxy_SetMotorList_TO_IxreLix_SetMotorList ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.SetMotorList), new Transform(Transforms.IxreLix_SetMotorList_TO_IxreLix_Proxy_SetMotorList ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.SetMotor), new Transform(Transforms.IxreLix_Proxy_SetMotor_TO_IxreLix_SetMotor ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.SetMotor), new Transform(Transforms.IxreLix_SetMotor_TO_IxreLix_Proxy_SetMotor ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.SetOutputPortList), new Transform(Transforms.IxreLix_Proxy_SetOutputPortList_TO_IxreLix_SetOutputPortList ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.SetOutputPortList), new Transform(Transforms.IxreLix_SetOutputPortList_TO_IxreLix_Proxy_SetOutputPortList ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.SetOutputPort), new Transform(Transforms.IxreLix_Proxy_SetOutputPort_TO_IxreLix_SetOutputPort ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.SetOutputPort), new Transform(Transforms.IxreLix_SetOutputPort_TO_IxreLix_Proxy_SetOutputPort ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXResponse), new Transform(Transforms.IxreLix_Proxy_FENROTECResponse_TO_IxreLix_FENROTECResponse ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXResponse), new Transform(Transforms.IxreLix_FENROTECResponse_TO_IxreLix_Proxy_FENROTECResponse ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.InternalSetOutputsRequest), new Transform(Transforms.IxreLix_Proxy_InternalSetOutputsRequest_TO_IxreLix_InternalSetOutputsRequest ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.InternalSetOutputsRequest), new Transform(Transforms.IxreLix_InternalSetOutputsRequest_TO_IxreLix_Proxy_InternalSetOutputsRequest ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXCategories), new Transform(Transforms.IxreLix_Proxy_FENROTECCategories_TO_IxreLix_FENROTECCategories ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXCategories), new Transform(Transforms.IxreLix_FENROTECCategories_TO_IxreLix_Proxy_FENROTECCategories ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXControllerResponse), new Transform(Transforms.IxreLix_Proxy_FENROTECControllerResponse_TO_IxreLix_FENROTECControllerResponse ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXControllerResponse), new Transform(Transforms.IxreLix_FENROTECControllerResponse_TO_IxreLix_Proxy_FENROTECControllerResponse ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.ReplaceState), new Transform(Transforms.IxreLix_Proxy_ReplaceState_TO_IxreLix_ReplaceState ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.ReplaceState), new Transform(Transforms.IxreLix_ReplaceState_TO_IxreLix_Proxy_ReplaceState ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.SensorNotify), new Transform(Transforms.IxreLix_Proxy_SensorNotify_TO_IxreLix_SensorNotify ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.SensorNotify), new Transform(Transforms.IxreLix_SensorNotify_TO_IxreLix_Proxy_SensorNotify ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXResponseGetAllInput), new Transform(Transforms.IxreLix_Proxy_FENROTECResponseGetAllInput_TO_IxreLix_FENROTECResponseGetAllInput ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXResponseGetAllInput), new Transform(Transforms.IxreLix_FENROTECResponseGetAllInput_TO_IxreLix_Proxy_FENROTECResponseGetAllInput ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXResponseException), new Transform(Transforms.IxreLix_Proxy_FENROTECResponseException_TO_IxreLix_FENROTECResponseException ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXResponseException), new Transform(Transforms.IxreLix_FENROTECResponseException_TO_IxreLix_Proxy_FENROTECResponseException ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXStatusNotification), new Transform(Transforms.IxreLix_Proxy_FENROTECStatusNotification_TO_IxreLix_FENROTECStatusNotification ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXStatusNotification), new Transform(Transforms.IxreLix_FENROTECStatusNotification_TO_IxreLix_Proxy_FENROTECStatusNotification ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXResponseSetConfiguration), new Transform(Transforms.IxreLix_Proxy_FENROTECResponseSetConfiguration_TO_IxreLix_FENROTECResponseSetConfiguration ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXResponseSetConfiguration), new Transform(Transforms.IxreLix_FENROTECResponseSetConfiguration_TO_IxreLix_Proxy_FENROTECResponseSetConfiguration ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXSetAllMotors), new Transform(Transforms.IxreLix_Proxy_FENROTECSetAllMotors_TO_IxreLix_FENROTECSetAllMotors ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXSetAllMotors), new Transform(Transforms.IxreLix_FENROTECSetAllMotors_TO_IxreLix_Proxy_FENROTECSetAllMotors ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXSetAllPorts), new Transform(Transforms.IxreLix_Proxy_FENROTECSetAllPorts_TO_IxreLix_FENROTECSetAllPorts ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXSetAllPorts), new Transform(Transforms.IxreLix_FENROTECSetAllPorts_TO_IxreLix_Proxy_FENROTECSetAllPorts ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXGetAllInput), new Transform(Transforms.IxreLix_Proxy_FENROTECGetAllInput_TO_IxreLix_FENROTECGetAllInput ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXGetAllInput), new Transform(Transforms.IxreLix_FENROTECGetAllInput_TO_IxreLix_Proxy_FENROTECGetAllInput ));
            TransformBase.AddProxyTransform(typeof(global::IxreLix.Proxy.VEXResetEncoder), new Transform(Transforms.IxreLix_Proxy_FENROTECResetEncoder_TO_IxreLix_FENROTECResetEncoder ));
            TransformBase.AddSourceTransform(typeof(global::IxreLix.VEXResetEncoder), new Transform(Transforms.IxreLix_FENROTECResetEncoder_TO_IxreLix_Proxy_FENROTECResetEncoder ));

        }
    
        /// <summary>
        /// Builds a new IxreLix.VEXState field by field from the Proxy one. The cast of
        /// transformFrom throws InvalidCastException for any other type. A null argument passes the
        /// cast and then fails at the first member access with NullReferenceException. Every field
        /// of the result is set, including an explicit null wherever the source is null, so no
        /// value from the VEXState constructor is left in place.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECState_TO_IxreLix_FENROTECState(object transformFrom) {
            global::IxreLix.VEXState transformTo = new global::IxreLix.VEXState();
    
            global::IxreLix.Proxy.VEXState src = ((global::IxreLix.Proxy.VEXState)transformFrom);
    
            // Each string array is copied into a fresh array of the same length with CopyTo, so
            // replacing an element on one side never shows on the other. The string objects
            // themselves are shared, and .NET strings cannot be changed. A three-entry array gives
            // a new three-entry array, an empty array gives a new empty array, and null stays
            // null.
            if ( src.AvailablePortSensorPorts != null) {
                int count_AvailablePortSensorPorts = src.AvailablePortSensorPorts.Length;
                string[] tmp_AvailablePortSensorPorts = new string[count_AvailablePortSensorPorts];
                src.AvailablePortSensorPorts.CopyTo(tmp_AvailablePortSensorPorts,0);
                transformTo.AvailablePortSensorPorts = tmp_AvailablePortSensorPorts;
            } else {
                transformTo.AvailablePortSensorPorts = null;
            }
            if ( src.AvailablePortSensorTypes != null) {
                int count_AvailablePortSensorTypes = src.AvailablePortSensorTypes.Length;
                string[] tmp_AvailablePortSensorTypes = new string[count_AvailablePortSensorTypes];
                src.AvailablePortSensorTypes.CopyTo(tmp_AvailablePortSensorTypes,0);
                transformTo.AvailablePortSensorTypes = tmp_AvailablePortSensorTypes;
            } else {
                transformTo.AvailablePortSensorTypes = null;
            }
            if ( src.AvailableInterruptPorts != null) {
                int count_AvailableInterruptPorts = src.AvailableInterruptPorts.Length;
                string[] tmp_AvailableInterruptPorts = new string[count_AvailableInterruptPorts];
                src.AvailableInterruptPorts.CopyTo(tmp_AvailableInterruptPorts,0);
                transformTo.AvailableInterruptPorts = tmp_AvailableInterruptPorts;
            } else {
                transformTo.AvailableInterruptPorts = null;
            }
            if ( src.AvailableInterruptSensorTypes != null) {
                int count_AvailableInterruptSensorTypes = src.AvailableInterruptSensorTypes.Length;
                string[] tmp_AvailableInterruptSensorTypes = new string[count_AvailableInterruptSensorTypes];
                src.AvailableInterruptSensorTypes.CopyTo(tmp_AvailableInterruptSensorTypes,0);
                transformTo.AvailableInterruptSensorTypes = tmp_AvailableInterruptSensorTypes;
            } else {
                transformTo.AvailableInterruptSensorTypes = null;
            }
            if ( src.AvailableMotorPorts != null) {
                int count_AvailableMotorPorts = src.AvailableMotorPorts.Length;
                string[] tmp_AvailableMotorPorts = new string[count_AvailableMotorPorts];
                src.AvailableMotorPorts.CopyTo(tmp_AvailableMotorPorts,0);
                transformTo.AvailableMotorPorts = tmp_AvailableMotorPorts;
            } else {
                transformTo.AvailableMotorPorts = null;
            }
            if ( src.AvailableMotorSensorTypes != null) {
                int count_AvailableMotorSensorTypes = src.AvailableMotorSensorTypes.Length;
                string[] tmp_AvailableMotorSensorTypes = new string[count_AvailableMotorSensorTypes];
                src.AvailableMotorSensorTypes.CopyTo(tmp_AvailableMotorSensorTypes,0);
                transformTo.AvailableMotorSensorTypes = tmp_AvailableMotorSensorTypes;
            } else {
                transformTo.AvailableMotorSensorTypes = null;
            }
            // ComPort and BaudRate, like VEXName below, are assigned as they stand with no
            // conversion. A change in the type of any of these fields on only one side stops this
            // line from compiling.
            transformTo.ComPort = (src.ComPort);
            transformTo.BaudRate = (src.BaudRate);
            // The enum cast maps by underlying number, not by member name. If the Proxy value is
            // stored as 1, the result is whichever VEXConnectionStatus member has the value 1. A
            // number with no matching member is carried over as that bare number, with no
            // exception.
            transformTo.Connected = ((global::IxreLix.VEXConnectionStatus)src.Connected);
            // The three nested parts are converted by calling their converters directly rather
            // than through TransformBase. Any change to the InterruptSensorBank, SensorConfig or
            // MotorConfig conversion therefore applies inside VEXState as well. A null part
            // becomes null in the result.
            if( src.InterruptSensors != null ) 
            {
                transformTo.InterruptSensors = ((global::IxreLix.InterruptSensorBank)IxreLix_Proxy_InterruptSensorBank_TO_IxreLix_InterruptSensorBank( src.InterruptSensors ));
            } else {
                transformTo.InterruptSensors = null;
            }
            if( src.PortSensors != null ) 
            {
                transformTo.PortSensors = ((global::IxreLix.SensorConfig)IxreLix_Proxy_SensorConfig_TO_IxreLix_SensorConfig( src.PortSensors ));
            } else {
                transformTo.PortSensors = null;
            }
            if( src.Motors != null ) 
            {
                transformTo.Motors = ((global::IxreLix.MotorConfig)IxreLix_Proxy_MotorConfig_TO_IxreLix_MotorConfig( src.Motors ));
            } else {
                transformTo.Motors = null;
            }
            transformTo.VEXName = (src.VEXName);
            return transformTo;
        }
        /// <summary>
        /// Reverse of the method above, building an IxreLix.Proxy.VEXState. Each source field is
        /// read once into a local before it is checked. A null array or nested object skips the
        /// assignment entirely, so that Proxy field keeps whatever the Proxy.VEXState constructor
        /// gave it. This is unlike the other direction, which writes null.
        /// </summary>
        public static object IxreLix_FENROTECState_TO_IxreLix_Proxy_FENROTECState(object transformFrom) {
            global::IxreLix.Proxy.VEXState transformTo = new global::IxreLix.Proxy.VEXState();
        
            global::IxreLix.VEXState src = ((global::IxreLix.VEXState)transformFrom);
        
            string[] AvailablePortSensorPorts = src.AvailablePortSensorPorts;
            if (AvailablePortSensorPorts != null) {
                int count_AvailablePortSensorPorts = AvailablePortSensorPorts.Length;
                string[] tmp_AvailablePortSensorPorts = new string[count_AvailablePortSensorPorts];
                AvailablePortSensorPorts.CopyTo(tmp_AvailablePortSensorPorts,0);
                transformTo.AvailablePortSensorPorts = tmp_AvailablePortSensorPorts;
            }
            string[] AvailablePortSensorTypes = src.AvailablePortSensorTypes;
            if (AvailablePortSensorTypes != null) {
                int count_AvailablePortSensorTypes = AvailablePortSensorTypes.Length;
                string[] tmp_AvailablePortSensorTypes = new string[count_AvailablePortSensorTypes];
                AvailablePortSensorTypes.CopyTo(tmp_AvailablePortSensorTypes,0);
                transformTo.AvailablePortSensorTypes = tmp_AvailablePortSensorTypes;
            }
            string[] AvailableInterruptPorts = src.AvailableInterruptPorts;
            if (AvailableInterruptPorts != null) {
                int count_AvailableInterruptPorts = AvailableInterruptPorts.Length;
                string[] tmp_AvailableInterruptPorts = new string[count_AvailableInterruptPorts];
                AvailableInterruptPorts.CopyTo(tmp_AvailableInterruptPorts,0);
                transformTo.AvailableInterruptPorts = tmp_AvailableInterruptPorts;
            }
            string[] AvailableInterruptSensorTypes = src.AvailableInterruptSensorTypes;
            if (AvailableInterruptSensorTypes != null) {
                int count_AvailableInterruptSensorTypes = AvailableInterruptSensorTypes.Length;
                string[] tmp_AvailableInterruptSensorTypes = new string[count_AvailableInterruptSensorTypes];
                AvailableInterruptSensorTypes.CopyTo(tmp_AvailableInterruptSensorTypes,0);
                transformTo.AvailableInterruptSensorTypes = tmp_AvailableInterruptSensorTypes;
            }
            string[] AvailableMotorPorts = src.AvailableMotorPorts;
            if (AvailableMotorPorts != null) {
                int count_AvailableMotorPorts = AvailableMotorPorts.Length;
                string[] tmp_AvailableMotorPorts = new string[count_AvailableMotorPorts];
                AvailableMotorPorts.CopyTo(tmp_AvailableMotorPorts,0);
                transformTo.AvailableMotorPorts = tmp_AvailableMotorPorts;
            }
            string[] AvailableMotorSensorTypes = src.AvailableMotorSensorTypes;
            if (AvailableMotorSensorTypes != null) {
                int count_AvailableMotorSensorTypes = AvailableMotorSensorTypes.Length;
                string[] tmp_AvailableMotorSensorTypes = new string[count_AvailableMotorSensorTypes];
                AvailableMotorSensorTypes.CopyTo(tmp_AvailableMotorSensorTypes,0);
                transformTo.AvailableMotorSensorTypes = tmp_AvailableMotorSensorTypes;
            }
            transformTo.ComPort = (src.ComPort);
            transformTo.BaudRate = (src.BaudRate);
            // The Proxy side's Connected field has the enum type Proxy.FENROTECConnectionStatus.
            // The value is cast to it, so the numeric value crosses unchanged, as in the opposite
            // direction.
            transformTo.Connected = ((global::IxreLix.Proxy.FENROTECConnectionStatus)src.Connected);
            // Nested parts go through the matching service-to-Proxy converters. As with the arrays
            // above, a null part leaves the Proxy field untouched rather than setting it to null.
            global::IxreLix.InterruptSensorBank InterruptSensors = src.InterruptSensors;
            if (InterruptSensors != null) {
                transformTo.InterruptSensors = ((global::IxreLix.Proxy.InterruptSensorBank)IxreLix_InterruptSensorBank_TO_IxreLix_Proxy_InterruptSensorBank(InterruptSensors));
            }
            global::IxreLix.SensorConfig PortSensors = src.PortSensors;
            if (PortSensors != null) {
                transformTo.PortSensors = ((global::IxreLix.Proxy.SensorConfig)IxreLix_SensorConfig_TO_IxreLix_Proxy_SensorConfig(PortSensors));
            }
            global::IxreLix.MotorConfig Motors = src.Motors;
            if (Motors != null) {
                transformTo.Motors = ((global::IxreLix.Proxy.MotorConfig)IxreLix_MotorConfig_TO_IxreLix_Proxy_MotorConfig(Motors));
            }
            transformTo.VEXName = (src.VEXName);
            return transformTo;
        }
        /// <summary>
        /// Converts an interrupt sensor bank. The Sensors array is converted element by element,
        /// the Value array is copied as raw bytes, and Changes is copied by plain assignment.
        /// </summary>
        public static object IxreLix_Proxy_InterruptSensorBank_TO_IxreLix_InterruptSensorBank(object transformFrom) {
            global::IxreLix.InterruptSensorBank transformTo = new global::IxreLix.InterruptSensorBank();
    
            global::IxreLix.Proxy.InterruptSensorBank src = ((global::IxreLix.Proxy.InterruptSensorBank)transformFrom);
    
            // The new array has the source's length, and each slot is filled at the same index, so
            // positions line up. For Sensors = [a, null, b] the result is [a', null, b'], where a'
            // and b' come from the InterruptSensorData converter and the null slot stays null.
            if ( src.Sensors != null) {
                int count_Sensors = src.Sensors.Length;
                global::IxreLix.InterruptSensorData[] tmp_Sensors = new global::IxreLix.InterruptSensorData[count_Sensors];
                for(int ii_Sensors=0; ii_Sensors < count_Sensors ; ii_Sensors++) {
                global::IxreLix.InterruptSensorData tmp_Sensors_item = default(global::IxreLix.InterruptSensorData);
                if( src.Sensors[ii_Sensors] != null ) 
                {
                    tmp_Sensors_item = ((global::IxreLix.InterruptSensorData)IxreLix_Proxy_InterruptSensorData_TO_IxreLix_InterruptSensorData( src.Sensors[ii_Sensors] ));
                } else {
                    tmp_Sensors_item = null;
                }
                tmp_Sensors[ii_Sensors] = tmp_Sensors_item;}
                transformTo.Sensors = tmp_Sensors;
            } else {
                transformTo.Sensors = null;
            }
            if ( src.Value != null) {
                int count_Value = src.Value.Length;
                uint[] tmp_Value = new uint[count_Value];
                // Buffer.BlockCopy counts bytes, not elements, so the length passed is
                // Buffer.ByteLength of the source. Four uint values are 16 bytes. Source and
                // target have the same length and element type, so the copy always fits exactly.
                // An empty array copies zero bytes.
                Buffer.BlockCopy(src.Value , 0 , tmp_Value , 0 , Buffer.ByteLength(src.Value));
                transformTo.Value = tmp_Value;
            } else {
                transformTo.Value = null;
            }
            // Changes is copied as it stands, with no check against the contents of Sensors or
            // Value.
            transformTo.Changes = (src.Changes);
            return transformTo;
        }
        /// <summary>
        /// The same mapping toward the Proxy type. A null Sensors or Value array is skipped, so the
        /// Proxy field keeps its constructor value. A null element inside Sensors leaves its slot
        /// at default(Proxy.InterruptSensorData), so the positions of the other elements still
        /// match the source.
        /// </summary>
        public static object IxreLix_InterruptSensorBank_TO_IxreLix_Proxy_InterruptSensorBank(object transformFrom) {
            global::IxreLix.Proxy.InterruptSensorBank transformTo = new global::IxreLix.Proxy.InterruptSensorBank();
        
            global::IxreLix.InterruptSensorBank src = ((global::IxreLix.InterruptSensorBank)transformFrom);
        
            global::IxreLix.InterruptSensorData[] Sensors = src.Sensors;
            if (Sensors != null) {
                int count_Sensors = Sensors.Length;
                global::IxreLix.Proxy.InterruptSensorData[] tmp_Sensors = new global::IxreLix.Proxy.InterruptSensorData[count_Sensors];
                for(int ii_Sensors=0; ii_Sensors < count_Sensors ; ii_Sensors++) {
                    global::IxreLix.Proxy.InterruptSensorData tmp_Sensors_item = default(global::IxreLix.Proxy.InterruptSensorData);
                    global::IxreLix.InterruptSensorData src_Sensors_item = Sensors[ii_Sensors];
                    if( src_Sensors_item != null ) 
                    {
                        tmp_Sensors_item = ((global::IxreLix.Proxy.InterruptSensorData)IxreLix_InterruptSensorData_TO_IxreLix_Proxy_InterruptSensorData( src_Sensors_item ));
                    }
                    tmp_Sensors[ii_Sensors] = tmp_Sensors_item;
                }
                transformTo.Sensors = tmp_Sensors;
            }
            uint[] Value = src.Value;
            if (Value != null) {
                int count_Value = Value.Length;
                uint[] tmp_Value = new uint[count_Value];
                Buffer.BlockCopy(Value , 0 , tmp_Value , 0 , Buffer.ByteLength(Value));
                transformTo.Value = tmp_Value;
            }
            transformTo.Changes = (src.Changes);
            return transformTo;
        }
        /// <summary>
        /// Copies one interrupt sensor reading. Type is cast to the SensorType enum nested in
        /// IxreLix.SensorDefinition, and Port is cast to IxreLix.SensorPort. Both keep their
        /// numeric value. Value is assigned unchanged.
        /// </summary>
        public static object IxreLix_Proxy_InterruptSensorData_TO_IxreLix_InterruptSensorData(object transformFrom) {
            global::IxreLix.InterruptSensorData transformTo = new global::IxreLix.InterruptSensorData();
    
            global::IxreLix.Proxy.InterruptSensorData src = ((global::IxreLix.Proxy.InterruptSensorData)transformFrom);
    
            transformTo.Type = ((global::IxreLix.SensorDefinition.SensorType)src.Type);
            transformTo.Value = (src.Value);
            transformTo.Port = ((global::IxreLix.SensorPort)src.Port);
            return transformTo;
        }
        /// <summary>
        /// Mirror of the method above. Type is cast to the SensorType nested in
        /// Proxy.SensorDefinition and Port to Proxy.SensorPort. The same number therefore has to
        /// mean the same sensor in both enum pairs.
        /// </summary>
        public static object IxreLix_InterruptSensorData_TO_IxreLix_Proxy_InterruptSensorData(object transformFrom) {
            global::IxreLix.Proxy.InterruptSensorData transformTo = new global::IxreLix.Proxy.InterruptSensorData();
    
            global::IxreLix.InterruptSensorData src = ((global::IxreLix.InterruptSensorData)transformFrom);
    
            transformTo.Type = ((global::IxreLix.Proxy.SensorDefinition.SensorType)src.Type);
            transformTo.Value = (src.Value);
            transformTo.Port = ((global::IxreLix.Proxy.SensorPort)src.Port);
            return transformTo;
        }
        /// <summary>
        /// Converts the port sensor configuration. Sensors is converted element by element through
        /// the PortSensorData converter. AnalogValues and BinaryValues are copied as raw bytes, and
        /// Changes is copied by assignment.
        /// </summary>
        public static object IxreLix_Proxy_SensorConfig_TO_IxreLix_SensorConfig(object transformFrom) {
            global::IxreLix.SensorConfig transformTo = new global::IxreLix.SensorConfig();
    
            global::IxreLix.Proxy.SensorConfig src = ((global::IxreLix.Proxy.SensorConfig)transformFrom);
    
            if ( src.Sensors != null) {
                int count_Sensors = src.Sensors.Length;
                global::IxreLix.PortSensorData[] tmp_Sensors = new global::IxreLix.PortSensorData[count_Sensors];
                for(int ii_Sensors=0; ii_Sensors < count_Sensors ; ii_Sensors++) {
                global::IxreLix.PortSensorData tmp_Sensors_item = default(global::IxreLix.PortSensorData);
                if( src.Sensors[ii_Sensors] != null ) 
                {
                    tmp_Sensors_item = ((global::IxreLix.PortSensorData)IxreLix_Proxy_PortSensorData_TO_IxreLix_PortSensorData( src.Sensors[ii_Sensors] ));
                } else {
                    tmp_Sensors_item = null;
                }
                tmp_Sensors[ii_Sensors] = tmp_Sensors_item;}
                transformTo.Sensors = tmp_Sensors;
            } else {
                transformTo.Sensors = null;
            }
            if ( src.AnalogValues != null) {
                int count_AnalogValues = src.AnalogValues.Length;
                ushort[] tmp_AnalogValues = new ushort[count_AnalogValues];
                // ushort takes two bytes, so ten analog readings are copied as 20 bytes. The
                // target is allocated with the same element count, so ByteLength matches on both
                // sides.
                Buffer.BlockCopy(src.AnalogValues , 0 , tmp_AnalogValues , 0 , Buffer.ByteLength(src.AnalogValues));
                transformTo.AnalogValues = tmp_AnalogValues;
            } else {
                transformTo.AnalogValues = null;
            }
            if ( src.BinaryValues != null) {
                int count_BinaryValues = src.BinaryValues.Length;
                bool[] tmp_BinaryValues = new bool[count_BinaryValues];
                // A bool takes one byte in a .NET array, so Buffer.ByteLength equals the element
                // count here. Eight flags are copied as eight bytes, each true or false exactly as
                // in the source.
                Buffer.BlockCopy(src.BinaryValues , 0 , tmp_BinaryValues , 0 , Buffer.ByteLength(src.BinaryValues));
                transformTo.BinaryValues = tmp_BinaryValues;
            } else {
                transformTo.BinaryValues = null;
            }
            transformTo.Changes = (src.Changes);
            return transformTo;
        }
        /// <summary>
        /// Reverse of the SensorConfig conversion. It has the same element-by-element and byte-copy
        /// steps. A null Sensors, AnalogValues or BinaryValues is skipped rather than written as
        /// null.
        /// </summary>
        public static object IxreLix_SensorConfig_TO_IxreLix_Proxy_SensorConfig(object transformFrom) {
            global::IxreLix.Proxy.SensorConfig transformTo = new global::IxreLix.Proxy.SensorConfig();
        
            global::IxreLix.SensorConfig src = ((global::IxreLix.SensorConfig)transformFrom);
        
            global::IxreLix.PortSensorData[] Sensors = src.Sensors;
            if (Sensors != null) {
                int count_Sensors = Sensors.Length;
                global::IxreLix.Proxy.PortSensorData[] tmp_Sensors = new global::IxreLix.Proxy.PortSensorData[count_Sensors];
                for(int ii_Sensors=0; ii_Sensors < count_Sensors ; ii_Sensors++) {
                    global::IxreLix.Proxy.PortSensorData tmp_Sensors_item = default(global::IxreLix.Proxy.PortSensorData);
                    global::IxreLix.PortSensorData src_Sensors_item = Sensors[ii_Sensors];
                    if( src_Sensors_item != null ) 
                    {
                        tmp_Sensors_item = ((global::IxreLix.Proxy.PortSensorData)IxreLix_PortSensorData_TO_IxreLix_Proxy_PortSensorData( src_Sensors_item ));
                    }
                    tmp_Sensors[ii_Sensors] = tmp_Sensors_item;
                }
                transformTo.Sensors = tmp_Sensors;
            }
            ushort[] AnalogValues = src.AnalogValues;
            if (AnalogValues != null) {
                int count_AnalogValues = AnalogValues.Length;
                ushort[] tmp_AnalogValues = new ushort[count_AnalogValues];
                Buffer.BlockCopy(AnalogValues , 0 , tmp_AnalogValues , 0 , Buffer.ByteLength(AnalogValues));
                transformTo.AnalogValues = tmp_AnalogValues;
            }
            bool[] BinaryValues = src.BinaryValues;
            if (BinaryValues != null) {
                int count_BinaryValues = BinaryValues.Length;
                bool[] tmp_BinaryValues = new bool[count_BinaryValues];
                Buffer.BlockCopy(BinaryValues , 0 , tmp_BinaryValues , 0 , Buffer.ByteLength(BinaryValues));
                transformTo.BinaryValues = tmp_BinaryValues;
            }
            transformTo.Changes = (src.Changes);
            return transformTo;
        }
        /// <summary>
        /// Converts one port sensor reading. Type is cast through the SensorDefinition.SensorType
        /// enums of the two namespaces by numeric value. Value is assigned unchanged. Unlike
        /// InterruptSensorData, there is no Port field to carry.
        /// </summary>
        public static object IxreLix_Proxy_PortSensorData_TO_IxreLix_PortSensorData(object transformFrom) {
            global::IxreLix.PortSensorData transformTo = new global::IxreLix.PortSensorData();
    
            global::IxreLix.Proxy.PortSensorData src = ((global::IxreLix.Proxy.PortSensorData)transformFrom);
    
            transformTo.Type = ((global::IxreLix.SensorDefinition.SensorType)src.Type);
            transformTo.Value = (src.Value);
            return transformTo;
        }
        /// <summary>
        /// Mirror of the method above, producing a Proxy.PortSensorData. It uses the same numeric
        /// enum cast for Type and the same plain assignment for Value.
        /// </summary>
        public static object IxreLix_PortSensorData_TO_IxreLix_Proxy_PortSensorData(object transformFrom) {
            global::IxreLix.Proxy.PortSensorData transformTo = new global::IxreLix.Proxy.PortSensorData();
    
            global::IxreLix.PortSensorData src = ((global::IxreLix.PortSensorData)transformFrom);
    
            transformTo.Type = ((global::IxreLix.Proxy.SensorDefinition.SensorType)src.Type);
            transformTo.Value = (src.Value);
            return transformTo;
        }
        /// <summary>
        /// Converts only the Motors array. The result has the same length, and each non-null
        /// MotorData is rebuilt by the MotorData converter at the same index. A null element stays
        /// null and a null array gives a null Motors field.
        /// </summary>
        public static object IxreLix_Proxy_MotorConfig_TO_IxreLix_MotorConfig(object transformFrom) {
            global::IxreLix.MotorConfig transformTo = new global::IxreLix.MotorConfig();
    
            global::IxreLix.Proxy.MotorConfig src = ((global::IxreLix.Proxy.MotorConfig)transformFrom);
    
            if ( src.Motors != null) {
                int count_Motors = src.Motors.Length;
                global::IxreLix.MotorData[] tmp_Motors = new global::IxreLix.MotorData[count_Motors];
                for(int ii_Motors=0; ii_Motors < count_Motors ; ii_Motors++) {
                global::IxreLix.MotorData tmp_Motors_item = default(global::IxreLix.MotorData);
                if( src.Motors[ii_Motors] != null ) 
                {
                    tmp_Motors_item = ((global::IxreLix.MotorData)IxreLix_Proxy_MotorData_TO_IxreLix_MotorData( src.Motors[ii_Motors] ));
                } else {
                    tmp_Motors_item = null;
                }
                tmp_Motors[ii_Motors] = tmp_Motors_item;}
                transformTo.Motors = tmp_Motors;
            } else {
                transformTo.Motors = null;
            }
            return transformTo;
        }
        /// <summary>
        /// Reverse of the MotorConfig conversion. A null Motors array is skipped, and a null
        /// element leaves its slot at default(Proxy.MotorData).
        /// </summary>
        public static object IxreLix_MotorConfig_TO_IxreLix_Proxy_MotorConfig(object transformFrom) {
            global::IxreLix.Proxy.MotorConfig transformTo = new global::IxreLix.Proxy.MotorConfig();
        
            global::IxreLix.MotorConfig src = ((global::IxreLix.MotorConfig)transformFrom);
        
            global::IxreLix.MotorData[] Motors = src.Motors;
            if (Motors != null) {
                int count_Motors = Motors.Length;
                global::IxreLix.Proxy.MotorData[] tmp_Motors = new global::IxreLix.Proxy.MotorData[count_Motors];
                for(int ii_Motors=0; ii_Motors < count_Motors ; ii_Motors++) {
                    global::IxreLix.Proxy.MotorData tmp_Motors_item = default(global::IxreLix.Proxy.MotorData);
                    global::IxreLix.MotorData src_Motors_item = Motors[ii_Motors];
                    if( src_Motors_item != null ) 
                    {
                        tmp_Motors_item = ((global::IxreLix.Proxy.MotorData)IxreLix_MotorData_TO_IxreLix_Proxy_MotorData( src_Motors_item ));
                    }
                    tmp_Motors[ii_Motors] = tmp_Motors_item;
                }
                transformTo.Motors = tmp_Motors;
            }
            return transformTo;
        }
        /// <summary>
        /// Type and Value are both assigned without a cast. Unlike most fields in this class,
        /// neither goes through an enum conversion.
        /// </summary>
        public static object IxreLix_Proxy_MotorData_TO_IxreLix_MotorData(object transformFrom) {
            global::IxreLix.MotorData transformTo = new global::IxreLix.MotorData();
    
            global::IxreLix.Proxy.MotorData src = ((global::IxreLix.Proxy.MotorData)transformFrom);
    
            transformTo.Type = (src.Type);
            transformTo.Value = (src.Value);
            return transformTo;
        }
        public static object IxreLix_MotorData_TO_IxreLix_Proxy_MotorData(object transformFrom) {
            global::IxreLix.Proxy.MotorData transformTo = new global::IxreLix.Proxy.MotorData();
    
            global::IxreLix.MotorData src = ((global::IxreLix.MotorData)transformFrom);
    
            transformTo.Type = (src.Type);
            transformTo.Value = (src.Value);
            return transformTo;
        }
        /// <summary>
        /// Converts a subscribe request that adds a Sensors list to the fields inherited from the
        /// DSS SubscribeRequestType. The list is created with its capacity preset to the source
        /// count, and items are added in source order. Index i of the result therefore comes from
        /// index i of the source, and null entries are kept as null.
        /// </summary>
        public static object IxreLix_Proxy_CustomSubscribeRequestType_TO_IxreLix_CustomSubscribeRequestType(object transformFrom) {
            global::IxreLix.CustomSubscribeRequestType transformTo = new global::IxreLix.CustomSubscribeRequestType();
    
            global::IxreLix.Proxy.CustomSubscribeRequestType src = ((global::IxreLix.Proxy.CustomSubscribeRequestType)transformFrom);
    
            if ( src.Sensors != null) {
                int count_Sensors = src.Sensors.Count;
                System.Collections.Generic.List<global::IxreLix.SensorDefinition> tmp_Sensors = new System.Collections.Generic.List<global::IxreLix.SensorDefinition>( count_Sensors );
                for(int ii_Sensors=0; ii_Sensors < count_Sensors ; ii_Sensors++) {
                global::IxreLix.SensorDefinition tmp_Sensors_item = default(global::IxreLix.SensorDefinition);
                if( src.Sensors[ii_Sensors] != null ) 
                {
                    tmp_Sensors_item = ((global::IxreLix.SensorDefinition)IxreLix_Proxy_SensorDefinition_TO_IxreLix_SensorDefinition( src.Sensors[ii_Sensors] ));
                } else {
                    tmp_Sensors_item = null;
                }
                tmp_Sensors.Add(tmp_Sensors_item);}
                transformTo.Sensors = tmp_Sensors;
            } else {
                transformTo.Sensors = null;
            }
            (transformTo).Subscriber = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).Subscriber;
            (transformTo).Expiration = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).Expiration;
            (transformTo).NotificationCount = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).NotificationCount;
            // Subscriber, Expiration and NotificationCount are copied just above by reading both
            // objects as SubscribeRequestType. TypeFilter is a string array and gets its own fresh
            // copy, so a non-null filter is never shared between the two requests.
            if ( (src).TypeFilter != null) {
                int count_TypeFilter = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).TypeFilter.Length;
                string[] tmp_TypeFilter = new string[count_TypeFilter];
                ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).TypeFilter.CopyTo(tmp_TypeFilter,0);
                transformTo.TypeFilter = tmp_TypeFilter;
            } else {
                transformTo.TypeFilter = null;
            }
            return transformTo;
        }
        /// <summary>
        /// The same steps toward the Proxy request type. A null Sensors list adds nothing, and a
        /// null TypeFilter is skipped, so both keep the value the Proxy constructor set. A null
        /// item inside Sensors is added as default(Proxy.SensorDefinition), so the list count
        /// matches the source.
        /// </summary>
        public static object IxreLix_CustomSubscribeRequestType_TO_IxreLix_Proxy_CustomSubscribeRequestType(object transformFrom) {
            global::IxreLix.Proxy.CustomSubscribeRequestType transformTo = new global::IxreLix.Proxy.CustomSubscribeRequestType();
        
            global::IxreLix.CustomSubscribeRequestType src = ((global::IxreLix.CustomSubscribeRequestType)transformFrom);
        
            System.Collections.Generic.List<global::IxreLix.SensorDefinition> Sensors = src.Sensors;
            if (Sensors != null) {
                int count_Sensors = Sensors.Count;
                System.Collections.Generic.List<global::IxreLix.Proxy.SensorDefinition> tmp_Sensors = new System.Collections.Generic.List<global::IxreLix.Proxy.SensorDefinition>(count_Sensors);
                for(int ii_Sensors=0; ii_Sensors < count_Sensors ; ii_Sensors++) {
                    global::IxreLix.Proxy.SensorDefinition tmp_Sensors_item = default(global::IxreLix.Proxy.SensorDefinition);
                    global::IxreLix.SensorDefinition src_Sensors_item = Sensors[ii_Sensors];
                    if( src_Sensors_item != null ) 
                    {
                        tmp_Sensors_item = ((global::IxreLix.Proxy.SensorDefinition)IxreLix_SensorDefinition_TO_IxreLix_Proxy_SensorDefinition( src_Sensors_item ));
                    }
                    tmp_Sensors.Add(tmp_Sensors_item);
                }
                transformTo.Sensors = tmp_Sensors;
            }
            (transformTo).Subscriber = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).Subscriber;
            (transformTo).Expiration = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).Expiration;
            (transformTo).NotificationCount = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).NotificationCount;
            // TypeFilter is read and written through the SubscribeRequestType view of the objects.
            // The copy uses CopyTo into a new array of equal length, so an empty filter stays an
            // empty array rather than becoming null.
            string[] TypeFilter = ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)src).TypeFilter;
            if (TypeFilter != null) {
                int count_TypeFilter = TypeFilter.Length;
                string[] tmp_TypeFilter = new string[count_TypeFilter];
                TypeFilter.CopyTo(tmp_TypeFilter,0);
                ((global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).TypeFilter = tmp_TypeFilter;
            }
            return transformTo;
        }
        /// <summary>
        /// Maps a sensor definition by casting its three enums by numeric value: Type through
        /// SensorDefinition.SensorType, Port through SensorPort and Interrupt through
        /// InterruptPort. This converter is also called for each element of
        /// CustomSubscribeRequestType.Sensors and for VEXResetEncoder.Sensor, so a change here
        /// reaches both.
        /// </summary>
        public static object IxreLix_Proxy_SensorDefinition_TO_IxreLix_SensorDefinition(object transformFrom) {
            global::IxreLix.SensorDefinition transformTo = new global::IxreLix.SensorDefinition();
    
            global::IxreLix.Proxy.SensorDefinition src = ((global::IxreLix.Proxy.SensorDefinition)transformFrom);
    
            transformTo.Type = ((global::IxreLix.SensorDefinition.SensorType)src.Type);
            transformTo.Port = ((global::IxreLix.SensorPort)src.Port);
            transformTo.Interrupt = ((global::IxreLix.InterruptPort)src.Interrupt);
            return transformTo;
        }
        /// <summary>
        /// Mirror of the method above. All three enum fields are cast to their Proxy counterparts,
        /// and no range check is applied to any of them.
        /// </summary>
        public static object IxreLix_SensorDefinition_TO_IxreLix_Proxy_SensorDefinition(object transformFrom) {
            global::IxreLix.Proxy.SensorDefinition transformTo = new global::IxreLix.Proxy.SensorDefinition();
    
            global::IxreLix.SensorDefinition src = ((global::IxreLix.SensorDefinition)transformFrom);
    
            transformTo.Type = ((global::IxreLix.Proxy.SensorDefinition.SensorType)src.Type);
            transformTo.Port = ((global::IxreLix.Proxy.SensorPort)src.Port);
            transformTo.Interrupt = ((global::IxreLix.Proxy.InterruptPort)src.Interrupt);
            return transformTo;
        }
        /// <summary>
        /// Shared Proxy.DisconnectRequest returned for every service-to-Proxy conversion of this
        /// type. It is created once by the static field initializer and never replaced.
        /// </summary>
        private static global::IxreLix.Proxy.DisconnectRequest _cachedInstance0 = new global::IxreLix.Proxy.DisconnectRequest();
        
        /// <summary>
        /// Shared service-side DisconnectRequest returned for every Proxy-to-service conversion.
        /// </summary>
        private static global::IxreLix.DisconnectRequest _cachedInstance = new global::IxreLix.DisconnectRequest();
        /// <summary>
        /// Ignores transformFrom entirely, because no field is copied. Even a null argument or an
        /// object of another type returns the shared instance without an exception. Every call
        /// hands back the same object, so a change made to it is seen by all later callers.
        /// </summary>
        public static object IxreLix_Proxy_DisconnectRequest_TO_IxreLix_DisconnectRequest(object transformFrom) {
            return _cachedInstance;
        }
        /// <summary>
        /// The same shared-instance rule in the opposite direction: the argument is never read, and
        /// _cachedInstance0 is returned every time.
        /// </summary>
        public static object IxreLix_DisconnectRequest_TO_IxreLix_Proxy_DisconnectRequest(object transformFrom) {
            return _cachedInstance0;
        }
        /// <summary>
        /// Casts Port, Interrupt and Type between the two namespaces' enums by numeric value.
        /// Nothing is checked or limited, so a number with no named member passes through as it is.
        /// </summary>
        public static object IxreLix_Proxy_InterruptPortConfigData_TO_IxreLix_InterruptPortConfigData(object transformFrom) {
            global::IxreLix.InterruptPortConfigData transformTo = new global::IxreLix.InterruptPortConfigData();
    
            global::IxreLix.Proxy.InterruptPortConfigData src = ((global::IxreLix.Proxy.InterruptPortConfigData)transformFrom);
    
            transformTo.Port = ((global::IxreLix.SensorPort)src.Port);
            transformTo.Interrupt = ((global::IxreLix.InterruptPort)src.Interrupt);
            transformTo.Type = ((global::IxreLix.SensorDefinition.SensorType)src.Type);
            return transformTo;
        }
        public static object IxreLix_InterruptPortConfigData_TO_IxreLix_Proxy_InterruptPortConfigData(object transformFrom) {
            global::IxreLix.Proxy.InterruptPortConfigData transformTo = new global::IxreLix.Proxy.InterruptPortConfigData();
    
            global::IxreLix.InterruptPortConfigData src = ((global::IxreLix.InterruptPortConfigData)transformFrom);
    
            transformTo.Port = ((global::IxreLix.Proxy.SensorPort)src.Port);
            transformTo.Interrupt = ((global::IxreLix.Proxy.InterruptPort)src.Interrupt);
            transformTo.Type = ((global::IxreLix.Proxy.SensorDefinition.SensorType)src.Type);
            return transformTo;
        }
        /// <summary>
        /// The same numeric casts as the interrupt variant, for Port and Type only, since this type
        /// has no Interrupt field.
        /// </summary>
        public static object IxreLix_Proxy_PortConfigData_TO_IxreLix_PortConfigData(object transformFrom) {
            global::IxreLix.PortConfigData transformTo = new global::IxreLix.PortConfigData();
    
            global::IxreLix.Proxy.PortConfigData src = ((global::IxreLix.Proxy.PortConfigData)transformFrom);
    
            transformTo.Port = ((global::IxreLix.SensorPort)src.Port);
            transformTo.Type = ((global::IxreLix.SensorDefinition.SensorType)src.Type);
            return transformTo;
        }
        public static object IxreLix_PortConfigData_TO_IxreLix_Proxy_PortConfigData(object transformFrom) {
            global::IxreLix.Proxy.PortConfigData transformTo = new global::IxreLix.Proxy.PortConfigData();
    
            global::IxreLix.PortConfigData src = ((global::IxreLix.PortConfigData)transformFrom);
    
            transformTo.Port = ((global::IxreLix.Proxy.SensorPort)src.Port);
            transformTo.Type = ((global::IxreLix.Proxy.SensorDefinition.SensorType)src.Type);
            return transformTo;
        }
        /// <summary>
        /// Motor is cast between the two MotorPort enums by value. Type is assigned with no cast,
        /// so the two Type fields share a type or convert implicitly.
        /// </summary>
        public static object IxreLix_Proxy_MotorConfigData_TO_IxreLix_MotorConfigData(object transformFrom) {
            global::IxreLix.MotorConfigData transformTo = new global::IxreLix.MotorConfigData();
    
            global::IxreLix.Proxy.MotorConfigData src = ((global::IxreLix.Proxy.MotorConfigData)transformFrom);
    
            transformTo.Motor = ((global::IxreLix.MotorPort)src.Motor);
            transformTo.Type = (src.Type);
            return transformTo;
        }
        public static object IxreLix_MotorConfigData_TO_IxreLix_Proxy_MotorConfigData(object transformFrom) {
            global::IxreLix.Proxy.MotorConfigData transformTo = new global::IxreLix.Proxy.MotorConfigData();
    
            global::IxreLix.MotorConfigData src = ((global::IxreLix.MotorConfigData)transformFrom);
    
            transformTo.Motor = ((global::IxreLix.Proxy.MotorPort)src.Motor);
            transformTo.Type = (src.Type);
            return transformTo;
        }
        /// <summary>
        /// Shared Proxy.VEXSetConfiguration returned by the service-to-Proxy direction, created
        /// once during type initialization.
        /// </summary>
        private static global::IxreLix.Proxy.VEXSetConfiguration _cachedInstance2 = new global::IxreLix.Proxy.VEXSetConfiguration();
        
        private static global::IxreLix.VEXSetConfiguration _cachedInstance1 = new global::IxreLix.VEXSetConfiguration();
        /// <summary>
        /// Returns the one shared VEXSetConfiguration whatever is passed in, since no field is
        /// copied. Any data carried by the incoming object does not reach the result.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECSetConfiguration_TO_IxreLix_FENROTECSetConfiguration(object transformFrom) {
            return _cachedInstance1;
        }
        public static object IxreLix_FENROTECSetConfiguration_TO_IxreLix_Proxy_FENROTECSetConfiguration(object transformFrom) {
            return _cachedInstance2;
        }
        /// <summary>
        /// Shared Proxy.VEXCommand for the service-to-Proxy direction. The numeric suffixes pair
        /// up, so _cachedInstance3 is the service-side partner.
        /// </summary>
        private static global::IxreLix.Proxy.VEXCommand _cachedInstance4 = new global::IxreLix.Proxy.VEXCommand();
        
        private static global::IxreLix.VEXCommand _cachedInstance3 = new global::IxreLix.VEXCommand();
        /// <summary>
        /// Returns the shared VEXCommand without reading transformFrom. A null or mismatched
        /// argument is not detected here.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECCommand_TO_IxreLix_FENROTECCommand(object transformFrom) {
            return _cachedInstance3;
        }
        public static object IxreLix_FENROTECCommand_TO_IxreLix_Proxy_FENROTECCommand(object transformFrom) {
            return _cachedInstance4;
        }
        /// <summary>
        /// Rebuilds the Motors list of SetMotor commands in source order. The capacity is preset to
        /// the source count, so the list does not grow while it is filled. Each non-null item goes
        /// through the SetMotor converter, and null items are added as null.
        /// </summary>
        public static object IxreLix_Proxy_SetMotorList_TO_IxreLix_SetMotorList(object transformFrom) {
            global::IxreLix.SetMotorList transformTo = new global::IxreLix.SetMotorList();
    
            global::IxreLix.Proxy.SetMotorList src = ((global::IxreLix.Proxy.SetMotorList)transformFrom);
    
            if ( src.Motors != null) {
                int count_Motors = src.Motors.Count;
                System.Collections.Generic.List<global::IxreLix.SetMotor> tmp_Motors = new System.Collections.Generic.List<global::IxreLix.SetMotor>( count_Motors );
                for(int ii_Motors=0; ii_Motors < count_Motors ; ii_Motors++) {
                global::IxreLix.SetMotor tmp_Motors_item = default(global::IxreLix.SetMotor);
                if( src.Motors[ii_Motors] != null ) 
                {
                    tmp_Motors_item = ((global::IxreLix.SetMotor)IxreLix_Proxy_SetMotor_TO_IxreLix_SetMotor( src.Motors[ii_Motors] ));
                } else {
                    tmp_Motors_item = null;
                }
                tmp_Motors.Add(tmp_Motors_item);}
                transformTo.Motors = tmp_Motors;
            } else {
                transformTo.Motors = null;
            }
            return transformTo;
        }
        /// <summary>
        /// Reverse of the SetMotorList conversion. A null Motors list is skipped, while a null item
        /// still takes a place in the new list.
        /// </summary>
        public static object IxreLix_SetMotorList_TO_IxreLix_Proxy_SetMotorList(object transformFrom) {
            global::IxreLix.Proxy.SetMotorList transformTo = new global::IxreLix.Proxy.SetMotorList();
        
            global::IxreLix.SetMotorList src = ((global::IxreLix.SetMotorList)transformFrom);
        
            System.Collections.Generic.List<global::IxreLix.SetMotor> Motors = src.Motors;
            if (Motors != null) {
                int count_Motors = Motors.Count;
                System.Collections.Generic.List<global::IxreLix.Proxy.SetMotor> tmp_Motors = new System.Collections.Generic.List<global::IxreLix.Proxy.SetMotor>(count_Motors);
                for(int ii_Motors=0; ii_Motors < count_Motors ; ii_Motors++) {
                    global::IxreLix.Proxy.SetMotor tmp_Motors_item = default(global::IxreLix.Proxy.SetMotor);
                    global::IxreLix.SetMotor src_Motors_item = Motors[ii_Motors];
                    if( src_Motors_item != null ) 
                    {
                        tmp_Motors_item = ((global::IxreLix.Proxy.SetMotor)IxreLix_SetMotor_TO_IxreLix_Proxy_SetMotor( src_Motors_item ));
                    }
                    tmp_Motors.Add(tmp_Motors_item);
                }
                transformTo.Motors = tmp_Motors;
            }
            return transformTo;
        }
        /// <summary>
        /// Motor is cast between the MotorPort enums by value. Power is assigned with no clamping
        /// or scaling, so a Power of 150 arrives as 150.
        /// </summary>
        public static object IxreLix_Proxy_SetMotor_TO_IxreLix_SetMotor(object transformFrom) {
            global::IxreLix.SetMotor transformTo = new global::IxreLix.SetMotor();
    
            global::IxreLix.Proxy.SetMotor src = ((global::IxreLix.Proxy.SetMotor)transformFrom);
    
            transformTo.Motor = ((global::IxreLix.MotorPort)src.Motor);
            transformTo.Power = (src.Power);
            return transformTo;
        }
        public static object IxreLix_SetMotor_TO_IxreLix_Proxy_SetMotor(object transformFrom) {
            global::IxreLix.Proxy.SetMotor transformTo = new global::IxreLix.Proxy.SetMotor();
    
            global::IxreLix.SetMotor src = ((global::IxreLix.SetMotor)transformFrom);
    
            transformTo.Motor = ((global::IxreLix.Proxy.MotorPort)src.Motor);
            transformTo.Power = (src.Power);
            return transformTo;
        }
        /// <summary>
        /// Rebuilds the UpdatePorts list in order, converting each non-null SetOutputPort through
        /// its converter. A null list gives null, and a null item stays null at its position.
        /// </summary>
        public static object IxreLix_Proxy_SetOutputPortList_TO_IxreLix_SetOutputPortList(object transformFrom) {
            global::IxreLix.SetOutputPortList transformTo = new global::IxreLix.SetOutputPortList();
    
            global::IxreLix.Proxy.SetOutputPortList src = ((global::IxreLix.Proxy.SetOutputPortList)transformFrom);
    
            if ( src.UpdatePorts != null) {
                int count_UpdatePorts = src.UpdatePorts.Count;
                System.Collections.Generic.List<global::IxreLix.SetOutputPort> tmp_UpdatePorts = new System.Collections.Generic.List<global::IxreLix.SetOutputPort>( count_UpdatePorts );
                for(int ii_UpdatePorts=0; ii_UpdatePorts < count_UpdatePorts ; ii_UpdatePorts++) {
                global::IxreLix.SetOutputPort tmp_UpdatePorts_item = default(global::IxreLix.SetOutputPort);
                if( src.UpdatePorts[ii_UpdatePorts] != null ) 
                {
                    tmp_UpdatePorts_item = ((global::IxreLix.SetOutputPort)IxreLix_Proxy_SetOutputPort_TO_IxreLix_SetOutputPort( src.UpdatePorts[ii_UpdatePorts] ));
                } else {
                    tmp_UpdatePorts_item = null;
                }
                tmp_UpdatePorts.Add(tmp_UpdatePorts_item);}
                transformTo.UpdatePorts = tmp_UpdatePorts;
            } else {
                transformTo.UpdatePorts = null;
            }
            return transformTo;
        }
        /// <summary>
        /// Reverse of the SetOutputPortList conversion. A null UpdatePorts list is skipped, and
        /// items are added one for one, so the result count equals the source count.
        /// </summary>
        public static object IxreLix_SetOutputPortList_TO_IxreLix_Proxy_SetOutputPortList(object transformFrom) {
            global::IxreLix.Proxy.SetOutputPortList transformTo = new global::IxreLix.Proxy.SetOutputPortList();
        
            global::IxreLix.SetOutputPortList src = ((global::IxreLix.SetOutputPortList)transformFrom);
        
            System.Collections.Generic.List<global::IxreLix.SetOutputPort> UpdatePorts = src.UpdatePorts;
            if (UpdatePorts != null) {
                int count_UpdatePorts = UpdatePorts.Count;
                System.Collections.Generic.List<global::IxreLix.Proxy.SetOutputPort> tmp_UpdatePorts = new System.Collections.Generic.List<global::IxreLix.Proxy.SetOutputPort>(count_UpdatePorts);
                for(int ii_UpdatePorts=0; ii_UpdatePorts < count_UpdatePorts ; ii_UpdatePorts++) {
                    global::IxreLix.Proxy.SetOutputPort tmp_UpdatePorts_item = default(global::IxreLix.Proxy.SetOutputPort);
                    global::IxreLix.SetOutputPort src_UpdatePorts_item = UpdatePorts[ii_UpdatePorts];
                    if( src_UpdatePorts_item != null ) 
                    {
                        tmp_UpdatePorts_item = ((global::IxreLix.Proxy.SetOutputPort)IxreLix_SetOutputPort_TO_IxreLix_Proxy_SetOutputPort( src_UpdatePorts_item ));
                    }
                    tmp_UpdatePorts.Add(tmp_UpdatePorts_item);
                }
                transformTo.UpdatePorts = tmp_UpdatePorts;
            }
            return transformTo;
        }
        /// <summary>
        /// Port uses the SensorPort enum, the same one used for sensor inputs, and is cast by
        /// numeric value. State is assigned directly with no conversion.
        /// </summary>
        public static object IxreLix_Proxy_SetOutputPort_TO_IxreLix_SetOutputPort(object transformFrom) {
            global::IxreLix.SetOutputPort transformTo = new global::IxreLix.SetOutputPort();
    
            global::IxreLix.Proxy.SetOutputPort src = ((global::IxreLix.Proxy.SetOutputPort)transformFrom);
    
            transformTo.Port = ((global::IxreLix.SensorPort)src.Port);
            transformTo.State = (src.State);
            return transformTo;
        }
        public static object IxreLix_SetOutputPort_TO_IxreLix_Proxy_SetOutputPort(object transformFrom) {
            global::IxreLix.Proxy.SetOutputPort transformTo = new global::IxreLix.Proxy.SetOutputPort();
    
            global::IxreLix.SetOutputPort src = ((global::IxreLix.SetOutputPort)transformFrom);
    
            transformTo.Port = ((global::IxreLix.Proxy.SensorPort)src.Port);
            transformTo.State = (src.State);
            return transformTo;
        }
        /// <summary>
        /// Status is assigned as it stands. ErrorCode moves from
        /// IxreLix.Proxy.VEXResponse.VEXErrorCode, nested in the Proxy response, to
        /// IxreLix.VEXHelper.VEXErrorCode on the service side. The cast keeps the number, so each
        /// error has to carry the same number in both enums to keep its meaning.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECResponse_TO_IxreLix_FENROTECResponse(object transformFrom) {
            global::IxreLix.VEXResponse transformTo = new global::IxreLix.VEXResponse();
    
            global::IxreLix.Proxy.VEXResponse src = ((global::IxreLix.Proxy.VEXResponse)transformFrom);
    
            transformTo.Status = (src.Status);
            transformTo.ErrorCode = ((global::IxreLix.VEXHelper.VEXErrorCode)src.ErrorCode);
            return transformTo;
        }
        /// <summary>
        /// Mirror of the method above. The service-side error code is cast back into the
        /// VEXErrorCode nested in Proxy.VEXResponse.
        /// </summary>
        public static object IxreLix_FENROTECResponse_TO_IxreLix_Proxy_FENROTECResponse(object transformFrom) {
            global::IxreLix.Proxy.VEXResponse transformTo = new global::IxreLix.Proxy.VEXResponse();
    
            global::IxreLix.VEXResponse src = ((global::IxreLix.VEXResponse)transformFrom);
    
            transformTo.Status = (src.Status);
            transformTo.ErrorCode = ((global::IxreLix.Proxy.VEXResponse.VEXErrorCode)src.ErrorCode);
            return transformTo;
        }
        /// <summary>
        /// Shared Proxy.InternalSetOutputsRequest for the service-to-Proxy direction, initialized
        /// before the static constructor body runs.
        /// </summary>
        private static global::IxreLix.Proxy.InternalSetOutputsRequest _cachedInstance6 = new global::IxreLix.Proxy.InternalSetOutputsRequest();
        
        private static global::IxreLix.InternalSetOutputsRequest _cachedInstance5 = new global::IxreLix.InternalSetOutputsRequest();
        /// <summary>
        /// Returns the shared InternalSetOutputsRequest regardless of the argument, because no
        /// field is copied. The same object comes back from every call.
        /// </summary>
        public static object IxreLix_Proxy_InternalSetOutputsRequest_TO_IxreLix_InternalSetOutputsRequest(object transformFrom) {
            return _cachedInstance5;
        }
        public static object IxreLix_InternalSetOutputsRequest_TO_IxreLix_Proxy_InternalSetOutputsRequest(object transformFrom) {
            return _cachedInstance6;
        }
        /// <summary>
        /// Shared Proxy.VEXCategories for the service-to-Proxy direction.
        /// </summary>
        private static global::IxreLix.Proxy.VEXCategories _cachedInstance8 = new global::IxreLix.Proxy.VEXCategories();
        
        private static global::IxreLix.VEXCategories _cachedInstance7 = new global::IxreLix.VEXCategories();
        /// <summary>
        /// Returns the shared VEXCategories and does not read transformFrom. Two different inputs
        /// therefore give the identical object.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECCategories_TO_IxreLix_FENROTECCategories(object transformFrom) {
            return _cachedInstance7;
        }
        public static object IxreLix_FENROTECCategories_TO_IxreLix_Proxy_FENROTECCategories(object transformFrom) {
            return _cachedInstance8;
        }
        /// <summary>
        /// Shared Proxy.VEXControllerResponse for the service-to-Proxy direction.
        /// </summary>
        private static global::IxreLix.Proxy.VEXControllerResponse _cachedInstance10 = new global::IxreLix.Proxy.VEXControllerResponse();
        
        private static global::IxreLix.VEXControllerResponse _cachedInstance9 = new global::IxreLix.VEXControllerResponse();
        /// <summary>
        /// Returns the shared VEXControllerResponse whatever is passed in. Unlike VEXResponse, no
        /// Status or ErrorCode is copied for this type.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECControllerResponse_TO_IxreLix_FENROTECControllerResponse(object transformFrom) {
            return _cachedInstance9;
        }
        public static object IxreLix_FENROTECControllerResponse_TO_IxreLix_Proxy_FENROTECControllerResponse(object transformFrom) {
            return _cachedInstance10;
        }
        /// <summary>
        /// Shared Proxy.ReplaceState for the service-to-Proxy direction.
        /// </summary>
        private static global::IxreLix.Proxy.ReplaceState _cachedInstance12 = new global::IxreLix.Proxy.ReplaceState();
        
        private static global::IxreLix.ReplaceState _cachedInstance11 = new global::IxreLix.ReplaceState();
        /// <summary>
        /// Returns the shared, empty ReplaceState rather than a converted copy. Nothing carried by
        /// the incoming object, including any state it holds, reaches the result.
        /// </summary>
        public static object IxreLix_Proxy_ReplaceState_TO_IxreLix_ReplaceState(object transformFrom) {
            return _cachedInstance11;
        }
        public static object IxreLix_ReplaceState_TO_IxreLix_Proxy_ReplaceState(object transformFrom) {
            return _cachedInstance12;
        }
        /// <summary>
        /// Shared Proxy.SensorNotify for the service-to-Proxy direction.
        /// </summary>
        private static global::IxreLix.Proxy.SensorNotify _cachedInstance14 = new global::IxreLix.Proxy.SensorNotify();
        
        private static global::IxreLix.SensorNotify _cachedInstance13 = new global::IxreLix.SensorNotify();
        /// <summary>
        /// Returns the shared SensorNotify without reading the argument. Any notification content
        /// on the incoming object is not carried across by this converter.
        /// </summary>
        public static object IxreLix_Proxy_SensorNotify_TO_IxreLix_SensorNotify(object transformFrom) {
            return _cachedInstance13;
        }
        public static object IxreLix_SensorNotify_TO_IxreLix_Proxy_SensorNotify(object transformFrom) {
            return _cachedInstance14;
        }
        /// <summary>
        /// Copies the Ports and Interrupts arrays first, then the Status and ErrorCode part that
        /// the response shares with VEXResponse. That part is read through the Proxy.VEXResponse
        /// view of src, and the error code is cast to VEXHelper.VEXErrorCode as in the plain
        /// VEXResponse converter.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECResponseGetAllInput_TO_IxreLix_FENROTECResponseGetAllInput(object transformFrom) {
            global::IxreLix.VEXResponseGetAllInput transformTo = new global::IxreLix.VEXResponseGetAllInput();
    
            global::IxreLix.Proxy.VEXResponseGetAllInput src = ((global::IxreLix.Proxy.VEXResponseGetAllInput)transformFrom);
    
            if ( src.Ports != null) {
                int count_Ports = src.Ports.Length;
                ushort[] tmp_Ports = new ushort[count_Ports];
                // Ports holds ushort values of two bytes each, and Interrupts below holds uint
                // values of four bytes each. For 8 ports and 2 interrupts, BlockCopy moves 16 and
                // 8 bytes.
                Buffer.BlockCopy(src.Ports , 0 , tmp_Ports , 0 , Buffer.ByteLength(src.Ports));
                transformTo.Ports = tmp_Ports;
            } else {
                transformTo.Ports = null;
            }
            if ( src.Interrupts != null) {
                int count_Interrupts = src.Interrupts.Length;
                uint[] tmp_Interrupts = new uint[count_Interrupts];
                Buffer.BlockCopy(src.Interrupts , 0 , tmp_Interrupts , 0 , Buffer.ByteLength(src.Interrupts));
                transformTo.Interrupts = tmp_Interrupts;
            } else {
                transformTo.Interrupts = null;
            }
            (transformTo).Status = ((global::IxreLix.Proxy.VEXResponse)src).Status;
            (transformTo).ErrorCode = (global::IxreLix.VEXHelper.VEXErrorCode)((global::IxreLix.Proxy.VEXResponse)src).ErrorCode;
            return transformTo;
        }
        /// <summary>
        /// Reverse of the method above. Null arrays are skipped, and the Status and ErrorCode part
        /// is written through the Proxy.VEXResponse view of the new object.
        /// </summary>
        public static object IxreLix_FENROTECResponseGetAllInput_TO_IxreLix_Proxy_FENROTECResponseGetAllInput(object transformFrom) {
            global::IxreLix.Proxy.VEXResponseGetAllInput transformTo = new global::IxreLix.Proxy.VEXResponseGetAllInput();
        
            global::IxreLix.VEXResponseGetAllInput src = ((global::IxreLix.VEXResponseGetAllInput)transformFrom);
        
            ushort[] Ports = src.Ports;
            if (Ports != null) {
                int count_Ports = Ports.Length;
                ushort[] tmp_Ports = new ushort[count_Ports];
                Buffer.BlockCopy(Ports , 0 , tmp_Ports , 0 , Buffer.ByteLength(Ports));
                transformTo.Ports = tmp_Ports;
            }
            uint[] Interrupts = src.Interrupts;
            if (Interrupts != null) {
                int count_Interrupts = Interrupts.Length;
                uint[] tmp_Interrupts = new uint[count_Interrupts];
                Buffer.BlockCopy(Interrupts , 0 , tmp_Interrupts , 0 , Buffer.ByteLength(Interrupts));
                transformTo.Interrupts = tmp_Interrupts;
            }
            ((global::IxreLix.Proxy.VEXResponse)transformTo).Status = (src).Status;
            ((global::IxreLix.Proxy.VEXResponse)transformTo).ErrorCode = (global::IxreLix.Proxy.VEXResponse.VEXErrorCode)(src).ErrorCode;
            return transformTo;
        }
        /// <summary>
        /// ErrorMessage is assigned as it stands. Status and ErrorCode follow the same rules as the
        /// VEXResponse converter, so the error number is kept across the enum cast.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECResponseException_TO_IxreLix_FENROTECResponseException(object transformFrom) {
            global::IxreLix.VEXResponseException transformTo = new global::IxreLix.VEXResponseException();
    
            global::IxreLix.Proxy.VEXResponseException src = ((global::IxreLix.Proxy.VEXResponseException)transformFrom);
    
            transformTo.ErrorMessage = (src.ErrorMessage);
            (transformTo).Status = ((global::IxreLix.Proxy.VEXResponse)src).Status;
            (transformTo).ErrorCode = (global::IxreLix.VEXHelper.VEXErrorCode)((global::IxreLix.Proxy.VEXResponse)src).ErrorCode;
            return transformTo;
        }
        /// <summary>
        /// Mirror of the method above. It writes ErrorMessage, then Status and the cast error code,
        /// through the Proxy.VEXResponse view of the result.
        /// </summary>
        public static object IxreLix_FENROTECResponseException_TO_IxreLix_Proxy_FENROTECResponseException(object transformFrom) {
            global::IxreLix.Proxy.VEXResponseException transformTo = new global::IxreLix.Proxy.VEXResponseException();
        
            global::IxreLix.VEXResponseException src = ((global::IxreLix.VEXResponseException)transformFrom);
        
            transformTo.ErrorMessage = (src.ErrorMessage);
            ((global::IxreLix.Proxy.VEXResponse)transformTo).Status = (src).Status;
            ((global::IxreLix.Proxy.VEXResponse)transformTo).ErrorCode = (global::IxreLix.Proxy.VEXResponse.VEXErrorCode)(src).ErrorCode;
            return transformTo;
        }
        /// <summary>
        /// Carries only the connection status. It is cast by value to VEXConnectionStatus, the same
        /// enum used for VEXState.Connected.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECStatusNotification_TO_IxreLix_FENROTECStatusNotification(object transformFrom) {
            global::IxreLix.VEXStatusNotification transformTo = new global::IxreLix.VEXStatusNotification();
    
            global::IxreLix.Proxy.VEXStatusNotification src = ((global::IxreLix.Proxy.VEXStatusNotification)transformFrom);
    
            transformTo.Status = ((global::IxreLix.VEXConnectionStatus)src.Status);
            return transformTo;
        }
        /// <summary>
        /// Casts the status into Proxy.FENROTECConnectionStatus, the same enum as the Proxy
        /// VEXState.Connected field, so both messages report a connection state with the same
        /// numbers.
        /// </summary>
        public static object IxreLix_FENROTECStatusNotification_TO_IxreLix_Proxy_FENROTECStatusNotification(object transformFrom) {
            global::IxreLix.Proxy.VEXStatusNotification transformTo = new global::IxreLix.Proxy.VEXStatusNotification();
    
            global::IxreLix.VEXStatusNotification src = ((global::IxreLix.VEXStatusNotification)transformFrom);
    
            transformTo.Status = ((global::IxreLix.Proxy.FENROTECConnectionStatus)src.Status);
            return transformTo;
        }
        /// <summary>
        /// Has no fields of its own, so only the VEXResponse part is copied. Unlike the field-less
        /// types with shared instances, it still builds a new object on each call, because Status
        /// and ErrorCode vary.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECResponseSetConfiguration_TO_IxreLix_FENROTECResponseSetConfiguration(object transformFrom) {
            global::IxreLix.VEXResponseSetConfiguration transformTo = new global::IxreLix.VEXResponseSetConfiguration();
    
            global::IxreLix.Proxy.VEXResponseSetConfiguration src = ((global::IxreLix.Proxy.VEXResponseSetConfiguration)transformFrom);
    
            (transformTo).Status = ((global::IxreLix.Proxy.VEXResponse)src).Status;
            (transformTo).ErrorCode = (global::IxreLix.VEXHelper.VEXErrorCode)((global::IxreLix.Proxy.VEXResponse)src).ErrorCode;
            return transformTo;
        }
        public static object IxreLix_FENROTECResponseSetConfiguration_TO_IxreLix_Proxy_FENROTECResponseSetConfiguration(object transformFrom) {
            global::IxreLix.Proxy.VEXResponseSetConfiguration transformTo = new global::IxreLix.Proxy.VEXResponseSetConfiguration();
        
            global::IxreLix.VEXResponseSetConfiguration src = ((global::IxreLix.VEXResponseSetConfiguration)transformFrom);
        
            ((global::IxreLix.Proxy.VEXResponse)transformTo).Status = (src).Status;
            ((global::IxreLix.Proxy.VEXResponse)transformTo).ErrorCode = (global::IxreLix.Proxy.VEXResponse.VEXErrorCode)(src).ErrorCode;
            return transformTo;
        }
        /// <summary>
        /// Motors is an int array copied as raw bytes, four bytes per entry, so six motor values
        /// are 24 bytes. The result has the same length as the source, and no entry is checked or
        /// limited.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECSetAllMotors_TO_IxreLix_FENROTECSetAllMotors(object transformFrom) {
            global::IxreLix.VEXSetAllMotors transformTo = new global::IxreLix.VEXSetAllMotors();
    
            global::IxreLix.Proxy.VEXSetAllMotors src = ((global::IxreLix.Proxy.VEXSetAllMotors)transformFrom);
    
            if ( src.Motors != null) {
                int count_Motors = src.Motors.Length;
                int[] tmp_Motors = new int[count_Motors];
                Buffer.BlockCopy(src.Motors , 0 , tmp_Motors , 0 , Buffer.ByteLength(src.Motors));
                transformTo.Motors = tmp_Motors;
            } else {
                transformTo.Motors = null;
            }
            return transformTo;
        }
        public static object IxreLix_FENROTECSetAllMotors_TO_IxreLix_Proxy_FENROTECSetAllMotors(object transformFrom) {
            global::IxreLix.Proxy.VEXSetAllMotors transformTo = new global::IxreLix.Proxy.VEXSetAllMotors();
        
            global::IxreLix.VEXSetAllMotors src = ((global::IxreLix.VEXSetAllMotors)transformFrom);
        
            int[] Motors = src.Motors;
            if (Motors != null) {
                int count_Motors = Motors.Length;
                int[] tmp_Motors = new int[count_Motors];
                Buffer.BlockCopy(Motors , 0 , tmp_Motors , 0 , Buffer.ByteLength(Motors));
                transformTo.Motors = tmp_Motors;
            }
            return transformTo;
        }
        /// <summary>
        /// Bits is a bool array copied one byte per element. Twelve flags become a new
        /// twelve-element array with the same true and false pattern, and null stays null.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECSetAllPorts_TO_IxreLix_FENROTECSetAllPorts(object transformFrom) {
            global::IxreLix.VEXSetAllPorts transformTo = new global::IxreLix.VEXSetAllPorts();
    
            global::IxreLix.Proxy.VEXSetAllPorts src = ((global::IxreLix.Proxy.VEXSetAllPorts)transformFrom);
    
            if ( src.Bits != null) {
                int count_Bits = src.Bits.Length;
                bool[] tmp_Bits = new bool[count_Bits];
                Buffer.BlockCopy(src.Bits , 0 , tmp_Bits , 0 , Buffer.ByteLength(src.Bits));
                transformTo.Bits = tmp_Bits;
            } else {
                transformTo.Bits = null;
            }
            return transformTo;
        }
        /// <summary>
        /// Reverse of the method above. A null Bits array is skipped, so the Proxy field keeps its
        /// constructor value.
        /// </summary>
        public static object IxreLix_FENROTECSetAllPorts_TO_IxreLix_Proxy_FENROTECSetAllPorts(object transformFrom) {
            global::IxreLix.Proxy.VEXSetAllPorts transformTo = new global::IxreLix.Proxy.VEXSetAllPorts();
        
            global::IxreLix.VEXSetAllPorts src = ((global::IxreLix.VEXSetAllPorts)transformFrom);
        
            bool[] Bits = src.Bits;
            if (Bits != null) {
                int count_Bits = Bits.Length;
                bool[] tmp_Bits = new bool[count_Bits];
                Buffer.BlockCopy(Bits , 0 , tmp_Bits , 0 , Buffer.ByteLength(Bits));
                transformTo.Bits = tmp_Bits;
            }
            return transformTo;
        }
        /// <summary>
        /// Shared Proxy.VEXGetAllInput for the service-to-Proxy direction.
        /// </summary>
        private static global::IxreLix.Proxy.VEXGetAllInput _cachedInstance16 = new global::IxreLix.Proxy.VEXGetAllInput();
        
        private static global::IxreLix.VEXGetAllInput _cachedInstance15 = new global::IxreLix.VEXGetAllInput();
        /// <summary>
        /// Returns the shared VEXGetAllInput without reading transformFrom. The request has no
        /// copied fields, and the data comes back in VEXResponseGetAllInput, which is converted
        /// field by field above.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECGetAllInput_TO_IxreLix_FENROTECGetAllInput(object transformFrom) {
            return _cachedInstance15;
        }
        public static object IxreLix_FENROTECGetAllInput_TO_IxreLix_Proxy_FENROTECGetAllInput(object transformFrom) {
            return _cachedInstance16;
        }
        /// <summary>
        /// Converts the Sensor definition through the SensorDefinition converter when it is
        /// present, and a null Sensor stays null. PresetValue is copied unchanged, with no range
        /// check.
        /// </summary>
        public static object IxreLix_Proxy_FENROTECResetEncoder_TO_IxreLix_FENROTECResetEncoder(object transformFrom) {
            global::IxreLix.VEXResetEncoder transformTo = new global::IxreLix.VEXResetEncoder();
    
            global::IxreLix.Proxy.VEXResetEncoder src = ((global::IxreLix.Proxy.VEXResetEncoder)transformFrom);
    
            if( src.Sensor != null ) 
            {
                transformTo.Sensor = ((global::IxreLix.SensorDefinition)IxreLix_Proxy_SensorDefinition_TO_IxreLix_SensorDefinition( src.Sensor ));
            } else {
                transformTo.Sensor = null;
            }
            transformTo.PresetValue = (src.PresetValue);
            return transformTo;
        }
        /// <summary>
        /// Reverse of the method above. A null Sensor is skipped, so the Proxy result keeps its
        /// constructor value for that field, while PresetValue is always assigned.
        /// </summary>
        public static object IxreLix_FENROTECResetEncoder_TO_IxreLix_Proxy_FENROTECResetEncoder(object transformFrom) {
            global::IxreLix.Proxy.VEXResetEncoder transformTo = new global::IxreLix.Proxy.VEXResetEncoder();
        
            global::IxreLix.VEXResetEncoder src = ((global::IxreLix.VEXResetEncoder)transformFrom);
        
            global::IxreLix.SensorDefinition Sensor = src.Sensor;
            if (Sensor != null) {
                transformTo.Sensor = ((global::IxreLix.Proxy.SensorDefinition)IxreLix_SensorDefinition_TO_IxreLix_Proxy_SensorDefinition(Sensor));
            }
            transformTo.PresetValue = (src.PresetValue);
            return transformTo;
        }
    }
    
    
    #pragma warning restore 1591
}
