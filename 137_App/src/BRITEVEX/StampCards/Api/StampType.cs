namespace BRITEVEX.StampCards.Api
{
    /// <summary>The kind of a stamp on a stamp card (a golden stamp gives the gold item of the card's mini-game).</summary>
    public enum StampType
    {
        None,
        Regular,
        Silver,
        Golden
    }
}
