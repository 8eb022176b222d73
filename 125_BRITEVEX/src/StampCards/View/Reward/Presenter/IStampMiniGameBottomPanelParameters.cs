/*
 * Read-only inputs for a stamp mini-game bottom panel: stamp counts, a StampType per stamp, a
 * current index and a preview flag.
 */
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.StampCards.View.Reward.Presenter
{
    public interface IStampMiniGameBottomPanelParameters
    {
        int StampsAmount { get; }
        StampType[] StampsTypes { get; }
        int PreviousStamps { get; }
        int GrantedStamps { get; }

        int GetCurrentStampsIndex();
        bool IsPreview { get; }
    }
}
