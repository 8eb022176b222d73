using System;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The arena's challenge screen: the level to reach, the milestone's time and card, the booster; its close button;
    /// its frames (the presenter's count-up animation).
    /// </summary>
    public interface ILevelRushRallyArenaChallengeView : ITransitionableView, ITimerView, IFrameObserver
    {
        event Action CloseClicked;

        void SetData(LevelRushRallyArenaChallengeViewData data);

        void SetReachLevel(string levelStr);

        void SetBoosterActive(bool active);
    }
}
