/*
 * Produces the after-reel-stop phase: a series builder that disables the bottom panel when bonus
 * games are stored, and is empty otherwise.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Shared.Dev.Infrastructure.Common;

namespace BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents.Statements
{
    public class AfterReelStopAnimationStatement : ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> {
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly AbstractIntervalAction _disableBottomPanelAction;

        public AfterReelStopAnimationStatement(IBonusGameStorage bonusGameStorage, AbstractIntervalAction disableBottomPanelAction) {
            _bonusGameStorage = bonusGameStorage;
            _disableBottomPanelAction = disableBottomPanelAction;
        }

        /// <summary>
        /// The same disable action instance from the constructor is added on every call that finds
        /// bonus games stored.
        /// </summary>
        public ICompositeActionBuilder Execute(FeaturesEventDto featuresEventDto) {
            ICompositeActionBuilder seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
            // HasBonusGames is read when Execute runs, not when the series plays.
            if (_bonusGameStorage.HasBonusGames) {
                seriesBuilder.Add(_disableBottomPanelAction);
            }
            
            return seriesBuilder;
        }
    }
}
