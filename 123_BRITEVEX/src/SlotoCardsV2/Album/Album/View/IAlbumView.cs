/*
 * The root album view is a cancellable content view with a Unit result over an abstract node, and
 * it exposes the background, header, sets, info, menu and starter kit subviews. Its entering
 * animation returns nothing to await, while the completion animation returns a Task.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
	public interface IAlbumView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
	{
        IAlbumBgView BackgroundView { get; }
        IAlbumHeaderView HeaderView { get; }
        IAlbumSetsView SetsView { get; }
        IAlbumInfoView InfoView { get; }
        IAlbumMenuView MenuView { get; }
        IAlbumStarterKitView StarterKitView { get; }

        void PlayEnteringAnimation();
        Task<Unit> PlayAlbumCompletionAnimation();
    }
}
