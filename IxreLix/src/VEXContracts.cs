using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using W3C.Soap;

namespace IxreLix
{
    /// <summary>
    /// Error reply sent back in place of a normal controller response; the message text is carried
    /// in the response's Data bytes.
    /// </summary>
    [DataContract]
    public class VEXResponseException : VEXResponse
    {

        /// <summary>
        /// Parameterless form for serialization; it has no command and carries no message.
        /// </summary>
        public VEXResponseException()
            : base(VEXHelper.VEXCommandCode.None, 0)
        {
        }

        /// <summary>
        /// Uses the exception's Message only; the stack trace and inner exceptions are not carried.
        /// </summary>
        public VEXResponseException(VEXCommand cmd, Exception ex)
            : base(cmd.VEXCommandCode, 0)
        {
            // The buffer is sized one byte longer than the message text.
            this.Data = VEXHelper.StringToData(ex.Message, ex.Message.Length + 1);
        }

        public VEXResponseException(VEXCommand cmd, string errorMessage)
            : base(cmd.VEXCommandCode, 0)
        {
            Data = VEXHelper.StringToData(errorMessage, errorMessage.Length + 1);
        }

        [DataMember]
        [Description("The error message text string.")]
        public string ErrorMessage
        {
            get
            {
                // Data that is null or shorter than two bytes reads back as an empty string rather
                // than being decoded.
                if (Data == null || Data.Length < 2)
                    return string.Empty;

                return VEXHelper.DataToString(Data, 0);
            }
            set
            {
                // Same sizing as the constructors: one byte longer than the text.
                Data = VEXHelper.StringToData(value, value.Length + 1);
            }
        }
    }

#if OLDER_COPY
    /// <summary>
    /// One sensor port's reading. How the value is stored and read depends on Type, so set Type
    /// before Value.
    /// </summary>
    [DataContract]
    public class PortSensorData
    {
        SensorDefinition.SensorType _type = SensorDefinition.SensorType.None;

        [DataMember]
        public SensorDefinition.SensorType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        ushort _value = 0;

        [DataMember]
        public ushort Value
        {
            get
            {
                // Switch-type sensors read back as 0 or 0xffff only. Analog-type sensors return
                // the raw reading. Any other type, including None, reads as 0.
                switch (Type)
                {

                    case SensorDefinition.SensorType.DigitalInput:
                    case SensorDefinition.SensorType.DigitalOutput:
                    case SensorDefinition.SensorType.Button:
                    case SensorDefinition.SensorType.Limit:
                    case SensorDefinition.SensorType.Encoder:
                        {

                            return _value == 0 ? (ushort)0 : (ushort)0xffff;
                        }

                    case SensorDefinition.SensorType.Sonar:
                    case SensorDefinition.SensorType.AnalogInput:
                    case SensorDefinition.SensorType.LightSensor:
                    case SensorDefinition.SensorType.Potentiometer:
                    case SensorDefinition.SensorType.Gyro:
                    case SensorDefinition.SensorType.Accelerometer:
                        {
                            return _value;
                        }

                    default:
                        {
                            return 0;
                        }
                }
            }
            set
            {
                // Writes are normalised by Type. Any nonzero value on a switch-type sensor is
                // stored as 0xffff. Analog types store the value as given. For None, or a type not
                // listed here, the write is ignored.
                switch (Type)
                {

                    case SensorDefinition.SensorType.DigitalInput:
                    case SensorDefinition.SensorType.DigitalOutput:
                    case SensorDefinition.SensorType.Button:
                    case SensorDefinition.SensorType.Limit:
                    case SensorDefinition.SensorType.Encoder:
                        {

                            _value = value == 0 ? (ushort)0 : (ushort)0xffff;
                            break;
                        }

                    case SensorDefinition.SensorType.Sonar:
                    case SensorDefinition.SensorType.AnalogInput:
                    case SensorDefinition.SensorType.LightSensor:
                    case SensorDefinition.SensorType.Potentiometer:
                    case SensorDefinition.SensorType.Gyro:
                    case SensorDefinition.SensorType.Accelerometer:
                        {
                            _value = value;
                            break;
                        }
                }
            }
        }
    }
#endif

#if OLDER_COPY
    /// <summary>
    /// Bank of 16 sensor ports, indexed from 0, with a bitmask recording which ports changed.
    /// </summary>
    [DataContract]
    public class SensorConfig
    {
        /// <summary>
        /// Every slot is filled so the loops below never see a null entry; each new entry starts as
        /// type None.
        /// </summary>
        public SensorConfig()
        {
            _sensor[0] = new PortSensorData();
            _sensor[1] = new PortSensorData();
            _sensor[2] = new PortSensorData();
            _sensor[3] = new PortSensorData();
            _sensor[4] = new PortSensorData();
            _sensor[5] = new PortSensorData();
            _sensor[6] = new PortSensorData();
            _sensor[7] = new PortSensorData();
            _sensor[8] = new PortSensorData();
            _sensor[9] = new PortSensorData();
            _sensor[10] = new PortSensorData();
            _sensor[11] = new PortSensorData();
            _sensor[12] = new PortSensorData();
            _sensor[13] = new PortSensorData();
            _sensor[14] = new PortSensorData();
            _sensor[15] = new PortSensorData();
        }

