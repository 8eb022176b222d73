using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.PlayerProfile.Trophies.UI.Scroll
{
    /// <summary>Builds the trophies page's scroll of rows in a parent node.</summary>
    public interface ITrophiesPageScrollBuilder
    {
        TableNode Build(List<object> data, ContainerNode parentNode);
    }
}
