using System;
using System.Collections.Generic;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The celebration of a reached milestone: its header, card and number; next.
    /// </summary>
    public interface ILevelRushMilestoneSucceedCelebrationView : ITransitionableView
    {
        event Action OnNextClicked;

        void SetHeaderText(string text);

        void SetReward(ILevelRushRallyArenaMilestoneView node);

        void SetMilestoneNumber(string number);

        List<string> GetHeaderTexts();
    }
}
