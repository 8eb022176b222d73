namespace BRITEVEX.ArenaRewards.API.Model.Enums
{
    /// <summary>How collecting an arena reward went.</summary>
    public enum ArenaRewardCollectStatus
    {
        SuccessWithRequests,
        NoNewRewards,
        CancelRequested,
        ServerError,
        /// <summary>Every reward collected, as SuccessWithRequests (125/Saga's collects).</summary>
        OK = SuccessWithRequests,
        Success = SuccessWithRequests,
        /// <summary>Some rewards not collected, as CancelRequested (125/Saga's collects).</summary>
        PartlyOK = CancelRequested,
        Failed = CancelRequested,
        /// <summary>Already collected, as NoNewRewards (125/Saga's collects).</summary>
        AlreadyCollected = NoNewRewards,
        NotCollectable = NoNewRewards,
        /// <summary>The names 125/Dashes' bank and rewards collects read the same outcomes by.</summary>
        SUCCESS = SuccessWithRequests,
        NOT_COLLECTED = CancelRequested,
        InProgress = CancelRequested,
        NOTHING_TO_COLLECT = NoNewRewards,
        EmptyResult = NoNewRewards
    }
}
