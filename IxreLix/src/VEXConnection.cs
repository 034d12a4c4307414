/*
 * Talks to a VEX controller over one serial port. Open builds, configures and opens the port.
 * SendCommand frames a command into a byte buffer and writes it, and GetCommandResponse then polls
 * the input and parses the reply into a VEXResponse. Close also runs at the start of Open and
 * clears serialPort, so each send needs an Open first. Read failures come back as
 * VEXResponseException objects, and caught exceptions are also logged through BrideVik. A closed
 * port or oversized data makes SendCommand return null.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace IxreLix
{
  class VEXConnection
  {
    BrideVik _brideVik;
    int[] baudRates = new int[] { 115200, 9600 };
    SerialPortConfig config = new SerialPortConfig();
    SerialPort serialPort = new SerialPort();

    /// <summary>
    /// The BrideVik instance receives every console message this class logs.
    /// </summary>
    public VEXConnection(BrideVik vex)
    {
      _brideVik = vex;
    }

    /// <summary>
    /// Open the connection to the VEX via the serial port.
    /// </summary>
    /// <param name="comPort">The COM port to which VEX is attached.</param>
    /// <param name="baudRate">The baud rate used to configure the serialPort connection.</param>
    /// <returns>Whether or not the process was successful.</returns>
    public bool Open(int comPort, int baudRate)
    {
      // Any rate below 1200, including zero or a negative value, falls back to 115200.
      if (baudRate < 1200)
        baudRate = 115200;

      // Close clears serialPort, so the branch below constructs a new SerialPort with this name
      // and rate.
      Close();

      // The invariant culture keeps the number plain, so port 3 becomes "COM3".
      string portName = "COM" + comPort.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

      if (serialPort == null)
      {
        serialPort = new SerialPort(portName, baudRate);
      }
      else
      {
        serialPort.PortName = portName;
        serialPort.BaudRate = baudRate;
      }

      // Encoding must be "Default" for VEX comm.
      serialPort.Encoding = System.Text.Encoding.Default;
      serialPort.Parity = Parity.None;
      serialPort.DataBits = 8;
      serialPort.StopBits = StopBits.One;
      // A read that outlasts these two seconds throws TimeoutException, which GetCommandResponse
      // catches and returns as a response.
      serialPort.WriteTimeout = 2000;
      serialPort.ReadTimeout = 2000;

      try
      {
        serialPort.Open();
        Thread.Sleep(2000);
      }
      catch
      {
        // Any failure to open is logged and followed by the help text, and Open returns false with
        // the port left closed.
        _brideVik.LogConsoleError("Invalid Serial Port.");

        ShowVEXHelp(_brideVik);

        return false;
      }

      return true;
    }


    internal VEXResponse SendCommand(VEXCommand cmd)
    {
      VEXResponse response = null;

      // A closed or cleared port yields null, not an exception response.
      if (serialPort == null || !serialPort.IsOpen)
        return response;

      // total cannot exceed 128 bytes, and data cannot exceed 64 bytes.
      if (cmd.Data != null && cmd.Data.Length > VEXCommand.MaxCommandLength)
      {
        // More than 64 data bytes also yields null, and nothing is written.
        return response;
      }

      // Frame layout: 0x24 0x24, checksum, data length, command code, then the data bytes. With 64
      // data bytes the frame is 69 bytes, which fits in 128.
      byte[] bytes = new byte[128];

      // Preamble
      bytes[0] = 0x24;
      bytes[1] = 0x24;

      // Command Data Packet

      bytes[2] = 0;
      bytes[3] = (byte)(cmd.Data == null ? 0 : cmd.Data.Length);
      int bLen = 4;
      bytes[bLen++] = (byte)(int)cmd.VEXCommandCode;
      if (cmd.Data != null && cmd.Data.Length > 0)
      {
        foreach (byte by in cmd.Data)
          bytes[bLen++] = by;
      }
      bytes[bLen] = 0;

      // Checksum

      for (int i = 2; i < bLen; ++i)
      {
        // The first pass XORs byte 2 with itself to zero, so the checksum is the XOR of length,
        // code and data. For length 2, code 0x05 and data 0x01 0x03: 2^5=7, 7^1=6, 6^3=5, giving
        // 0x05.
        bytes[2] ^= bytes[i];
      }

      // Only bLen bytes are sent: five for a command with no data.
      serialPort.Write(bytes, 0, bLen);

      response = GetCommandResponse(cmd);
      return response;
    }

    public static void ShowVEXHelp(BrideVik brideVik)
    {
      brideVik.LogConsoleError(
        "Please make sure the VEX is turned on, connected\r\n    via Bluetooth, and configured to the proper port.\r\n");
    }


    void serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Polls every 100 ms for up to ticks rounds, so 20 rounds is about two seconds. It returns
    /// true when fewer than numChars bytes are waiting, so true means the wait failed.
    /// </summary>
    private bool WaitForResponse(int ticks, int numChars)
    {
      while (serialPort.BytesToRead < numChars && ticks > 0)
      {
        ticks--;
        Thread.Sleep(100);
      }

      return (serialPort.BytesToRead < numChars);
    }

    private VEXResponse GetCommandResponse(VEXCommand cmd)
    {

      if (cmd != null && serialPort != null && serialPort.IsOpen)
      {
        try
        {
          System.IO.IOException exc;

          if (WaitForResponse(20, 2))
          {
            // Each failure path pauses, then discards the input buffer, so late bytes of this
            // reply are dropped before the next command reads.
            Thread.Sleep(500);
            serialPort.DiscardInBuffer();
            exc = new System.IO.IOException("No data received from VEX.");
            return new VEXResponseException(cmd, exc);
          }

          int inByte = serialPort.ReadByte();
          // A first byte other than 0x24 is taken as the command code, as there is no preamble.
          bool hasPreamble = (inByte == 0x24);
          // After a first 0x24, the second byte must also be 0x24, or the reply is rejected.
          if (inByte == 0x24)
          {
            inByte = serialPort.ReadByte();
            if (inByte != 0x24)
            {
              Thread.Sleep(500);
              serialPort.DiscardInBuffer();
              exc = new System.IO.IOException("Garbled data received from VEX.  Preamble corrupted.");
              return new VEXResponseException(cmd, exc);
            }
          }

          // With a preamble, three bytes must follow: code, size and checksum. Without one, the
          // code is already in inByte, so two are needed.
          if (WaitForResponse(20, hasPreamble ? 3 : 2))
          {
            Thread.Sleep(500);
            serialPort.DiscardInBuffer();
            exc = new System.IO.IOException("Insufficient data received from VEX.");
            return new VEXResponseException(cmd, exc);
          }

          // Reply order is code, size, checksum. A request sends checksum, size and code instead.
          VEXHelper.VEXCommandCode inCmdCode = (VEXHelper.VEXCommandCode)(byte)(hasPreamble ? serialPort.ReadByte() : inByte);
          int inDataSize = serialPort.ReadByte();

          // Instead of ignoring checksum, we just clear the high order bits from
          // our received checksum, because we don't know how to calculate it.
          byte inChecksum = (byte)(0xFF & serialPort.ReadByte());
          // VEXHelper gives the data size expected for each code, and any other size is rejected.
          int expInDataSize = VEXHelper.ReturnPacketDataSize(inCmdCode);


          // Verify the received packet
          if (expInDataSize != inDataSize)
          {
            Thread.Sleep(500);
            serialPort.DiscardInBuffer();
            exc = new System.IO.IOException("Garbled data received from VEX.  Response size is not size expected.");
            return new VEXResponseException(cmd, exc);
          }


          VEXResponse vexResp = new VEXResponse(inCmdCode, expInDataSize);

          if (inDataSize > 0)
          {
            // Waits again for the data bytes themselves, with the same two-second limit.
            if (WaitForResponse(20, inDataSize))
            {
              Thread.Sleep(500);
              serialPort.DiscardInBuffer();
              exc = new System.IO.IOException("Garbled data received from VEX.  Not all of the response was recieved.");
              return new VEXResponseException(cmd, exc);
            }

            vexResp.Data = new byte[inDataSize];
            // Read can return fewer bytes than requested, so the count is checked again below.
            expInDataSize = serialPort.Read(vexResp.Data, 0, inDataSize);

            if (expInDataSize != inDataSize)
            {
              Thread.Sleep(500);
              serialPort.DiscardInBuffer();
              exc = new System.IO.IOException("Garbled data received from VEX.  Response size recieved does not match expected.");
              return new VEXResponseException(cmd, exc);
            }


          }

          return vexResp;
        }
        catch (ArgumentException ae)
        {
          // Only this exact exception message is reported as an invalid baud rate. Any other
          // ArgumentException is logged with its own message.
          if (ae.Message == "Offset and length were out of bounds for the array or count is greater than the number of elements from index to the end of the source collection.")
          {
            _brideVik.LogConsoleError("A connection error occured which may be caused by an invalid Baud Rate");
            System.IO.IOException exc = new System.IO.IOException("Invalid Baud Rate");
            return new VEXResponseException(cmd, exc);
          }
          else
          {
            _brideVik.LogConsoleError("A connection error occured while accessing the VEX serial port: " + ae.Message);
            return new VEXResponseException(cmd, ae);
          }
        }
        catch (TimeoutException te)
        {
          // Timeouts are logged as info, not as errors.
          _brideVik.LogConsoleInfo("Timeout reading from VEX");
          return new VEXResponseException(cmd, te);
        }
        catch (System.IO.IOException ioex)
        {
          _brideVik.LogConsoleError(String.Format("Error reading from the serial port in CommBase(): {0}", ioex.Message));
          return new VEXResponseException(cmd, ioex);
        }
        catch (Exception ex)
        {
          _brideVik.LogConsoleError(String.Format("Error reading from the serial port in CommBase(): {0}", ex.Message));
          return new VEXResponseException(cmd, ex);
        }

      }
      else
      {
        // For a non-null cmd with no open port, the result is a one-byte response whose data byte
        // is 0.
        VEXResponse retValue = new VEXResponse(cmd.VEXCommandCode, 1);
        if (cmd == null)
        {
          if (cmd == null)
          {
            _brideVik.LogConsoleError("Invalid VEX Command: null");
            return new VEXResponseException(cmd, "Invalid VEX Command: null"); ;
          }

          if (serialPort == null || !serialPort.IsOpen)
          {
            _brideVik.LogConsoleWarning(String.Format("Unable to retrieve response from VEX command {0} because the serial port is not open.", cmd.VEXCommandCode));
            return new VEXResponseException(cmd, "Unable to retrieve response from VEX command {0} because the serial port is not open.");
          }
        }

        return retValue;
      }
    }

    /// <summary>
    /// Closes any open port, waits one second, then clears serialPort. After that, IsOpen is false
    /// and SendCommand returns null until Open runs again.
    /// </summary>
    public void Close()
    {
      if (serialPort != null)
      {
        if (serialPort.IsOpen)
        {
          serialPort.Close();
          Thread.Sleep(1000);
        }

        serialPort = null;
      }
    }

    /// <summary>
    /// Gets the open state of the connection to the device.
    /// </summary>
    /// <value><c>true</c> if the connection is open; otherwise, <c>false</c>.</value>
    public bool IsOpen
    {
      // Stays false after Close because serialPort is null.
      get { return (serialPort != null) && (serialPort.IsOpen); }
    }

  }
}
