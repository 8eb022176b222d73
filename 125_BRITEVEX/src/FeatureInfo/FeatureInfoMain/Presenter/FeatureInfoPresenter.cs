/*
 * Builds the main feature info screen. It adds the paginator, progress paginator, content and
 * video child presenters, then shows the view as a modal and completes once that awaited call
 * returns. An error anywhere in the chain goes to a child ErrorPresenter, whose result completes
 * this presenter.
 */
using System;
using System.Threading.Tasks;

using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

using Core.Utils;

using Monosyne;

using SF.Common;
using SF.Common.UI;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter
{
    public class FeatureInfoPresenter: PresenterBase
    {
        private IFeatureInfoView _featureInfoView;
        private readonly IFeatureInfoContext _context;
        private IViewContext _viewContext;

        public FeatureInfoPresenter(IViewContext viewContext, IFeatureInfoView featureInfoView, IFeatureInfoContext context)
        {
            _featureInfoView = featureInfoView;
            _context = context;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(AddChildPresenters)
                .Then(ShowPopup, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);
            return TaskUtils.CompletedTask;
        }

        private async Task<Unit> ShowPopup()
        {
            // Passes the context's ShowingBehavior through. Complete runs only after ShowModal's
            // task finishes.
            await _viewContext.ShowModal<bool, Monosyne.Scene.V3.AbstractNode>(_featureInfoView, DisposeToken, _context.ShowingBehavior);
            return Unit.Nothing;
        }

        /// <summary>
        /// Adds the children before ShowPopup runs, so their initialization starts before the modal
        /// appears.
        /// </summary>
        private Task<Unit> AddChildPresenters()
        {
            AddChild<PaginatorPresenter>();
            AddChild<ProgressPaginatorPresenter>();
            AddChild<FeatureInfoContentPresenter>();
            AddChild<FeatureInfoVideoContentPresenter>();
            return Task.FromResult(Unit.Nothing);
        }
        
        protected override void OnDispose()
        {
        }

        private void OnError(Exception error)
        {
            AddChild<ErrorPresenter, Exception>(error).Observe().Then(Complete, DisposeToken);
        }
    }
}
