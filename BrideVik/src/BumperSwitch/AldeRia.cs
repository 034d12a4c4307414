/*
 * Runs one bumper switch on a VEX controller partner as a DSS service, reachable through its own
 * contract and as a generic contact-sensor array. Start creates a default state if none was
 * loaded, then spawns SetBumperConnection. That iterator configures the chosen sensor port as a
 * button and subscribes to the partner's sensor updates; a failure at either step makes the
 * service drop itself. Partner notifications reach an exclusive receiver that updates Pressed and
 * TimeStamp in the shared _State and passes transitions on through the subscription manager. Get,
 * HTTP, Replace, Update and subscribe handlers all read or change that same _State instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.Services.ContactSensor.Proxy;
using W3C.Soap;
using IxreLix.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace BrideVik.BumperSwitch
{
    using ContactSensor = Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor;
    /// <summary>
    /// The alternate contract lets clients that only know the generic contact sensor contract reach
    /// this service through _genericPort.
    /// </summary>
    [Contract(Contract.Identifier)]
    [DisplayName("VEX Bumper")]
    [Description("Provides access to the VEX Bumper.")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")]
    [Microsoft.Dss.Core.Attributes.DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145249.aspx")]
    [AlternateContract(Microsoft.Robotics.Services.ContactSensor.Proxy.Contract.Identifier)]
    public class AldeRia : DsspServiceBase
    {
        /// <summary>
        /// Optional, so startup continues without the file; Start handles the case where no state
        /// was loaded.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Bumper.config.xml")]
        private FENROTECContactSensor _State = new FENROTECContactSensor();

        /// <summary>
        /// AllowMultipleInstances permits more than one instance of this service under this path.
        /// </summary>
        [ServicePort("/VEX/BumperSwitch", AllowMultipleInstances = true)]
        private AldeRiaOperations _mainPort = new AldeRiaOperations();

        /// <summary>
        /// UseExisting means the partner service must already be running; the port configuration
        /// and sensor subscription requests are posted here.
        /// </summary>
        [Partner("VEX", Contract = "http://schemas.ixrelix.com/2011/09/fenrotec.html", CreationPolicy = PartnerCreationPolicy.UseExisting)]
        private FENROTECOperations _vexPort = new FENROTECOperations();
        /// <summary>
        /// Not bound to a partner; SelectiveSubscribe passes it to the partner as the target for
        /// sensor Update notifications.
        /// </summary>
        private FENROTECOperations _notificationPort = new FENROTECOperations();

        /// <summary>
        /// Serves the generic contact sensor contract; handlers opt in through PortFieldName =
        /// "_genericPort".
        /// </summary>
        [AlternateServicePort("/contactsensor", AlternateContract = Microsoft.Robotics.Services.ContactSensor.Proxy.Contract.Identifier, AllowMultipleInstances = true)]
        private ContactSensorArrayOperations _genericPort = new ContactSensorArrayOperations();
        /// <summary>
        /// Replaced in Start by an instance from DsspHttpUtilitiesService.Create; HttpPostHandler
        /// uses it to parse form data.
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Holds the subscribers of this service and delivers the notifications sent through
        /// SendNotification.
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// XSLT stylesheet returned with the state in HTTP responses.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Bumper.xslt")]
        string _transform = null;


        public AldeRia(DsspServiceCreationPort creationPort) : base(creationPort)
        {
        }

        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring VEX Bumper Switch... ");

            //Initialize the default configuration file.
            if (_State == null)
            {
                // With no loaded state, a default instance is created and written out by
                // SaveState.
                LogError(": No state setup");
                _State = new FENROTECContactSensor();
                SaveState(_State);
            }

            // base.Start activates the handlers and builds MainPortInterleave, which
            // SubscribeToVEX later extends.
            base.Start();


            // Carries the single success flag that SetBumperConnection posts when it ends; the
            // receive is not persistent, so it fires once.
            Port<bool> results = new Port<bool>();
            SpawnIterator(results, SetBumperConnection);
            Activate(Arbiter.Receive(false, results,
                delegate(bool success)
                {
                    if (success)
                    {
                        LogInfo(LogGroups.Console, "Service uri: ");
                    }
                    else
                    {
                        LogError(LogGroups.Console, "VEX Bumper Switch service failed to start.");
                        // Posting a drop to its own main port shuts the service down when
                        // configuration or subscription failed.
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }
            ));

            // Must be in place before an HttpPost arrives, since HttpPostHandler posts
            // ReadFormData to it.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        private IEnumerator<ITask> SetBumperConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;

            // A zero SensorPort counts as no port selected, so nothing is configured and false is
            // reported.
            if (_State.SensorPort == (SensorPort)(0))
            {
                serviceSuccess = false;
                LogError(_State.Name + ": No sensor port selected");
            }
            else
            {
                // Configure the Port
                SelectivePortConfigure portConfigRequest = new SelectivePortConfigure();
                portConfigRequest.Body.Port = _State.SensorPort;
                // Tells the partner to treat the selected port as a button input.
                portConfigRequest.Body.Type = SensorDefinition.SensorType.Button;

                _vexPort.Post(portConfigRequest);

                // The success reply needs no action; only the fault handler changes
                // serviceSuccess.
                Handler<DefaultReplaceResponseType> okHandler = delegate(DefaultReplaceResponseType response)
                {
                };
                // Changes the captured local serviceSuccess; the handler runs before the iterator
                // resumes after the yield, so the check below sees its result.
                Handler<Fault> errorHandler = delegate(Fault fault)
                {
                    serviceSuccess = false;
                    LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                };

                yield return Arbiter.Choice(portConfigRequest.ResponsePort, okHandler, errorHandler);


                // Continue if our configuration was a success.
                if (serviceSuccess)
                {
                    // Reset so that only a true result from SubscribeToVEX marks the whole
                    // connection as successful.
                    serviceSuccess = false;
                    // State is saved only after the partner has accepted the port configuration.
                    SaveState(_State);

                    //Set up our notification connection to the VEX.
                    Port<bool> successPort = new Port<bool>();
                    // The nested iterator reports through successPort; this iterator waits on it
                    // and copies the value into serviceSuccess.
                    SpawnIterator(successPort, SubscribeToVEX);
                    yield return Arbiter.Receive(false, successPort,
                        delegate(bool success)
                        {
                            serviceSuccess = success;
                        }
                    );
                }
            }


            // Exactly one result is posted on every path, including the no-port case.
            donePort.Post(serviceSuccess);

            yield break;
        }

        private IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // The subscription asks for one Button sensor on the configured port, so only that
            // port's data is requested.
            CustomSubscribeRequestType request = new CustomSubscribeRequestType();
            request.Sensors = new List<SensorDefinition>();
            SensorDefinition sensor = new SensorDefinition();
            sensor.Type = SensorDefinition.SensorType.Button;
            sensor.Port = _State.SensorPort;
            request.Sensors.Add(sensor);

            yield return Arbiter.Choice(
                _vexPort.SelectiveSubscribe(request, _notificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    // A persistent exclusive receiver on _notificationPort joins the main
                    // interleave, so SensorNotificationHandler never overlaps Exclusive handlers
                    // such as Replace that also write _State.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<IxreLix.Proxy.Update>(true, _notificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                    successPort.Post(true);
                },
                delegate(Fault fault)
                {
                    LogError("Bumper subscription failed", fault);
                    // A failed subscription reports false, which in Start leads to the service
                    // dropping itself.
                    successPort.Post(false);
                }
            );
        }

        private void SensorNotificationHandler(IxreLix.Proxy.Update notify)
        {
            // Starts from the current value, so with no port selected nothing changes and no
            // notification is sent.
            bool pressed = _State.Pressed;


            if (_State.SensorPort != (SensorPort)(0))
            {
                // The Sensors list is zero-based while SensorPort starts at 1: for SensorPort 3
                // the value is read from index 2.
                ushort value = notify.Body.PortSensors.Sensors[(int)_State.SensorPort - 1].Value;
                // A raw value of 0 means pressed; any other value means released.
                pressed = value == 0;
                // TimeStamp is refreshed on every notification, even when the pressed state does
                // not change.
                _State.TimeStamp = DateTime.Now;
            }
            
            // Subscribers are notified only on a transition, e.g. released to pressed, not for
            // repeated identical readings.
            bool hasChanged = (_State.Pressed != pressed);
            _State.Pressed = pressed;

            if (hasChanged)
            {
                // Dirty intermediate structure to allow .ToGenericState to create valid state
                ContactSensor cs = new ContactSensor();
                // Subscribers receive an Update carrying a single contact sensor, while Get,
                // Replace and new subscribers receive the array state form.
                SendNotification<Microsoft.Robotics.Services.ContactSensor.Proxy.Update>(_subMgrPort, _State.ToGenericState(cs));
            }
        }
        #region Handlers

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // Answers with the native state type; the generic Get below answers with the array
            // form.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Gets the Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Get get)
        {
            // ToGenericState fills this empty sensor list from _State.
            ContactSensorArrayState contactSensor = new ContactSensorArrayState { Sensors = new List<ContactSensor>() };
            get.ResponsePort.Post(_State.ToGenericState(contactSensor));
            yield break;
        }

        /// <summary>
        /// Handles HttpGet message for processing from HTTP Service
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Registered on both ports, so an HTTP GET on either path returns the native state
            // rendered with the XSLT.
            httpGet.ResponsePort.Post(
                new HttpResponseType(System.Net.HttpStatusCode.OK, this._State, _transform));
            yield break;
        }

        /// <summary>
        /// Handles HttpPost message
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The form is parsed on the utilities port; its reply arrives later, so a Choice is
            // activated and the HTTP response is posted from whichever branch fires.
            ReadFormData readFormData = new ReadFormData(httpPost);
            _httpUtilities.Post(readFormData);
            Activate(Arbiter.Choice(readFormData.ResultPort,
                delegate(System.Collections.Specialized.NameValueCollection parameters)
                {
                    // Name is the only field taken from the form; when it is absent the name stays
                    // unchanged.
                    if (parameters["Name"] != null)
                    {
                        _State.Name = parameters["Name"];
                    }

                    HttpPostSuccess(httpPost);
                },
                delegate(Exception fault)
                {
                    LogError(fault.Message);
                    HttpPostFailure(httpPost, fault.Message);
                }
            ));

            yield break;
        }

        /// <summary>
        /// Sends Http response on successful POST.
        /// </summary>
        /// <param name="httpPost"></param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // Replies with the updated state and the same stylesheet as HttpGet.
            HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Sends Http response on failure to update state.
        /// </summary>
        /// <param name="httpPost"></param>
        /// <param name="failureReason"></param>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // Failures return ExpectationFailed with the exception message as the body.
            HttpResponseType response = new HttpResponseType(System.Net.HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Handles Replace messages
        /// </summary>
        /// <param name="replace"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]//generic port variant
        public IEnumerator<ITask> ReplaceHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Replace replace)
        {
            // Exactly one sensor is accepted; an array of zero or two sensors gets a fault.
            if (replace.Body.Sensors.Count != 1)
            {
                Fault msg = Fault.FromException(new InvalidOperationException("Invalid number of sensors"));
                replace.ResponsePort.Post(msg);
            }
            else if (_State.SensorPort != (SensorPort)replace.Body.Sensors[0].HardwareIdentifier)
            {
                // The hardware identifier must match the current SensorPort, because the partner
                // port is configured and subscribed only during startup.
                Fault msg = Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
                replace.ResponsePort.Post(msg);
            }
            else
            {
                // Copies the generic sensor's values into _State, then saves them and sends a
                // Replace notification to every subscriber.
                _State.FromGenericState(replace.Body.Sensors[0]);

                SaveState(_State);

                ContactSensorArrayState cs = new ContactSensorArrayState();
                cs.Sensors = new List<ContactSensor>();
                SendNotification<Microsoft.Robotics.Services.ContactSensor.Proxy.Replace>(_subMgrPort, _State.ToGenericState(cs));
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }
            yield break;
        }

        /// <summary>
        /// Handles Subscribe messages
        /// </summary>
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager and answers
            // its response port; on success the new subscriber is sent the current state at once.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    ProcessSubscribeResponse(subscribe.Body.Subscriber);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Handles ReliableSubscribe messages
        /// </summary>
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.ReliableSubscribe subscribe)
        {
            // Same flow as SubscribeHandler, for reliable subscriptions.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    ProcessSubscribeResponse(subscribe.Body.Subscriber);
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Handles Update notifications from partner services
        /// </summary>
        /// <param name="update"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> UpdateHandler(Microsoft.Robotics.Services.ContactSensor.Proxy.Update update)
        {
            // Applies the generic single-sensor body to _State without saving it or notifying
            // subscribers.
            _State.FromGenericState(update.Body);
            update.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        private void ProcessSubscribeResponse(string subscriber)
        {
            ContactSensorArrayState cs = new ContactSensorArrayState();
            cs.Sensors = new List<ContactSensor>();
            // This SendNotification overload addresses only the given subscriber, so existing
            // subscribers do not receive a repeated Replace.
            SendNotification<Microsoft.Robotics.Services.ContactSensor.Proxy.Replace>(_subMgrPort, subscriber, _State.ToGenericState(cs));
        }

        #endregion
    }
}
