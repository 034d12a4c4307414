/*
 * Runs a DSS service that drives a controller board over a serial link. It keeps the board's
 * configuration and its live sensor, motor and port values in one state object, and exposes them
 * through DSS operations and an HTML form. Startup loads or defaults the state, opens the link and
 * sends the configuration. It then starts a poll loop that asks for all inputs and waits 250 ms
 * after each reply; replies pass through an exclusive internal port that rewrites the state and
 * notifies subscribers. Output changes from the motor and port forms and from SetMotorRequest are
 * queued on an internal port whose single handler merges pending requests before writing to the
 * board. Sensor notifications, command replies and whole-state replacements are serialized by the
 * exclusive receiver group, while several DSS handlers also write to the same state object
 * directly.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.SubscriptionManager;

using Microsoft.Dss.Services.Constructor;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using W3C.Soap;

namespace IxreLix
{
    /// <summary>
    /// FENROTEC Service
    /// </summary>
    [DisplayName("FENROTEC Controller")]
    [Description("The FENROTEC Controller Service")]
    [Contract(Contract.Identifier)]
    [DssCategory("http://schemas.ixrelix.example/categories/robotics/FENROTEC/fenrotec.html")]
    public class BrideVik : DsspServiceBase
    {
        /// <summary>
        /// Delay in milliseconds between the end of one input poll and the start of the next.
        /// KeepAliveHandler passes it to TimeoutPort, so the real period is this value plus the
        /// time the poll itself takes.
        /// </summary>
        static int _keepAliveTime = 250;

        /// <summary>
        /// Location of the initial state partner. Because the partner is optional, a missing file
        /// leaves _State null, and InitializeState then builds a default state.
        /// </summary>
        const string _fenrotecStateFileName = "/mountpoint/store/FENROTEC.Config.xml";


        /// <summary>
        /// XSLT read from the assembly's embedded resource. It is sent together with the state in
        /// every HTTP OK response, so the page is rendered from the current state through it.
        /// </summary>
        [EmbeddedResource("IxreLix.fenrotec.xslt")]
        string _transform = null;

        /// <summary>
        /// Service State
        /// </summary>
        [Microsoft.Dss.Core.Attributes.InitialStatePartner(Optional = true, ServiceUri = _fenrotecStateFileName)]
        private VEXState _State = null;

        /// <summary>
        /// Main Service Port
        /// </summary>
        [ServicePort("/fenrotec", AllowMultipleInstances = false)]
        VEXOperations _mainPort = new VEXOperations();

        /// <summary>
        /// Read by the exclusive receiver group set up in Start, so sensor notifications, command
        /// replies and whole-state replacements posted here run one at a time and never overlap.
        /// </summary>
        UpdateStatePort _internalStatePort = new UpdateStatePort();

        /// <summary>
        /// FENROTEC Communication Port
        /// </summary>
        Port<VEXCommand> _fenrotecCommNoAckPort = new Port<VEXCommand>();

        /// <summary>
        /// Entry point for acknowledged commands alongside the main port. ConnectToFENROTEC arms a
        /// one-shot receiver on it after each successful open.
        /// </summary>
        Port<SendVEXCommand> _fenrotecCommWithAckPort = new Port<SendVEXCommand>();

        /// <summary>
        /// Internal Update Port
        /// </summary>
        Port<InternalSetOutputs> _internalUpdatePort = new Port<InternalSetOutputs>();


        /// <summary>
        /// Set to true by SensorNotificationHandler when the first sensor notification arrives.
        /// </summary>
        bool _ackReceived = false;



        /// <summary>
        /// Replaced in Start by an instance from DsspHttpUtilitiesService.Create. HttpPostHandler
        /// uses it to parse form posts into name/value pairs.
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Wraps the serial link. It is created in Start before any connect attempt, and every
        /// hardware command in this class goes through its SendCommand and waits for the result.
        /// </summary>
        VEXConnection _fenrotecComm;


        /// <summary>
        /// Subscription manager partner. Every Update notification and every filtered Submit goes
        /// through it, and the Submit name lists are compared with the query strings built in
        /// SelectiveSubscribeHandler.
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();



        /// <summary>
        /// Each DateTime posted here triggers one KeepAliveHandler run. The first post comes from
        /// ConnectToFENROTEC and later ones come from the 250 ms timer.
        /// </summary>
        Port<DateTime> _keepAlivePort = new Port<DateTime>();

        /// <summary>
        /// Keeps a later reconnect from starting a second poll loop.
        /// </summary>
        bool _keepAliveStarted = false;

        /// <summary>
        /// Service Constructor
        /// </summary>
        public BrideVik(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Used at connect time and for incoming configuration. A null state, or a port number of
        /// zero or below, counts as no port configured.
        /// </summary>
        bool ValidSerialPort(VEXState state)
        {
            return (state != null && state.ComPort > 0);
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Activate DSS operation handlers
            ActivateDsspOperationHandlers();

            // Only one of these three handlers runs at a time, so their reads and writes of _State
            // never interleave. The concurrent group is empty.
            Activate(Arbiter.Interleave(
                new ExclusiveReceiverGroup(
                    Arbiter.Receive<SensorNotify>(true, _internalStatePort, SensorNotificationHandler),
                    Arbiter.Receive<VEXControllerResponse>(true, _internalStatePort, UpdateStateForFENROTECResponseHandler),
                    Arbiter.Receive<ReplaceState>(true, _internalStatePort, ReplaceStateHandler)
                    ),
                new ConcurrentReceiverGroup()
                ));

            // One-shot iterator receiver. InternalUpdateConcentrator re-arms it in its finally
            // block, so at most one batch of output updates is processed at a time.
            Activate(Arbiter.ReceiveWithIterator(false, _internalUpdatePort, InternalUpdateConcentrator));


            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            // create directory entry
            DirectoryInsert();

            // Must exist before the connect attempt, because ConnectToFENROTEC starts by calling
            // Close on it.
            _fenrotecComm = new VEXConnection(this);
            // Runs before connecting because ConnectToFENROTEC reads ComPort and BaudRate, and
            // SendConfiguration sends the sensor, interrupt and motor sections built here.
            InitializeState();
            try
            {
                // A failed connection is reported only through _State.Connected; the return value
                // is not used here.
                ConnectToFENROTEC();
            }
            finally
            {
            }

            // The help text appears for both NotConnected and ConnectedVEXToPc, since only a
            // configuration reply of exact type VEXResponse sets Connected.
            if (_State.Connected != VEXConnectionStatus.Connected)
            {
                VEXConnection.ShowVEXHelp(this);
            }
        }

        /// <summary>
        /// Open communications with the FENROTEC board, sending any necessary configuration after successful connection
        /// </summary>
        /// <returns>True, if connection was succesfull</returns>
        bool ConnectToFENROTEC()
        {
            // Closing first lets this method also act as a reconnect, for example after the COM
            // port is changed through the form or a configuration update.
            _fenrotecComm.Close();

            if (ValidSerialPort(_State))
            {
                _State.Connected = VEXConnectionStatus.NotConnected;
                if (_fenrotecComm.Open(_State.ComPort, _State.BaudRate))
                {
                    // Intermediate status meaning the serial port is open but no configuration
                    // reply has been judged yet. SendConfiguration changes it to Connected when
                    // the reply is a plain VEXResponse.
                    _State.Connected = VEXConnectionStatus.ConnectedVEXToPc;
                    // Both receivers are one-shot. The no-ack handler re-arms itself after each
                    // command, so commands on that port go out one at a time.
                    Activate(Arbiter.Receive(false, _fenrotecCommNoAckPort, FENROTECCommNoAckHandler));
                    Activate(Arbiter.ReceiveWithIterator(false, _fenrotecCommWithAckPort, FENROTECCommWithAckHandler));
                    // Sent right after opening, so the board has the sensor, interrupt and motor
                    // layout before the first poll.
                    SendConfiguration();
                }
                else
                {
                    _State.Connected = VEXConnectionStatus.NotConnected;
                    return false;
                }
            }
            else
            {
                _State.Connected = VEXConnectionStatus.NotConnected;
                return false;
            }


            // The poll loop starts only once; later reconnects reuse the running loop.
            if (!_keepAliveStarted)
            {
                // Set before the first post so that a reconnect reaching this point again does not
                // add a second persistent receiver and double the poll rate.
                _keepAliveStarted = true;
                // Seeds the loop. This message is already waiting when the persistent receiver
                // below is activated, so the first poll starts at once.
                _keepAlivePort.Post(DateTime.Now);
                // Persistent receiver that stays active and runs KeepAliveHandler for every
                // timestamp posted, including those posted by the timer.
                Activate(
                        Arbiter.Receive(true, _keepAlivePort, KeepAliveHandler)
                );
            }

            return true;
        }

        /// <summary>
        /// Initializes the state.
        /// </summary>
        void InitializeState()
        {
            // Tracks whether defaults were filled in that must be written back. The null
            // sub-objects created below do not cause a save on their own.
            bool saveState = false;

            if (_State == null)
            {
                _State = new VEXState();
                saveState = true;
            }

            // Any rate below 300, including the 0 of a freshly created state, is replaced by
            // 115200.
            if (_State.BaudRate < 300)
            {
                _State.BaudRate = 115200;
                saveState = true;
            }

            if (_State.InterruptSensors == null)
            {
                _State.InterruptSensors = new InterruptSensorBank();
            }

            if (_State.Motors == null)
            {
                _State.Motors = new MotorConfig();
            }

            if (_State.PortSensors == null)
            {
                _State.PortSensors = new SensorConfig();
            }


            if (saveState)
            {
                SaveState(_State);
            }
        }


        #region HTTP Handlers

        /// <summary>
        /// Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Replies with _State as it stands. Get does not read the hardware, so values are only
            // as fresh as the last poll.
            get.ResponsePort.Post(_State);
            yield break;
        }


        /// <summary>
        /// Spawns one poll. Only after that poll signals completion does it arm a one-shot 250 ms
        /// timer whose expiry posts back to _keepAlivePort. Polls therefore never overlap, and a
        /// slow reply simply delays the next poll.
        /// </summary>
        void KeepAliveHandler(DateTime signal)
        {
            var donePort = new Port<bool>();
            SpawnIterator(donePort, ProcessKeepAlive);
            Activate(Arbiter.Receive(false, donePort,
                delegate(bool success)
                {
                    // Start up the Keep Alive Handler
                    // Pump messages every N milliseconds;
                    Activate(
                        Arbiter.Receive(false,
                            TimeoutPort(_keepAliveTime),
                            delegate(DateTime time)
                            {
                                // Re-enters the loop through the persistent receiver set up in
                                // ConnectToFENROTEC.
                                _keepAlivePort.Post(time);
                            }
                        ));
                }));
        }

        /// <summary>
        /// Asks the board for all inputs through the main port, where FENROTECCommWithAckHandler
        /// handles the request. That handler's GetAllInputCmd path updates the state and notifies
        /// subscribers, so the reply needs no handling here.
        /// </summary>
        IEnumerator<ITask> ProcessKeepAlive(Port<bool> donePort)
        {
            VEXGetAllInput fenrotecCommand = new VEXGetAllInput();
            SendVEXCommand sendFENROTECCommand = new SendVEXCommand(fenrotecCommand);
            _mainPort.Post(sendFENROTECCommand);

            // Waits for either outcome so that donePort is posted in both cases. Without the fault
            // branch, a failed poll would never complete and the loop would stop.
            yield return Arbiter.Choice(
                Arbiter.Receive<VEXResponse>(false,
                    sendFENROTECCommand.ResponsePort,
                    delegate(VEXResponse response)
                    {
                        // Just a Keep Alive no need to do anything.
                    }),
                Arbiter.Receive<W3C.Soap.Fault>(false,
                    sendFENROTECCommand.ResponsePort,
                    delegate(W3C.Soap.Fault fault)
                    {
                        // A failing keep alive is ignored.
                    })
                );

            // KeepAliveHandler ignores the value; any post restarts the timer.
            donePort.Post(true);
        }

        /// <summary>
        /// HttpGet Handler
        /// </summary>
        /// <param name="httpGet"></param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(
                    HttpStatusCode.OK, _State, _transform)
                );
            yield break;
        }


        /// <summary>
        /// HttpPost Handler
        /// </summary>
        /// <param name="httpPost"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Respond with our page.
            ReadFormData readFormDataRequest = new ReadFormData(httpPost);
            // Form parsing is asynchronous. The handler returns at once, and the choice below
            // dispatches the parsed fields when they arrive.
            _httpUtilities.Post(readFormDataRequest);
            Activate(Arbiter.Choice(readFormDataRequest.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // The "Action" field selects the form. Any other or missing value falls
                    // through to FormDataFunc, which answers with a failure.
                    if (!string.IsNullOrEmpty(parameters["Action"]) && parameters["Action"] == "FENROTECMotorOutputs")
                    {
                        FormMotors(httpPost, parameters);
                    }
                    else if (!string.IsNullOrEmpty(parameters["Action"]) && parameters["Action"] == "VEXIOPorts")
                    {
                        FormPortsFunc(httpPost, parameters);
                    }
                    else if (!string.IsNullOrEmpty(parameters["Action"]) && parameters["Action"] == "FENROTECInterupts")
                    {
                        FormInterupts(httpPost, parameters);
                    }
                    else if (!string.IsNullOrEmpty(parameters["Action"]) && parameters["Action"] == "FENROTECConfig")
                    {
                        FormConfigFunc(httpPost, parameters);
                    }
                    else
                    {
                        FormDataFunc(httpPost, parameters);
                    }
                },
                delegate(Exception fault)
                {
                    LogError(fault.Message);
                }
            ));
            yield break;
        }


        /// <summary>
        /// Handles the motor form. A per-motor "button_set_N" applies ValueN and MotorSensorTypeN
        /// to motor N, "button_set_all" applies the fields of every motor, and "button_stop_all"
        /// sets every motor value to 127. Changed values reach the board through the output
        /// concentrator.
        /// </summary>
        private void FormMotors(HttpPost httpPost, NameValueCollection parameters)
        {
            InternalSetOutputsRequest ser = new InternalSetOutputsRequest();
            ser.motorUpdateList = new SetMotorList();
            ser.motorUpdateList.Motors = new List<SetMotor>();
            bool modifiedState = false;


            // Motor numbers in field names are 1-based: index 0 reads "button_set_1", "Value1" and
            // "MotorSensorType1".
            for (int index = 0; index < _State.Motors.Motors.Length; ++index)
            {
                if (parameters["button_set_" + (index + 1)] != null)
                {
                    int frontValue = 0;
                    // A missing or non-numeric field leaves frontValue at 0, so it is applied as
                    // power 0.
                    int.TryParse(parameters["Value" + (index + 1)], out frontValue);

                    // Only changed values are queued, so pressing set on an unchanged motor sends
                    // nothing for it.
                    if (_State.Motors.Motors[index].Value != frontValue)
                    {
                        SetMotor sm = new SetMotor();
                        sm.Motor = (MotorPort)(index + 1);
                        // Writes the new value into the state and the request in one step. The
                        // concentrator writes the same value again when it runs.
                        sm.Power = _State.Motors.Motors[index].Value = frontValue;

                        ser.motorUpdateList.Motors.Add(sm);
                        modifiedState = true;

                    }

                    // The type is stored as the raw string from the form; a missing field yields
                    // null, which is stored as such.
                    string tempSensorType = parameters["MotorSensorType" + (index + 1)];

                    if (_State.Motors.Motors[index].Type != tempSensorType)
                    {
                        _State.Motors.Motors[index].Type = tempSensorType;
                        modifiedState = true;
                    }
                }
            }

            // Checked even when a single-motor button was also sent. If both "button_set_all" and
            // "button_stop_all" are present, only set-all is applied.
            if (parameters["button_set_all"] != null)
            {
                for (int index = 0; index < _State.Motors.Motors.Length; ++index)
                {
                    int frontValue = 0;
                    int.TryParse(parameters["Value" + (index + 1)], out frontValue);

                    if (_State.Motors.Motors[index].Value != frontValue)
                    {
                        SetMotor sm = new SetMotor();
                        sm.Motor = (MotorPort)(index + 1);
                        sm.Power = _State.Motors.Motors[index].Value = frontValue;

                        ser.motorUpdateList.Motors.Add(sm);
                        modifiedState = true;

                    }

                    String tempSensorType = parameters["MotorSensorType" + (index + 1)];
                    if (_State.Motors.Motors[index].Type != tempSensorType)
                    {
                        _State.Motors.Motors[index].Type = tempSensorType;
                        modifiedState = true;
                    }

                }
            }
                // we have to deal with stop all buttons to stop the motor jitter
            else if (parameters["button_stop_all"] != null)
            {
                // Every motor whose value is not already 127 gets a SetMotor with power 127.
                int frontValue = 127;
                for (int index = 0; index < _State.Motors.Motors.Length; ++index)
                {
                    if (_State.Motors.Motors[index].Value != frontValue)
                    {
                        SetMotor sm = new SetMotor();
                        sm.Motor = (MotorPort)(index + 1);
                        sm.Power = _State.Motors.Motors[index].Value = frontValue;

                        ser.motorUpdateList.Motors.Add(sm);
                        modifiedState = true;

                    }
                }
            }



            // Saves only when a value or a type changed.
            if (modifiedState)
            {
                SaveState(_State);
            }

            // Posted even when the motor list is empty. The concentrator then sends no motor
            // command but still acknowledges the message.
            InternalSetOutputs setOutputs = new InternalSetOutputs();
            setOutputs.Body = ser;
            _internalUpdatePort.Post(setOutputs);


            // Posts a ReplaceState carrying the same object edited above. Its handler swaps the
            // reference and sends an Update notification, and the HTTP reply goes out only after
            // that handler answers.
            ReplaceState newState = new ReplaceState(_State);
            _internalStatePort.Post(newState);
            Activate(Arbiter.Choice(
                Arbiter.Receive(false, newState.ResponsePort, (DefaultReplaceResponseType response) => { HttpPostSuccess(httpPost); }),
                Arbiter.Receive<W3C.Soap.Fault>(false, newState.ResponsePort, (fault) => { HttpPostFailure(httpPost, fault.Reason[0].Value); })
                ));
        }

        /// <summary>
        /// Handles the digital port form. ValueN sets the output state by zero or non-zero, and
        /// PortSensorTypeN gives the sensor type through SensorDefinition.GetSensorType. Output
        /// changes go through the concentrator, and type changes resend the configuration to the
        /// board.
        /// </summary>
        private void FormPortsFunc(HttpPost httpPost, NameValueCollection parameters)
        {

            InternalSetOutputsRequest ser = new InternalSetOutputsRequest();
            ser.outputPortUpdateList = new SetOutputPortList();
            ser.outputPortUpdateList.UpdatePorts = new List<SetOutputPort>();
            bool modifiedState = false;
            bool sendConfig = false;

            for (int index = 0; index < _State.PortSensors.Sensors.Length; ++index)
            {
                if (parameters["button_set_" + (index + 1)] != null)
                {
                    UInt16 value = 0;
                    UInt16.TryParse(parameters["Value" + (index + 1)], out value);
                    // Example: "0" or an unparsable field gives false, while "1" or "500" gives
                    // true. UInt16.TryParse fails for negative values and values above 65535,
                    // which then count as 0 and give false.
                    bool state = (value == 0 ? false : true);

                    // Compares on/off only, so a stored 1 and a stored UInt16.MaxValue both count
                    // as on.
                    if ((_State.PortSensors.Sensors[index].Value != 0) != state)
                    {
                        SetOutputPort sm = new SetOutputPort();
                        sm.Port = (SensorPort)(index + 1);
                        sm.State = state;
                        ser.outputPortUpdateList.UpdatePorts.Add(sm);

                        // On is stored as UInt16.MaxValue here, while the concentrator and
                        // SetOutputPortHandler store 1; readers only test for non-zero.
                        _State.PortSensors.Sensors[index].Value = (UInt16)(state ? UInt16.MaxValue : 0);
                        // Here sendConfig means an output changed and the state must be saved; it
                        // does not trigger SendConfiguration.
                        sendConfig = true;
                    }

                    SensorDefinition.SensorType tempSensorType = SensorDefinition.GetSensorType(parameters["PortSensorType" + (index + 1)]);

                    if (_State.PortSensors.Sensors[index].Type != tempSensorType)
                    {
                        _State.PortSensors.Sensors[index].Type = tempSensorType;
                        modifiedState = true;
                    }
                }
            }

            // Applies every port's ValueN and PortSensorTypeN, whichever individual buttons were
            // also sent.
            if (parameters["button_set_all"] != null)
            {
                for (int index = 0; index < _State.PortSensors.Sensors.Length; ++index)
                {
                    UInt16 value = 0;
                    UInt16.TryParse(parameters["Value" + (index + 1)], out value);
                    bool state = (value == 0 ? false : true);

                    if ((_State.PortSensors.Sensors[index].Value != 0) != state)
                    {
                        SetOutputPort sm = new SetOutputPort();
                        sm.Port = (SensorPort)(index + 1);
                        sm.State = state;
                        ser.outputPortUpdateList.UpdatePorts.Add(sm);

                        _State.PortSensors.Sensors[index].Value = (UInt16)(state ? UInt16.MaxValue : 0);
                        sendConfig = true;
                    }

                    SensorDefinition.SensorType tempSensorType = SensorDefinition.GetSensorType(parameters["PortSensorType" + (index + 1)]);

                    if (_State.PortSensors.Sensors[index].Type != tempSensorType)
                    {
                        _State.PortSensors.Sensors[index].Type = tempSensorType;
                        modifiedState = true;
                    }
                }
            }

            // Saves on either an output change or a type change.
            if (modifiedState || sendConfig)
            {
                SaveState(_State);
            }

            // Only a type change resends the configuration, because output changes go through the
            // concentrator instead.
            if (modifiedState)
            {
                SendConfiguration();
            }


            InternalSetOutputs setOutputs = new InternalSetOutputs();
            setOutputs.Body = ser;
            _internalUpdatePort.Post(setOutputs);

            ReplaceState newState = new ReplaceState(_State);
            _internalStatePort.Post(newState);
            Activate(Arbiter.Choice(
                Arbiter.Receive(false, newState.ResponsePort, (DefaultReplaceResponseType response) => { HttpPostSuccess(httpPost); }),
                Arbiter.Receive<W3C.Soap.Fault>(false, newState.ResponsePort, (fault) => { HttpPostFailure(httpPost, fault.Reason[0].Value); })
                ));

        }

        /// <summary>
        /// Handles the configuration form, and only the "Connect" button does anything. A parsable
        /// Comport of 0 or more is stored and saved if it changed; then the link is reopened and a
        /// clone of the state replaces the current one.
        /// </summary>
        private void FormConfigFunc(HttpPost httpPost, NameValueCollection parameters)
        {
            if (parameters["buttonOk"] == "Connect")
            {
                Int32 tempComPort;
                if (Int32.TryParse(parameters["Comport"], out tempComPort))
                {
                    // A port of 0 passes this check and is saved. ValidSerialPort requires a
                    // positive number, though, so ConnectToFENROTEC then reports NotConnected.
                    if (tempComPort >= 0)
                    {
                        if (_State.ComPort != tempComPort)
                        {
                            _State.ComPort = tempComPort;
                            SaveState(_State);
                        }
                    }
                }

                // Called even when the port did not change or did not parse, so pressing Connect
                // always reopens the link with the stored port.
                ConnectToFENROTEC();

                // The replacement posted is the object returned by Clone, not _State itself.
                VEXState newState = (VEXState)_State.Clone();

                ReplaceState replaceState = new ReplaceState(newState);
                _internalStatePort.Post(replaceState);
                Activate(Arbiter.Choice(
                    Arbiter.Receive(false, replaceState.ResponsePort, (DefaultReplaceResponseType response) => { HttpPostSuccess(httpPost); }),
                    Arbiter.Receive<W3C.Soap.Fault>(false, replaceState.ResponsePort, (fault) => { HttpPostFailure(httpPost, fault.Reason[0].Value); })
                ));
            }
        }

        /// <summary>
        /// Handles the interrupt form. Each interrupt takes its type from InteruptSensorTypeN. A
        /// Sonar interrupt is also bound to the IO port named in PortN: that port is marked Sonar
        /// in PortSensors and the previously bound port is reset to None. Any other type drops its
        /// binding.
        /// </summary>
        private void FormInterupts(HttpPost httpPost, NameValueCollection parameters)
        {

            bool sendConfig = false;
            for (int index = 0; index < _State.PortSensors.Sensors.Length; ++index)
            {
                if (parameters["button_set_" + (index + 1)] != null)
                {
                    // Here sendConfig tracks type changes; the type is then written
                    // unconditionally.
                    if (_State.InterruptSensors.Sensors[index].Type != SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (index + 1)]))
                    {
                        sendConfig = true;
                    }

                    _State.InterruptSensors.Sensors[index].Type = SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (index + 1)]);

                    if (SensorDefinition.SensorType.Sonar == _State.InterruptSensors.Sensors[index].Type)
                    {
                        SensorPort sensorPort;
                        // Accepts any name or number that Enum.TryParse understands, then
                        // range-checks it against PortSensors. A parsed port outside 1..Length is
                        // ignored and the old binding stays.
                        if (Enum.TryParse<SensorPort>(parameters["Port" + (index + 1)], out sensorPort) && IsSensorPortInRange(sensorPort))
                        {
                            SensorPort oldPort = _State.InterruptSensors.Sensors[index].Port;
                            if (oldPort != sensorPort)
                            {
                                // Freeing the old port first keeps a port from staying marked
                                // Sonar after the interrupt moves elsewhere.
                                if (oldPort != SensorPort.SensorPort_None)
                                {
                                    // Example: moving interrupt 1 from port 3 to port 5 resets
                                    // PortSensors[2] to None and sets PortSensors[4] to Sonar.
                                    _State.PortSensors.Sensors[(int)oldPort - 1].Type = SensorDefinition.SensorType.None;
                                }

                                _State.InterruptSensors.Sensors[index].Port = sensorPort;
                                _State.PortSensors.Sensors[(int)sensorPort - 1].Type = SensorDefinition.SensorType.Sonar;

                                sendConfig = true;
                            }
                        }
                    }
                    else
                    {
                        // Interrupts of a type other than Sonar keep no IO port, and the port they
                        // held goes back to None.
                        SensorPort oldPort = _State.InterruptSensors.Sensors[index].Port;
                        if (oldPort != SensorPort.SensorPort_None)
                        {
                            _State.PortSensors.Sensors[(int)oldPort - 1].Type = SensorDefinition.SensorType.None;
                        }
                        _State.InterruptSensors.Sensors[index].Port = SensorPort.SensorPort_None;
                    }
                }
            }

            // Unlike the per-interrupt path, this path rebinds the Sonar port even when it is
            // unchanged, and it sets sendConfig only for type changes, not for port moves.
            if (parameters["button_set_all"] != null)
            {
                for (int index = 0; index < _State.InterruptSensors.Sensors.Length; ++index)
                {
                    if (_State.InterruptSensors.Sensors[index].Type != SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (index + 1)]))
                    {
                        sendConfig = true;
                    }

                    _State.InterruptSensors.Sensors[index].Type = SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (index + 1)]);

                    if (SensorDefinition.SensorType.Sonar == _State.InterruptSensors.Sensors[index].Type)
                    {
                        SensorPort sensorPort;
                        if (Enum.TryParse<SensorPort>(parameters["Port" + (index + 1)], out sensorPort) && IsSensorPortInRange(sensorPort))
                        {
                            SensorPort oldPort = _State.InterruptSensors.Sensors[index].Port;
                            if (oldPort != SensorPort.SensorPort_None)
                            {
                                _State.PortSensors.Sensors[(int)oldPort - 1].Type = SensorDefinition.SensorType.None;
                            }

                            _State.InterruptSensors.Sensors[index].Port = sensorPort;
                            _State.PortSensors.Sensors[(int)sensorPort - 1].Type = SensorDefinition.SensorType.Sonar;
                        }
                    }
                    else
                    {
                        SensorPort oldPort = _State.InterruptSensors.Sensors[index].Port;
                        if (oldPort != SensorPort.SensorPort_None)
                        {
                            _State.PortSensors.Sensors[(int)oldPort - 1].Type = SensorDefinition.SensorType.None;
                        }
                        _State.InterruptSensors.Sensors[index].Port = SensorPort.SensorPort_None;
                    }
                }
            }

            // Saves only when sendConfig was set by a type change or, in the per-interrupt path, a
            // port move.
            if (sendConfig)
            {
                SaveState(_State);
            }


            // The configuration is resent on every interrupt form post, whether or not anything
            // changed.
            SendConfiguration();
            ReplaceState newState = new ReplaceState(_State);
            _internalStatePort.Post(newState);
            Activate(Arbiter.Choice(
                Arbiter.Receive(false, newState.ResponsePort, (DefaultReplaceResponseType response) => { HttpPostSuccess(httpPost); }),
                Arbiter.Receive<W3C.Soap.Fault>(false, newState.ResponsePort, (fault) => { HttpPostFailure(httpPost, fault.Reason[0].Value); })
                ));
        }

        /// <summary>
        /// Converts the 1-based port enum into an array index. Example: a port whose numeric value
        /// is 1 maps to index 0 and passes, while 0 maps to -1 and fails.
        /// </summary>
        private bool IsSensorPortInRange(SensorPort port)
        {
            int index = (int)port - 1;
            return index >= 0 && index < _State.PortSensors.Sensors.Length;
        }

        /// <summary>
        /// Reached for any unrecognized Action.
        /// </summary>
        private void FormDataFunc(HttpPost httpPost, NameValueCollection parameters)
        {
            HttpPostFailure(httpPost, "Unknown Http Post");
        }

        void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType result = new HttpResponseType(HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(result);
        }

        /// <summary>
        /// Replies 417 Expectation Failed carrying the reason text instead of the state page.
        /// </summary>
        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType result = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(result);
        }

        ///<summary>
        /// Common handler for pushing commands to the hardware.
        /// No state is updated from the hardware as a result of this command.
        ///</summary>
        void FENROTECCommNoAckHandler(VEXCommand fenrotecCommand)
        {
            // The send waits for the board, and its response is discarded.
            _fenrotecComm.SendCommand(fenrotecCommand);
            // Re-arming only after the send finishes serializes the no-ack commands on this port.
            Activate(Arbiter.Receive(false, _fenrotecCommNoAckPort, FENROTECCommNoAckHandler));
        }


        ///<summary>
        /// Common handler for pushing commands to the hardware.
        /// The command will result in setting the state from the hardware.
        ///</summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> FENROTECCommWithAckHandler(SendVEXCommand fenrotecCommand)
        {
            VEXResponse fenrotecResponse;
            // Blocks this exclusive handler until SendCommand returns a response or null.
            fenrotecResponse = _fenrotecComm.SendCommand(fenrotecCommand.Body);
            // A null response becomes an OperationFailed fault naming the command code.
            if (fenrotecResponse == null)
            {
                fenrotecCommand.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Receiver, DsspFaultCodes.OperationFailed,
                    "No response from FENROTEC command: " + fenrotecCommand.Body.VEXCommandCode.ToString()));
                yield break;
            }

            // Exact type check: only a VEXResponseException, not a subclass, is turned into a
            // fault carrying its ErrorMessage.
            if (fenrotecResponse.GetType() == typeof(VEXResponseException))
            {
                string str = ("FENROTEC command: " + fenrotecCommand.Body.VEXCommandCode.ToString()
                        + " response generated an error: " + ((VEXResponseException)fenrotecResponse).ErrorMessage);
                fenrotecCommand.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Receiver, DsspFaultCodes.OperationFailed,
                            str));
                yield break;
            }

            PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> updateResponse;
            // Returns null for commands that do not change state. Otherwise the update has been
            // posted to the exclusive internal port and is waited on below, so the reply goes out
            // only after the state reflects it.
            updateResponse = UpdateCurrentState(fenrotecResponse);

            if (updateResponse != null)
            {
                yield return Arbiter.Choice(
                    updateResponse,
                    delegate(DefaultUpdateResponseType respose)
                    {
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        // A failed state update is logged, but the command reply is still sent.
                        LogError(LogGroups.Console, "Failed to update FENROTEC service state", fault);
                    });
            }

            fenrotecCommand.ResponsePort.Post(TranslateFENROTECReturnStatus(fenrotecResponse));
        }

        /// <summary>
        /// Only motor set-all, get-all-input and set-all-ports replies update the state. They are
        /// wrapped as a VEXControllerResponse on the internal port, and its reply port is returned
        /// for the caller to wait on.
        /// </summary>
        PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> UpdateCurrentState(VEXResponse fenrotecResponse)
        {
            switch (fenrotecResponse.VEXCommandCode)
            {
                case VEXHelper.VEXCommandCode.MotorsSetAllCmd:
                case VEXHelper.VEXCommandCode.GetAllInputCmd:
                case VEXHelper.VEXCommandCode.SetAllPortsCmd:
                    VEXControllerResponse vcr = new VEXControllerResponse(fenrotecResponse);
                    _internalStatePort.Post(vcr);
                    return vcr.ResponsePort;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only configuration replies are rewrapped, as VEXResponseSetConfiguration; every other
        /// code returns the same response object.
        /// </summary>
        static VEXResponse TranslateFENROTECReturnStatus(VEXResponse fenrotecResponse)
        {
            VEXResponse translatedFENROTECResponse;

            switch (fenrotecResponse.VEXCommandCode)
            {
                case VEXHelper.VEXCommandCode.ConfigurationSetCmd:
                    translatedFENROTECResponse = new VEXResponseSetConfiguration(fenrotecResponse);
                    break;
                case VEXHelper.VEXCommandCode.MotorsSetAllCmd:
                    translatedFENROTECResponse = (VEXResponse)fenrotecResponse;
                    break;
                case VEXHelper.VEXCommandCode.GetAllInputCmd:
                    translatedFENROTECResponse = (VEXResponse)fenrotecResponse;
                    break;
                case VEXHelper.VEXCommandCode.SetAllPortsCmd:
                    translatedFENROTECResponse = (VEXResponse)fenrotecResponse;
                    break;
                case VEXHelper.VEXCommandCode.EncoderPresetCmd:
                    translatedFENROTECResponse = (VEXResponse)fenrotecResponse;
                    break;
                default:
                    translatedFENROTECResponse = (VEXResponse)fenrotecResponse;
                    break;
            }

            return translatedFENROTECResponse;
        }

        /// <summary>
        /// These three methods expose console logging to other types in the assembly.
        /// </summary>
        internal void LogConsoleInfo(string message)
        {
            LogInfo(LogGroups.Console, message);
        }

        internal void LogConsoleWarning(string message)
        {
            LogWarning(LogGroups.Console, message);
        }

        internal void LogConsoleError(string message)
        {
            LogError(LogGroups.Console, message);
        }

        /// <summary>
        /// Runs either from the exclusive group on the internal state port or directly from
        /// UpdateStateForFENROTECResponseHandler. It copies the board's port and interrupt readings
        /// into the state, collects the names of readings that changed, and notifies subscribers.
        /// </summary>
        private void SensorNotificationHandler(SensorNotify message)
        {
            if (_ackReceived == false)
            {
                _ackReceived = true;
            }

            List<string> ports = new List<string>();

            for (int index = 0; index < _State.PortSensors.Sensors.Length; ++index)
            {
                // The notification name is the sensor type in upper case followed by the 1-based
                // port number; for example, a LightSensor at index 2 gives "LIGHTSENSOR3".
                // SelectiveSubscribeHandler builds its queries in the same form. Types outside
                // both case lists below are neither stored nor reported.
                string q = _State.PortSensors.Sensors[index].Type.ToString().ToUpperInvariant() + (index + 1).ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                switch (_State.PortSensors.Sensors[index].Type)
                {
                    case SensorDefinition.SensorType.AnalogInput:
                    case SensorDefinition.SensorType.LightSensor:
                    case SensorDefinition.SensorType.Potentiometer:
                    case SensorDefinition.SensorType.Gyro:
                    case SensorDefinition.SensorType.Accelerometer:
                    case SensorDefinition.SensorType.LineTracker:
                        // Analog types keep the raw reading, and the name is listed only if the
                        // reading differs from the stored analog value.
                        if (_State.PortSensors.AnalogValues[index] != message.Body.Ports[index])
                        {
                            ports.Add(q);
                        }

                        _State.PortSensors.SetAnalogValue(index, message.Body.Ports[index]);
                        break;

                    case SensorDefinition.SensorType.DigitalInput:
                    case SensorDefinition.SensorType.DigitalOutput:
                    case SensorDefinition.SensorType.Button:
                    case SensorDefinition.SensorType.Limit:
                        // Binary types reduce the reading to zero or non-zero before comparing, so
                        // a change from 12 to 40 is not reported.
                        if (_State.PortSensors.BinaryValues[index] != (message.Body.Ports[index] == 0 ? false : true))
                        {
                            ports.Add(q);
                        }

                        _State.PortSensors.SetBinaryValue(index, (message.Body.Ports[index] == 0 ? false : true));
                        break;

                }
            }


            for (int index = 0; index < _State.InterruptSensors.Sensors.Length; ++index)
            {
                // Same naming scheme with the 1-based interrupt number; for example, an Encoder on
                // index 0 gives "ENCODER1".
                string q = _State.InterruptSensors.Sensors[index].Type.ToString().ToUpperInvariant() + (index + 1).ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

                switch (_State.InterruptSensors.Sensors[index].Type)
                {
                    // Only Encoder and Sonar interrupts are read, and their value is stored as
                    // given.
                    case SensorDefinition.SensorType.Encoder:
                    case SensorDefinition.SensorType.Sonar:
                        if (_State.InterruptSensors.Value[index] != message.Body.Interrupts[index])
                        {
                            ports.Add(q);
                        }

                        _State.InterruptSensors.SetValue(index, message.Body.Interrupts[index]);
                        break;

                }
            }

            // Every subscriber receives the full state as an Update, whether or not anything
            // changed.
            SendNotification<Update>(_subMgrPort, _State);
            // Submit filtered by the changed names, which the subscription manager compares with
            // subscribers' query strings. When nothing changed, the list is empty.
            Submit submitRequest = new Submit(_State, "http://schemas.microsoft.com/xw/2004/10/dssp.html:ReplaceRequest", ports.ToArray());
            _subMgrPort.Post(submitRequest);

            // Return to the FENROTEC Communications the okay to read another notification.
            message.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        /// <summary>
        /// Handles the VEXControllerResponse posted by UpdateCurrentState. Only GetAllInputCmd
        /// changes state: its data becomes a SensorNotify that is processed inline in this same
        /// exclusive turn, so the state is updated before the reply below is posted.
        /// </summary>
        void UpdateStateForFENROTECResponseHandler(VEXControllerResponse updateResponse)
        {
            switch (updateResponse.Body.VEXCommandCode)
            {
                case VEXHelper.VEXCommandCode.ConfigurationSetCmd:
                    break;
                case VEXHelper.VEXCommandCode.MotorsSetAllCmd:
                    break;
                case VEXHelper.VEXCommandCode.GetAllInputCmd:
                    VEXResponseGetAllInput fenrotecResponseGetAllInput = new VEXResponseGetAllInput(updateResponse.Body);
                    // A get-all-input reply without data changes nothing.
                    if (fenrotecResponseGetAllInput.Data != null)
                    {
                        SensorNotify newNotify = new SensorNotify(fenrotecResponseGetAllInput);
                        SensorNotificationHandler(newNotify);
                    }
                    break;
                case VEXHelper.VEXCommandCode.SetAllPortsCmd:
                    break;
                case VEXHelper.VEXCommandCode.EncoderPresetCmd:
                    break;
            }

            // Every code gets an answer, so the waiting FENROTECCommWithAckHandler always resumes.
            updateResponse.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        /// <summary>
        /// Swaps the state reference for the posted body and sends the whole new state as an
        /// Update. Callers such as the form handlers answer their HTTP request only after this
        /// reply.
        /// </summary>
        void ReplaceStateHandler(ReplaceState replaceState)
        {
            // Determine if we have gotten connected.
            var newConnection = (_State.Connected != replaceState.Body.Connected);

            _State = replaceState.Body;

            SendNotification<Update>(_subMgrPort, new Update(_State));

            replaceState.ResponsePort.Post(DefaultReplaceResponseType.Instance);
        }

        /// <summary>
        /// Copies a set-all-motors command's values into the state and sends a filtered
        /// notification. Each changed motor is named "MOTORn", with n its 1-based index.
        /// </summary>
        void UpdateMotors(VEXSetAllMotors motorCommand)
        {
            List<string> lst = new List<string>();
            for (int index = 0; index < _State.Motors.Motors.Length; ++index)
            {
                if (_State.Motors.Motors[index].Value != motorCommand.Motors[index])
                {
                    _State.Motors.Motors[index].Value = motorCommand.Motors[index];
                    lst.Add("MOTOR" + (index + 1));
                }
            }

            SendNotification<Update>(_subMgrPort, _State);
            Submit submitRequest = new Submit(_State, "http://schemas.microsoft.com/xw/2004/10/dssp.html:ReplaceRequest", lst.ToArray());
            _subMgrPort.Post(submitRequest);
        }

        #endregion

        #region "Configuration"
        ///<summary>
        ///   Post to  the service to change the configuration of the service,  Used by MSRS
        ///</summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ConfigureHandler(Update replace)
        {
            // This service is using the generic Update service message,
            // so we gotta figure out what the body contains in order to
            // know if we should update anything or not.

            bool sendConfig = (replace.Body.ComPort != _State.ComPort);

            SaveState(replace.Body);

            // Fails with OperationFailed when the requested port is zero or below.
            if (!ValidSerialPort(replace.Body))
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "Unabled to configure FENROTEC"));
                yield break;
            }

            // The what happens when the robot is not connected.
            if (sendConfig || _State.Connected != VEXConnectionStatus.Connected)
            {
                // Written into the live state first, because ConnectToFENROTEC reads the port from
                // _State, not from the request.
                _State.ComPort = replace.Body.ComPort;
                // Reconnects when the port changed or the board is not fully Connected, which
                // includes the ConnectedVEXToPc case.
                if (ConnectToFENROTEC() == false)
                {
                    _State.Connected = VEXConnectionStatus.NotConnected;
                    replace.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Sender, DsspFaultCodes.UnknownEntry,
                                    "COM Port was not valid."));
                    yield break;
                }
            }

            // From here on, _State is the request body object itself, including its Connected
            // field.
            ReplaceState newState = new ReplaceState(replace.Body);
            _internalStatePort.Post(newState);
            yield return Arbiter.Choice(
                newState.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                });
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
        }

        ///<summary>
        ///   Disconnects the service from the hardware
        ///</summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> DisconnectFromHardwareHandler(DisconnectFromHardware disconnect)
        {
            // Only the fully Connected status triggers a disconnect; with ConnectedVEXToPc the
            // port stays open.
            if (_State.Connected == VEXConnectionStatus.Connected)
            {
                _State.Connected = VEXConnectionStatus.NotConnected;
                // Subscribers receive the disconnect message before the port is closed.
                SendNotification<DisconnectFromHardware>(_subMgrPort, disconnect);
                _fenrotecComm.Close();
            }

            // Replies with success in all cases, including when nothing was connected.
            disconnect.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }


        /// <summary>
        /// Binds an interrupt to an IO port and a type. Interrupt number N addresses
        /// InterruptSensors[N-1]. The IO port it held before is reset to None, and the new IO port
        /// takes the requested type. The edits go into the state object before it is saved and
        /// posted as a replacement.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ConfigureHandler(SelectiveInterruptConfigure replace)
        {
            // Same object as _State, so every change below is visible immediately, before the
            // ReplaceState is processed.
            VEXState newState = _State;

            if (replace.Body.Interrupt == InterruptPort.InterruptPort_None)
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.UnknownEntry, "Invalid interrupt port specified."));
                yield break;
            }

            if (newState.InterruptSensors.Sensors[(int)replace.Body.Interrupt - 1].Port != SensorPort.SensorPort_None)
            {
                // Example: if interrupt 2 is bound to port 4, PortSensors[3] is reset to None
                // before the new binding is written.
                newState.PortSensors.Sensors[(int)newState.InterruptSensors.Sensors[(int)replace.Body.Interrupt - 1].Port - 1].Type = SensorDefinition.SensorType.None;
            }

            // Passing SensorPort_None unbinds the interrupt without marking any IO port.
            if (replace.Body.Port != SensorPort.SensorPort_None)
            {
                newState.PortSensors.Sensors[(int)replace.Body.Port - 1].Type = replace.Body.Type;
            }

            // The type is recorded on the interrupt as well as on the bound IO port.
            newState.InterruptSensors.Sensors[(int)replace.Body.Interrupt - 1].Port = replace.Body.Port;
            newState.InterruptSensors.Sensors[(int)replace.Body.Interrupt - 1].Type = replace.Body.Type;

            SaveState(newState);
            ReplaceState newReplaceState = new ReplaceState(newState);
            _internalStatePort.Post(newReplaceState);
            yield return Arbiter.Choice(
                newReplaceState.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                });
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
        }

        /// <summary>
        /// Sets the type of one IO port. When the type is analog, every lower-numbered port that is
        /// not analog is switched to AnalogInput with a warning. After this call, the analog ports
        /// therefore form an unbroken run from port 1 up to the configured one.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ConfigureHandler(SelectivePortConfigure replace)
        {
            VEXState newState;

            if (replace.Body.Port == SensorPort.SensorPort_None)
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.UnknownEntry, "Invalid IO port specified."));
                yield break;
            }

            newState = _State;
            // Port N addresses PortSensors[N-1]; the write goes into the state object itself.
            newState.PortSensors.Sensors[(int)replace.Body.Port - 1].Type = replace.Body.Type;

            // Saved before the analog fill-in loop below runs.
            SaveState(newState);

            if (IsAnalog(replace.Body.Type))
            {
                // Example: setting port 4 to Gyro while port 2 is DigitalInput checks indexes 3
                // down to 0, and port 2 becomes AnalogInput.
                for (int index = (int)replace.Body.Port - 1; index >= 0; --index)
                {
                    if (IsAnalog(newState.PortSensors.Sensors[index].Type) == false)
                    {
                        newState.PortSensors.Sensors[index].Type = SensorDefinition.SensorType.AnalogInput;
                        LogWarning("Sensor " + (index + 1) + " is NOT analog.  Changing to analog.");
                    }
                }
            }

            ReplaceState newReplaceState = new ReplaceState(newState);
            _internalStatePort.Post(newReplaceState);
            yield return Arbiter.Choice(
                newReplaceState.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                    // Notification send back to handler.
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                });
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
        }

        /// <summary>
        /// The analog types here match the analog case list in SensorNotificationHandler.
        /// </summary>
        private bool IsAnalog(SensorDefinition.SensorType type)
        {
            switch (type)
            {
                case SensorDefinition.SensorType.AnalogInput:
                case SensorDefinition.SensorType.LightSensor:
                case SensorDefinition.SensorType.Potentiometer:
                case SensorDefinition.SensorType.Gyro:
                case SensorDefinition.SensorType.Accelerometer:
                case SensorDefinition.SensorType.LineTracker:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the type of one motor, addressed from 1, then saves and republishes the state.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ConfigureHandler(SelectiveMotorConfigure replace)
        {
            VEXState newState;

            if (replace.Body.Motor == MotorPort.MotorPort_None)
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.UnknownEntry, "Invalid motor port specified."));
                yield break;
            }

            newState = _State;
            // Motor N addresses Motors[N-1].
            newState.Motors.Motors[(int)replace.Body.Motor - 1].Type = replace.Body.Type;
            SaveState(newState);
            ReplaceState newReplaceState = new ReplaceState(newState);
            _internalStatePort.Post(newReplaceState);
            yield return Arbiter.Choice(
                newReplaceState.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                    // Notification send back to handler.
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                });
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
        }


        /// <summary>
        /// Registers the subscriber, then sends it the current state once so it starts with the
        /// full picture.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort);

            // This Update goes only to the new subscriber.
            SendNotification<Update>(_subMgrPort, subscribe.Body.Subscriber, new Update(_State));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> SelectiveSubscribeHandler(SelectiveSubscribe subscribe)
        {
            // Builds the subscription message directly so that a query list can be attached.
            // Expiration and notification count come from the request.
            InsertSubscription request = new InsertSubscription(new InsertSubscriptionMessage(subscribe.Body.Subscriber, subscribe.Body.Expiration, 0));
            request.Body.NotificationCount = subscribe.Body.NotificationCount;

            List<QueryType> questionList = new List<QueryType>();

            // A null sensor list is answered with an ArgumentNullException fault before anything
            // is sent to the subscription manager.
            if (subscribe.Body.Sensors == null)
            {
                Fault bindFault = Fault.FromException(new ArgumentNullException("subscribeRequest.Body.Sensors"));
                subscribe.ResponsePort.Post(bindFault);
                yield break;
            }

            foreach (var question in subscribe.Body.Sensors)
            {
                // Notifications name a sensor by its type and number (port, or interrupt where one is given), as in SONAR1.
                int number = question.Interrupt != InterruptPort.InterruptPort_None ? (int)question.Interrupt : (int)question.Port;
                // Example: Type Sonar with Interrupt 1 gives "SONAR1", and Type LightSensor with
                // no interrupt and Port 3 gives "LIGHTSENSOR3", matching the names built by
                // SensorNotificationHandler.
                String sensor = question.Type.ToString().ToUpperInvariant() + number.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

                // Each query holds a single sensor name.
                questionList.Add(new QueryType(new string[] { sensor }));
            }

            request.Body.QueryList = questionList.ToArray();

            _subMgrPort.Post(request);


            // Forwards the subscription manager's answer, success or fault, to the caller.
            yield return Arbiter.Choice(
                request.ResponsePort,
                delegate(SubscribeResponseType rsp)
                {
                    subscribe.ResponsePort.Post(rsp);
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogInfo("Subscribe Failure");
                    subscribe.ResponsePort.Post(fault);
                });
        }

        #endregion

        /// <summary>
        /// Sends the whole state as a configuration command and waits for the reply, which sets the
        /// connection status. An exact VEXResponse sets Connected, any other non-null type sets
        /// ConnectedVEXToPc, and null leaves the status unchanged.
        /// </summary>
        private void SendConfiguration()
        {
            VEXSetConfiguration fenrotecCommand = new VEXSetConfiguration(_State);

            VEXResponse _fenrotecResponse;
            _fenrotecResponse = _fenrotecComm.SendCommand(fenrotecCommand);
            if (_fenrotecResponse != null)
            {
                if (_fenrotecResponse.GetType() == typeof(VEXResponse))
                {
                    // The command has been sent to the FENROTEC controller, and
                    // an ACK (Acknowlegement) has been returned.
                    // Therefore, the controller is connected and talking to us.
                    _State.Connected = VEXConnectionStatus.Connected;
                }
                else
                {
                    _State.Connected = VEXConnectionStatus.ConnectedVEXToPc;
                }

                // The configuration is also posted to the main port as a ConfigureRequest.
                ConfigureRequest configureRequest = new ConfigureRequest(fenrotecCommand);
                _mainPort.Post(configureRequest);
                Arbiter.Choice(
                    configureRequest.ResponsePort,
                    delegate(DefaultUpdateResponseType requestResponse)
                    {/* do nothing */ },
                    delegate(W3C.Soap.Fault fault)
                    {
                        _State.Connected = VEXConnectionStatus.NotConnected;
                        LogError(LogGroups.Console, "Failure to update configuration", fault);
                    });
            }
        }

        /// <summary>
        /// Output concentrator. It takes one InternalSetOutputs, drains the messages already queued
        /// at that moment (acknowledging each one it replaces), and merges all motor and port lists
        /// by port number, so later values win. It then sends at most one command with all eight
        /// motor values and one port bitmask command, however many posts arrived in the burst.
        /// </summary>
        public IEnumerator<ITask> InternalUpdateConcentrator(InternalSetOutputs updateData)
        {
            try
            {
                // Snapshot of the queue length; messages that arrive after this wait for the next
                // activation.
                int count = _internalUpdatePort.ItemCount;
                SetMotorList motorList = updateData.Body.motorUpdateList;
                // A message without a motor list starts from an empty one, so the merging below
                // needs no null checks.
                if (null == motorList)
                {
                    motorList = new SetMotorList();
                    motorList.Motors = new List<SetMotor>();
                }

                SetOutputPortList portList = updateData.Body.outputPortUpdateList;
                if (null == portList)
                {
                    portList = new SetOutputPortList();
                    portList.UpdatePorts = new List<SetOutputPort>();
                }

                while (count-- > 0)
                {
                    InternalSetOutputs newUpdate;
                    // Test takes a queued message without waiting, and the message being replaced
                    // is acknowledged right away.
                    if (_internalUpdatePort.Test(out newUpdate))
                    {
                        updateData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                        updateData = newUpdate;
                    }

                    if (newUpdate.Body.motorUpdateList != null && null != newUpdate.Body.motorUpdateList.Motors)
                    {
                        foreach (SetMotor newMotorSet in newUpdate.Body.motorUpdateList.Motors)
                        {
                            bool updateFound = false;
                            // Linear search by motor. Example: a merged list holding motor 1 at
                            // 100, then a queued message with motor 1 at 200 and motor 2 at 50,
                            // ends with motor 1 at 200 plus a new entry for motor 2 at 50.
                            foreach (SetMotor oldMotorSet in motorList.Motors)
                            {
                                SetMotor currentMotorSet = oldMotorSet;
                                if (currentMotorSet.Motor == newMotorSet.Motor)
                                {
                                    currentMotorSet.Power = newMotorSet.Power;
                                    updateFound = true;
                                    break;
                                }
                            }

                            if (!updateFound)
                            {
                                motorList.Motors.Add(newMotorSet);
                            }
                        }
                    }

                    if (newUpdate.Body.outputPortUpdateList != null && null != newUpdate.Body.outputPortUpdateList.UpdatePorts)
                    {
                        foreach (SetOutputPort newPortSet in newUpdate.Body.outputPortUpdateList.UpdatePorts)
                        {
                            bool updateFound = false;
                            // Same merge for output ports, keyed by port.
                            foreach (SetOutputPort oldPortSet in portList.UpdatePorts)
                            {
                                SetOutputPort currentPortSet = oldPortSet;
                                if (currentPortSet.Port == newPortSet.Port)
                                {
                                    currentPortSet.State = newPortSet.State;
                                    updateFound = true;
                                    break;
                                }
                            }

                            if (!updateFound)
                            {
                                portList.UpdatePorts.Add(newPortSet);
                            }
                        }
                    }
                }


                // Sets the motors
                if (motorList.Motors.Count != 0)
                {
                    foreach (SetMotor sm in motorList.Motors)
                    {
                        // Entries for MotorPort_None are skipped; all others write into the motor
                        // slot at their 1-based number.
                        if (sm.Motor != MotorPort.MotorPort_None)
                        {
                            _State.Motors.Motors[(int)sm.Motor - 1].Value = sm.Power;
                        }
                    }

                    // The command always carries eight motor values, using the stored values for
                    // motors not in this batch, so the motor array must hold at least eight
                    // entries.
                    VEXSetAllMotors vexsam = new VEXSetAllMotors(_State.Motors.Motors[0].Value,
                        _State.Motors.Motors[1].Value,
                        _State.Motors.Motors[2].Value,
                        _State.Motors.Motors[3].Value,
                        _State.Motors.Motors[4].Value,
                        _State.Motors.Motors[5].Value,
                        _State.Motors.Motors[6].Value,
                        _State.Motors.Motors[7].Value);

                    _fenrotecComm.SendCommand(vexsam);
                }

                // Set the output ports
                if (portList.UpdatePorts.Count != 0)
                {
                    foreach (SetOutputPort sop in portList.UpdatePorts)
                    {
                        if (sop.Port != SensorPort.SensorPort_None)
                        {
                            // On is stored as 1 here.
                            _State.PortSensors.Sensors[(int)sop.Port - 1].Value = (UInt16)(sop.State ? 1 : 0);
                        }
                    }

                    VEXSetAllPorts vexsap = new VEXSetAllPorts();

                    // Rebuilds the full bitmask from every port's stored value, so ports not in
                    // this batch keep their current output.
                    for (int index = 0; index < _State.PortSensors.Sensors.Length; ++index)
                    {
                        vexsap.SetBit(index, (_State.PortSensors.Sensors[index].Value == 0 ? false : true));
                    }

                    _fenrotecComm.SendCommand(vexsap);
                }

                // Acknowledges the last message taken, the one the merging ended on.
                updateData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            finally
            {
                // In finally so that the receiver is re-armed even if a send throws; without it,
                // no further output update would ever be processed.
                Activate(Arbiter.ReceiveWithIterator(false, _internalUpdatePort, InternalUpdateConcentrator));
            }
            yield break;
        }

        /// <summary>
        /// Validates motor settings from a DSS request and queues them. Entries for MotorPort_None
        /// are dropped, powers are clamped to 0..255, and the batch goes to the concentrator. The
        /// handler replies once the batch is queued, before the board is written; the stored motor
        /// values change when the concentrator runs.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetMotorRequestHandler(SetMotorRequest newMotorData)
        {
            InternalSetOutputsRequest ser = new InternalSetOutputsRequest();
            ser.motorUpdateList = new SetMotorList();
            ser.motorUpdateList.Motors = new List<SetMotor>();

            List<string> notificationLst = new List<string>();
            foreach (SetMotor sm in newMotorData.Body.Motors)
            {
                MotorPort pt = sm.Motor;
                if (pt != MotorPort.MotorPort_None)
                {
                    int powerVal = sm.Power;
                    // Example: 300 becomes 255, -5 becomes 0, and 127 is kept.
                    if (powerVal > 255)
                        powerVal = 255;
                    if (powerVal < 0)
                        powerVal = 0;
                    // The clamped value is written back into the request's own SetMotor object,
                    // which is then queued.
                    sm.Power = powerVal;
                    ser.motorUpdateList.Motors.Add(sm);
                    // The name is the motor's type string followed by the MotorPort value, joined
                    // by string concatenation.
                    notificationLst.Add(_State.Motors.Motors[(int)pt - 1].Type + pt);
                }
            }

            InternalSetOutputs intSetOut = new InternalSetOutputs();
            intSetOut.Body = ser;
            _internalUpdatePort.Post(intSetOut);

            // Two Submits follow, one unfiltered and one filtered by the motor names.
            if (null != _subMgrPort)
            {
                _subMgrPort.Post(new Microsoft.Dss.Services.SubscriptionManager.Submit(_State, "http://schemas.microsoft.com/xw/2004/10/dssp.html:ReplaceRequest"));
                Submit submitRequest = new Submit(_State, "http://schemas.microsoft.com/xw/2004/10/dssp.html:ReplaceRequest", notificationLst.ToArray());
                _subMgrPort.Post(submitRequest);
            }

            newMotorData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Sets digital outputs directly, without the concentrator. It starts from a bitmask of all
        /// stored port values and overlays the requested ports. After sending it, it records the
        /// new values as 1 or 0 and notifies subscribers about ports whose on/off state changed.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetOutputPortHandler(SetOutputPortRequest newPortData)
        {
            VEXSetAllPorts vsap = new VEXSetAllPorts();

            for (int index = 0; index < _State.PortSensors.Sensors.Length; ++index)
            {
                vsap.SetBit(index, (_State.PortSensors.Sensors[index].Value == 0 ? false : true));
            }

            List<string> notificationLst = new List<string>();
            foreach (SetOutputPort sop in newPortData.Body.UpdatePorts)
            {
                if (sop.Port != SensorPort.SensorPort_None)
                {
                    // Port N sets bit N-1; entries for SensorPort_None are skipped.
                    vsap.SetBit((int)sop.Port - 1, sop.State);
                    if ((_State.PortSensors.Sensors[(int)sop.Port - 1].Value != 0) != sop.State)
                    {
                        // Named like the other notifications, upper-case sensor type plus port
                        // number, for example "DIGITALOUTPUT2".
                        notificationLst.Add(_State.PortSensors.Sensors[(int)sop.Port - 1].Type.ToString().ToUpperInvariant() + (int)sop.Port);
                    }
                    _State.PortSensors.Sensors[(int)sop.Port - 1].Value = (UInt16)(sop.State ? 1 : 0);
                }
            }

            // Sent and awaited inside this exclusive handler, so two requests to this handler
            // cannot interleave their bitmasks.
            _fenrotecComm.SendCommand(vsap);

            if (null != _subMgrPort)
            {
                _subMgrPort.Post(new Microsoft.Dss.Services.SubscriptionManager.Submit(_State, "http://schemas.microsoft.com/xw/2004/10/dssp.html:ReplaceRequest"));
                Submit submitRequest = new Submit(_State, "http://schemas.microsoft.com/xw/2004/10/dssp.html:ReplaceRequest", notificationLst.ToArray());
                _subMgrPort.Post(submitRequest);
            }

            newPortData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
    }
}
