// The tutorial feature's bus parameters for "ProccedTutorial": the tutorial whose step is done, and the token that
// cancels reading the tutorials again afterwards.
using System.Threading;

namespace BRITEVEX.Tutorial.Api.EventBus
{
    public class ProcessTutorialParams
    {
        public ProcessTutorialParams(string tutorialType, CancellationToken token)
        {
            TutorialType = tutorialType;
            Token = token;
        }

        public string TutorialType { get; }

        public CancellationToken Token { get; }
    }
}
