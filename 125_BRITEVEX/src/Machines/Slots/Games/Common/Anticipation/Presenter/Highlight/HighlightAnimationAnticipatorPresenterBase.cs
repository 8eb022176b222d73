/*
 * Shows and hides anticipation highlights reel by reel. It compares the anticipator states
 * recorded for one reel with those of the reel just before it on the same game field. A subclass
 * calls GetAnimByReelInternal from whichever reel trigger it reacts to. For each state slot, a
 * highlight is shown when it first appears as a configured anticipator and hidden when the
 * previous reel's one ends. A highlight that carries on unchanged across neighbouring reels is
 * therefore neither restarted nor removed.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight
{
    public abstract class HighlightAnimationAnticipatorPresenterBase : AnimationAnticipatorReelPresenter
    {
        /// <summary>
        /// Used only when no reel pattern is passed in; both entries are format strings handed
        /// unchanged to the base presenter.
        /// </summary>
        private static readonly string[] DefaultAnticipationPatterns = { @"hightLight_anticipator_{0}_reel_{2}", @"hightLight_anticipator_{0}" };

        protected HighlightAnimationAnticipatorPresenterBase(int[] anticipatorsIds = null, string[] reelPattern = null, bool isBackGroundOrintation = false)
            : base(anticipatorsIds, reelPattern ?? DefaultAnticipationPatterns, isBackGroundOrintation)
        {
        }

        protected void GetAnimByReelInternal(
            int gameFieldIndex,
            int reelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            // First throws if the DTO has no event for this field and reel. Reel 0 finds no
            // previous event, so every configured state on it counts as newly started.
            var stoppedReelEvent = dto.AnticipationEvents.First(e => e.GameFieldIndex == gameFieldIndex && e.ReelIndex == reelIndex);
            var previousReelEvent = dto.AnticipationEvents.FirstOrDefault(e => e.GameFieldIndex == gameFieldIndex && e.ReelIndex == reelIndex - 1);

            // The previous event's States is read with the same index i, so its list must be at
            // least as long as the stopped reel's list.
            for (int i = 0; i < stoppedReelEvent.States.Count; i++)
            {
                ShowSingleHighlight(stoppedReelEvent.States[i], previousReelEvent?.States[i], i);
                HideSingleHighlight(stoppedReelEvent.States[i], previousReelEvent?.States[i], i);
            }
        }

        private void ShowSingleHighlight(AnticipatorState currentState, AnticipatorState previousState, int stateIndex)
        {
            var currentAnticipatorState = GetAnticipatorId(currentState);
            var previousAnticipatorState = GetAnticipatorId(previousState);
            // Example: previous Highlight 2 and current Highlight 2 shows nothing; previous -1 and
            // current 2 shows 2 in slot i.
            if (currentAnticipatorState != -1 && currentAnticipatorState != previousAnticipatorState)
            {
                Show(currentState.Highlight, currentState.GameFieldIndex, stateIndex);
            }
        }
        
        private void HideSingleHighlight(AnticipatorState currentState, AnticipatorState previousState, int stateIndex)
        {
            var currentAnticipatorState = GetAnticipatorId(currentState);
            var previousAnticipatorState = GetAnticipatorId(previousState);

            if (previousAnticipatorState != -1 && previousAnticipatorState != currentAnticipatorState)
            {
                Hide(previousState.Highlight, previousState.GameFieldIndex, stateIndex);
            }
        }

        /// <summary>
        /// Maps a null state, or a highlight id missing from AnticipatorsIds, to -1, so
        /// unconfigured highlights are never shown or hidden. Example: with ids {1,2}, a Highlight
        /// of 3 gives -1.
        /// </summary>
        private int GetAnticipatorId(AnticipatorState state)
        {
            if (state == null || !AnticipatorsIds.Contains(state.Highlight))
            {
                return -1;
            }

            return state.Highlight;
        }
    }
}
