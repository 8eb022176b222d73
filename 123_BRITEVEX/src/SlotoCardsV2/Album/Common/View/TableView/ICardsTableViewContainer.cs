/*
 * Exposes the root ContainerNode of a cards table view.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
    public interface ICardsTableViewContainer
    {
        ContainerNode RootNode { get; }
    }
}
