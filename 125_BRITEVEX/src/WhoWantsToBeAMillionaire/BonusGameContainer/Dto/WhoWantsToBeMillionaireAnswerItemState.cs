namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto
{
    /// <summary>
    /// Display state of one quiz answer item.
    /// </summary>
    public enum WhoWantsToBeMillionaireAnswerItemState
    {
        Default,
        Selected,
        Win,
        Lose,
        Hidden,
        // The name its item model gives an answer shown as it is.
        Normal = Default,
    }
}
