namespace BRITEVEX.ElevatorMiniGame.BonusGame.Contracts
{
    /// <summary>Formats a reward's value for the elevator mini-game's views (ElevatorMiniGameRewardValueFormatter).</summary>
    public interface IElevatorMiniGameRewardValueFormatter
    {
        string Format(double value);
    }
}
