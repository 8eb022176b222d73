// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ExecutionResult is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public enum ExecutionResult
    {
        Error,
        Failure,
        Ok,
        ServiceError,
        Success
    }
}
