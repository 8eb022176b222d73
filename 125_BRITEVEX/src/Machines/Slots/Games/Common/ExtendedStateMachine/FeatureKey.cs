namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine
{
    /// <summary>
    /// Keys for the bonus manager and the minigame manager.
    /// </summary>
    public enum FeatureKey
    {
        BonusManagerId,
        MinigameManagerId,
        // The bonus game's feature (its manager's id).
        BonusGame = BonusManagerId
    }
}
