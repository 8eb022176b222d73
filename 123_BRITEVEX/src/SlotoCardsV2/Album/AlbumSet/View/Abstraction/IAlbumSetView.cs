/*
 * The root album set view is a cancellable content view with a Unit result over an abstract node.
 * It exposes the background, header, rewards and cards subviews and a container for the shiny wand
 * indication.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction
{
    public interface IAlbumSetView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        IAlbumSetBgView BackgroundView { get; }
        IAlbumSetHeaderView HeaderView { get; }
        IAlbumSetRewardsView RewardsView { get; }
        IAlbumSetCardsView CardsView { get; }
        IIndicationsContainer ShinyWandIndicationContainer { get; }
        /// <summary>
        /// These ButtonNode values match the back and next parameters of
        /// ISetsPaginator.InitializeSets.
        /// </summary>
        ButtonNode PrevButton { get; }
        ButtonNode NextButton { get; }
    }
}
