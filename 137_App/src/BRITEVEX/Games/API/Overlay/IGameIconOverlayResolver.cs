using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.Games.API.Overlay
{
    /// <summary>Picks the game icon overlays that the icon's components can carry.</summary>
    public interface IGameIconOverlayResolver
    {
        IGameIconOverlay[] GetValidOverlays(Dictionary<string, ContainerNode> registeredComponents);
    }
}
