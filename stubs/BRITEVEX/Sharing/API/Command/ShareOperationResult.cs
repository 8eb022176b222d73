// Stand-in for BRITEVEX.Sharing.API.Command.ShareOperationResult (the framework's sharing contract): how a share ended.
namespace BRITEVEX.Sharing.API.Command
{
    public enum ShareOperationResult
    {
        Success,
        NotSupported,
        Interrupted,
        Error
    }
}
