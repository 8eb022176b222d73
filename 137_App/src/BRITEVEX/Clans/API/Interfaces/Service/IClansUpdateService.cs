// Stand-in written from the program's callers: BRITEVEX.Clans.API.Interfaces.Service.IClansUpdateService is used here but not held by this program.

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public partial interface IClansUpdateService
    {
        /// <summary>
        /// The membership changes a player can ask of the clans server, each one asynchronous:
        /// joining a clan or quick-joining, cancelling a join, leaving, removing a member, and
        /// reading or refreshing the player's clan statuses.
        /// </summary>
        global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.ExecutionResult> CancelJoiningClan(string clanId);
        global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.UserClanStatusesModel> GetUserClanStatuses();
        /// <summary>
        /// Unlike the other calls, it answers with a JoinClanModel rather than an ExecutionResult.
        /// </summary>
        global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.JoinClanModel> JoinClan(string clanId);
        global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.ExecutionResult> KickOutMember(string memberId);
        global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.ExecutionResult> LeaveClan();
        /// <summary>
        /// Takes no clan id, unlike JoinClan and CancelJoiningClan.
        /// </summary>
        global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.ExecutionResult> QuickJoin();
        global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.ExecutionResult> RefreshUserClanStatuses();
    }
}
