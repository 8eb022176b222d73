// Stand-in for the framework's "open sic bo by guid" bus parameter (BRITEVEX.EventBusExtensions.Params.OpenSicBoParams):
// the sic bo game's guid and owner, and the source the sic bo side completes when the game is over.
using System.Threading.Tasks;

namespace BRITEVEX.EventBusExtensions.Params
{
    public class OpenSicBoParams
    {
        public OpenSicBoParams(string gameGuid, string gameOwner, TaskCompletionSource completionSource)
        {
            GameGuid = gameGuid;
            GameOwner = gameOwner;
            CompletionSource = completionSource;
        }

        public string GameGuid { get; }

        public string GameOwner { get; }

        public TaskCompletionSource CompletionSource { get; }
    }
}
