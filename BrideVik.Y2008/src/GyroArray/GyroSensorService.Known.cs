/*
 * Marks each stored sensor's hardware port as a gyro on the VEX service, one request at a time,
 * then starts the VEX subscription only if every configuration succeeded. The single bool sent to
 * donePort is the combined outcome, so the caller learns of success or failure only through that
 * port.
 */
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using IxreLix.Proxy;

namespace BrideVik.GyroArray
{
    public partial class GyroSensorService : DsspServiceBase
    {
        /// <summary>
        /// Init Known Connection: configures each stored gyro port on the VEX, then subscribes to
        /// its changes.
        /// </summary>
        /// <returns></returns>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;
            foreach (Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState sensor in _State.Sensors)
            {
                SelectivePortConfigure portConfigure = new SelectivePortConfigure(new PortConfigData());
                // HardwareIdentifier is cast straight to SensorPort, so the stored number must
                // match the enum's port values.
                portConfigure.Body.Port = (SensorPort)sensor.HardwareIdentifier;
                portConfigure.Body.Type = SensorDefinition.SensorType.Gyro;
                _vexPort.Post(portConfigure);

                // Yielding here waits for this reply before the next sensor is sent. A fault only
                // clears serviceSuccess, and the loop still configures the remaining sensors.
                yield return Arbiter.Choice<DefaultReplaceResponseType, W3C.Soap.Fault>(
                    portConfigure.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        serviceSuccess = false;
                        LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                    });
            }

            if (serviceSuccess)
            {
                // The flag is cleared so that the result from this point on comes only from the
                // subscription.
                serviceSuccess = false;
                Port<bool> success = new Port<bool>();
                SpawnIterator<Port<bool>>(success, SubscribeToVEX);
                yield return Arbiter.Receive(false, success, delegate(bool isSubscribed)
                {
                    serviceSuccess = isSubscribed;
                });
            }

            // This is true only if every configuration succeeded and the subscription reported
            // true. With no sensors, the subscription alone decides.
            donePort.Post(serviceSuccess);
        }
    }
}
