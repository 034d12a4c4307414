/*
 * Runs a battery monitor that reads one analog input of a VEX controller, converts the raw reading
 * into a battery voltage and a percentage, and publishes both under its own contract and the
 * generic battery contract. Start validates the configured limits. InitializeKnownConnection then
 * configures the sensor port on the VEX partner, and SubscribeToVEX subscribes to its updates,
 * which SensorNotificationHandler turns into state changes and subscriber notifications. If either
 * setup step fails, the service drops itself. HTTP GET and POST let a browser view the state and
 * change calibration values, and the generic Get, Replace, Subscribe and SetCriticalLevel
 * operations all work on the same _state object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;

using IxreLix.Proxy;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;

using W3C.Soap;

using BatteryProxy = Microsoft.Robotics.Services.Battery.Proxy;


namespace DormeNia.SynoRia
{
    /// <summary>
    /// Implementation class for SynoRia
    /// </summary>
    [DisplayName("VEX Battery Control")]
    [Description("Provides access to the Battery.")]
    [Contract("http://schemas.ixrelix.com/2011/11/dormenia.battery.html")]
    [DssCategory("http://schemas.ixrelix.com/categories/robotics/VEX/vex.html")] 
    [DssServiceDescription("http://msdn.microsoft.com/library/bb870566.aspx")] 
    [AlternateContract("http://schemas.microsoft.com/2006/06/battery.html")]
    public class SynoRia : DsspServiceBase
    {
        /// <summary>
        /// Loaded from the optional config file when one is present. Its limits are checked and
        /// corrected by InitializeState before any handler uses them.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "/mountpoint/store/VEX.Battery.config.xml")]
        private SynoRiaState _state = new SynoRiaState();

        [ServicePort("/VEX/battery", AllowMultipleInstances = true)]
        private SynoRiaOperations _mainPort = new SynoRiaOperations();

        /// <summary>
        /// Handlers tagged with PortFieldName "_genericPort" answer on this port. Several are also
        /// registered on the main port, so both ports read and change the same _state.
        /// </summary>
        [AlternateServicePort("/battery", AlternateContract = "http://schemas.microsoft.com/2006/06/battery.html", AllowMultipleInstances = true)]
        private BatteryProxy.BatteryOperations _genericPort = new BatteryProxy.BatteryOperations();

        [EmbeddedResource("Robotics.DormeNia.SynoRia.xslt")]
        string _transform;

        [Partner("VEX", Contract = IxreLix.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        FENROTECOperations _vexPort = new FENROTECOperations();
        /// <summary>
        /// Not a partner. It is passed to SelectiveSubscribe so the VEX service posts its Update
        /// notifications here, and SubscribeToVEX binds the receiver to it once the subscription
        /// succeeds.
        /// </summary>
        FENROTECOperations _vexNotificationPort = new FENROTECOperations();

        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager", Contract = "http://schemas.microsoft.com/xw/2005/01/subscriptionmanager.html", CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Replaced in Start by DsspHttpUtilitiesService.Create. HttpPostHandler posts ReadFormData
        /// to it to parse form bodies.
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        [ServiceConstructor]
        public SynoRia(
            DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }


        protected override void Start()
        {
            // Validating before base.Start means handlers never see out-of-range limits from a bad
            // config file.
            InitializeState();
            base.Start();

            // Add service specific initialization here.
            // create port to hold alert notification responses from known connection
            Port<bool> donePort = new Port<bool>();
            // Connection setup runs as an iterator and reports a single bool on donePort. The
            // receiver below is not persistent, so it handles only that one result.
            SpawnIterator<Port<bool>>(donePort, InitializeKnownConnection);
            Activate(
                Arbiter.Receive(false, donePort, delegate(bool success)
                {
                    if (success)
                        LogInfo(LogGroups.Console, "Service uri: ");
                    else
                    {
                        LogError(LogGroups.Console, "VEX Analog Input service failed to start.");
                        // Dropping through the main port shuts the service down when the sensor
                        // port could not be configured or subscribed.
                        _mainPort.Post(new DsspDefaultDrop());
                    }
                }));

            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
        }

        void InitializeState()
        {
            bool saveState = false;

            if (_state == null)
            {
                _state = new SynoRiaState();
                _state.SensorPort = IxreLix.Proxy.SensorPort.SensorPort_None;
                saveState = true;
            }
            // The order of these checks matters. MinVoltage is tested against the already
            // corrected MaxVoltage, and CriticalBatteryVoltage against both, so each default lands
            // inside the range fixed before it. ZenerDrop must lie in 1 to 7.3, otherwise it
            // becomes 4.3.
            if (_state.ZenerDrop < 1 || _state.ZenerDrop > 7.3)
            {
                _state.ZenerDrop = 4.3;
                saveState = true;
            }
            if (_state.MaxVoltage < 6 || _state.MaxVoltage > 7.3)
            {
                _state.MaxVoltage = 7.3;
                saveState = true;
            }
            // Example: with MaxVoltage 7.3, a MinVoltage of 6.5 is kept, while 8 or 5 is reset to
            // 6.
            if (_state.MinVoltage < 6 || _state.MinVoltage > _state.MaxVoltage)
            {
                _state.MinVoltage = 6;
                saveState = true;
            }
            if (_state.CriticalBatteryVoltage < _state.MinVoltage || _state.CriticalBatteryVoltage > _state.MaxVoltage)
            {
                _state.CriticalBatteryVoltage = 6.3;
                saveState = true;
            }
            // set starting values
            _state.TimeStamp = DateTime.MinValue;
            // Readings are cleared on every call, including the one from HttpPostHandler. After a
            // form update, voltage and percent stay 0 until the next sensor notification.
            _state.PercentBatteryPower = 0;
            _state.CurrentBatteryVoltage = 0;

            // Save the state if anything was new
            if( saveState )
                SaveState( _state );
        }

        IEnumerator<ITask> InitializeKnownConnection(Port<bool> donePort)
        {
            bool serviceSuccess = true;

            // A state created fresh in InitializeState has SensorPort_None, so startup fails here
            // instead of configuring an unknown port.
            if (_state.SensorPort == SensorPort.SensorPort_None)
            {
                LogError(_state.Name + ": No sensor port selected");
                serviceSuccess = false;
            }
            else
            {
                // Config the port if it hasn't been already
                SelectivePortConfigure prtCfg = new SelectivePortConfigure();
                prtCfg.Body.Port = _state.SensorPort;
                prtCfg.Body.Type = SensorDefinition.SensorType.AnalogInput;
                _vexPort.Post(prtCfg);

                // Waits for the VEX service to accept the port configuration. A fault marks
                // startup as failed but still reaches the donePort post below.
                yield return Arbiter.Choice(
                    prtCfg.ResponsePort,
                    delegate(DefaultReplaceResponseType response)
                    {
                    },
                    delegate(W3C.Soap.Fault fault)
                    {
                        // Service may not be running
                        serviceSuccess = false;
                        LogError(LogGroups.Console, "Failed to update VEX service configuration", fault);
                    }
                );
            }

            if (serviceSuccess)
            {
                // Cleared so that only the subscription result decides the outcome.
                serviceSuccess = false;
                // save the state
                SaveState(_state);

                // subscribe to the VEX service for the alerts
                Port<bool> successPort = new Port<bool>();
                SpawnIterator<Port<bool>>(successPort, SubscribeToVEX);
                yield return Arbiter.Receive(false, successPort, delegate(bool success)
                {
                    serviceSuccess = success;
                });
            }

            // Every path through this method posts exactly one value. Start's one-shot receiver
            // depends on that.
            donePort.Post(serviceSuccess);

            yield break;
        }


        IEnumerator<ITask> SubscribeToVEX(Port<bool> successPort)
        {
            // Create a custom subscription to updates from the VEX service using the selective subscribe operation
            IxreLix.Proxy.CustomSubscribeRequestType subData = new IxreLix.Proxy.CustomSubscribeRequestType();

            // The subscription lists only the configured analog sensor, so notifications carry
            // readings for that port.
            subData.Sensors = new List<IxreLix.Proxy.SensorDefinition>();

            IxreLix.Proxy.SensorDefinition sensorData = new IxreLix.Proxy.SensorDefinition();
            sensorData.Type = IxreLix.Proxy.SensorDefinition.SensorType.AnalogInput;
            sensorData.Port = _state.SensorPort;
            subData.Sensors.Add(sensorData);

            // On success the notification receiver is merged into the main interleave as a
            // persistent exclusive receiver. SensorNotificationHandler therefore never runs
            // alongside the service's other exclusive handlers that change _state.
            yield return Arbiter.Choice(_vexPort.SelectiveSubscribe(subData, _vexNotificationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    // Subscription succeeded, take on the VEX update notifications
                    MainPortInterleave.CombineWith(new Interleave(
                    new ExclusiveReceiverGroup(
                    Arbiter.Receive<IxreLix.Proxy.Update>(true, _vexNotificationPort, SensorNotificationHandler)),
                    new ConcurrentReceiverGroup()));

                    successPort.Post(true);
                },
                delegate(W3C.Soap.Fault fault)
                {
                    LogError("Analog Input subscription failed", fault);
                    successPort.Post(false);
                }
            );
        }

        private void SensorNotificationHandler(IxreLix.Proxy.Update update)
        {
            // AnalogValues is indexed from zero, so the port's numeric value minus one selects its
            // reading; a port value of 1 reads element 0.
            if (update != null)
            {
                // See what the voltage of the battery is
                double batteryVoltage = update.Body.PortSensors.AnalogValues[((int)_state.SensorPort) - 1];

                // Scales the reading onto 0 to 5 V as value * 5 / 1024, then adds ZenerDrop.
                // Example: a raw 512 gives 2.5 V, and with the default drop of 4.3 that becomes
                // 6.8 V.
                batteryVoltage = (batteryVoltage * 5.0 / 1024.0);
                batteryVoltage = batteryVoltage + _state.ZenerDrop;
                
                // calculate the percent of power left
                double percent = 100.0 * (batteryVoltage - _state.MinVoltage) / (_state.MaxVoltage - _state.MinVoltage);
                // With the defaults MinVoltage 6 and MaxVoltage 7.3, 6.8 V gives 100 * 0.8 / 1.3,
                // about 61.5 percent. Voltages outside that range are clamped to 0 or 100.
                percent = Math.Min(100, Math.Max(0, percent));

                // Don't reset the time stamp of we didn't see any change
                if (_state.PercentBatteryPower != percent || _state.CurrentBatteryVoltage != batteryVoltage)
                {
                    // The timestamp changes and a Replace with the generic state is broadcast only
                    // when the voltage or percent differs from the stored values.
                    _state.TimeStamp = DateTime.Now;
                    _state.CurrentBatteryVoltage = batteryVoltage;
                    _state.PercentBatteryPower = percent;

                    BatteryProxy.BatteryState bl = new BatteryProxy.BatteryState();
                    SendNotification<BatteryProxy.Replace>(_subMgrPort, _state.ToGenericState(bl));
                }
                // This check does not depend on a change, so the critical-level notification
                // repeats on every update while the voltage stays below the threshold.
                if (_state.CurrentBatteryVoltage < _state.CriticalBatteryVoltage)
                {
                    BatteryProxy.UpdateCriticalBattery netState = new BatteryProxy.UpdateCriticalBattery();
                    netState.PercentCriticalBattery = _state.PercentBatteryPower;
                    SendNotification<BatteryProxy.SetCriticalLevel>(_subMgrPort, netState);
                }
            }
        }


        // Post the state to the web browser
        #region Http handler

        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet get)
        {
            // Renders _state through the embedded XSLT. It is registered on both the main and the
            // generic port.
            get.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state, _transform));
            yield break;
        }
        #endregion

        #region HttpPost Handler

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // It's going to be a standard HTTP Post, which is a Form request
            ReadFormData readFormData = new ReadFormData(httpPost);
            // Form parsing is asynchronous. The iterator returns at once, and the response is
            // posted from one of the callbacks below.
            _httpUtilities.Post(readFormData);
            Activate(Arbiter.Choice(readFormData.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // Values are applied only when the form contains a SetValues field. Otherwise
                    // the current state is returned unchanged.
                    if (parameters["SetValues"] != null)
                    {
                        _state.Name = parameters["Name"];
                        double parameter = 0;
                        // double.TryParse leaves 0 for a missing or bad field, and InitializeState
                        // then replaces it. For example, a blank MaxVoltage becomes 7.3 and a
                        // blank ZenerDrop becomes 4.3.
                        double.TryParse(parameters["ZenerDrop"], out parameter);
                        _state.ZenerDrop = parameter;
                        double.TryParse(parameters["MaxVoltage"], out parameter);
                        _state.MaxVoltage = parameter;
                        double.TryParse(parameters["CriticalBatteryVoltage"], out parameter);
                        _state.CriticalBatteryVoltage = parameter;
                        double.TryParse(parameters["MinVoltage"], out parameter);
                        _state.MinVoltage = parameter;
                        // Brings the new values back into range, saves the state if any were
                        // corrected, and zeroes the current readings before subscribers are
                        // notified.
                        InitializeState();

                        BatteryProxy.BatteryState bl = new BatteryProxy.BatteryState();
                        SendNotification<BatteryProxy.Replace>(_subMgrPort, _state.ToGenericState(bl));
                    }

                    HttpPostSuccess(httpPost);
                },
                delegate(Exception fault)
                {
                    LogError(fault.Message);
                    HttpPostFailure(httpPost, fault.Message);
                }
                )
            );
            yield break;
        }

        void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _state, _transform);
            httpPost.ResponsePort.Post(response);
        }

        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // Failure replies carry only the exception message, not the state, so the XSLT view is
            // not applied.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }
        #endregion


        #region Alternatve Battery Service

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Answers with the service's own state type. The generic port's Get below converts it
            // with ToGenericState instead.
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_genericPort")]
        public virtual IEnumerator<ITask> GetHandler(BatteryProxy.Get get)
        {
            BatteryProxy.BatteryState bl = new BatteryProxy.BatteryState();
            get.ResponsePort.Post(_state.ToGenericState(bl));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(BatteryProxy.Replace replace)
        {
            // Overwrites the state from the generic body. Unlike HTTP POST, these values are not
            // passed through InitializeState.
            _state.CopyFrom(replace.Body);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SubscribeHandler(BatteryProxy.Subscribe subscribe)
        {
            // Registers the subscriber, then sends the current state to that subscriber alone so
            // it starts with a value before any sensor change.
            SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort);
            BatteryProxy.BatteryState bl = new BatteryProxy.BatteryState();
            SendNotificationToTarget<BatteryProxy.Replace>(subscribe.Body.Subscriber, _subMgrPort, new BatteryProxy.Replace(_state.ToGenericState(bl)));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_genericPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetCriticalLevelHandler(BatteryProxy.SetCriticalLevel setCriticalLevel)
        {
            // Derives the voltage threshold as MaxVoltage times the posted PercentCriticalBattery,
            // then forwards the same message to all subscribers.
            _state.CriticalBatteryVoltage = _state.MaxVoltage * setCriticalLevel.Body.PercentCriticalBattery;
            SendNotification<BatteryProxy.SetCriticalLevel>(_subMgrPort, setCriticalLevel);
            setCriticalLevel.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
        #endregion
    }
}
