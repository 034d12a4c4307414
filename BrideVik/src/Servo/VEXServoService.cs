/*
 * Exposes one VEX motor port as a positional servo through a DSS service whose state holds a name,
 * motor port, current angle and timestamp. Start loads or creates that state, then an iterator
 * configures the port as a servo on the partner VEX service and subscribes to its Update
 * notifications; any failure drops the service. Each notification turns the port's motor value
 * back into an angle and broadcasts a Replace to subscribers when it differs from the angle
 * already held. SetServoAngle goes the other way, turning an angle into a motor power between 0
 * and 255. HTTP form posts rename the servo or set its angle by posting SetServoAngle to the
 * service's own main port.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;

using IxreLix.Proxy;
using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using System.ComponentModel;
using System.Net;

namespace BrideVik.Servo
{
    [DisplayName("VEX Servo")]
    [Description("Provides access to the VEX Servo.")]
    [Contract("http://schemas.ixrelix.com/2011/09/bridevik.servo.html")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    public class VEXServoService : DsspServiceBase
    {
        /// <summary>
        /// Service State
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Servo.Config.xml")]
        private VEXServoState _State = null;

        /// <summary>
        /// PXSL Transform
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Servo.xslt")]
        string _transform = null;

        /// <summary>
        /// Service implementation port
        /// </summary>
        [ServicePort("VEX/Servo", AllowMultipleInstances = true)]
        VEXServoOperations _mainPort = new VEXServoOperations();

        /// <summary>
        /// VEX interface port
        /// </summary>
        [Partner("VEX", Contract = "http://schemas.ixrelix.com/2011/09/fenrotec.html", CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        private FENROTECOperations _vexPort = new FENROTECOperations();

        /// <summary>
        /// VEX interface notification port
        /// </summary>
        private FENROTECOperations _vexNotificationPort = new FENROTECOperations();


        /// <summary>
        /// Http Utilities Port
        /// </summary>
        // REMARK 1: Can be optionally used upon receiving HTTP requests.
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Subscription Manager Port
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Service Constructor
        /// </summary>
        public VEXServoService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Servo... ");
            // No stored configuration was found, so defaults are created and saved right away,
            // giving later loads a config file to read.
            if (_State == null)
            {
                _State = new VEXServoState();

                // we UpdateState to persist them
                base.SaveState(_State);
            }

            // Base start activates the main port handlers, so Get and the other operations can
            // arrive while the connection iterator below is still running.
            base.Start();

            var initConnection = new Port<bool>();
            // The iterator posts true or false on initConnection once configuration and
            // subscriptions finish; the one-shot receiver below reacts to that single result.
            SpawnIterator<Port<bool>>(initConnection, InitializeKnownConnection);
            Activate(
                Arbiter.Receive<bool>(false, initConnection,
                    delegate(bool success)
                        {
                            if (success)
                            {
                                LogInfo(LogGroups.Console, "Service uri: ");
                            }
                            else
                            {
                                LogError(LogGroups.Console, "VEX Servo service failed to start.");
                                // A failed start drops the service rather than leaving it running
                                // with an unconfigured port.
                                _mainPort.Post(new DsspDefaultDrop());
                            }
                        }));
            

            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }


        /// <summary>
        /// Configures the selected motor port as a servo and subscribes to
        /// update notifications from the VEX service.
        /// </summary>
        /// <param name="resultPort"></param>
        /// <returns></returns>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> resultPort)
        {
            bool serviceSuccess = true;
            SubscribeRequestType req;

            // Configure the unit
            if (_State.MotorPort == MotorPort.MotorPort_None)
            {
                // MotorPort_None means the config names no port, so nothing is sent to the VEX
                // service and startup is reported as failed.
                LogError(_State.Name + ": No motor port selected");
                serviceSuccess = false;
            }
            else
            {
                SelectiveMotorConfigure config = new SelectiveMotorConfigure();
                config.Body.Motor = (MotorPort)_State.MotorPort;
                config.Body.Type = "Servo";

                _vexPort.Post(config);

                // The yield waits for the configure reply; a fault clears serviceSuccess, and that
                // skips both subscriptions and the notification listener.
                yield return config.ResponsePort.Choice(
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    delegate(Fault fault2)
                    {
                        serviceSuccess = false;
                        LogError(LogGroups.Console, "Failed to update VEX service configuration", fault2);
                    });
            }

            // Subscribe to Update from the unit
            if (serviceSuccess)
            {
                req = new SubscribeRequestType();
                // Registers _vexNotificationPort with the VEX service so its notifications are
                // delivered there.
                yield return _vexPort.Subscribe(
                        req,
                        (IPort)_vexNotificationPort).Choice(
                            delegate(SubscribeResponseType Rsp)
                            {
                                serviceSuccess = true;
                            }
                            , delegate(Fault fault2)
                            {
                                LogError("Servo subscription failed", fault2);
                                serviceSuccess = false;
                            });
            }

            // Subscribe to Update notifications
            if (serviceSuccess)
            {
                // A second subscription on the same notification port, restricted to the Update
                // message type; a fault here also fails startup.
                yield return _vexPort.Subscribe(
                        (IPort)_vexNotificationPort, typeof(Update)).Choice(
                            CcrServiceBase.EmptyHandler,
                            delegate(Fault f) { serviceSuccess = false; });
            }


            // The receiver is persistent and joins the exclusive group, so
            // SensorNotificationHandler never runs alongside Replace, SetServoAngle or HttpPost,
            // which also write _State.
            if (serviceSuccess)
            {
                // Listen for Update notifications from the VEX.
                MainPortInterleave.CombineWith(
                   new Interleave(
                       new ExclusiveReceiverGroup(
                           Arbiter.Receive<Update>(true, _vexNotificationPort, SensorNotificationHandler)),
                       new ConcurrentReceiverGroup()
                       ));
            }

            // Always posted exactly once, whatever branch was taken, so the receiver in Start is
            // always resolved.
            resultPort.Post(serviceSuccess);

            yield break;
        }

        void SensorNotificationHandler(Update notify)
        {
            int newVexValue;
            int calcVexValue;
            bool vexValueChange;

            if (_State.MotorPort != MotorPort.MotorPort_None)
            {
                // Motor ports are numbered from one and the motor array from zero, so port 1 reads
                // element 0. MotorPort.MotorPort_None is excluded above, so the index is never -1.
                newVexValue = notify.Body.Motors.Motors[(int)_State.MotorPort - 1].Value;

                // Motor value implied by the angle already held: angle*127/(π/2)+127; for example
                // 0.792 gives round(64.03)+127 = 191.
                calcVexValue = (int)Math.Round(_State.CurrentAngle * 127 / (Math.PI / 2)) + 127;
                vexValueChange = calcVexValue != newVexValue;

                // The timestamp is refreshed on every notification, even when nothing changed and
                // no Replace is sent.
                _State.TimeStamp = DateTime.Now;
                // Inverse of the mapping above: value 191 gives 64*(π/2)/127 ≈ 0.7916, which the
                // next line rounds to 0.792, so the next 191 reading shows no change.
                _State.CurrentAngle = (newVexValue - 127) * (Math.PI / 2) / 127;
                _State.CurrentAngle = Math.Round(_State.CurrentAngle * 1000.0) / 1000.0;

                if (vexValueChange)
                {
                    // Subscribers hear about a new angle only when the reported value differs from
                    // the value derived from the previous angle.
                    base.SendNotification<Replace>(_subMgrPort, _State);
                }
            }
        }

        /// <summary>
        /// Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // Runs concurrently and returns the live state instance rather than a snapshot.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// HTTP Get Handler
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // The state goes out with the embedded transform, so a browser request gets a rendered
            // page instead of raw XML.
            httpGet.ResponsePort.Post(new HttpResponseType(
                                            HttpStatusCode.OK,
                                            _State,
                                            _transform));

            yield break;
        }

        /// <summary>
        /// HTTP Post Handler
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // It's a GUI form post, so we need to read the form data out of it, then 
            // translate it into something that the various service handlers can handle
            ReadFormData rreq = new ReadFormData(httpPost);
            _httpUtilities.Post(rreq);
            // The form is read asynchronously; the handler ends right after this, and the HTTP
            // reply is posted later from whichever branch fires.
            Activate(rreq.ResultPort.Choice(
                parameters =>
                {
                    if (parameters["Name"] != null)
                    {
                        // Missing fields leave their state values unchanged.
                        _State.Name = parameters["Name"];
                    }
                    if (parameters["Angle"] != null)
                    {
                        double newAngle = 0.0;
                        // If the text does not parse, TryParse sets newAngle to 0, so a bad value
                        // moves the servo to the 0 angle, which maps to motor value 127.
                        double.TryParse(parameters["Angle"], out newAngle);
                        _State.CurrentAngle = newAngle;
                        _State.CurrentAngle = Math.Round(_State.CurrentAngle * 1000.0) / 1000.0;
                        _State.TimeStamp = DateTime.Now;

                        SetServoAngle servoReq = new SetServoAngle();
                        servoReq.Body.AngleInDegrees = newAngle;
                        // The angle goes to the service's own main port, so the motor command is
                        // computed and sent by SetServoAngleHandler as a separate exclusive
                        // message.
                        _mainPort.Post(servoReq);
                        Activate(
                            Arbiter.Choice(
                                Arbiter.Receive<DefaultUpdateResponseType>(false, servoReq.ResponsePort,
                                    delegate(DefaultUpdateResponseType response)
                                    {
                                        HttpPostSuccess(httpPost);
                                    }),
                                Arbiter.Receive<Fault>(false, servoReq.ResponsePort,
                                    delegate(Fault fault)
                                    {
                                        // Only the first reason entry of the fault is returned to
                                        // the client.
                                        HttpPostFailure(httpPost, fault.Reason[0].Value);
                                    })));
                    }
                    else
                    {
                        // A post with only a Name gets its success reply immediately, with the
                        // renamed state.
                        HttpPostSuccess(httpPost);
                    }
                },
                fault =>
                {
                    LogError(fault.Message);
                    // A form that cannot be read is logged and answered with the fault's message.
                    HttpPostFailure(httpPost, fault.Message);
                }));

            yield break;
        }

        /// <summary>
        /// HTTP Post Success
        /// </summary>
        /// <param name="httpPost"></param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // Success returns the updated state with the same transform as HttpGet, so the form
            // page re-renders.
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// HTTP Post Failure
        /// </summary>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // Failures carry only the reason text, with no state.
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Replace Handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The whole state, including the motor port, is replaced and persisted; the VEX
            // service is not reconfigured for a new port here.
            _State = replace.Body;
            base.SaveState(_State);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }
        
        /// <summary>
        /// Stores the requested angle rounded to three decimals, converts it to a motor power
        /// centred on 127, and sends it to the VEX service as a one-entry motor list.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetServoAngleHandler(SetServoAngle setServoAngle)
        {
            int vexMotorValue;
            SetMotorList motorList;
            SetMotor motorReq;

            _State.CurrentAngle = setServoAngle.Body.AngleInDegrees;
            _State.CurrentAngle = Math.Round(_State.CurrentAngle * 1000.0) / 1000.0;
            _State.TimeStamp = DateTime.Now;

            // Calc vex motor value
            vexMotorValue = (int)Math.Round(_State.CurrentAngle * 127 / (Math.PI / 2));
            // Shifts the signed value so that angle 0 maps to 127; π/4 gives round(63.5) = 64 and
            // power 191, and π/2 gives 254.
            vexMotorValue = vexMotorValue + 127;

            // Angles beyond about ±π/2 would leave the 0–255 range, so the power is clamped; −2.0
            // gives round(−161.7)+127 = −35, clamped to 0.
            if (vexMotorValue < 0) vexMotorValue = 0;
            if (vexMotorValue > 255) vexMotorValue = 255;

            motorReq = new SetMotor();
            motorReq.Motor = _State.MotorPort;
            motorReq.Power = vexMotorValue;

            motorList = new SetMotorList();
            motorList.Motors = new List<SetMotor>();

            motorList.Motors.Add(motorReq);

            // The VEX reply is received but ignored, fault included, so a failed motor command is
            // not reported to the caller.
            Activate(
                Arbiter.Choice(
                    _vexPort.SetMotorRequest(motorList),
                    delegate(DefaultUpdateResponseType status)
                    {
                    },
                    delegate(Fault fault)
                    {
                    }
                    ));


            // The reply is posted without waiting for the VEX service, so success means the
            // command was sent, not that the servo moved.
            setServoAngle.ResponsePort.Post(DefaultUpdateResponseType.Instance);

            yield break;
        }       

    }
}
