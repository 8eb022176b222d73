/*
 * Checks whether a named tutorial is available and finishes one asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Room.Tutorial.Service
{
    public interface ISocialLiftTutorialService
    {
        bool IsTutorialAvailable(string tutorialName);

        Task Finish(string tutorialType);
    }
}
