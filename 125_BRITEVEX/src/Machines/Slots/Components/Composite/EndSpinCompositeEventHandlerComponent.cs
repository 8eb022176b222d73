/*
 * Runs the end-of-spin chain. When the state machine enters Stop, it disables the bottom panel,
 * awaits a fixed list of handlers in order (jackpot minigame, in-row popups, win popup, level up,
 * promotions, activity notifications and the higher max bet chain) and then resumes the state
 * machine. The bottom panel is enabled again when Stop is exited. Subclasses can change the
 * handler list and the panel behaviour by overriding the virtual methods.
 */
using Core.Controllers.Infra.Events;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.LevelUp;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Jackpot;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    internal class EndSpinCompositeEventHandlerComponent : CompositeEventHandlerComponent
    {
        private readonly MachinesEventAggregator _eventAggregator;
        protected readonly Game _game;

        public EndSpinCompositeEventHandlerComponent(ComponentFactory componentContext, MachinesEventAggregator eventAggregator, Game game)
            : base(componentContext)
        {
            _eventAggregator = eventAggregator;
            _game = game;
        }

        protected override void OnInitialize()
        {
            // Attaches Handle to the Stop state's ParamedEntered event; the delegates themselves
            // are invoked later, in OnStart and OnStop.
            Subscribe(
                (c, a) => c.Stop.ParamedEntered += a,
                (c, a) => c.Stop.ParamedEntered -= a
            );

            RegisterCompositeHandlers();
            // Turns on the resume flag so the base resumes the state machine after the handlers
            // finish.
            ResumeStateMachine();

            // Pairs with the disable in Handle: panels come back once the Stop state is left.
            StateMachine.Stop.Exited += EnablePanels;
        }

        protected virtual void RegisterCompositeHandlers()
        {
            // List order is execution order because each handler is awaited before the next; types
            // not registered in the scope are left out.
            WithHandler<JackpotMinigameComponent>()
                .WithHandler<NInRowPopupComponent>()
                .WithHandler<XInRowPopupComponent>()
                .WithHandler<MegaWinPopupComponent>()
                .WithHandler<LevelUpPopupComponent>()
                .WithHandler<PromotionsSlotStopHandlerComponent>()
                .WithHandler<SlotActivitiesNotificationComponent>()
                .WithHandler<HmbChainPriorityController>();
        }

        protected override void Handle(SpinResponseEx current, SpinResponseEx previous)
        {
            // The disable is passed through ContextMarshaller with the game instead of being
            // raised directly, and the handler chain starts without waiting for it.
            ContextMarshaller.MarshalAsync(_game, DisablePanels);

            base.Handle(current, previous);
        }

        protected virtual void EnablePanels()
        {
            _eventAggregator.EnableBottomPanel.Raise();
        }

        protected virtual void DisablePanels() 
        {
            _eventAggregator.DisableBottomPanel.Raise();
        }
    }
}
