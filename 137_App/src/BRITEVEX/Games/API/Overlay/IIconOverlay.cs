using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.Games.API.Overlay
{
    /// <summary>An overlay drawn over an icon: it names the icon components it needs and is set up with them.</summary>
    public interface IIconOverlay
    {
        IEnumerable<string> GetNeededComponentNames();

        void Initialize(Dictionary<string, ContainerNode> components);
    }
}
