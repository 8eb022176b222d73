namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The feature's state as the server reports it.</summary>
    public class HiddenObjectFeatureStateDto
    {
        public bool enabled;
        /// <summary>How long the event still runs (ms).</summary>
        public long timeLeft;
    }
}
