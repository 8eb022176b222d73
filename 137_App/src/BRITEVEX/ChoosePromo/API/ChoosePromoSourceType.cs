namespace BRITEVEX.ChoosePromo.API
{
    /// <summary>
    /// What gave the player the poll: a reward of an adventure or a board game, or a poll the server assigned to the
    /// player (restored at start).
    /// </summary>
    public enum ChoosePromoSourceType
    {
        UserAssigned,
        Adventures,
        Snake
    }
}
