namespace BRITEVEX.PlayerProfile.Stash.View
{
    /// <summary>The stash's item on the profile's home page (its starter kits are shown by their small artwork).</summary>
    public interface IStashHomeScreenItemView
    {
    }
}
