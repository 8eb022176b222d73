namespace BRITEVEX.Games.API.Model
{
    /// <summary>How a machines list is fetched: with retries or not, and a timeout (seconds; zero or less keeps the default).</summary>
    public class UpdateMachinesParams
    {
        public UpdateMachinesParams(bool withRetry, int timeoutSeconds)
        {
            WithRetry = withRetry;
            TimeoutSeconds = timeoutSeconds;
        }

        public bool WithRetry { get; }

        public int TimeoutSeconds { get; }
    }
}
