/*
 * View contract for an advertisement tile with image and video containers; it takes a tile view
 * model, raises content, mute and unmute events, and shows the muted state.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces
{
    public interface ISlotoStoreAdvertisementTileView : IPresenterView
    {
        ContainerNode GetAdvertisementImageTile();
        ContainerNode GetAdvertisementVideoTile();

        event Action<SlotoStoreTileContent> OnTileContentReceived;

        void SetData(SlotoStoreTileViewModel tileViewModel);
        void SetMutedSoundIcon(bool muted);
        event Action MuteClicked;
        event Action UnMuteClicked;
    }
}
