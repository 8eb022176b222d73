/*
 * Controller whose lifecycle hooks all do nothing. TradeJoinClanPresenter creates one to hand the
 * join-invite command a controller bound to its own child view context.
 */
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter
{
    internal class TradeController : ControllerBase
    {
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
