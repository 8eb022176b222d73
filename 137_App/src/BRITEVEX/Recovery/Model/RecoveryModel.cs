namespace BRITEVEX.Recovery.Model
{
    /// <summary>
    /// The types of the player's unfinished games that can be resumed; none when the service could not tell.
    /// </summary>
    public class RecoveryModel
    {
        public static readonly RecoveryModel Empty = new RecoveryModel(new string[0]);

        public RecoveryModel(string[] recoverableTypes)
        {
            RecoverableTypes = recoverableTypes;
        }

        public string[] RecoverableTypes { get; }
    }
}
