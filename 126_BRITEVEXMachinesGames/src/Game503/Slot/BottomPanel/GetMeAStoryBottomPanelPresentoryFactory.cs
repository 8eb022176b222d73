/*
 * Supplies the game's own changing-bet and max-bet presenters to the bottom panel. Both share one
 * LockBetDetector built from the booster detector. The start-game function is invoked each time a
 * presenter is created, so each presenter gets the start-game response that is current at that
 * moment.
 */
using System;

using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.PresenterBehaviors;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Games.Common.Booster;

namespace BRITEVEX.Machines.Games.Game503.Slot.BottomPanel
{
    internal class GetMeAStoryBottomPanelPresentoryFactory : AccumulativeInitialTotalWinBottomPanelPresentoryFactory
    {
        private readonly LockBetDetector _lockBetDetector;
        private readonly Func<StartGameResponseEx> _startGameFunction;

        public GetMeAStoryBottomPanelPresentoryFactory(BoosterDetector boosterDetector, Func<StartGameResponseEx> startGameFunction)
        {
            _lockBetDetector = new LockBetDetector(boosterDetector);
            _startGameFunction = startGameFunction;
        }

        public override IBottomPanelButtonsPresenter CreateChangingBetPresenter()
        {
            // Layers the presenters: the base changing-bet presenter is wrapped in
            // DisableOnAutopins and then in the lock-aware presenter, with the bottom panel
            // component as its reel state provider.
            return new GetMeAStoryBottomPanelButtonsPresenter(new DisableOnAutopins(base.CreateChangingBetPresenter(), BottomPanelComponent), BottomPanelComponent, _startGameFunction.Invoke(), _lockBetDetector, GameEnvironment.SlotState);
        }

        public override IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltip)
        {
            return new GetMeAStoryMaxBetPresenter(ItemFactory, BottomPanel, tooltip, BottomPanelComponent, BetManager, PropertyProvider, BottomPanelSounds, MachinesEventAggregator, _lockBetDetector, _startGameFunction.Invoke());
        }
    }
}
