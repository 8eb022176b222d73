/*
 * Exposes a slider ContainerNode together with the root IContentManager.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
    internal interface ICardsSliderContainer
    {
        ContainerNode SliderNode { get; }
        IContentManager RootContentManager { get; }
    }
}
