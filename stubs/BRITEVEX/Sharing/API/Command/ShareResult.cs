// Stand-in for BRITEVEX.Sharing.API.Command.ShareResult (the framework's sharing contract): how the "Share" command ended.
namespace BRITEVEX.Sharing.API.Command
{
    public class ShareResult
    {
        public ShareResult(ShareOperationResult result)
        {
            Result = result;
        }

        public ShareOperationResult Result { get; }
    }
}
