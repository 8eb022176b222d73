namespace BRITEVEX.Games.API.Overlay
{
    /// <summary>An overlay of a game's icon in the lobby.</summary>
    public interface IGameIconOverlay : IIconOverlay
    {
    }
}
