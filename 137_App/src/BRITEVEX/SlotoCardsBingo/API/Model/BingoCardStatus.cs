namespace BRITEVEX.SlotoCardsBingo.API.Model
{
    /// <summary>
    /// A bingo cell's card: Active once the player holds the card (the cell is shown collected), else Inactive.
    /// </summary>
    public enum BingoCardStatus
    {
        Inactive,
        Active
    }
}
