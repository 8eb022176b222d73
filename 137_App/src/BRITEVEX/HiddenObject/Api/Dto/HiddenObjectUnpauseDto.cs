namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The server's answer to resuming a round: time left (ms) and hints.</summary>
    public class HiddenObjectUnpauseDto
    {
        public float timeLeft;
        public int hints;
    }
}
