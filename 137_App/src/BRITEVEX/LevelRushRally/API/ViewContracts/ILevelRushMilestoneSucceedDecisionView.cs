using System;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The decision on a reached milestone: play Ballinko now, or keep spinning for the multiplier.
    /// </summary>
    public interface ILevelRushMilestoneSucceedDecisionView : ITransitionableView
    {
        event Action PlayBallinkoClicked;

        event Action KeepSpinningClicked;

        void SetMultiplier(string multiplierTxt);

        void SetReward(ILevelRushRallyArenaMilestoneView card);

        void SetBoosterActive(bool active);
    }
}
