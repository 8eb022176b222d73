/*
 * Reels-jackpot component that replays the "Reels Jackpot" "Update Set" animation on each total
 * bet change. It keeps the FeaturesEventDto from the latest FeatureBuilderEvent and returns false
 * for that event instead of calling the base handler. Bet changes arrive through the virtual
 * OnTotalBetChanged, so subclasses can extend or replace the response, while UpdateReelsJackpots
 * itself cannot be overridden.
 */
using Monosyne;
using Monosyne.Actions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using SlotBetManager = BRITEVEX.Machines.BetManager;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot
{
    internal class ReelsJackpotWithMultiplierChangingComponent : ReelsJackpotComponent
    {
        protected readonly ActionActivator ActionActivator;

        protected FeaturesEventDto FeaturesEventDto;

        public ReelsJackpotWithMultiplierChangingComponent(SlotBetManager betManager, IStartGameConfig startGameConfig, Game game)
            : base(betManager, startGameConfig)
        {
            ActionActivator = new ActionActivator(game.FramePulse, null);
        }

        protected override bool HandleEvent(IEvent e)
        {
            var featureBuilderEvent = e as FeatureBuilderEvent;
            if (featureBuilderEvent != null)
            {
                FeaturesEventDto = featureBuilderEvent.FeaturesEventDto;
                return false;
            }
            else
            {
                return base.HandleEvent(e);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Subscribed in OnStart and removed in OnStop, so bet changes outside that window are
            // not seen.
            BetManager.TotalBetChanged += OnTotalBetChanged;
        }

        protected override void OnStop()
        {
            BetManager.TotalBetChanged -= OnTotalBetChanged;
            base.OnStop();
        }

        protected virtual void OnTotalBetChanged()
        {
            UpdateReelsJackpots();
        }

        /// <summary>
        /// A bet change before any feature event has arrived is ignored here.
        /// </summary>
        protected void UpdateReelsJackpots()
        {
            if (FeaturesEventDto == null)
            {
                return;
            }
            // Stopping before swapping the action cuts off a running update so the new one begins
            // from the start.
            ActionActivator.Stop();
            ActionActivator.Action = FeaturesEventDto.GetAnimationById("Reels Jackpot", "Update Set");
            ActionActivator.Start();
        }
    }
}
