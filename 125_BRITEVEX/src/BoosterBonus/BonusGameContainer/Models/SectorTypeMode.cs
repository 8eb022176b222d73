namespace BRITEVEX.BoosterBonus.BonusGameContainer.Models
{
    /// <summary>
    /// Display modes for a sector, including none.
    /// </summary>
    public enum SectorTypeMode
    {
        TextType,
        StateType,
        NoneType,
        // The action builder's name for the text mode: sector values written as text.
        ItemsType = TextType
    }
}
