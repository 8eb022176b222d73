namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// How much of each card a legacy album is loaded with: only the names, or the small card with the cards the
    /// player does not hold.
    /// </summary>
    public enum SlotoCardModelFullness
    {
        NameOnly,
        SmallWithNotOwned
    }
}
