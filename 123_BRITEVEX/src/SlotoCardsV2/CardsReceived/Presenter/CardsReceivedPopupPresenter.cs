/*
 * Runs one cards-received popup from start to result. Initialization chains asynchronous steps:
 * fetch a bingo cards provider through the command proxy, configure the popup, show it modally,
 * process the result, then complete with the stored close result. Configuring the popup can
 * include ace spin data, view data and the start of its animation. Processing the result covers
 * analytics and optional sharing. An exception anywhere in the chain goes to an error presenter,
 * and this presenter completes with that presenter's outcome. The popup view is created during
 * configuration and kept in a field so disposal can release it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsV2.AceChallenge.Command;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceived.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceived.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Viper.Extensions.EventBus;
using XLog;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Presenter
{
    internal class CardsReceivedPopupPresenter : PresenterBase<CardsReceivedPopupViewResult>
    {
        readonly GenericCommandProxy _commandProxy;
        readonly IViewContext _viewContext;
        readonly ICardsReceivedPopupViewResolver _viewResolver;
        readonly ICardsReceivedViewDataFactory _viewDataFactory;
        readonly ICardsReceivedAnalytics _analytics;
        readonly CardsReceivedPopupPresenterParameters _parameters;
        readonly CardsReceivedEventArgs _eventArgs;
        /// <summary>
        /// Cards are copied into an array once, so the emptiness check, view lookup, view data and
        /// share count all use the same snapshot. The ace checks and total spin balance still read
        /// the original sequence from the parameters.
        /// </summary>
        readonly CardState[] _cards;
        readonly IGetAceSpinsCommand _getAceSpinsCommand;
        readonly IGetTotalAceSpinsCommand _getTotalAceSpinsCommand;

        readonly IFeatureProvider _featureProvider;

        /// <summary>
        /// Assigned in ConfigureCardsReceivedPopup, so it is still unset if the chain fails before
        /// that step, and disposal must allow for that.
        /// </summary>
        ICardsReceivedPopupView _popup;
        /// <summary>
        /// Set by ProcessPopupResult and read by the last step of the chain, which passes it to
        /// Complete. When no popup was shown, it holds None.
        /// </summary>
        CardsReceivedPopupViewResult _closeResult;
        static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedPopupPresenter));

        public CardsReceivedPopupPresenter(IViewContext viewContext,
            GenericCommandProxy commandProxy,
            ICardsReceivedPopupViewResolver viewResolver,
            ICardsReceivedViewDataFactory viewDataFactory,
            ICardsReceivedAnalytics analytics,
            CardsReceivedPopupPresenterParameters parameters,
            IGetAceSpinsCommand getAceSpinsCommand,
            IGetTotalAceSpinsCommand getTotalAceSpinsCommand,
            IFeatureProvider featureProvider)
        {
            _viewContext = viewContext;
            _commandProxy = commandProxy;
            _viewResolver = viewResolver;
            _viewDataFactory = viewDataFactory;
            _analytics = analytics;
            _parameters = parameters;
            _eventArgs = parameters.EventArgs;
            _cards = parameters.Cards.ToArray();
            _getAceSpinsCommand = getAceSpinsCommand;
            _getTotalAceSpinsCommand = getTotalAceSpinsCommand;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Each step receives the previous step's result and is tied to DisposeToken. The method
        /// returns a completed task at once instead of waiting for the popup to close.
        /// </summary>
        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(GetBingoCardsProvider)
                .Then(ConfigureCardsReceivedPopup, DisposeToken)
                .Then(ShowCardsReceivedPopup, DisposeToken)
                .Then(ProcessPopupResult, DisposeToken)
                .Then(_ =>
                {
                    Complete(_closeResult);
                }, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);

            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _popup.DisposeIfNotNull();
        }

        /// <summary>
        /// The command result is cast with as, so a result of another type becomes null rather than
        /// throwing. That null is then passed on to the view data factory.
        /// </summary>
        async Task<IBingoCardsProvider> GetBingoCardsProvider()
        {
            return await _commandProxy.Execute("BRITEVEX.SlotoCardsBingo", "GetBingoCards", Unit.Nothing) as
                IBingoCardsProvider;
        }

        Task<GetAceSpinsCommandResponse> GetAceChallengeSpinsMap(CardsReceivedEventArgs eventArgs)
        {
            return _getAceSpinsCommand.Execute(eventArgs, true);
        }

        Task<int> GetTotalSpinBalance(CardsReceivedEventArgs eventArgs)
        {
            return _getTotalAceSpinsCommand.Execute(eventArgs, _parameters.Cards, true);
        }


        /// <summary>
        /// Throws when there are no cards, which sends control to OnException. The spin map and the
        /// total spin balance are fetched only when IsAce holds. After each await, the method
        /// returns null if the presenter has already completed, and ShowCardsReceivedPopup turns
        /// that null into None. Example: with only non-ace cards, spinsMap stays null and
        /// totalSpinBalance stays 0.
        /// </summary>
        async Task<ICardsReceivedPopupView> ConfigureCardsReceivedPopup(IBingoCardsProvider bingoCardsProvider)
        {
            if (_cards.IsNullOrEmpty())
            {
                throw new Exception("_cards is empty");
            }

            var eventArgs = _eventArgs;

            _popup = _viewResolver.GetPopupView(eventArgs, _cards);


            GetAceSpinsCommandResponse spinsMap = null;
            if (IsAce(_parameters.Cards))
            {
                spinsMap = await GetAceChallengeSpinsMap(eventArgs);
            }

            if (Completed) return null;

            var showAce = IsAce(_parameters.Cards);

            var totalSpinBalance = 0;
            if (showAce)
            {
                totalSpinBalance = await GetTotalSpinBalance(eventArgs);
                if (Completed) return null;
            }

            var viewData = _viewDataFactory.CreateViewData(_cards, eventArgs.TriggerType, bingoCardsProvider,
                eventArgs.AutoClose, showAce, totalSpinBalance, spinsMap, eventArgs.Info.newCards,
                eventArgs.InnerCircleCards);
            // The popup receives its data before StartAnimation is called. StartAnimation is told
            // whether any card has the Event type.
            var hasEventCards = _cards.Any(x => x.Config.Type == SlotoCardType.Event);
            _popup.SetData(viewData);
            _popup.StartAnimation(hasEventCards);
            return _popup;
        }


        /// <summary>
        /// The feature flag is read on every call, before the cards are checked. The result is true
        /// only when at least one card is an ace card and the ace machine feature is enabled.
        /// </summary>
        bool IsAce(IEnumerable<CardState> cardModels)
        {
            var aceMachineEnabled = _featureProvider.IsFeatureIdEnabled(GameFeatureString.AceMachince);
            return cardModels.Any(c => c.IsAceCard) && aceMachineEnabled;
        }

        /// <summary>
        /// Analytics and the log line run only when a real popup exists. The modal hides the
        /// current view and prevents back navigation. A modal result that is not completed maps to
        /// None.
        /// </summary>
        async Task<CardsReceivedPopupViewResult> ShowCardsReceivedPopup(ICardsReceivedPopupView popup)
        {
            if (popup == null)
            {
                return CardsReceivedPopupViewResult.None;
            }

            _analytics.ProcessOpened(_eventArgs.MessageId);
            Log.Info("CRS show with cards: [" + string.Join(",", _eventArgs.AffectedCardIds) + "]");
            var result = await _viewContext.ShowModal(popup, DisposeToken, new GenericShowingBehavior<AbstractNode>()
            {
                Flags = ShowingBehaviorOptions.HideAndPreventNavigationBack
            });
            return result.IsCompleted ? result.Result : CardsReceivedPopupViewResult.None;
        }


        /// <summary>
        /// The result is stored first so the final step can complete with it even when sharing
        /// follows. The result is a flag set: when it contains Share, a share carrying the card
        /// count runs through the command proxy with the Share registration-reminder trigger before
        /// the chain continues.
        /// </summary>
        async Task<Unit> ProcessPopupResult(CardsReceivedPopupViewResult result)
        {
            _closeResult = result;

            _analytics.ProcessResult(result, _eventArgs.MessageId);

            if (result.HasFlag(CardsReceivedPopupViewResult.Share))
            {
                var sharing = new CollectiblesReceiveCardsSharing(_cards.Length);
                await _commandProxy.Execute("BRITEVEX.Sharing", "Share", new ShareParams(sharing, _viewContext, DisposeToken,
                    RegistrationReminderTriggers.Share));
            }

            if (Completed) return Unit.Nothing;

            return Unit.Nothing;
        }

        /// <summary>
        /// The error presenter is added as a child. When its observation ends, Complete is called
        /// with whatever that observation yields.
        /// </summary>
        void OnException(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception).Observe()
                .Then(Complete, DisposeToken);
        }
    }


    /// <summary>
    /// Carries the event args and the affected card states from CardsReceivedPresenter into the
    /// popup presenter. Cards stays the caller's sequence; the popup presenter both copies it and
    /// enumerates it again.
    /// </summary>
    internal class CardsReceivedPopupPresenterParameters
    {
        public CardsReceivedPopupPresenterParameters(CardsReceivedEventArgs eventArgs, IEnumerable<CardState> cards)
        {
            EventArgs = eventArgs;
            Cards = cards;
        }


        public CardsReceivedEventArgs EventArgs { get; }
        public IEnumerable<CardState> Cards { get; }
    }
}
