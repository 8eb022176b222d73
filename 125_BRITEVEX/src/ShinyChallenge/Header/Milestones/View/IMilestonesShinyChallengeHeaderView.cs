/*
 * Milestones header view: its scene node, creation of milestone item views by index,
 * collected-cards text, and active and completed header states.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;

namespace BRITEVEX.ShinyChallenge.Header.Milestones.View
{
    [UsedImplicitly]
    public interface IMilestonesShinyChallengeHeaderView
    {
        AbstractNode Node { get; }

        IMilestoneItemView AddMilestone(int index);

        void SetCollectedCardsText(string text);
        void SetHeaderActive(bool active);
        void SetHeaderCompleted();
    }
}
