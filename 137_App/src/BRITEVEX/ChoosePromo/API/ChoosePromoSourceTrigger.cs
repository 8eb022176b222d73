namespace BRITEVEX.ChoosePromo.API
{
    /// <summary>
    /// How a vote was made: None when the game chose for the player, Skip when the popup was closed without a choice.
    /// </summary>
    public enum ChoosePromoSourceTrigger
    {
        None,
        Skip
    }
}
