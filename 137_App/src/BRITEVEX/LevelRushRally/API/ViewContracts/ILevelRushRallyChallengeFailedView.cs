namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The popup of a failed challenge: the time to the next one, and its animation.
    /// </summary>
    public interface ILevelRushRallyChallengeFailedView
    {
        void SetTimer(string timerStr);

        void PlayFailedAnimation();
    }
}
