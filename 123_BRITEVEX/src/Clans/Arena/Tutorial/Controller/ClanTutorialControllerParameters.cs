/*
 * Carries the optional container node and the caller's cancellation source into
 * ClanTutorialController; a null holder makes the tutorial open as a popup.
 */
using System.Threading;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Tutorial.Controller
{
    public class ClanTutorialControllerParameters
    {
        public readonly CancellationTokenSource TokenSource;
        public readonly ContainerNode ContentHolder;

        public ClanTutorialControllerParameters(ContainerNode contentHolder, CancellationTokenSource tokenSource)
        {
            TokenSource = tokenSource;
            ContentHolder = contentHolder;
        }
    }
}
