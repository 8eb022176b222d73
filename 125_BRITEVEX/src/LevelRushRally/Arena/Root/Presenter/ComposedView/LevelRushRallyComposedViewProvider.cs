/*
 * Supplies the arena's shared common view and its partial views. The common view is resolved from
 * its own provider on first request and then cached in a field, so later calls reuse the same
 * instance. A partial view of type T is found by asking the five raw providers, in constructor
 * order, whether they can provide T. The first one that says yes resolves the view. If none does,
 * the call throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    public class LevelRushRallyComposedViewProvider : ILevelRushRallyComposedViewProvider
    {
        private readonly ILevelRushRallyCommonViewProvider _commonViewProvider;

        /// <summary>
        /// Cache for the common view. It stays null until the first resolve returns, and a null
        /// result leaves the next call to resolve again.
        /// </summary>
        private ILevelRushRallyCommonView _commonView;

        private readonly List<IRawViewProvider> _viewProviders;

        public LevelRushRallyComposedViewProvider(ILevelRushRallyCommonViewProvider commonViewProvider,
                                                  ILevelRushRallyArenaIntroViewProvider introViewProvider,
                                                  ILevelRushRallyArenaChallengeViewProvider challengeViewProvider,
                                                  ILevelRushMilestoneSucceedAreYouSureViewProvider areYouSureViewProvider,
                                                  ILevelRushMilestoneSucceedDecisionViewProvider decisionViewProvider,
                                                  ILevelRushMilestoneSucceedCelebrationViewProvider celebrationViewProvider)
        {
            _commonViewProvider = commonViewProvider;
            // Order matters because the lookup takes the first provider that accepts a type. If
            // two providers accepted the same type, the earlier one in this list would win.
            _viewProviders = new List<IRawViewProvider>
            {
                introViewProvider, challengeViewProvider, areYouSureViewProvider, decisionViewProvider, celebrationViewProvider
            };
        }

        public async Task<ILevelRushRallyCommonView> GetCommonView(CancellationToken cancellationToken)
        {
            if (_commonView == null)
            {
                _commonView = await _commonViewProvider.ResolveViewAsync(null, cancellationToken);
                
                // The resolved view is already stored before this check runs. A cancelled call
                // therefore returns null, but a later call gets the cached view without resolving
                // again.
                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }
            }
            
            return _commonView;
        }

        public async Task<T> GetPartialView<T>(CancellationToken cancellationToken)
        {
            // List.Find returns null when no provider's CanProvide accepts typeof(T), which leads
            // to the exception below.
            var viewProvider = _viewProviders.Find(vp => vp.CanProvide(typeof(T)));

            if (viewProvider != null)
            {
                // The raw result is cast to T, so a provider that accepts T but returns another
                // type fails here with InvalidCastException.
                return (T)await viewProvider.ResolveRawViewAsync(null, cancellationToken);
            }

            throw new InvalidOperationException($"LevelRushRallySingleViewProvider doesn't support {typeof(T).Name} view");
        }
    }
}
