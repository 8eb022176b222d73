/*
 * Popup view contract joining content view, cancellation, disposal and scroll controls; it raises
 * AskButtonClicked and takes updates for the no-tradable indicator, ask button state, ask limits
 * and album name.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.WallTrade.Presenter.Component;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.WallTrade.View
{
    public interface ISlotoCardsWallTradeScreenPopup : IContentViewWithResult<Unit, AbstractNode>,
        IContentView<AbstractNode>, ICancellable, IDisposable, ISlotoCardsWallAskScrollViewControls
    {
        event Action AskButtonClicked;
        void UpdateNoTradableIndicationVisible(bool isShown);
        void UpdateAskButtonStateActive(bool isActive);
        /// <summary>
        /// The cooldown arrives as text, while the request limit is a count.
        /// </summary>
        void UpdateAskLimitation(string coolDown, int maxActiveRequests);
        void SetAlbumName(string albumName);
        TimeDurationFormatterResolvers AskDelayTextsResolvers { get; }
    }
}
