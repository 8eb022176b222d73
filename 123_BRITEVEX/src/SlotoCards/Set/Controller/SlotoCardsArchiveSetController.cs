/*
 * Specializes the shared set controller for archived sets. It puts an archive header on the set
 * popup and turns asking off on every card of every set, with no asynchronous work.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.UI.Card;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.SlotoCards.Set.UI;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.SlotoCards.Set.Controller
{
	public class SlotoCardsArchiveSetController : SlotoCardsSetControllerBase
	{
        public SlotoCardsArchiveSetController(UIFactory uiFactory, IOverlayFactory overlayFactory, Parameters parameters, ControllerFactory controllerFactory, Analytics.SlotoCardsAnalytics analytics, IWallTradeAskService wallTradeAskService) : base(uiFactory, overlayFactory, parameters, controllerFactory, analytics, wallTradeAskService)
        {
        }

        protected override void AddHeader()
        {
            // The header is created and initialized by the UI factory before the popup takes it,
            // so it is ready when shown.
            var archiveHeader = UIFactory.CreateAndInitialize<SlotoCardsArchiveSetHeader>();
            _setPopup.WithHeader(archiveHeader);
        }

        protected override Task UpdateCardAskSharingMode()
        {
            SetViewModels.Each(setModel =>
            {
                setModel.CardViewModels.Each(cardModel =>
                {
                    // With state None, SlotoCardsAskController.HandleAskClick returns at once, so
                    // a click on a card in these sets sends no ask.
                    cardModel.AskPanelState = CardAskState.None;
                });
            });
                
            // Nothing is awaited, so a task that has already completed is returned.
            return TaskUtils.CompletedTask;
        }
    }
}
