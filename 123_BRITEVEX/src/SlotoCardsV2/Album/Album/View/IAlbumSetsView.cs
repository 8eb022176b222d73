/*
 * The album sets list raises set clicks and scroll position changes, and accepts set data and
 * scroll progress. It plays set open and close animations and reports a set item's rectangle and
 * scale.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
	public interface IAlbumSetsView
	{
        event Action<SetState> SetClicked;
		event Action<float> PositionChanged;

		Task SetSets(AlbumSetsViewData viewData);
        void SetScrollProgress(float progress);
        Task<Unit> PlaySetOpenAnim();
        Task<Unit> PlaySetClosedAnim();
        Rectangle GetSetItemRect();
        Vector2D GetSetItemScale();
    }
}
