/*
 * Creates a slider ContainerNode built for a given TableNode.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
    internal interface ICardsTableSliderFactory
    {
        ContainerNode CreateSlider(TableNode tableNode);
    }
}
