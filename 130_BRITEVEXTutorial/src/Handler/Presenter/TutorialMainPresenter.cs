/*
 * Shows one tutorial view above everything else in a container and waits until it has been hidden
 * again. The constructor builds a holder node with the view and a fade node behind it, then
 * resolves an extra presenter for each optional view interface the view implements. SetData passes
 * data to the view and only then runs each extra presenter's Init, so it must come before Show.
 * Show adds the holder, awaits the view's appearance, then either closes at once or waits for a
 * touch on the fade node; RemoveTutorial hides the view, detaches the holder and raises Completed,
 * which ends the wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Tutorial.Api.Handler.View;
using BRITEVEX.Tutorial.Handler.Presenter.Additional;
using BRITEVEX.Tutorial.Handler.Presenter.Base;

namespace BRITEVEX.Tutorial.Handler.Presenter
{
    public class TutorialMainPresenter: IDisposable
    {
        /// <summary>
        /// Starts with an empty handler so Completed() can be raised without a null check even when
        /// no wait is subscribed.
        /// </summary>
        private event Action Completed = () => { };

        [NotNull] private readonly TutorialViewBase _view;
        [NotNull] private readonly ContainerNode _tutorialContainer;
        [NotNull] private readonly IComponentContext _componentContext;
        [NotNull] private readonly TutorialFadeNode _fadeNode;
        [NotNull] private readonly ContainerNode _holder;
        [NotNull] private readonly TutorialPresenterBase[] _additionalPresenters;
        private CancellationToken _token = CancellationToken.None;

        public TutorialMainPresenter(
            TutorialViewBase view,
            ContainerNode tutorialContainer,
            IComponentContext componentContext)
        {
            _view = view;
            _tutorialContainer = tutorialContainer;
            _componentContext = componentContext;

            // Puts the holder one layer above the highest existing child, e.g. children with
            // DrawOrder 0 and 3 give layer 4; an empty container gives 0.
            var layer = _tutorialContainer.Children.Count > 0 ? _tutorialContainer.Children.Max(c => c.DrawOrder) + 1 : 0;

            _holder = new ContainerNode(Game) { DrawOrder = layer };
            _holder.AddChild(_view);

            // DrawOrder -1 keeps the dimming layer below the view inside the holder, so the view
            // itself stays undimmed.
            _fadeNode = new TutorialFadeNode(Game, _view.FadeCoefficient, _view.EventType) { DrawOrder = -1 };
            _holder.AddChild(_fadeNode);

            _additionalPresenters = CreateAdditionalPresenters();
        }

        [NotNull]
        private Monosyne.Game Game => _view.Game;

        [NotNull, ItemNotNull]
        private TutorialPresenterBase[] CreateAdditionalPresenters()
        {
            var presenters = new List<TutorialPresenterBase>();

            TryAttachPresenter<IHighlightedTutorial, TutorialHighlightMaskPresenter>(presenters);
            TryAttachPresenter<IFittedTutorial, TutorialFitterPresenter>(presenters);
            TryAttachPresenter<IClickableTutorial, TutorialClickableNodesPresenter>(presenters);

            return presenters.ToArray();
        }

        private void TryAttachPresenter<TView, TPresenter>([NotNull, ItemNotNull] List<TutorialPresenterBase> presenters)
            where TView : class
            where TPresenter: TutorialPresenterBase
        {
            // A view that doesn't implement TView gets no presenter of that kind, so views opt
            // into highlight, fitting and clickable behaviour by their interfaces alone.
            var viewWithHighlight = _view as TView;
            if (viewWithHighlight == null)
            {
                return;
            }

            // Autofac matches these by type, so the presenter's constructor may ask for any subset
            // of the view, content manager, holder and fade node.
            var parameters = new Parameter[]
            {
                new TypedParameter(typeof(TView), viewWithHighlight),
                new TypedParameter(typeof(IHierarchicContentManager), _view.ContentManager),
                new TypedParameter(typeof(ContainerNode), _holder),
                new TypedParameter(typeof(TutorialFadeNode), _fadeNode)
            };
            var presenter = _componentContext.Resolve<TPresenter>(parameters);
            presenters.Add(presenter);
        }

        private void SetupRemoveEvents()
        {
            _fadeNode.Touched += RemoveTutorial;
        }

        public void SetData<TData>(TData data)
        {
            var tutorial = _view as ITutorialWithData<TData>;
            tutorial?.SetData(data);

            // Runs after the view got its data, so presenters reading the view, such as the
            // clickable-nodes one, see the final state.
            _additionalPresenters.Each(p => p.Init());
        }

        public async Task Show(CancellationToken token)
        {
            _token = token;

            _tutorialContainer.AddChild(_holder);

            await _view.Show();
            
            // A cancelled show returns without waiting; the holder stays attached until Dispose
            // removes it.
            if (_token.IsCancellationRequested)
            {
                return;
            }

            if (_view.CloseOnceShown)
            {
                // The wait is set up before RemoveTutorial so a Completed raised during removal is
                // not missed; cancellation of the token ends the wait quietly.
                var hidden = TaskUtils.FromEvent(h => Completed += h, h => Completed -= h, token).Ignore<OperationCanceledException>();
                RemoveTutorial();
                await hidden;
                return;
            }

            // From here on a touch on the fade node of the view's event type closes the tutorial.
            SetupRemoveEvents();

            await TaskUtils.FromEvent(h => Completed += h, h => Completed -= h, token).Ignore<OperationCanceledException>();
        }

        private void RemoveTutorial()
        {
            // Unsubscribing first means later touches during the hide cannot start a second hide.
            _fadeNode.Touched -= RemoveTutorial;

            _view
                .Hide()
                .Then(() =>
                {
                    _tutorialContainer.RemoveChild(_holder);
                    // Ending the Completed wait lets Show's task finish, which is what the handler
                    // awaits before submitting the step.
                    Completed();
                }, _token);
        }

        /// <summary>
        /// Also undoes what Show left behind after a cancellation, since the holder may still be
        /// attached and the touch handler still subscribed.
        /// </summary>
        public void Dispose()
        {
            _fadeNode.Touched -= RemoveTutorial;
            _additionalPresenters.Each(p => p.Dispose());
            _tutorialContainer.RemoveChild(_holder);
            _holder.Dispose();
        }
    }
}
