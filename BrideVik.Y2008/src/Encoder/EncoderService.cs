/*
 * Exposes one encoder attached to a VEX controller as a generic DSS encoder service, using the VEX
 * service's interrupt sensor readings as its ticks. Start either takes the stored configuration
 * and tells the VEX service to treat that interrupt as an encoder, or polls the VEX state until it
 * is ready and takes the first interrupt sensor typed as an encoder. Both paths end in
 * SubscribeToVEX, which adds an exclusive notification receiver to the main interleave. From then
 * on each VEX Update recomputes ticks, reading and angle in the shared _State and forwards a tick
 * count to subscribers. Get, Reset, Replace and the subscribe operations act on that same _State.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;


using Microsoft.Dss.Services.SubscriptionManager;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using W3C.Soap;

using submgrpxy = Microsoft.Dss.Services.SubscriptionManager;
using core = Microsoft.Robotics.Services.Encoder.Proxy;

using dssphttp = Microsoft.Dss.Core.DsspHttp;

using BrideVik.Encoder;
using vexpxy = IxreLix.Proxy;

namespace BrideVik.Encoder
{
    /// <summary>
    /// Vex generic encoder service
    /// </summary>
    [Contract(Contract.Identifier)]
    [DisplayName("VEX Generic Encoder")]
    [Description("Provides access to the VEX motor encoder.")]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/05/encoder.html")]
    public class EncoderService : DsspServiceBase
    {
        
        /// <summary>
        /// Port under the VEX-specific path; handlers with no PortFieldName, such as
        /// HttpGetHandler, are bound here.
        /// </summary>
        [ServicePort("/VEX/Encoder", AllowMultipleInstances = true)]
        core.EncoderOperations _mainPort = new core.EncoderOperations();

        /// <summary>
        /// Port under the generic encoder contract; the handlers that name "_genericPort" are bound
        /// to this one.
        /// </summary>
        [AlternateServicePort("/encoder", AllowMultipleInstances = true, AlternateContract = "http://schemas.microsoft.com/robotics/2006/05/encoder.html")]
        core.EncoderOperations _genericPort = new core.EncoderOperations();

        /// <summary>
        /// Required VEX partner, used to read its state, configure an interrupt and subscribe to
        /// sensor updates.
        /// </summary>
        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        vexpxy.FENROTECOperations _vexPort = new vexpxy.FENROTECOperations();

        // Notification Port
       [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        submgrpxy.SubscriptionManagerPort _subMgrPort = new submgrpxy.SubscriptionManagerPort();

       /// <summary>
       /// Receives the Update messages that the VEX service sends for the selective subscription
       /// made in SubscribeToVEX.
       /// </summary>
       private IxreLix.Proxy.FENROTECOperations _notificationPort = new IxreLix.Proxy.FENROTECOperations();

       //loads the custom style sheet that displays the encoder state's current angle and the offset.
       [EmbeddedResource("BrideVik.Config.Encoder.xslt")]
       string _transform = null;

       /// <summary>
       /// Kept so that SubscribeToVEX can add the notification receiver to the running interleave
       /// after start-up.
       /// </summary>
       Interleave _mainInterleave = null;

       /// <summary>
       /// existing state.
       /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Encoder.Config.xml")]
       core.EncoderState _State = null;

       /// <summary>
       /// Set once the VEX subscription succeeds; it stops a second subscription and makes
       /// ReplaceHandler refuse later changes.
       /// </summary>
       private bool _subscribed = false;

        /// <summary>
        /// Service constructor
        /// </summary>
        public EncoderService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            LogVerbose(LogGroups.Console,"Configuring VEX Encoder... ");
            // Activates every ServiceHandler-attributed method; this must happen before
            // MainPortInterleave is read on the next line.
            base.ActivateDsspOperationHandlers();
            _mainInterleave = MainPortInterleave;

            // Publish the service to the local Node Directory
            DirectoryInsert();

            //if _State is null, search the VEX for an encoder
            Port<bool> initResult = new Port<bool>();
            // _State is null when no configuration was loaded from the InitialStatePartner store,
            // so the encoder must be found on the VEX.
            if (_State == null)
            {
                _State = new core.EncoderState();
                SpawnIterator<Port<bool>>(initResult, FindEncoder);
            }
            else
            {
                // A stored configuration already names the interrupt, so the VEX is only
                // reconfigured and subscribed.
                SpawnIterator<Port<bool>>(initResult, SetEncoder);
            }

            // One-shot receive: whichever initialisation iterator ran posts exactly one result
            // here.
            Activate(Arbiter.Receive(false, initResult,
                delegate(bool success)
                {
                    if (success)
                    {
                        LogInfo(LogGroups.Console, "Service uri: ");
                    }
                    else
                    {
                        LogError(LogGroups.Console, "VEX Encoder service failed to start.");
                        // A failed start drops the service instead of leaving it running without a
                        // VEX subscription.
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }
            ));
        }

        IEnumerator<ITask> SetEncoder(Port<bool> resultPort)
        {
            bool success = false;

            // Asks the VEX service to treat the interrupt numbered by HardwareIdentifier as an
            // encoder; the enum cast relies on the identifier matching the VEX interrupt
            // numbering.
            LogVerbose(LogGroups.Console, "Upadting VEX service configuration...");
            vexpxy.SelectiveInterruptConfigure selectiveConfig =
                new vexpxy.SelectiveInterruptConfigure();
            selectiveConfig.Body.Interrupt = (vexpxy.InterruptPort)_State.HardwareIdentifier;
            selectiveConfig.Body.Type = vexpxy.SensorDefinition.SensorType.Encoder;
            _vexPort.Post(selectiveConfig);

            // Waits for the VEX reply; only an accepted configuration leads on to the subscription
            // step.
            yield return Arbiter.Choice<DefaultReplaceResponseType,
                Fault>(selectiveConfig.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                    success = true;
                },
                delegate(Fault fault)
                {
                    success = false;
                    LogError(LogGroups.Console,
                        "Failed to update VEX service configuration",
                        fault);
                });

            // The overall result becomes the subscription result, so true means both configure and
            // subscribe succeeded.
            if (success)
            {
                Port<bool> subSuccess = new Port<bool>();
                SpawnIterator<Port<bool>>(subSuccess, SubscribeToVEX);
                yield return Arbiter.Receive(false, subSuccess,
                    delegate(bool isSuccess)
                    {
                        success = isSuccess;
                    });
            }
            resultPort.Post(success);
            yield break;
        }

        /// <summary>
        /// Accepts only a non-null state whose HardwareIdentifier is within 1 to 6 inclusive, e.g.
        /// 3 passes, while 0 and 7 fail.
        /// </summary>
        private static bool ValidState(core.EncoderState state)
        {
            if (state != null)
                if (state.HardwareIdentifier >= 1 && state.HardwareIdentifier <= 6)
                    return true;
            return false;
        }
        

        /// <summary>
        /// Polls the VEX state every 500 ms until it has at least one interrupt sensor and a
        /// positive ComPort. It then scans the sensors in order for the first one typed as an
        /// encoder. A faulted Get only logs and leaves vexState unchanged, so polling continues. If
        /// no sensor is an encoder, success stays false and Start drops the service.
        /// </summary>
        IEnumerator<ITask> FindEncoder(Port<bool> resultPort)
        {
            bool success = false;
            bool initialized;
            int port;
            vexpxy.VEXState vexState = null;
            do
            {
                yield return Arbiter.Choice(
                    _vexPort.Get(),
                    delegate(vexpxy.VEXState vState)
                    {
                        vexState = vState;
                    },
                    delegate(Fault fault)
                    {
                        LogError(fault);
                    }
                );

                // Readiness needs a reply, a non-empty interrupt sensor list and a COM port
                // greater than zero; any missing part counts as not ready.
                initialized = (vexState != null) 
                    ? (vexState.InterruptSensors != null 
                        && vexState.InterruptSensors.Sensors.Length > 0 
                        && vexState.ComPort > 0) 
                        : false;
                if (!initialized)
                {
                    LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");
                    System.Threading.Thread.Sleep(500);
                }
            }
            while (!initialized);

            if (initialized)
            {
                // Identifiers are 1-based positions in the Sensors array, e.g. an encoder at array
                // index 2 gets HardwareIdentifier 3; SensorNotificationHandler later subtracts 1
                // to index back.
                port = 1;
                foreach (vexpxy.InterruptSensorData dat in vexState.InterruptSensors.Sensors)
                {
                    if (vexpxy.SensorDefinition.SensorType.Encoder == dat.Type)
                    {
                        //State variables
                        core.EncoderState state = new core.EncoderState();
                        state.CurrentAngle = 0;
                        state.CurrentReading = 0;
                        state.HardwareIdentifier = port;
                        // Default of 90 ticks per revolution, which sets the angle scale in
                        // SensorNotificationHandler.
                        state.TicksPerRevolution = 90;
                        state.TicksSinceReset = 0;

                        //for each encoder, set and save state.
                        _State = state;
                        // Persists the found configuration so later starts take the SetEncoder
                        // path.
                        SaveState(_State);

                        // subscribe to VEX
                        Port<bool> subSuccess = new Port<bool>();
                        SpawnIterator<Port<bool>>(subSuccess, SubscribeToVEX);
                        yield return Arbiter.Receive(false, subSuccess,
                            delegate(bool bSuccess)
                            {
                                success = bSuccess;
                            });
                        // Only the first encoder found is used; any further encoder sensors are
                        // ignored.
                        break;
                    }
                    // Advances for every sensor, encoder or not, so the identifier tracks the
                    // array position.
                    port++;
                }
            }
           resultPort.Post(success);
            yield break;
        }

        /// <summary>
        /// Subscribe to the encoder's sensor notifications from the VEX.
        /// </summary>
        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // An existing subscription is reported as success without subscribing again.
            if (_subscribed)
            {
                successPort.Post(_subscribed);
                yield break;
            }

            // Requests notifications only for the encoder port chosen by HardwareIdentifier.
            vexpxy.CustomSubscribeRequestType request =
                            new vexpxy.CustomSubscribeRequestType();
            request.Sensors = new List<vexpxy.SensorDefinition>();
            vexpxy.SensorDefinition sd_encoder = new vexpxy.SensorDefinition();
            sd_encoder.Type = vexpxy.SensorDefinition.SensorType.Encoder;
            sd_encoder.Port = (vexpxy.SensorPort)_State.HardwareIdentifier;
            request.Sensors.Add(sd_encoder);

            yield return Arbiter.Choice(
                _vexPort.SelectiveSubscribe(request, _notificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    _subscribed = true;

                    // The receiver is persistent and exclusive, so sensor updates never run at the
                    // same time as Reset, Replace or UpdateTickCount changing _State.
                    _mainInterleave.CombineWith(new Interleave(
                        new ExclusiveReceiverGroup(
                          Arbiter.Receive<vexpxy.Update>(true,
                          _notificationPort, SensorNotificationHandler)),
                        new ConcurrentReceiverGroup())
                    );
                },
                delegate(Fault fault)
                {
                    // On a fault _subscribed stays false and no notification receiver is added.
                    LogError("Digital output subscription failed", fault);
                    successPort.Post(false);
                }
            );

            successPort.Post(_subscribed);
            yield break;
        }


        // Handlers
        /// <summary>
        /// Notification handler for handling all notifications from the VEX
        /// </summary>
        /// <param name="notify"></param>
        public void SensorNotificationHandler(vexpxy.Update notify)
        {
            // Runs for every VEX Update once subscribed, and assumes HardwareIdentifier is a valid
            // 1-based index into the reported sensors.
            if (notify == null)
                throw new ArgumentNullException("notify");

            _State.TimeStamp = DateTime.Now;

            // get the channel and the corosponging vex sensor and update the state
            int count = (int)notify.Body.InterruptSensors.Sensors[_State.HardwareIdentifier - 1].Value;

            // A change of more than 3 counts as one tick, while smaller changes count in full. For
            // example, with CurrentReading 10, a value of 12 adds 2, but a value of 20 adds only
            // 1.
            if (Math.Abs(count - _State.CurrentReading) > 3)
                _State.TicksSinceReset += 1;
            else
                _State.TicksSinceReset += Math.Abs(count - _State.CurrentReading);

            // Stores the raw value so the next notification measures its change against it.
            _State.CurrentReading = count;

            // Reduces the reading to a position within one revolution, then scales it to radians.
            // For example, 135 % 90 = 45, and 2π·45/90 = π.
            _State.CurrentAngle = _State.CurrentReading % _State.TicksPerRevolution;
            _State.CurrentAngle = 2 * Math.PI * _State.CurrentAngle / _State.TicksPerRevolution;

            // notify subscribers
            core.UpdateTickCount ChangedOperation = new core.UpdateTickCount(
                new core.UpdateTickCountRequest(
                    DateTime.Now, _State.TicksSinceReset));
            // Subscribers receive the accumulated TicksSinceReset, not the raw reading.
            SendNotification<core.UpdateTickCount>(_subMgrPort, ChangedOperation);
        }

        /// <summary>
        /// Handles the update encoder count
        /// </summary>
        /// <param name="updateTickCount"></param> 
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> UpdateTickCountHandler(core.UpdateTickCount updateTickCount)
        {
            // Overwrites only CurrentReading, so the next VEX notification measures its change
            // against this value.
            _State.CurrentReading = updateTickCount.Body.Count;
            updateTickCount.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Handles Get requests
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(core.Get get)
        {
            // Concurrent, so it can run alongside other reads but never during an exclusive
            // handler.
            get.ResponsePort.Post(_State);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Returns the state with the embedded XSLT, so a browser shows the formatted encoder
            // view.
            httpGet.ResponsePort.Post(new HttpResponseType(
                                          System.Net.HttpStatusCode.OK,
                                          _State,
                                          _transform));
            yield break;
        }

        /// <summary>
        /// Handles the Reset Encoder count
        /// </summary>
        /// <param name="reset"></param> 
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ResetHandler(core.Reset reset)
        {
            // CurrentReading is kept, so counting resumes from zero using the last raw value as
            // its base.
            _State.TicksSinceReset = 0;
            reset.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Replaces the encoder's Configuration
        /// </summary>
        /// <param name="replace"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(core.Replace replace)
        {
            Port<bool> subSuccess;

            // Once subscribed the hardware identifier is fixed, so any later Replace is rejected.
            if (_subscribed)
                throw new InvalidOperationException("Already subscribed");

            // An invalid body is answered with a sender fault and leaves the current state
            // untouched.
            if (EncoderService.ValidState(replace.Body))
            {
                // The new state is saved and only then subscribed, because SubscribeToVEX reads
                // HardwareIdentifier from _State.
                _State = replace.Body;
                SaveState(_State);
                
                // subscribe to vex
                subSuccess = new Port<bool>();
                SpawnIterator<Port<bool>>(subSuccess, SubscribeToVEX);
                yield return Arbiter.Receive(false, subSuccess,
                    delegate(bool success)
                    {
                        // The reply waits for the subscription, so success means the VEX is
                        // already sending updates for the new port.
                        if(success)
                        {
                            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                        }
                        else
                        {
                            replace.ResponsePort.Post(
                                Fault.FromCodeSubcodeReason(FaultCodes.Receiver,
                                DsspFaultCodes.OperationFailed,
                                "VEXDigitalOutput service subscription to VEX failed"));
                        }
                    }
                );
            }
            else
            {
                // A null body or an identifier outside 1 to 6 reaches here.
                LogError("Invalid State for replacement");
                replace.ResponsePort.Post(
                    Fault.FromCodeSubcodeReason(FaultCodes.Sender,
                    DsspFaultCodes.OperationFailed,
                    "Invalid State for replacement"));
            }

            yield break;
        }

        /// <summary>
        /// Subscribes a service to receive notifications
        /// </summary>
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(core.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager. On success
            // the new subscriber alone gets a Replace carrying the current state, so it starts
            // with a full snapshot before tick updates arrive.
            yield return Arbiter.Choice(
                    SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                    delegate(SuccessResult success)
                    {
                        SendNotification<core.Replace>(_subMgrPort, subscribe.Body.Subscriber, new core.Replace(_State));
                    },
                    delegate(Exception fault)
                    {
                        LogError(fault);
                    }
                );
        }

        /// <summary>
        /// Subscribe a service to receive notifications
        /// </summary>
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(core.ReliableSubscribe subscribe)
        {
            // Works like SubscribeHandler for reliable subscriptions, including the Replace
            // snapshot sent only to the new subscriber.
            yield return Arbiter.Choice(
                    SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                    delegate(SuccessResult success)
                    {
                        SendNotification<core.Replace>(_subMgrPort, subscribe.Body.Subscriber, new core.Replace(_State));
                    },
                    delegate(Exception fault)
                    {
                        LogError(fault);
                    }
                );
        }
    }
}
