// The outcome of a clans server call that returns no data (123's ClansService: leave, quick join, kick, refresh, ...):
// Success, or Error when the server failed. The callers name these two under other names too (Ok; Failure and
// ServiceError for a failed call), which are the same values.
namespace BRITEVEX.Clans.API.Model
{
    public enum ExecutionResult
    {
        Success,
        Error,
        Ok = Success,
        Failure = Error,
        ServiceError = Error
    }
}
