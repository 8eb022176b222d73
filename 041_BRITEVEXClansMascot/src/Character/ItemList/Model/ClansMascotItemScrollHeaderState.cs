namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    /// <summary>
    /// States for ClansMascotProgressView.
    /// Determines what the header looks like.
    /// </summary>
    public enum ClansMascotItemScrollHeaderState
    {
        /// <summary>
        /// Header states have explicit values, so reordering the members keeps each numeric value
        /// stable.
        /// </summary>
        BasicProgress=0,
        /// <summary>
        /// Sits between BasicProgress and AllCompleted; the numeric order follows how far the
        /// header has progressed.
        /// </summary>
        OnlyBasicCompleted=1,
        AllCompleted=2
    }
}
