namespace BRITEVEX.SocialLift.Model
{
    /// <summary>
    /// What the room hands back to its caller when the player finishes.
    /// </summary>
    public enum SocialLiftCharacterResult
    {
        Unknown = 0,
        None = Unknown,
        PlayMachineGame = 1,
        CloseSocialLift = 2,
        RestartRoom = 3
    }
}
