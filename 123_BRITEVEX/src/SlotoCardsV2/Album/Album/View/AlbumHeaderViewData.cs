/*
 * Carries what the album header needs: a reward string, a header state and, optionally, a nested
 * object of the same type with the shiny reward and state; LogoUrl and Title are stored but marked
 * obsolete.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public class AlbumHeaderViewData
    {
        public AlbumHeaderViewData(string reward, string logoUrl, string title, AlbumHeaderViewState albumViewState, AlbumHeaderViewData shinableViewData = null)
        {
            Reward = reward;
            LogoUrl = logoUrl;
            Title = title;
            AlbumHeaderViewState = albumViewState;
            ShinableViewData = shinableViewData;
        }

        public AlbumHeaderViewData ShinableViewData { get; }
        public AlbumHeaderViewState AlbumHeaderViewState { get; }
        public string Reward { get; }

        [Obsolete]
        public string LogoUrl { get; }
        [Obsolete]
        public string Title { get; }
    }
}
