/*
 * Runs a hero game activation while an overlay is shown on the given view context. Execute stores
 * the overlay's disposable token in a field and then starts the activation. Both the success step
 * and the error handler dispose that token, so the overlay is removed however the activation ends.
 * HideOverlay is public, so a caller can also remove the overlay early.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.PuzzleCardGame.HeroGame.Activation.Interactor;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Model;
using SF.Common.View;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Activation.Command
{
    internal class HeroGameActivationCommand : IHeroGameActivationCommand
    {
        private readonly IHeroGameActivator _heroGameActivator;
        private readonly IOverlayFactory _overlayFactory;
        /// <summary>
        /// Token of the overlay currently shown, or null when none is shown; only one is kept at a
        /// time.
        /// </summary>
        private IDisposable _overlayToken;

        public HeroGameActivationCommand(IHeroGameActivator heroGameActivator, 
                                         IOverlayFactory overlayFactory)
        {
            _heroGameActivator = heroGameActivator;
            _overlayFactory = overlayFactory;
        }

        public Task<HeroExternalGameInfo> Execute(int heroId,
                                                  string activationSource, 
                                                  IViewContext viewContext, 
                                                  CancellationToken stopToken)
        {
            HideOverlay();
            _overlayToken = _overlayFactory.Show(viewContext);

            // A second call during a running activation hides the previous overlay before showing
            // a new one, so no overlay is left without a stored token.
            return _heroGameActivator.Activate(heroId, activationSource, stopToken)
                                     .Then(HandleActivation, stopToken)
                                     .Catch(OnError, null, stopToken);
        }

        private HeroExternalGameInfo HandleActivation(HeroExternalGameInfo gameInfo)
        {
            HideOverlay();
            return gameInfo;
        }

        public void HideOverlay()
        {
            // Setting the field to null after disposing makes later calls do nothing, such as the
            // error path running after an early external hide.
            _overlayToken?.Dispose();
            _overlayToken = null;
        }

        private void OnError(Exception ex)
        {
            HideOverlay();
        }
    }
}
