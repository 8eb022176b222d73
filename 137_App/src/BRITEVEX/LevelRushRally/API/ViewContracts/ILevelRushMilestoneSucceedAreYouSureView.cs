using System;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The "are you sure" screen of a reached milestone: quit the rally for the reward, or keep spinning.
    /// </summary>
    public interface ILevelRushMilestoneSucceedAreYouSureView : ITransitionableView
    {
        event Action QuickRallyClicked;

        event Action KeepSpinningClicked;

        void SetReward(string text);

        void SetMilestoneNumber(string number);

        void SetMultiplier(string multiplier);

        void SetBoosterActive(bool active);
    }
}
