/*
 * Switches which view is shown inside the shared common view and remembers the current one.
 * TransitTo finds the first transition config that matches the current and new view types. It
 * plays the old view's exit, hides it, shows the new view and plays its enter, awaiting each
 * animation when the config asks for it. Cancellation is checked after each await, and a cancelled
 * switch stops where it is.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using Monosyne;
using SF.Common.Utils;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    public class LevelRushRallyComposedViewTransitor : ILevelRushRallyComposedViewTransitor
    {
        private readonly ILevelRushRallyComposedViewProvider _composedViewProvider;

        /// <summary>
        /// Null until the first transition, and its type is treated as object while null.
        /// </summary>
        private object _currentView;

        /// <summary>
        /// Find returns the first match and object accepts every type, so specific entries must
        /// come before broader ones. The last object-to-object entry matches any pair, so a config
        /// is always found. Every entry here waits for both exit and enter and passes a null tag.
        /// </summary>
        private readonly List<IViewTransitionConfig> _transitionsConfig =
            new List<IViewTransitionConfig>
            {
                new ViewViewTransitionConfig<object, ILevelRushMilestoneSucceedCelebrationView>(true, true),
                new ViewViewTransitionConfig<ILevelRushMilestoneSucceedCelebrationView,
                    ILevelRushMilestoneSucceedDecisionView>(true, true),
                new ViewViewTransitionConfig<ILevelRushMilestoneSucceedDecisionView,
                    ILevelRushMilestoneSucceedAreYouSureView>(true, true),
                new ViewViewTransitionConfig<object,
                    ILevelRushRallyArenaIntroView>(true, true),
                new ViewViewTransitionConfig<object, object>(true, true),
            };

        public LevelRushRallyComposedViewTransitor(ILevelRushRallyComposedViewProvider composedViewProvider)
        {
            _composedViewProvider = composedViewProvider;
        }

        public async Task<Unit> TransitTo<T>(T view, CancellationToken cancellationToken)
        {
            var commonView = await _composedViewProvider.GetCommonView(cancellationToken);
            if (cancellationToken.IsCancellationRequested)
                return Unit.Nothing;

            var fromType = _currentView != null ? _currentView.GetType() : typeof(object);
            var toType = view.GetType();

            var transitionConfig = _transitionsConfig.Find(tc => tc.FromType.IsAssignableFrom(fromType) &&
                                                                 tc.ToType.IsAssignableFrom(toType));

            // Views that do not implement ITransitionableView are swapped without an exit
            // animation.
            if (_currentView is ITransitionableView currentViewTransition)
            {
                var transitionTask = currentViewTransition.PlayExit(cancellationToken, transitionConfig.TransitionTag);
                if (transitionConfig.WaitForExit)
                {
                    await transitionTask;
                    // Cancelling during the exit returns before hiding, so the old view stays
                    // current and shown.
                    if (cancellationToken.IsCancellationRequested)
                        return Unit.Nothing;
                }
            }

            commonView.HideView(_currentView);


            _currentView = view;

            commonView.ShowView(_currentView);

            
            if (_currentView is ITransitionableView newViewTransition)
            {
                var transitionTask = newViewTransition.PlayEnter(cancellationToken, transitionConfig.TransitionTag);
                if (transitionConfig.WaitForEnter)
                {
                    await transitionTask;
                    if (cancellationToken.IsCancellationRequested)
                        return Unit.Nothing;
                }
            }

            return Unit.Nothing;
        }
    }
}
