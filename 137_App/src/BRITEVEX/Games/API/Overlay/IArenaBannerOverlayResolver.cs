using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.Games.API.Overlay
{
    /// <summary>Picks the arena banner overlays that the banner's components can carry.</summary>
    public interface IArenaBannerOverlayResolver
    {
        IArenaBannerOverlay[] GetValidOverlays(Dictionary<string, ContainerNode> registeredComponents);
    }
}
