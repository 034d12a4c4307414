using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace IxreLix
{
  #region State & Service Definitions
  /// <summary>
  /// The public notification which is also used internally.
  /// </summary>
  [DataContract]
  public class VEXStatusNotification
  {
    [DataMember]
    public VEXConnectionStatus Status;

    public VEXStatusNotification() { }
    public VEXStatusNotification(VEXConnectionStatus status) { this.Status = status; }
  }
  #endregion State & Service Definitions


  #region VEXMessage Definitions
  [DataContract]
  public class ConfigureRequest : Update<VEXSetConfiguration, PortSet<DefaultUpdateResponseType, Fault>>
  {
    public ConfigureRequest() { }
    public ConfigureRequest(VEXSetConfiguration body) { this.Body = body; }
  }
  [DataContract]
  public class SetAllMotorsRequest : Update<MotorConfig, PortSet<DefaultUpdateResponseType, Fault>>
  {
    public SetAllMotorsRequest() { }
  }
  [DataContract]
  public class SetMotor
  {
    [DataMember]
    public MotorPort Motor;

    [DataMember]
    public int Power;
  }
  [DataContract]
  public class SetMotorRequest : Update<SetMotorList, PortSet<DefaultUpdateResponseType, Fault>>
  {
    public SetMotorRequest() { }
  }
  [DataContract]
  public class SetAllPorts
  {
    /// <summary>
    /// Sixteen digital output states, all false by default.
    /// </summary>
    private bool[] _bitValues;

    public SetAllPorts()
    {
      _bitValues = new bool[16];
      _bitValues[0] = false;
      _bitValues[1] = false;
      _bitValues[2] = false;
      _bitValues[3] = false;
      _bitValues[4] = false;
      _bitValues[5] = false;
      _bitValues[6] = false;
      _bitValues[7] = false;
      _bitValues[8] = false;
      _bitValues[9] = false;
      _bitValues[10] = false;
      _bitValues[11] = false;
      _bitValues[12] = false;
      _bitValues[13] = false;
      _bitValues[14] = false;
      _bitValues[15] = false;
    }

    [DataMember]
    public bool[] Bits
    {
      get
      {
        // The getter always returns a fresh 16-element copy. A stored array longer than 16 makes
        // the copy loop throw; a shorter one leaves the remaining entries false.
        bool[] newArray = new bool[16];

        for (int i = 0; i < _bitValues.Length; i++)
        {
          newArray[i] = _bitValues[i];
        }

        return newArray;
      }
      set
      {
        _bitValues = value;
      }
    }
  }
  [DataContract]
  public class SetAllPortsRequest : Update<SetAllPorts, PortSet<DefaultUpdateResponseType, Fault>>
  {
    public SetAllPortsRequest() { }
  }
  [DataContract]
  public class SetOutputPort
  {
    private SensorPort _port;
    private bool _state;

    public SetOutputPort()
    {
      _state = false;
    }

    [DataMember]
    public SensorPort Port
    {
      get { return _port; }
      set { _port = value; }
    }

    [DataMember]
    public bool State
    {
      get { return _state; }
      set { _state = value; }
    }
  }
  [DataContract]
  public class SetOutputPortRequest : Update<SetOutputPortList, PortSet<DefaultUpdateResponseType, Fault>>
  {
    public SetOutputPortRequest() { }
  }
  [DataContract]
  public class SendVEXCommand : Submit<VEXCommand, PortSet<VEXResponse, Fault>>
  {
    public SendVEXCommand() { }

    public SendVEXCommand(VEXCommand cmd)
    {
      this.Body = cmd;
    }
  }

  #region Private VEXMessage Definitions
  #region Type 'internal' not CLS Compliant
  [DataContract]
  public class VEXCommand
  {
    /// <summary>
    /// Upper bound on data bytes; SendCommand checks it before framing.
    /// </summary>
    [DataMember]
    public static readonly int MaxCommandLength = 64;

    private byte[] _data;
    private VEXHelper.VEXCommandCode _commandCode;

    internal virtual VEXHelper.VEXCommandCode VEXCommandCode
    {
      get { return _commandCode; }
      set { _commandCode = value; }
    }

    internal virtual byte[] Data	
    { 
      get { return _data; }
      set { _data = value; }
    }

    public VEXCommand() { }

    /// <summary>
    /// A dataLength of zero or less leaves Data null, which the sender frames as a command with
    /// zero data bytes.
    /// </summary>
    public VEXCommand(VEXHelper.VEXCommandCode command, int dataLength)
    {
      _commandCode = command;
      if (dataLength > 0)
        _data = new byte[dataLength];
      else
        _data = null;
    }

    /// <summary>
    /// An array of exactly dataLength is kept by reference. Otherwise, for a positive length, a new
    /// array is made, as many bytes as fit are copied, and the rest stay zero.
    /// </summary>
    public VEXCommand(VEXHelper.VEXCommandCode command, int dataLength, byte[] data)
    {
      _commandCode = command;
      Data = data;
      if (data != null && data.Length == dataLength)
      {
        Data = data;
      }
      else if (dataLength > 0)
      {
        Data = new byte[dataLength];

        if (data != null)
        {
          for (int i = 0; i < dataLength && i < data.Length; i++)
            Data[i] = data[i];
        }
      }
    }

    public bool GetBit(int startPosition, int bit)
    {
      if (_data == null)
        throw new ArgumentNullException("data");

      if (startPosition >= _data.Length)
        throw new ArgumentOutOfRangeException("startPosition");

      if (bit < 0 || bit > 7)
        throw new ArgumentOutOfRangeException("bit");

      byte byt = _data[startPosition];

      // Bit 0 is the least significant bit of the byte.
      return (0 != (byt & (1 << bit)));
    }

    public void SetBit(int startPosition, int bit, bool value)
    {
      if (startPosition > _data.Length - 1)
        throw new ArgumentOutOfRangeException("startPosition");

      if (bit < 0 || bit > 7)
        throw new ArgumentOutOfRangeException("bit");

      if (value)
      {
        _data[startPosition] |= (byte)(1 << bit);
      }
      else
      {
        _data[startPosition] &= (byte)~(1 << bit);
      }
    }

    public byte GetSByte(int startPosition)
    {
      if (_data == null)
        throw new ArgumentNullException("data");

      if (startPosition >= _data.Length)
        throw new ArgumentOutOfRangeException("startPosition");

      return (byte)_data[startPosition];
    }

    public void SetSByte(int startPosition, int value)
    {
      if (startPosition > _data.Length - 1)
        throw new ArgumentOutOfRangeException("startPosition");

      // Only the low 8 bits are stored: -1 becomes 0xFF, and 300 becomes 44.
      _data[startPosition] = (byte)(value & 0xFF);
    }

    public short GetShort(int startPosition)
    {
      if (_data == null)
        throw new ArgumentNullException("data");

      if (startPosition + 2 > _data.Length)
        throw new ArgumentOutOfRangeException("startPosition");

      // Little-endian: bytes 0x34 0x12 read as 0x1234. 0xFF 0xFF reads as -1 after the short cast.
      return (short)(_data[startPosition]
                      + _data[startPosition + 1] * 256);
    }

    public void SetShort(int startPosition, int value)
    {
      if (startPosition > _data.Length - 2)
        throw new ArgumentOutOfRangeException("startPosition");

      _data[startPosition] = (byte)(value & 0xFF);
      _data[startPosition + 1] = (byte)(value >> 8);
    }

    public ushort GetUShort(int startPosition)
    {
      if (_data == null)
        throw new ArgumentNullException("data");

      if (startPosition + 2 > _data.Length)
        throw new ArgumentOutOfRangeException("startPosition");

      return (ushort)(_data[startPosition]
                      + _data[startPosition + 1] * 256);
    }

    public void SetUShort(int startPosition, int value)
    {
      if (startPosition > _data.Length - 2)
        throw new ArgumentOutOfRangeException("startPosition");

      ushort uValue = (ushort)value;
      _data[startPosition] = (byte)(uValue & 0xFF);
      _data[startPosition + 1] = (byte)(uValue >> 8);
    }

    public int GetInt32(int startPosition)
    {
      if (_data == null)
        throw new ArgumentNullException("data");

      if (startPosition + 4 > _data.Length)
        throw new ArgumentOutOfRangeException("startPosition");

      // Little-endian int arithmetic. A high byte of 0x80 or more wraps to a negative value, so FF
      // FF FF FF reads as -1.
      int iRet = _data[startPosition] + (_data[startPosition + 1] * 256)
                      + (_data[startPosition + 2] * 65536) + (_data[startPosition + 3] * 16777216);

      return iRet;
    }

    public void SetInt32(int startPosition, long value)
    {
      if (startPosition > _data.Length - 4)
        throw new ArgumentOutOfRangeException("startPosition");

      // Only the low 32 bits of value are stored.
      int iValue = (int)value;
      _data[startPosition] = (byte)(iValue & 0xFF);
      _data[startPosition + 1] = (byte)((iValue >> 8) & 0xFF);
      _data[startPosition + 2] = (byte)((iValue >> 16) & 0xFF);
      _data[startPosition + 3] = (byte)((iValue >> 24) & 0xFF);
    }

    public uint GetUInt32(int startPosition)
    {
      if (_data == null)
        throw new ArgumentNullException("data");

      if (startPosition > _data.Length - 4)
        throw new ArgumentOutOfRangeException("startPosition");

      uint uRet = (uint)(_data[startPosition] + (_data[startPosition + 1] * 256u)
                      + (_data[startPosition + 2] * 65536u) + (_data[startPosition + 3] * 16777216u));

      return uRet;
    }

    public void SetUInt32(int startPosition, long value)
    {
      if (startPosition > _data.Length - 4)
        throw new ArgumentOutOfRangeException("startPosition");

      uint iValue = (uint)value;
      _data[startPosition] = (byte)(iValue & 0xFFu);
      _data[startPosition + 1] = (byte)((iValue >> 8) & 0xFF);
      _data[startPosition + 2] = (byte)((iValue >> 16) & 0xFF);
      _data[startPosition + 3] = (byte)((iValue >> 24) & 0xFF);
    }
  }
  #endregion Type 'internal' not CLS Compliant

  [DataContract]
  public class UpdateStatus
    : Update<VEXStatusNotification, PortSet<DefaultUpdateResponseType, Fault>>
  {
    public UpdateStatus() { }
    public UpdateStatus(VEXConnectionStatus status)
    {
      this.Body = new VEXStatusNotification(status);
    }
  }

  [DataContract]
  public class VEXControllerResponse
    : Update<VEXResponse, PortSet<DefaultUpdateResponseType, Fault>>
  {
    #region Constructors
    public VEXControllerResponse() { }

    public VEXControllerResponse(VEXResponse body)
    {
      this.Body = body;
    }
    #endregion Constructors
  }

  [DataContract]
  public class ReplaceState
    : Replace<VEXState, PortSet<DefaultReplaceResponseType, Fault>>
  {
    #region Constructors
    public ReplaceState() { }

    public ReplaceState(VEXState body)
    {
      this.Body = body;
    }
    #endregion Constructors
  }

  [DataContract]
  public class SensorNotify
    : Update<VEXResponseGetAllInput, PortSet<DefaultUpdateResponseType, Fault>>
  {
    #region Constructors
    public SensorNotify() { }

    public SensorNotify(VEXResponseGetAllInput body)
    {
      this.Body = body;
    }
    #endregion Constructors
  }


  /// <summary>
  /// Eleven data bytes: input mask (bytes 0–1), analog count (2), encoder mask (3), sonar mask (4),
  /// then one port per interrupt sensor from byte 5.
  /// </summary>
  [DataContract]
  public class VEXSetConfiguration : VEXCommand
  {
    #region Constructors
    public VEXSetConfiguration() : base(VEXHelper.VEXCommandCode.ConfigurationSetCmd, 11) { }

    public VEXSetConfiguration(VEXState state)
      : base(VEXHelper.VEXCommandCode.ConfigurationSetCmd, 11)
    {
      SetUShort(0, CalcInputMask(state));
      SetSByte(2, CalcAnalog(state));
      SetSByte(3, CalcEncoder(state));
      CalcSonar(state);
    }
    #endregion Constructors

    /// <summary>
    /// One bit per port sensor, in list order. The bit is set for input types and clear for
    /// Encoder, DigitalOutput and Sonar. For example, None, DigitalOutput, Potentiometer gives
    /// 0b101 = 5. Bits past 16 are dropped when SetUShort stores the mask.
    /// </summary>
    private int CalcInputMask(VEXState state)
    {
      int retValue = 0;
      int temp = 1;

      foreach (PortSensorData portSensorData in state.PortSensors.Sensors)
      {
        switch (portSensorData.Type)
        {
          case SensorDefinition.SensorType.None:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.Encoder:
            break;

          case SensorDefinition.SensorType.Potentiometer:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.Gyro:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.Accelerometer:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.AnalogInput:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.DigitalInput:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.DigitalOutput:
            break;

          case SensorDefinition.SensorType.Button:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.Limit:
            retValue |= temp;
            break;

          case SensorDefinition.SensorType.Sonar:
            break;

          case SensorDefinition.SensorType.LightSensor:
          case SensorDefinition.SensorType.LineTracker:
            retValue |= temp;
            break;
        }
        temp <<= 1;
      } // Foreach sensor

      return retValue;
    }

    /// <summary>
    /// Counts analog-type sensors across the whole list; their positions do not matter.
    /// </summary>
    public static int CalcAnalog(VEXState state)
    {
      int retValue = 0;

      foreach (PortSensorData portSensorData in state.PortSensors.Sensors)
      {
        switch (portSensorData.Type)
        {
          case SensorDefinition.SensorType.LightSensor:
          case SensorDefinition.SensorType.Potentiometer:
          case SensorDefinition.SensorType.Gyro:
          case SensorDefinition.SensorType.Accelerometer:
          case SensorDefinition.SensorType.AnalogInput:
          case SensorDefinition.SensorType.LineTracker:
            retValue++;
            break;
        }
      } // Foreach sensor

      return retValue;
    }

    /// <summary>
    /// Slot i sets bit i for a sonar and writes its port to byte 5+i; other slots write 0. More
    /// than six slots runs past byte 10 and throws.
    /// </summary>
    private void CalcSonar(VEXState state)
    {
      int ans = 0;

      for (int i = 0; i < state.InterruptSensors.Sensors.Length; i++)
      {
        switch (state.InterruptSensors.Sensors[i].Type)
        {
          case SensorDefinition.SensorType.Sonar:
            ans |= (1 << i);
            SetSByte(5 + i, (int)state.InterruptSensors.Sensors[i].Port);
            break;
          default:
            SetSByte(5 + i, 0);
            break;
        }
      }

      SetSByte(4, ans);
    }

    /// <summary>
    /// Bit i is set when interrupt slot i holds an encoder.
    /// </summary>
    private int CalcEncoder(VEXState state)
    {
      int retValue = 0;

      for (int i = 0; i < state.InterruptSensors.Sensors.Length; i++)
      {
        switch (state.InterruptSensors.Sensors[i].Type)
        {
          case SensorDefinition.SensorType.Encoder:
            retValue |= (1 << i);
            break;
        }
      }

      return retValue;
    }
  }

  /// <summary>
  /// VEX command return value. 
  /// </summary>
  [Description("VEX command return value.")]
  [DataContract]
  public class VEXResponse : VEXCommand
  {
    #region Constructors
    public VEXResponse()
    {
    }

    public VEXResponse(VEXHelper.VEXCommandCode command, int dataLength)
      : base(command, dataLength)
    { 
    }

    public VEXResponse(VEXHelper.VEXCommandCode command, int dataLength, byte[] data)
      : base(command, dataLength, data)
    { 
    }
    #endregion Constructors

    /// <summary>
    /// The first data byte, or -1 when there is no data.
    /// </summary>
    [DataMember]
    public int Status
    {
      get
      {
        if (Data != null && Data.Length >= 1)
          return Data[0];
        else
          return -1;
      }
      set
      {
        if (Data.Length >= 1)
          Data[0] = (byte)value;
      }
    }
    
    /// <summary>
    /// The error code returned as part of the response data.
    /// </summary>
    [DataMember]
    [Description("The error code returned.")]
    public VEXHelper.VEXErrorCode ErrorCode
    {
      get
      {
        // Reads and writes byte 0, the same byte as Status.
        if (Data != null && Data.Length >= 1)
        {
          try 
          { return (VEXHelper.VEXErrorCode)Data[0]; }
          catch { return VEXHelper.VEXErrorCode.UnknownStatus; }
        }
        else
          return VEXHelper.VEXErrorCode.UnknownStatus;
        
      }
      set
      {
        if (Data.Length >= 1)
          Data[0] = (byte)value;
      }
    }  
  }

  [DataContract]
  public class VEXResponseSetConfiguration : VEXResponse
  {
    #region Constructors
    public VEXResponseSetConfiguration() : 
      base(VEXHelper.VEXCommandCode.ConfigurationSetCmd, 0) { }

    /// <summary>
    /// Shares cmd's data array rather than copying it.
    /// </summary>
    public VEXResponseSetConfiguration(VEXCommand cmd)
      : base(VEXHelper.VEXCommandCode.ConfigurationSetCmd, 0)
    {
      this.Data = cmd.Data;
    }
    #endregion Constructors
  }

  [DataContract]
  public class VEXSetAllMotors : VEXCommand
  {
    #region Constructors
    public VEXSetAllMotors() : base(VEXHelper.VEXCommandCode.MotorsSetAllCmd, 8) { }

    public VEXSetAllMotors(int m1, int m2, int m3, int m4, int m5, int m6, int m7, int m8)
      : base(VEXHelper.VEXCommandCode.MotorsSetAllCmd, 8)
    {
      SetSByte(0, m1);
      SetSByte(1, m2);
      SetSByte(2, m3);
      SetSByte(3, m4);
      SetSByte(4, m5);
      SetSByte(5, m6);
      SetSByte(6, m7);
      SetSByte(7, m8);
    }

    /// <summary>
    /// Data of any length other than 8 is copied into, or padded to, eight bytes.
    /// </summary>
    public VEXSetAllMotors(byte[] data)
      : base(VEXHelper.VEXCommandCode.MotorsSetAllCmd, 8, data) { }
    #endregion Constructors

    [DataMember]
    public int[] Motors
    {
      get
      {
        int[] ret = new int[8];
        
        for (int i = 0; i < 8; i++)
        {
          // GetSByte returns 0..255, so a power of -1 reads back as 255.
          ret[i] = this.GetSByte(i);
        } // for

        return ret;
      }
      set 
      {
        for (int i = 0; i < 8; i++)
        {
          this.SetSByte(i, value[i]);
        } // for
      }
    }
  }

  [DataContract]
  public class VEXSetAllPorts : VEXCommand
  {
    #region Constructors
    public VEXSetAllPorts() : base(VEXHelper.VEXCommandCode.SetAllPortsCmd, 2) { }
    #endregion Constructors

    /// <summary>
    /// bitNum 0–15 maps to byte bitNum/8 and bit bitNum%8; for example, 10 is byte 1, bit 2.
    /// </summary>
    public void SetBit(int bitNum, bool value)
    {
      int byt = bitNum / 8;
      bitNum = bitNum % 8;

      SetBit(byt, bitNum, value);
    }

    [DataMember]
    public bool[] Bits
    {
      get 
      {
        bool[] ret = new bool[16];
        for (int io = 0; io < 8; io++)
        {
          // Bits 0–7 come from data byte 0, and bits 8–15 from byte 1.
          ret[io] = this.GetBit(0, io);
        }

        for (int io = 0; io < 8; io++)
        {
          ret[io + 8] = this.GetBit(1, io);
        }

        return ret;
      }
      set
      {
        for (int io = 0; io < 8; io++)
        {
          this.SetBit(0, io, value[io]);
        }

        for (int io = 0; io < 8; io++)
        {
          this.SetBit(1, io, value[io + 8]);
        }        
      }
    }
  }

  [DataContract]
  public class VEXGetAllInput : VEXCommand
  {
    #region Constructors
    public VEXGetAllInput() : base(VEXHelper.VEXCommandCode.GetAllInputCmd, 0) { }
    #endregion Constructors
  }

  [DataContract]
  public class VEXResponseGetAllInput : VEXResponse
  {
    #region Constructors
    /// <summary>
    /// 56 bytes: sixteen ushort port values at offsets 0–30, then six uint interrupt values at
    /// 32–52.
    /// </summary>
    public VEXResponseGetAllInput()
      : base(VEXHelper.VEXCommandCode.GetAllInputCmd, 56) { }

    /// <summary>
    /// Shares cmd's data. Ports and Interrupts throw if it is shorter than the offsets they read.
    /// </summary>
    public VEXResponseGetAllInput(VEXCommand cmd)
      : base(VEXHelper.VEXCommandCode.GetAllInputCmd, 0)
    {
      this.Data = cmd.Data;
    }
    #endregion Constructors

    [DataMember]
    public ushort[] Ports
    {
      get
      {
        return new ushort[16] {
          GetUShort(0),
          GetUShort(2),
          GetUShort(4),
          GetUShort(6),
          GetUShort(8),
          GetUShort(10),
          GetUShort(12),
          GetUShort(14),
          GetUShort(16),
          GetUShort(18),
          GetUShort(20),
          GetUShort(22),
          GetUShort(24),
          GetUShort(26),
          GetUShort(28),
          GetUShort(30)};
      }
      set
      {
        for (int i = 0; i < value.Length && i < 16; i++)
        {
          SetUShort(i * 2, value[i]);
        }
      }
    }

    [DataMember]
    public uint[] Interrupts
    {
      get 
      {
        return new uint[6]{
          GetUInt32(32),
          GetUInt32(36),
          GetUInt32(40),
          GetUInt32(44),
          GetUInt32(48),
          GetUInt32(52)};
      }
      set
      {
        for (int i = 0; i < value.Length && i < 6; i++)
        {
          SetUInt32(32 + 4 * i, value[i]);
        }
      }
    }
  }

#if OLDER_COPY
  [DataContract]
  public class VEXResetEncoder : VEXCommand
  {
    #region Constructors
    /// <summary>
    /// Five bytes: encoder port in byte 0, then a little-endian uint preset value in bytes 1–4.
    /// </summary>
    public VEXResetEncoder() : base(VEXHelper.VEXCommandCode.EncoderPresetCmd, 5) { }
    #endregion Constructors

    [DataMember]
    public SensorDefinition Sensor
    {
      get 
      { 
        SensorDefinition def = new SensorDefinition();
        def.Type = SensorDefinition.SensorType.Encoder;

        if (Data.Length >= 1)
          def.Port = Data[0];
        
        return def; 
      }
      set { if (Data.Length >= 1) Data[0] = (byte)value.Port; }
    }

    [DataMember]
    public uint PresetValue
    {
      get
      {
        if (Data.Length >= 5)
          return GetUInt32(1);
        else
          return 0;
      }
      set
      {
        if (Data.Length >= 5)
          SetUInt32(1, value);
      }
    }
  }
#endif


  [DataContract]
  public class MotorData
  {
    /// <summary>
    /// Defaults are Type "None" and Value 127.
    /// </summary>
    private string _type = "None";

    [DataMember]
    public string Type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _value = 127;

    [DataMember]
    public int Value
    {
      get { return _value; }
      set { _value = value; }
    }
  }

  [DataContract]
  public class MotorConfig
  {
    private MotorData[] _motors;

    /// <summary>
    /// All eight entries are created up front, so callers can index any motor without a null check.
    /// </summary>
    public MotorConfig()
    {
      _motors = new MotorData[8];
      _motors[0] = new MotorData();
      _motors[1] = new MotorData();
      _motors[2] = new MotorData();
      _motors[3] = new MotorData();
      _motors[4] = new MotorData();
      _motors[5] = new MotorData();
      _motors[6] = new MotorData();
      _motors[7] = new MotorData();
    }

    [DataMember]
    public MotorData[] Motors
    {
      get { return _motors; }
      set { _motors = value; }
    }

  }
  #endregion Private VEXMessage Definitions
  #endregion VEXMessage Definitions
}
