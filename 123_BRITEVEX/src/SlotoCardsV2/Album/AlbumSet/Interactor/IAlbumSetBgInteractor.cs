/*
 * Gives the set background the reactive current set and a background URL resolved from a template
 * string.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
{
    public interface IAlbumSetBgInteractor
    {
	    IReadOnlyProperty<SetState> CurrentSet { get; }
        string GetBackgroundUrl(string template);
    }
}