        PortSensorData[] _sensor = new PortSensorData[16];

        [DataMember]
        public PortSensorData[] Sensors
        {
            get
            {
                return _sensor;
            }

            set
            {
                _sensor = value;
            }
        }

        /// <summary>
        /// The port must be 0..15. The stored value still passes through the Type-based
        /// normalisation in PortSensorData.Value.
        /// </summary>
        public void SetAnalogValue(int port, ushort value)
        {
            this._sensor[port].Value = value;
        }

        [DataMember]
        public ushort[] AnalogValues
        {
            get
            {
                ushort[] vals = new ushort[16];
                // Always builds a fresh 16-element copy, so editing the returned array does not
                // change the ports.
                for (int i = 0; i < 16; ++i)
                {
                    vals[i] = _sensor[i].Value;
                }

                return vals;
            }
            set
            {
                // Only the first 16 entries are used, and ports past the end of a shorter array
                // keep their values.
                for (int i = 0; i < value.Length && i < 16; ++i)
                {
                    this._sensor[i].Value = value[i];
                }
            }
        }

        /// <summary>
        /// True is written as 1, which a switch-type port stores as 0xffff and an analog port
        /// stores as 1. On a None port the write is dropped.
        /// </summary>
        public void SetBinaryValue(int port, bool value)
        {
            this._sensor[port].Value = (ushort)(value ? 1 : 0);
        }

        [DataMember]
        public bool[] BinaryValues
        {
            get
            {
                bool[] vals = new bool[16];
                for (int i = 0; i < 16; ++i)
                {
                    // Any nonzero reading counts as true, so an analog port reads true whenever
                    // its value is above 0.
                    vals[i] = (_sensor[i].Value == 0 ? false : true);
                }

                return vals;
            }
            set
            {
                for (int i = 0; i < value.Length && i < 16; ++i)
                {
                    this._sensor[i].Value = (ushort)(value[i] ? 1 : 0);
                }
            }
        }

        uint _changes = 0;

        [DataMember]
        public uint Changes
        {
            get
            {
                return _changes;
            }
            set
            {
                _changes = value;
            }
        }

        /// <summary>
        /// Bit n marks port n. For example, port 3 sets 0x8, which is Change4. The bits accumulate
        /// until Changes is reassigned.
        /// </summary>
        public void SetChanged(int port)
        {
            _changes |= (1u << port);
        }

        /// <summary>
        /// ChangeN is bit N-1, which matches SetChanged's zero-based port numbering.
        /// </summary>
        [Flags]
        public enum Mask : uint
        {
            Change1 = 0x00000001,
            Change2 = 0x00000002,
            Change3 = 0x00000004,
            Change4 = 0x00000008,
            Change5 = 0x00000010,
            Change6 = 0x00000020,
            Change7 = 0x00000040,
            Change8 = 0x00000080,
            Change9 = 0x00000100,
            Change10 = 0x00000200,
            Change11 = 0x00000400,
            Change12 = 0x00000800,
            Change13 = 0x00001000,
            Change14 = 0x00002000,
            Change15 = 0x00004000,
            Change16 = 0x00008000,
        }
    };
#endif

    /// <summary>
    /// Contract Class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// Unique DSS Contract Identifier for the service
        /// </summary>
        public const String Identifier = "http://schemas.ixrelix.com/2011/09/fenrotec.html";

