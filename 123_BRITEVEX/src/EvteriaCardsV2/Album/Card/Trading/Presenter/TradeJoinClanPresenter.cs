/*
 * Runs the wall join-invite command once and then completes. The constructor builds a child view
 * context tied to the presenter's dispose token and an empty TradeController attached to the given
 * parent controller, and the command executes against that controller. If the command throws, an
 * ErrorPresenter child is shown and the presenter completes once that child is done. Disposal
 * detaches the controller from its parent and disposes the child context.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacContainer;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SlotoCardsV2.Album.Settings;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Wall.API.WallTrade;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter
{
    internal class TradeJoinClanPresenter : PresenterBase
    {
        private readonly IWallJoinInviteCommand _inviteCommand;
        private readonly ControllerBase _controller;
        private readonly IViewContext _viewContext;

        public TradeJoinClanPresenter(IWallJoinInviteCommand inviteCommand, ControllerBase controllerBase,
            IViewContext viewContext, IControllerFactory controllerFactory)
        {
            _inviteCommand = inviteCommand;
            _viewContext = viewContext.CreateChild(DisposeToken);
            _controller = controllerFactory.CreateEx<TradeController>().Build();
            _controller.SetViewContext(_viewContext);
            controllerBase.AddController(_controller);
        }

        protected override Task OnInitialize()
        {
            // The chain is started without awaiting, so OnInitialize returns at once, and both
            // continuations are tied to DisposeToken.
            JoinClan()
                .Catch(OnException, DisposeToken)
                .Then(Complete, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // Removal goes through _controller.Parent, which is the controller it was added to in
            // the constructor.
            _controller.Parent.RemoveController(_controller);
            _viewContext.Dispose();
        }

        private async Task<Unit> JoinClan()
        {
            await _inviteCommand.Execute(_controller);
            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception exception)
        {
            return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }
    }
}
