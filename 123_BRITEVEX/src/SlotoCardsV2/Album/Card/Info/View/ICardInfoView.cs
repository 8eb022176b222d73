/*
 * The card info view is a cancellable content view with a Unit result that also shows timer text.
 * It accepts card info data and raises ask and send gift clicks.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.View
{
    public interface ICardInfoView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, ITimerView
    {
        void SetData(CardInfoViewData viewData);

        event Action AskButtonClicked;
        event Action SendGiftClicked;
    }
}
