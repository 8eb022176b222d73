// Stand-in for the framework's deep-link service (BRITEVEX.Shared.Deeplinking.DeeplinkingService): whether the app was
// launched from a deep link, read from the deep links this run has received (DeepLinkHistoryStorage).
namespace BRITEVEX.Shared.Deeplinking
{
    public class DeeplinkingService
    {
        private readonly DeepLinkHistoryStorage _history;

        public DeeplinkingService(DeepLinkHistoryStorage history)
        {
            _history = history;
        }

        public bool DidLaunchDeeplink => _history.Links.Count > 0;
    }
}
