namespace BRITEVEX.Recovery.Dto
{
    /// <summary>
    /// The recovery service's answer: the types of the player's unfinished games (features) that can be resumed.
    /// </summary>
    public class RecoveryDto
    {
        public string[] types;
    }
}
