namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The server's answer to pausing a round.</summary>
    public class HiddenObjectPauseDto
    {
        public bool paymentPageAvailable;
        public int boosters;
        public long duration;
    }
}
