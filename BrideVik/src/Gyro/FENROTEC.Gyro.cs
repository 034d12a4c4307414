using drive = Microsoft.Robotics.Services.Drive.Proxy;
using encoder = Microsoft.Robotics.Services.Encoder.Proxy;
using ds = Microsoft.Dss.Services.Directory;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using xml = System.Xml;

using ccr = Microsoft.Ccr.Core;
using dssp = Microsoft.Dss.ServiceModel.Dssp;
using dssphttp = Microsoft.Dss.Core.DsspHttp;
using httputils = Microsoft.Dss.Core.DsspHttpUtilities;
using DssphttpUtilitiesProxy = Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using IxreLix.Proxy;
using Microsoft.Robotics.Services.AnalogSensor.Proxy;

namespace BrideVik.Gyro
{
    /// <summary>
    /// FENROTECGyro Sensor Service
    /// </summary>
    [Contract(Contract.Identifier)]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensor.html")]
    [DisplayName("FENROTEC Gyro")]
    [Description("Provides access to the FENROTEC Gyro.")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/FENROTEC/fenrotec.html")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145244.aspx")]
    public class FENROTECGyro : DsspServiceBase
    {
        /// <summary>
        /// Main Service State
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/FENROTEC.Gyro.config.xml")]
        private GyroState _State = new GyroState();

        /// <summary>
        /// Main Service Port
        /// </summary>
        [ServicePort("/FENROTEC/Gyro", AllowMultipleInstances = true)]
        VEXGyroOperations _mainPort = new VEXGyroOperations();

        /// <summary>
        /// Analog Sensor Port
        /// </summary>
        [AlternateServicePort("/analogsensor", AlternateContract = "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html", AllowMultipleInstances = true)]
        AnalogSensorOperations _genericPort = new AnalogSensorOperations();

        /// <summary>
        /// XSLT used to render the state page for both the GET and the form POST responses.
        /// </summary>
        [EmbeddedResource("BrideVik.Config.Gyro.xslt")]
        string _transform = string.Empty;

        /// <summary>
        /// _fenrotec Port
        /// </summary>
        [Partner("FENROTEC",
            Contract = IxreLix.Proxy.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.CreateAlways,
            Optional = false)]
        IxreLix.Proxy.FENROTECOperations _fenrotecPort = new IxreLix.Proxy.FENROTECOperations();
        /// <summary>
        /// This port is kept separate from the request port so that it carries only the
        /// controller's update notifications for this subscription.
        /// </summary>
        IxreLix.Proxy.FENROTECOperations _fenrotecNotificationPort = new IxreLix.Proxy.FENROTECOperations();

        /// <summary>
        /// _http Utilities Port
        /// </summary>
        DssphttpUtilitiesProxy.DsspHttpUtilitiesPort _httpUtilities = new DssphttpUtilitiesProxy.DsspHttpUtilitiesPort();

        /// <summary>
        /// _sub Mgr Port
        /// </summary>
        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UsePartnerListEntry)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Service Constructor
        /// </summary>
        public FENROTECGyro(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            LogVerbose(LogGroups.Console, "Configuring FENROTEC Gyro Sensor... ");

            // The initial state partner is optional; when no configuration file exists the field
            // is left null, so a default state is created and saved for later starts.
            if (_State == null) // first start
            {
                _State = new GyroState();
                SaveState(_State);
            }

            // Listen on the main port for requests and call the appropriate handler.
            base.Start();

            // Service and connection initialization, done in a task just in case the call is blocking.
            Port<bool> donePort = new Port<bool>();
            // The iterator runs as a separate task, so Start returns without waiting for the
            // partner's replies.
            SpawnIterator<Port<bool>>(donePort, InitializeKnownConnection);

            // Wait for service initialization to complete before making it visible to the outside world.
            Activate(Arbiter.Receive(false, donePort, delegate(bool success)
            {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    // shutdown
                    LogError(LogGroups.Console, "FENROTEC Gyro Sensor service failed to start.");
                    // Dropping through the main port runs the teardown handler, which shuts the
                    // service down.
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));

            // The utilities port is replaced only after base.Start, but the form handler that uses
            // it is exclusive and comes in from outside, so it is expected to run after this
            // assignment.
            _httpUtilities = Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesService.Create(Environment);
        }

        /// <summary>
        /// Start or restart the gyro sensor.
        /// This iterator is reentrant. It logs errors rather than reporting them 
        /// through the donePort so that it can be called comfortably multiple times.
        /// </summary>
        /// <param name="donePort">To be posted a Boolean success result when done.</param>
        /// <returns>CCR iterator</returns>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;

            // With no port selected there is nothing to configure or subscribe to, so the service
            // reports failure and Start drops it.
            if (_State.SensorPort == SensorPort.SensorPort_None)
            {
                LogError(_State.Name + ": No sensor port selected");
                serviceSuccess = false;
            }
            else
            {
                SelectivePortConfigure config = new SelectivePortConfigure();
                config.Body.Port = _State.SensorPort;
                config.Body.Type = SensorDefinition.SensorType.Gyro;
                // The controller has to know this port carries a gyro before a selective
                // subscription for it is meaningful.
                _fenrotecPort.Post(config);
                yield return
                    Arbiter.Choice(
                        config.ResponsePort,
                        delegate(DefaultReplaceResponseType response)
                        {
                        },
                        delegate(W3C.Soap.Fault fault)
                        {
                            // Sensor failures are not considered serious enough to allow the service to continue.
                            serviceSuccess = false;
                            LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", fault);
                        });
            }

            if (serviceSuccess)
            {
                // From here success depends only on the subscription result, so a configured port
                // that fails to subscribe still reports failure.
                serviceSuccess = false;
                // The state is saved only after the controller has accepted the port
                // configuration.
                SaveState(_State);

                Port<bool> successPort = new Port<bool>();
                SpawnIterator<Port<bool>>(successPort, SubscribeToFENROTEC);
                yield return Arbiter.Receive(false, successPort, delegate(bool subscribed) { serviceSuccess = subscribed; });
            }

            // Post even on failure because this iterator can be called repeatedly.
            donePort.Post(serviceSuccess);
        }
        /// <summary>
        /// Register with FENROTEC Robotics service.
        /// This iterator is reentrant. It logs errors rather than reporting them 
        /// through the successPort so that it can be called comfortably multiple times.
        /// </summary>
        /// <param name="successPort">To be posted a Boolean success result when done.</param>
        /// <returns>CCR iterator</returns>
        IEnumerator<ITask> SubscribeToFENROTEC(Port<bool> successPort)
        {
            CustomSubscribeRequestType subRequest = new CustomSubscribeRequestType();

            subRequest.Sensors = new List<SensorDefinition>();

            //Configure to gyro type
            SensorDefinition sensorDef = new SensorDefinition();
            sensorDef.Type = SensorDefinition.SensorType.Gyro;
            sensorDef.Port = _State.SensorPort;

            // Add sensor definition to request body and send to FENROTEC
            subRequest.Sensors.Add(sensorDef);
            bool subscribed = false;
            yield return
              Arbiter.Choice(
                _fenrotecPort.SelectiveSubscribe(subRequest, _fenrotecNotificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    // The receiver is persistent and is added again on each successful
                    // subscription, so running this iterator more than once attaches more than one
                    // handler to the same notification port.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<IxreLix.Proxy.Update>(true, _fenrotecNotificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                    subscribed = true;
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogError("Gyro sensor subscription failed", fault);
                    // Together with the post after the Choice, a fault leads to false being posted
                    // twice; the caller takes only the first value from its port.
                    successPort.Post(false);
                });

            // Post even on failure because this iterator can be called repeatedly.
            successPort.Post(subscribed);
        }

        /// <summary>
        /// Sensor state change notification handler
        /// </summary>
        /// <param name="notify">Notification</param>
        void SensorNotificationHandler(IxreLix.Proxy.Update notify)
        {
            if (_State.SensorPort == SensorPort.SensorPort_None)
            {
                return;
            }
            // SensorPort values are used as 1-based positions into the controller's sensor list,
            // so the port numbered 1 reads element 0 and the port numbered 4 reads element 3; None
            // was excluded above because it cannot map to an element.
            int sensorValue = notify.Body.PortSensors.Sensors[((int)_State.SensorPort) - 1].Value;
            // The controller reports every port, so the reading is taken only when that port
            // currently holds a gyro; any other sensor type leaves the state untouched.
            if (notify.Body.PortSensors.Sensors[((int)_State.SensorPort) - 1].Type == SensorDefinition.SensorType.Gyro)
            {
                // Update state as needed.
                bool valueChanged = _State.RawMeasurement != sensorValue;
                // The timestamp advances on every gyro notification, even when the value is
                // unchanged, so it records when the sensor was last heard from rather than when
                // the reading last changed.
                _State.TimeStamp = DateTime.Now;
                _State.RawMeasurement = sensorValue;

                // Only notify subscribers under meaningful changes
                if (valueChanged)
                {
                    Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState state = new AnalogSensorState();
                    // Send notification to subscribers
                    SendNotification<Replace>(_subMgrPort, _State.ToGenericState(state));
                }
            }
        }
        /// <summary>
        /// Get Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Posts the live state object itself instead of a copy.
            get.ResponsePort.Post(_State);
            yield break;
        }

        /// <summary>
        /// Analog Get Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> AnalogGetHandler(Microsoft.Robotics.Services.AnalogSensor.Proxy.Get get)
        {
            AnalogSensorState state = new AnalogSensorState();
            // The generic analog view is built fresh for each request from the current gyro state.
            get.ResponsePort.Post(_State.ToGenericState(state));
            yield break;
        }

        /// <summary>
        /// Http Get Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> HttpGetHandler(dssphttp.HttpGet get)
        {
            get.ResponsePort.Post(new dssphttp.HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        /// <summary>
        /// Http Post Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(dssphttp.HttpPost httpPost)
        {
            httputils.ReadFormData req = new httputils.ReadFormData(httpPost);
            _httpUtilities.Post(req);
            // The reply to the POST is sent later from these callbacks, once the form data has
            // been read, and not when the handler returns.
            Activate(Arbiter.Choice(
                req.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // A form without a Name field leaves the current name as it is; an empty value
                    // still replaces it.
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
                }));
            yield break;
        }

        /// <summary>
        /// Http Post Handler
        /// </summary>
        void HttpPostSuccess(dssphttp.HttpPost httpPost)
        {
            dssphttp.HttpResponseType response = new dssphttp.HttpResponseType(HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }


        /// <summary>
        /// Http Post Handler
        /// </summary>
        static void HttpPostFailure(dssphttp.HttpPost httpPost, string failureReason)
        {
            // A form that cannot be read gets an ExpectationFailed status with the reason text,
            // not the rendered state page.
            dssphttp.HttpResponseType response = new dssphttp.HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);

        }

        /// <summary>
        /// Analog Replace Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> AnalogReplaceHandler(Replace replace)
        {
            // Set new state
            _State.FromGenericState(replace.Body);

            // Notify any subscribers
            AnalogSensorState state = new AnalogSensorState();
            // Subscribers are notified on every replace, even when the values are unchanged,
            // unlike the sensor path, which notifies only on a changed reading.
            SendNotification<Replace>(_subMgrPort, _State.ToGenericState(state));

            // Send response back to originator
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Analog Subscribe Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.AnalogSensor.Proxy.Subscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Send initial response to the subscriber
                    AnalogSensorState state = new AnalogSensorState();
                    // The new subscriber alone receives the current state straight away, so it
                    // does not have to wait for the next change in the reading.
                    SendNotification<Replace>(_subMgrPort, subscribe.Body.Subscriber, new Replace(_State.ToGenericState(state)));
                },
                null
            );
            yield break;
        }

        /// <summary>
        /// Analog Reliable Subscribe Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.AnalogSensor.Proxy.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Send initial response to the subscriber
                    AnalogSensorState state = new AnalogSensorState();
                    // The reliable subscription primes its subscriber in the same way as the plain
                    // subscribe above.
                    SendNotification<Replace>(_subMgrPort, subscribe.Body.Subscriber, new Replace(_State.ToGenericState(state)));
                },
                null
            );
        }

        /// <summary>
        /// Drop Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        public virtual IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            // Both the main and the analog drop go through the default handler, which ends the
            // whole service.
            DefaultDropHandler(drop);
            yield break;
        }

        /// <summary>
        /// Analog Drop Handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Teardown, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> AnalogDropHandler(DsspDefaultDrop drop)
        {
            DefaultDropHandler(drop);
            yield break;
        }
    }
}
