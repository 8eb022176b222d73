/*
 * Runs the clan's cards-received popup in one pass through OnInitialize. It fetches the bingo
 * cards over the command proxy, fills the view with the cards, the clan logo and the senders'
 * avatars, and subscribes to the thanks button. It then shows the popup modally and completes with
 * the view's result. Thanks clicks log analytics and publish to the clan through the interactor
 * until disposal removes the handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Analytics;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Interactor;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    /// <summary>
    /// The clan's cards-received popup: the cards with bingo marks, the clan's logo and the senders' avatars; ends with
    /// the popup's result (None when it was not shown to the end).
    /// </summary>
    internal class ClansCRSPresenter : PresenterBase<CardsReceivedPopupViewResult>
    {
        private readonly IClansCRSView _view;
        private readonly IClansCRSInteractor _interactor;
        private readonly IClansCardsReceivedAnalytics _analytics;
        private readonly ICardsReceivedViewDataFactory _viewDataFactory;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ClansCRSPresenterParam _parameters;

        public ClansCRSPresenter(IClansCRSView view, IClansCRSInteractor interactor, IClansCardsReceivedAnalytics analytics,
            ICardsReceivedViewDataFactory viewDataFactory, IViewContext viewContext, GenericCommandProxy commandProxy,
            ClansCRSPresenterParam parameters)
        {
            _view = view;
            _interactor = interactor;
            _analytics = analytics;
            _viewDataFactory = viewDataFactory;
            _viewContext = viewContext;
            _commandProxy = commandProxy;
            _parameters = parameters;
        }

        protected override async Task OnInitialize()
        {
            var eventArgs = _parameters.EventArgs;
            // The as cast gives null when the command returns another type, and the null is passed
            // on to the view data factory as is.
            var bingoCardsProvider = await _commandProxy.Execute("BRITEVEX.SlotoCardsBingo", "GetBingoCards", Unit.Nothing) as IBingoCardsProvider;
            // The presenter can be completed during the await; then the view is never filled or
            // shown.
            if (Completed)
                return;

            _view.SetData(_viewDataFactory.CreateClansViewData(_parameters.CardStates, eventArgs.TriggerType, bingoCardsProvider, eventArgs.AutoClose));
            _view.SetClanLogo(_interactor.GetClanLogoUrl(eventArgs.ClanId));
            // Senders are reduced to distinct ids in first-seen order, so senders A, B, A give two
            // avatars, A then B. A null senders map gives none.
            _view.SetAvatarsAnimation(GetAvatars(eventArgs).ToList());
            _view.OnSayThanksClick += OnSayThanksClick;
            // The animation is started without awaiting, so the modal is shown at once. Its
            // argument is whether clan info is cached for the current user.
            _view.StartAnimation(_interactor.IsCurrentUserInClan()).RunTask();

            // The modal hides the other screens, blocks back navigation, and stops with
            // DisposeToken.
            var result = await _viewContext.ShowModal(_view, DisposeToken, new GenericShowingBehavior<AbstractNode>
            {
                Flags = ShowingBehaviorOptions.HideAndPreventNavigationBack
            });
            // A showing that did not complete maps to None instead of the view's result.
            Complete(result.IsCompleted ? result.Result : CardsReceivedPopupViewResult.None);
        }

        private IEnumerable<AvatarInfoViewData> GetAvatars(CardsReceivedCommon.Messaging.Model.CompositeCardsReceivedEventArgs eventArgs) =>
            (eventArgs.SendersMap ?? new List<CardsReceivedCommon.Messaging.Model.ClanCardReceivedSenderInfo>())
            .Select(sender => sender.SenderId)
            .Distinct()
            .Select(userId => new AvatarInfoViewData
            {
                UserName = _interactor.GetUserName(userId),
                UserAvatar = _interactor.GetUserAvatar(userId)
            });

        /// <summary>
        /// Each click logs once and then publishes thanks for the popup's clan; clicks are not
        /// limited here.
        /// </summary>
        private void OnSayThanksClick()
        {
            _analytics.SayThanksClicked();
            _interactor.SayThanks(_parameters.EventArgs.ClanId);
        }

        protected override void OnDispose()
        {
            // Removes the handler added in OnInitialize, so the view no longer calls into a
            // disposed presenter.
            _view.OnSayThanksClick -= OnSayThanksClick;
        }
    }
}
