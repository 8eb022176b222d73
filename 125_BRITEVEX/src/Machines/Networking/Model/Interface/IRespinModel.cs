namespace BRITEVEX.Machines.Networking.Model.Interface
{
    /// <summary>
    /// Respin counters for a response.
    /// </summary>
    public interface IRespinModel 
    {
        /// <summary>
        /// Assumed relation: RespinPassed + RespinLeft equals TotalRespinAmount, for example 2 + 1
        /// = 3.
        /// </summary>
        int RespinLeft { get; }
        int TotalRespinAmount { get; }
        int RespinPassed { get; }
        bool NextSpinWillBeFirstRespin { get; }
        bool WasLastRespin { get; }
        bool WasRespin { get; }
        bool NextSpinWillBeRespin { get; }
        /// <summary>
        /// This flag shows that all respins are finished
        /// Can be used to reset Respin counters and start next feature counters
        /// </summary>
        bool IsRespinFinished { get; }
        /// <summary>
        /// Id of the respin mode from before this response.
        /// </summary>
        int PreviousRespinModeId { get; }
    }
}
