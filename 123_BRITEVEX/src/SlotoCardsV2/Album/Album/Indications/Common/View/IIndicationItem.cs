/*
 * One item in the indications layout, carrying a priority, a scene node, a layout element and an
 * appear call.
 */
using Monosyne.Scene.V3;
using Monosyne.Layouts;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View
{
    public interface IIndicationItem
    {
        int Priority { get; }
        AbstractNode Node { get; }
        ILayoutElement Element { get; }
        void Appear();
    }
}
