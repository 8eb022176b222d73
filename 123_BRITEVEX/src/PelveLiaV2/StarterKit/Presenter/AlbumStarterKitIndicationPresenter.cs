/*
 * Shows the starter-kit progress bar once the user's progress has been pushed into it. The bar is
 * hidden first, then a state-update child presenter runs, and the bar is shown with milestone text
 * and boxes hidden. The Params flag picks the recompletion or the regular variant, both for the
 * state-update child and for the panel that a ShowMore click opens. The click handler is attached
 * in OnInitialize and removed in OnDispose, and any exception in the startup chain is only logged.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
    internal class AlbumStarterKitIndicationPresenter : PresenterBase
    {
        private readonly IStarterKitProgressBarView _view;
        /// <summary>
        /// Copied from Params at construction, so the variant is fixed for this presenter's
        /// lifetime.
        /// </summary>
        private readonly bool _isRecompletion;

        public AlbumStarterKitIndicationPresenter(IStarterKitProgressBarView view, Params parameters)
        {
            _view = view;
            _isRecompletion = parameters.IsRecompletion;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            // Hidden until the state-update child finishes, so the bar is never visible before its
            // progress has been set.
            _view.SetActive(false);
            Subscribe();
            // The steps run in order: the state update, then showing the bar, then collapsing the
            // milestone parts. A failure at any step skips the remaining steps and goes to
            // OnError.
            Observable
                .FromAsync(UpdateUserState)
                .Then(() => { _view.SetActive(true); }, DisposeToken)
                .Then(InitViewState, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);
            // Returns at once without awaiting the chain, so initialization finishes before the
            // bar is shown.
            return Task.CompletedTask;
        }
        
        protected override void OnDispose()
        {
            Unsubscribe();
        }

        #endregion

        /// <summary>
        /// Awaits Observe on the chosen child, so the chain continues only after that child has
        /// finished updating the bar.
        /// </summary>
        private async Task<Unit> UpdateUserState()
        {
            if (_isRecompletion)           
            {
                await AddChild<StarterKitUpdateRecompletionUserStatePresenter>().Observe();
            }
            else
            {
                await AddChild<StarterKitUpdateUserStatePresenter>().Observe();
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Starts in the collapsed look, and the expanded-panel children turn these parts back on.
        /// </summary>
        private Task<Unit> InitViewState()
        {
            _view.SetMilestonesTextVisible(false);
            _view.SetMilestoneBoxesVisible(false);
            return Task.FromResult(Unit.Nothing);
        }

        private void Subscribe()
        {
            _view.ShowMoreClicked += OnShowMoreClicked;
        }

        private void Unsubscribe()
        {
            _view.ShowMoreClicked -= OnShowMoreClicked;
        }

        /// <summary>
        /// Each click adds a new child of the matching panel type. That child hides its own parts
        /// again when it is disposed.
        /// </summary>
        private void OnShowMoreClicked()
        {
            if (_isRecompletion)
            {
                AddChild<StarterKitRecompletionExpandedPanelPresenter>();
            }
            else
            {
                AddChild<StarterKitExpandedPanelPresenter>();
            }
        }

        private void OnError(Exception exception)
        {
            Log.Error("Error", exception);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumStarterKitIndicationPresenter));

        public class Params
        {
            public Params(bool isRecompletion)
            {
                IsRecompletion = isRecompletion;
            }

            public bool IsRecompletion { get; }
        }
    }
}
