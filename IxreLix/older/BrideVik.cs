/*
 * Runs a DSS service that drives a FENROTEC controller over a serial link and keeps its motor, I/O
 * port and interrupt settings in one shared state object, _state. Start registers the handlers,
 * loads or defaults the state, opens the link through FENROTECConnection and, once it is open,
 * starts a poll loop that sends a get-all-inputs command each cycle. The reply passes through
 * FENROTECCommWithAckHandler and the internal state port to SensorNotificationHandler, which
 * stores the readings and notifies subscribers. Web form posts and configure requests change
 * _state in place, save it, send commands to the controller and then post the state to
 * ReplaceStateHandler. The handlers on the internal state port are activated together in one
 * exclusive receiver group, so they never run at the same time as each other.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;


using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;

using Pxl = System.Xml;

using W3C.Soap;

using System.Text;
using FENROTECHelper;
using System.Globalization;

namespace IxreLix
{
    /// <summary>
    /// Holds the serial connection, the live state and the ports that link the web form, the DSS
    /// operations, the poll loop and the controller commands.
    /// </summary>
    [DisplayName("FENROTEC")]
    [Description("The FENROTEC Service")]
    [Contract(Contract.Identifier)]
    public class BrideVik : DsspServiceBase
    {
        /// <summary>
        /// Pause in milliseconds between the reply to one poll and the start of the next, used
        /// through TimeoutPort in KeepAliveHandler.
        /// </summary>
        private static int _keepAliveTime = 250;

        /// <summary>
        /// Store path used as the service URI of the initial state partner. It has to be a constant
        /// because it appears in an attribute argument.
        /// </summary>
        const string _fenrotecStateFileName = "/mountpoint/store/FENROTEC.Config.xml";

        #region Private Fields

        /// <summary>
        /// Created in Start. Each hardware command goes through its SendCommand, which returns the
        /// controller's reply, or null when there is none, before the caller goes on.
        /// </summary>
        FENROTECConnection _fenrotecComm;

        /// <summary>
        /// The embedded XSLT is handed to every HttpResponseType built from _state, so the browser
        /// gets the state rendered as HTML.
        /// </summary>
        [EmbeddedResource("IxreLix.fenrotec.xslt")]
        string _transform = null;

        /// <summary>
        /// Loaded from the store file when it exists, otherwise null until InitializeState creates
        /// a default. ReplaceStateHandler can swap in a different object, so code should read the
        /// field each time instead of keeping a reference.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = _fenrotecStateFileName)]
        private FENROTECState _state = null;

        /// <summary>
        /// Public operation port at /fenrotec. Form handlers and the poll loop also post their own
        /// requests here, so those requests run through the same handlers as outside callers.
        /// </summary>
        [ServicePort("/fenrotec", AllowMultipleInstances = false)]
        private FENROTECOperations _mainPort = new FENROTECOperations();
        /// <summary>
        /// Carries SensorNotify, UpdateStatus, UpdateResponse and ReplaceState messages. Each
        /// message type has its own handler in the exclusive group that Start activates.
        /// </summary>
        UpdateStatePort _internalStatePort = new UpdateStatePort();

        /// <summary>
        /// Commands posted here are sent without a reply to the caller. The receiver is one-shot
        /// and FENROTECCommNoAckHandler arms it again each time.
        /// </summary>
        Port<FENROTECCommand> _fenrotecCommNoAckPort = new Port<FENROTECCommand>();

        /// <summary>
        /// Receiver for acknowledged commands, armed one-shot in ConnectToFENROTEC.
        /// </summary>
        Port<SendFENROTECCommand> _fenrotecCommWithAckPort = new Port<SendFENROTECCommand>();

        /// <summary>
        /// Set to true by the first sensor notification and not cleared anywhere in this class.
        /// </summary>
        bool _ackReceived = false;

        /// <summary>
        /// Http Utilities Port
        /// Used to retrieve form data
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Subscription manager created with the service. It receives every Configure and
        /// UpdateStatus notification and every Submit carrying change keys.
        /// </summary>
        [Partner("SubMgr", 
                 Contract = SubscriptionManagerContract.Identifier,
                 CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Each time posted here triggers one poll. The persistent receiver is activated only once,
        /// in ConnectToFENROTEC.
        /// </summary>
        Port<DateTime> _keepAlivePort = new Port<DateTime>();

        /// <summary>
        /// Guards the one-time start of the poll loop, so reconnects do not add a second persistent
        /// receiver to _keepAlivePort.
        /// </summary>
        bool _keepAliveStarted = false;

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Service construstor
        /// </summary>
        public BrideVik(DsspServiceCreationPort creationPort) :
                base(creationPort)
        {
        }

        /// <summary>
        /// Used before opening the serial port and to reject a Configure body. The baud rate is not
        /// checked here.
        /// </summary>
        bool ValidSerialPort(FENROTECState state)
        {
            // A port number of 0 or less means no port is configured, and a null state counts as
            // invalid.
            return state != null && state.ComPort > 0;
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            Activate(Arbiter.Interleave(
                base.ActivateDsspOperationHandlers(),
                new Interleave(
                    new ExclusiveReceiverGroup
                    (
                        Arbiter.Receive(true, _internalStatePort, SensorNotificationHandler),
                        Arbiter.Receive(true, _internalStatePort, UpdateStatusHandler),
                        Arbiter.Receive(true, _internalStatePort, UpdateStateForFENROTECResponseHandler),
                        Arbiter.Receive(true, _internalStatePort, ReplaceStateHandler)
                    ),
                    new ConcurrentReceiverGroup()
                )
            ));

            // The port of the created utilities service replaces the one from the field
            // initializer. HttpPostHandler later posts ReadFormData to it to parse form bodies.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
            // Registers the service in the DSS directory so other services can find it.
            base.DirectoryInsert();

            // The connection has to exist before ConnectToFENROTEC runs, because that method calls
            // Close on it first.
            _fenrotecComm = new FENROTECConnection(this);

            // Must run before the connect. ConnectToFENROTEC writes _state.Connected on every
            // path, and a null state would throw there.
            InitializeState();

            // With no catch clause, an exception thrown during the connect still leaves Start.
            try
            {
               ConnectToFENROTEC();
            }
            finally
            {
            }

            // This runs after a failed or skipped connect too, because ConnectToFENROTEC reports
            // failure through the return value and _state.Connected rather than by throwing.
            if (FENROTECConnectionStatus.Connected != _state.Connected)
            {
                // Runs for any status other than Connected, including ConnectedFENROTECToPc, where
                // the port opened but the configuration reply was not a plain FENROTECResponse.
                FENROTECConnection.ShowFENROTECHelp(this);
            }
        }

        /// <summary>
        /// Returns true only when the serial port opens. The resulting link status is left in
        /// _state.Connected for callers and for the web page. Start, FormConfigFunc and the
        /// Configure handler call it.
        /// </summary>
        bool ConnectToFENROTEC()
        {
            // Any open link is closed first, so a reconnect with a new port or baud rate never
            // leaves the old port open.
            _fenrotecComm.Close();
            if (ValidSerialPort(_state))
            {
                // The status is cleared before the open, so a port that fails to open never keeps
                // a Connected value from an earlier link.
                _state.Connected = FENROTECConnectionStatus.NotConnected;
                if (_fenrotecComm.Open(_state.ComPort, _state.BaudRate))
                {
                    // Marks the PC side of the link as up. SendConfiguration below may raise this
                    // to Connected, depending on the controller's reply.
                    _state.Connected = FENROTECConnectionStatus.ConnectedFENROTECToPc;
                    
                    // Both command receivers are one-shot (persist false). Each handler re-arms
                    // its own receiver when it finishes, so only one command of each kind is in
                    // flight at a time.
                    Activate(Arbiter.Receive(false, _fenrotecCommNoAckPort, FENROTECCommNoAckHandler));
                    Activate(Arbiter.ReceiveWithIterator(false, _fenrotecCommWithAckPort, FENROTECCommWithAckHandler));
                    // Sends the current state to the controller and waits for its reply before the
                    // poll loop starts, so the first poll runs against a configured controller.
                    SendConfiguration();
                }
                else
                {
                    _state.Connected = FENROTECConnectionStatus.NotConnected;
                    return false;
                }
            }
            else
            {
                _state.Connected = FENROTECConnectionStatus.NotConnected;
                return false;
            }

            // The poll loop starts only after a successful open and configuration, and only once;
            // later reconnects reuse the running loop.
            if (!_keepAliveStarted)
            {
                _keepAliveStarted = true;
                // The first time is posted before the receiver is activated. The message waits on
                // the port, so the first poll still runs as soon as the receiver is active. The
                // receiver is persistent, so each later post triggers another poll.
                _keepAlivePort.Post(DateTime.Now);
                Activate(Arbiter.Receive(true, _keepAlivePort, KeepAliveHandler)); 
            }
  
            return true;
        }

        /// <summary>
        /// Initialize the state
        /// </summary>
        void InitializeState()
        {
            // Tracks whether a default or fixed-up value was written, so the store is only
            // rewritten when something changed.
            bool save = false;
            if (_state == null)
            {
                _state = new FENROTECState();
                save = true;
            }

            // Set any defaults or config fixups here...

            if (_state.BaudRate < 300)
            {
                // A new state has a baud rate of 0, and a stored value such as 0 or 110 is also
                // below 300, so both get 115200 and are saved.
                _state.BaudRate = 115200;
                save = true;
            }
            if (save)
            {
                // Saves the fixed-up state so the next start loads the corrected values from the
                // store.
                SaveState(_state);
            }
        }

        #endregion

        /// <summary>
        /// Handler for the get request on the main port
        /// </summary>
        /// <param name="get">the get request</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Replies with the live state object itself, not a copy made here.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Runs once per time posted to _keepAlivePort. It starts the poll and then waits for it to
        /// report completion on donePort.
        /// </summary>
        private void KeepAliveHandler(DateTime signal)
        {
            Port<bool> donePort = new Port<bool>();

            // SpawnIterator runs ProcessKeepAlive as its own task, so this handler returns before
            // the poll's reply arrives.
            SpawnIterator(donePort, ProcessKeepAlive);

            // The next poll is scheduled only after this one answers, plus _keepAliveTime
            // milliseconds. Polls never overlap, so a slow reply stretches the interval: a 100 ms
            // reply gives a cycle of about 350 ms.
            Activate(Arbiter.Receive(false, donePort,
                delegate(bool success) { Activate(Arbiter.Receive(false, TimeoutPort(_keepAliveTime),
                    delegate(DateTime time) { _keepAlivePort.Post(time); })
                ); }));
        }

        /// <summary>
        /// Posts a get-all-inputs command and waits for its outcome. A reply and a fault are both
        /// ignored and end the same way, so a failed poll still schedules the next one.
        /// </summary>
        private IEnumerator<ITask> ProcessKeepAlive(Port<bool> donePort)
        {
            // keep alive code goes here
            FENROTECGetAllInput getAll = new FENROTECGetAllInput();
            SendFENROTECCommand fenrotecCommand = new SendFENROTECCommand(getAll);
            // The command runs through the with-ack handler on the main port, and the poll's
            // reply depends on that handler picking it up.
            _mainPort.Post(fenrotecCommand);
            // Waits until FENROTECCommWithAckHandler has posted either a reply or a fault. That
            // handler only replies after the internal state update for the inputs has finished.
            yield return fenrotecCommand.ResponsePort.Choice(
                response => { },
                fault => {});

            // The value is always true. KeepAliveHandler only uses its arrival to start the next
            // timeout.
            donePort.Post(true);
            yield break;
        }

        /// <summary>
        /// Implements the HTTP Get handler used to answer http://localhost/service/get
        /// </summary>
        /// <param name="httpGet">the Http get request from the browser</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // HttpGet requests receive the full document of HTML back with the body
            // being the html response body.
            // Check the XSLT for the script for the HTML.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state, _transform));
            // Only the state rendered through the XSLT is returned. Nothing is sent to the
            // controller.
            yield break;
        }

        /// <summary>
        /// Implements the HTTP Post handler used to answer requests from the web page form
        /// </summary>
        /// <param name="httpPost">the http post request from the page form</param>        
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The utilities service parses the posted form and answers on the request's ResultPort
            // with either a NameValueCollection or an Exception.
            ReadFormData readRequest = new ReadFormData(httpPost);
            _httpUtilities.Post(readRequest);

            // The handler ends right after activating this choice. The HTTP reply is posted later
            // by the form function that the Action field selects.
            Activate(
                Arbiter.Choice(readRequest.ResultPort,
                    delegate(NameValueCollection parameters)
                    {
                        // The Action field picks the form handler. A missing or unknown action
                        // falls through to a failure reply.
                        if( !string.IsNullOrEmpty(parameters["Action"]) && 
                             parameters["Action"] == "FENROTECMotorOutputs")
                        {
                            // For example, Action=FENROTECMotorOutputs with button_set_2 present
                            // updates motor 2 only.
                            FormMotors(httpPost, parameters);
                        }
                        else if (!string.IsNullOrEmpty(parameters["Action"]) &&
                                  parameters["Action"] == "VEXIOPorts")
                        {
                            // The VEXIOPorts action edits the I/O port values and port sensor
                            // types.
                            FormPortsFunc(httpPost, parameters);
                        }
                        else if (!string.IsNullOrEmpty(parameters["Action"]) &&
                                 parameters["Action"] == "FENROTECInterupts")
                        {
                            // Interrupt sensor types and their sonar port bindings are edited
                            // here.
                            FormInterupts(httpPost, parameters);
                        }
                        else if (!string.IsNullOrEmpty(parameters["Action"]) &&
                                 parameters["Action"] == "FENROTECConfig")
                        {
                            // Changes the COM port and reconnects.
                            FormConfigFunc(httpPost, parameters);
                        }
                        else
                        {
                            // Unknown actions are answered with an ExpectationFailed response.
                            FormDataFunc(httpPost, parameters);
                        }

                    },
                    delegate(Exception fault)
                    {
                        // This branch only logs the message.
                        LogError(fault.Message);
                    })
                );
            
            yield break;
        }

        /// <summary>
        /// Builds a SetAllMotorsRequest from the form, updates _state in place, saves if anything
        /// changed, posts the request to the main port and then replies to the browser once the
        /// state replace has been acknowledged.
        /// </summary>
        private void FormMotors(HttpPost httpPost, NameValueCollection parameters)
        {
            bool save = false;

            // The copy loop indexes _state's motors by the request's array length, so the two
            // arrays are expected to have the same length.
            SetAllMotorsRequest setAllMotors = new SetAllMotorsRequest();
            // The request starts as a copy of the current motors. Motors the form does not touch
            // are resent unchanged instead of being reset.
            for (int i = 0; i < setAllMotors.Body.Motors.Length; ++i)
            {
                setAllMotors.Body.Motors[i].Type = _state.Motors.Motors[i].Type;
                setAllMotors.Body.Motors[i].Value = _state.Motors.Motors[i].Value;
            }

            for (int i = 0; i < _state.Motors.Motors.Length; ++i)
            {
                // Form fields are 1-based. For motor index 2 the code reads button_set_3, Value3
                // and MotorSensorType3.
                if (parameters["button_set_" + (i+1)] != null)
                {
                    int speed = 0;

                    // TryParse leaves 0 in speed when the field is missing or not a number, so an
                    // empty Value field sets that motor to 0.
                    int.TryParse(parameters["Value"+(i+1)], out speed);
                    if (_state.Motors.Motors[i].Value != speed)
                    {
                        MotorData motorData = setAllMotors.Body.Motors[i];
                        motorData.Value = _state.Motors.Motors[i].Value = speed;
                        save = true;
                    }

                    // A missing MotorSensorType field gives null. That counts as a change and
                    // stores null as the motor's type.
                    string motorSensorType = parameters["MotorSensorType"+(i+1)];
                    if (_state.Motors.Motors[i].Type != motorSensorType)
                    {
                        MotorData motorData = setAllMotors.Body.Motors[i];
                        motorData.Type = _state.Motors.Motors[i].Type = motorSensorType;
                        save = true;
                    }
                }
            }


            // The set-all button applies the Value and MotorSensorType fields of every motor,
            // whether or not its own button was pressed.
            if ( parameters["button_set_all"] != null )
            {
                for ( int i = 0; i < _state.Motors.Motors.Length; ++i)
                {
                    int speed = 0;
                    int.TryParse(parameters["Value" + (i + 1)], out speed);
                    if (_state.Motors.Motors[i].Value != speed)
                    {
                        MotorData motorData = setAllMotors.Body.Motors[i];
                        motorData.Value = _state.Motors.Motors[i].Value = speed;
                        save = true;
                    }

                    string motorSensorType = parameters["MotorSensorType" + (i + 1)];
                    if (_state.Motors.Motors[i].Type != motorSensorType)
                    {
                        MotorData motorData = setAllMotors.Body.Motors[i];
                        motorData.Type = _state.Motors.Motors[i].Type = motorSensorType;
                        save = true;
                    }
                }

            }
            else if (parameters["button_stop_all"] != null)
            {
                // 127 is the value this form uses as stop, within the 0 to 255 range that
                // SetMotorsRequestHandler clamps to.
                int speed = 127;
                // Stop-all sets every motor to 127 and leaves each motor's type as it is.
                for (int i = 0; i < _state.Motors.Motors.Length; ++i)
                {
                    if (_state.Motors.Motors[i].Value != speed)
                    {
                        MotorData motorData = setAllMotors.Body.Motors[i];
                        motorData.Value = _state.Motors.Motors[i].Value= speed;
                        save = true;
                    }
                }
            }

            if (save)
            {
                // Saves only when a value or type changed. The request below is still posted
                // either way.
                SaveState(_state);
            }

            // SetMotorsRequestHandler clamps the values and sends them to the controller, so
            // motors are resent even when the form changed nothing.
            _mainPort.Post(setAllMotors);

            // The replace carries _state itself. ReplaceStateHandler therefore keeps the same
            // object and finds no change in the connection status.
            ReplaceState state = new ReplaceState(_state);
            _internalStatePort.Post(state);

            Activate(
                    Arbiter.Choice(
                        Arbiter.Receive(false, state.ResponsePort,
                            delegate(DefaultReplaceResponseType response)
                            {
                                // The browser gets the updated page only after the replace has
                                // been acknowledged.
                                HttpPostSuccess(httpPost);
                            }
                        ),
                        Arbiter.Receive(false, state.ResponsePort,
                            delegate(W3C.Soap.Fault fault)
                            {
                                // The first reason text of the fault is shown in the failure
                                // response.
                                HttpPostFailure(httpPost, fault.Reason[0].Value);
                            }
                        )
                    )
                );
        }
            

        /// <summary>
        /// Gathers the desired on/off value of each port from the form, updates _state's port
        /// values and sensor types, saves, pushes a configuration when a type changed, and then
        /// posts the full bit array to SetAllPortsHandler.
        /// </summary>
        private void FormPortsFunc(HttpPost httpPost, NameValueCollection parameters)
        {
            // The array is sized for 16 ports, so a state with more than 16 port sensors would
            // overflow it.
            bool[] bitDiff = new bool[16];
            for (int i = 0; i < _state.PortSensors.Sensors.Length; ++i)
            {
                // Any non-zero stored value counts as on. Both 1 and 0xFFFF give true.
                bitDiff[i] = _state.PortSensors.Sensors[i].Value == 0 ? false : true;
            }

            bool save = false;
            bool notifyConfig = false;

            for ( int i = 0; i < _state.PortSensors.Sensors.Length; ++i)
            {
                if (parameters["button_set_" + (i + 1)] != null)
                {
                    ushort portState = 0;
                    // ushort.TryParse leaves 0 for a missing, negative or non-numeric field, so
                    // those all turn the port off. Value2=5 turns port 2 on.
                    ushort.TryParse(parameters["Value"+(i+1)], out portState);

                    bool bitValue = portState == 0 ? false : true;
                    if (bitDiff[i] != bitValue)
                    {
                        bitDiff[i] = bitValue;
                        // A set output is stored as 0xFFFF and a cleared one as 0. Anything that
                        // reads it only tests for zero versus non-zero.
                        _state.PortSensors.Sensors[i].Value = bitValue == true ? UInt16.MaxValue : UInt16.MinValue;
                        save = true;
                    }

                    // The sensor type text from the form is turned into a SensorType before it is
                    // compared.
                    SensorDefinition.SensorType type = SensorDefinition.GetSensorType(parameters["PortSensorType" + (i + 1)]);
                    if (_state.PortSensors.Sensors[i].Type != type)
                    {
                        _state.PortSensors.Sensors[i].Type = type;
                        notifyConfig = true;
                    }
                }
            }

            // As with the motors, set-all applies every port's fields whether or not its own
            // button was pressed.
            if (parameters["button_set_all"] != null)
            {
                for (int i = 0; i < _state.PortSensors.Sensors.Length; ++i)
                {
                    ushort portState = 0;
                    ushort.TryParse(parameters["Value"+(i+1)], out portState);

                    bool bitValue = portState == 0 ? false : true;
                    if (bitDiff[i] != bitValue)
                    {
                        bitDiff[i] = bitValue;
                        _state.PortSensors.Sensors[i].Value = bitValue == true ? UInt16.MaxValue : UInt16.MinValue;
                        save = true;
                    }

                    SensorDefinition.SensorType type = SensorDefinition.GetSensorType(parameters["PortSensorType" + (i + 1)]);
                    if (_state.PortSensors.Sensors[i].Type != type)
                    {
                        _state.PortSensors.Sensors[i].Type = type;
                        notifyConfig = true;
                    }
                }
            }

            // Saves when either a value or a type changed.
            if (notifyConfig || save)
            {
                SaveState(_state);
            }

            // A changed sensor type has to reach the controller as configuration. Value changes
            // alone go out as the ports request below.
            if (notifyConfig)
            {
                // SendConfiguration waits for the controller's reply, so the new types are in
                // place on the controller before the ports request is posted.
                SendConfiguration();
            }

            SetAllPortsRequest portsRequest = new SetAllPortsRequest();
            // Entries past the number of port sensors stay false. SetAllPortsHandler only uses the
            // bits of ports whose type is DigitalOutput.
            portsRequest.Body.Bits = bitDiff;
            _mainPort.Post(portsRequest);

            // As in FormMotors, the replace carries _state itself and only orders the HTTP reply
            // after the state handlers.
            ReplaceState state = new ReplaceState(_state);
            _internalStatePort.Post(state);

            Activate(
                    Arbiter.Choice(
                        Arbiter.Receive(false, state.ResponsePort,
                            delegate(DefaultReplaceResponseType response)
                            {
                                HttpPostSuccess(httpPost);
                            }
                        ),
                        Arbiter.Receive(false, state.ResponsePort,
                            delegate(W3C.Soap.Fault fault)
                            {
                                HttpPostFailure(httpPost, fault.Reason[0].Value);
                            }
                        )
                    )
                );
            
        }

        /// <summary>
        /// Only the Connect button is handled here. A valid COM port number is saved when it
        /// differs from the stored one, and the link is then reopened.
        /// </summary>
        private void FormConfigFunc(HttpPost httpPost, NameValueCollection parameters)
        {
            
            if ( parameters["buttonOk"] == "Connect")
            {

                int port = 0;
                // A port of 0 passes this check and is saved, but ValidSerialPort then rejects it,
                // so ConnectToFENROTEC leaves the status NotConnected. A non-numeric field keeps
                // the old port and reconnects on it.
                if (    int.TryParse(parameters["Comport"], out port)  &&
                        port >= 0)
                {
                    if ( _state.ComPort != port)
                    {
                        _state.ComPort = port;
                        SaveState(_state);
                    }
                }

                // The boolean result is not used. The outcome shows on the returned page through
                // _state.Connected.
                ConnectToFENROTEC();

                // ReplaceStateHandler assigns the body as the new state, so a clone is passed here
                // so that _state is replaced by a separate object.
                FENROTECState newState = (FENROTECState) _state.Clone();

                ReplaceState state = new ReplaceState(newState);
                _internalStatePort.Post(state);

                Activate
                    (   Arbiter.Choice(
                            Arbiter.Receive(false, state.ResponsePort,
                                delegate(DefaultReplaceResponseType response)
                                {
                                    // The page is rendered from _state, which by now is the clone
                                    // installed by ReplaceStateHandler.
                                    HttpPostSuccess(httpPost);
                                }
                            ),
                            Arbiter.Receive(false, state.ResponsePort,
                                delegate(W3C.Soap.Fault fault)
                                {
                                    HttpPostFailure(httpPost, fault.Reason[0].Value);
                                }
                            )
                        )
                    );
            }
        }

        /// <summary>
        /// Applies interrupt sensor types from the form. A Sonar interrupt takes a port, which is
        /// marked Sonar, and any other type releases its port back to None. It then saves if
        /// needed, resends the configuration and replies after the state replace.
        /// </summary>
        void FormInterupts(HttpPost httpPost, NameValueCollection parameters)
        {
            bool save = false;
            for (int i = 0; i < _state.PortSensors.Sensors.Length; ++i)
            {
                // The field names use the interrupt's 1-based number, for example button_set_2,
                // InteruptSensorType2 and Port2.
                if (parameters["button_set_" + (i + 1)] != null)
                {
                    // The lookup runs before the assignment so that a type change alone is enough
                    // to trigger a save.
                    if (_state.InterruptSensors.Sensors[i].Type != SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (i+1)]))
                    {
                        save = true;
 
                    }
                     _state.InterruptSensors.Sensors[i].Type = SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (i+1)]);

                    // Only a Sonar interrupt binds a port. The port must parse and lie between 1
                    // and the number of port sensors, otherwise the binding stays as it was.
                    if (SensorDefinition.SensorType.Sonar == _state.InterruptSensors.Sensors[i].Type)
                    {
                        int port;
                        if (    int.TryParse(parameters["Port" + (i + 1)], out port) &&
                                port >= 1 && port <= _state.PortSensors.Sensors.Length)
                        {
                            // The stored port is a byte, and 0 in it means that no port is bound.
                            byte prevPort = _state.InterruptSensors.Sensors[i].Port;
                            if (prevPort != port)
                            {
                                // if port was previous enabled, deactivate it
                                if (prevPort > 0 && prevPort < _state.PortSensors.Sensors.Length)
                                {
                                    _state.PortSensors.Sensors[prevPort - 1].Type = SensorDefinition.SensorType.None;
                                }

                                // The cast cannot truncate, because port was already checked
                                // against the port sensor count.
                                _state.InterruptSensors.Sensors[i].Port = (byte)port;
                                // Mod sonar port for only sending ping and not set other options
                                _state.PortSensors.Sensors[port-1].Type = SensorDefinition.SensorType.Sonar;
                                save = true;
                            }
                        }
                    }
                    else
                    {
                        // A type other than Sonar clears the binding and returns the bound port's
                        // sensor type to None.
                        byte prevPort = _state.InterruptSensors.Sensors[i].Port;
                        if (prevPort > 0 && prevPort < _state.PortSensors.Sensors.Length)
                        {
                            _state.PortSensors.Sensors[prevPort - 1].Type = SensorDefinition.SensorType.None;
                        }

                        _state.InterruptSensors.Sensors[i].Port = 0;
                    }
                }
            }

            if (parameters["button_set_all"] != null)
            {
                // Unlike the per-button loop above, this loop runs over the interrupt sensor array
                // itself.
                for (int i = 0; i < _state.InterruptSensors.Sensors.Length; ++i)
                {
                    if (_state.InterruptSensors.Sensors[i].Type != SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (i+1)]))
                    {
                        save = true;
 
                    }
                     _state.InterruptSensors.Sensors[i].Type = SensorDefinition.GetSensorType(parameters["InteruptSensorType" + (i+1)]);

                    if (SensorDefinition.SensorType.Sonar == _state.InterruptSensors.Sensors[i].Type)
                    {
                        int port;
                        if (int.TryParse(parameters["Port" + (i + 1)], out port) &&
                                port >= 1 && port <= _state.PortSensors.Sensors.Length)
                        {
                            // In this branch the old port is released and the new one bound even
                            // when both are the same port, which ends with that port marked Sonar.
                            byte prevPort = _state.InterruptSensors.Sensors[i].Port;
                            // if port was previous enabled, deactivate it
                            if (prevPort > 0 && prevPort < _state.PortSensors.Sensors.Length)
                            {
                                _state.PortSensors.Sensors[prevPort - 1].Type = SensorDefinition.SensorType.None;
                            }

                            _state.InterruptSensors.Sensors[i].Port = (byte)port;
                            // Mod sonar port for only sending ping and not set other options
                            _state.PortSensors.Sensors[port-1].Type = SensorDefinition.SensorType.Sonar;
                        }
                    }
                    else
                    {
                        byte prevPort = _state.InterruptSensors.Sensors[i].Port;
                        if (prevPort > 0 && prevPort < _state.PortSensors.Sensors.Length)
                        {
                            _state.PortSensors.Sensors[prevPort - 1].Type = SensorDefinition.SensorType.None;
                        }
                        _state.InterruptSensors.Sensors[i].Port = 0;
                    }
                }
            }
            if (save)
            {
                SaveState(_state);
            }

            // However just sent ping to sonar, over interrupt, because will not save state
            SendConfiguration();


            // The replace carries _state itself, so the HTTP reply is only ordered after the
            // internal state handlers.
            ReplaceState state = new ReplaceState(_state);
            _internalStatePort.Post(state);

            Activate
                (   Arbiter.Choice(
                        Arbiter.Receive(false, state.ResponsePort,
                            delegate(DefaultReplaceResponseType response)
                            {
                                HttpPostSuccess(httpPost);
                            }
                        ),
                        Arbiter.Receive(false, state.ResponsePort,
                            delegate(W3C.Soap.Fault fault)
                            {
                                HttpPostFailure(httpPost, fault.Reason[0].Value);
                            }
                        )
                    )
                );
        }


        /// <summary>
        /// Fallback for any Action value not matched in HttpPostHandler. The parameters are not
        /// read.
        /// </summary>
        void FormDataFunc(HttpPost httpPost, NameValueCollection parameters)
        {
            HttpPostFailure(httpPost, "Unknown Http Post");
        }

        /// <summary>
        /// Answers 200 with the current state rendered through the XSLT, the same page as an HTTP
        /// GET.
        /// </summary>
        void HttpPostSuccess(HttpPost httpPost)
        {
            httpPost.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state, _transform));
        }

        /// <summary>
        /// Answers 417 ExpectationFailed with the reason text as the body.
        /// </summary>
        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            httpPost.ResponsePort.Post(new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason));
        }


        /// <summary>
        /// Sends the command and discards the controller's reply.
        /// </summary>
        void FENROTECCommNoAckHandler(FENROTECCommand fenrotecCommand)
        {
            _fenrotecComm.SendCommand(fenrotecCommand);
            // The receiver is re-armed on every call.
            Activate(Arbiter.Receive(false, _fenrotecCommNoAckPort, FENROTECCommNoAckHandler));
        }

        /// <summary>
        /// Registered on the main port as a concurrent handler, so the poll and other acknowledged
        /// commands can run alongside each other. A missing reply and an exception reply become
        /// faults, and any other reply updates the state first and is then returned.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> FENROTECCommWithAckHandler(SendFENROTECCommand fenrotecCommand)
        {
            // SendCommand waits for the controller. A null return means no reply arrived.
            FENROTECResponse fenrotecResponse = _fenrotecComm.SendCommand(fenrotecCommand.Body);
            if (null == fenrotecResponse)
            {
                fenrotecCommand.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                       FaultCodes.Receiver,
                       DsspFaultCodes.OperationFailed,
                       "No response from FENROTEC command: " + fenrotecCommand.Body.FENROTECCommandCode));
            }
            else if (fenrotecResponse.GetType() == typeof(FENROTECResponseException))
            {
                string fenrotecError = "FENROTEC command: " + fenrotecCommand.Body.FENROTECCommandCode
                    + " response generated an error: "
                    + ((FENROTECResponseException)fenrotecResponse).ErrorMessage;

                fenrotecCommand.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                       W3C.Soap.FaultCodes.Receiver,
                       DsspFaultCodes.OperationFailed,
                       fenrotecError));
            }
            else
            {
                // Null means this command code does not change the state, so there is nothing to
                // wait for.
                PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> responsePort = UpdateCurrentState(fenrotecResponse);
                if (null != responsePort)
                {
                    // Waits for the internal state handler, so a caller such as ProcessKeepAlive
                    // only gets its reply after the readings have been stored and notified.
                    yield return Arbiter.Choice(responsePort,
                        delegate(DefaultUpdateResponseType response)
                        {
                        },
                        delegate(W3C.Soap.Fault fault)
                        {
                            // A failed state update is only logged. The caller still receives the
                            // controller's reply below.
                            LogError(LogGroups.Console, "Failed to update FENROTEC service state", fault);
                        });
                }

                fenrotecCommand.ResponsePort.Post(TranslateFENROTECReturnStatus(fenrotecResponse));
            }
        }

        /// <summary>
        /// Posts an UpdateResponse for the three command codes whose replies carry state (set
        /// motors, get all inputs, set outputs) and returns its response port. Every other code
        /// returns null and posts nothing.
        /// </summary>
        PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> 
            UpdateCurrentState(FENROTECResponse fenrotecResponse)
        {
            switch (fenrotecResponse.FENROTECCommandCode)
            {
                case FENROTECCommandCode.FENROTEC_SET_MOTORS:
                case FENROTECCommandCode.FENROTEC_GETALL_INPUTS:
                case FENROTECCommandCode.FENROTEC_SET_OUTPUTS:
                    UpdateResponse updateResponse = new UpdateResponse(fenrotecResponse);
                    _internalStatePort.Post(updateResponse);
                    return updateResponse.ResponsePort;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Wraps a set-config reply in FENROTECResponseSetConfiguration and returns every other
        /// reply unchanged.
        /// </summary>
        static FENROTECResponse TranslateFENROTECReturnStatus(FENROTECResponse fenrotecResponse)
        {
            FENROTECResponse returnValue;
            switch (fenrotecResponse.FENROTECCommandCode)
            {
                case FENROTECCommandCode.FENROTEC_SET_CONFIG:
                    returnValue = new FENROTECResponseSetConfiguration(fenrotecResponse);
                    break;
                case FENROTECCommandCode.FENROTEC_SET_MOTORS:
                    returnValue = fenrotecResponse;
                    break;
                case FENROTECCommandCode.FENROTEC_GETALL_INPUTS:
                    returnValue = fenrotecResponse;
                    break;
                case FENROTECCommandCode.FENROTEC_SET_OUTPUTS:
                    returnValue = fenrotecResponse;
                    break;
                case FENROTECCommandCode.FENROTEC_PING:
                    returnValue = fenrotecResponse;
                    break;
                default:
                    returnValue = fenrotecResponse;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Internal, so other types in this assembly can write to the console log group through the
        /// service.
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
        /// Compares each configured port and interrupt reading in the message with the stored
        /// value, stores the new reading, and collects a change key for each difference. It then
        /// notifies subscribers and acknowledges the message. It can also be called directly from
        /// UpdateStateForFENROTECResponseHandler.
        /// </summary>
        void SensorNotificationHandler(SensorNotify message)
        {
            if (!_ackReceived)
            {
                _ackReceived = true;
            }

            // Compose Notify, Copy request to state, Post
            List<string> diffList = new List<string>();
            for (int i = 0; i < _state.PortSensors.Sensors.Length; ++i)
            {
                // The change keys are the type in upper case plus the 1-based port, for example
                // "GYRO3". These match the query strings that SelectiveSubscribeHandler builds, so
                // selective subscribers are filtered on these names.
                string analogStr = _state.PortSensors.Sensors[i].Type.ToString().ToUpperInvariant() + (i+1).ToString(NumberFormatInfo.InvariantInfo);
                switch(_state.PortSensors.Sensors[i].Type)
                {
                    case SensorDefinition.SensorType.AnalogInput:
                    case SensorDefinition.SensorType.LightSensor:
                    case SensorDefinition.SensorType.Potentiometer:
                    case SensorDefinition.SensorType.Gyro:
                    case SensorDefinition.SensorType.Accelerometer:
                        // Analog types compare the raw reading, so any change in value, however
                        // small, produces a change key.
                        if (_state.PortSensors.AnalogValues[i] != message.Body.Ports[i])
                        {
                            diffList.Add(analogStr);
                        }
                        // The reading is stored even when it did not change.
                        _state.PortSensors.SetAnalogValue(i, message.Body.Ports[i]);
                        break;
                    case SensorDefinition.SensorType.DigitalInput:
                    case SensorDefinition.SensorType.DigitalOutput:
                    case SensorDefinition.SensorType.Button:
                    case SensorDefinition.SensorType.Limit:
                        // Digital types compare as booleans, so any non-zero reading counts as on
                        // and only on/off flips are reported.
                        if (_state.PortSensors.BinaryValues[i] != (message.Body.Ports[i] == 0 ? false : true))
                        {
                            diffList.Add(analogStr);
                        }
                        _state.PortSensors.SetBinaryValue(i, message.Body.Ports[i] == 0 ? false : true);
                        break;
                    // Ports with no sensor type keep their old stored values and never produce a
                    // change key.
                    case SensorDefinition.SensorType.None:
                    default:
                        break;
                }
            }

            // Interrupt keys use the interrupt's own 1-based number, not the port it is bound to,
            // so a sonar on interrupt 2 reports as SONAR2.
            for (int i = 0; i < _state.InterruptSensors.Sensors.Length; ++i)
            {
                string analogStr = _state.InterruptSensors.Sensors[i].Type.ToString().ToUpperInvariant() + (i + 1).ToString(NumberFormatInfo.InvariantInfo);
                switch (_state.InterruptSensors.Sensors[i].Type)
                {
                    case SensorDefinition.SensorType.Encoder:
                    case SensorDefinition.SensorType.Sonar:
                        // Only Encoder and Sonar interrupts are compared and stored. Other types
                        // are skipped.
                        if (_state.InterruptSensors.Value[i] != message.Body.Interrupts[i])
                        {
                            diffList.Add(analogStr);
                        }
                        _state.InterruptSensors.SetValue(i, message.Body.Interrupts[i]);
                        break;
                    case SensorDefinition.SensorType.None:
                    default:
                        break;
                }
            }

            // Every poll sends a full Configure notification, even when diffList is empty.
            SendNotification<Configure>(_subMgrPort, _state);
            // The change keys go with the Submit, so the subscription manager can match them
            // against the query lists of selective subscriptions.
            Submit submit = new Submit(_state, DsspActions.ReplaceRequest, diffList.ToArray());
            _subMgrPort.Post(submit);

            // When called from UpdateStateForFENROTECResponseHandler, this acknowledgement goes to
            // a SensorNotify built there, and nothing waits on it.
            message.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        /// <summary>
        /// Applies a new connection status. Notifications go out only on a real change, and the
        /// request is acknowledged in every case.
        /// </summary>
        void UpdateStatusHandler(UpdateStatus updateStatus)
        {
            if (_state.Connected != updateStatus.Body.Status)
            {
                _state.Connected = updateStatus.Body.Status;
                // Subscribers get both the full state and a separate status message.
                SendNotification<Configure>(_subMgrPort, _state);
                SendNotification<UpdateStatus>(_subMgrPort, new UpdateStatus(_state.Connected));
            }

            updateStatus.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        /// <summary>
        /// Applies a controller reply to the state according to its command code. Only set-motors
        /// and get-all-inputs replies change anything, and the update is always acknowledged so
        /// FENROTECCommWithAckHandler can go on.
        /// </summary>
        void UpdateStateForFENROTECResponseHandler(UpdateResponse updateResponse)
        {
            FENROTECResponse fenrotecResponse = updateResponse.Body;
            switch(fenrotecResponse.FENROTECCommandCode)
            {
                case FENROTECCommandCode.FENROTEC_SET_CONFIG:
                    break;
                case FENROTECCommandCode.FENROTEC_SET_MOTORS:
                    // The motor command is rebuilt from the reply's raw data so UpdateMotors can
                    // compare each motor value.
                    this.UpdateMotors(new FENROTECSetAllMotors(updateResponse.Body.Data));
                    break;
                case FENROTECCommandCode.FENROTEC_GETALL_INPUTS:
                    // A reply whose data fails to parse is dropped without notifying, but the
                    // update is still acknowledged below.
                    FENROTECResponseGetAllInput gai = new FENROTECResponseGetAllInput(updateResponse.Body);            
                    // Null data means the reply could not be parsed.
                    if (null != gai.Data)
                    {
                        SensorNotify notify = new SensorNotify(gai);
                        // Called directly rather than posted, so the readings are stored before
                        // this handler acknowledges the update.
                        SensorNotificationHandler(notify);
                    }
                    break;
                case FENROTECCommandCode.FENROTEC_SET_OUTPUTS:
                    break;
                case FENROTECCommandCode.FENROTEC_PING:
                    break;
            }

            updateResponse.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        void ReplaceStateHandler(ReplaceState replaceState)
        {
            // The connection status is compared before the swap, because afterwards _state and the
            // body are the same object.
            bool notifyState = _state.Connected != replaceState.Body.Connected;

            // Callers that passed _state itself keep the same object, and Configure callers
            // install their body as the live state.
            _state = replaceState.Body;
            if (notifyState)
            {
                // Sent only when the connection status differs between the old and the new state.
                SendNotification(_subMgrPort, new UpdateStatus(replaceState.Body.Connected));
            }

            replaceState.ResponsePort.Post(DefaultReplaceResponseType.Instance);
        }

        /// <summary>
        /// Merges motor values from a controller reply into _state, collecting a key such as MOTOR3
        /// for each motor whose value changed, then notifies subscribers. The caller posts the
        /// acknowledgement.
        /// </summary>
        void UpdateMotors(FENROTECSetAllMotors motorCommand)
        {
            List<string> diffList = new List<string>();
            for (int i = 0; i < _state.Motors.Motors.Length; ++i)
            {
                // The reply is indexed by _state's motor count, so it is expected to carry at
                // least that many motors.
                if (_state.Motors.Motors[i].Value != motorCommand.Motors[i])
                {
                    _state.Motors.Motors[i].Value = motorCommand.Motors[i];
                    diffList.Add("MOTOR" + (i+1));
                }
            }
            SendNotification<Configure>(_subMgrPort, _state);
            Submit submit = new Submit(_state, DsspActions.ReplaceRequest, diffList.ToArray());
            _subMgrPort.Post(submit);
        }

        #region Notifications

        #region Configure handler

        /// <summary>
        /// Saves the requested configuration, rejects a body without a usable COM port, reconnects
        /// when needed, and then installs the body as the new state through ReplaceStateHandler
        /// before replying.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ConfigureHandler(Configure replace)
        {
            // The state is saved before validation, so even a rejected configuration is written to
            // the store.
            bool save = _state.ComPort != replace.Body.ComPort;
            SaveState(replace.Body);

            if (false == ValidSerialPort(replace.Body))
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                       FaultCodes.Receiver,
                       DsspFaultCodes.OperationFailed,
                       "Unabled to configure FENROTEC"));
            }
            else
            {
                // Reconnecting happens only when the port changed or the link is not fully up, so
                // reconfiguring a live link keeps the open port.
                if (save || FENROTECConnectionStatus.Connected != _state.Connected)
                {
                    // Only the COM port is copied before connecting, so the reconnect uses the
                    // baud rate of the current state, not the body's.
                    _state.ComPort = replace.Body.ComPort;
                    if (false == ConnectToFENROTEC())
                    {
                        // On failure the client gets a Sender fault and the body is not installed
                        // as the state.
                        _state.Connected = FENROTECConnectionStatus.NotConnected;
                        replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                               FaultCodes.Sender,
                               DsspFaultCodes.UnknownEntry,
                               "COM Port was not valid."));
                        yield break;
                    }
                }
                // The body becomes the live state, so every other field in it, such as sensor
                // types and motors, takes effect from here on.
                ReplaceState replaceState = new ReplaceState(replace.Body);
                _internalStatePort.Post(replaceState);

                yield return Arbiter.Choice(replaceState.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                    });

                // The client gets success once the replace has finished, even if the replace
                // itself faulted and was only logged.
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }

            yield break;
        }

        #endregion Configure handler

        #region SelectiveInterruptConfigure handler

        /// <summary>
        /// Binds an interrupt to an I/O port with the given sensor type, releasing the port it was
        /// bound to before, then saves and replaces the state.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ConfigureHandler(SelectiveInterruptConfigure replace)
        {
            // The same object as _state, so the edits below take effect at once, before the
            // replace.
            FENROTECState state = _state;
            // Interrupts are 1-based, from 1 to 6. Port 0 is allowed here and means the interrupt
            // is not bound to any port.
            if (replace.Body.Interrupt > 6
                || replace.Body.Interrupt < 1)
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                       FaultCodes.Sender,
                       DsspFaultCodes.UnknownEntry,
                       "Invalid interrupt port specified."));
            }
            else if (replace.Body.Port > 16 || replace.Body.Port < 0)
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                        FaultCodes.Sender,
                        DsspFaultCodes.UnknownEntry,
                        "Invalid IO port specified."));
            }
            else
            {
               // An interrupt bound to a port owns that port's sensor type, so rebinding first
               // releases the old port back to None. Port 0 means unbound and has no slot to
               // clear, which is why both steps guard on a non-zero port.
               if (state.InterruptSensors.Sensors[replace.Body.Interrupt - 1].Port != 0)
                {
                    // For example, interrupt 2 moving from port 5 to port 7 first sets port 5's
                    // type to None, and the next step sets port 7 to the requested type.
                    state.PortSensors.Sensors[state.InterruptSensors.Sensors[replace.Body.Interrupt - 1].Port - 1].Type = SensorDefinition.SensorType.None;
                }

                if (replace.Body.Port != 0)
                {
                    state.PortSensors.Sensors[replace.Body.Port - 1].Type = replace.Body.Type;
                }

                // The interrupt keeps its port and type even when the port is 0, so an unbound
                // interrupt can still carry a type.
                state.InterruptSensors.Sensors[replace.Body.Interrupt - 1].Port = replace.Body.Port;
                state.InterruptSensors.Sensors[replace.Body.Interrupt - 1].Type = replace.Body.Type;

                // Saved before the replace, so the store holds the new binding even if the replace
                // faults.
                SaveState(state);

                ReplaceState replaceState = new ReplaceState(state);
                _internalStatePort.Post(replaceState);

                yield return Arbiter.Choice(replaceState.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                    });

                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }

            yield break;
        }

        #endregion SelectiveInterruptConfigure handler


        /// <summary>
        /// The same five types that SensorNotificationHandler treats as analog readings.
        /// </summary>
        bool IsAnalog(SensorDefinition.SensorType type)
        {
            switch(type)
            {
                case SensorDefinition.SensorType.AnalogInput:
                case SensorDefinition.SensorType.LightSensor:
                case SensorDefinition.SensorType.Potentiometer:
                case SensorDefinition.SensorType.Gyro:
                case SensorDefinition.SensorType.Accelerometer:
                    return true;
            }

            return false;
        }

        #region SelectivePortConfigure handler

        /// <summary>
        /// Sets one I/O port's sensor type. When the type is analog, every lower-numbered port that
        /// is not analog is also turned into AnalogInput.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ConfigureHandler(SelectivePortConfigure replace)
        {
            // Ports here are 1-based, from 1 to 16, and 0 is rejected, unlike the interrupt
            // configuration.
            if (replace.Body.Port > 16 || replace.Body.Port < 1)
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                       FaultCodes.Sender,
                       DsspFaultCodes.UnknownEntry,
                       "Invalid IO port specified."));
            }
            else
            {
                FENROTECState state = _state;

                // Edits _state in place, as in the interrupt handler.
                state.PortSensors.Sensors[replace.Body.Port - 1].Type = replace.Body.Type;
                SaveState(state);

                // For example, setting port 4 to Gyro turns ports 1 to 3 into AnalogInput unless
                // they already hold one of the five analog types, and logs a warning for each one
                // changed.
                if (IsAnalog(replace.Body.Type))
                {
                    // Ensure all lower order sensors are analog
                    for (int i = replace.Body.Port-1; i >= 0; --i)
                    {
                        if (false == IsAnalog(state.PortSensors.Sensors[i].Type))
                        {
                            state.PortSensors.Sensors[i].Type = SensorDefinition.SensorType.AnalogInput;
                            LogWarning("Sensor " + (i + 1) + " is NOT analog.  Changing to analog.");
                        }
                    }
                }

                ReplaceState replaceState = new ReplaceState(state);
                _internalStatePort.Post(replaceState);

                yield return Arbiter.Choice(replaceState.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                    });

                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }

            yield break;
        }
        #endregion SelectivePortConfigure handler


        #region SelectiveMotorConfigure handler

        /// <summary>
        /// Sets the type of one motor, numbered 1 to 6. The motor's power value is left as it is.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ConfigureHandler(SelectiveMotorConfigure replace)
        {
            if (replace.Body.Motor > 6 || replace.Body.Motor < 1)
            {
                replace.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                       FaultCodes.Sender,
                       DsspFaultCodes.UnknownEntry,
                       "Invalid motor port specified."));
            }
            else
            {
                FENROTECState state = _state;

                // Only the type changes here. The controller gets no motor command from this
                // handler.
                state.Motors.Motors[replace.Body.Motor - 1].Type = replace.Body.Type;
                SaveState(state);

                ReplaceState replaceState = new ReplaceState(state);
                _internalStatePort.Post(replaceState);

                yield return Arbiter.Choice(replaceState.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        LogError(LogGroups.Console, "Failure to replace FENROTEC state during Configuration", fault);
                    });

                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }

            yield break;
        }
        #endregion SelectiveMotorConfigure handler

        /// <summary>
        /// Registers the subscriber with the subscription manager for all notifications.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort);
            // The new subscriber gets the current connection status right away instead of waiting
            // for the next change.
            SendNotification(_subMgrPort, subscribe.Body.Subscriber, new UpdateStatus(_state.Connected));
            yield break;
        }

        /// <summary>
        /// Registers a subscriber that only gets notifications whose change keys match its sensors.
        /// Each sensor becomes a query string of the upper-case type followed by the port number,
        /// such as GYRO3 for a gyro on port 3.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SelectiveSubscribeHandler(SelectiveSubscribe subscribe)
        {
            // The notification count is given as 0 in the constructor and then set from the
            // request on the next line.
            InsertSubscription Insert = new InsertSubscription
                (
                    new InsertSubscriptionMessage(
                        subscribe.Body.Subscriber,
                        subscribe.Body.Expiration,
                        0)
                );
            Insert.Body.NotificationCount = subscribe.Body.NotificationCount;

            List<QueryType> queries = new List<QueryType>();
            // Checking after the insert has been built is harmless because nothing has been posted
            // yet.
            if (subscribe.Body.Sensors == null)
            {
                throw new ArgumentNullException("subscribeRequest.Body.Sensors");
            }

            foreach (SensorDefinition def in subscribe.Body.Sensors)
            {
                // The invariant number format keeps the port digits the same whatever the culture,
                // so the keys match those built in SensorNotificationHandler.
                string sensorDef = def.Type.ToString().ToUpperInvariant() + def.Port.ToString(NumberFormatInfo.InvariantInfo);
                queries.Add(new QueryType(sensorDef));
            }

            Insert.Body.QueryList = queries.ToArray();

            _subMgrPort.Post(Insert);

            // The subscription manager's reply or fault is passed straight back to the subscriber.
            yield return Arbiter.Choice(Insert.ResponsePort,
                delegate(SubscribeResponseType response)
                {
                    subscribe.ResponsePort.Post(response);
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogInfo("Subscribe Failure");
                    subscribe.ResponsePort.Post(fault);
                });

            yield break;
        }

        #endregion Notifications

        #region FENROTEC command requests

        /// <summary>
        /// Sends the whole state as a configuration command and waits for the reply. The reply's
        /// type decides the connection status. A null reply leaves the status unchanged and posts
        /// nothing.
        /// </summary>
        void SendConfiguration()
        {
            FENROTECSetConfiguration command = new FENROTECSetConfiguration(_state);
            FENROTECResponse fenrotecResponse = _fenrotecComm.SendCommand(command);
            
            if (null == fenrotecResponse)
            {
            }
            else
            {
                // Only a reply of the plain response type counts as the controller being fully
                // connected. Any derived reply, such as an exception response, leaves the status
                // at the PC-side link only.
                if (fenrotecResponse.GetType() == typeof(FENROTECResponse))
                {
                    // A plain reply means the controller accepted the configuration, which is the
                    // only path in this class that sets the status to Connected.
                    _state.Connected = FENROTECConnectionStatus.Connected;
                }
                else
                {
                    _state.Connected = FENROTECConnectionStatus.ConnectedFENROTECToPc;
                }

                // The command is also posted to the main port as a ConfigureRequest.
                ConfigureRequest configRequest = new ConfigureRequest(command);
                _mainPort.Post(configRequest);
                // This builds the choice but never activates it, so neither handler runs as
                // written.
                Arbiter.Choice<DefaultUpdateResponseType, W3C.Soap.Fault>(configRequest.ResponsePort,
                        delegate(DefaultUpdateResponseType requestResponse)
                        {
                        },
                        delegate(W3C.Soap.Fault fault)
                        {
                            _state.Connected = FENROTECConnectionStatus.NotConnected;
                            LogError(LogGroups.Console, "Failure to update configuration", fault);
                        });
            }
        }

        #region Motors
        /// <summary>
        /// Implements the Post handler for updating the motors.
        /// </summary>
        /// <param name="newMotorData">The new motor data that the FENROTEC receives.</param>
        /// <returns>Indication of completion of the Put operation.</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetMotorsRequestHandler(SetAllMotorsRequest newMotorData)
        {
            // Clamps each motor to 0 to 255 and copies its type and value into _state. A value of
            // 300 becomes 255 and -5 becomes 0. The loop runs over the request's motors and
            // indexes _state with the same index.
            for (int i = 0; i < newMotorData.Body.Motors.Length; i++)
            {
                // Motor values are held within 0 to 255 before they reach the state or the
                // command.
                if (newMotorData.Body.Motors[i].Value > 255)
                    newMotorData.Body.Motors[i].Value = 255;
                else if (newMotorData.Body.Motors[i].Value < 0)
                    newMotorData.Body.Motors[i].Value = 0;

                _state.Motors.Motors[i].Type = newMotorData.Body.Motors[i].Type;
                _state.Motors.Motors[i].Value = newMotorData.Body.Motors[i].Value;
            }

            List<string> diffList = new List<string>();
            for (int i = 0; i < _state.Motors.Motors.Length; ++i)
            {
                // The comparison reads motor slot 0 of the state rather than slot i, and the state
                // already holds the new values from the loop above, so the names added here do not
                // track which motors changed.
                if (_state.Motors.Motors[0].Value != newMotorData.Body.Motors[i].Value
                    ||
                        _state.Motors.Motors[0].Type != newMotorData.Body.Motors[0].Type)
                {
                    diffList.Add(newMotorData.Body.Motors[0].Type + i);
                }
            }

            // The request body becomes the state's motor object, so the state shares the instance
            // the caller sent. The command below reads slots 0 through 7, so a body with fewer
            // than eight motors throws here.
            _state.Motors = newMotorData.Body;
            FENROTECSetAllMotors command = new FENROTECSetAllMotors(
                    newMotorData.Body.Motors[0].Value,
                    newMotorData.Body.Motors[1].Value,
                    newMotorData.Body.Motors[2].Value,
                    newMotorData.Body.Motors[3].Value,
                    newMotorData.Body.Motors[4].Value,
                    newMotorData.Body.Motors[5].Value,
                    newMotorData.Body.Motors[6].Value,
                    newMotorData.Body.Motors[7].Value);
            // Sent without waiting for an acknowledgement. The reply from SendCommand is not used.
            _fenrotecComm.SendCommand(command);

            // Posts two Submits: one without change keys, and one whose keys come from diffList,
            // for selective subscribers.
            if (null != _subMgrPort)
            {
                _subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
                Submit submit = new Submit(_state, DsspActions.ReplaceRequest, diffList.ToArray());
                _subMgrPort.Post(submit);
            }

            // Success is reported once the command has been handed to the connection, whatever the
            // controller answered.
            newMotorData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }


        /// <summary>
        /// Implements the Post handler for updating the single motors.
        /// </summary>
        /// <param name="newMotorData">The new motor data that the FENROTEC receives.</param>
        /// <returns>Indication of completion of the Put operation.</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetMotorRequestHandler(SetMotorRequest newMotorData)
        {
            // Check for valid data (Within array length)
            int motor = newMotorData.Body.Motor;
            // An out-of-range motor number still gets a success reply; nothing is changed and no
            // command is sent.
            if (motor >= 1 && motor <= 8)
            {
                // Power is clamped to 0 to 255 the same way as in SetMotorsRequestHandler, so 400
                // becomes 255.
                int motorPower = newMotorData.Body.Power;
                if (motorPower > 255)
                    motorPower = 255;
                else if (motorPower < 0)
                    motorPower = 0;

                // Update internal state
                List<string> diffList = new List<string>();
                // The key is the motor's type text followed by its number and is added even when
                // the power does not change.
                diffList.Add(_state.Motors.Motors[motor - 1].Type + motor);
                _state.Motors.Motors[motor - 1].Value = motorPower;

                // Update hardware
                FENROTECSetAllMotors command = new FENROTECSetAllMotors(
                    _state.Motors.Motors[0].Value,
                    _state.Motors.Motors[1].Value,
                    _state.Motors.Motors[2].Value,
                    _state.Motors.Motors[3].Value,
                    _state.Motors.Motors[4].Value,
                    _state.Motors.Motors[5].Value,
                    _state.Motors.Motors[6].Value,
                    _state.Motors.Motors[7].Value);
                _fenrotecComm.SendCommand(command);

                if (null != _subMgrPort)
                {
                    _subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
                    Submit submit = new Submit(_state, DsspActions.ReplaceRequest, diffList.ToArray());
                    _subMgrPort.Post(submit);
                }

                newMotorData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            else
            {
                newMotorData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }

            yield break;
        }
        #endregion

        /// <summary>
        /// Write all outputs
        /// </summary>
        /// <param name="newPortsData">The output bits that the FENROTEC receives.</param>
        /// <returns>Indication of completion of the operation.</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetAllPortsHandler(SetAllPortsRequest newPortsData)
        {
            FENROTECSetAllPorts command = new FENROTECSetAllPorts();

            List<string> diffList = new List<string>();

            for (int i = 0; i < _state.PortSensors.Sensors.Length; ++i)
            {
                // Only ports configured as digital outputs take bits from the request, and every
                // other bit in the command keeps its default.
                if (_state.PortSensors.Sensors[i].Type == SensorDefinition.SensorType.DigitalOutput)
                {
                    command.SetBit(i, newPortsData.Body.Bits[i]);
                    // Compares the stored on/off value with the bit just set, so a key is added
                    // only when an output flips.
                    if ((_state.PortSensors.Sensors[i].Value == 0 ? false : true) != command.Bits[i])
                    {
                        diffList.Add(_state.PortSensors.Sensors[i].Type.ToString() + (i + 1));
                    }
                }
            }

            // Sent without checking the controller's reply.
            _fenrotecComm.SendCommand(command);

            if (null != _subMgrPort)
            {
                _subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));

                Submit submit = new Submit(_state, DsspActions.ReplaceRequest, diffList.ToArray());
                _subMgrPort.Post(submit);
            }

            newPortsData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Change output
        /// </summary>
        /// <param name="newPortData">The new output data that the FENROTEC receives.</param>
        /// <returns>Indication of completion of the Put operation.</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetOutputPortHandler(SetOutputPortRequest newPortData)
        {
            FENROTECSetAllPorts command = new FENROTECSetAllPorts();
            for (int i = 0; i < _state.PortSensors.Sensors.Length; ++i)
            {
                // Every port's stored value is copied into the command, whatever its sensor type,
                // so the other ports keep their current bits.
                command.SetBit(i, _state.PortSensors.Sensors[i].Value == 0 ? false : true);
            }

            List<string> diffList = new List<string>();

            int portNum = newPortData.Body.Port;
            // When the port is out of range, the current bits are still resent unchanged and
            // success is still reported.
            if (portNum >= 1 && portNum <= 16)
            {
                command.SetBit(portNum - 1, newPortData.Body.State);
                if ((_state.PortSensors.Sensors[portNum - 1].Value == 0 ? false : true) != newPortData.Body.State)
                {
                    // The key joins the port's type and number, for example DigitalOutput3, and is
                    // added only when the state flips.
                    diffList.Add(_state.PortSensors.Sensors[portNum - 1].Type + "" + portNum);
                }

                // A single-port write stores 1 for on, while the web form stores 0xFFFF. Both pass
                // the non-zero test used elsewhere.
                _state.PortSensors.Sensors[portNum - 1].Value = (ushort)(newPortData.Body.State == true ? 1 : 0);
            }

            // The whole bit set is sent in one command and its reply is not checked.
            _fenrotecComm.SendCommand(command);

            if (null != _subMgrPort)
            {
                _subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));

                Submit submit = new Submit(_state, DsspActions.ReplaceRequest, diffList.ToArray());
                _subMgrPort.Post(submit);
            }

            newPortData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        #endregion FENROTEC command requests
    }
}
