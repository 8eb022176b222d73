namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The popup of a failed challenge: the time to the next one, and its animation.
    /// </summary>
    public interface ILevelRushRallyChallengeFailedView : SF.Common.UI.IContentViewWithResult<bool, Monosyne.Scene.V3.AbstractNode>
    {
        void SetTimer(string timerStr);

        void PlayFailedAnimation();
    }
}
