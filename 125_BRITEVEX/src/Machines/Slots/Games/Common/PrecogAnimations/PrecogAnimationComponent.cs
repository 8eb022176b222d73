/*
 * Slot feature that can show one animation chosen by configured detectors. It is enabled only for
 * games listed in the dynamic config, and then loads its configuration asynchronously and
 * initializes the resource and detector managers. When the slot state initializes, it registers a
 * series action as the "precog" animation of five MakeRequest transitions. That action starts this
 * feature and then re-enables the bottom panel and cheat area, which are disabled on entering
 * MakeRequest. Run checks the configuration state and retries loading after a timeout if the
 * service was unavailable. Otherwise it shows the chosen view, awaits its animation and disposes
 * it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Autofac;
using ContentSystem;
using Core.Controllers.Infra.Events;
using DynamicConfig;
using EventBus;
using EventBus.Ext;
using EventBus.Recipients;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using NetStandard;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.DetectorManager;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceManager;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations
{
    public class PrecogAnimationComponent : SlotComponentBase, IFeature
    {
        #region Константы

        /// <summary>
        /// Fallback holder node name, used when the asset's own holder id is not found on the
        /// canvas.
        /// </summary>
        private const string FeatureHolder = "FeatureTopMostHolder";
        /// <summary>
        /// Milliseconds, compared with a difference of Unix millisecond timestamps, so a retry
        /// waits at least 20 seconds.
        /// </summary>
        private const float RetryLoadTimeOut = 20000f;

        #endregion

        #region Поля

        private readonly FeatureStatus _status;
        private readonly FeatureIdentifier _identifier;
        private readonly IPrecogResourceManager _resourceManager;
        private readonly IPrecogDetectorManager _detectorManager;
        private readonly IPrecogConfiguration _configuration;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly IDynamicConfig _dynamicConfig;
        /// <summary>
        /// Set only after both managers are initialized; Run shows nothing until then.
        /// </summary>
        private bool _isFeatureReady;
        private bool _featureEnabled;
        /// <summary>
        /// Unix milliseconds of the last load attempt that ended with the service unavailable.
        /// </summary>
        private long _startTime;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PrecogAnimationComponent));

        #endregion

        #region Конструктор

        public PrecogAnimationComponent(
            IPrecogResourceManager resourceManager,
            IPrecogConfiguration configuration,
            MachinesEventAggregator machinesEventAggregator,
            IPrecogDetectorManager detectorManager,
            IDynamicConfig dynamicConfig)
        {
            _status = new FeatureStatus();
            _identifier = new FeatureIdentifier("PrecogAnimationFeature", 0);
            _resourceManager = resourceManager;
            _detectorManager = detectorManager;
            _configuration = configuration;
            _machinesEventAggregator = machinesEventAggregator;
            _dynamicConfig = dynamicConfig;
        }

        #endregion

        #region Реализация IFeature

        public FeatureStatus Status => _status;

        public FeatureIdentifier Identifier => _identifier;

        /// <summary>
        /// Обработка ответа от сервера
        /// </summary>
        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            // Не используется.
        }

        /// <summary>
        /// Запуск фичи.
        /// </summary>
        public async void Run(string actionName = null)
        {
            // State stays Ran while the method works, including across its awaits, and each return
            // path puts it back to Idle.
            _status.State = FeatureState.Ran;

            if (!_featureEnabled)
            {
                _status.State = FeatureState.Idle;
                return;
            }

            // An invalid configuration is not retried; it only breaks into an attached debugger
            // and leaves the feature idle.
            if (_configuration.PrecogConfigurationState == PrecogConfigurationState.InvalidConfiguration)
            {
                _status.State = FeatureState.Idle;
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return;
            }
            
            if (_configuration.PrecogConfigurationState == PrecogConfigurationState.UnavailableService)
            {
                _status.State = FeatureState.Idle;
                var curTime = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
                // Example: the load failed at 1000 ms. A Run at 15000 ms does nothing. A Run at
                // 21000 ms starts InitializeFeature again without awaiting it, so that spin still
                // shows no animation.
                if (curTime - _startTime >= RetryLoadTimeOut)
                {
                    InitializeFeature();
                }
                return;
            }

            // Both checks are needed because the configuration can report Initialized before
            // InitializeFeature has resumed and set up the managers.
            if (_configuration.PrecogConfigurationState == PrecogConfigurationState.Initialized &&  _isFeatureReady)
            {
                var assetsNames = _detectorManager.GetTriggeredAssetNames();
                if (assetsNames.Any())
                {
                    var resourceData = await _resourceManager.GetResourceData(assetsNames);

                    // Disposal during the load, a missing view or an empty state skips display;
                    // ResourceData.Empty fails both the view and the state tests.
                    if (!DisposeToken.IsCancellationRequested &&
                        resourceData.View != null &&
                        resourceData.State != string.Empty)
                    {
                        // The asset's holder id is searched breadth-first; if no such node exists,
                        // the fixed top-most holder is used instead.
                        var holder = Canvas.BfSearch<ContainerNode>(resourceData.HolderId);
                        holder = holder ?? Canvas.BfSearch<ContainerNode>(FeatureHolder);

                        holder.AddChild(resourceData.View.PrecogView);
                        await resourceData.View.ShowAnimation(resourceData.State);

                        // The view is removed in Dispose mode once the animation task completes,
                        // so each created view is shown only once.
                        holder.RemoveChild(resourceData.View.PrecogView, ComponentRemoveMode.Dispose);
                    }
                }
            }

            _status.State = FeatureState.Idle;
        }

        /// <summary>
        /// Пропуск анимации
        /// </summary>
        public void TrySkip()
        {
            // Фича не блокируемая.
        }

        #endregion

        #region Переопределенные методы

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The feature is enabled only when this GameId appears in the
            // "precog:included_machines" array, and the decision is made once, at initialization.
            var includedMachines = _dynamicConfig.GetArrayOf<int>("precog:included_machines");
            _featureEnabled = includedMachines.Contains(GameId);

            if (_featureEnabled)
            {
                InitializeFeature();
            }
        }

        protected override void OnDispose()
        {
            if (_featureEnabled)
            {
                // Mirrors the subscription made in OnSlotStateInitEvent, which happens only while
                // the feature is enabled.
                GameEnvironment.GameStateMachine.MakeRequest.Entering -= DisablePanel;
            }

            base.OnDispose();
        }

        /// <summary>
        /// Обработка событий.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent)
            {
                // The event is consumed here and is not passed on to the base handler.
                OnSlotStateInitEvent();
                return false;
            }

            return base.HandleEvent(e);
        }

        #endregion

        #region Закрытые методы

        private void DisablePanel()
        {
            // Runs on entering the MakeRequest state; the registered series action raises the
            // matching enable events afterwards.
            _machinesEventAggregator.DisableBottomPanel.Raise();
            _machinesEventAggregator.DisableCheatArea.Raise();
        }

        private void SetAnimations(AbstractIntervalAction action, params string[] transitions)
        {
            foreach (var transition in transitions)
            {
                // Each transition gets a factory that returns the same action instance, so all
                // five transitions share one series action.
                GameEnvironment.SlotEventDispatcher.Dispatch(
                    new RegisterTransitionAnimationEvent(
                        transition,
                        "precog",
                        () => action));
            }
        }

        private async void InitializeFeature()
        {
            // Configuration loading takes the dispose token, and after disposal the managers are
            // not touched.
            await _configuration.InitializeConfiguration(DisposeToken);

            if (DisposeToken.IsCancellationRequested)
            {
                return;
            }

            if (_configuration.PrecogConfigurationState == PrecogConfigurationState.Initialized)
            {
                // Managers are initialized before the ready flag is set, so Run never queries a
                // detector manager that has no configs.
                _resourceManager.InitializeManager(_configuration.AssetConfigs);
                _detectorManager.InitializeManager(_configuration.Configs, _configuration.DefaultConfig);
                _isFeatureReady = true;
            } 
            else if (_configuration.PrecogConfigurationState == PrecogConfigurationState.UnavailableService)
            {
                // Starts the retry window that Run checks.
                _startTime = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
            }
        }

        private void OnSlotStateInitEvent()
        {
            if (!_featureEnabled)
            {
                return;
            }

            // The series starts this feature by name and index, then raises the events that
            // re-enable the bottom panel and then the cheat area.
            var sa = new SeriesAction(new AbstractIntervalAction[]
            {
                new StartFeatureAction("PrecogAnimationFeature", 0, GameEnvironment.SlotEventDispatcher, null),
                new FuncIntervalAction(
                    () =>
                    {
                        _machinesEventAggregator.EnableBottomPanel.Raise();
                    },
                    true),
                new FuncIntervalAction(
                    () =>
                    {
                        _machinesEventAggregator.EnableChaetArea.Raise();
                    },
                    true),
            });

            // Paired with the unsubscribe in OnDispose.
            GameEnvironment.GameStateMachine.MakeRequest.Entering += DisablePanel;

            SetAnimations(
                sa,
                "MakeRequestToStopBonus",
                "MakeRequestToStopFreeSpin",
                "MakeRequestToStopBeginFreeSpin",
                "MakeRequestToStopRegularSpin",
                "MakeRequestToStopScatter");
        }

        #endregion
    }
}
