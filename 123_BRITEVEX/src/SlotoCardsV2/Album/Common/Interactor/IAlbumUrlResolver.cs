/*
 * Derives image URLs synchronously from a template string, from a SetConfig, or from a set id plus
 * a base URL.
 */
using System;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface IAlbumUrlResolver
    {
        /// <summary>
        /// The isCompleted flag is an input, so completed and uncompleted sets can resolve to
        /// different branded logo URLs.
        /// </summary>
        string GetBrandedSetLogoUrl(string template, bool isCompleted);
        String GetImageUrlWithMobileUrlPostfix(string template);
        String GetAlbumSetBackground(string template);
        String GetAlbumCover(string template);
        string GetAlbumSetTitleLogoUrl(SetConfig set);
        string GetAlbumSetImageUrl(int setId, string baseUrl);
    }
}
