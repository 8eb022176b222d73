/*
 * Reels-jackpot component that replays the "Reels Jackpot" "Update Set" animation whenever the
 * total bet changes. It keeps the FeaturesEventDto from the latest FeatureBuilderEvent and returns
 * false for that event without calling the base handler. The TotalBetChanged subscription exists
 * only between OnStart and OnStop.
 */
using Monosyne;
using Monosyne.Actions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Core.Controllers.Infra.Events;
using SlotBetManager = BRITEVEX.Machines.BetManager;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot
{
    internal class ReelsJackpotWithBetChangingComponent : ReelsJackpotComponent
    {
        protected readonly ActionActivator ActionActivator;

        protected FeaturesEventDto FeaturesEventDto;

        public ReelsJackpotWithBetChangingComponent(SlotBetManager betManager, IStartGameConfig startGameConfig, Game game)
            : base(betManager, startGameConfig)
        {
            // One activator, driven by the game's frame pulse, is reused for every update.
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
            // Unsubscribed in OnStop, so a stopped component keeps no handler on the bet manager.
            BetManager.TotalBetChanged += UpdateReelsJackpots;
        }

        protected override void OnStop()
        {
            BetManager.TotalBetChanged -= UpdateReelsJackpots;
            base.OnStop();
        }

        protected virtual void OnSmartBetChanged()
        {
            UpdateReelsJackpots();
        }

        /// <summary>
        /// Without feature data nothing plays; with it, any running update is stopped before the
        /// action is swapped and restarted.
        /// </summary>
        protected virtual void UpdateReelsJackpots()
        {
            if (FeaturesEventDto != null)
            {
                ActionActivator.Stop();
                ActionActivator.Action = FeaturesEventDto.GetAnimationById("Reels Jackpot", "Update Set");
                ActionActivator.Start();
            }
        }
    }
}
