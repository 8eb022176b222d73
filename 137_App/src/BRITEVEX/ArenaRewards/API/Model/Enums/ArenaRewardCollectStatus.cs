namespace BRITEVEX.ArenaRewards.API.Model.Enums
{
    /// <summary>How collecting an arena reward went.</summary>
    public enum ArenaRewardCollectStatus
    {
        SuccessWithRequests,
        NoNewRewards,
        CancelRequested,
        ServerError
    }
}
