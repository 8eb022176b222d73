namespace BRITEVEX.Games.API.Overlay
{
    /// <summary>An overlay of an arena banner.</summary>
    public interface IArenaBannerOverlay : IIconOverlay
    {
    }
}
