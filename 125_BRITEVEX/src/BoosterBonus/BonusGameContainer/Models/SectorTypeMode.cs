namespace BRITEVEX.BoosterBonus.BonusGameContainer.Models
{
    /// <summary>
    /// Display modes for a sector, including none.
    /// </summary>
    public enum SectorTypeMode
    {
        TextType,
        StateType,
        NoneType
    }
}
