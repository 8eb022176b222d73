using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.PlayerProfile.View;

namespace BRITEVEX.PlayerProfile.API
{
    /// <summary>
    /// How the player profile ended: left open (Nothing), closed, or closed with a request (open a machine, a payment
    /// page) that the caller carries out. Each of the named results is a new instance, as the navigation sets its
    /// close request on it.
    /// </summary>
    public class PlayerProfileResult
    {
        public static PlayerProfileResult Nothing => new PlayerProfileResult(PlayerProfileOperationResult.Nothing);
        public static PlayerProfileResult Closed => new PlayerProfileResult(PlayerProfileOperationResult.Closed);
        public static PlayerProfileResult ClosedWithRequest => new PlayerProfileResult(PlayerProfileOperationResult.ClosedWithRequest);

        public PlayerProfileResult(PlayerProfileOperationResult operationResult)
        {
            OperationResult = operationResult;
        }

        public PlayerProfileOperationResult OperationResult { get; }

        public PlayerProfileCloseRequestBase CloseRequest { get; set; }
    }
}
