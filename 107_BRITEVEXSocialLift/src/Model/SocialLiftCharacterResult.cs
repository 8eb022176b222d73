namespace BRITEVEX.SocialLift.Model
{
    /// <summary>
    /// What the room hands back to its caller when the player finishes.
    /// </summary>
    public enum SocialLiftCharacterResult
    {
        /// <summary>No result: none has been made.</summary>
        None = -1,
        Unknown = 0,
        PlayMachineGame = 1,
        CloseSocialLift = 2,
        RestartRoom = 3
    }
}
