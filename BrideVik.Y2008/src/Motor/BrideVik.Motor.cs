/*
 * Exposes one motor of a partner controller service as a generic motor service, under its own
 * contract and the generic motor contract, with an HTTP form page and saved state. At start it
 * either takes the state loaded from the optional config file and sets that motor up as Continuous
 * on the partner, or, when no config exists, polls the partner until it is ready and builds state
 * from the first Continuous motor it lists. SetMotorPower requests from the generic port and from
 * the HTTP form are turned into a 0–255 command for the partner, with at most one command waiting
 * on the partner at a time. All handlers share _State, which Get reads and Replace overwrites.
 */
using System.ComponentModel;

using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.Ccr.Core;
using System.Threading;

using IxreLix.Proxy;
using RT = IxreLix.Proxy;

using GenericMotorProxy = Microsoft.Robotics.Services.Motor.Proxy;

namespace BrideVik.Motor
{
    [Contract(Contract.Identifier)]
    [AlternateContract(GenericMotorProxy.Contract.Identifier)]
    [DisplayName("FENROTEC Generic Motor")]
    [Description("Provides access to the FENROTEC motor.")]
    public class MotorService : DsspServiceBase
    {
        /// <summary>
        /// Main port under this service's own contract; Start posts a drop here when startup fails,
        /// while the Get, Replace and SetMotorPower handlers are bound to the generic port below.
        /// </summary>
        [ServicePort("FENROTEC/Motor", AllowMultipleInstances = true)]
        private MotorOperations _mainPort = new MotorOperations();

        [AlternateServicePort("/motor", AllowMultipleInstances = true, AlternateContract = GenericMotorProxy.Contract.Identifier)]
        private GenericMotorProxy.MotorOperations _genericPort = new GenericMotorProxy.MotorOperations();

