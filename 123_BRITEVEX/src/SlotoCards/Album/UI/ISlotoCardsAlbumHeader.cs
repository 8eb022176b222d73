/*
 * Declares a disposable album header that is updated from an AlbumModel and attached through a
 * chainable WithPlaceHolder; the enum below lists header kinds, with Regular as 0.
 */
using System;
using BRITEVEX.SlotoCards.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCards.Album.UI
{
    public interface ISlotoCardsAlbumHeader : IDisposable
    {
        event Action GoToGalleryClicked;
        void UpdateData(AlbumModel albumModel);
        ISlotoCardsAlbumHeader WithPlaceHolder(ContainerNode holder);
    }
    
    public enum SlotoCardsAlbumHeaderType
    {
        Regular,
        Puzzle
    }
}
