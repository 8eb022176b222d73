/*
 * Puts an emerald-collection animation in front of the regular and autospin win-line animations.
 * Both overrides wrap the base animation in a SequenceInterval whose first step comes from the
 * emerald panel component, unless the reels show a bonus.
 */
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Animations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    internal class EnchantedOzRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly EnchantedOzEmeraldPanelComponent _panelComponent;
        public EnchantedOzRegularSpinAnimationComponent(EnchantedOzEmeraldPanelComponent panelComponent)
            : base(null)
        {
            _panelComponent = panelComponent;
        }

        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, Func<global::ReelsEngine.IReelSoundModel> soundModelFactory)
        {
            // On a bonus the first step is a zero-length EmptyIntervalAction, so the sequence
            // keeps its shape and the line animation starts immediately.
            return new SequenceInterval(
                !CheckIfBonusWon(response.ViewReels) ? _panelComponent.BuildAddEmeraldsAction(response) : new EmptyIntervalAction(0f),
                base.CreateLineAnimation(apb, response, soundModelFactory));
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(
            BaseActionPlanBuilder apb,
            SpinResponseEx response,
            Func<global::ReelsEngine.IReelSoundModel> soundModelFactory)
        {
            return new SequenceInterval(
                !CheckIfBonusWon(response.ViewReels) ? _panelComponent.BuildAddEmeraldsAction(response) : new EmptyIntervalAction(0f),
                base.CreateAutoSpinsLineAnimation(apb, response, soundModelFactory));
        }

        private bool CheckIfBonusWon(IEnumerable<List<int>> viewReels)
        {
            // True only when exactly three reels contain symbol 0 or 12. For example, three
            // matching reels skip the emeralds, but two or four matching reels still add them.
            return viewReels.Count(r => r.Contains(0) || r.Contains(12)) == 3;
        }
    }
}
