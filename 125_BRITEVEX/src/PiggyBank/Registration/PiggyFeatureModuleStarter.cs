/*
 * Starts the piggy feature module. It subscribes to top panel, game session and bonus events, and
 * manages one PiggyBankIndicatorController placed in the top panel's "PiggyBankModule" container.
 * The controller is built only when the session is ready, the container is known and no controller
 * exists yet. TryToCreateIndicationController runs on start, on session ready and whenever the
 * container is found, so the events may arrive in any order. Top panel teardown and Dispose remove
 * the controller. Collecting a bonus containing the break-free piggy SKU runs
 * BreakPiggyFromBonusCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autofac;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using Core = Monosyne.Core.Core;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PiggyBank.Controller;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.PiggyBank.Registration
{
    /// <summary>
    /// Synchronous dynamic activation and top panel
    /// indication update support implemented
    /// </summary>
    public class PiggyFeatureModuleStarter : IFeatureModuleStartable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PiggyFeatureModuleStarter));

        private readonly ModulesOrchestrator _modulesOrchestrator;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IFaceliftTopPanelIndicationsMap _topPanelIndicationsMap;

        /// <summary>
        /// Cancelled in Dispose; its token is handed to the bonus command so that work stops with
        /// the module.
        /// </summary>
        private CancellationTokenSource _disposeTokenSource;
        private IDisposable[] _eventBusSubscriptions;
        private PiggyBankIndicatorController _piggyBankIndicatorController;
        private ContainerNode _indicationContainer;

        public PiggyFeatureModuleStarter(
            ModulesOrchestrator modulesOrchestrator,
            IEventBusSubscriber eventBusSubscriber,
            IFaceliftTopPanelIndicationsMap topPanelIndicationsMap)
        {
            _modulesOrchestrator = modulesOrchestrator;
            _eventBusSubscriber = eventBusSubscriber;
            _topPanelIndicationsMap = topPanelIndicationsMap;
        }

        public bool IsRestartable => false;

        public IEnumerable<GameFeature> Features => new[] {GameFeature.Piggy};
        public IEnumerable<BRITEVEX.Segmentation.API.GameFeatureString> FeaturesString => Array<BRITEVEX.Segmentation.API.GameFeatureString>.Empty;

        public void Start()
        {
            _disposeTokenSource = new CancellationTokenSource();
            Log.Info("Start piggy module");

            _eventBusSubscriptions = new[]
            {
                _eventBusSubscriber.Subscribe<Dictionary<string, ContainerNode>>("BRITEVEX.Arena:TopPanel", "TopPanelInitialized", OnTopPanelInitialized),
                _eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena:TopPanel", "TopPanelDeinitialized", OnTopPanelDeinitialized),
                _eventBusSubscriber.Subscribe<GameSession>("General", "GameSessionReady", OnGameSessionReady),
                _eventBusSubscriber.Subscribe<IViewContext>("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", OnTopViewContextUpdated),
                _eventBusSubscriber.Subscribe<CollectUserBonusResponse>("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollectedWithResult", OnBonusCollected)
            };
            // Covers a top panel and session that were already initialized before these
            // subscriptions existed, since those events would not be raised again.
            HandleDynamicActivation();
        }

        private void HandleDynamicActivation()
        {
            if (_topPanelIndicationsMap.TryGetIndicationsMap(out var indicationsMap))
                UpdateIndicationContainer(indicationsMap);

            TryToCreateIndicationController();
        }

        private void OnBonusCollected(CollectUserBonusResponse bonusResponse)
        {
            // The command runs only when at least one SKU result matches the break-free piggy
            // product. It uses the indicator's view context when an indicator exists, otherwise
            // the root context.
            var piggyBankBonusCollected = bonusResponse.SkuUnitResults.Any(sku => sku.SkuUnit.skuId == Common.Extensions.SkuIdExtensions.BreakFreePiggySkuProduct);
            var viewContext = _piggyBankIndicatorController != null ? _piggyBankIndicatorController.ViewContext : _modulesOrchestrator.RootViewContext;
            if (!piggyBankBonusCollected) return;

            _modulesOrchestrator.ComponentContext
                .Resolve<ICommandFactory>()
                .Get<Command.BreakPiggyFromBonusCommand>()
                .Execute(bonusResponse, viewContext, _disposeTokenSource.Token);
        }

        public void Dispose()
        {
            _disposeTokenSource?.Cancel();
            _eventBusSubscriptions.DisposeAll();

            // After removal, both fields are cleared so that a later start builds a fresh
            // controller.
            if (_piggyBankIndicatorController != null && _modulesOrchestrator != null)
                _modulesOrchestrator.RemoveController(_piggyBankIndicatorController);
            _piggyBankIndicatorController = null;
            _indicationContainer = null;
        }

        private void OnGameSessionReady(GameSession gameSession)
        {
            TryToCreateIndicationController();
        }

        private void OnTopPanelInitialized(Dictionary<string, ContainerNode> containersMap)
        {
            UpdateIndicationContainer(containersMap);
        }

        /// <summary>
        /// The container is cleared on both paths, so a new indicator waits for the next
        /// TopPanelInitialized.
        /// </summary>
        private void OnTopPanelDeinitialized()
        {
            if (_piggyBankIndicatorController == null)
            {
                _indicationContainer = null;
                Log.Error("Top panel is null");
                return;
            }
            
            _modulesOrchestrator.RemoveController(_piggyBankIndicatorController);
            _piggyBankIndicatorController = null;
            _indicationContainer = null;
        }

        private void OnTopViewContextUpdated(IViewContext viewContext)
        {
            // A view context update that arrives before an indicator exists is logged and dropped.
            if (_piggyBankIndicatorController == null)
            {
                Log.Error("Top panel is null");
                return;
            }
            
            _piggyBankIndicatorController.SetViewContext(viewContext);
        }

        private void UpdateIndicationContainer(IDictionary<string, ContainerNode> containersMap)
        {
            // When the key is missing, the previous container is kept and only a warning is
            // logged.
            if (containersMap.ContainsKey("PiggyBankModule"))
            {
                _indicationContainer = containersMap["PiggyBankModule"];
                TryToCreateIndicationController();
            }
            else
            {
                Log.Warn(LogCategory.Feature, "Cannot find top panel indication container for feature PiggyBankModule");
            }
        }

        private void TryToCreateIndicationController()
        {
            // The session is resolved on every call, so readiness is read fresh each time.
            var gameSession = _modulesOrchestrator.ComponentContext.Resolve<Contracts.Session.IGameSession>();

            // The null check on the existing controller stops repeated events from creating
            // duplicate indicators.
            if (gameSession.IsReady && _indicationContainer != null && _piggyBankIndicatorController == null)
            {
                var f = _modulesOrchestrator.ComponentContext.Resolve<ControllerFactory>();
                _piggyBankIndicatorController = f.CreateEx<PiggyBankIndicatorController>(_indicationContainer)
                    .WithContext(_modulesOrchestrator.RootViewContext)
                    .Build();
                _modulesOrchestrator.AddController(_piggyBankIndicatorController);
            }
        }
    }
}
