// Stand-in written from the program's callers: BRITEVEX.Clans.API.Interfaces.Service.IClanStatusService is used here but not held by this program.

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public partial interface IClanStatusService
    {
        global::System.Threading.Tasks.Task<bool> IsCurrentUserInClan();
    }
}
