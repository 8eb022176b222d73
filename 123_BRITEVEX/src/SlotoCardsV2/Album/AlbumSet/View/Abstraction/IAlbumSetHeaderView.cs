/*
 * The set header view accepts header data, animates set transitions, toggles its visibility and
 * returns the node that holds the shinable header, on top of the shinable state methods it
 * inherits.
 */
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction
{
    public interface IAlbumSetHeaderView : IAlbumSetHeaderShinableView
    {
        void SetData(AlbumSetHeaderViewData viewData);
        void AnimateSetTransition();
        void SetActive(bool active);
        ContainerNode GetShinableHeaderNode();
    }
}
