/*
 * Holds serial port settings as plain properties. Parity, data bits and stop bits default to None,
 * 8 and One, while the port number, name and baud rate start at zero or null.
 */
using System.IO.Ports;

namespace IxreLix
{
  public class SerialPortConfig
  {
    int _commPort;
    int _baudRate;
    string _portName;
    public int CommPort { get { return _commPort; } set { _commPort = value; } }
    public string PortName { get { return _portName; } set { _portName = value; } }
    public int BaudRate { get { return _baudRate; } set { _baudRate = value; } }
    Parity _parity = Parity.None;
    public Parity Parity { get { return _parity; } set { _parity = value; } }
    int _dataBits = 8;
    public int DataBits { get { return _dataBits; } set { _dataBits = value; } }
    StopBits _stopBits = StopBits.One;
    public StopBits StopBits { get { return _stopBits; } set { _stopBits = value; } }
  }
}
