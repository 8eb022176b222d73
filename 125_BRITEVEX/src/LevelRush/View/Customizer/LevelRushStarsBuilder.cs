/*
 * Builds one star view per level, from the model's start level through its finish level inclusive.
 * Each star gets a state and its level number, and the stars are spaced evenly across the popup's
 * star container before being added to it. Stars are created one at a time asynchronously, and the
 * cancellation token is checked before and after each await. If cancelled, every star created so
 * far is disposed instead of added. The finish-level star carries the reward tooltip, stars up to
 * the current level are completed, and the rest are goals.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.View;
using BRITEVEX.Pachinko.API.Model;

namespace BRITEVEX.LevelRush.View.Customizer
{
    public class LevelRushStarsBuilder
    {
        private readonly UIFactory _uiFactory;
        public LevelRushStarsBuilder(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }
        
        public async Task FillPopupWithStars(LevelRushPopup popup, LevelRushLevelsModel model, PachinkoPossibleRewardModel reward,
            CancellationToken token)
        {
            var elements = await CreateElements(model, reward, token);
            // A cancelled run may return a partial list, so all of its elements are disposed and
            // the popup receives nothing.
            if(token.IsCancellationRequested) 
            {
                elements.DisposeAll();
                return;
            }
            // All stars are treated as having the first star's width. For example, with a
            // container of 500, width 60 and 5 stars, the gap is (500 - 300) / 4 = 50. The stars
            // then sit at X 0, 110, 220, 330 and 440, and the last one ends at exactly 500.
            var elementWidth = elements[0].BoundingRect.Width;
            var containerWidth = popup.StarsContainerWidth;
            var count = elements.Count;
            var freeSpace = (containerWidth - elementWidth * count) / (count - 1);

            for (var i = 0; i < count; i++)
                elements[i].TransformModel.PositionX = freeSpace * i + elementWidth * i;
            popup.AddStars(elements);
        }

        protected async Task<List<LevelRushStarView>> CreateElements(LevelRushLevelsModel model, PachinkoPossibleRewardModel reward, CancellationToken token)
        {
            var stars = new List<LevelRushStarView>();
            // The loop is inclusive at both ends, so levels 10 to 15 produce 6 stars.
            for (var i = model.StartLevel; i <= model.FinishLevel; i++)
            {
                if (token.IsCancellationRequested) break;
                var starView = await CreateStarView(token);
                // Checked again after the await. A star created after cancellation is kept in the
                // list so the caller disposes it with the rest.
                if (token.IsCancellationRequested)
                {
                    stars.Add(starView);
                    break;
                }
                LevelRushStarState state;
                // The finish level is tested first, so the last star is always Reward, even when
                // the current level has reached or passed it.
                if (i == model.FinishLevel)
                {
                    state = LevelRushStarState.Reward;
                    starView.ShowTooltipWithData(reward);
                }

                else if (i <= model.CurrentLevel)
                {
                    state = LevelRushStarState.Completed;
                }
                else
                {
                    state = LevelRushStarState.Goal;
                }

                starView.SetState(state);
                starView.SetLevelText(i);
                stars.Add(starView);
            }

            return stars;
        }

        protected Task<LevelRushStarView> CreateStarView(CancellationToken token)
        {
            return _uiFactory.CreateAndInitializeAsync<LevelRushStarView>(token);
        }
    }
}
