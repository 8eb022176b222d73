/*
 * Icon overlay resolver specialized for game icon overlays, with all its logic inherited.
 */
namespace BRITEVEX.Games.Overlay
{
    using System.Collections.Generic;
    using API.Overlay;

    public class GameIconOverlayResolver : IconOverlayResolver<IGameIconOverlay>, IGameIconOverlayResolver
    {
        public GameIconOverlayResolver(IEnumerable<IGameIconOverlay> iconOverlays)
            : base(iconOverlays)
        {
        }
    }
}
