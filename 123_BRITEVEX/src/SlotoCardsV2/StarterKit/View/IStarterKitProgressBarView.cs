/*
 * Progress bar that shows completed sets against total sets with a text label, and holds
 * milestones and milestone boxes placed at float positions. It sets the images for the last
 * milestone and the recompletion prize, and raises a show-more click event.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    public interface IStarterKitProgressBarView
    {
        IReadOnlyList<IStarterKitMilestoneBoxView> Boxes { get; }

        event Action ShowMoreClicked;

        /// <summary>
        /// Takes raw counts rather than a ratio, so the fill fraction is worked out by the
        /// implementation.
        /// </summary>
        void SetProgress(int completedSets, int totalSets);

        void SetProgressText(string text);

        void SetActive(bool active);

        void AddMilestone(float position, string text, bool filled);

        void SetMilestonesTextVisible(bool visible);

        void SetLastMilestoneImage(string url);

        void SetRecompletionPrizeImage(string url);

        /// <summary>
        /// Returns the created box, which also shows up in Boxes, so callers can subscribe to its
        /// OnBoxClicked event and match it by id.
        /// </summary>
        IStarterKitMilestoneBoxView AddMilestoneBox(float position, string boxImageUrl, int id);

        void SetMilestoneBoxesVisible(bool visible);

        void ClearMilestones();
    }
}
