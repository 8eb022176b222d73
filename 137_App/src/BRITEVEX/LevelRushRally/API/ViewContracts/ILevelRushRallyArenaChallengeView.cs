using System;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The arena's challenge screen: the level to reach, the milestone's time and card, the booster; its close button.
    /// </summary>
    public interface ILevelRushRallyArenaChallengeView : ITransitionableView
    {
        event Action CloseClicked;

        void SetData(LevelRushRallyArenaChallengeViewData data);

        void SetReachLevel(string levelStr);

        void SetBoosterActive(bool active);
    }
}
