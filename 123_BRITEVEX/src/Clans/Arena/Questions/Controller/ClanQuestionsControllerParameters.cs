/*
 * Carries the optional container that will hold the question popup and an optional token source
 * that the controller cancels when it stops; both default to null.
 */
using Monosyne.Scene.V3;
using System.Threading;

namespace  BRITEVEX.Clans.Arena.Questions.Controller
{
    public class ClanQuestionsControllerParameters
    {
        public readonly CancellationTokenSource TokenSource;
        public readonly ContainerNode ContentHolder;

        public ClanQuestionsControllerParameters(ContainerNode contentHolder = null, CancellationTokenSource tokenSource = null)
        {
            TokenSource = tokenSource;
            ContentHolder = contentHolder;
        }
    }
}
