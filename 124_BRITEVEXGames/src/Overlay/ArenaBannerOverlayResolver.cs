/*
 * Icon overlay resolver specialized for arena banner overlays, with all its logic inherited.
 */
namespace BRITEVEX.Games.Overlay
{
    using System.Collections.Generic;
    using API.Overlay;

    public class ArenaBannerOverlayResolver : IconOverlayResolver<IArenaBannerOverlay>, IArenaBannerOverlayResolver
    {
        public ArenaBannerOverlayResolver(IEnumerable<IArenaBannerOverlay> iconOverlays) 
            : base(iconOverlays)
        {
        }
    }
}
