// Stand-in for BRITEVEX.Sharing.API.Command.ISharingCommand (the framework's sharing contract): the command answered on
// the "BRITEVEX.Sharing" topic; callers name it by nameof(Share).
using System.Threading.Tasks;

namespace BRITEVEX.Sharing.API.Command
{
    public interface ISharingCommand
    {
        Task<ShareResult> Share(ShareParams parameters);
    }
}
