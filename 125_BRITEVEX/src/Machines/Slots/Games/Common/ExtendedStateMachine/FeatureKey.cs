namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine
{
    /// <summary>
    /// Keys for the bonus manager and the minigame manager.
    /// </summary>
    public enum FeatureKey
    {
        BonusManagerId,
        MinigameManagerId
    }
}
