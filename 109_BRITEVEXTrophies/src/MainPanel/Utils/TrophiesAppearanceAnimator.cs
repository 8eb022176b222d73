/*
 * Plays the open animation of each trophy panel in list order, waiting between them so the whole
 * stagger takes about AnimationTime, then plays the detail view's animation for the given state.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Time;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.MainPanel.Model;
using BRITEVEX.Trophies.MainPanel.View;

namespace BRITEVEX.Trophies.MainPanel.Utils
{
    public class TrophiesAppearanceAnimator : ITrophiesAppearanceAnimator
    {
        private const int AnimationTime = 500;

        private readonly IDelayWrapper _delayWrapper;

        public TrophiesAppearanceAnimator(IDelayWrapper delayWrapper)
        {
            _delayWrapper = delayWrapper;
        }

        public async Task<Unit> Show(List<TrophiesPanelView> trophiesList, ITrophiesAppearanceView detailView, TrophiesState state)
        {
            if(trophiesList.Count == 0)
                return Unit.Nothing;

            // Integer division: 3 panels give 166 each, 498 in total, and above 500 panels the
            // delay is 0. The empty-list return above avoids dividing by zero and also skips the
            // detail animation.
            var animationDelay = AnimationTime / trophiesList.Count;
            foreach (var t in trophiesList)
            {
                t.ShowAnimation();

                await _delayWrapper.Delay(animationDelay);
            }

            detailView.ShowAnimation(state);
            return Unit.Nothing;
        }
    }
}
