namespace BonusGame.Api.Model.Dto
{
    /// <summary>
    /// How a bonus game was launched.
    /// </summary>
    public enum BonusLaunchModes
    {
        Default
    }
}
