namespace BRITEVEX.HeroGameCore.Api.Model
{
    /// <summary>
    /// Available is the first member, so default values read as Available.
    /// </summary>
    public enum HeroAvailability
    {
        Available,
        Frozen,
        /// <summary>The same states under the names the puzzle card game (094) reads.</summary>
        Enabled = Available,
        Locked = Frozen
    }
}
