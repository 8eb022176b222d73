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
        Buy = 1,
        /// <summary>Neither: the item offers no try-it (its state before its timer runs).</summary>
        None = -1
    }
}
