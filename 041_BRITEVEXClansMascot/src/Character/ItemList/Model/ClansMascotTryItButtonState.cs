namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    /// <summary>
    /// TryIt is zero, so it is also the default value when no button state is assigned.
    /// </summary>
    public enum ClansMascotTryItButtonState
    {
        TryIt = 0,
        /// <summary>
        /// Buy keeps the value 1 even if more members are added after it.
        /// </summary>
        Buy = 1
    }
}
