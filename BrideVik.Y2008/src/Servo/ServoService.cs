/*
 * Exposes one VEX servo as a DSS service that forwards angle commands to a required VEX partner
 * service. Start either applies a loaded configuration to the VEX motor port (SetServo) or polls
 * the VEX state until it is ready and adopts the first motor typed "Servo" (FindServo). A one-shot
 * receiver on a bool port then drops the service if that setup step reports failure. Angle
 * commands arrive as SetServoAngle messages, either directly or from the HTTP POST form handler,
 * which reposts them to its own main port. SetServoAngleHandler scales the angle into a 0–255
 * power value and uses _requestPending so that only one VEX motor request is outstanding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;

using IxreLix.Proxy;

using dssp = Microsoft.Dss.ServiceModel.Dssp;
using dssphttp = Microsoft.Dss.Core.DsspHttp;
using drop = Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop;
using ds = Microsoft.Dss.Core.DsspHttpUtilities;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace BrideVik.Servo
{
    /// <summary>
    /// Implementation class for ServoService
    /// </summary>
    [DisplayName("VEX Generic Servo")]
    [Description("Provides access to the VEX Servo.")]
    [Contract("http://schemas.ixrelix.com/2008/09/bridevik.servo.html")]
    public class ServoService : DsspServiceBase
    {
        /// <summary>
        /// Initialization object for the servo
        /// </summary>
        [InitialStatePartner(ServiceUri = @"/mountpoint/store/VEX.Servo.Config.xml", Optional = true)]
        private ServoState _State = null;

        /// <summary>
        /// Uses an xslt transform to display Proxy information in a dashboard console 
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Servo.xslt")]
        private string _transform = null;

        /// <summary>
        /// Service port declaration.  Multiple instances of the service are allowed
        /// </summary>
        [ServicePort("VEX/Servo", AllowMultipleInstances = true)]
        ServoOperations _mainPort = new ServoOperations();

        /// <summary>
        /// VEX DSS contract port
        /// </summary>
        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExisting, Optional = false)]
        FENROTECOperations _vexPort = new FENROTECOperations();

        /// <summary>
        /// DSS Http Utilities classes used for pretty printing of state in a dashboard console
        /// </summary>
        private ds.DsspHttpUtilitiesPort _httpUtilities = new ds.DsspHttpUtilitiesPort();

        /// <summary>
        /// Used to communicate with the DSS subscription manager
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Used to only allow one move command at a time
        /// </summary>
        int _requestPending = 0;

        /// <summary>
        /// Default service constructor
        /// </summary>
        /// <param name="creationPort"></param>
        public ServoService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            // Carries the outcome of whichever setup iterator runs; true means the servo is
            // configured.
            Port<bool> servoPort = new Port<bool>();

            // _State stays null when the optional config file was not loaded, so the servo is
            // discovered from the VEX state instead.
            if (_State == null)
            {
                SpawnIterator(servoPort, FindServo);
            }
            else
            {
                SpawnIterator(servoPort, SetServo);
            }

            // The receiver is non-persistent, so only the first bool posted is handled; a false
            // result logs an error and drops the service.
            Activate(
                Arbiter.Receive(
                    false,
                    servoPort,
                    delegate(bool success)
                    {
                        if (success)
                        {
                            LogInfo(LogGroups.Console, "Service uri: ");
                        }
                        else
                        {
                            LogError(LogGroups.Console, "VEX Servo service failed to start.");

                            _mainPort.Post(new drop());
                        }
                    }
                )
            );
            // Listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            // Publish the service to the local Node Directory

            DirectoryInsert();

            // Creates the utilities port that HttpPostHandler uses to read form fields.
            _httpUtilities = ds.DsspHttpUtilitiesService.Create(Environment);

        }

        /// <summary>
        /// Registers the configured motor port as type "Servo" with the VEX service and reports
        /// true unless the VEX service answers with a fault, which is logged.
        /// </summary>
        IEnumerator<ITask> SetServo(Port<bool> resultPort)
        {
            bool serviceSuccess = true;
            SelectiveMotorConfigure setMotorState = new SelectiveMotorConfigure();

            setMotorState.Body.Motor = (MotorPort)_State.HardwareIdentifier;
            setMotorState.Body.Type = "Servo";

            _vexPort.Post(setMotorState);

            // Waits for the VEX reply before reporting, so Start learns the outcome only after the
            // configuration is applied or refused.
            yield return Arbiter.Choice(
                setMotorState.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                },
                delegate(Fault fault)
                {
                    serviceSuccess = false;

                    LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                }
            );

            resultPort.Post(serviceSuccess);
        }

        /// <summary>
        /// Polls the VEX service until its state is ready, then builds a default state for the
        /// first motor whose Type is "Servo" and saves it.
        /// </summary>
        IEnumerator<ITask> FindServo(Port<bool> resultPort)
        {
            bool serviceSuccess = false;

            int cnt;
            VEXState vexState = null;

            for (cnt = 0; !serviceSuccess; cnt++)
            {

                // A faulted Get is logged and leaves vexState as it was, so the ready check below
                // uses the last good state or null.
                yield return Arbiter.Choice(

                    _vexPort.Get(),

                    delegate(VEXState vState)
                    {
                        vexState = vState;
                    },
                    delegate(Fault fault)
                    {
                        LogError(fault);
                    }
                );

                // The assignment both records the ready test and ends the loop; there is no retry
                // limit, so polling continues until the VEX state has at least one interrupt
                // sensor and a ComPort above zero.
                if (serviceSuccess = (vexState != null &&
                                      vexState.InterruptSensors != null &&
                                      vexState.InterruptSensors.Sensors.Length > 0 &&
                                      vexState.ComPort > 0))
                    break;

                LogVerbose(LogGroups.Console, "Waiting for VEX to be initialized");

                // Blocks the iterator's thread for 500 ms between polls rather than yielding to a
                // timer.
                System.Threading.Thread.Sleep(500);
            }

            if (serviceSuccess == true)
            {
                // Counts motor positions from 1, and each non-servo motor before the first servo
                // increments it: with types [Motor, Motor, Servo] the servo gets identifier 3 and
                // the name "Servo 3".
                int cntServo = 1;

                foreach (MotorData motor in vexState.Motors.Motors)
                {
                    if (motor.Type != "Servo")
                    {
                        cntServo++;
                        continue;
                    }


                    ServoState iniState = new ServoState();

                    iniState.CurrentAngle = 0;
                    // SetServoAngleHandler maps an angle equal to AngleRange to full deflection
                    // from center.
                    iniState.AngleRange = 2.356194490192345;
                    iniState.HardwareIdentifier = cntServo;
                    iniState.Name = "Servo " + cntServo;

                    _State = iniState;

                    // Persists the discovered state through the DSS SaveState call.
                    SaveState(_State);

                    resultPort.Post(true);
                    break;
                }
            }

            // Posted on every path; when true was already posted, the one-shot receiver in Start
            // has taken it first, so this false only matters when no servo motor was found.
            resultPort.Post(false);
        }


        /// <summary>
        /// Gets the state and returns it to the caller
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // Concurrent handler that replies with the live state object.
            get.ResponsePort.Post(_State);

            yield break;
        }

        /// <summary>
        /// Default Http Get
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Returns the state together with the embedded XSLT so a browser can render it.
            httpGet.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform));

            yield break;
        }

        /// <summary>
        /// Handles Http POST requests - forms on web pages will use this operation
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // look up the HTTP POST form parameters
            ds.ReadFormData readForm = new ds.ReadFormData(httpPost);

            // The utilities service created in Start answers on readForm.ResultPort with the
            // parsed form fields or an exception.
            _httpUtilities.Post(readForm);


            Activate(
                Arbiter.Choice(
                    readForm.ResultPort,
                    delegate(System.Collections.Specialized.NameValueCollection parameters)
                    {
                        // Only a form carrying a SetValues field is treated as an angle request;
                        // any other post is answered with a failure.
                        if (parameters["SetValues"] != null)
                        {
                            double angle = 0;
                            // An Angle that is missing or not a number leaves angle at 0.
                            double.TryParse(parameters["Angle"], out angle);
                            _State.CurrentAngle = angle;

                            SetServoAngle setServoAngle = new SetServoAngle();
                            setServoAngle.Body.Body = angle;

                            // Reposted to this service's own main port, so it passes through
                            // SetServoAngleHandler, and that handler's reply completes the HTTP
                            // request.
                            _mainPort.Post(setServoAngle);

                            Activate(
                                Arbiter.Choice(
                                    setServoAngle.ResponsePort,
                                    delegate(DefaultUpdateResponseType response)
                                    {
                                        HttpPostSuccess(httpPost);
                                    },
                                    delegate(Fault fault)
                                    {
                                        // Uses the first reason text of the fault as the HTTP
                                        // failure message.
                                        HttpPostFailure(httpPost, fault.Reason[0].Value);
                                    }
                                )
                            );
                        }
                        else
                        {
                            HttpPostFailure(httpPost, "Unknown Http Post");
                        }
                    },
                    delegate(Exception fault)
                    {
                        // A form read error is only logged.
                        LogError(fault.Message);
                    }
                )
            );

            yield break;
        }

        void HttpPostSuccess(HttpPost httpPost)
        {
            httpPost.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform));
        }

        /// <summary>
        /// Replies with status 417 ExpectationFailed and the reason string as the body.
        /// </summary>
        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            httpPost.ResponsePort.Post(
                new HttpResponseType(
                    System.Net.HttpStatusCode.ExpectationFailed,
                    failureReason));
        }

        /// <summary>
        /// Handles a Dssp Replace request to replace the current state
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // Replaces the whole state, including HardwareIdentifier and AngleRange used by
            // SetServoAngleHandler, and persists it.
            _State = replace.Body;

            SaveState(_State);

            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

            yield break;
        }

        /// <summary>
        /// Handles a Dssp SetServoAngle to cause the service to move the servo to a particular angle
        /// </summary>
        /// <param name="setServoAngle"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetServoAngleHandler(SetServoAngle setServoAngle)
        {
            // While a motor request is outstanding, the command is acknowledged as a success
            // without changing the state or moving the servo.
            if (_requestPending > 0)
            {
                setServoAngle.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                yield break;
            }

            _State.CurrentAngle = setServoAngle.Body.Body;

            // Scales the angle so that AngleRange maps to 127, then offsets by 128: angle 0 gives
            // 128, AngleRange gives 255, half of AngleRange gives Math.Round(63.5)=64 and so 192,
            // and the negative of AngleRange gives 1.
            int speed = (int)Math.Round((_State.CurrentAngle * 127) / _State.AngleRange);

            speed = speed + 128;

            // Angles beyond AngleRange would push the value outside a byte; the clamps keep it
            // within 0–255.
            if (speed < 0)
                speed = 0;

            if (speed > 255)
                speed = 255;

            IxreLix.Proxy.SetMotor setMotor = new IxreLix.Proxy.SetMotor();
            setMotor.Motor = (MotorPort)_State.HardwareIdentifier;
            setMotor.Power = speed;

            // Raised before sending and lowered on either the reply or a fault, so the next
            // command is accepted once the VEX service answers.
            _requestPending++;
            Activate(
                Arbiter.Choice(
                            _vexPort.SetMotorRequest(new SetMotorList { Motors = new List<SetMotor> { setMotor } }),
                            delegate(DefaultUpdateResponseType status) { _requestPending--; },
                            delegate(Fault fault) { _requestPending--; }
                        )
            );

            // The caller is acknowledged at once, before the VEX service replies.
            setServoAngle.ResponsePort.Post(DefaultUpdateResponseType.Instance);

        }
    }
}
