/*
 * Runs a light sensor as a DSS service on top of a FENROTEC controller partner. It offers the
 * reading under its own contract and under the generic analog sensor contract. Start spawns
 * InitializeKnownConnection, which configures the chosen sensor port on the partner, saves the
 * state and then runs SubscribeToFENROTEC; if any step fails, the service drops itself. Update
 * messages from the partner go to SensorNotificationHandler, which writes Intensity and TimeStamp
 * into the shared _State. It sends a generic Replace to subscribers only when the reading has
 * changed. The other handlers read _State, or change it over HTTP POST or Replace.
 */
using Sensor = IxreLix.Proxy.SensorDefinition;

namespace BrideVik.LightSensor
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.DsspHttpUtilities;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.Services.SubscriptionManager;
    using Microsoft.Robotics.Services.AnalogSensor.Proxy;

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Net;

    using IxreLix.Proxy;

    /// <summary>
    /// Implementation class for FENROTECLightSensor
    /// </summary>
    [DisplayName("FENROTEC Light Sensor")]
    [Description("Provides access to the FENROTEC Light Sensor.")]
    [Contract("http://schemas.ixrelix.com/2011/09/bridevik.lightsensor.html")]
    [DssServiceDescription("http://msdn.microsoft.com/en-us/library/dd145244.aspx")]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensor.html")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/FENROTEC/fenrotec.html")]
    public class FENROTECLightSensor : DsspServiceBase
    {
        #region BrideVik

        /// <summary>
        /// Service state
        /// </summary>
        [InitialStatePartner(
             Optional = true,
             ServiceUri = "/mountpoint/store/FENROTEC.LightSensor.config.xml")]
        LightSensorState _State = new LightSensorState();

        /// <summary>
        /// Main service port
        /// </summary>
        [ServicePort("/FENROTEC/lightsensor", AllowMultipleInstances = true)]
        FENROTECLightSensorOperations _mainPort = new FENROTECLightSensorOperations();

        /// <summary>
        /// Second endpoint for the generic analog sensor contract; a handler whose attribute names
        /// this field with PortFieldName is bound here as well as, or instead of, the main port.
        /// </summary>
        [AlternateServicePort("/analogsensor", AllowMultipleInstances = true, AlternateContract = "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html")]
        private AnalogSensorOperations _genericPort = new AnalogSensorOperations();

        /// <summary>
        /// Can be used to transform xml when service state is retrieved
        /// </summary>
        [EmbeddedResource("BrideVik.Config.LightSensor.xslt")]
        string _transform = string.Empty;

        /// <summary>
        /// FENROTEC
        /// </summary>
        [Partner("FENROTEC",
                 Contract = "http://schemas.ixrelix.com/2011/09/fenrotec.html",
                 CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
                 Optional = false)]
        private FENROTECOperations _fenrotecPort = new FENROTECOperations();

        /// <summary>
        /// Kept apart from _fenrotecPort: the partner posts its Update notifications here once the
        /// selective subscription succeeds, and SensorNotificationHandler is attached to it.
        /// </summary>
        private FENROTECOperations _fenrotecNotificationPort = new FENROTECOperations();

        /// <summary>
        /// Utilities port
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Keeps the list of subscribers; every SendNotification call in this class goes through
        /// this port.
        /// </summary>
        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager", Contract = "http://schemas.microsoft.com/xw/2005/01/subscriptionmanager.html", CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Service constructor
        /// </summary>
        public FENROTECLightSensor(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            // Start leaves a log entry before any partner traffic, so a hang during configuration
            // can be placed.
            LogVerbose(LogGroups.Console, "Configuring FENROTEC Light Sensor... ");

            // The initial state partner is optional, so without a config file _State arrives null;
            // a default state is created and saved so later steps can read SensorPort and Name.
            if (_State == null) {
                _State = new LightSensorState();
                SaveState(_State);
            }

            // base.Start activates the main interleave and handlers; this must happen before
            // SubscribeToFENROTEC calls MainPortInterleave.CombineWith.
            base.Start();
            // The connection setup reports a single bool here, and the receiver below is one-shot
            // (persist false).
            Port<bool> donePort = new Port<bool>();
            SpawnIterator(donePort, InitializeKnownConnection);
            Activate(Arbiter.Receive(false, donePort, delegate(bool success) {
                if (success)
                {
                    LogInfo(LogGroups.Console, "Service uri: ");
                }
                else
                {
                    // A failed setup does not leave a half-working service: it posts a drop to its
                    // own main port, which DropHandler tears down.
                    LogError(LogGroups.Console, "FENROTEC Light Sensor service failed to start.");
                    _mainPort.Post(new DsspDefaultDrop());
                }
            }));

            // Replaces the field's placeholder port with a working utilities service;
            // HttpPostHandler needs it to parse form data.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        /// <summary>
        /// Create a connection to the hardware
        /// </summary>
        /// <param name="donePort">Complete port</param>
        /// <returns>IEnumerator<ITask></returns>
        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            // The flag passes through two stages: port configuration, then subscription. Any
            // failure leaves it false for donePort.
            bool serviceSuccess = true;

            //  Setup the light sensor port
            if (_State.SensorPort == SensorPort.SensorPort_None) {
                // With no sensor port there is nothing to configure or subscribe to, so both
                // stages are skipped and false is reported.
                LogError(_State.Name + ": No sensor port selected");
                serviceSuccess = false;
            } else {
                // Tells the controller to treat the selected port as a light sensor before any
                // readings are requested.
                SelectivePortConfigure pc = new SelectivePortConfigure();
                pc.Body.Port = _State.SensorPort;
                pc.Body.Type = Sensor.SensorType.LightSensor;
                _fenrotecPort.Post(pc);
                // Waits for the partner's answer; the success branch needs no action because
                // serviceSuccess is already true.
                yield return Arbiter.Choice(pc.ResponsePort,
                    delegate(DefaultReplaceResponseType response) {
                    },
                    delegate(W3C.Soap.Fault fault) {
                        serviceSuccess = false;
                        LogError(LogGroups.Console, "Failed to update FENROTEC service configuration", fault);
                    });
            }

            if (serviceSuccess) {
                // Reset so that the final result depends only on the subscription outcome posted
                // to successPort.
                serviceSuccess = false;
                // Saves the state once configuration has been accepted.
                SaveState(_State);
                Port<bool> successPort = new Port<bool>();
                SpawnIterator(successPort, SubscribeToFENROTEC);
                yield return Arbiter.Receive(false, successPort, delegate(bool success) {
                    serviceSuccess = success;
                });
            }

            // Reports the overall result to the receiver set up in Start.
            donePort.Post(serviceSuccess);
        }

        /// <summary>
        /// Subscribe to the FENROTEC service so we get notified about the light sensor updates.
        /// </summary>
        /// <param name="successPort"></param>
        /// <returns>Enumerator</returns>
        IEnumerator<ITask> SubscribeToFENROTEC(Port<bool> successPort)
        {
            //  Subscribe to the light sensor port
            CustomSubscribeRequestType subRequest = new CustomSubscribeRequestType();
            // The request names only this one port and type, so the partner is asked for updates
            // of this sensor alone.
            subRequest.Sensors = new List<SensorDefinition>();
            SensorDefinition sd = new SensorDefinition();
            sd.Type = Sensor.SensorType.LightSensor;
            sd.Port = _State.SensorPort;
            subRequest.Sensors.Add(sd);
            bool subscribed = false;
            yield return Arbiter.Choice(_fenrotecPort.SelectiveSubscribe(subRequest, _fenrotecNotificationPort),
                delegate(SubscribeResponseType Rsp) {
                    // Adds a persistent receiver for partner updates in the exclusive group, so
                    // state writes from notifications never overlap other exclusive handlers such
                    // as ReplaceHandler.
                    MainPortInterleave.CombineWith(new Interleave(new ExclusiveReceiverGroup(Arbiter.Receive<IxreLix.Proxy.Update>(true, _fenrotecNotificationPort, SensorNotificationHandler)), new ConcurrentReceiverGroup()));
                    subscribed = true;
                }, delegate(W3C.Soap.Fault fault) {
                    // On fault, false is posted here and again at the end;
                    // InitializeKnownConnection takes only one message from this port.
                    LogError("Light sensor subscription failed", fault);
                    successPort.Post(false);
                });
            // subscribed is true only when the success branch ran.
            successPort.Post(subscribed);
        }

        /// <summary>
        /// Handles notifications from the FENROTEC controller
        /// </summary>
        /// <param name="notify"></param>
        void SensorNotificationHandler(IxreLix.Proxy.Update notify)
        {
            // Guards the index below, since SensorPort_None has no slot in the sensor array.
            if (_State.SensorPort != SensorPort.SensorPort_None) {
                // The port's numeric value minus one is used as the index, so a port whose value
                // is 1 reads Sensors[0].
                int value = notify.Body.PortSensors.Sensors[(int)_State.SensorPort - 1].Value;
                // The slot is used only if the controller still reports it as a light sensor.
                if (notify.Body.PortSensors.Sensors[(int)_State.SensorPort - 1].Type == Sensor.SensorType.LightSensor) {
                    // Compared before Intensity is overwritten. For example, stored 40 and new 40
                    // gives false, so no notification is sent, but TimeStamp is still updated.
                    bool notifyLightSensor = (_State.Intensity != value);
                    _State.TimeStamp = DateTime.Now;
                    _State.Intensity = value;
                    if (notifyLightSensor) {
                        // Subscribers always receive the generic analog form, built fresh from
                        // _State for each notification.
                        AnalogSensorState generic = new AnalogSensorState();
                        SendNotification<Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace>(_subMgrPort, _State.ToGenericState(generic));
                    }
                }
            }
        }

        #endregion BrideVik

        #region Base Handlers

        /// <summary>
        /// Get handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns>Enumerator</returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Concurrent handler that posts the live state object itself, not a converted copy.
            get.ResponsePort.Post(_State);
            yield break;
        }

        #endregion Base Handlers

        #region Generic
        /// <summary>
        /// Requests on the generic port get an AnalogSensorState converted from _State on each
        /// call.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> GetHandler(Microsoft.Robotics.Services.AnalogSensor.Proxy.Get get)
        {
            Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState generic = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState();
            get.ResponsePort.Post(_State.ToGenericState(generic));
            yield break;
        }

        /// <summary>
        /// Serves the same HTTP view on both ports; _transform is the embedded XSLT named on its
        /// field.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet get)
        {
            get.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _State, _transform));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The form body is parsed asynchronously by the utilities service, and the reply to
            // the POST comes from the callback below.
            ReadFormData getNameValues = new ReadFormData(httpPost);
            _httpUtilities.Post(getNameValues);

            Activate(Arbiter.Choice(getNameValues.ResultPort,
                delegate(NameValueCollection parameters) {
                    // Only the Name field is read; a form without it leaves the name unchanged but
                    // still gets a success reply.
                    if (parameters["Name"] != null) {
                        _State.Name = parameters["Name"];
                    }
                    HttpPostSuccess(httpPost);
                },
                delegate(Exception fault) {
                    // On a parse failure the message is both logged and returned to the caller.
                    LogError(fault.Message);
                    HttpPostFailure(httpPost, fault.Message);
                }));

            yield break;
        }

        /// <summary>
        /// Send success result including a human-readable status message
        /// </summary>
        /// <param name="httpPost"></param>
        void HttpPostSuccess(HttpPost httpPost)
        {
            // On success the reply carries the whole updated state with the same XSLT as HTTP GET.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _State, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Send failure result including a human-readable failure reason
        /// </summary>
        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // On failure the reply carries only the reason text and no state.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }


        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> ReplaceHandler(Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace replace)
        {
            // Merges the generic body into the device state, then tells all subscribers about the
            // result before acknowledging the sender.
            _State.FromGenericState(replace.Body);
            Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState generic = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState();
            SendNotification<Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace>(_subMgrPort, _State.ToGenericState(generic));
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> SubscribeHandler(Microsoft.Robotics.Services.AnalogSensor.Proxy.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the manager. On success, only the new
            // subscriber gets a Replace with the current state, so it starts from a snapshot
            // instead of waiting for the next change.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success) {
                    Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState generic = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState();
                    SendNotification<Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace>(_subMgrPort, subscribe.Body.Subscriber, new Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace(_State.ToGenericState(generic)));
                },
                null
            );
        }

        /// <summary>
        /// Same flow as SubscribeHandler, for reliable subscriptions.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> ReliableSubscribeHandler(Microsoft.Robotics.Services.AnalogSensor.Proxy.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success) {
                    Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState generic = new Microsoft.Robotics.Services.AnalogSensor.Proxy.AnalogSensorState();
                    SendNotification<Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace>(_subMgrPort, subscribe.Body.Subscriber, new Microsoft.Robotics.Services.AnalogSensor.Proxy.Replace(_State.ToGenericState(generic)));
                },
                null
            );
        }
        #endregion Generic

        /// <summary>
        /// Teardown is registered on both ports, so a drop sent to either endpoint runs the default
        /// drop handling for the whole service.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        [ServiceHandler(ServiceHandlerBehavior.Teardown, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            DefaultDropHandler(drop);
            yield break;
        }
    }
}
