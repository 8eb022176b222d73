/*
 * Waits for the "StartGoldenMegaBonus" event and opens a MegaBonusController for the Gold bonus
 * type in restore mode. It opens the controller at once when the top panel location is Lobby.
 * Otherwise it sets _gotGoldenSpin and waits for a slot activity update that reports no slot
 * activity. _location is written by both the top panel and slot activity handlers, so the last
 * event received decides the branch. Subscriptions are created in OnStart, so OnStart must run
 * before OnStop or OnDispose.
 */
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.MegaBonus;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Orchestrator.Registration;
using SM.Rewards.Api.Contracts;
using Monosyne.Tools;
using Core.Utils;
using BRITEVEX.Orchestrator.Internal;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using SF.Common.View;

namespace BRITEVEX.MegaBonus.Controller
{
    public class MegaBonusRootController : UIControllerBase
    {
        private CompositeDisposable _eventBusSubscriptions;

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly ModulesOrchestrator _modulesOrchestrator;

        /// <summary>
        /// _location is the last location reported by an event, used to decide whether the bonus
        /// can open at once.
        /// </summary>
        private ApplicationState _location;
        /// <summary>
        /// _gotGoldenSpin marks a golden spin that arrived outside the lobby and is still waiting
        /// to be shown.
        /// </summary>
        private bool _gotGoldenSpin;

        public MegaBonusRootController(IEventBusSubscriber eventBusSubscriber,
                                       ModulesOrchestrator modulesOrchestrator,
                                       UIFactory uiFactory,
                                       IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _modulesOrchestrator = modulesOrchestrator;
        }

        private bool IsShowBonusImmediately => _location == ApplicationState.Lobby;

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _eventBusSubscriptions = new CompositeDisposable
            (
                _eventBusSubscriber.Subscribe<ApplicationState>("BRITEVEX.Arena:TopPanel", "TopPanelLocationUpdated", TopPanelLocationChanged),
                _eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", HandleSlotActivityEventHandler),
                _eventBusSubscriber.SubscribeSimple("BRITEVEX.Shared:UserBonuses", "StartGoldenMegaBonus", OnGetFreeGoldenSpin)
            );
        }

        private void HandleSlotActivityEventHandler(SlotActivityContext context)
        {
            // Any slot activity update sets the location to Machine, whatever the previous top
            // panel location was.
            _location = ApplicationState.Machine;
            // The deferred bonus opens only when no slot activity is running, and the flag is
            // cleared so it opens once.
            if (context.NoSlotActivity && _gotGoldenSpin)
            {
                CreateMegaBonusController();
                _gotGoldenSpin = false;
            }
        }

        private void TopPanelLocationChanged(ApplicationState location)
        {
            _location = location;
        }
        
        /// <summary>
        /// Resolves ControllerFactory from the orchestrator's component context. It then creates
        /// the child controller with BonusType Gold and IsRestore true, set in the callback.
        /// Because the method is async void, callers continue at its first await and cannot observe
        /// its completion.
        /// </summary>
        private async void CreateMegaBonusController()
        {
            var container = _modulesOrchestrator.ComponentContext;
            var resolver = Autofac.ResolutionExtensions.Resolve<ControllerFactory>(container);

            await this.CreateAndAddController<MegaBonusController, Monosyne.Unit>(resolver, OverlayFactory,
                (MegaBonusController controller) =>
                {
                    controller.BonusType = BonusTypeId.Gold;
                    controller.IsRestore = true;
                });
        }

        private void OnGetFreeGoldenSpin()
        {
            // In the lobby the bonus opens immediately and the flag is left unchanged. Elsewhere
            // the flag defers it to HandleSlotActivityEventHandler.
            if (IsShowBonusImmediately)
            {
                CreateMegaBonusController();
                return;
            }
            _gotGoldenSpin = true;
        }

        protected override void OnStop()
        {
            _eventBusSubscriptions.Dispose();
        }

        protected override void OnDispose()
        {
            _eventBusSubscriptions.Dispose();
        }
    }
}
