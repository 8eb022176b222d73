namespace BRITEVEX.Pachinko.Service
{
    /// <summary>
    /// The pachinko server's error codes under the names PachinkoService reads them by; their values are the codes
    /// PachinkoErrorCodes lets through (the start's "no active game" read as the player not eligible: guessed).
    /// </summary>
    public enum ErrorCode : long
    {
        FeatureIsDisabled = PachinkoErrorCodes.FeatureDisabled,
        TryingStartUnholisticUser = PachinkoErrorCodes.NoActiveGameOnStart,
        TryingDropGameIsNotCreated = PachinkoErrorCodes.NoActiveGameOnDrop,
        TryingDropWithoutBalls = PachinkoErrorCodes.NoBallsToDrop
    }
}
