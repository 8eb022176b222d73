using Core.Events;

namespace BRITEVEX.Shared.ApplicationLoading
{
    /// <summary>
    /// The steps of the application's loading, in order.
    /// </summary>
    public enum ApplicationLoadingStep
    {
        Started,
        ConfigLoaded,
        ModulesRegistered,
        Launched
    }

    /// <summary>
    /// Announces each loading step as it is reached.
    /// </summary>
    public class AppLoadingEventAggregator
    {
        public EventSource<ApplicationLoadingStep> UpdateLoadingProgress { get; } = new EventSource<ApplicationLoadingStep>();
    }
}
