/*
 * Forwards puzzle mini-game activations to analytics: each call builds an activation event from
 * the source and game type and logs it on the injected analytics object.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    internal class HeroGameAnalytics : IHeroGameAnalytics
    {
        public HeroGameAnalytics(RenvatraAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void TrackPuzzleMiniGameActivation(string source, string gameType)
        {
            var activationEvent = ES.PuzzleMiniGameActivationEvent(source, gameType);
            _analytics.LogEvent(activationEvent);
        }

        private readonly RenvatraAnalytics _analytics;
    }
}
