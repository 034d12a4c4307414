using System;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System.ComponentModel;


namespace IxreLix
{
    [DataContract]
    public class InterruptSensorData
    {
        private SensorDefinition.SensorType _type;
        private SensorPort _port;
        private uint _value;

        [DataMember]
        public SensorDefinition.SensorType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [DataMember]
        public uint Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember]
        public SensorPort Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public InterruptSensorData()
        {
            _type = SensorDefinition.SensorType.None;
            _value = 0;
            _port = 0;
        }

        public InterruptSensorData(SensorDefinition.SensorType type)
        {
            _type = type;
            _value = 0;
            _port = 0;
        }
    }


    [DataContract]
    public class InterruptSensorBank
    {
        [Flags]
        public enum Mask : uint
        {
            Encoder1 = 0x01,
            Encoder2 = 0x02,
            Encoder3 = 0x04,
            Encoder4 = 0x08,
            Encoder5 = 0x10,
            Encoder6 = 0x20
        }

        private uint _changes;
        private InterruptSensorData[] _interruptSensors = new InterruptSensorData[6];

        /// <summary>
        /// Every slot is filled up front so Value and SetValue can read any of the six entries
        /// without a null check.
        /// </summary>
        public InterruptSensorBank()
        {
            _interruptSensors[0] = new InterruptSensorData();
            _interruptSensors[1] = new InterruptSensorData();
            _interruptSensors[2] = new InterruptSensorData();
            _interruptSensors[3] = new InterruptSensorData();
            _interruptSensors[4] = new InterruptSensorData();
            _interruptSensors[5] = new InterruptSensorData();
        }

        /// <summary>
        /// Assigning Sensors replaces the whole array, and the Value property and SetValue assume
        /// it still has six non-null entries.
        /// </summary>
        [DataMember]
        public InterruptSensorData[] Sensors
        {
            get { return _interruptSensors; }
            set { _interruptSensors = value; }
        }

        /// <summary>
        /// Unlike SetChanged, irq is a 0-based array index with no range check, so 6 or a negative
        /// value throws.
        /// </summary>
        public void SetValue(int irq, uint value)
        {
            _interruptSensors[irq].Value = value;
        }

        /// <summary>
        /// The getter returns a fresh copy, so writing into the returned array does not change the
        /// sensors.
        /// </summary>
        [DataMember]
        public uint[] Value
        {
            get
            {
                uint[] retVal = new uint[6];
                for (int i = 0; i < 6; i++)
                {
                    retVal[i] = _interruptSensors[i].Value;
                }
                return retVal;
            }

            // The incoming array must hold at least six values or this throws, and the Sensors
            // array must hold six non-null entries.
            set
            {
                for (int i = 0; i < 6; i++)
                {
                    _interruptSensors[i].Value = value[i];                    
                }
            }
        }

        /// <summary>
        /// Bits only accumulate here; nothing in this class clears them except assigning Changes.
        /// </summary>
        public void SetChanged(int port)
        {
            if ((port >= 1) &&
                (port <= 6))
            {
                // Port is 1-based and maps onto a 0-based bit, so port 1 sets 0x01 and port 6 sets
                // 0x20, matching the Mask values. Ports outside 1..6 are ignored without error.
                _changes |= (uint)(1 << ((int)port - 1));
            }            
        }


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
    }


#if OLDER_COPY
    [DataContract]
    [Description("The VEX connection state.")]
    public enum VEXConnectionStatus
    {
        [Description("Not Connected")]
        NotConnected = 0,

        Connected = 1,

        ConnectedVEXToPc = 2,
    }
#endif
}
