/*
 * Static helpers for a byte-level command protocol: enums for command and status codes, conversion
 * between strings and fixed-size zero-terminated byte buffers, and the reply data size for each
 * command. The methods share no state and can be called in any order.
 */
using System;
using System.Text;

namespace IxreLix
{
    public class VEXHelper
    {
        public enum VEXCommandCode : byte
        {
            ConfigurationSetCmd = 0x00,
            MotorsSetAllCmd = 0x01,
            GetAllInputCmd = 0x02,
            SetAllPortsCmd = 0x03,
            EncoderPresetCmd = 0x04,
            None = 0xFF,
        }

        public enum VEXErrorCode : byte
        {
            Success = 0x00,
            UnknownStatus = 0x80,
            UndefinedError = 0x81,
        }

        /// <summary>
        /// The string is cut to bufferLength - 1 characters so at least one trailing zero remains;
        /// for example, "ABCDE" with length 4 gives 'A','B','C',0. Each char keeps only its low 8
        /// bits.
        /// </summary>
        public static byte[] StringToData(string value, int bufferLength)
        {
            if (value == null) throw new ArgumentNullException("value");

            if (value.Length >= bufferLength)
            {
                value = value.Substring(0, bufferLength - 1);
            }

            byte[] retVal = new byte[bufferLength];
            int cur = 0;
            foreach (char item in value)
            {
                retVal[cur++] = (byte)item;
            }
            while (cur < bufferLength)
            {
                retVal[cur++] = 0;
            }

            return retVal;
        }

        public static string DataToString(byte[] data, int startPosition)
        {
            return DataToString(data, startPosition, data.Length - startPosition);
        }

        /// <summary>
        /// Scanning stops at the first zero byte, at maximumLength, or at the array end, whichever
        /// comes first.
        /// </summary>
        public static string DataToString(byte[] data, int startPosition, int maximumLength)
        {
            int length = 0;
            while ((length < maximumLength) && (startPosition + length < data.Length) && (data[startPosition + length] != 0))
            {
                length++;
            }

            return Encoding.ASCII.GetString(data, startPosition, length);
        }

        /// <summary>
        /// Only GetAllInputCmd (0x02) maps to 56 data bytes; every other code, including None, maps
        /// to 0.
        /// </summary>
        public static int ReturnPacketDataSize(VEXCommandCode vexCommand)
        {
        int nRetVal = (byte)vexCommand;
       
        	switch(nRetVal)
        	{
        		case 0x00:
        			nRetVal = 0;
        		break;
        		case 0x01:
        			nRetVal = 0;
        		break;
        		case 0x02:
        			nRetVal = 56;
        		break;
        		case 0x03:
        			nRetVal = 0;
        		break;
        		case 0x04:
        			nRetVal = 0;
        		break;
        		default:
        			nRetVal = 0;
        		break;
        	}	
            return nRetVal;
        }
    }
}