        /// <summary>
        /// Partner controller that drives the hardware; an existing instance is reused, otherwise
        /// one is created.
        /// </summary>
        [Partner("FENROTEC", Contract = RT.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        private FENROTECOperations _fenrotecPort = new FENROTECOperations();

        /// <summary>
        /// Replaced in Start by DsspHttpUtilitiesService.Create; form reads in HttpPostHandler
        /// depend on that replacement.
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Service state
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/FENROTEC.Motor.Config.xml")]
        private GenericMotorProxy.MotorState _State = null;

        /// <summary>
        /// Replies with the current state rendered through the embedded XSLT in _transform; before
        /// discovery finishes the state is still null.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        [EmbeddedResource("BrideVik.Config.Motor.xslt")]
        string _transform = null;

        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Count of motor commands sent to the partner and not yet answered; SetMotorPowerHandler
        /// sends only when it is zero, and both reply branches decrement it.
        /// </summary>
        private int _requestPending = 0;

        public MotorService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Answers a form post with the state after the update, through the same XSLT as GET.
        /// </summary>
        void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Answers with status 417 and the given text instead of the state page.
        /// </summary>
        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            ReadFormData readFormData = new ReadFormData(httpPost);
            _httpUtilities.Post(readFormData);

            Activate(
                Arbiter.Choice(
                    readFormData.ResultPort,
                    delegate(NameValueCollection parameters)
                    {
                        // Only a form carrying a SetValues field is applied; any other post is
                        // answered as a failure.
                        if (parameters["SetValues"] != null)
                        {
                            // valid values have been seen in params collection
                            bool reversePolarity = false;
                            // TryParse yields false for a missing or unparseable field, so
                            // polarity resets to normal; likewise power becomes 0, which maps to
                            // the stop command.
                            bool.TryParse(parameters["ReversePolarity"], out reversePolarity);
                            // Polarity is stored before the power request is posted because
                            // SetMotorPowerHandler reads _State.ReversePolarity when building the
                            // command.
                            _State.ReversePolarity = reversePolarity;

                            double power = 0;
                            double.TryParse(parameters["Power"], out power);
                            _State.CurrentPower = power;

                            GenericMotorProxy.SetMotorPower setMotorPower = new GenericMotorProxy.SetMotorPower();
                            setMotorPower.Body.TargetPower = power;
                            // Posting to this service's own generic port routes the request
                            // through SetMotorPowerHandler, so the HTTP reply waits for its
                            // acknowledgement or fault.
                            _genericPort.Post(setMotorPower);
                            Activate(Arbiter.Choice(
                                Arbiter.Receive(false, setMotorPower.ResponsePort,
                                    delegate(Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType response)
                                    {
                                        HttpPostSuccess(httpPost);
                                    }),
                                Arbiter.Receive(false, setMotorPower.ResponsePort,
                                    delegate(W3C.Soap.Fault fault)
                                    {
                                        // Only the first reason text of the fault is reported.
                                        HttpPostFailure(httpPost,
                                            fault.Reason[0].Value);
                                    })));
                                    
                        }
                        else
                        {
                            HttpPostFailure(httpPost, "Unknown Http Post");
                        }
                    },
                    delegate(System.Exception fault)
                    {
                        LogError(fault.Message);
                    }
                    )
                );

            yield break;
        }

        #region Service Startup 

        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring FENROTEC Motor... ");

            //  Listen on the various service ports.
            base.ActivateDsspOperationHandlers();

            //  Publish the service to the local node directory.
            base.DirectoryInsert();

            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            // Receives the startup result; the receiver is one-shot, so only the first bool posted
            // is handled, and false drops the service.
            Port<bool> findAndSetMotorPort = new Port<bool>();
            Activate(Arbiter.Receive(false, findAndSetMotorPort,
                success =>
                {
                    if (success == true)
                    {
                        LogInfo(LogGroups.Console, "Service uri: ");
                    }
                    else
                    {
                        LogError(LogGroups.Console, "FENROTEC Motor service failed to start.");
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }));

            // _State is null when the optional config file was not loaded, so the motor is
            // discovered from the partner's state; otherwise the loaded hardware identifier is set
            // up directly.
            if (_State == null)
            {
                SpawnIterator(findAndSetMotorPort, FindMotor);
            }
            else
            {
                SpawnIterator(findAndSetMotorPort, SetMotor);
            }
        }            
        

        /// <summary>
        /// Tells the partner to treat the configured motor as Continuous and posts true, or false
        /// if the partner faults.
        /// </summary>
        IEnumerator<ITask> SetMotor(Port<bool> resultPort)
        {
            bool serviceSuccess = true;

            SelectiveMotorConfigure selectiveMotorConfigure = new SelectiveMotorConfigure();
            // The stored number is cast straight to the partner's MotorPort type.
            selectiveMotorConfigure.Body.Motor = (MotorPort)_State.HardwareIdentifier;
            selectiveMotorConfigure.Body.Type = "Continuous";
                        
            _fenrotecPort.Post(selectiveMotorConfigure);
            yield return Arbiter.Choice(
                selectiveMotorConfigure.ResponsePort,
                delegate(DefaultReplaceResponseType response)
                {
                },
                delegate(W3C.Soap.Fault fault)
                {
                    serviceSuccess = false;
                    LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", fault);
                });

            resultPort.Post(serviceSuccess);
            
        }

        /// <summary>
        /// Polls the partner until it reports ready, then builds and saves state for the first
        /// Continuous motor in its motor list.
        /// </summary>
        IEnumerator<ITask> FindMotor(Port<bool> resultPort)
        {
            Handler<RT.VEXState> fenrotecResponse = null;
            Handler<W3C.Soap.Fault> fenrotecFault = null;
            VEXState fenrotecState = null;
            bool found = false;
            while(!found)
            {
                yield return Arbiter.Choice(
                    _fenrotecPort.Get(),
                    fenrotecResponse =
                        delegate(RT.VEXState state)
                        {
                            fenrotecState = state;
                        },
                    fenrotecFault =
                        delegate(W3C.Soap.Fault fault)
                        {
                            LogError(fault);
                        }
                        );

                // Ready means the partner returned state listing at least one interrupt sensor and
                // a ComPort above zero; a fault leaves fenrotecState unchanged, so the loop polls
                // again.
                found = fenrotecState != null && fenrotecState.InterruptSensors != null && fenrotecState.InterruptSensors.Sensors.Length > 0 && fenrotecState.ComPort > 0;

                if (!found)
                {
                    // Thread.Sleep blocks the thread running this iterator for 500 ms between
                    // polls.
                    LogVerbose(LogGroups.Console, "Waiting for FENROTEC to be initialized");
                    // wait for 500ms before we check the state of the FENROTEC brain again
                    System.Threading.Thread.Sleep(500);
                }
            }


            if (found)
            {
                // Numbering starts at 1 and advances past each non-Continuous entry; with two
                // non-Continuous entries before a Continuous one, the chosen motor gets
                // HardwareIdentifier 3 and the name "Motor 3".
                int motorCount = 1;
                foreach (RT.MotorData motorData in fenrotecState.Motors.Motors)
                {
                    if (motorData.Type != "Continuous")
                    {
                        motorCount++;
                        continue;
                    }

                    GenericMotorProxy.MotorState motorState = new GenericMotorProxy.MotorState();
                    motorState.CurrentPower = 0;
                    motorState.HardwareIdentifier = motorCount;
                    motorState.Name = "Motor " + motorCount;
                    // A factor of 127 maps power 1.0 to 127 + 128 = 255 and -1.0 to -127 + 128 = 1
                    // in SetMotorPowerHandler.
                    motorState.PowerScalingFactor = 127;
                    motorState.ReversePolarity = false;

                    _State = motorState;

                    // save the motor state and return
                    SaveState(_State);
                    // Startup succeeds with the first Continuous motor found; the loop stops
                    // there.
                    resultPort.Post(true);
                    break;
                }

            }
            resultPort.Post(false);
        }

        #endregion
                
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(GenericMotorProxy.Get get)
        {
            get.ResponsePort.Post(_State);

            yield break;
        }

        /// <summary>
        /// Handles Replace messages. 
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(GenericMotorProxy.Replace replace)
        {
            // The whole state is replaced and saved; the partner is not reconfigured, so a changed
            // HardwareIdentifier is used only by later power commands.
            _State = replace.Body;

            SaveState(_State);

            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

            yield break;
        }

        /// <summary>
        /// Handles set power messages
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SetMotorPowerHandler(GenericMotorProxy.SetMotorPower setMotorPower)
        {
            // While an earlier command awaits the partner's reply, the request is acknowledged but
            // nothing is sent and CurrentPower stays as it was.
            if (_requestPending > 0)
            {
                setMotorPower.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                yield break;
            }

            double targetPower = setMotorPower.Body.TargetPower;
            
            if (_State.ReversePolarity)
            {
                targetPower = (-1) * targetPower;
            }
            
            // CurrentPower records the requested value before polarity reversal, so GET shows what
            // the caller asked for.
            _State.CurrentPower = setMotorPower.Body.TargetPower;
            
            // Scale by PowerScalingFactor, then map onto the controller's 0–255 command with 128
            // as stop; zero power gives 0 + 128 = 128. Values past either end are clamped to
            // 0 or 255.
            int fenrotecPower = (int) System.Math.Round(targetPower * _State.PowerScalingFactor);
            // Example: TargetPower 0.5 with factor 127 gives 63.5, which Math.Round takes to the
            // even value 64, then 192; with reversed polarity -63.5 becomes -64, then 64.
            fenrotecPower += 128;
            if (fenrotecPower < 0)
                fenrotecPower = 0;
            if (fenrotecPower > 255)
                fenrotecPower = 255;

            SetMotor setMotorRequest = new SetMotor();
            setMotorRequest.Motor = (MotorPort)_State.HardwareIdentifier;
            setMotorRequest.Power = fenrotecPower;
                        
            // Raised before the request is activated; the reply handlers run later and lower it
            // again, on success or fault.
            _requestPending++;
            
            Activate(Arbiter.Choice(_fenrotecPort.SetMotorRequest(new SetMotorList { Motors = new List<SetMotor> { setMotorRequest } }),
                delegate(DefaultUpdateResponseType status)
                {
                    _requestPending--;
                },
                delegate(W3C.Soap.Fault fault)
                {
                    _requestPending--;
                }));

            // The caller is acknowledged at once, without waiting for the partner, so a partner
            // fault is not passed back to it.
            setMotorPower.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }
    }
}
