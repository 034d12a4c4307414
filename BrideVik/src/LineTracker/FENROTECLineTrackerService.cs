/*
 * This service provides a simple subscription service, that responds to subscriptions and 
 * sends notification when the inputs change.
 */

using System;
using System.Net;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

using IxreLix.Proxy;
using AnalogSensor = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using AnalogSensorArray = Microsoft.Robotics.Services.AnalogSensorArray.Proxy;

namespace BrideVik.LineTracker
{
    /// <summary>
    /// Creates a new FENROTEC Line Tracker service.
    /// </summary>
    [Contract(Contract.Identifier)]
    [AlternateContract(AnalogSensorArray.Contract.Identifier)]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/FENROTEC/fenrotec.html")]
    [DisplayName("FENROTEC Line Tracker")]
    [Description("Provides access to the FENROTEC Line Tracker.")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145245.aspx")]
    public class FENROTECLineTrackerService : DsspServiceBase
    {
        /// <summary>
        /// The XSLT embedded in the assembly is used to render the state on HTTP pages.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.LineTracker.xslt")]
        string _transform = null;

        /// <summary>
        /// The state is loaded from this store file when it exists. If it is missing, Start creates
        /// a default state.
        /// </summary>
        [InitialStatePartner(
               Optional = true,
               ServiceUri = "/mountpoint/store/FENROTEC.LineTracker.config.xml")]
        private VEXLineTrackerState _State = new VEXLineTrackerState();

        /// <summary>
        /// Several line tracker instances may run at once, each with its own ports and state.
        /// </summary>
        [ServicePort("/FENROTEC/LineTracker", AllowMultipleInstances=true)]
        private VEXLineTrackerOperations _mainPort = new VEXLineTrackerOperations();

        /// <summary>
        /// The same service also answers the generic analog sensor array contract, so generic
        /// clients can read the three values.
        /// </summary>
        [AlternateServicePort("/analogarray", AllowMultipleInstances = true, AlternateContract = AnalogSensorArray.Contract.Identifier)]
        private AnalogSensorArray.AnalogSensorOperations _genericPort = new AnalogSensorArray.AnalogSensorOperations();

        /// <summary>
		/// FENROTEC Partner
		/// </summary>
		[Partner("FENROTEC", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
		private IxreLix.Proxy.FENROTECOperations _fenrotecPort = new IxreLix.Proxy.FENROTECOperations();
        /// <summary>
        /// Controller updates arrive on this port, which SubscribeToFENROTEC passes in as the
        /// subscription target.
        /// </summary>
        private IxreLix.Proxy.FENROTECOperations _notificationPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// HttpUtilities Port
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Subscription Manager Service Port
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UsePartnerListEntry, Optional = false)]
        private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();


        /// <summary>
        /// Service Constructor
        /// </summary>
        public FENROTECLineTrackerService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Startup runs in a fixed order. Load or create the state, start the base service,
            // then run the sensor setup iterator on its own. Whatever the setup reports on
            // donePort decides whether the service keeps running.
            LogVerbose(LogGroups.Console, "Configuring FENROTEC Line Tracker... ");
            // The initial-state partner is optional, so the state can be missing when no config
            // file exists. A default state is created and saved so that later runs have a file to
            // edit.
            if (_State == null)
            {
                _State = new VEXLineTrackerState();
                SaveState(_State);
            }

            // Handlers are only wired up after this call, so the state must be in place before it.
            base.Start();

            // create Connect port
            Port<bool> donePort = new Port<bool>();
            // Setup is asynchronous and posts exactly one bool to donePort when it ends.
            SpawnIterator<Port<bool>>(donePort, InitializeKnownConnection);

            Activate(Arbiter.Receive(false, donePort, delegate(bool success)
            {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    string msg = "FENROTEC Line Tracker service failed to start.";
                    LogError(LogGroups.Console, msg);
                    // When setup fails, the service drops itself rather than keep running without
                    // sensor data.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));

            // HttpUtilities
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

        }

        /// <summary>
        /// Configures each selected port as an analog input on the controller, then subscribes to
        /// the readings. It posts true only if at least one port was configured, no configure
        /// request faulted, and the subscription succeeded.
        /// </summary>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;

            // The state can still be null here because Start spawns this iterator before any
            // handler could have replaced it.
            if (_State == null)
                _State = new VEXLineTrackerState();

            // This stays false when every port is NULL_PORT or every configure request faulted. In
            // that case no subscription is attempted.
            bool aPortSetup = false;

            // Ports are configured one at a time, right, then centre, then left. Each request is
            // awaited before the next is sent. A fault on one port does not skip the remaining
            // ports, but it does make the whole startup fail.
            if (_State.SensorPortRight != SensorPort.SensorPort_None)
            {
                // 1. creates a configuration object for the FENROTEC sensor on the desired port
                SelectivePortConfigure selectivePortConfigure = new SelectivePortConfigure();
                selectivePortConfigure.Body.Port = _State.SensorPortRight;
                selectivePortConfigure.Body.Type = SensorDefinition.SensorType.LineTracker;
                // 2. calls the FENROTEC Robotics Service's "PortConfigure" partner port to use the FENROTEC's method to configure the sensor
                _fenrotecPort.Post(selectivePortConfigure);
                yield return Arbiter.Choice(
                           selectivePortConfigure.ResponsePort,
                           delegate(DefaultReplaceResponseType response)
                           {
                               // connection was a success.
                               aPortSetup = true;
                           },
                           delegate(Fault fault)
                           {
                               // connection was a failure, set boolean to false.
                               serviceSuccess = false;
                               LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", fault);
                           }
                       );

            }
            if (_State.SensorPortCenter != SensorPort.SensorPort_None)
            {
                // 1. creates a configuration object for the FENROTEC sensor on the desired port
                SelectivePortConfigure selectivePortConfigure = new SelectivePortConfigure();
                selectivePortConfigure.Body.Port = _State.SensorPortCenter;
                selectivePortConfigure.Body.Type = SensorDefinition.SensorType.LineTracker;
                // 2. calls the FENROTEC Robotics Service's "PortConfigure" partner port to use the FENROTEC's method to configure the sensor
                _fenrotecPort.Post(selectivePortConfigure);
                yield return Arbiter.Choice(
                           selectivePortConfigure.ResponsePort,
                           delegate(DefaultReplaceResponseType response)
                           {
                               // connection was a success.
                               aPortSetup = true;
                           },
                           delegate(Fault fault)
                           {
                               // connection was a failure, set boolean to false.
                               serviceSuccess = false;
                               LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", fault);
                           }
                       );

            }
            if (_State.SensorPortLeft != SensorPort.SensorPort_None)
            {
                // 1. creates a configuration object for the FENROTEC sensor on the desired port
                SelectivePortConfigure selectivePortConfigure = new SelectivePortConfigure();
                selectivePortConfigure.Body.Port = _State.SensorPortLeft;
                selectivePortConfigure.Body.Type = SensorDefinition.SensorType.LineTracker;
                // 2. calls the FENROTEC Robotics Service's "PortConfigure" partner port to use the FENROTEC's method to configure the sensor
                _fenrotecPort.Post(selectivePortConfigure);
                yield return Arbiter.Choice(
                           selectivePortConfigure.ResponsePort,
                           delegate(DefaultReplaceResponseType response)
                           {
                               // connection was a success.
                               aPortSetup = true;
                           },
                           delegate(Fault fault)
                           {
                               // connection was a failure, set boolean to false.
                               serviceSuccess = false;
                               LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", fault);
                           }
                       );

            }

            if (!aPortSetup)
                LogError(_State.Name + ": No sensor ports selected");

            // A configure fault skips the subscription entirely, even if other ports were
            // configured.
            if (serviceSuccess)
            {
                // From here on the result depends only on the subscription. If it is never
                // attempted, the result stays false.
                serviceSuccess = false;
                if (aPortSetup)  // do not subscribe if no sensor ports are valid
                {
                    // The state is saved before subscribing, so the stored configuration reflects
                    // the ports that were set up.
                    SaveState(_State); // update the information in the state
                    Port<bool> successPort = new Port<bool>();
                    SpawnIterator(successPort, SubscribeToFENROTEC);

                    yield return Arbiter.Receive(false, successPort, delegate(bool success)
                    {
                        serviceSuccess = success;
                    });
                }
            }

            donePort.Post(serviceSuccess);
        }

        /// <summary>
        /// Builds a single subscription listing every selected port as a line tracker sensor. Posts
        /// true on successPort once notifications are flowing.
        /// </summary>
        IEnumerator<ITask> SubscribeToFENROTEC(Port<bool> successPort)
        {
            CustomSubscribeRequestType subscribeRequest = new CustomSubscribeRequestType();
            // With no selected ports this list would be empty. The caller only spawns this method
            // when at least one port was set up.
            subscribeRequest.Sensors = new List<SensorDefinition>();

            if (_State.SensorPortRight != SensorPort.SensorPort_None)
            {
                SensorDefinition lineTracker = new SensorDefinition();
                lineTracker.Type = SensorDefinition.SensorType.LineTracker;
                lineTracker.Port = _State.SensorPortRight;
                subscribeRequest.Sensors.Add(lineTracker);
            }

            if (_State.SensorPortCenter != SensorPort.SensorPort_None)
            {
                SensorDefinition lineTracker = new SensorDefinition();
                lineTracker.Type = SensorDefinition.SensorType.LineTracker;
                lineTracker.Port = _State.SensorPortCenter;
                subscribeRequest.Sensors.Add(lineTracker);
            }
            
            if (_State.SensorPortLeft != SensorPort.SensorPort_None)
            {
                SensorDefinition lineTracker = new SensorDefinition();
                lineTracker.Type = SensorDefinition.SensorType.LineTracker;
                lineTracker.Port = _State.SensorPortLeft;
                subscribeRequest.Sensors.Add(lineTracker);
            }
            bool subscribed = false;
            // _notificationPort is kept separate from _fenrotecPort so that incoming updates do
            // not mix with requests sent to the controller.
            yield return Arbiter.Choice(_fenrotecPort.SelectiveSubscribe(subscribeRequest, _notificationPort),
                                        delegate(SubscribeResponseType Rsp) {
                                            // start the handler before unblocking
                                            MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<IxreLix.Proxy.Update>(true, _notificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                                            // The receiver is persistent, with true as the first
                                            // argument, so it handles every update for the life of
                                            // the service and not just the first one.
                                            subscribed = true;
                                        },
                                        delegate(Fault fault)
                                        {
                                            LogError("Line Tracker subscription failed", fault);
                                            successPort.Post(false);
                                        }
            );
            successPort.Post(subscribed);
        }

        /// <summary>
        /// Copies the reading for each selected port out of a controller update. Subscribers are
        /// notified only if at least one of the left, centre or right values actually changed.
        /// </summary>
        void SensorNotificationHandler(IxreLix.Proxy.Update notify)
        {
            bool change = false;
            // The timestamp is refreshed on every update, even one that changes no value. Because
            // of that, a timestamp change alone never triggers a notification.
            _State.TimeStamp = DateTime.Now;
            
            int value;
            // overwrite the local values with the remote values. services are logically indepent 
            // and autonomous, and must always be configured to deal with their partner violating 
            // input range constraints without fail.
            if (_State.SensorPortRight != SensorPort.SensorPort_None)
            {
                // The sensor list is indexed by port number minus one, so port 3 reads Sensors[2].
                // This relies on the update carrying an entry for every port up to the highest one
                // selected.
                value = notify.Body.PortSensors.Sensors[(int)(_State.SensorPortRight - 1)].Value;
                // Using |= keeps the flag true once any of the three sensors has changed. A later
                // unchanged sensor cannot clear it.
                change |= (_State.Right != value);
                _State.Right = value;
            }

            if (_State.SensorPortCenter != SensorPort.SensorPort_None)
            {
                value = notify.Body.PortSensors.Sensors[(int)(_State.SensorPortCenter - 1)].Value;
                change |= (_State.Center != value);
                _State.Center = value; 
            }

            if (_State.SensorPortLeft != SensorPort.SensorPort_None)
            {
                value = notify.Body.PortSensors.Sensors[(int)(_State.SensorPortLeft - 1)].Value;
                change |= (_State.Left != value);
                _State.Left = value;
            }

            // it is possible to have a change to the FENROTEC sensor state that does not reflect a 
            // change in the Line Tracker service state, but doing nothing in this case appears 
            // to be correct.
            if (change)
            {
                // A fresh generic state is built for each notification, so ToGenericState fills an
                // empty sensor list rather than appending to an old one.
                AnalogSensorArray.AnalogSensorArrayState gState = new AnalogSensorArray.AnalogSensorArrayState();
                gState.Sensors = new List<AnalogSensor.AnalogSensorState>();

                // This notifies every subscriber with a generic analog array Replace, the same
                // message type the Replace handler sends.
                SendNotification<AnalogSensorArray.Replace>(_subMgrPort, _State.ToGenericState(gState));
            }
        }


        /// <summary>
        /// Handles Get requests
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // This runs concurrently and posts the live state object, not a snapshot of it.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Handles Get requests from anybody which implements
        /// the same contract as the generic service
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> GetHandler(AnalogSensorArray.Get get)
        {
            // The generic view is rebuilt on every request from the current left, centre and right
            // values.
            AnalogSensorArray.AnalogSensorArrayState state = new AnalogSensorArray.AnalogSensorArrayState();
            state.Sensors = new List<AnalogSensor.AnalogSensorState>();

            get.ResponsePort.Post(_State.ToGenericState(state));
            yield break;
        }

        /// <summary>
        /// Handles Http Get requests
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // The embedded XSLT is passed along with the state so that browsers get a rendered
            // page instead of raw XML.
            httpGet.ResponsePort.
            Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        /// <summary>
        /// Handles Http Post requests
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Form parsing is handed to the HTTP utilities service, and the response is posted
            // from whichever callback fires.
            ReadFormData rfd = new ReadFormData(httpPost);
            _httpUtilities.Post(rfd);
            Activate(Arbiter.Choice(rfd.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // Name is the only form field applied. If it is absent, the name is left
                    // unchanged, and any other fields are ignored.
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

        void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType rsp =
                    new HttpResponseType(HttpStatusCode.OK,
                                            _State,
                                            _transform
                                        );
            httpPost.ResponsePort.Post(rsp);
        }

        /// <summary>
        /// The failure response carries only the message text, with status ExpectationFailed, and
        /// not the state.
        /// </summary>
        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType rsp =
                    new HttpResponseType(HttpStatusCode.ExpectationFailed,
                                            failureReason
                                        );
            httpPost.ResponsePort.Post(rsp);
        }

        /// <summary>
        /// Handles Replace requests
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> ReplaceHandler(AnalogSensorArray.Replace replace)
        {
            // A Replace must describe exactly three sensors in the order right, centre, left. Any
            // other count is refused before any port check is made.
            if (replace.Body.Sensors.Count != 3)
            {
                Fault f = Fault.FromException(new InvalidOperationException("Invalid number of sensors"));
                replace.ResponsePort.Post(f);
            }
            else if ((int)_State.SensorPortRight != replace.Body.Sensors[0].HardwareIdentifier ||
                     (int)_State.SensorPortCenter != replace.Body.Sensors[1].HardwareIdentifier ||
                     (int)_State.SensorPortLeft != replace.Body.Sensors[2].HardwareIdentifier)
            {
                Fault f = Fault.FromException(new InvalidOperationException("Cannot reassign sensor ports"));
                replace.ResponsePort.Post(f);
            }
            else
            {
                // The values are applied and saved before subscribers are notified, so anyone
                // reacting to the notification sees the persisted state.
                _State.FromGenericState(replace.Body);
                SaveState(_State);

                AnalogSensorArray.AnalogSensorArrayState gState = new AnalogSensorArray.AnalogSensorArrayState();
                gState.Sensors = new List<AnalogSensor.AnalogSensorState>();
                
                SendNotification<AnalogSensorArray.Replace>(_subMgrPort,_State.ToGenericState(gState));

                // The reply is sent last, only after the state is saved and the notification has
                // been posted.
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            }
            yield break;
        }

        /// <summary>
        /// Handles Subscribe requests
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public IEnumerator<ITask> SubscribeHandler(AnalogSensorArray.Subscribe subscribe)
        {
            // Subscribe and ReliableSubscribe are handled the same way. Registration goes through
            // the subscription manager, and the newcomer is then sent the current state.
            yield return Arbiter.Choice(
                SubscribeHelper(
                    _subMgrPort,
                    subscribe.Body,
                    subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    AnalogSensorArray.AnalogSensorArrayState gState = new AnalogSensorArray.AnalogSensorArrayState();
                    gState.Sensors = new List<AnalogSensor.AnalogSensorState>();
                    // Only the new subscriber receives this Replace. Existing subscribers are not
                    // notified again.
                    SendNotification<AnalogSensorArray.Replace>(_subMgrPort, subscribe.Body.Subscriber, new AnalogSensorArray.Replace(_State.ToGenericState(gState)));
                },
                delegate(Exception fault)
                {
                    // A failed subscription is only logged here.
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Handles ReliableSubscribe requests
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReliableSubscribeHandler(AnalogSensorArray.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(
                    _subMgrPort,
                    subscribe.Body,
                    subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    AnalogSensorArray.AnalogSensorArrayState gState = new AnalogSensorArray.AnalogSensorArrayState();
                    gState.Sensors = new List<AnalogSensor.AnalogSensorState>();
                    // This sends the current state to the new subscriber alone, so it gets values
                    // before the next change arrives.
                    SendNotification<AnalogSensorArray.Replace>(_subMgrPort, subscribe.Body.Subscriber, _State.ToGenericState(gState));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }
    }
}
