/*
 * Presents per-reel background anticipation animations. The base class compares each state's
 * Background id on a reel with the state at the same index on the previous reel's event, showing a
 * background that starts here and hiding one that ended. The two subclasses differ only in which
 * reel trigger runs that comparison: a direction change or a stop. A built-in list of name
 * patterns is used when the caller passes none.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Base;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Background
{
    public abstract class BackgroundAnimationAnticipatorPresenterBase
        : AnimationAnticipatorReelPresenter
    {
        /// <summary>
        /// Format patterns with slot 0 for the anticipator id, 1 for the game field and 2 for the
        /// reel, listed from field-and-reel specific down to anticipator only; the second pattern
        /// leaves slot 1 out.
        /// </summary>
        private static readonly string[] DefaultAnticipationPatterns =
        {
            "background_anticipator_{0}_gameField_{1}_reel_{2}",

            "background_anticipator_{0}_reel_{2}",

            "background_anticipator_{0}"
        };

        /// <summary>
        /// Passing null patterns selects DefaultAnticipationPatterns; the other arguments go to the
        /// base unchanged.
        /// </summary>
        protected BackgroundAnimationAnticipatorPresenterBase(
            int[] anticipatorsIds = null,
            IReadOnlyList<string> anticipaterPatterns = null,
            bool isBackgroundHolderUsage = false)
            : base(anticipatorsIds,
                   anticipaterPatterns ?? DefaultAnticipationPatterns,
                   isBackgroundHolderUsage)
        {
        }

        protected void GetAnimByReelInternal(int gameFieldIndex, int reelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // Fields without a resource config return here before any event lookup.
            if (!AnticipationResourceConfigs.Any(config => config.GameFieldId == gameFieldIndex)) return;

            var anticipationReelsEvents = ((AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto).AnticipationEvents;
            // First throws InvalidOperationException when no event exists for this field and reel;
            // the previous reel's event is optional, and with events from the builder reel 0 has
            // none.
            var anticipationReelModel = anticipationReelsEvents.First(e => e.GameFieldIndex == gameFieldIndex && e.ReelIndex == reelIndex);
            var anticipationPreviousReelModel = anticipationReelsEvents.FirstOrDefault(e => e.GameFieldIndex == gameFieldIndex && e.ReelIndex == reelIndex - 1);

            for (var i = 0; i < anticipationReelModel.States.Count; i++)
            {
                var backgroundAnticipationId = anticipationReelModel.States[i].Background;
                // A missing previous event counts as -1 so the first reel can show its background;
                // the previous event must hold at least as many states as this one.
                var previousReelBackgroundAnticipationId = anticipationPreviousReelModel == null ? -1
                    : anticipationPreviousReelModel.States[i].Background;
                // Traces: previous -1 and current 4 shows 4; previous 4 and current 4 does
                // nothing, so the background carries over; previous 4 and current -1 hides 4;
                // previous 3 and current 4 shows 4 and hides 3.
                if (backgroundAnticipationId != -1 &&
                    previousReelBackgroundAnticipationId != backgroundAnticipationId)
                {
                    // The state index i is passed as the third argument of Show and Hide.
                    Show(backgroundAnticipationId,
                        anticipationReelModel.States[i].GameFieldIndex,
                        i);
                }
                if (previousReelBackgroundAnticipationId != -1 &&
                    backgroundAnticipationId != previousReelBackgroundAnticipationId &&
                    anticipationPreviousReelModel != null)
                {
                    Hide(previousReelBackgroundAnticipationId,
                        anticipationPreviousReelModel.States[i].GameFieldIndex,
                        i);
                }
            }
        }
    }

    /// <summary>
    /// Runs the background comparison when a reel changes direction.
    /// </summary>
    public class BackgroundOnBounceAnimationAnticipatorPresenter
        : BackgroundAnimationAnticipatorPresenterBase
    {
        public BackgroundOnBounceAnimationAnticipatorPresenter(
            int[] anticipatorsIds = null,
            IReadOnlyList<string> anticipaterPatterns = null,
            bool isBackgroundHolderUsage = false)
            : base(anticipatorsIds,
                   anticipaterPatterns,
                   isBackgroundHolderUsage)
        {
        }

        protected override void GetAnimByReel(int gameFieldIndex,
                                              int reelIndex,
                                              IFeatureBuilderViewInfo featureBuilderViewInfo,
                                              IActionFeatureContext actionFeatureContext,
                                              ReelEventTrigger reelEventTrigger)
        {
            // Only a direction change runs the comparison; stop and appear are accepted and
            // ignored, and any other trigger value throws ArgumentException.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelDirectionChange:
                    GetAnimByReelInternal(gameFieldIndex, reelIndex, featureBuilderViewInfo, actionFeatureContext);
                    break;
                case ReelEventTrigger.ReelStoped:
                case ReelEventTrigger.ReelAppear:
                    break;
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }

    /// <summary>
    /// Runs the background comparison when a reel stops.
    /// </summary>
    public class BackgroundOnStopAnimationAnticipatorPresenter
        : BackgroundAnimationAnticipatorPresenterBase
    {
        public BackgroundOnStopAnimationAnticipatorPresenter(
            int[] anticipatorsIds = null,
            IReadOnlyList<string> anticipaterPatterns = null,
            bool isBackgroundHolderUsage = false)
            : base(anticipatorsIds,
                   anticipaterPatterns,
                   isBackgroundHolderUsage)
        {
        }

        protected override void GetAnimByReel(int gameFieldIndex,
                                              int reelIndex,
                                              IFeatureBuilderViewInfo featureBuilderViewInfo,
                                              IActionFeatureContext actionFeatureContext,
                                              ReelEventTrigger reelEventTrigger)
        {
            // Only a stop runs the comparison; direction change and appear are ignored, and any
            // other trigger value throws ArgumentException.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelStoped:
                    GetAnimByReelInternal(gameFieldIndex, reelIndex, featureBuilderViewInfo, actionFeatureContext);
                    break;
                case ReelEventTrigger.ReelDirectionChange:
                case ReelEventTrigger.ReelAppear:
                    break;
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}