        /// <summary>
        /// Constructor
        /// </summary>
        public Contract() { }
    }

    /// <summary>
    /// VEX Operations Port
    /// </summary>
    [ServicePort()]
    public class VEXOperations : 
        PortSet
        <
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get, 
        HttpGet,
        HttpPost,
        Update,
        DisconnectFromHardware,
        SelectiveInterruptConfigure,
        SelectivePortConfigure,
        SelectiveMotorConfigure,
        SelectiveSubscribe,
        Subscribe,
        UpdateStatus,
        ConfigureRequest,
        SetAllMotorsRequest,
        SetMotorRequest,
        SetAllPortsRequest,
        SetOutputPortRequest,
        SendVEXCommand
        >
    { }

    /// <summary>
    /// VEX internal update state port and notificaiton port
    /// </summary>
    public class UpdateStatePort :
        PortSet<UpdateStatus, VEXControllerResponse, ReplaceState, SensorNotify>
    { }

    /// <summary>
    /// Get Operation
    /// </summary>
    [DataContract]
    public class Get : Get<GetRequestType, PortSet<VEXState, Fault>>
    {
    }

    /// <summary>
    /// Configure Operation
    /// </summary>
    [DataContract, Description("Configures (or indicates a change to) the entire state of the VEX.")]
    public class Update : Replace<VEXState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        /// <summary>
        /// VEX Configure Constructor
        /// </summary>
        public Update()
        { }

        /// <summary>
        /// Wraps a complete state as the request body.
        /// </summary>
        public Update(VEXState config)
        {
            Body = config;
        }
    };

    /// <summary>
    /// Binds one port to one interrupt line along with the sensor type attached to it.
    /// </summary>
    [DataContract]
    public class InterruptPortConfigData
    {
        SensorPort _port = 0;
        InterruptPort _int = 0;
        SensorDefinition.SensorType _type = 0;

        public InterruptPortConfigData()
        {
            _port = 0;
            _int = 0;
        }

        [DataMember]
        public SensorPort Port
        {
            get { return _port; }
            set { _port = value; }
        }

        [DataMember]
        public InterruptPort Interrupt
        {
            get { return _int; }
            set { _int = value; }
        }

        [DataMember]
        public SensorDefinition.SensorType Type
        {
            get { return _type; }
            set { _type = value; }
        }
    };

    /// <summary>
    /// Configure Operation
    /// </summary>
    [DataContract, Description("Configures a single interrupt port.")]
    public class SelectiveInterruptConfigure : Replace<InterruptPortConfigData, PortSet<DefaultReplaceResponseType, Fault>>
    {
        /// <summary>
        /// VEX Configure Constructor
        /// </summary>
        public SelectiveInterruptConfigure()
        { }

        /// <summary>
        /// Wraps a single interrupt port setting as the request body.
        /// </summary>
        public SelectiveInterruptConfigure(InterruptPortConfigData config)
        {
            Body = config;
        }
    };


    /// <summary>
    /// Sensor type for one port of the sensor bank.
    /// </summary>
    [DataContract]
    public class PortConfigData
    {
        SensorPort _port = 0;
        SensorDefinition.SensorType _type = SensorDefinition.SensorType.None;

        public PortConfigData()
        {
            _port = 0;
            _type = SensorDefinition.SensorType.None;
        }

        [DataMember]
        public SensorPort Port
        {
            get { return _port; }
            set { _port = value; }
        }

        [DataMember]
        public SensorDefinition.SensorType Type
        {
            get { return _type; }
            set { _type = value; }
        }
    };

    /// <summary>
    /// Configure Operation
    /// </summary>
    [DataContract, Description("Configures (or indicates a change to) the entire state of the VEX.")]
    public class SelectivePortConfigure : Replace<PortConfigData, PortSet<DefaultReplaceResponseType, Fault>>
    {
        /// <summary>
        /// VEX Configure Constructor
        /// </summary>
        public SelectivePortConfigure()
        { }

        /// <summary>
        /// Wraps a single port setting as the request body.
        /// </summary>
        public SelectivePortConfigure(PortConfigData config)
        {
            Body = config;
        }
    };

    /// <summary>
    /// Motor type is held as text; the state's AvailableMotorSensorTypes lists the names offered.
    /// </summary>
    [DataContract]
    public class MotorConfigData
    {
        MotorPort _motor = 0;
        string _type = "None";

        public MotorConfigData()
        {
            _motor = 0;
        }

        [DataMember]
        public MotorPort Motor
        {
            get { return _motor; }
            set { _motor = value; }
        }

        [DataMember]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
    };

    /// <summary>
    /// Configure Operation
    /// </summary>
    [DataContract, Description("Configures (or indicates a change to) the entire state of the VEX.")]
    public class SelectiveMotorConfigure : Replace<MotorConfigData, PortSet<DefaultReplaceResponseType, Fault>>
    {
        /// <summary>
        /// VEX Configure Constructor
        /// </summary>
        public SelectiveMotorConfigure()
        { }

        /// <summary>
        /// Wraps a single motor setting as the request body.
        /// </summary>
        public SelectiveMotorConfigure(MotorConfigData config)
        {
            Body = config;
        }
    };

    /// <summary>
    /// Subscription that also lists the sensors the subscriber wants reported.
    /// </summary>
    [DataContract]
    public class CustomSubscribeRequestType : SubscribeRequestType
    {
        [DataMember]
        [Description("The list of available sensors.")]

        public List<SensorDefinition> Sensors;
    }

    /// <summary>
    /// Subscribe
    /// </summary>
    [DataContract]
    public class SelectiveSubscribe : Subscribe<CustomSubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
    }

    /// <summary>
    /// Subscribe Operation
    /// </summary>
    [DataContract]
    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
    }

    /// <summary>
    /// VEX State
    /// </summary>
    [DataContract, Description("The VEX configuration state.")]
    public class VEXState : ICloneable
    {
        int _comport;
        int _baudrate;
        VEXConnectionStatus _connected;
        InterruptSensorBank _interruptSensors;
        SensorConfig _portSensors;
        MotorConfig _motors;
        string _vexName;
        /// <summary>
        /// Name lists that are offered as choices. The port and interrupt lists match SensorType
        /// member names, which GetSensorType can parse.
        /// </summary>
        string[] _availablePortSensorTypes;
        string[] _availableInterruptSensorTypes;
        string[] _availableMotorSensorTypes;

        [DataMember]
        public string[] AvailablePortSensorTypes
        {
            get { return _availablePortSensorTypes; }
            set { _availablePortSensorTypes = value; }
        }

        [DataMember]
        public string[] AvailableMotorSensorTypes
        {
            get { return _availableMotorSensorTypes; }
            set { _availableMotorSensorTypes = value; }
        }

        [DataMember]
        public string[] AvailableInterruptSensorTypes
        {
            get { return _availableInterruptSensorTypes; }
            set { _availableInterruptSensorTypes = value; }
        }

        [DataMember]
        public string[] AvailablePortSensorPorts { get; set; }

        [DataMember]
        public string[] AvailableInterruptPorts { get; set; }

        [DataMember]
        public string[] AvailableMotorPorts { get; set; }

        public VEXState()
        {
            // Connection defaults. Until ComPort and BaudRate are set, the state reports as not
            // connected.
            ComPort = 999;
            BaudRate = 115200;
            Connected = VEXConnectionStatus.NotConnected;
            InterruptSensors = new InterruptSensorBank();
            PortSensors = new SensorConfig();
            Motors = new MotorConfig();

            VEXName = "VEX Robot";

            // These names are spelled like SensorType members, so GetSensorType can turn them back
            // into the enum.
            AvailablePortSensorTypes = new string[]
            {
                "None",
                "DigitalInput",
                "DigitalOutput",
                "Button",
                "Limit",
                "Sonar",
                "AnalogInput",
                "LightSensor",
                "Potentiometer",
                "Gyro",
                "Accelerometer"
            };

            AvailableInterruptSensorTypes = new string[]
            {
                "None",
                "Encoder",
                "Sonar"
            };

            AvailableMotorSensorTypes = new string[]
            {
                "None",
                "Continuous",
                "Servo"
            };
        }

        [DataMember]
        [Description("The PC serial port used for the connection.")]
        public int ComPort
        {
            get { return _comport; }
            set { _comport = value; }
        }

        [DataMember]
        [Description("The baud rate setting for the connection.")]
        public int BaudRate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
        }

        [DataMember]
        [Description("The connection state.")]
        [System.ComponentModel.Browsable(false)]
        public VEXConnectionStatus Connected
        {
            get { return _connected; }
            set { _connected = value; }
        }

        [DataMember]
        public InterruptSensorBank InterruptSensors
        {
            get { return _interruptSensors; }
            set { _interruptSensors = value; }
        }

        [DataMember]
        public SensorConfig PortSensors
        {
            get { return _portSensors; }
            set { _portSensors = value; }
        }

        [DataMember]
        public MotorConfig Motors
        {
            get { return _motors; }
            set { _motors = value; }
        }

        [DataMember]
        [Description("The descriptive identifier for the VEX.")]
        public string VEXName
        {
            get { return _vexName; }
            set { _vexName = value; }
        }


        /// <summary>
        /// The sensor banks and motor config are shared with the copy rather than duplicated, so
        /// changes made through either state show up in both. The type-name lists are the
        /// constructor's fresh defaults, not copied from this instance.
        /// </summary>
        public object Clone()
        {
            VEXState state = new VEXState();

            state.ComPort = this.ComPort;
            state.BaudRate = this.BaudRate;
            state.Connected = this.Connected;
            state.InterruptSensors = this.InterruptSensors;
            state.PortSensors = this.PortSensors;
            state.Motors = this.Motors;
            state.VEXName = this.VEXName;

            return state;
        }
    }
}
