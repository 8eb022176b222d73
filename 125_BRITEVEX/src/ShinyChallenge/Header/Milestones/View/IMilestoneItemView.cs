/*
 * Display states and the view contract for one milestone item; Unknown has value zero, and
 * SetState pairs a state with an active flag.
 */
namespace BRITEVEX.ShinyChallenge.Header.Milestones.View
{
    public enum MilestoneItemState
    {
        Unknown,
        Coins,
        Cards,
        CoinsAndCards,
        Complete
    }

    public interface IMilestoneItemView
    {
        void SetState(MilestoneItemState state, bool active);
        void SetCoinsAmount(string amount);
        void SetCardsUrl(string assetUrl);
        void SetRequiredPoints(string text);
    }
}
