// Stand-in for the framework's "open casino bonus by guid" bus parameter (BRITEVEX.EventBusExtensions.Params.OpenCasinoBonusParams):
// the bonus game's guid and owner, and the completion its opener awaits until the bonus is over.
using System.Threading.Tasks;

namespace BRITEVEX.EventBusExtensions.Params
{
    public class OpenCasinoBonusParams
    {
        public OpenCasinoBonusParams(string gameGuid, string gameOwner, TaskCompletionSource completionSource)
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
